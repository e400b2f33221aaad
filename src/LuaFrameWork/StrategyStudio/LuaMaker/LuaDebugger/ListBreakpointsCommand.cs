using System.Collections.Generic;
using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "lb": leaves the lines of all breakpoints in ExeResult as a List&lt;int&gt;.
    /// </summary>
    public class ListBreakpointsCommand : Command
    {
        public ListBreakpointsCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "lb";
        }

        protected override void Process(string[] args)
        {
            ExeResult = new List<int>(App.Debugger.GetBreakpointLines());
        }
    }
}
