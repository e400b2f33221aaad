using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// The standard trader-entry panel in a server-run strategy's monitor (P1/S1001/1): the contract
    /// typed in asks the strategy for the account (in-event and out-event
    /// StandardTraderEntryAccount), and a buy within the buyable lots goes to it as the order in-event.
    /// </summary>
    public sealed class TraderPanelTests : ServerMonitor
    {
        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WorkSpaceID>Main</WorkSpaceID><Title>S1001</Title>
<splitterWndFrames rowCount=""1"" colCount=""1""><splitterWnd wndID=""Trader"" rowIndex=""0"" colIndex=""0"" rowHeight=""100"" colWidth=""100"" /></splitterWndFrames>
<OutEventList><Event><Name>StandardTraderEntryAccount</Name><EventID>StandardTraderEntryAccount</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></Event></OutEventList>
<InEventList><InEvent><InEventID>StandardTraderEntryAccount</InEventID><EventID>StandardTraderEntryAccount</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></InEvent>
<InEvent><InEventID>StandardTraderEntryOrderEntry</InEventID><EventID>PlaceOrder</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></InEvent></InEventList>
<sub><SplitterWndID>Trader</SplitterWndID><SubID>Trader</SubID><BgColor>RGB(0,0,0)</BgColor>
<lay><LayID>2</LayID><LayName>Trader</LayName><GraphOrTable>2</GraphOrTable><EventID>StandardTraderEntry</EventID><DrawTxtFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont></lay></sub></workSpace></allWorkSpace>";

        public TraderPanelTests() : base(Layout, "trader")
        {
        }

        [Fact]
        public void ABuyFromTheTraderPanelGoesToTheStrategyAsItsOrderInEvent()
        {
            MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).StandardTraderEntryPnlDict.Count == 1);
            StandardTraderEntryPanel trader = BaseForm.GetDialogWorkSpace(monitor.Guid).StandardTraderEntryPnlDict.Values.Single();
            // The monitor locks its workspace while it loads (MainForm.2.cs:208, with ISUSELB 1) until its progress bar closes.
            MonitorTests.WaitFor(() => trader.Enabled);
            Assert.True(trader.Enabled);
            Control issue = trader.Controls.Find("issueCodeField", true).Single();
            Control quantity = trader.Controls.Find("quantityField", true).Single();
            Assert.True(MonitorTests.Shown(issue) && MonitorTests.Shown(trader.Controls.Find("buyBtn", true).Single()));
            issue.Focus();
            issue.Text = "IF2401";
            quantity.Focus();   // the cursor leaves the contract for the quantity

            // 1,000,000 of the demo user's fund buys 200 at IF2401's last close, 3577.8.
            Control buyable = trader.Controls.Find("availableOpenField", true).Single();
            MonitorTests.WaitFor(() => "200".Equals(buyable.Tag));
            Assert.Equal("200", buyable.Tag);
            ((NumericUpDown)quantity).Value = 100;
            ((CustomerNumericUpDown)trader.Controls.Find("priceField", true).Single()).Value = "3600.5";
            ((CheckBox)trader.Controls.Find("confirmCheckBox", true).Single()).Checked = true;   // no confirmation asked
            ((Button)trader.Controls.Find("buyBtn", true).Single()).PerformClick();

            DataTable kept = new DataTable();
            kept.Columns.Add("FieldName");
            kept.Columns.Add("FieldValue");
            DTSLoginHistoryTableAccess access = new DTSLoginHistoryTableAccess();
            for (int i = 0; i < 50 && kept.Rows.Count < 5; i++, Thread.Sleep(100))
            {
                kept.Clear();
                access.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "select FieldName, FieldValue from StandInInEventTable where StrategyID = 'S1001' and EventID = 'PlaceOrder'", access.GetResultEventName(), kept);
            }
            Assert.Equal(new[] { "IssueCode=IF2401", "BuySell=3", "OpenClose=0", "Quantity=100", "Price=3600.5" }, kept.Rows.Cast<DataRow>().Select(r => r["FieldName"] + "=" + r["FieldValue"]));
        }
    }
}
