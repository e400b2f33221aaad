/*
 * Debugger command, typed as "exit" or "e", that only sets the application's DoExit flag. Its help
 * adds one line after the base help text.
 */
using System;

namespace MyLuaDebugger
{
    public class ExitCommand : Command
    {
        public ExitCommand( LuaDebugApp app ) : base( app )
        {
            Cmd  = "exit";
            Cmd2 = "e";
            AvailableWhileStoped = false;
        }

        public override void PrintHelp()
        {
            base.PrintHelp();

            Console.Out.WriteLine("  Exits the lua debug test app.");
        }

        protected override void Process(string[] args)
        {
            App.DoExit = true;
        }
    }
}
