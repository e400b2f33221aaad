using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaInterface;
using LuaInterface.Debugger;
using MyLuaDebugger;
using StrategyStudio.CustomControls;
using StrategyStudio.MainForms;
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

        [Fact]
        public void TheStudiosLocalsPaneListsTheLocalsAtABreakpoint()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lua");
            File.WriteAllText(file, "local price = 10.5\nlocal code = 'IF1906'\n_LuaDebugger()\nprice = price * 2\nlocal total = price + 1\nresult = total\n");
            // At its start the Studio may ask whether an earlier install's strategy list is taken over
            // (the registry names another one): the question is closed, which keeps the current list.
            MainForm main = null;
            Tools.Tests.Dialogs.CloseAll(() => main = new MainForm());
            using (main)
            {
                Tools.Tests.Dialogs.While(main.Show, f => f != main && StudioEditorTests.StartQuestion(f));
                // As the navigator opens a strategy's Lua file, then the editor's run button.
                LuaEditorControl editor = main.OpenNewLuaFile(file, false, "");
                editor.run_Click(null, EventArgs.Empty);
                // The pane's first row (本地变量) holds the locals; each stop lists them anew.
                Func<string[]> locals = () => main.myLuaDebugLocalVars.tlvLocalVars.Items[0].Items.Cast<TreeListViewItem>()
                    .Select(i => i.Text + "=" + i.SubItems[1].Text + ":" + i.SubItems[2].Text).ToArray();
                Tools.Tests.Dialogs.Pump(() => locals().Length == 2);
                // Stopped after _LuaDebugger(): a click on the margin of line 6 (as the editor's margin
                // handler hands it on), then the run button runs to it.
                main.AddOrDelBreakpoint(true, editor.ScintillaControl.Lines[5], "");
                editor.run_Click(null, EventArgs.Empty);
                Tools.Tests.Dialogs.Pump(() => locals().Length == 3);
                string[] atBreakpoint = locals();
                editor.run_Click(null, EventArgs.Empty);
                Tools.Tests.Dialogs.Pump(() => main.TheLua["result"] != null);

                Assert.Equal(new[] { "price=21:number", "code=IF1906:string", "total=22:number" }, atBreakpoint);
                Assert.Equal(22.0, main.TheLua["result"]);
            }
            File.Delete(file);
        }

        [Fact]
        public void F5RunsAnEditorAgainOnceF6HasStoppedTheRun()
        {
            using (EditorPanesNavigatorTests studio = new EditorPanesNavigatorTests())
            {
                MainForm main = MainForm.Instance;
                Func<string, object> global = name => main.TheLua == null ? null : main.TheLua[name];
                // Run in a first editor (F5), then stopped with F6 once the stop's half second is past. (A script is not
                // left waiting in the debugger: its thread would pump window messages there, README Known gaps.)
                Action<string> settle = name => { EditorPanesNavigatorTests.Loop(() => global(name) != null); DateTime t = DateTime.Now.AddSeconds(1); EditorPanesNavigatorTests.Loop(() => DateTime.Now > t); };
                LuaEditorControl first = studio.Open("First.lua", "a = 1\n");
                studio.User(EditorPanesNavigatorTests.At(first.ScintillaControl, new System.Drawing.Point(200, 200)) + " click 1 key F5");
                settle("a");
                studio.User("key F6");
                Assert.Null(main.TheLua);
                // F5 in another editor, then in that one again after its own stop: each runs.
                LuaEditorControl second = studio.Open("Second.lua", "c = 1\n");
                List<string> stops = new List<string>();
                for (int run = 0; run < 2; run++)
                {
                    studio.User(EditorPanesNavigatorTests.At(second.ScintillaControl, new System.Drawing.Point(200, 200)) + " click 1");
                    studio.User("key F5");
                    settle("c");
                    stops.Add(global("c") + "");
                    studio.User("key F6");
                }
                Assert.Empty(studio.shown);
                Assert.Equal(new[] { "1", "1" }, stops);
            }
        }

        [Fact]
        public void ATableOfTablesIsShownWithARowPerInnerKeyWhateverTheInnerTablesLengthsAndOrder()
        {
            MainForm main = null;
            Tools.Tests.Dialogs.CloseAll(() => main = new MainForm());
            using (main)
            using (Lua lua = new Lua())
            {
                // Inner tables of one and of two entries, sharing the key a, and an entry that is no table.
                object table = lua.DoString("return {first = {a = 1}, second = {b = 2, a = 3}, n = 4}")[0];
                typeof(MainForm).GetMethod("getLuaTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(main, new object[] { "t", table, "table", null });
                System.Data.DataTable shown = (System.Data.DataTable)main.myLuaTable.dgvmyLuaTable.DataSource;
                string[] cells = shown.Rows.Cast<System.Data.DataRow>().SelectMany(r => shown.Columns.Cast<System.Data.DataColumn>().Skip(1)
                    .Where(c => r[c] != DBNull.Value).Select(c => r["Key"] + "." + c.ColumnName + "=" + r[c])).OrderBy(c => c, StringComparer.Ordinal).ToArray();
                Assert.Equal(new[] { "a.first=1", "a.second=3", "b.second=2", "t.n=4" }, cells);
            }
        }

        private static bool Exec(LuaDebugApp app, string command)
        {
            return app.Commands.Any(c => c.Exec(command));
        }

        [Fact]
        public void AnErrorInARunSelectionIsShownAtItsLineOfTheEditor()
        {
            using (EditorPanesNavigatorTests studio = new EditorPanesNavigatorTests())
            {
                LuaEditorControl editor = studio.Open("Part.lua", "a = 1\nb = 2\nc = 3\nerror('boom')\n");
                ScintillaNet.Scintilla scintilla = editor.ScintillaControl;
                // The last two lines selected and run: F5 runs only the selection, whose second line fails.
                scintilla.Selection.End = scintilla.Text.Length;
                scintilla.Selection.Start = scintilla.Lines[2].StartPosition;
                editor.run_Click(null, EventArgs.Empty);
                studio.User("sleep 2");
                Assert.Contains("第 4 行执行异常", string.Join(" | ", studio.shown));
                Assert.Equal(3, scintilla.Selection.Range.StartingLine.Number);
            }
        }

        [Fact]
        public void AStopInTheEditorIsMarkedAtItsLineAlsoWithTheFunctionDebuggerOpen()
        {
            using (EditorPanesNavigatorTests studio = new EditorPanesNavigatorTests())
            {
                LuaEditorControl editor = studio.Open("Step.lua", "--@param n number the price\nfunction Scale(n)\n  local k = 3\n  return n * k\nend\n");
                // The caret in the function, then the editor's 函数调试器 menu item (F9) docks its pane.
                editor.ScintillaControl.GoTo.Line(2);
                ToolStripMenuItem f9 = (ToolStripMenuItem)typeof(LuaEditorControl).GetField("tsmi_rxrun", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(editor);
                f9.PerformClick();
                // A stop at the file's line 4, as LuaEditSetLine hands it on (from 0).
                MainForm.Instance.SetCurrentLine(3, editor.LuaFileName);
                int marked = editor.ScintillaControl.Lines.Current.Number;
                // F9 again closes the pane; its script box, left over, would hand later pointer events to this editor once disposed.
                Control pane = editor.m_dockingManager.Contents[0].Control;
                f9.PerformClick();
                pane.Dispose();
                Assert.Equal(3, marked);
            }
        }

        [Fact]
        public void TheLastEntryOfADeveloperPackagePathWithoutAClosingSemicolonIsSearched()
        {
            string modules = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(modules);
            File.WriteAllText(Path.Combine(modules, "Glued91.lua"), "return 91\n");
            string key = DesignView.Util.Strings.AlmetroKeyPath;
            string kept = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", key, "PackagePath");
            // Two entries, as a developer sets them, the folder with the module last and no ";" after it.
            ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.WriteRegistryKey("CurrentUser", key, "PackagePath",
                Path.Combine(Path.GetTempPath(), "?.lua") + ";" + Path.Combine(modules, "?.lua"));
            try
            {
                using (EditorPanesNavigatorTests studio = new EditorPanesNavigatorTests())
                {
                    studio.Open("Uses.lua", "a = 1\n");
                    typeof(MainForm).GetMethod("InitLua", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(MainForm.Instance, null);
                    Assert.Equal(91.0, MainForm.Instance.TheLua.DoString("return require('Glued91')")[0]);
                }
            }
            finally
            {
                ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.WriteRegistryKey("CurrentUser", key, "PackagePath", kept ?? "");
                Directory.Delete(modules, true);
            }
        }

        [Fact]
        public void OpeningAScriptAgainLeavesItsFileAsItWas()
        {
            using (EditorPanesNavigatorTests studio = new EditorPanesNavigatorTests())
            {
                LuaEditorControl editor = studio.Open("Kept.lua", "a = 1\n");
                MainForm.Instance.OpenLuaFile(editor.LuaFileName, editor);
                Assert.Equal("a = 1\n", File.ReadAllText(editor.LuaFileName));
            }
        }
    }
}
