using System;

namespace MyLuaDebugger
{
    /// <summary>
    /// A debugger console command. The first word of a command line selects it by Cmd or Cmd2;
    /// the other words are handed to Process.
    /// </summary>
    public abstract class Command
    {
        protected Command(LuaDebugApp app)
        {
            App = app;
            AvailableWhileRunning = true;
            AvailableWhileStoped = true;
        }

        public LuaDebugApp App { get; private set; }

        public string Cmd { get; protected set; }

        public string Cmd2 { get; protected set; }

        /// <summary>
        /// Offered while the script runs (the debugger is not stopped).
        /// </summary>
        public bool AvailableWhileRunning { get; protected set; }

        /// <summary>
        /// Offered while the debugger is stopped at a line.
        /// </summary>
        public bool AvailableWhileStoped { get; protected set; }

        /// <summary>
        /// What the last Process left for the caller.
        /// </summary>
        public object ExeResult { get; protected set; }

        /// <summary>
        /// Runs the command when the line names it and it is offered in the debugger's state.
        /// </summary>
        public bool Exec(string cmdLine)
        {
            string[] words = (cmdLine ?? string.Empty).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || (words[0] != Cmd && words[0] != Cmd2))
                return false;
            bool stopped = App.Debugger != null && App.Debugger.IsStopped;
            if (stopped ? !AvailableWhileStoped : !AvailableWhileRunning)
                return false;
            string[] args = new string[words.Length - 1];
            Array.Copy(words, 1, args, 0, args.Length);
            ExeResult = null;
            Process(args);
            return true;
        }

        public virtual void PrintHelp()
        {
            Console.Out.WriteLine(string.IsNullOrEmpty(Cmd2) ? Cmd : Cmd + " (" + Cmd2 + ")");
        }

        protected abstract void Process(string[] args);
    }
}
