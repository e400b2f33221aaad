// Stand-in for LuaInterface, which is not served here: the types and members the project calls,
// each handing on to NLua (served, with KeraLua's native Lua 5.4). Values cross as LuaInterface
// did it: tables, functions and userdata as this library's wrappers, numbers as double. Each new
// Lua also gets the Lua 5.1 functions the project's scripts use and Lua 5.4 lacks (Compat51).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace LuaInterface
{
    public class Lua : IDisposable
    {
        private readonly NLua.Lua m_Lua;

        public Lua()
        {
            m_Lua = new NLua.Lua();
            m_Lua.DoString(Compat51.Script, "compat51");
        }

        internal NLua.Lua Inner
        {
            get { return m_Lua; }
        }

        public object this[string fullPath]
        {
            get { return Wrap(m_Lua[fullPath]); }
            set { m_Lua[fullPath] = Unwrap(value); }
        }

        public object[] DoString(string chunk)
        {
            return DoString(chunk, "chunk");
        }

        public object[] DoString(string chunk, string chunkName)
        {
            try
            {
                return WrapAll(m_Lua.DoString(chunk, chunkName));
            }
            catch (NLua.Exceptions.LuaException e)
            {
                // Lua 5.1 kept the character after an unknown escape ("\?" is "?"); 5.4 refuses
                // the chunk, so it is run again with those escapes read as 5.1 read them.
                string chunk51 = e.Message.Contains("invalid escape sequence") ? QuotedString.Replace(chunk, m => Escape.Replace(m.Value, Read51)) : chunk;
                if (chunk51 != chunk)
                {
                    return DoString(chunk51, chunkName);
                }
                throw LuaScriptException.From(e);
            }
        }

        private static readonly Regex QuotedString = new Regex(@"""(?:[^""\\\n]|\\.)*""|'(?:[^'\\\n]|\\.)*'");
        private static readonly Regex Escape = new Regex(@"\\(.)", RegexOptions.Singleline);

        private static string Read51(Match escape)
        {
            return "abfnrtvxzu\\\"'\r\n0123456789".IndexOf(escape.Groups[1].Value[0]) >= 0 ? escape.Value : escape.Groups[1].Value;
        }

        public object[] DoFile(string fileName)
        {
            try
            {
                return WrapAll(m_Lua.DoFile(fileName));
            }
            catch (NLua.Exceptions.LuaException e)
            {
                throw LuaScriptException.From(e);
            }
        }

        public LuaFunction LoadFile(string fileName)
        {
            try
            {
                return (LuaFunction)Wrap(m_Lua.LoadFile(fileName));
            }
            catch (NLua.Exceptions.LuaException e)
            {
                throw LuaScriptException.From(e);
            }
        }

        /// <summary>The value as LuaInterface cast it: anything but a number (nil too) throws.</summary>
        public double GetNumber(string fullPath)
        {
            return (double)Wrap(m_Lua[fullPath]);
        }

        /// <summary>The value as LuaInterface cast it: null for nil, anything but a string throws.</summary>
        public string GetString(string fullPath)
        {
            return (string)Wrap(m_Lua[fullPath]);
        }

        public LuaTable GetTable(string fullPath)
        {
            // A value that is not a table gives null here. LuaInterface casts it instead, so the
            // same call throws there.
            return Wrap(m_Lua[fullPath]) as LuaTable;
        }

        public LuaFunction GetFunction(string fullPath)
        {
            return Wrap(m_Lua[fullPath]) as LuaFunction;
        }

        public void NewTable(string fullPath)
        {
            m_Lua.NewTable(fullPath);
        }

        /// <summary>
        /// Makes the method callable from Lua under path. Lua's arguments reach it converted to its
        /// parameter types, tables and functions as this library's wrappers.
        /// </summary>
        public LuaFunction RegisterFunction(string path, object target, MethodBase function)
        {
            Callback callback = new Callback(this, target, function);
            return (LuaFunction)Wrap(m_Lua.RegisterFunction(path, callback, Callback.InvokeMethod));
        }

        /// <summary>Fills ar for the given "nSl..." letters; 0 when Lua has no such activation.</summary>
        public int GetInfo(string what, ref LuaDebug ar)
        {
            KeraLua.LuaDebug native = ar.Native;
            if (!m_Lua.GetInfo(what, ref native))
            {
                return 0;
            }
            ar = new LuaDebug(native);
            return 1;
        }

        /// <summary>True once the interpreter is closed or disposed.</summary>
        public bool IsDisposed { get; private set; }

        public void Close()
        {
            IsDisposed = true;
            m_Lua.Close();
        }

        public void Dispose()
        {
            IsDisposed = true;
            m_Lua.Dispose();
        }

        internal object[] WrapAll(object[] values)
        {
            if (values == null)
            {
                return null;
            }
            object[] wrapped = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                wrapped[i] = Wrap(values[i]);
            }
            return wrapped;
        }

        /// <summary>NLua's values as LuaInterface gave them: wrappers, and every number a double.</summary>
        internal object Wrap(object value)
        {
            if (value is NLua.LuaTable)
            {
                return new LuaTable((NLua.LuaTable)value, this);
            }
            if (value is NLua.LuaFunction)
            {
                return new LuaFunction((NLua.LuaFunction)value, this);
            }
            if (value is NLua.LuaUserData)
            {
                return new LuaUserData((NLua.LuaUserData)value, this);
            }
            if (value is long || value is int)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            return value;
        }

        internal static object Unwrap(object value)
        {
            LuaBase luaBase = value as LuaBase;
            return luaBase == null ? value : luaBase.Inner;
        }

        /// <summary>The adapter NLua calls for a registered method.</summary>
        private class Callback
        {
            public static readonly MethodInfo InvokeMethod = typeof(Callback).GetMethod("Invoke");

            private readonly Lua m_Owner;
            private readonly object m_Target;
            private readonly MethodBase m_Method;
            private readonly ParameterInfo[] m_Parameters;

            public Callback(Lua owner, object target, MethodBase method)
            {
                m_Owner = owner;
                m_Target = target;
                m_Method = method;
                m_Parameters = method.GetParameters();
            }

            /// <summary>
            /// NLua takes a table that comes first among a params array's arguments as the whole array, so the
            /// arguments come one by one, as many as the longest registered method takes (19); trailing nils are absent.
            /// </summary>
            public object Invoke(object a0 = null, object a1 = null, object a2 = null, object a3 = null, object a4 = null,
                object a5 = null, object a6 = null, object a7 = null, object a8 = null, object a9 = null,
                object a10 = null, object a11 = null, object a12 = null, object a13 = null, object a14 = null,
                object a15 = null, object a16 = null, object a17 = null, object a18 = null, object a19 = null)
            {
                object[] args = { a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16, a17, a18, a19 };
                int count = args.Length;
                // A nil that the script passes as its last argument counts as absent here, so the
                // parameter gets its declared default, where it has one. LuaInterface hands that
                // nil on as null. The method sees at most 20 arguments.
                while (count > 0 && args[count - 1] == null)
                {
                    count--;
                }
                Array.Resize(ref args, count);
                object[] converted = new object[m_Parameters.Length];
                for (int i = 0; i < m_Parameters.Length; i++)
                {
                    ParameterInfo parameter = m_Parameters[i];
                    if (i == m_Parameters.Length - 1 && parameter.IsDefined(typeof(ParamArrayAttribute), false))
                    {
                        Type elementType = parameter.ParameterType.GetElementType();
                        Array rest = Array.CreateInstance(elementType, Math.Max(0, args.Length - i));
                        for (int j = 0; j < rest.Length; j++)
                        {
                            rest.SetValue(ConvertTo(m_Owner.Wrap(args[i + j]), elementType), j);
                        }
                        converted[i] = rest;
                    }
                    else if (i < args.Length)
                    {
                        converted[i] = ConvertTo(m_Owner.Wrap(args[i]), parameter.ParameterType);
                    }
                    else if (parameter.HasDefaultValue)
                    {
                        converted[i] = parameter.DefaultValue;
                    }
                    else
                    {
                        converted[i] = ConvertTo(null, parameter.ParameterType);
                    }
                }
                try
                {
                    // Only the method's return value goes back to Lua. Values the method writes to
                    // ref or out parameters stay in converted, whereas LuaInterface hands them
                    // back to the script as further results.
                    return Unwrap(m_Method.Invoke(m_Target, converted));
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }

            private static object ConvertTo(object value, Type type)
            {
                if (type.IsByRef)
                {
                    type = type.GetElementType();
                }
                if (value == null)
                {
                    return type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                if (type.IsInstanceOfType(value))
                {
                    return value;
                }
                if (type == typeof(string))
                {
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                if (type.IsEnum)
                {
                    return value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                }
                Type underlying = Nullable.GetUnderlyingType(type) ?? type;
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                {
                    return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
                }
                return value;
            }
        }
    }

    /// <summary>A Lua value held by reference: a table, function or userdata.</summary>
    public abstract class LuaBase : IDisposable
    {
        private readonly NLua.LuaBase m_Inner;
        protected readonly Lua m_Interpreter;

        internal LuaBase(NLua.LuaBase inner, Lua interpreter)
        {
            m_Inner = inner;
            m_Interpreter = interpreter;
        }

        internal NLua.LuaBase Inner
        {
            get { return m_Inner; }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>Releases the reference this object holds in the Lua state.</summary>
        public virtual void Dispose(bool disposeManagedResources)
        {
            // disposeManagedResources is not looked at, and the reference is released on every
            // call. LuaInterface releases it only when the argument is true, and only once.
            m_Inner.Dispose();
        }

        public override bool Equals(object o)
        {
            LuaBase other = o as LuaBase;
            return other != null && m_Inner.Equals(other.m_Inner);
        }

        public override int GetHashCode()
        {
            return m_Inner.GetHashCode();
        }

        public override string ToString()
        {
            return m_Inner.ToString();
        }
    }

    public class LuaTable : LuaBase, IEnumerable
    {
        internal LuaTable(NLua.LuaTable inner, Lua interpreter)
            : base(inner, interpreter)
        {
        }

        /// <summary>A new empty table in the interpreter (the reference is not used).</summary>
        public LuaTable(int reference, Lua interpreter)
            : this((NLua.LuaTable)interpreter.Inner.DoString("return {}")[0], interpreter)
        {
        }

        private NLua.LuaTable Table
        {
            get { return (NLua.LuaTable)Inner; }
        }

        public object this[string field]
        {
            get { return m_Interpreter.Wrap(Table[field]); }
            set { Table[field] = Lua.Unwrap(value); }
        }

        public object this[object field]
        {
            get { return m_Interpreter.Wrap(Table[Lua.Unwrap(field)]); }
            set { Table[Lua.Unwrap(field)] = Lua.Unwrap(value); }
        }

        public ICollection Keys
        {
            get { return Entries().Keys; }
        }

        public ICollection Values
        {
            get { return Entries().Values; }
        }

        public IDictionaryEnumerator GetEnumerator()
        {
            return Entries().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>The table's pairs, in Lua's traversal order.</summary>
        private OrderedDictionary Entries()
        {
            OrderedDictionary entries = new OrderedDictionary();
            IDictionaryEnumerator e = Table.GetEnumerator();
            while (e.MoveNext())
            {
                entries.Add(m_Interpreter.Wrap(e.Key), m_Interpreter.Wrap(e.Value));
            }
            return entries;
        }
    }

    public class LuaFunction : LuaBase
    {
        internal LuaFunction(NLua.LuaFunction inner, Lua interpreter)
            : base(inner, interpreter)
        {
        }

        public object[] Call(params object[] args)
        {
            object[] unwrapped = new object[args == null ? 0 : args.Length];
            for (int i = 0; i < unwrapped.Length; i++)
            {
                unwrapped[i] = Lua.Unwrap(args[i]);
            }
            try
            {
                return m_Interpreter.WrapAll(((NLua.LuaFunction)Inner).Call(unwrapped));
            }
            catch (NLua.Exceptions.LuaException e)
            {
                throw LuaScriptException.From(e);
            }
        }
    }

    public class LuaUserData : LuaBase
    {
        internal LuaUserData(NLua.LuaUserData inner, Lua interpreter)
            : base(inner, interpreter)
        {
        }
    }

    /// <summary>An error raised by a script, with Lua 5.1's wording of its messages.</summary>
    public class LuaScriptException : Exception
    {
        private static readonly Regex NilValue = new Regex(@"attempt to (\w+) a (\w+) value \((\w+) '([^']*)'\)");

        public LuaScriptException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        internal static LuaScriptException From(NLua.Exceptions.LuaException e)
        {
            // Lua 5.4 says "attempt to call a nil value (global 'f')", 5.1 "attempt to call global 'f' (a nil value)".
            string message = NilValue.Replace(e.Message, "attempt to $1 $3 '$4' (a $2 value)");
            return new LuaScriptException(message, e.InnerException);
        }
    }

    /// <summary>An activation record, with LuaInterface's field names.</summary>
    public struct LuaDebug
    {
        internal KeraLua.LuaDebug Native;
        public int eventCode;
        public string name;
        public string namewhat;
        public string what;
        public string source;
        public string shortsrc;
        public int currentline;
        public int linedefined;
        public int lastlinedefined;

        internal LuaDebug(KeraLua.LuaDebug native)
        {
            Native = native;
            eventCode = (int)native.Event;
            name = native.Name;
            namewhat = native.NameWhat;
            what = native.What;
            source = native.Source;
            shortsrc = native.ShortSource;
            currentline = native.CurrentLine;
            linedefined = native.LineDefined;
            lastlinedefined = native.LastLineDefined;
        }
    }

    public class DebugHookEventArgs : EventArgs
    {
        public DebugHookEventArgs(LuaDebug luaDebug)
        {
            LuaDebug = luaDebug;
        }

        public LuaDebug LuaDebug { get; private set; }
    }

    public class HookExceptionEventArgs : EventArgs
    {
        public HookExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
