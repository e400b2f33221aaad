/*
 * Runs S1001's shipped layout on a server-backed monitor, with a period map and a ChangeInterval
 * graph action added so the chart's context menu offers 切换周期. The constructor waits until the
 * workspace's Main sub exists and the chart holds more than 20 bars, then records that count.
 * Switch drives the menu and the period list with real clicks and waits until the chart shows the
 * same count under the new event. The statement tests use CustomerAccountQuery, save its output
 * through the Save As dialog driven by xdotool, and read private fields by reflection.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.CustomerControls;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// S1001's monitor with its shipped layout, its chart given the periods of 切换周期 (1d, 1w, 5m, 15m) as a user
    /// imports them: the chart's period switch and the account statement.
    /// </summary>
    public sealed class S1001PeriodStatementTests : ServerMonitor
    {
        private static string Layout()
        {
            string layout = S1001ChartMenuTests.ShippedLayout();
            // Four periods; 5m and 15m both map to event KLine5 with DataType 5.
            string periods = "<Interval_Event_Map><Interval>1d</Interval><EventID>KLine</EventID><DataType>4</DataType><Interval>1w</Interval><EventID>KLineW</EventID><DataType>3</DataType>" +
                "<Interval>5m</Interval><EventID>KLine5</EventID><DataType>5</DataType><Interval>15m</Interval><EventID>KLine5</EventID><DataType>5</DataType></Interval_Event_Map>";
            // Replace changes nothing if the text is not found. The menu item would then be
            // missing and Switch's Single would throw.
            return layout.Replace("<LayName>KLine</LayName>", "<LayName>KLine</LayName>" + periods)
                .Replace("<Graph><XFieldIndex>0;</XFieldIndex>", "<Graph><XFieldIndex>0;</XFieldIndex><GraphAction><ActionReceiver><ReceiverObject>ChangeInterval</ReceiverObject></ActionReceiver></GraphAction>");
        }

        private readonly CustomStockChart chart;
        /// <summary>
        /// The bar count after the first load; every period switch must end at the same count.
        /// </summary>
        private readonly int bars;

        public S1001PeriodStatementTests() : base(Layout(), "periods")
        {
            // The workspace and its Main sub are created asynchronously after the monitor opens.
            MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic.ContainsKey("Main"));
            chart = Find<CustomStockChart>(BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Chart"]).Single();
            // More than 20 bars means the first page of bars has arrived.
            MonitorTests.WaitFor(() => chart.axStockChartX.RecordCount > 20);
            bars = chart.axStockChartX.RecordCount;
        }

        private static System.Collections.Generic.IEnumerable<T> Find<T>(Control c)
        {
            // Depth-first: the control itself, then each child's subtree. The cast goes through
            // object because T is unconstrained.
            return (c is T ? new[] { (T)(object)c } : new T[0]).Concat(c.Controls.Cast<Control>().SelectMany(Find<T>));
        }

        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Keeps the UI message loop running, so chart requests and replies are handled while
            // the test waits.
            while (watch.ElapsedMilliseconds < milliseconds) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>The panel under the pointer at the chart's top third (the chart takes it from the pointer's moves).</summary>
        private int PanelAtTop()
        {
            ChartMenuTests.Click(chart.axStockChartX, new Point(chart.axStockChartX.Width / 3, chart.axStockChartX.Height / 3), 0);
            // The chart updates CurrentPanel from the pointer, so the click above must come first.
            return chart.axStockChartX.CurrentPanel;
        }

        /// <summary>切换周期 on the chart's right-click menu, then a double-click on the period in its list; waits for the period's bars.</summary>
        private void Switch(string period, string eventID)
        {
            Point at = new Point(chart.axStockChartX.Width / 3, chart.axStockChartX.Height / 3);
            // Puts the pointer over the chart before its context menu is shown there.
            ChartMenuTests.Click(chart.axStockChartX, at, 0);
            chart.ContextMenuStrip.Show(chart.axStockChartX, at);
            chart.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "切换周期").PerformClick();
            SetFixedCycleForm form = Application.OpenForms.OfType<SetFixedCycleForm>().Single();
            ListBox list = form.Controls.OfType<ListBox>().Single();
            // IndexOf returns -1 for a period not in the list, and GetItemRectangle then throws.
            Rectangle item = list.GetItemRectangle(list.Items.IndexOf(period));
            ChartMenuTests.Click(list, new Point(item.X + 5, item.Y + item.Height / 2), 1, 2);
            // Done only when the symbol has switched to the period's event and the bar count has
            // returned to its starting value.
            MonitorTests.WaitFor(() => chart.DicSymbol.Values.Single().EventID == eventID && chart.axStockChartX.RecordCount == bars);
            Assert.Equal(bars, chart.axStockChartX.RecordCount);
        }

        [Fact]
        public void AfterASwitchTheChartGetsEachBarOnceFromThePagesItAsksFor()
        {
            Switch("1w", "KLineW");
            Pump(5000);   // the chart asks for older pages while its oldest bar lies near its first page's start
            // Reads the private allMsgList; a count equal to bars means no page delivered a bar
            // twice.
            Assert.Equal(bars, ((ICollection)typeof(CustomStockChart).GetField("allMsgList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chart)).Count);
        }

        [Fact]
        public void SwitchingAwayAndBackLeavesTheKLineInThePanelItHadAtTheStart()
        {
            // The panel of the layout entry that has a graph, before any switch.
            int panel = chart.Lay.Values.Single(l => l.Graph != null).CurrentPanel;
            Assert.Equal(panel, PanelAtTop());
            Switch("1w", "KLineW");
            Switch("1d", "KLine");
            Assert.Equal(panel, chart.Lay.Values.Single(l => l.Graph != null).CurrentPanel);
            Assert.Equal(panel, PanelAtTop());
            // The lowest visible value of each series must map to a y-pixel inside the chart.
            foreach (Symbol.SymbolSeries series in chart.DicSymbol.Values.Single().AllSymbolSeries)   // the scale holds each bar in view
                Assert.InRange(chart.axStockChartX.GetYPixel(panel, chart.axStockChartX.GetVisibleMinValue(series.Series)), 0, chart.axStockChartX.Height);
        }

        [Fact]
        public void TheStatementListsTheUsersAccountsAndShowsTheFundOfTheDayOrMonthAsked()
        {
            CustomerAccountQuery statement = Find<CustomerAccountQuery>(BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Statement"]).Single();
            ComboBox accounts = Find<ComboBox>(statement).Single();
            // The accounts list is filled asynchronously.
            MonitorTests.WaitFor(() => accounts.Items.Count == 2);
            Assert.Equal(new[] { "A001", "A002" }, accounts.Items.Cast<string>().ToArray());

            Func<string, Control> named = text => Find<Control>(statement).Single(c => c.Text == text);
            // Sets the day, account and statement type, runs the query, waits 3 s, then saves the
            // statement to a temporary CSV. Returns its lines with any leading BOM removed.
            Func<DateTime, string, string, string[]> saved = (day, account, type) =>
            {
                Find<DateTimePicker>(statement).Single().Value = day;
                accounts.SelectedItem = account;
                ((RadioButton)named(type)).Checked = true;
                ((Button)named("查询")).PerformClick();
                Pump(3000);
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
                // A background thread is used because PerformClick on 另存为 blocks in the modal
                // dialog. xdotool waits for the Save As window, types the file path and presses
                // Return.
                new Thread(() =>
                {
                    foreach (string args in new[] { "search --sync --onlyvisible --name ^Save.As$", "sleep 1 type --delay 20 " + file, "key Return" })   // once the dialog shows
                        using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true })) p.WaitForExit();
                }) { IsBackground = true }.Start();
                ((Button)named("另存为")).PerformClick();
                // The file is deleted even when reading it fails.
                try { return File.ReadAllLines(file).Select(l => l.TrimStart('\uFEFF')).ToArray(); }
                finally { File.Delete(file); }
            };
            // On 2024-01-30, A001 had 990000 available and held one IF2401 lot.
            Assert.Equal(new[] { "Statement", "Funds", "Available,990000", "Positions", "Issue,Lots", "IF2401,1" }, saved(new DateTime(2024, 1, 30), "A001", "日帐单"));
            Assert.Equal("Available,1000000", saved(new DateTime(2024, 1, 31), "A001", "日帐单")[2]);
            // A day with no data still yields the headers, with an empty value.
            Assert.Equal(new[] { "Statement", "Funds", "Available,", "Positions", "Issue,Lots" }, saved(new DateTime(2024, 1, 5), "A001", "日帐单"));
            // The monthly statement for A002.
            Assert.Equal("Available,200000", saved(new DateTime(2024, 1, 5), "A002", "月帐单")[2]);
        }

        [Fact]
        public void AStatementReplyLackingAConfiguredFieldShowsTheErrorAndTheMonitorGoesOn()
        {
            CustomerAccountQuery statement = Find<CustomerAccountQuery>(BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Statement"]).Single();
            MonitorTests.WaitFor(() => Find<ComboBox>(statement).Single().Items.Count == 2);
            Find<Button>(statement).Single(b => b.Text == "查询").PerformClick();
            Pump(3000);
            // Reads the private webMsg to copy the RequestID and EventID, so the forged reply is
            // handled as the answer to the query.
            var reply = (StrategyMonitor.Server.SSMessageContainer)typeof(CustomerAccountQuery).GetField("webMsg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(statement);
            string error = null;
            System.Windows.Forms.Timer answer = MonitorTests.CloseMessageBoxes(text => error = text);
            try
            {
                // A reply whose only field is Other, lacking the fields the statement is
                // configured with.
                statement.SendDataToDisplay(new StrategyMonitor.Server.SSMessageContainer { RequestID = reply.RequestID, EventID = reply.EventID,
                    FieldInfoDic = { { "Other", new StrategyMonitor.Server.SSMessageContainer.FieldInfo() } } });
                MonitorTests.WaitFor(() => error != null);
                // Cleared so the assertion below checks that showHTML shows an error too.
                error = null;
                statement.showHTML();   // as the UI thread runs it for the reply
            }
            finally
            {
                answer.Stop();
            }
            Assert.NotNull(error);
        }
    }
}
