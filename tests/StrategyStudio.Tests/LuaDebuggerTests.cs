using System.Collections.Generic;
using System.Linq;
using LuaInterface;
using LuaInterface.Debugger;
using MyLuaDebugger;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's debugger (LuaDebugApp and its commands, as MainForm.InitTheLua joins them) on an editor's script.</summary>
    public class LuaDebuggerTests
    {
        [Fact]
        public void BreakpointStopsTheScriptAtItsLineAndTheLocalsAreListed()
        {
            using (Lua lua = new Lua())
            {
                LuaDebugApp app = new LuaDebugApp(lua);
                lua.RegisterFunction("_LuaDebugger", app, app.GetType().GetMethod("LuaDebugger"));
                List<int> stops = new List<int>();
                List<LuaVar> locals = null;
                app.Debugger.Stoping += (sender, e) =>
                {
                    // As the Studio's VarsBinding, then its run button (ExecCommand runs the first command that takes the line).
                    // Nothing asserts inside the hook, and a missing "r" lets the script go on rather than hang the test.
                    stops.Add(e.Line);
                    locals = Exec(app, "lv") ? app.LuaVars : null;
                    if (!Exec(app, "r"))
                    {
                        app.Debugger.Enabled = false;
                    }
                };
                // A click on the margin of line 4 of the editor (MainForm.AddOrDelBreakpoint).
                Assert.True(Exec(app, "sb '[string \"chunk\"]' 4"));
                // _LuaDebugger() stops at the next line, the run goes on to the breakpoint.
                lua.DoString("_LuaDebugger()\nlocal price = 10.5\nlocal code = 'IF1906'\nprice = price * 2\nresult = price");
                Assert.Equal(new[] { 2, 4 }, stops);
                Assert.Equal(new object[] { "price", 10.5, "code", "IF1906" }, locals.SelectMany(v => new[] { v.Name, v.Value }));
                Assert.Equal(21.0, lua["result"]);
            }
        }

        private static bool Exec(LuaDebugApp app, string command)
        {
            return app.Commands.Any(c => c.Exec(command));
        }
    }
}
