/*
 * Debugger command, typed as "help" or "?", that calls PrintHelp on every entry in App.Commands in
 * list order, itself too if it is registered. It then prints one blank line.
 */
using System;

namespace MyLuaDebugger
{
    public class HelpCommand : Command
    {
        public HelpCommand( LuaDebugApp app ) : base( app )
        {
            Cmd  = "help";
            Cmd2 = "?";
        }

        public override void PrintHelp()
        {
            base.PrintHelp();

            Console.Out.WriteLine("  Shows this help info.");
        }

        protected override void Process(string[] args)
        {
            foreach ( Command cmd in App.Commands )
            {
                cmd.PrintHelp();
            }

            Console.Out.WriteLine();
        }
    }
}
