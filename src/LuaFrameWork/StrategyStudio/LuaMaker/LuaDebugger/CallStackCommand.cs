using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "cs": puts the running functions, the one stopped in first, into App.CallStackEntries.
    /// </summary>
    public class CallStackCommand : Command
    {
        public CallStackCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "cs";
            AvailableWhileRunning = false;
        }

        protected override void Process(string[] args)
        {
            App.CallStackEntries = App.Debugger.GetCallStack();
        }
    }
}
