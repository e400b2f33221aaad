// Part of the LuaInterface stand-in: the debugger that 024's MyLuaDebugger drives, built on NLua's
// debug hook. While enabled it watches every line; it stops at a breakpoint or after a step,
// raises Stoping, and then raises WaitingForAction until Run or a step lets the script go on.
// While stopped it lists the locals and the call stack and sets a local.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using KeraLua;

namespace LuaInterface.Debugger
{
    public class LuaVar
    {
        public LuaVar(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; set; }
    }

    public class CallStackEntry
    {
        internal CallStackEntry(LuaInterface.LuaDebug luaDebug)
        {
            LuaDebug = luaDebug;
            FileName = FileOf(luaDebug);
            Line = luaDebug.currentline;
            FunctionName = luaDebug.name;
        }

        public LuaInterface.LuaDebug LuaDebug { get; private set; }

        /// <summary>The script's file, or its chunk name such as [string "chunk"].</summary>
        public string FileName { get; private set; }

        /// <summary>The line being run, -1 when Lua knows none.</summary>
        public int Line { get; private set; }

        public string FunctionName { get; private set; }

        internal static string FileOf(LuaInterface.LuaDebug luaDebug)
        {
            string source = luaDebug.source ?? "";
            return source.StartsWith("@") ? source.Substring(1) : luaDebug.shortsrc;
        }
    }

    public class StopingEventArgs : EventArgs
    {
        internal StopingEventArgs(LuaInterface.LuaDebug luaDebug)
        {
            LuaDebug = luaDebug;
            FileName = CallStackEntry.FileOf(luaDebug);
            Line = luaDebug.currentline;
        }

        public LuaInterface.LuaDebug LuaDebug { get; private set; }

        public string FileName { get; private set; }

        public int Line { get; private set; }
    }

    public class LuaDebugger
    {
        private enum Mode { Run, StepInto, StepOver, StepOut }

        private readonly Lua m_Lua;
        private readonly HashSet<string> m_Breakpoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private bool m_Enabled;
        private Mode m_Mode = Mode.Run;
        private int m_Depth;
        private int m_StepDepth;
        private volatile bool m_Stopped;
        private LuaInterface.LuaDebug m_StopDebug;

        public event EventHandler<StopingEventArgs> Stoping;

        public event EventHandler WaitingForAction;

        public LuaDebugger(Lua lua)
        {
            m_Lua = lua;
            m_Lua.Inner.DebugHook += OnHook;
        }

        /// <summary>Turning it off lets a stopped script go on and removes the hook.</summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                if (value)
                {
                    m_Lua.Inner.SetDebugHook(LuaHookMask.Line | LuaHookMask.Call | LuaHookMask.Return, 0);
                }
                else
                {
                    m_Lua.Inner.RemoveDebugHook();
                    m_Mode = Mode.Run;
                    m_Stopped = false;
                }
            }
        }

        public bool IsStopped
        {
            get { return m_Stopped; }
        }

        /// <summary>Stops at the next line the script runs.</summary>
        public void Stop()
        {
            m_Mode = Mode.StepInto;
        }

        public void Run()
        {
            Resume(Mode.Run);
        }

        public void StepInto()
        {
            Resume(Mode.StepInto);
        }

        /// <summary>Stops at the next line of this function or of one it returns to.</summary>
        public void StepOver()
        {
            Resume(Mode.StepOver);
        }

        /// <summary>Stops at the next line of the function this one returns to.</summary>
        public void StepOut()
        {
            Resume(Mode.StepOut);
        }

        /// <summary>fileName is the script's path or its chunk name, such as [string "chunk"].</summary>
        public void AddBreakpoint(string fileName, int line)
        {
            m_Breakpoints.Add(Key(fileName, line));
        }

        public void RemoveBreakpoint(string fileName, int line)
        {
            m_Breakpoints.Remove(Key(fileName, line));
        }

        /// <summary>The lines of all breakpoints, of every file.</summary>
        public int[] GetBreakpointLines()
        {
            List<int> lines = new List<int>();
            foreach (string key in m_Breakpoints)
            {
                lines.Add(int.Parse(key.Substring(key.LastIndexOf(':') + 1)));
            }
            return lines.ToArray();
        }

        /// <summary>The locals of the function stopped in, in declaration order.</summary>
        public LuaVar[] GetLocalVars()
        {
            List<LuaVar> vars = new List<LuaVar>();
            if (!m_Stopped)
            {
                return vars.ToArray();
            }
            for (int n = 1; ; n++)
            {
                string name = m_Lua.Inner.GetLocal(m_StopDebug.Native, n);
                if (name == null)
                {
                    break;
                }
                object value = m_Lua.Wrap(m_Lua.Inner.Pop());
                if (!name.StartsWith("("))
                {
                    vars.Add(new LuaVar(name, value));
                }
            }
            return vars.ToArray();
        }

        /// <summary>The running functions, the one stopped in first.</summary>
        public CallStackEntry[] GetCallStack()
        {
            List<CallStackEntry> entries = new List<CallStackEntry>();
            KeraLua.LuaDebug ar = new KeraLua.LuaDebug();
            for (int level = 0; m_Stopped && m_Lua.Inner.GetStack(level, ref ar) != 0; level++)
            {
                m_Lua.Inner.GetInfo("nSl", ref ar);
                entries.Add(new CallStackEntry(new LuaInterface.LuaDebug(ar)));
            }
            return entries.ToArray();
        }

        /// <summary>Gives the named local of the activation ld a new value; false when it has none.</summary>
        public bool SetLocalVar(LuaInterface.LuaDebug ld, string name, object value)
        {
            for (int n = 1; ; n++)
            {
                string localName = m_Lua.Inner.GetLocal(ld.Native, n);
                if (localName == null)
                {
                    return false;
                }
                m_Lua.Inner.Pop();
                if (localName == name)
                {
                    m_Lua.Inner.Push(Lua.Unwrap(value));
                    m_Lua.Inner.SetLocal(ld.Native, n);
                    return true;
                }
            }
        }

        private void Resume(Mode mode)
        {
            m_Mode = mode;
            m_StepDepth = m_Depth;
            m_Stopped = false;
        }

        private static string Key(string fileName, int line)
        {
            return (fileName ?? "").Trim().Trim('\'') + ":" + line;
        }

        private void OnHook(object sender, NLua.Event.DebugHookEventArgs e)
        {
            KeraLua.LuaDebug ar = e.LuaDebug;
            switch (ar.Event)
            {
                case LuaHookEvent.Call:
                    m_Depth++;
                    return;
                case LuaHookEvent.Return:
                    m_Depth--;
                    return;
                case LuaHookEvent.Line:
                    break;
                default:
                    return;
            }
            if (!m_Enabled)
            {
                return;
            }
            bool stop = m_Mode == Mode.StepInto
                || (m_Mode == Mode.StepOver && m_Depth <= m_StepDepth)
                || (m_Mode == Mode.StepOut && m_Depth < m_StepDepth);
            if (!stop && m_Breakpoints.Count == 0)
            {
                return;
            }
            m_Lua.Inner.GetInfo("nSl", ref ar);
            LuaInterface.LuaDebug ld = new LuaInterface.LuaDebug(ar);
            string file = CallStackEntry.FileOf(ld);
            stop = stop
                || m_Breakpoints.Contains(Key(file, ld.currentline))
                || m_Breakpoints.Contains(Key(ld.shortsrc, ld.currentline))
                || m_Breakpoints.Contains(Key(Path.GetFileName(file), ld.currentline));
            if (stop)
            {
                Pause(ld);
            }
        }

        private void Pause(LuaInterface.LuaDebug ld)
        {
            m_StopDebug = ld;
            m_Mode = Mode.Run;
            m_Stopped = true;
            if (Stoping != null)
            {
                Stoping(this, new StopingEventArgs(ld));
            }
            while (m_Stopped)
            {
                if (WaitingForAction != null)
                {
                    WaitingForAction(this, EventArgs.Empty);
                }
                else
                {
                    Thread.Sleep(50);
                }
            }
        }
    }
}
