/*
 * Creates a native Lua 5.1 state, opens the standard libraries and exposes the host's C# callbacks
 * as Lua globals through RegisterFunction. RegisterFunction keeps each delegate in m_luaFunctions
 * and publishes its function pointer to Lua. Two static helpers need no VM and convert between
 * LuaValue and Lua table source text. GetLuaValueScript writes a value out recursively;
 * FromLuaTableScript parses a table literal, splitting fields and keys with IndexOfTopLevel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaCLI
{
    public unsafe partial class LuaVM
    {
        /// <summary>
        ///  注册给lua的函数，保存委托以免被回收
        /// </summary>
        private List<lua_CFunctionDelegate> m_luaFunctions = new List<lua_CFunctionDelegate>();

        /// <summary>
        ///  新建luaState，打开标准库，注册lua调用C#的函数（与进程内虚拟机注册的名称相同）
        /// </summary>
        public LuaVM()
        {
            // Every registration below needs the state to exist with its libraries open.
            this.luaState = NativeLua.luaL_newstate();
            NativeLua.luaL_openlibs(this.luaState);

            this.RegisterFunction("_SendToUI", this.SendToUI);
            this.RegisterFunction("_SendToUIWithCond", this.SendToUIWithCond);
            this.RegisterFunction("_SendToUIScript", this.SendToUIScript);
            this.RegisterFunction("_GetStrategyConfigDataPath", this.GetStrategyConfigDataPath);
            this.RegisterFunction("_GetStrategyGUID", this.GetStrategyGUID);
            this.RegisterFunction("_RegisterTimerByName", this.RegisterTimerByName);
            this.RegisterFunction("_StopTimerByName", this.StopTimerByName);
            this.RegisterFunction("_WriteAplLog", this.WriteAplLog);
            this.RegisterFunction("_DealInEvent", this.DealInEvent);
            this.RegisterFunction("_RegistOutEvent", this.RegistOutEvent);
            this.RegisterFunction("_ControlSS", this.ControlSS);
            this.RegisterFunction("_SwapMemory", this.SwapMemory);
            this.RegisterFunction("_QuerySMData", this.QuerySMData);
            this.RegisterFunction("_DisposeLuaTable", this.DisposeLuaTable);
            this.RegisterFunction("_LuaDebugger", this.LuaDebugger);
            this.RegisterFunction("_CallL2CCommand", this.CallL2CCommand);
            this.RegisterFunction("_PublishEvent", this.PublishEvent);
            // The Lua name differs from the method name: scripts call _SetPublishEventHandler,
            // which runs SetEventHandler.
            this.RegisterFunction("_SetPublishEventHandler", this.SetEventHandler);
            this.RegisterFunction("_GetStrategyInfo", this.GetStrategyInfo);
        }

        /// <summary>
        ///  把一个C#方法注册为lua的全局函数
        /// </summary>
        private void RegisterFunction(string name, lua_CFunctionDelegate function)
        {
            // Kept before the native side gets a pointer to it, so it is not collected while the
            // VM can call it.
            this.m_luaFunctions.Add(function);
            // Zero upvalues; the function is pushed on the stack and lua_setfield pops it.
            NativeLua.lua_pushcclosure(this.luaState, function, 0);
            sbyte* cName = DataTypeConvertor.GetConstStr(name);
            // LUA_GLOBALSINDEX makes the field a global of that name.
            NativeLua.lua_setfield(this.luaState, LuaConst.LUA_GLOBALSINDEX, cName);
            // Lua copies the key into its own string, so the buffer can be freed right away; it
            // must come from the HGlobal heap for this call to match.
            Marshal.FreeHGlobal(new IntPtr(cName));
        }

        /// <summary>
        ///  把一个LuaValue转换为lua脚本（不带return）
        /// </summary>
        public static string GetLuaValueScript(LuaValue luaValue)
        {
            switch (luaValue.ValueType)
            {
                case LuaValueType.TNIL:
                    return "nil";
                case LuaValueType.TBOOLEAN:
                    return luaValue.boolValue ? "true" : "false";
                case LuaValueType.TNUMBER:
                    // "R" with the invariant culture gives a text that reads back to the same
                    // double with a '.' separator, e.g. 1.5 gives "1.5" in any locale.
                    return luaValue.numValue.ToString("R", CultureInfo.InvariantCulture);
                case LuaValueType.TSTRING:
                    // Backslashes are escaped first, so the escapes added afterwards are not
                    // doubled, e.g. a"b gives "a\"b".
                    return "\"" + luaValue.strValue.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
                case LuaValueType.TTABLE:
                    StringBuilder sb = new StringBuilder("{");
                    foreach (LuaValue key in luaValue.tableValue.Keys)
                    {
                        // Every key is bracketed, so string and numeric keys are written alike,
                        // e.g. {["k"]=1,[1]=true,}; Lua accepts the trailing comma.
                        sb.Append("[").Append(GetLuaValueScript(key)).Append("]=");
                        sb.Append(GetLuaValueScript(luaValue.tableValue[key])).Append(",");
                    }
                    return sb.Append("}").ToString();
            }
            // Any other type gives an empty string.
            return string.Empty;
        }

        /// <summary>
        ///  不用虚拟机，把一个lua表脚本（如 {a=1,["b"]={true},"c"}）转换为LuaValue
        /// </summary>
        public static LuaValue FromLuaTableScript(string luaTableScript)
        {
            LuaValue retValue = new LuaValue(new LuaTable());
            string script = luaTableScript.Trim();
            // Accepts scripts that begin with "return", as returned chunks do.
            if (script.StartsWith("return"))
            {
                script = script.Substring("return".Length).Trim();
            }
            // One pair of outer braces is removed; text without them is read directly as the field
            // list.
            if (script.StartsWith("{") && script.EndsWith("}"))
            {
                script = script.Substring(1, script.Length - 2);
            }
            // Only fields without a key advance the index, as in Lua: {"x",k=1,"y"} stores 1="x"
            // and 2="y".
            int arrayIndex = 1;
            int begin = 0;
            while (begin < script.Length)
            {
                // The end is a separator position or the text's length; moving past it makes the
                // loop stop after the last field.
                int end = IndexOfTopLevel(script, begin, ",;");
                string field = script.Substring(begin, end - begin);
                begin = end + 1;
                // Empty fields, such as after a trailing comma or in ";;", are skipped and take no
                // index.
                if (field.Trim().Length == 0)
                {
                    continue;
                }
                // Only a top-level '=' splits key from value, so "{a=1}" as a whole field stays a
                // positional value.
                int equal = IndexOfTopLevel(field, 0, "=");
                if (equal == field.Length)
                {
                    retValue.tableValue[new LuaValue((double)arrayIndex++)] = GetLuaValueFromScript(field);
                    continue;
                }
                string keyScript = field.Substring(0, equal).Trim();
                // One pair of brackets is removed from a ["key"] key; a bare key is passed on as
                // written.
                if (keyScript.StartsWith("[") && keyScript.EndsWith("]"))
                {
                    keyScript = keyScript.Substring(1, keyScript.Length - 2);
                }
                retValue.tableValue[GetLuaValueFromScript(keyScript)] = GetLuaValueFromScript(field.Substring(equal + 1));
            }
            return retValue;
        }

        /// <summary>
        ///  从start起找第一个不在引号、括号内的分隔符，找不到时返回text.Length
        /// </summary>
        private static int IndexOfTopLevel(string text, int start, string separators)
        {
            // Every bracket kind shares one depth, so all of them shield separators alike, e.g.
            // "a={1,2},b" from 0 with ",;" returns 7.
            int depth = 0;
            char quote = '\0';
            for (int i = start; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    // Inside quotes a backslash skips the next character, so \" does not end the
                    // string.
                    if (c == '\\')
                    {
                        i++;
                    }
                    else if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '"' || c == '\'')
                {
                    // The quote that opens a string must also close it, so ' inside "..." is plain
                    // text.
                    quote = c;
                }
                else if (c == '{' || c == '[' || c == '(')
                {
                    depth++;
                }
                else if (c == '}' || c == ']' || c == ')')
                {
                    depth--;
                }
                else if (depth == 0 && separators.IndexOf(c) >= 0)
                {
                    return i;
                }
            }
            return text.Length;
        }
    }
}
