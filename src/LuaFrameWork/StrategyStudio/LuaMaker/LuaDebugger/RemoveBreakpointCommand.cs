using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "rb 'file' line": removes the breakpoint that sb set.
    /// </summary>
    public class RemoveBreakpointCommand : Command
    {
        public RemoveBreakpointCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "rb";
        }

        protected override void Process(string[] args)
        {
            string file;
            int line;
            if (SetBreakpointCommand.TryParse(args, out file, out line))
                App.Debugger.RemoveBreakpoint(file, line);
        }
    }
}
