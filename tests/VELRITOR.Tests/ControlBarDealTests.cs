using System;
using System.Diagnostics;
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
}
