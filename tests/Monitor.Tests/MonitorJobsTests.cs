/*
 * Drives the strategy monitor's forms from test code in three settings: a local ChooseStock
 * monitor whose panel layout must survive a close and reopen, a server-run strategy's monitor
 * built from an inline layout, and a local monitor whose strategy files are written to a temporary
 * folder with in-events added. Each test opens a monitor and waits until a dialog workspace with a
 * Main entry is registered under the monitor's Guid. It then acts on the controls and closes the
 * monitor by answering the exit question with the message box's accept button. The monitor builds
 * and updates its controls as window messages are processed, so checks first poll with
 * MonitorTests.WaitFor, which pumps those messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using RaltaVo;
using SMLibrary;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>The local monitor's panel layout, kept in Data/SMLayout.xml as it closes.</summary>
    public sealed class SavedLayoutTests
    {
        /// <summary>
        /// Starts the backtest's ChooseStock strategy as a local-host, pure-Lua monitor of 1000 by
        /// 700 through the handler's shared instance. Every call uses the same parameters, so both
        /// openings in a test are of the same strategy.
        /// </summary>
        private static MainForm Open()
        {
            // The XML layout and the Lua script are looked up under Application.StartupPath, in
            // lua\backtest.
            StrategyRunParam rp = new StrategyRunParam { ClientMode = ClientMode.LocalHostSM, StrategyGUID = "db5f48ecde164902997deb77029d9e3b", StrategyName = "ChooseStock", StrategyUserVersion = "1.0.0801",
                XmlFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.xml", LuaFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.lua", StrategyRunMode = StrategyRunMode.PureLuaLocal, Width = 1000, Height = 700 };
            return StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
        }

        /// <summary>
        /// Returns null until this monitor's Guid has a workspace that has loaded Main, so WaitFor
        /// can poll it from the moment the monitor opens without throwing.
        /// </summary>
        private static Control Quotes(MainForm monitor)
        {
            DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(monitor.Guid);
            return dws == null || !dws.AllFormSubInfoDic.ContainsKey("Main") ? null : dws.AllFormSubInfoDic["Main"].SubPanelDic["Quotes"];
        }

        /// <summary>
        /// Closing asks the exit question in a CustomerMessageBox; Single throws unless exactly one
        /// is open, and clicking its accept button confirms the close.
        /// </summary>
        private static void Close(MainForm monitor)
        {
            monitor.Close();
            ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
            // Waits for disposal so the first form is gone before the caller opens the next
            // monitor.
            MonitorTests.WaitFor(() => monitor.IsDisposed);
        }

        [Fact]
        public void ThePanelSizesSavedAsTheMonitorClosesAreRestoredWhenItOpensAgain()
        {
            MainForm monitor = Open();
            // A height of zero means the panel hasn't been laid out yet; halving it then would
            // leave nothing to compare.
            MonitorTests.WaitFor(() => Quotes(monitor) != null && Quotes(monitor).Height > 0);
            // Integer division, so a 301-pixel panel is set to 150.
            int height = Quotes(monitor).Height / 2;
            Quotes(monitor).Height = height;
            Close(monitor);

            monitor = Open();
            try
            {
                // WaitFor gives up after a minute without failing, so the Assert that follows is
                // what reports a height that never came back.
                MonitorTests.WaitFor(() => Quotes(monitor) != null && Quotes(monitor).Height == height);
                Assert.Equal(height, Quotes(monitor).Height);
            }
            finally
            {
                // Closed in finally so a failed assertion doesn't leave a monitor and its exit
                // question open for the next test.
                Close(monitor);
            }
        }

        [Fact]
        public void APoppedOutPanelOpensAgainWhereItsWindowWasAsTheMonitorClosed()
        {
            MainForm monitor = Open();
            MonitorTests.WaitFor(() => Quotes(monitor) != null && Quotes(monitor).Height > 0);
            // Popup floats the Quotes panel in its own window and returns that form, which is
            // moved and sized before the close.
            Form popped = ((CustomPanel)Quotes(monitor)).Popup();
            popped.Location = new System.Drawing.Point(140, 90);
            popped.Size = new System.Drawing.Size(420, 260);
            Close(monitor);
            // Read before the monitor opens again, so place holds what the first close wrote and
            // not what the second one writes.
            System.Xml.XmlDocument saved = new System.Xml.XmlDocument();
            saved.Load(LayoutConfig.ConfigFile);   // as the next start reads it
            // FindFieldMap looks up the Quotes panel within the Main workspace of the FORMSIZE
            // entry whose KEY is '#'.
            Position place = new FormLayOut(saved.SelectSingleNode("SMLAYOUT/FORMSIZE[KEY='#']"), string.Empty).FindFieldMap("Quotes", "Main").Position;   // a local monitor's key

            monitor = Open();
            try
            {
                // Reopened, the monitor floats the panel again on its own; the wait ends once
                // exactly one popped-out form is listed.
                MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).PopupSubFormList.Count == 1);
                popped = BaseForm.GetDialogWorkSpace(monitor.Guid).PopupSubFormList.Single();
                Assert.Equal(new System.Drawing.Point(140, 90), popped.Location);
                Assert.Equal(new System.Drawing.Size(420, 260), popped.Size);
            }
            finally
            {
                BaseForm.GetDialogWorkSpace(monitor.Guid).PopupSubFormList.ToList().ForEach(f => f.Close());   // docked again, as the other tests find it
                Close(monitor);
            }
            // Checked last so the popped form and the monitor are closed in finally even when the
            // saved position is wrong; corner and size must read 140, 90, 420 and 260, as set
            // before the first close.
            Assert.NotNull(place);
            Assert.Equal(new[] { 140, 90, 420, 260 }, new[] { place.Upleft.X, place.Upleft.Y, place.Size.W, place.Size.H });
        }
    }

    /// <summary>
    /// A server-run strategy's monitor (P1/S1001/1 on the event stand-in), opened as the control bar
    /// opens it once it has connected and started the strategy, its layout the strategy's GUI property.
    /// </summary>
    public sealed class ServerMonitorJobsTests : ServerMonitor
    {
        /// <summary>
        /// One Main workspace whose 1 by 1 splitter holds the Orders sub-panel; its single lay is a
        /// table (GraphOrTable 0) named OrderTable, fed by OrderEvent, with one key column whose
        /// field and shown name are both IssueCode.
        /// </summary>
        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WorkSpaceID>Main</WorkSpaceID><Title>S1001</Title>
<splitterWndFrames rowCount=""1"" colCount=""1""><splitterWnd wndID=""Orders"" rowIndex=""0"" colIndex=""0"" rowHeight=""100"" colWidth=""100"" /></splitterWndFrames>
<sub><SplitterWndID>Orders</SplitterWndID><SubID>Orders</SubID><BgColor>RGB(0,0,0)</BgColor>
<lay><LayID>1</LayID><LayName>Orders</LayName><GraphOrTable>0</GraphOrTable><EventID>OrderEvent</EventID>
<DrawTxtFont><Color>RGB(255,255,255)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont><Table><Name>OrderTable</Name><HeadName><Field>IssueCode</Field><NewName>IssueCode</NewName><Key>1</Key><ColumnWidth>80</ColumnWidth></HeadName></Table></lay></sub></workSpace></allWorkSpace>";

        /// <summary>
        /// The constructor waits for Main, so each test starts with the Orders panel built.
        /// </summary>
        public ServerMonitorJobsTests() : base(Layout, "orders")
        {
            MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic.ContainsKey("Main"));
        }

        /// <summary>
        /// Fails the test through Reachable's assertion unless both the menu and the item are shown
        /// and enabled.
        /// </summary>
        private ToolStripItem MenuItem(string menu, string item)
        {
            return MonitorTests.Reachable(monitor, menu, item);
        }

        /// <summary>
        /// Null until Main exists, or while the Orders panel holds no grid named OrderTable, so it
        /// can be polled across a rebuild.
        /// </summary>
        private DataGridView OrderTable()
        {
            DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(monitor.Guid);
            return dws == null || !dws.AllFormSubInfoDic.ContainsKey("Main") ? null
                : dws.AllFormSubInfoDic["Main"].SubPanelDic["Orders"].Controls.Find("OrderTable", true).OfType<DataGridView>().FirstOrDefault();
        }

        [Fact]
        public void TheGUIPropertiesEditedAndUsedRebuildTheMonitorFromTheNewLayout()
        {
            // Opens the GUIPropertySetForm, whose Scintilla editor holds the layout XML.
            MenuItem("propertyMenu", "propertySettingMenuItem").PerformClick();
            GUIPropertySetForm form = Application.OpenForms.OfType<GUIPropertySetForm>().Single();
            ScintillaNet.Scintilla editor = form.Controls.Find("textEditorControl", true).OfType<ScintillaNet.Scintilla>().Single();
            // Only the shown name changes; the column is still found below by its field name
            // IssueCode while its header text reads Contract.
            editor.Text = editor.Text.Replace("<NewName>IssueCode</NewName>", "<NewName>Contract</NewName>");
            ((Button)form.Controls.Find("use", true).Single()).PerformClick();

            // The grid is looked up afresh on every poll instead of being kept, since the panels
            // are rebuilt from the new layout.
            MonitorTests.WaitFor(() => OrderTable() != null && OrderTable().Columns["IssueCode"].HeaderText == "Contract");
            Assert.Equal("Contract", OrderTable().Columns["IssueCode"].HeaderText);
            // Shown also requires that some of the grid lies on screen within its parents' client
            // areas.
            Assert.True(MonitorTests.Shown(OrderTable()) && OrderTable().Columns["IssueCode"].Visible);
        }

        [Fact]
        public void TheMonitorAlertsWhenItsStrategyStopsAndStartsItAgain()
        {
            BaseForm.BeepBean alert = null;
            // Takes the first BeepBean kept for strategy S1001 in WsPSVList and waits until its
            // isBeep is false; assigning inside the lambda leaves the found bean in alert for the
            // steps below.
            MonitorTests.WaitFor(() => (alert = BaseForm.GetInstance().WsPSVList.Where(p => p.Key.strategyID == "S1001").SelectMany(p => p.Value).FirstOrDefault()) != null && !alert.isBeep);
            Assert.False(alert.isBeep);   // the start chime played

            // Stops the strategy keyed by P1, S1001 and 1 through CallBackClass; the same bean's
            // isBeep should then turn true.
            CallBackClass.ControlSS(SSEnum.Stop, "P1", "S1001", "1");
            MonitorTests.WaitFor(() => alert.isBeep);
            Assert.True(alert.isBeep);    // the stop alert sounds

            // Starting it again should turn isBeep back to false.
            CallBackClass.ControlSS(SSEnum.Start, "P1", "S1001", "1");
            MonitorTests.WaitFor(() => !alert.isBeep);
            Assert.False(alert.isBeep);   // and the start chime plays again
        }

        [Fact]
        public void ReadDataFromDTSDBHandsTheRowsOfItsQueryToTheScriptsCallback()
        {
            LuaInterface.Lua lua = BaseForm.GetDialogWorkSpace(monitor.Guid).LuaTools.GetLuaVM();
            // OnRows skips a row whose RowIndex is the string '-1' and keeps the first Data cell
            // of every other row.
            lua.DoString("rows = {} function OnRows(r) if r.RowIndex ~= '-1' then rows[#rows + 1] = r.Data[0] end end");
            // The third argument names the Lua function the rows are handed to.
            lua.DoString("ReadDataFromDTSDB(\"select PortfolioID from DTSPortfolioTable where PortfolioID = 'P1'\", '_Query', 'OnRows')");
            // The concatenation reads "P1" only if exactly one row came back; two would read
            // "P1,P1". No wait comes first, so the rows reach OnRows within the ReadDataFromDTSDB
            // call.
            Assert.Equal("P1", lua.DoString("return table.concat(rows, ',')")[0]);
        }
    }

    /// <summary>
    /// The in-event dialogs of a local strategy's monitor, as its layout's InEvents name them: the
    /// security chooser (the strategy answers out-event IssueSettingOutIssue with the issues to choose
    /// from; the chosen go back as ChooseIssues) and the pop-up order ticket (PlaceOrder).
    /// </summary>
    public sealed class InEventDialogTests : IDisposable
    {
        /// <summary>
        /// A fresh random folder under the temp path for each test instance, removed with its files
        /// in Dispose.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly MainForm monitor;
        /// <summary>
        /// The Quotes panel's QuoteTable grid; each in-event the script answers adds a row, which
        /// the tests count.
        /// </summary>
        private readonly DataGridView quotes;

        /// <summary>
        /// Builds a variant of ChooseStock.xml and a matching script, opens them as a local
        /// pure-Lua monitor and waits for the one row the script sends as it loads.
        /// </summary>
        public InEventDialogTests()
        {
            Directory.CreateDirectory(folder);
            // Its chart's place holds the standard trader-entry panel.
            string xml = File.ReadAllText(Path.Combine(Application.StartupPath, "lua", "backtest", "ChooseStock.xml"))
                .Replace("<GraphOrTable>7</GraphOrTable>", "<GraphOrTable>2</GraphOrTable><DrawTxtFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont>").Replace("<EventID>KLine</EventID>", "<EventID>StandardTraderEntry</EventID>")
                .Replace("<OutEventList>", "<InEventList><InEvent><InEventID>IssueSettingAddIssue</InEventID><EventID>ChooseIssues</EventID></InEvent>"
                    + "<InEvent><InEventID>PopupOrderEntryOrderEntry</InEventID><EventID>PlaceOrder</EventID>"
                    + "<Condition><Name>IssueCode</Name><DisplayType>3</DisplayType></Condition><Condition><Name>Quantity</Name><DisplayType>0</DisplayType></Condition></InEvent>"
                    + "<InEvent><InEventID>StandardTraderEntryOrderEntry</InEventID><EventID>PlaceOrder</EventID></InEvent>"
                    + "<InEvent><InEventID>StandardTraderEntryAccount</InEventID><EventID>AccountQuery</EventID></InEvent></InEventList>"
                    + "<OutEventList><Event><Name>IssueSettingOutIssue</Name><EventID>IssueSettingOutIssue</EventID></Event>"
                    + "<Event><Name>StandardTraderEntryAccount</Name><EventID>StandardTraderEntryAccount</EventID></Event>");
            // Replace leaves the text as it is where the searched text isn't found. The
            // InEventList is inserted just before OutEventList, mapping IssueSettingAddIssue to
            // ChooseIssues, both order-entry in-events to PlaceOrder and the account in-event to
            // AccountQuery; two out-events open the list.
            File.WriteAllText(Path.Combine(folder, "Choose.xml"), xml);
            // ChooseIssues and PlaceOrder each add one Quotes row built from what they are handed,
            // so a second row shows the in-event reached the script.
            File.WriteAllText(Path.Combine(folder, "Choose.lua"), @"
                _SendToUI('Quotes', {Code = {'600036'}, Name = {'ZSYH'}, Price = {35.2}})
                function IssueSettingOutIssue() _SendToUI('IssueSettingOutIssue', {IssueList = {'600000.1;600036.1;IF2401.3;'}}) end
                function StandardTraderEntryAccount() _SendToUI('StandardTraderEntryAccount', {IssueCode = {'600036'}, AvlibBuyCloseQty = {200}, AvlibSellCloseQty = {100}, AvlibOpenatQty = {500}, AvlibFund = {100000}}) end
                function ChooseIssues(chosen) _SendToUI('Quotes', {Code = {chosen.IssueList}, Name = {'chosen'}, Price = {0}}) end
                function PlaceOrder(order) _SendToUI('Quotes', {Code = {order.IssueCode}, Name = {order.BuySell or 'ordered'}, Price = {tonumber(order.Quantity)}}) end");
            // A new strategy GUID for every instance, and no window size.
            StrategyRunParam rp = new StrategyRunParam { ClientMode = ClientMode.LocalHostSM, StrategyGUID = Guid.NewGuid().ToString("N"), StrategyName = "Choose", StrategyUserVersion = "1.0.0801",
                XmlFileName = Path.Combine(folder, "Choose.xml"), LuaFileName = Path.Combine(folder, "Choose.lua"), StrategyRunMode = StrategyRunMode.PureLuaLocal };
            monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
            MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic.ContainsKey("Main"));
            // Single throws unless the panel holds exactly one QuoteTable grid.
            quotes = BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Quotes"].Controls.Find("QuoteTable", true).OfType<DataGridView>().Single();
            MonitorTests.WaitFor(() => quotes.Rows.Count == 1);
        }

        /// <summary>
        /// Answers the exit question the close asks, then deletes the folder with the files the
        /// monitor was opened from.
        /// </summary>
        public void Dispose()
        {
            monitor.Close();
            ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Wraps a receiver object name, and an optional FieldMap fragment inserted as given, in an
        /// ActionReceiver element. For example, Receiver("IssueSettingFrm") gives an element whose
        /// only child is ReceiverObject with that text.
        /// </summary>
        private ActionReceiver Receiver(string receiverObject, string fieldMap = "")
        {
            System.Xml.XmlDocument receiver = new System.Xml.XmlDocument();
            receiver.LoadXml("<ActionReceiver><ReceiverObject>" + receiverObject + "</ReceiverObject>" + fieldMap + "</ActionReceiver>");
            return new ActionReceiver(receiver.DocumentElement, monitor.Guid);
        }

        [Fact]
        public void TheChosenSecuritiesOfAMarketGoToTheStrategyAsItsInEvent()
        {
            IssueSettingFrm chooser = new IssueSettingFrm(monitor.Guid);
            chooser.ShowDlg(monitor, null, Receiver("IssueSettingFrm"));
            ListBox all = (ListBox)chooser.Controls.Find("issueAllLB", true).Single();
            MonitorTests.WaitFor(() => all.Items.Count == 2);   // the first market's, 上证

            // Selects the second of the two listed issues, moves it to the chosen list and
            // confirms.
            all.SelectedIndex = 1;
            ((Button)chooser.Controls.Find("selectBtn", true).Single()).PerformClick();
            ((Button)chooser.Controls.Find("confrimBtn", true).Single()).PerformClick();
            MonitorTests.WaitFor(() => quotes.Rows.Count == 2);
            // The chosen issues arrive as one semicolon-ended string, so a single choice shows in
            // the Code cell as "600036.1;".
            Assert.Equal("600036.1;", quotes.Rows[1].Cells["Code"].Value);
        }

        [Fact]
        public void ThePopupTicketSendsTheOrderTypedIntoItsFields()
        {
            // The name is the prefix of the in-event ID PopupOrderEntryOrderEntry.
            PopupOrderEntryDialog ticket = BaseForm.GetPopupOrderEntryDlg(monitor.Guid, "PopupOrderEntry");
            // The null is cast so that the overload taking a row is chosen.
            ticket.ShowDlg(monitor, (DataGridViewRow)null, Receiver("PopupOrderEntry"));
            // The fields are named after the in-event's Conditions, IssueCode and Quantity.
            ticket.Controls.Find("IssueCode", true).Single().Text = "IF2401";
            ticket.Controls.Find("Quantity", true).Single().Text = "3";
            Func<Control, IEnumerable<Control>> all = null;
            // A recursive lambda, declared null first so that its body can call itself, lists
            // every descendant control depth-first.
            all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
            // Single throws unless exactly one button anywhere in the ticket has that text.
            all(ticket).OfType<Button>().Single(b => b.Text == "下单").PerformClick();

            MonitorTests.WaitFor(() => quotes.Rows.Count == 2);
            // "ordered" is the script's fallback when the order carries no BuySell.
            Assert.Equal(new object[] { "IF2401", "ordered" }, new[] { quotes.Rows[1].Cells["Code"].Value, quotes.Rows[1].Cells["Name"].Value });
            // Asserted right after the row arrived, so the ticket is disposed by then.
            Assert.True(ticket.IsDisposed);
        }

        [Fact]
        public void TheTraderPanelInTheLayoutTakesTheChosenRowsIssueAndQuantity()
        {
            // Single throws unless the layout built exactly one trader-entry panel.
            StandardTraderEntryPanel trader = BaseForm.GetDialogWorkSpace(monitor.Guid).StandardTraderEntryPnlDict.Values.Single();
            // The FieldMap pairs each Field with the Param after it: Table.Code takes the given
            // row's Code cell, "600036", and 300 is taken as written.
            trader.setDatasValue(quotes.Rows[0], Receiver("StandardTraderEntry", "<FieldMap><Field>IssueCode</Field><Param>Table.Code</Param><Field>Quantity</Field><Param>300</Param></FieldMap>"));

            Assert.Equal("600036", trader.Controls.Find("issueCodeField", true).Single().Text);
            Assert.Equal(300, ((NumericUpDown)trader.Controls.Find("quantityField", true).Single()).Value);
        }

        [Fact]
        public void TheTablesTraderEntryItemWithNoRowChosenFillsThePanelFromTheItemsOwnValues()
        {
            StandardTraderEntryPanel trader = BaseForm.GetDialogWorkSpace(monitor.Guid).StandardTraderEntryPnlDict.Values.Single();
            System.Xml.XmlDocument action = new System.Xml.XmlDocument();
            // The same receiver inside an Order action, whose CommonAction is put in the menu
            // item's Tag below.
            action.LoadXml("<Action><ActionName>Order</ActionName><RightMenuItem><MenuItemText>Order</MenuItemText></RightMenuItem><ActionReceiver><ReceiverObject>StandardTraderEntry</ReceiverObject>"
                + "<FieldMap><Field>IssueCode</Field><Param>Table.Code</Param><Field>Quantity</Field><Param>300</Param></FieldMap></ActionReceiver></Action>");
            // With nothing selected the table has no row to hand over.
            quotes.ClearSelection();

            ((CustomerDataGridView)quotes).RightMenu_Click(new ToolStripMenuItem("Order") { Tag = new CommonAction(action.DocumentElement, monitor.Guid) }, EventArgs.Empty);

            // With no row, Table.Code yields an empty issue code, while the literal 300 still
            // reaches the quantity.
            Assert.Equal("", trader.Controls.Find("issueCodeField", true).Single().Text);
            Assert.Equal(300, ((NumericUpDown)trader.Controls.Find("quantityField", true).Single()).Value);
        }
    }
}
