using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "so": stops at the next line of this function or of its caller.
    /// </summary>
    public class StepOverCommand : Command
    {
        public StepOverCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "so";
            AvailableWhileRunning = false;
        }

        protected override void Process(string[] args)
        {
            App.Debugger.StepOver();
        }
    }
}
