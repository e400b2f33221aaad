/*
 * Runs a local strategy monitor from a temporary folder and drives its K-line chart as a user
 * would: real mouse input, the right-click and tool-bar menus, horizontal lines, a layout with a
 * shape of default type, the pop-out window, and Plot from the Lua tools. The constructor writes
 * the layout and script, starts the monitor, and waits for the chart's 40 bars. Dispose closes the
 * monitor and deletes the folder. S1001ChartMenuTests repeats this for the monitor built on the
 * layout read from the server's data.sql, whose StockChartX chart gets MACD and KDJ.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DonetStock;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using SMLibrary;
using StockMonitor.Controls;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// The K-line chart of a local strategy's monitor (a ChooseStock-style layout whose strategy sends 40 daily
    /// bars, and a bar more at its in-event AddBar), worked through its right-click and tool-bar menus.
    /// </summary>
    public sealed class ChartMenuTests : IDisposable
    {
        /// <summary>
        /// A new random folder per test-class instance. xUnit creates one instance per test, so no
        /// two tests share strategy files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly MainForm monitor;
        private readonly ChartGraphObj chart;

        public ChartMenuTests()
        {
            Directory.CreateDirectory(folder);
            // The chart layout is ChooseStock.xml from the program's lua/backtest folder, copied
            // as Bars.xml beside Bars.lua.
            File.Copy(Path.Combine(Application.StartupPath, "lua", "backtest", "ChooseStock.xml"), Path.Combine(folder, "Bars.xml"));
            // The script sends 40 bars whose open, high, low and close all equal 100 + 10·sin(i/5)
            // + i/2. The day in each time key runs 1 to 28 and the month steps up every 28 bars,
            // so the keys ascend. AddBar sends one more bar built from the event's TimeKey and
            // Close.
            File.WriteAllText(Path.Combine(folder, "Bars.lua"), @"
                local t, c = {}, {}
                for i = 1, 40 do t[i] = string.format('2024%02d%02d000000', 1 + math.floor((i - 1) / 28), 1 + (i - 1) % 28); c[i] = 100 + 10 * math.sin(i / 5) + i / 2 end
                _SendToUI('KLine', {TimeKey = t, Open = c, High = c, Low = c, Close = c})
                function AddBar(bar) local v = tonumber(bar.Close) _SendToUI('KLine', {TimeKey = {bar.TimeKey}, Open = {v}, High = {v}, Low = {v}, Close = {v}}) end");
            // The strategy GUID is new for each run, so no earlier run shares it.
            StrategyRunParam rp = new StrategyRunParam { ClientMode = ClientMode.LocalHostSM, StrategyGUID = Guid.NewGuid().ToString("N"), StrategyName = "Bars", StrategyUserVersion = "1.0.0801",
                XmlFileName = Path.Combine(folder, "Bars.xml"), LuaFileName = Path.Combine(folder, "Bars.lua"), StrategyRunMode = StrategyRunMode.PureLuaLocal, Width = 1000, Height = 700 };
            monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
            // The workspace and its Main form appear some time after RunStrategyMonitor returns.
            // The test waits for both before looking up the single chart, then waits until the
            // strategy's 40 bars have reached DataSource.
            MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic.ContainsKey("Main"));
            chart = BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Chart"].Controls.OfType<ChartGraphObj>().Single();
            MonitorTests.WaitFor(() => chart.DataSource != null && chart.DataSource.Rows.Count == 40);
        }

        public void Dispose()
        {
            // Close leaves a CustomerMessageBox open, and the last one is answered through its
            // accept button. The folder is deleted only after the form is disposed.
            monitor.Close();
            ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Last().AcceptButton).PerformClick();
            MonitorTests.WaitFor(() => monitor.IsDisposed);
            Directory.Delete(folder, true);
        }

        /// <summary>A click of that button (0: the pointer only moves there) at the control's point on the test's display (xdotool), handled by the form.</summary>
        internal static void Click(Control control, Point at, int button, int times = 1)
        {
            // The point is converted to screen coordinates because xdotool moves the real pointer.
            // Button 0 leaves out the click arguments, and times repeats the click 100 ms apart,
            // so 2 makes a double click.
            Point screen = control.PointToScreen(at);
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", "mousemove " + screen.X + " " + screen.Y + (button == 0 ? "" : " click --repeat " + times + " --delay 100 " + button)) { UseShellExecute = false }))
                p.WaitForExit(10000);
            // Pumps the message loop for 500 ms so the form handles the mouse input before the
            // caller checks its effect.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 500) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>
        /// The chart's first panel, which supplies the click height and holds the drawn lines in
        /// these tests.
        /// </summary>
        private ChartPanel Panel { get { return chart.DicChartPanel.Values.First(); } }

        /// <summary>
        /// Exactly one item must carry the text, and it must be both available and enabled, since a
        /// user could not click it otherwise.
        /// </summary>
        private ToolStripItem Item(ToolStripItemCollection items, string text)
        {
            ToolStripItem item = items.Cast<ToolStripItem>().Single(i => i.Text == text);
            Assert.True(item.Available && item.Enabled, text + " can't be reached");
            return item;
        }

        private ToolStripDropDownItem ToolBar(string text)
        {
            // The tool bar sits in the chart's parent control, and only one ToolStrip may be
            // there.
            return (ToolStripDropDownItem)Item(chart.Parent.Controls.OfType<ToolStrip>().Single().Items, text);
        }

        /// <summary>
        /// The same close as the Lua script gives bar i. Lua's / divides in floating point, hence
        /// 5.0 and 2.0 here. Bar i is DataSource row i − 1.
        /// </summary>
        private static double Close(int i) { return 100 + 10 * Math.Sin(i / 5.0) + i / 2.0; }

        [Fact]
        public void TheRightClickMenuOpensOnACandleAndOnTheEmptyChartAndItsTableListsTheBars()
        {
            // Halfway down the panel. The first point lies on candle 20, the second 20 pixels in
            // from the right edge where no candle is drawn, and button 3 is the right button.
            int y = Panel.Rect.Y + Panel.Rect.Height / 2;
            foreach (Point at in new[] { new Point((int)chart.GetX(20), y), new Point(chart.Width - 20, y) })
            {
                Click(chart, at, 3);
                Assert.True(chart.Cms.Visible, "no menu at " + at);
                chart.Cms.Close();
            }

            Click(chart, new Point((int)chart.GetX(20), y), 3);
            // The forms open before the item is clicked are recorded, so the grid belongs to the
            // one new form left over afterwards.
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            Item(chart.Cms.Items, "表格显示").PerformClick();
            DataGridView table = Application.OpenForms.Cast<Form>().Except(open).SelectMany(f => f.Controls.OfType<DataGridView>()).Single();
            try
            {
                Assert.Equal(40, ((System.Data.DataTable)table.DataSource).Rows.Count);
            }
            finally
            {
                // The table form is closed even when the row count fails, so it doesn't stay open
                // for later tests.
                table.FindForm().Close();
            }
        }

        [Fact]
        public void AnMAAddedFromTheFormulaMenuDrawsThePlainMeansAlsoOfANewBarAndAHorizontalLineIsDrawnInThePanel()
        {
            // The MA entry is double-clicked in the chooser's list. The indicator's column is the
            // single one whose name ends in -MA1.
            Item(ToolBar("公式").DropDownItems, "添加交易指标").PerformClick();
            Form choose = Application.OpenForms.Cast<Form>().Single(f => f.Text == "添加交易指标");
            ListBox types = choose.Controls.OfType<ListBox>().Single();
            Rectangle ma = types.GetItemRectangle(types.Items.IndexOf("MA"));
            Click(types, new Point(ma.X + 5, ma.Y + ma.Height / 2), 1, 2);
            // Row r holds bar r + 1. Row 10 is checked against the mean of bars 7 to 11, and row 2
            // against bars 1 to 3 only, both to six decimal places.
            string field = chart.DataSource.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).Single(c => c.EndsWith("-MA1"));

            // MA1 is MA(5): the mean of the bar's close and the four before it (of those there are on the first bars).
            for (int r = 0; r < 40; r++)
                Assert.Equal(Enumerable.Range(Math.Max(1, r - 3), Math.Min(5, r + 1)).Average(i => Close(i)), Convert.ToDouble(chart.DataSource.Rows[r][field]), 6);
            // AddBar is sent to the strategy as an in-event, and the strategy answers with a 41st
            // bar closing at 130. Its MA is the mean of the closes of bars 37 to 40 plus 130, so
            // the wait lasts until that row exists and its MA cell is filled.
            DTSTools.DealInEvent("", "", "", "AddBar", new System.Collections.Generic.Dictionary<string, string> { { "TimeKey", "20240301000000" }, { "Close", "130" } }, monitor.Guid);
            MonitorTests.WaitFor(() => chart.DataSource.Rows.Count == 41 && !(chart.DataSource.Rows[40][field] is DBNull));
            Assert.Equal((Close(37) + Close(38) + Close(39) + Close(40) + 130) / 5, Convert.ToDouble(chart.DataSource.Rows[40][field]), 6);

            ToolStripDropDownItem tool = ToolBar("工具");
            // The single line the horizontal-line item adds must sit at a value inside the panel's
            // current value range.
            Item(((ToolStripDropDownItem)Item(tool.DropDownItems, "画线工具")).DropDownItems, "水平线").PerformClick();
            double value = Panel.PaintLineList.Single().PointList[0].Value;
            Assert.InRange(value, Panel.MinValue[0], Panel.MaxValue[0]);
        }

        [Fact]
        public void TheSortDialogShowsTheSortColumnsUnderTheirTitleAndTheOthersUnderTheirs()
        {
            // The quote table is found by its control name in the Quotes panel. Showing the dialog
            // lays out its controls, whose positions are then compared.
            CustomerDataGridView table = (CustomerDataGridView)BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Quotes"].Controls.Find("QuoteTable", true).Single();
            using (CustomerSortDialog sort = new CustomerSortDialog(table, monitor.Guid))
            {
                sort.Show(monitor);
                Func<string, Control> c = n => sort.Controls.Find(n, true).Single();
                Assert.Equal(c("lblRight").Left, c("clbBeReady").Left);       // 排序列: the columns sorted by
                Assert.Equal(c("lblLeft").Left, c("lstPreparative").Left);    // 可选列: the columns to choose from, which > moves right
                // The list of columns to choose from, the move-right button and the sort column
                // list must lie left to right without overlapping.
                Assert.True(c("lstPreparative").Right < c("btnToRight").Left && c("btnToRight").Right < c("clbBeReady").Left);
            }
        }

        [Fact]
        public void AChartShapeThatLeavesItsTypeAtTheDefaultLineLoadsWithTheChart()
        {
            // Every closing Shape tag gets a second shape after it that has only a point index and
            // a drawing element, with no shape type. That shape is therefore left at its default
            // line type when the layout loads.
            File.WriteAllText(Path.Combine(folder, "Lines.xml"), File.ReadAllText(Path.Combine(folder, "Bars.xml")).Replace("</Shape>",
                "</Shape><Shape><DrawPointIndex><Value>4</Value></DrawPointIndex><DrawShapeElement><Name>Close</Name><LineColor>RGB(255,255,0)</LineColor><LineWidth>1</LineWidth></DrawShapeElement></Shape>"));
            string error = null;
            // error is set from the text given to the handler, and the test needs it to stay null.
            Timer answer = MonitorTests.CloseMessageBoxes(text => error = text);   // a load error shows in a message box
            StrategyRunParam rp = new StrategyRunParam { ClientMode = ClientMode.LocalHostSM, StrategyGUID = Guid.NewGuid().ToString("N"), StrategyName = "Lines", StrategyUserVersion = "1.0.0801",
                XmlFileName = Path.Combine(folder, "Lines.xml"), LuaFileName = Path.Combine(folder, "Bars.lua"), StrategyRunMode = StrategyRunMode.PureLuaLocal, Width = 1000, Height = 700 };
            MainForm lines = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
            try
            {
                // The wait also ends on an error, so a failed load fails at the next assert
                // instead of waiting out the workspace.
                MonitorTests.WaitFor(() => error != null || BaseForm.GetDialogWorkSpace(lines.Guid) != null && BaseForm.GetDialogWorkSpace(lines.Guid).AllFormSubInfoDic.ContainsKey("Main"));
                Assert.Null(error);
                ChartGraphObj shown = BaseForm.GetDialogWorkSpace(lines.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Chart"].Controls.OfType<ChartGraphObj>().Single();
                MonitorTests.WaitFor(() => shown.DataSource != null && shown.DataSource.Rows.Count == 40);
                Assert.Equal(40, shown.DataSource.Rows.Count);
            }
            finally
            {
                // The timer is stopped first. The box that Close leaves is then answered through
                // its accept button, as in Dispose.
                answer.Stop();
                lines.Close();
                ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Last().AcceptButton).PerformClick();
                MonitorTests.WaitFor(() => lines.IsDisposed);
            }
        }

        [Fact]
        public void APoppedOutChartKeepsItsToolBarAboveItAndBothGoBackAsItsWindowCloses()
        {
            CustomPanel panel = (CustomPanel)chart.Parent;
            ToolStrip bar = panel.Controls.OfType<ToolStrip>().Single();
            // Popup moves the chart and its tool bar into a new form. DoEvents lets that form
            // finish its layout before the positions are compared, and closing the form must put
            // both back into the panel in the same order.
            Form popped = panel.Popup();
            try
            {
                Application.DoEvents();
                Assert.Same(popped, chart.Parent);
                Assert.Same(popped, bar.Parent);
                Assert.True(bar.Bottom <= chart.Top, "the tool bar isn't above the chart");
            }
            finally
            {
                popped.Close();   // as its user closes it; the monitor keeps the panel in its place
                Application.DoEvents();
            }
            Assert.Same(panel, chart.Parent);
            Assert.Same(panel, bar.Parent);
            Assert.True(bar.Bottom <= chart.Top, "the tool bar isn't above the chart");
        }

        [Fact]
        public void PlotGivenOnlyAnXTableDrawsItsValues()
        {
            string error = null;
            Timer answer = MonitorTests.CloseMessageBoxes(text => error = text);   // a failure shows in a message box
            PlotChart plot = new PlotChart("PlotChart", monitor.Guid);
            try
            {
                // DoString returns the script's results as an array, so [0] is the Lua table {3,
                // 1, 2}. It is passed as the X data, with both further arguments null.
                var tools = BaseForm.GetDialogWorkSpace(monitor.Guid).LuaTools;
                tools.Plot(plot, tools.GetLuaVM().DoString("return {3, 1, 2}")[0], null, null);
                Assert.Null(error);
                // A single entry in cbxSer means one series was drawn from the three values.
                Assert.Single(((ComboBox)plot.Controls.Find("cbxSer", true).Single()).Items);   // the series drawn
            }
            finally
            {
                answer.Stop();
                plot.Dispose();
            }
        }
    }

    /// <summary>S1001's monitor with its shipped layout (the stand-in's data): its StockChartX chart's right-click menu.</summary>
    public sealed class S1001ChartMenuTests : ServerMonitor
    {
        /// <summary>
        /// Pulls the layout XML out of the server's data.sql. It takes the VALUES row that begins
        /// '3', 'P1.S1001.1', 1, keeps the quoted text starting with &lt;?xml, and turns SQL's
        /// doubled single quotes back into single ones.
        /// </summary>
        internal static string ShippedLayout()
        {
            string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "server", "data.sql"));
            return Regex.Match(sql, @"VALUES \('3', 'P1\.S1001\.1', 1, [^<]*'(<\?xml.*?)'\);", RegexOptions.Singleline).Groups[1].Value.Replace("''", "'");
        }

        private readonly CustomStockChart chart;

        /// <summary>
        /// The base class gets that layout and a name. The test then waits for the Main form, as
        /// the local test does, and for more than 20 records in the chart before using any menu.
        /// </summary>
        public S1001ChartMenuTests() : base(ShippedLayout(), "shipped")
        {
            MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic.ContainsKey("Main"));
            chart = FindChart(BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Chart"]);
            MonitorTests.WaitFor(() => chart.axStockChartX.RecordCount > 20);
        }

        /// <summary>
        /// Depth-first search of the control tree. Returns the first CustomStockChart found, or
        /// null when there is none.
        /// </summary>
        private static CustomStockChart FindChart(Control c)
        {
            return c as CustomStockChart ?? c.Controls.Cast<Control>().Select(FindChart).FirstOrDefault(x => x != null);
        }

        /// <summary>
        /// The chart's right-click menu as it shows with the pointer on its K-line (the pointer there makes the K-line's
        /// panel the chart's current one; the menu is shown as the chart shows it, the chart's own right-click handler
        /// failing on the event's arguments).
        /// </summary>
        private ToolStripItemCollection Menu()
        {
            Point at = new Point(chart.axStockChartX.Width / 3, chart.axStockChartX.Height / 3);
            ChartMenuTests.Click(chart.axStockChartX, at, 0);
            chart.ContextMenuStrip.Show(chart.axStockChartX, at);
            return chart.ContextMenuStrip.Items;
        }

        /// <summary>
        /// The same lookup as ChartMenuTests.Item, applied to this chart's menu.
        /// </summary>
        private static ToolStripItem Item(ToolStripItemCollection items, string text)
        {
            ToolStripItem item = items.Cast<ToolStripItem>().Single(i => i.Text == text);
            Assert.True(item.Available && item.Enabled, text + " can't be reached");
            return item;
        }

        [Fact]
        public void MACDAndKDJDrawTheirPanelsFromTheBarsAndTheTableListsTheBars()
        {
            int records = chart.axStockChartX.RecordCount;
            foreach (string type in new[] { "MACD", "KDJ" })
            {
                // Each type is picked from the indicator submenu, and its dialog is confirmed with
                // btnSubmit, which must close it.
                Item(((ToolStripDropDownItem)Item(Menu(), "交易指标")).DropDownItems, type).PerformClick();
                LuaFrameWork.SMGui.CustomerControls.IndicatorForm form = Application.OpenForms.OfType<LuaFrameWork.SMGui.CustomerControls.IndicatorForm>().Single();
                ((Button)form.Controls.Find("btnSubmit", true).Single()).PerformClick();
                Assert.True(form.IsDisposed, type + "'s dialog stays open");
            }
            // The indicator keys are found by prefix. Their last record is polled until MACD is a
            // number and KDJ is above zero; then MACD must be non-zero and KDJ between 0.0001 and
            // 100.
            string macd = chart.IndicatorDic.Keys.Single(k => k.StartsWith("MACD")), kdj = chart.IndicatorDic.Keys.Single(k => k.StartsWith("KDJ"));
            MonitorTests.WaitFor(() => !double.IsNaN(chart.axStockChartX.GetValue(macd + "-MACD", records - 1)) && chart.axStockChartX.GetValue(kdj, records - 1) > 0);
            Assert.NotEqual(0, chart.axStockChartX.GetValue(macd + "-MACD", records - 1));
            Assert.InRange(chart.axStockChartX.GetValue(kdj, records - 1), 0.0001, 100);

            // The table item shows the main form's table view dialog, which must list one row per
            // chart record.
            Item(Menu(), "表格显示").PerformClick();
            MainForm form2 = (MainForm)BaseForm.GetDialogWorkSpace(monitor.Guid).FormInstance;
            Assert.True(form2.customerTableViewDialog.Visible);
            Assert.Equal(records, form2.customerTableViewDialog.dgvTableView.Rows.Count);
        }
    }
}
