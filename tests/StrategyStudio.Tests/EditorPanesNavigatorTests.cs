/*
 * Drives the Studio's main form as a user would, through the OS input system rather than by
 * calling handlers. Each test opens a Lua file from a fresh temporary folder. It then sends
 * pointer and key input with the external xdotool process while the test thread runs the WinForms
 * message loop until a condition holds. User wraps every xdotool run in Ui.While, so any message
 * box or thread-exception dialog that appears is recorded in shown, and most tests end by
 * asserting that list is empty. Loop, All, At, Open, User and Flatten are shared helpers that
 * other test classes call too. Tests that change files under the start folder restore them in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DesignView.CustomControls;
using StrategyStudio.CustomControls;
using StrategyStudio.Dialogs;
using StrategyStudio.MainForms;
using Xunit;
using Ui = Tools.Tests.Dialogs;

namespace StrategyStudio.Tests
{
    /// <summary>
    /// The Studio's editor, debugger panes and navigator menu as a user drives them: keys and clicks are typed by
    /// xdotool on the test's display and reach the forms through their own message loop.
    /// </summary>
    public class EditorPanesNavigatorTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path keeps each instance's files apart; Dispose deletes the
        /// folder together with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly MainForm main;
        /// <summary>The texts of the message boxes the Studio showed meanwhile (an unhandled exception shows one).</summary>
        internal readonly List<string> shown = new List<string>();

        public EditorPanesNavigatorTests()
        {
            Directory.CreateDirectory(folder);
            // Each test instance gets its own main form from StudioEditorTests.Start, and Dispose
            // disposes it again.
            main = StudioEditorTests.Start();
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(folder, true);
        }

        internal LuaEditorControl Open(string name, string text)
        {
            File.WriteAllText(Path.Combine(folder, name), text);
            // The file is written to disk first and opened from there; a new GUID string in N
            // format is passed on each open.
            LuaEditorControl editor = main.OpenNewLuaFile(Path.Combine(folder, name), false, Guid.NewGuid().ToString("N"));
            // Returns only once the editor is visible and its text is loaded, or after Loop's
            // one-minute limit. Callers then compute screen points from that text.
            Loop(() => editor.ScintillaControl.Visible && editor.ScintillaControl.Text.Length > 0);
            return editor;
        }

        /// <summary>Runs xdotool (keys, clicks) while this thread runs the forms' message loop; message boxes are noted and closed.</summary>
        internal void User(string args)
        {
            Ui.While(() =>
            {
                // With UseShellExecute false, xdotool is started directly so that HasExited can be
                // polled. The message loop keeps running meanwhile, so the forms process the input
                // it produces.
                using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
                {
                    Loop(() => p.HasExited);
                }
                // Half a second more after xdotool exits lets the forms handle events queued by
                // the last key or click before the caller asserts.
                DateTime settle = DateTime.Now.AddMilliseconds(500);
                Loop(() => DateTime.Now > settle);
            }, f => (f.GetType().Name.Contains("MessageBox") || f is ThreadExceptionDialog) && Note(f));
        }

        /// <summary>
        /// Runs the thread's message loop until the condition holds (or a minute passes). Unlike DoEvents, the loop
        /// hands keys to the forms' shortcut handling first (menu shortcuts such as F5), as the Studio's own loop does.
        /// </summary>
        internal static void Loop(Func<bool> done)
        {
            // After 60 seconds the loop ends even if the condition never held, so callers must
            // check the outcome themselves.
            DateTime end = DateTime.Now.AddSeconds(60);
            using (ApplicationContext context = new ApplicationContext())
            using (Timer timer = new Timer { Interval = 20 })
            {
                // The condition is polled every 20 ms from the timer tick on the UI thread.
                // ExitThread ends Application.Run, and the using blocks then dispose the timer and
                // the context.
                timer.Tick += delegate { if (done() || DateTime.Now > end) context.ExitThread(); };
                timer.Start();
                // Blocks here until ExitThread, dispatching messages to every form on the thread.
                Application.Run(context);
            }
        }

        /// <summary>
        /// Records the box's text for the assertions and reports the form as matched to Ui.While.
        /// </summary>
        private bool Note(Form box)
        {
            shown.Add(Ui.Text(box));
            return true;
        }

        internal static IEnumerable<Control> All(Control control)
        {
            // Depth-first and pre-order: each child comes before its own descendants, and the
            // control passed in is not itself included.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        internal static string At(Control control, Point point)
        {
            // The point is relative to the control; it is turned into screen coordinates because
            // xdotool moves the pointer on the whole display. No click is added here.
            Point p = control.PointToScreen(point);
            return "mousemove " + p.X + " " + p.Y;
        }

        /// <summary>Where a character of the editor's text is on the screen.</summary>
        private static string AtText(ScintillaNet.Scintilla scintilla, string text)
        {
            // Aims one character past the start of the first occurrence, so the click lands inside
            // the word. If the text is absent, IndexOf gives -1, the sum is 0 and the first
            // character's position is used.
            Point p = scintilla.GetPositionFromCharIndex(scintilla.Text.IndexOf(text) + 1);
            // Shifted 2 pixels right and half a font height down from the character's top-left
            // corner, to hit the middle of the line.
            return At(scintilla, new Point(p.X + 2, p.Y + scintilla.Font.Height / 2));
        }

        private void ClickItem(ToolStripItem item)
        {
            // Waits until both the item and its menu are shown, since the item's bounds give a
            // usable screen rectangle only once the owner is laid out.
            Loop(() => item.Owner.Visible && item.Visible);
            Rectangle r = item.Owner.RectangleToScreen(item.Bounds);
            // Clicks the centre of the item; for example, a rectangle at x 10 with width 100 gives
            // x 60.
            User("mousemove " + (r.X + r.Width / 2) + " " + (r.Y + r.Height / 2) + " click 1");
        }

        [Fact]
        public void SelectAllThenBackspaceEmptiesTheEditor()
        {
            LuaEditorControl editor = Open("Keys.lua", "local a = 1\n\tlocal b = 2\nprint(a + b)\n");
            // The click first puts the focus in the editor, so that ctrl+a and BackSpace reach
            // Scintilla rather than another control.
            User(AtText(editor.ScintillaControl, "b = 2") + " click 1 key ctrl+a BackSpace");
            // xdotool types the characters one by one; the exact expected text shows nothing else
            // was inserted while typing.
            User("type x=5");
            Assert.Empty(shown);
            Assert.Equal("x=5", editor.ScintillaControl.Text);
        }

        [Fact]
        public void F4OpensTheFunctionWizard()
        {
            LuaEditorControl editor = Open("Wizard.lua", "x = 1\n");
            Form wizard = null;
            // The wizard (增加函数) is cancelled: nothing is inserted.
            Ui.While(() => User(AtText(editor.ScintillaControl, "1") + " click 1 key End key F4"), f =>
            {
                if (!(f is FunTextService.WizardForm)) return false;
                // Kept so the assertion can prove F4 opened the wizard at all.
                wizard = f;
                ((Button)f.Controls.Find("btnCancle", true)[0]).PerformClick();
                return false;
            });
            Assert.Empty(shown);
            Assert.NotNull(wizard);
            Assert.Equal("x = 1\n", editor.ScintillaControl.Text);
        }

        [Fact]
        public void TheFunctionDebuggersCloseButtonClosesItAndTheStudioGoesOn()
        {
            LuaEditorControl editor = Open("Fx.lua", "function Add(a, b)\n  return a + b\nend\n");
            User(AtText(editor.ScintillaControl, "return") + " click 1 key F9");
            Form panel = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text.StartsWith("函数调试器"));   // the one F9 opened (an earlier test may leave its own)
            Assert.True(panel != null, string.Join(" | ", shown));
            // The close box Mono draws at the right of the floating window's title.
            User(At(panel, new Point(panel.ClientSize.Width - 8, -10)) + " click 1");
            Assert.False(panel.Visible);
            Assert.Empty(shown);
            Assert.Equal(Color.White, editor.ScintillaControl.BackColor);
            Assert.False(main.IsDisposed);
        }

        [Fact]
        public void TheWatchPaneShowsATablesFieldsAndSaysWhenANameIsNoGlobal()
        {
            LuaEditorControl editor = Open("Watch.lua", "tbl = {alpha = 1, beta = 'two'}\n_LuaDebugger()\nlocal missing = 1\ndone = true\n");
            // A click at a fixed point inside the editor focuses it before F5 starts the run.
            User(At(editor.ScintillaControl, new Point(200, 200)) + " click 1 key F5");
            // Stopped after _LuaDebugger(): the call stack pane lists where.
            Loop(() => All(main.myLuaDebugCallBack).OfType<DataGridView>().Any(g => g.Rows.Count > 0));
            ContextMenuStrip menu = editor.ScintillaControl.ContextMenuStrip;
            foreach (string name in new[] { "tbl", "missing" })
            {
                // A left click puts the caret on the name, then a right click opens the editor's
                // context menu for it.
                User(AtText(editor.ScintillaControl, name) + " click 1 click 3");
                // Single fails the test right here if the menu item is missing or appears twice.
                ClickItem(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "添加全局变量监视"));
            }
            // Index 1 is the globals row, so fewer than two rows means the watches were never
            // added. The failure message lists any boxes shown.
            Assert.True(main.myLuaDebugLocalVars.tlvLocalVars.Items.Count > 1, string.Join(" | ", shown));
            TreeListViewItem globals = main.myLuaDebugLocalVars.tlvLocalVars.Items[1];
            // Flattens the globals two levels deep, enough to reach tbl's fields, into
            // name=value:type strings. This is done before F6 stops debugging and empties the
            // pane.
            string[] rows = globals.Items.Cast<TreeListViewItem>().SelectMany(i => new[] { i }.Concat(i.Items.Cast<TreeListViewItem>()))
                .Select(i => i.Text + "=" + i.SubItems[1].Text + ":" + i.SubItems[2].Text).ToArray();
            // F5 runs the script to its end, F6 stops the debugging (and empties the pane).
            User("key F5");
            // Waiting for the global done, set by the script's last line, ensures the run has
            // finished before F6 is sent.
            Loop(() => main.TheLua["done"] != null);
            User("key F6");
            // Ordinal ordering makes the comparison independent of the order in which the pane
            // lists its rows.
            Assert.Equal(new[] { "alpha=1:number", "beta=two:string", "missing=找不到该变量！可能是变量类型异常！:Error", "tbl=table:table" }, rows.OrderBy(r => r, StringComparer.Ordinal));
        }

        [Fact]
        public void ASubPlotDrawsTheScriptsTablesInItsChart()
        {
            LuaEditorControl editor = Open("Plot.lua", "days = {1, 2, 3}\ncloses = {10, 12, 11}\n_SubPlot(2, 1)\n_PlotSubChart(days, closes, {main = 'closes'}, 1, 1)\n");
            User(At(editor.ScintillaControl, new Point(200, 200)) + " click 1 key F5");
            // A function rather than a value because the chart exists only after the script has
            // run; it is looked up again on every poll.
            Func<Chart> chart = () => All(main).OfType<PlotSubChart>().SelectMany(All).OfType<Chart>().FirstOrDefault();
            // Waits for a series holding all three points, so the assertions do not race the
            // drawing.
            Loop(() => chart() != null && chart().Series.Any(s => s.Points.Count == 3));
            // Taken before F6 ends the run, and asserted on only afterwards.
            Chart drawn = chart();
            User("key F6");
            Assert.True(drawn != null, string.Join(" | ", shown));
            Assert.Empty(shown);
            // The Y values must be 10, 12 and 11, in the Lua table's order.
            Assert.Equal(new[] { 10.0, 12, 11 }, drawn.Series.First(s => s.Points.Count == 3).Points.Select(p => p.YValues[0]));
        }

        [Fact]
        public void TheNavigatorsRightClickMenuShowsTheNodesItemsAndMakesANewCategory()
        {
            // This file lives under the start folder and is shared by every run, so its text is
            // kept and written back in finally.
            string navigator = Application.StartupPath + "/Data/Navigator/LocalStrategy.xml";
            string kept = File.ReadAllText(navigator);
            try
            {
                TreeView tree = (TreeView)MainForm.navigationControl.StrategyEnvironment.Controls.Find("NavigationTree", true)[0];
                // Flatten searches the whole tree because the category is nested; its Parent, the
                // user's node, is used below.
                TreeNode category = Flatten(tree.Nodes).First(n => n.Text == "策略收藏夹");
                // Right-clicks 5 pixels into the node's row, centred vertically.
                User(At(tree, new Point(category.Bounds.X + 5, category.Bounds.Y + category.Bounds.Height / 2)) + " click 3");
                // The cast to the docking library's tree control reaches the menu that the tree
                // shows for nodes.
                ContextMenuStrip menu = ((Crownwood.DotNetMagic.Controls.TreeControl)tree).ContextMenuNode;
                // The node's own menu, not the navigator panel's (撤销/重复/保存).
                Assert.True(menu.Visible);
                Assert.False(MainForm.navigationControl.ContextMenuStrip.Visible);
                Assert.Equal(new[] { "新建策略", "添加现有策略", "重命名", "删除" }, menu.Items.Cast<ToolStripItem>().Where(i => i.Visible).Select(i => i.Text));
                // Escape closes the node menu before the next right click.
                User("key Escape");
                // The user's strategies (用户) take new categories.
                TreeNode user = category.Parent;
                User(At(tree, new Point(user.Bounds.X + 5, user.Bounds.Y + user.Bounds.Height / 2)) + " click 3");
                // The click opens the dialog, which the callback fills in and accepts, returning
                // false for every form.
                Ui.While(() => ClickItem(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "新建类别")), f =>
                {
                    if (!(f is DesignView.Dialogs.NewAddText)) return false;
                    All(f).OfType<TextBox>().First().Text = "右键新类别";
                    f.AcceptButton.PerformClick();
                    return false;
                });
                // The new name must show in the tree and also have been saved to the navigator
                // file.
                Assert.Contains(Flatten(tree.Nodes), n => n.Text == "右键新类别");
                Assert.Contains("右键新类别", File.ReadAllText(navigator));
            }
            finally
            {
                // Written back even when an assertion fails, so later runs see the original
                // navigator.
                File.WriteAllText(navigator, kept);
            }
        }

        [Fact]
        public void AllReferencesListTheCallersOnceTheEditorSettingsLetF7ParseTheLua()
        {
            // The settings dialog may add files to this folder, so a listing is taken first and
            // the finally block deletes only the files added since.
            string settings = Application.StartupPath + "/Data/CommonConfig";
            string[] before = Directory.GetFiles(settings);
            try
            {
                LuaEditorControl editor = Open("Refs.lua", "function Fast(n)\n  return n * 2\nend\n\nfunction Slow(n)\n  return Fast(n) + Fast(1)\nend\n");
                Ui.While(() => ClickItem(editor.subToolStrip_Lua.Items["tsbEditorConfig_Lua"]), f =>
                {
                    if (!(f is LuaEditorConfig)) return false;
                    // The test depends on this option being on for F7 to parse the script.
                    All(f).OfType<CheckBox>().Single(c => c.Text == "显示结构树和语法树").Checked = true;
                    f.AcceptButton.PerformClick();
                    return false;
                });
                // Puts the caret on Fast's definition, then sends F7 to parse the file.
                User(AtText(editor.ScintillaControl, "Fast(n)") + " click 1 key F7");
                // Parsing is polled on the analysis singleton, since it may finish after the key
                // press has been handled.
                Loop(() => global::LuaMaker.LMDataObjects.LuaAnalysis.GetInstance().IsLuaParsed());
                User(AtText(editor.ScintillaControl, "Fast(n)") + " click 3");
                // Run from the definition, the search must list Slow only once, even though Slow
                // calls Fast twice.
                ClickItem(editor.ScintillaControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "查找所有引用"));
                Assert.Empty(shown);
                Assert.True(main.funcAllRefControl.Visible);
                Assert.Equal(new[] { "Slow" }, main.funcAllRefControl.FunctionRefDefList.Select(r => r.HostObjectName));
            }
            finally
            {
                // Except compares full paths, so only files that did not exist at the earlier
                // listing are removed.
                foreach (string file in Directory.GetFiles(settings).Except(before)) File.Delete(file);
            }
        }

        internal static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            // Pre-order over the whole tree, in the same shape as All does for controls.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
        }

        [Fact]
        public void ASubPlotOfNumbersAfterOneOfNamesIsDrawnWithItsTitle()
        {
            // The first subplot plots closes against names; the second plots it against days and
            // passes the title closes.
            LuaEditorControl editor = Open("Plot2.lua", "days = {1, 2, 3}\nnames = {'a', 'b', 'c'}\ncloses = {10, 12, 11}\n_SubPlot(2, 1)\n"
                + "_PlotSubChart(names, closes, nil, 1, 1)\n_PlotSubChart(days, closes, {main = 'closes'}, 2, 1)\n");
            User(At(editor.ScintillaControl, new Point(200, 200)) + " click 1 key F5");
            Func<Chart> chart = () => All(main).OfType<PlotSubChart>().SelectMany(All).OfType<Chart>().FirstOrDefault();
            // Both three-point series, one per subplot, must be drawn before the chart is read.
            Loop(() => chart() != null && chart().Series.Count(s => s.Points.Count == 3) == 2);
            Chart drawn = chart();
            User("key F6");
            Assert.Empty(shown);
            // The last three-point series belongs to the second plot, so its X values are days: 1,
            // 2, 3.
            Assert.Equal(new[] { 1.0, 2, 3 }, drawn.Series.Last(s => s.Points.Count == 3).Points.Select(p => p.XValue));
            // The title must be docked to the chart area at index 1, the second subplot's.
            Assert.Contains(drawn.Titles.Cast<Title>(), t => t.Text == "closes" && t.DockedToChartArea == drawn.ChartAreas[1].Name);
        }
    }
}
