/*
 * Debugger command invoked as "globalvars" or its short form "gv", marked as not available while
 * the program is running.
 */
using System;

namespace MyLuaDebugger
{
    public class LuaDbgGlobalVarsCommand : Command
    {
        public LuaDbgGlobalVarsCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "globalvars";
            Cmd2 = "gv";
            AvailableWhileRunning = false;
        }

        public override void PrintHelp()
        {
            // The base help is printed first; this adds one indented line describing the command.
            base.PrintHelp();

            Console.WriteLine("  Prints the global vars.");
        }

        protected override void Process(string[] args)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
