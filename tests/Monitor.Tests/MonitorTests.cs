/*
 * Tests a local monitor opened on the backtest's ChooseStock strategy, a fresh one for each test
 * from the constructor, closed in Dispose by answering its exit question. The assembly attribute
 * runs all test classes one at a time, since they share Application.OpenForms, the state reached
 * through BaseForm, the registry and a TCP port. Tests poll with WaitFor, which pumps window
 * messages, until the strategy's rows reach the grid, then act through menu items, dialogs, the
 * Lua VM or direct calls. WaitFor, Reachable and Shown also serve the other classes; two more
 * classes test the Lua editor and the web-service timeout without a monitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using LuaEditor.MDIForms;
using LuaEditor.StrategyEnums;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui.CustomerControls.LuaScript;
using LuaFrameWork.SollaZo.CustomerControls.LuaScript;
using SMLibrary;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Monitor.Tests
{
    /// <summary>
    /// The backtest's stock chooser (install/lua/backtest/ChooseStock.xml and .lua) opened as a
    /// local strategy, the way DTSTools.StartAllTypeSM opens it by its GUID.
    /// </summary>
    public sealed partial class MonitorTests : IDisposable
    {
        /// <summary>Closes each message box that shows while the timer runs and hands its text on (Mono's message box
        /// keeps it in this field).</summary>
        public static Timer CloseMessageBoxes(Action<string> shown)
        {
            // A Windows Forms timer, so its ticks run on the UI thread and only while messages are
            // pumped, as in WaitFor or a modal dialog's loop.
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate
            {
                // Matched by type name, so any box of that class is closed, whoever opened it.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    // GetField returns null when no such field exists, and GetValue then throws
                    // inside the tick.
                    shown((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            answer.Start();
            // The timer keeps closing boxes until the caller stops it.
            return answer;
        }

        private readonly MainForm monitor;

        /// <summary>
        /// The same parameters as SavedLayoutTests' Open; xUnit builds a new instance for each
        /// test, so every test gets its own monitor.
        /// </summary>
        public MonitorTests()
        {
            StrategyRunParam rp = new StrategyRunParam();
            rp.ClientMode = ClientMode.LocalHostSM;
            rp.StrategyGUID = "db5f48ecde164902997deb77029d9e3b";
            rp.StrategyName = "ChooseStock";
            rp.StrategyUserVersion = "1.0.0801";
            rp.XmlFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.xml";
            rp.LuaFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.lua";
            rp.StrategyRunMode = StrategyRunMode.PureLuaLocal;
            rp.Width = 1000;
            rp.Height = 700;
            monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
        }

        /// <summary>Closes the monitor as its user does: the exit question answered yes.</summary>
        public void Dispose()
        {
            // Single throws unless exactly one CustomerMessageBox is open after the close request.
            monitor.Close();
            ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
            WaitFor(() => monitor.IsDisposed);
        }

        /// <summary>
        /// Null until the monitor's workspace has loaded Main, or while Quotes holds no QuoteTable,
        /// so it can be polled.
        /// </summary>
        private DataGridView QuoteTable()
        {
            DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(monitor.Guid);
            if (dws == null || !dws.AllFormSubInfoDic.ContainsKey("Main"))
                return null;
            return dws.AllFormSubInfoDic["Main"].SubPanelDic["Quotes"].Controls.Find("QuoteTable", true).OfType<DataGridView>().FirstOrDefault();
        }

        /// <summary>
        /// Codes in grid row order; it throws when QuoteTable is null, so callers wait for the rows
        /// first.
        /// </summary>
        private List<string> Codes()
        {
            return QuoteTable().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Code"].Value)).ToList();
        }

        /// <summary>An item of one of the monitor's tool-bar menus, by name, as its user reaches it (both shown and enabled).</summary>
        private ToolStripItem MenuItem(string menu, string item)
        {
            return Reachable(monitor, menu, item);
        }

        /// <summary>
        /// Finds the drop-down button by Name among the items of every ToolStrip on the form;
        /// Single throws if none or several match, and the item is then taken from its drop-down by
        /// name.
        /// </summary>
        internal static ToolStripItem Reachable(MainForm monitor, string menu, string item)
        {
            ToolStripDropDownButton button = (ToolStripDropDownButton)monitor.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == menu);
            ToolStripItem found = button.DropDownItems[item];
            Assert.True(button.Available && button.Enabled && found.Available && found.Enabled, menu + "/" + item + " can't be reached");
            return found;
        }

        /// <summary>Whether some of the control shows in its window: it and its parents are visible and it isn't clipped away by them.</summary>
        internal static bool Shown(Control c)
        {
            // Intersects the control's on-screen client area with each parent's: a control
            // spanning x 100 to 150 in a parent ending at 120 keeps a 20-pixel strip, and one
            // wholly outside leaves an empty rectangle.
            Rectangle shown = c.RectangleToScreen(c.ClientRectangle);
            for (Control p = c.Parent; p != null; p = p.Parent)
                shown.Intersect(p.RectangleToScreen(p.ClientRectangle));
            // Visible is false for a control whose parent is hidden, which covers the parent
            // chain.
            return c.Visible && shown.Width > 0 && shown.Height > 0;
        }

        /// <summary>
        /// Polls every 50 ms, pumping messages so the monitor's posted updates and timers run on
        /// this thread. After 60 seconds it returns without failing, leaving the following
        /// assertion to report it.
        /// </summary>
        internal static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void TheStrategyInItsVMProcessFillsTheLayoutsTableThroughTheLayoutScript()
        {
            // Two rows are what the ChooseStock script sends as it starts; the tests wait for them
            // before acting.
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);

            FormSubInfo info = BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"];
            // The layout's Main workspace holds exactly two sub-panels, Chart and Quotes.
            Assert.Equal(new[] { "Chart", "Quotes" }, info.SubPanelDic.Keys.OrderBy(k => k).ToArray());
            Assert.Equal(new[] { "600000", "600036" }, Codes());
            Assert.Equal("ZSYH", QuoteTable().Rows[1].Cells["Name"].Value);
            Assert.True(Shown(QuoteTable()));
            Assert.All(QuoteTable().Columns.Cast<DataGridViewColumn>(), c => Assert.True(c.Visible, c.Name));
        }

        [Fact]
        public void AnInEventReachesTheStrategyWhichAnswersWithAnOutEvent()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);

            // An AddStock in-event with its fields as strings; the strategy answers with a Quotes
            // out-event that appends the third row.
            DTSTools.DealInEvent("", "", "", "AddStock",
                new Dictionary<string, string> { { "Code", "600519" }, { "Name", "GZMT" }, { "Price", "1500" } }, monitor.Guid);
            WaitFor(() => QuoteTable().Rows.Count == 3);

            Assert.Equal(new[] { "600000", "600036", "600519" }, Codes());
        }

        [Fact]
        public void PureLuaVMRunsAStrategyCallingItsRegisteredFunctions()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            // A second VM bound to the same monitor Guid, whose registered functions are called
            // directly.
            PureLuaVM vm = new PureLuaVM(monitor.Guid);

            vm.LuaVM.DoString("function Info() return _GetStrategyGUID(), _SendToUI('Quotes', 'sent') end");
            // Both return values come back in order: the strategy GUID, and true from _SendToUI.
            object[] results = vm.ExecuteFunction("Info");

            Assert.Equal(new object[] { "db5f48ecde164902997deb77029d9e3b", true }, results);
        }

        [Fact]
        public void AnOutEventListenerOfAPureLuaVMCallsItsCallbackWithTheMessage()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            PureLuaVM vm = new PureLuaVM(monitor.Guid);
            vm.LuaVM.DoString("function OnQuote(t) got = t.Code end");
            // Listens for Quotes messages of P1, S1001 and 1 and names OnQuote as the Lua
            // callback.
            OutEventListener4PureLua listener = new OutEventListener4PureLua("P1", "S1001", "1", "Quotes", "", "OnQuote", vm, monitor.Guid);
            StrategyMonitor.Server.SSMessageContainer msg = new StrategyMonitor.Server.SSMessageContainer();
            msg.FieldInfoDic["Code"] = new StrategyMonitor.Server.SSMessageContainer.FieldInfo { FieldName = "Code", FieldType = 0, FieldValue = "600000" };

            // The assertion follows with no wait, so the callback runs within this call and sets
            // the global got from the message's Code field.
            listener.OnSSEventMessage(msg);

            Assert.Equal("600000", vm.LuaVM["got"]);
        }

        [Fact]
        public void TheMonitorsTcpServerSendsASubscribedOutEventAndTakesAnInEvent()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            // Reachable first asserts that the item is shown and enabled; the server then listens
            // on port 11000.
            MenuItem("functionMenu", "startTcpServerMenuItem").PerformClick();
            SMTcpServer.Tests.Client client = null;
            // The server starts listening on its own thread.
            WaitFor(() => { try { client = new SMTcpServer.Tests.Client(11000); } catch (SocketException) { } return client != null; });
            using (client)
            {
                try
                {
                    // Message 101 subscribes to the Quotes out-event with fields Code and Name;
                    // message 102 carries an AddStock in-event, one field per line as name, value
                    // and a third number.
                    client.Send(101, 1, "P.S.V.Quotes\nCode|Name");
                    client.Send(102, 2, "P.S.V.AddStock\nCode|600519|2\nName|GZMT|2\nPrice|1500|1");
                    // The server acknowledges message 102 with type 202 and "OK" before the
                    // out-event arrives as type 201.
                    Assert.Equal(Tuple.Create(202u, 102u, "OK"), client.Receive());
                    Tuple<uint, uint, string> outEvent = client.Receive();
                    Assert.Equal(201u, outEvent.Item1);
                    // Lines are sorted because the out-event's field order isn't fixed.
                    Assert.Equal(new[] { "Code|600519|2", "Name|GZMT|2", "P.S.V.Quotes", "Price|1500|1" }, outEvent.Item3.Split('\n').OrderBy(l => l).ToArray());
                }
                finally
                {
                    // Stopped in finally so a failure doesn't leave the port taken for later
                    // tests; the state is checked once the stop returns.
                    MenuItem("functionMenu", "stopTcpServerMenuItem").PerformClick();
                }
                Assert.Equal(SMTcpServer.Server.ServerState.ShutDown, BaseForm.GetInstance().TcpServer.ServerState);
            }
        }

        [Fact]
        public void CodeEditOpensAPrivateScriptInATabAndItsSyntaxCheckNamesTheErrorLine()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            // A private script the editor opens from the path "Check", without the extension.
            LuaManager.GetInstance().WriteLua(monitor.Guid, "Check.lua", "x = 1\n", LuaType.Private);
            MenuItem("functionMenu", "tsmiScript").PerformClick();
            CodeEdit edit = Application.OpenForms.OfType<CodeEdit>().Single();
            try
            {
                LuaTag tag = new LuaTag();
                tag.Path = "Check";
                tag.LuaType = LuaType.Private;
                tag.CodePanel = new ScintillaNETPanel();
                // Opening the tab loads the script's text into the tag's code panel, as the next
                // assertions show.
                edit.DropDownNewTab(tag, false);
                Assert.Same(tag, edit.GetSelectTab.Tag);
                Assert.Equal("x = 1\n", tag.CodePanel.CodeText);

                tag.CodePanel.CodeText = "x = 1\ny = = 2\n";
                string shown = null;
                Timer answer = new Timer { Interval = 100 };
                // The check shows its result in a message box; the tick reads its text, closes it
                // and stops the timer.
                answer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        // Mono's message box keeps its text in this field.
                        shown = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                        box.Close();
                        answer.Stop();
                    }
                };
                answer.Start();
                ToolStripItem check = edit.Controls.OfType<MenuStrip>().SelectMany(m => m.Items.Cast<ToolStripMenuItem>()).SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == "tsmiCheckSyntax");
                // The assertion follows at once, so the box is shown and closed while the click
                // runs, in the modal loop where the timer ticks.
                check.PerformClick();
                Assert.Contains("]:2: unexpected symbol", shown);
            }
            finally
            {
                edit.Close();
            }
        }
        [Fact]
        public void TheFloatingPanelsOptionIsSavedToTheIniAndReadBackWhenTheOptionsOpenAgain()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            CustomPanel quotes = (CustomPanel)BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Quotes"];
            // Each pass sets the option, checks that the Quotes panel's DoNotPopup is its
            // opposite, then reopens the dialog to see it read back; the second pass leaves the
            // option off.
            foreach (bool floating in new[] { true, false })
            {
                MenuItem("monitorMenu", "tsmiInterfaceSetting").PerformClick();
                OptionSettingFrm options = Application.OpenForms.OfType<OptionSettingFrm>().Single();
                ((CheckBox)options.Controls.Find("cbDrag", true).Single()).Checked = floating;
                ((Button)options.Controls.Find("btnSubmitDrag", true).Single()).PerformClick();
                // The panel follows as soon as submit is clicked, without reopening the monitor.
                Assert.Equal(!floating, quotes.DoNotPopup);

                MenuItem("monitorMenu", "tsmiInterfaceSetting").PerformClick();
                options = Application.OpenForms.OfType<OptionSettingFrm>().Single();
                Assert.Equal(floating, ((CheckBox)options.Controls.Find("cbDrag", true).Single()).Checked);
                options.Close();
            }
        }
        [Fact]
        public void TheSortDialogSortsTheLiveTableByTheChosenColumnAndDirection()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            CustomerDataGridView table = (CustomerDataGridView)QuoteTable();
            // Price falling, then Code rising as the layout's key sorts it, which the ini then keeps.
            foreach (string column in new[] { "Price", "Code" })
            {
                // Only Code sorts ascending; checking item 0 of the chosen list sets its
                // direction.
                bool ascending = column == "Code";
                // A new dialog each pass; moving every column back to the left first leaves the
                // chosen column alone on the right.
                CustomerSortDialog sort = new CustomerSortDialog(table, monitor.Guid);
                sort.Show(monitor);
                ((Button)sort.Controls.Find("btnAllToLeft", true).Single()).PerformClick();
                ((ListBox)sort.Controls.Find("lstPreparative", true).Single()).SelectedItem = table.Columns[column];
                ((Button)sort.Controls.Find("btnToRight", true).Single()).PerformClick();
                ((CheckedListBox)sort.Controls.Find("clbBeReady", true).Single()).SetItemChecked(0, ascending);
                ((Button)sort.Controls.Find("btnSubmit", true).Single()).PerformClick();

                // The expected orders follow from the two rows: 600036 has the higher price, and
                // 600000 comes first by code.
                string[] expected = ascending ? new[] { "600000", "600036" } : new[] { "600036", "600000" };
                WaitFor(() => Codes().SequenceEqual(expected));
                Assert.Equal(expected, Codes());
                // SortInclude holds only the last chosen column, so the earlier sort was replaced,
                // not added to.
                Assert.Equal(new[] { column }, table.SortInclude.Keys.ToArray());
            }
        }
        [Fact]
        public void TheKLineChartDrawsTheCandlesTheStrategySends()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            CustomPanel chartPanel = (CustomPanel)BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Chart"];
            StockMonitor.Controls.ChartGraphObj chart = chartPanel.Controls.OfType<StockMonitor.Controls.ChartGraphObj>().Single();
            // The chart's data is waited for on its own, apart from the table's rows.
            WaitFor(() => chart.DataSource != null && chart.DataSource.Rows.Count == 3);

            Assert.Equal(3, chart.DataSource.Rows.Count);
            // GetValue takes a field name and a row index; row 1's open, high, low and close must
            // be 10.4, 10.8, 10.1 and 10.2, and row 2's close 10.3.
            Assert.Equal(new[] { 10.4, 10.8, 10.1, 10.2 }, new[] { "2-Open", "2-High", "2-Low", "2-Close" }.Select(f => Convert.ToDouble(chart.GetValue(f, 1))).ToArray());
            Assert.Equal(10.3, Convert.ToDouble(chart.GetValue("2-Close", 2)));
        }

        [Fact]
        public void TheKLineChartsTimeTipShowsAMidnightBarAtHourZero()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            CustomPanel chartPanel = (CustomPanel)BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Chart"];
            StockMonitor.Controls.ChartGraphObj chart = chartPanel.Controls.OfType<StockMonitor.Controls.ChartGraphObj>().Single();
            WaitFor(() => chart.DataSource != null && chart.DataSource.Rows.Count == 3);

            // the crosshair's tip shows a bar's time key in its panel's calendar format
            string format = chart.GetAllChartPanel().Values.First().CalenderScale.CalenderFormat;
            // A midnight time key must come out with 00 as its hour in the first chart panel's
            // format.
            Assert.Equal("2024-01-02 00:00:00", DonetStock.CommonMethod.GetCalenderFormatTimeKey("20240102000000", format));
        }

        [Fact]
        public void DeletingAScriptFromItsNodeAfterTheLastTabIsClosedLeavesTheClosedTabsScript()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            // Two private scripts: Keep is opened in a tab and closed, Other is deleted from the
            // tree.
            LuaManager.GetInstance().WriteLua(monitor.Guid, "Keep.lua", "x = 1\n", LuaType.Private);
            LuaManager.GetInstance().WriteLua(monitor.Guid, "Other.lua", "y = 2\n", LuaType.Private);
            MenuItem("functionMenu", "tsmiScript").PerformClick();
            CodeEdit edit = Application.OpenForms.OfType<CodeEdit>().Single();
            Timer answer = new Timer { Interval = 100 };
            try
            {
                ToolStripItem close = edit.Controls.OfType<MenuStrip>().SelectMany(m => m.Items.Cast<ToolStripMenuItem>()).SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == "tsmiClose");
                // Tabs remembered from earlier openings are closed first.
                while (edit.GetSelectTab != null)
                {
                    // Each click closes the selected tab until none is left.
                    close.PerformClick();
                }
                LuaTag tag = new LuaTag();
                tag.Path = "Keep";
                tag.LuaType = LuaType.Private;
                tag.CodePanel = new ScintillaNETPanel();
                edit.DropDownNewTab(tag, false);
                // Closing the only tab leaves no tab selected, the state the deletion is done in.
                close.PerformClick();
                Assert.Null(edit.GetSelectTab);

                // A confirmation, if one is asked, is answered yes.
                answer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        // Setting DialogResult on a modal form closes it with that answer.
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                answer.Start();
                TreeView tree = edit.Controls.Find("tvLua", true).OfType<TreeView>().Single();
                // Scripts are the children of the tree's top-level nodes; Single finds the one
                // named Other.
                TreeNode other = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Other");
                other.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "删除(&D)").PerformClick();
                // Keep.lua must still hold its original text after Other is deleted.
                Assert.Equal("x = 1\n", LuaManager.GetInstance().ReadLua(monitor.Guid, "Keep.lua", LuaType.Private));
            }
            finally
            {
                // Stopped first so it doesn't tick while the editor closes.
                answer.Stop();
                edit.Close();
            }
        }

        /// <summary>
        /// Builds a Lua array keyed 1, 2 and on as numbers, since Lua numbers are doubles;
        /// Column(a, b) gives a table with a at 1 and b at 2.
        /// </summary>
        private static LuaCLI.LuaValue Column(params LuaCLI.LuaValue[] cells)
        {
            LuaCLI.LuaTable column = new LuaCLI.LuaTable();
            for (int i = 0; i < cells.Length; i++)
                column[new LuaCLI.LuaValue(i + 1.0)] = cells[i];
            return new LuaCLI.LuaValue(column);
        }

        [Fact]
        public void ATableOfRowsTheStrategySendsWithTextAndNumberColumnsFillsTheLayoutsTable()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            // What the monitor gets of _SendToUI("Quotes", {rows = {r1 = {Code = {"600519"}, Name = {"GZMT"}, Price = {1500}}}}).
            LuaCLI.LuaTable row = new LuaCLI.LuaTable(), rows = new LuaCLI.LuaTable(), data = new LuaCLI.LuaTable();
            row["Code"] = Column(new LuaCLI.LuaValue("600519"));
            row["Name"] = Column(new LuaCLI.LuaValue("GZMT"));
            row["Price"] = Column(new LuaCLI.LuaValue(1500.0));
            rows["r1"] = new LuaCLI.LuaValue(row);
            data["rows"] = new LuaCLI.LuaValue(rows);
            using (Timer box = new Timer { Interval = 2000, Enabled = true })
            {
                box.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());   // an error box, that the test fails and doesn't hang
                monitor.ThePureCLILuaVM.ISendToUI("Quotes", new LuaCLI.LuaValue(data));   // as the VM process hands it over
                // The grid gains one row for r1, at the end.
                WaitFor(() => QuoteTable().Rows.Count == 3);
            }

            Assert.Equal(new[] { "600000", "600036", "600519" }, Codes());
            Assert.Equal("GZMT", QuoteTable().Rows[2].Cells["Name"].Value);
        }

        /// <summary>Strategy status notices queued for a layout script's listener whose workspace has gone (its
        /// monitor's key is rebuilt when the script is applied again) are drained and skipped, none left behind.</summary>
        [Fact]
        public void StatusNoticesForAListenerWhoseWorkspaceHasGoneAreDrainedWithoutAnError()
        {
            const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            // A listener keyed by the monitor's Guid with a suffix added, for a workspace that is
            // gone.
            SMLibrary.SMGui.Utils.LuaTools.SSStatusListener listener = new SMLibrary.SMGui.Utils.LuaTools.SSStatusListener("P1", "S1001", "OnStatus", monitor.Guid + "◎0");
            // Two notices, status 1 then 0, are queued before anything drains them.
            listener.OnSSStatusCallBack("P1", "S1001", "1", 1, IntPtr.Zero);
            listener.OnSSStatusCallBack("P1", "S1001", "1", 0, IntPtr.Zero);

            // Reflection wraps any exception the method throws, so thrown is non-null for any
            // failure.
            Exception thrown = Record.Exception(() => typeof(SMLibrary.SMGui.Utils.LuaTools.SSStatusListener).GetMethod("DealWithSSStatusInfo", any).Invoke(listener, null));   // the drain it posts to its form

            Assert.Null(thrown);
            // The private queue must be empty after a single drain, both notices skipped.
            Assert.Equal(0, ((System.Collections.ICollection)typeof(SMLibrary.SMGui.Utils.LuaTools.SSStatusListener).GetField("m_StatusInfoQueue", any).GetValue(listener)).Count);
        }
    }

    /// <summary>The control bar's Lua editor (017), opened without a monitor.</summary>
    public sealed class LuaEditorTests
    {
        [Fact]
        public void TheLuaEditorOpensANewStrategyWindowAndItsSyntaxCheckListsTheErrorLine()
        {
            LuaEditor.LuaMainForm editor = new LuaEditor.LuaMainForm();
            editor.Show();
            try
            {
                // Opens a new strategy's code window in the editor.
                StrategyForm form = editor.OpenCode("S1", "2", "NewStrategy", "demo", "", "", LuaActionType.New);
                form.codeEditorControlCode.ScintillaControl.Text = "function f()\n  if x then\n    y = 1\nend\n";
                form.CheckGrammer();

                ListViewItem error = form.ErrorInfoList.Single();
                // The third sub-item holds the position text.
                Assert.Equal("[\"\",line=5,col=1]", error.SubItems[2].Text);
            }
            finally
            {
                editor.Close();
            }
        }
    }

    /// <summary>The monitors' web-service clients (WebServices4SM), made with the timeout the Studio's global settings keep.</summary>
    public sealed class WebServicesTimeOutTests
    {
        [Fact]
        public void AWebServiceCallGivesUpAfterTheTimeoutKeptInTheRegistry()
        {
            // Static non-public fields; instance, mainInterface and timeOut are saved first and
            // put back in finally, so the process-wide client is as before once the test ends.
            const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
            Type type = typeof(LuaFrameWork.SMGui.Utils.WebServices4SM);
            string[] fields = { "instance", "mainInterface", "timeOut" };
            object[] kept = fields.Select(f => type.GetField(f, any).GetValue(null)).ToArray();
            string path = LuaFrameWork.SMGui.Utils.WebServices4SM.almetroKeyPath;
            // Kept so the user's setting can be restored afterwards.
            string setting = DTSTools.ReadRegistryKey("CurrentUser", path, "WebServicesTimeOut");
            // Port 0 lets the system pick a free port, read back from LocalEndpoint.
            TcpListener silent = new TcpListener(System.Net.IPAddress.Loopback, 0);   // takes the call and never answers it
            silent.Start();
            try
            {
                DTSTools.WriteRegistryKey("CurrentUser", path, "WebServicesTimeOut", "1000");   // in milliseconds as the Studio keeps it; the clients wait four times that
                type.GetField("instance", any).SetValue(null, null);   // made afresh, as in a new monitor process
                // With instance reset, Instance builds a new object that reads the 1000 written
                // above.
                var client = LuaFrameWork.SMGui.Utils.WebServices4SM.Instance.GetNewWebServices("http://127.0.0.1:" + ((System.Net.IPEndPoint)silent.LocalEndpoint).Port + "/WebServices4SLSM.asmx");
                Exception thrown = null;
                // A background thread, so a hung call can't keep the process running; the lambda
                // stores whatever Execute throws.
                System.Threading.Thread call = new System.Threading.Thread(() => thrown = Record.Exception(() => { client.Execute("select 1"); })) { IsBackground = true };
                call.Start();

                // At 1000 ms the clients wait 4 seconds, well within the 30-second join.
                Assert.True(call.Join(30000), "the call still waits after 30 s");
                // IsType fails unless the call threw exactly a WebException, and its Status must
                // be Timeout.
                Assert.Equal(System.Net.WebExceptionStatus.Timeout, Assert.IsType<System.Net.WebException>(thrown).Status);
            }
            finally
            {
                silent.Stop();
                for (int i = 0; i < fields.Length; i++)
                    type.GetField(fields[i], any).SetValue(null, kept[i]);
                // An empty setting means none was kept, so the written value is deleted;
                // DeleteValue with false doesn't throw if the value is already gone.
                if (setting.Length > 0)
                    DTSTools.WriteRegistryKey("CurrentUser", path, "WebServicesTimeOut", setting);
                else
                    using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true))
                        key.DeleteValue("WebServicesTimeOut", false);
            }
        }
    }
}
