using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "st": stops at the next line of the function this one returns to.
    /// </summary>
    public class StepOutCommand : Command
    {
        public StepOutCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "st";
            AvailableWhileRunning = false;
        }

        protected override void Process(string[] args)
        {
            App.Debugger.StepOut();
        }
    }
}
