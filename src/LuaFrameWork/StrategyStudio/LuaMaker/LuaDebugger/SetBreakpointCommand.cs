using System;
using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "sb 'file' line": sets a breakpoint. The file is the script's path or its chunk name,
    /// such as [string "chunk"], and may hold spaces.
    /// </summary>
    public class SetBreakpointCommand : Command
    {
        public SetBreakpointCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "sb";
        }

        protected override void Process(string[] args)
        {
            string file;
            int line;
            if (TryParse(args, out file, out line))
                App.Debugger.AddBreakpoint(file, line);
        }

        /// <summary>
        /// Reads "'file' line": the last word is the line, the words before it the quoted file.
        /// </summary>
        internal static bool TryParse(string[] args, out string file, out int line)
        {
            file = string.Join(" ", args, 0, Math.Max(args.Length - 1, 0)).Trim('\'');
            line = 0;
            return args.Length >= 2 && int.TryParse(args[args.Length - 1], out line);
        }
    }
}
