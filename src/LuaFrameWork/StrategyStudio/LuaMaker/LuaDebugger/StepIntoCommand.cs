using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "si": stops at the next line, inside a called function too.
    /// </summary>
    public class StepIntoCommand : Command
    {
        public StepIntoCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "si";
            AvailableWhileRunning = false;
        }

        protected override void Process(string[] args)
        {
            App.Debugger.StepInto();
        }
    }
}
