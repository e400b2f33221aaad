using System.Collections.Generic;
using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "lv": puts the locals of the function stopped in into App.LuaVars.
    /// </summary>
    public class LocalVarsCommand : Command
    {
        public LocalVarsCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "lv";
            AvailableWhileRunning = false;
        }

        protected override void Process(string[] args)
        {
            App.LuaVars = new List<LuaInterface.Debugger.LuaVar>(App.Debugger.GetLocalVars());
        }
    }
}
