// Part of the EventServer stand-in (see EventServer.cs): the compile of the Lua editor's merged code.
// The G55 answer (G56) is the merged code of a strategy version, whose first line names the strategy
// too ("1.id.lua(version)"), followed by the compile output: the merged code, each line without its
// "//hash(line)" mark, is loaded by Debian's Lua 5.1 (liblua5.1, the library LuaCLI loads), and a
// syntax error comes back as a compiler writes it, "id.lua:line: error: text", the line counted in
// the merged code.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace EventServer
{
    public partial class Scs
    {
        private const string Lua = "liblua5.1.so.0";

        [DllImport(Lua)] private static extern IntPtr luaL_newstate();
        [DllImport(Lua)] private static extern int luaL_loadbuffer(IntPtr state, byte[] buffer, UIntPtr size, string name);
        [DllImport(Lua)] private static extern IntPtr lua_tolstring(IntPtr state, int index, out UIntPtr length);
        [DllImport(Lua)] private static extern void lua_close(IntPtr state);

        /// <summary>The merged code of a strategy version with its compile output; false when there is no such version.</summary>
        private bool CompiledMergedCode(string strategyID, string versionID, ref string details)
        {
            string merged = MergedCode(strategyID, versionID);
            if (merged == null) return false;
            string[] lines = merged.TrimEnd('\n').Split('\n');
            lines[0] += (lines[0] == "//" ? "" : ":") + "1." + strategyID + ".lua(" + versionID + ")";
            string lua = string.Join("\n", lines.Select((line, i) => i == 0 ? "" : line.Substring(0, line.LastIndexOf(" //"))));
            details = string.Join("\n", lines) + "\n" + Compile(lua, strategyID + ".lua");
            return true;
        }

        /// <summary>Lua's syntax check of a chunk: "" when it loads, else its error line.</summary>
        private static string Compile(string code, string name)
        {
            IntPtr state = luaL_newstate();
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(code);
                if (luaL_loadbuffer(state, bytes, (UIntPtr)bytes.Length, "=" + name) == 0) return "";
                UIntPtr length;
                IntPtr text = lua_tolstring(state, -1, out length);
                byte[] message = new byte[(int)length];
                Marshal.Copy(text, message, 0, message.Length);
                string error = Encoding.UTF8.GetString(message);   // "name:line: text"
                return error.Insert(error.IndexOf(": ", name.Length + 1) + 2, "error: ") + "\n";
            }
            finally
            {
                lua_close(state);
            }
        }
    }
}
