using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyStudio.Common;
using VELRITOR.Common;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>The Deal menu starts a server strategy and opens its monitor, which shows the strategy's out-event.</summary>
    [Collection("session")]
    public class ControlBarDealTests
    {
        private readonly Session session;

        public ControlBarDealTests(Session session) { this.session = session; }

        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WorkSpaceID>Main</WorkSpaceID><Title>S1001</Title>
<splitterWndFrames rowCount=""1"" colCount=""1""><splitterWnd wndID=""Position"" rowIndex=""0"" colIndex=""0"" rowHeight=""100"" colWidth=""100"" /></splitterWndFrames>
<OutEventList><Event><Name>PositionEvent</Name><EventID>PositionEvent</EventID></Event></OutEventList>
<sub><SplitterWndID>Position</SplitterWndID><SubID>Position</SubID><BgColor>RGB(0,0,0)</BgColor>
<lay><LayID>1</LayID><LayName>Position</LayName><DrawTxtFont><Color>RGB(255,255,255)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont>
<GraphOrTable>0</GraphOrTable><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID><EventID>PositionEvent</EventID>
<Table><Name>PositionTable</Name><HeadName><Field>IssueCode</Field><NewName>IssueCode</NewName><Key>1</Key><ColumnWidth>80</ColumnWidth></HeadName>
<HeadName><Field>Quantity</Field><NewName>Quantity</NewName><ColumnWidth>80</ColumnWidth></HeadName><HeadName><Field>AvgPrice</Field><NewName>AvgPrice</NewName><ColumnWidth>80</ColumnWidth></HeadName></Table></lay></sub>
</workSpace></allWorkSpace>";

        /// <summary>
        /// The bar asks the Studio over its IPC channel for the strategy's password before it starts it.
        /// The Studio's side of the channel runs in this process (its own StudioIPCExecutor) and answers
        /// as its main window does for a strategy with no password set.
        /// </summary>
        [Fact]
        public void TheDealMenuStartsAServerStrategyAndOpensItsMonitorWithTheServersLayout()
        {
            // The strategy's next GUI property (G21) is a position table alone: the shipped layout's chart, trader panel and
            // statement are the monitor tests' part, and drawn on the bar's threads they made this process's libgdiplus fail.
            G21 submit = new G21 { MessageType = "G21", UserID = "demo", PortfolioID = "P1", CodeID = "S1001", VersionID = "1", Description = "positions", Details = Layout };
            submit.SendMsg();
            Assert.Equal("1", ((G21)submit.GetResponse()).ResponseType);
            StudioIPCExecutor.GetInstance().StartStudioServer();
            GlobalEventManager.ExecuteSMCommand += e => e.Result = e.Command == "ConfirmStrategyPSVPassword" ? "True" : "";
            SM_As_Client.GetInstance().ConnectStudioServer(Process.GetCurrentProcess().Id.ToString());

            // The fixture never shows the bar, so its handle is not registered for the event library's
            // window messages: the test hands it the "connected" message (1026) the library posts.
            object[] connected = { Message.Create(session.Bar.Handle, 1026, (IntPtr)1, IntPtr.Zero) };
            session.Bar.GetType().GetMethod("DefWndProc", Session.Any).Invoke(session.Bar, connected);
            session.Bar.GetType().GetMethod("ToolStripMenuItemDeal_Click", Session.Any).Invoke(session.Bar, new object[] { null, EventArgs.Empty });
            ContextMenuStrip menu = Session.Get<ContextMenuStrip>(session.Bar, "contextMenuShortcut");
            menu.Items["S1001"].PerformClick();
            menu.Close();

            MainForm monitor = null;
            for (int i = 0; i < 300 && monitor == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
                monitor = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            }
            Assert.NotNull(monitor);

            // The server's layout (G37, G19) is drawn: its position table subscribes to the strategy's out-event
            // with the strategy's next status, which the bar queries every 30 s, and shows it.
            DataGridView table = null;
            for (int i = 0; i < 600 && (table == null || table.Rows.Count == 0); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
                DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(monitor.Guid);
                if (dws != null && dws.AllFormSubInfoDic.ContainsKey("Main"))
                    table = dws.AllFormSubInfoDic["Main"].SubPanelDic["Position"].Controls.Find("PositionTable", true).OfType<DataGridView>().FirstOrDefault();
            }
            Assert.Equal(new[] { "IssueCode", "Quantity", "AvgPrice" }, table.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.Equal("IF2401", table.Rows[0].Cells["IssueCode"].Value);
            // Closed as its user closes it (the exit question answered yes), so its threads end.
            monitor.Close();
            ((Button)Application.OpenForms.OfType<LuaFrameWork.SMGui.CustomerControls.BaseControl.CustomerMessageBox>().Single().AcceptButton).PerformClick();
            Assert.Equal(1, LuaFrameWork.CallBackClass.SsStatusDic[new LuaFrameWork.CallBackClass.PSV { portfolioID = "P1", strategyID = "S1001", versionID = "1" }].SsStatus);
        }
    }

    /// <summary>
    /// VELRITOR.exe started as DTSUpgrade starts it for its default strategy (-S S1001: -OpenSM 3,,,S1001, the market
    /// terminal's mode), the bar opening S1001's monitor with the layout on the server; its user works the monitor on
    /// the display (xdotool) and reads what it shows (xwininfo, the screen's pixels).
    /// </summary>
    public sealed class S1001Start : IDisposable
    {
        public readonly LauncherStart Start;
        public readonly LauncherStart.Shown Monitor, Trader;
        // The bar keeps its process and its monitors' windows here while it runs (the install ships neither).
        private readonly string[] kept = new[] { "VELRITORHandleData.db", "SMData.db" }.Select(f => Path.Combine(Application.StartupPath, "..", "Data", f)).Where(f => !File.Exists(f)).ToArray();

        public S1001Start()
        {
            // Started again while libgdiplus (GdipDeleteRegion) aborts the bar as the monitor draws.
            for (int tries = 0; tries < 3 && Monitor == null; tries++)
            {
                if (Start != null) Start.Dispose();
                Start = new LauncherStart(" -OpenSM 3,,,S1001,,,demo,,,,,,,1 -dzhu demo", null);
                LauncherStart.Shown lastLogIn = LauncherStart.Wait("^最后一次登录时间$", 40);
                if (lastLogIn != null) LauncherStart.Click(LauncherStart.In(lastLogIn, "^确定$"));
                Monitor = Start.BarRuns ? LauncherStart.Wait("^Demo environment\\.", 40) : null;
            }
            Trader = LauncherStart.Wait("^Trader$");
        }

        public string Sql(string sql) { return Start.Sql(sql); }

        public void Dispose()
        {
            Start.Dispose();
            foreach (string f in kept) File.Delete(f);
        }
    }

    public class S1001MonitorTests : IClassFixture<S1001Start>
    {
        private readonly S1001Start start;
        private readonly string file = Path.Combine(Path.GetTempPath(), "s1001-" + Guid.NewGuid() + ".csv");

        public S1001MonitorTests(S1001Start start) { this.start = start; }

        /// <summary>A file chosen in the save dialog the monitor opens; its lines once written.</summary>
        private string[] Saved()
        {
            LauncherStart.Wait("^Save As$", 30);
            LauncherStart.Type(file, "Return");
            for (int i = 0; i < 50 && !File.Exists(file); i++) Thread.Sleep(200);
            try { return File.ReadAllLines(file).Select(l => l.TrimStart('\uFEFF')).ToArray(); }
            finally { File.Delete(file); }
        }

        /// <summary>The yellow pixels (an indicator's line) in the chart, the layout's top quarter.</summary>
        private int Yellow()
        {
            string shot = Path.Combine(Path.GetTempPath(), "chart-" + Guid.NewGuid() + ".png");
            LauncherStart.Run("import", "-window root -crop " + start.Monitor.W + "x" + (start.Trader.Y - start.Monitor.Y) / 2 + "+" + start.Monitor.X + "+" + (start.Monitor.Y + 30) + " +repage " + shot);
            using (Bitmap b = new Bitmap(shot))
            {
                File.Delete(shot);
                return Enumerable.Range(0, b.Width * b.Height).Select(i => b.GetPixel(i % b.Width, i / b.Width)).Count(c => c.R > 200 && c.G > 200 && c.B < 80);
            }
        }

        /// <summary>交易指标 → MA on the chart's right-click menu, its dialog confirmed, draws the average over the candles.</summary>
        [Fact]
        public void AnIndicatorAddedFromTheChartsMenuIsDrawnOnTheChart()
        {
            int x = start.Monitor.X + 300, y = start.Monitor.Y + 100;
            Assert.Equal(0, Yellow());
            LauncherStart.Xdotool("mousemove " + x + " " + y + " click 3");
            Thread.Sleep(1000);
            LauncherStart.Xdotool("mousemove " + (x + 70) + " " + (y + 11) + " click 1");   // 交易指标
            Thread.Sleep(1000);
            LauncherStart.Xdotool("mousemove " + (x + 160) + " " + (y + 12) + " mousemove " + (x + 200) + " " + (y + 14) + " click 1");   // MA
            LauncherStart.Click(LauncherStart.Wait("^确定$", 30));
            Thread.Sleep(2000);
            Assert.True(Yellow() > 20);
        }

        /// <summary>The position table shows the strategy's out-event; 另存为csv文件 on its right-click menu saves it.</summary>
        [Fact]
        public void ThePositionTableShowsTheStrategysPositionAndSavesItAsCsv()
        {
            int x = start.Monitor.X + 100, y = start.Trader.Y - (start.Trader.Y - start.Monitor.Y - 25) * 15 / 40 + 35;   // its first row
            LauncherStart.Xdotool("mousemove " + x + " " + y + " click 3");
            Thread.Sleep(1000);
            LauncherStart.Xdotool("mousemove " + (x + 90) + " " + (y + 41) + " click 1");   // 另存为csv文件
            Assert.Equal(new[] { "IssueCode,Quantity,AvgPrice", "IF2401,1,3511.5" }, Saved());
        }

        /// <summary>查询 asks the strategy for the account statement of the day the box shows (today, given a row here); 另存为 saves it as CSV.</summary>
        [Fact]
        public void TheAccountStatementIsQueriedAndSavedAsCsv()
        {
            start.Sql("insert into FundStatusTable (AccountCode, UserID, OvernightDate, AvailableFund) values ('A001', 'demo', '" + DateTime.Now.ToString("yyyyMMdd") + "', 1000000)");
            LauncherStart.Click(LauncherStart.Wait("^查询$"));
            Thread.Sleep(2000);
            LauncherStart.Click(LauncherStart.Wait("^另存为$"));
            Assert.Equal(new[] { "Statement", "Funds", "Available,1000000", "Positions", "Issue,Lots", "IF2401,1" }, Saved());
        }

        /// <summary>The trader panel's 买入 reaches S1001 as its PlaceOrder in-event with the contract, price and lots typed in; with the price at 0 (an emptied box shows it) it is refused and sends nothing.</summary>
        [Fact]
        public void ABuyFromTheTraderPanelReachesTheStrategyAsItsPlaceOrder()
        {
            LauncherStart.Enter(LauncherStart.In(start.Trader, "^证券代码$"), 80, 5, "IF2401");
            LauncherStart.Type("", "Tab");
            Thread.Sleep(3000);   // the strategy answers the account (可买数量 300, what the demo user's two accounts buy)
            LauncherStart.Enter(LauncherStart.In(start.Trader, "^委托数量$"), 80, 5, "100");
            LauncherStart.Type("", "Return");
            LauncherStart.Click(LauncherStart.In(start.Trader, "^下单不确认$"), 8, 8);
            LauncherStart.Click(LauncherStart.In(start.Trader, "^买 入$"));   // the price box shows 0.0, as it does emptied
            LauncherStart.Click(LauncherStart.Wait("^OK$", 10));   // 价钱不能为空，并且要大于0！
            LauncherStart.Click(LauncherStart.In(start.Trader, "^委托价格$"), 80, 5);
            LauncherStart.Type("", "Home");
            LauncherStart.Type("3580");
            LauncherStart.Click(LauncherStart.In(start.Trader, "^买 入$"));
            string kept = "";
            for (int i = 0; i < 50 && kept.Split('\n').Length < 5; i++, Thread.Sleep(200))
                kept = start.Sql("select FieldName || '=' || FieldValue from StandInInEventTable where StrategyID = 'S1001' and EventID = 'PlaceOrder'");
            Assert.Equal(new[] { "IssueCode=IF2401", "BuySell=3", "OpenClose=0", "Quantity=100", "Price=3580" }, kept.Split('\n'));
        }

        /// <summary>参数 → 参数提交 (install/SMConfig.ini shows the menu) keeps the layout as the strategy's next GUI-property version.</summary>
        [Fact]
        public void TheParametersSubmittedFromItsMenuBecomeTheStrategysNextLayoutVersion()
        {
            LauncherStart.Click(start.Monitor, 78, 11);   // 参数
            LauncherStart.Type("", "Down Return");   // 参数提交
            LauncherStart.Shown form = LauncherStart.Wait("^参数提交$");
            LauncherStart.Click(LauncherStart.In(form, "^描述：$"), 100, 5);
            LauncherStart.Type("wider");
            LauncherStart.Click(LauncherStart.In(form, "^提交$"));
            LauncherStart.Click(LauncherStart.Wait("^OK$", 30));   // 参数提交成功！
            Assert.Equal("2|wider", start.Sql("select VersionID, Message from StandInCodeTable where CodeType = '3' and CodeID = 'P1.S1001.1' and VersionID > 1"));
        }
    }

    /// <summary>In the market terminal's mode (L2C) the monitor only watches: 通讯 → 停止策略 closes it, and stops the strategy where asked to.</summary>
    public class S1001StopTests : IClassFixture<S1001Start>
    {
        private readonly S1001Start start;

        public S1001StopTests(S1001Start start) { this.start = start; }

        [Fact]
        public void StopStrategyClosesTheMonitorAndStopsTheStrategyWhenAskedTo()
        {
            Assert.Equal("1", start.Sql("select Status from SSStatusTable where PortfolioID = 'P1' and StrategyID = 'S1001'"));   // the bar started it
            LauncherStart.Click(start.Monitor, 124, 11);   // 通讯
            LauncherStart.Type("", "Down Down Return");   // 停止策略
            LauncherStart.Shown ask = LauncherStart.Wait("^提示$", 30);
            LauncherStart.Click(LauncherStart.In(ask, "^同时停止策略$"), 8, 8);
            LauncherStart.Click(LauncherStart.In(ask, "^确定$"));
            for (int i = 0; i < 50 && LauncherStart.Windows().Any(w => w.Name.StartsWith("Demo environment.")); i++) Thread.Sleep(200);
            Assert.DoesNotContain(LauncherStart.Windows(), w => w.Name.StartsWith("Demo environment."));
            Assert.Equal("2", start.Sql("select Status from SSStatusTable where PortfolioID = 'P1' and StrategyID = 'S1001'"));
        }
    }
}
