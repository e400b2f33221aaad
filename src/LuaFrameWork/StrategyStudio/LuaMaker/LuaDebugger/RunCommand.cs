using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "r": lets the stopped script run on to the next breakpoint.
    /// </summary>
    public class RunCommand : Command
    {
        public RunCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "r";
            AvailableWhileRunning = false;
        }

        protected override void Process(string[] args)
        {
            App.Debugger.Run();
        }
    }
}
