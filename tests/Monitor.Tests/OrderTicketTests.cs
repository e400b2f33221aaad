/*
 * Exercises a local strategy's monitor built from an XML layout and a script by driving it like a
 * user: real pointer and key events go through X, and controls are found by name. The script logs
 * every in-event it receives as a new row of table GotTable, so the assertions on Shown(monitor,
 * "GotTable") check which values the UI actually sent. The helpers locate a table cell on screen,
 * wait for a visible form of a given type, and check that a control is not clipped by its parents.
 * The shortcut test writes the key configuration to disk and removes its entry again in a finally
 * block.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.CustomerControls;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// A table whose row double-click opens the pop-up order ticket and whose Name cell opens the security chooser
    /// (选择证券), and a link label on the control panel opening a ticket on the table's row, in a local strategy's monitor.
    /// </summary>
    public partial class ControlPanelTests
    {
        /// <summary>
        /// Three stacked panes at 20/40/40: a control panel holding the link, table RowTable and
        /// table GotTable. RowTable has two actions. A double-click opens PopupOrderEntry filled
        /// through TicketFields, and a single click on Name opens IssueSettingFrm with the row's
        /// Code and Market. The in-event list routes the chooser's and the ticket's events to the
        /// script's ChooseIssues and PlaceOrder functions.
        /// </summary>
        private const string TicketLayout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WORKSPACEID>WS1</WORKSPACEID>
<splitterWndFrames rowCount=""3"" colCount=""1""><splitterWnd wndID=""Main"" rowIndex=""0"" colIndex=""0"" rowHeight=""20"" colWidth=""100"" />
<splitterWnd wndID=""Rows"" rowIndex=""1"" colIndex=""0"" rowHeight=""40"" colWidth=""100"" /><splitterWnd wndID=""Got"" rowIndex=""2"" colIndex=""0"" rowHeight=""40"" colWidth=""100"" /></splitterWndFrames>
<sub><SplitterWndID>Main</SplitterWndID><SubID>Main</SubID><lay><LayID>1</LayID><LayName>Pan</LayName><GraphOrTable>6</GraphOrTable><ControlEventObject>WS1.Pan8</ControlEventObject></lay></sub>
<sub><SplitterWndID>Rows</SplitterWndID><SubID>Rows</SubID><lay><LayID>2</LayID><LayName>Rows</LayName><DrawTxtFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont><GraphOrTable>0</GraphOrTable><EventID>Rows</EventID>
<Table><Name>RowTable</Name><HeadName><Field>Code</Field><NewName>Code</NewName><ColumnWidth>80</ColumnWidth><Key>1</Key></HeadName><HeadName><Field>Market</Field><NewName>Market</NewName><ColumnWidth>80</ColumnWidth></HeadName><HeadName><Field>Name</Field><NewName>Name</NewName><ColumnWidth>80</ColumnWidth></HeadName><HeadName><Field>Price</Field><NewName>Price</NewName><ColumnWidth>80</ColumnWidth></HeadName>
<TableAction><ActionName>Ticket</ActionName><ActionType>tableDoubleClick</ActionType><Field>Code;Price</Field><ActionReceiver><ReceiverObject>PopupOrderEntry</ReceiverObject>" + TicketFields + @"</ActionReceiver></TableAction>
<TableAction><ActionName>Choose</ActionName><ActionType>tableSingleClick</ActionType><Field>Name</Field><ActionReceiver><ReceiverObject>IssueSettingFrm</ReceiverObject><FieldMap><Field>IssueCode</Field><Param>Table.Code</Param><Field>MarketCode</Field><Param>Table.Market</Param></FieldMap></ActionReceiver></TableAction></Table></lay></sub>
<sub><SplitterWndID>Got</SplitterWndID><SubID>Got</SubID><lay><LayID>3</LayID><LayName>Got</LayName><DrawTxtFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont><GraphOrTable>0</GraphOrTable><EventID>Got</EventID>
<Table><Name>GotTable</Name><HeadName><Field>No</Field><NewName>No</NewName><Key>1</Key></HeadName><HeadName><Field>Text</Field><NewName>Text</NewName><ColumnWidth>400</ColumnWidth></HeadName></Table></lay></sub>
<InEventList><InEvent><InEventID>IssueSettingAddIssue</InEventID><EventID>ChooseIssues</EventID></InEvent>
<InEvent><InEventID>PopupOrderEntryOrderEntry</InEventID><EventID>PlaceOrder</EventID><Condition><Name>IssueCode</Name><DisplayName>合约</DisplayName><DisplayType>3</DisplayType></Condition>
<Condition><Name>Price</Name><DisplayName>价格</DisplayName><DisplayType>3</DisplayType></Condition><Condition><Name>Quantity</Name><DisplayName>数量</DisplayName><DisplayType>0</DisplayType></Condition></InEvent></InEventList>
<OutEventList><Event><Name>Rows</Name><EventID>Rows</EventID></Event><Event><Name>Got</Name><EventID>Got</EventID></Event><Event><Name>IssueSettingOutIssue</Name><EventID>IssueSettingOutIssue</EventID></Event></OutEventList>
<ControlEventList><Event><Name>Pan8</Name><BackColor>RGB(0,0,0)</BackColor><LinkLabel><Name>Link</Name><Position><Upleft><X>20</X><Y>10</Y></Upleft><Size><H>25</H><W>100</W></Size></Position><CtrlEnable>1</CtrlEnable><Visible>1</Visible><DisplayName>下单</DisplayName>
<ActionReceiver><ReceiverObject>Ticket</ReceiverObject><ValueSourceFields><ReceiverObject>PopupOrderEntry</ReceiverObject><ReceiverScope>Rows.2</ReceiverScope>" + TicketFields + @"</ValueSourceFields></ActionReceiver></LinkLabel></Event></ControlEventList></workSpace></allWorkSpace>";

        /// <summary>
        /// Maps IssueCode and Price to the row's Code and Price columns and Quantity to the
        /// constant 5. For the IF2401 row this gives the logged "IssueCode=IF2401 Price=3522.6
        /// Quantity=5". TicketLayout can use this constant before its declaration because constants
        /// are evaluated at compile time.
        /// </summary>
        private const string TicketFields = "<FieldMap><Field>IssueCode</Field><Param>Table.Code</Param><Field>Price</Field><Param>Table.Price</Param><Field>Quantity</Field><Param>5</Param></FieldMap>";

        /// <summary>The strategy: its rows, the chooser's issue list on request, and each in-event it gets logged in table Got.</summary>
        private const string TicketStrategy = @"_SendToUI(""Rows"", {Code = {""IF2401"", ""600036""}, Market = {""3"", ""1""}, Name = {""沪深"", ""ZSYH""}, Price = {3522.6, 35.2}})
got = 0
local function log(text) got = got + 1 _SendToUI(""Got"", {No = {got}, Text = {text}}) end
function IssueSettingOutIssue() _SendToUI(""IssueSettingOutIssue"", {IssueList = {""600000.1;600036.1;IF2401.3;""}}) end
function ChooseIssues(e) log(""ChooseIssues IssueList="" .. tostring(e.IssueList)) end
function PlaceOrder(e) log(""PlaceOrder IssueCode="" .. tostring(e.IssueCode) .. "" Price="" .. tostring(e.Price) .. "" Quantity="" .. tostring(e.Quantity)) end
";

        /// <summary>The middle of the IF2401 row's cell of the column, on the screen.</summary>
        private static Point CellPoint(DataGridView table, string column)
        {
            // Single throws unless exactly one row has Code IF2401, so callers first wait for both
            // script rows. The index is read from the row itself, so a sorted table still resolves
            // to the right row.
            int row = table.Rows.Cast<DataGridViewRow>().Single(r => "IF2401".Equals(r.Cells["Code"].Value)).Index;
            // With cutOverflow false this is the whole cell in the table's client coordinates. It
            // is empty if the cell is scrolled out of view.
            Rectangle r = table.GetCellDisplayRectangle(table.Columns[column].Index, row, false);
            // The point is 5 px in from the cell's left edge and halfway down, converted to screen
            // coordinates because X moves the real pointer. For a cell at (80,22) of height 22 the
            // client point is (85,33).
            return table.PointToScreen(new Point(r.X + 5, r.Y + r.Height / 2));
        }

        private static T Opened<T>() where T : Form
        {
            // Waits until some open form of type T is visible.
            MonitorTests.WaitFor(() => Application.OpenForms.OfType<T>().Any(f => f.Visible));
            // Single throws if two forms of T are visible, so a test waits for the previous
            // instance to be disposed before opening the next.
            return Application.OpenForms.OfType<T>().Single(f => f.Visible);
        }

        [Fact]
        public void TheSecurityChooserListsTheStrategysIssuesAtEachOpening()
        {
            Monitor(TicketLayout, TicketStrategy, monitor =>
            {
                DataGridView rows = Find<DataGridView>(monitor, "RowTable");
                // The script's first _SendToUI fills the table asynchronously.
                MonitorTests.WaitFor(() => rows.Rows.Count == 2);
                Point name = CellPoint(rows, "Name");
                // The list must hold the same two issues at every opening, whether the previous
                // one was closed by confirm (1st) or cancel (2nd). The 3rd opening chooses an
                // issue.
                for (int opening = 1; opening <= 3; opening++)
                {
                    // A single click on the Name cell triggers the tableSingleClick action.
                    X("mousemove " + name.X + " " + name.Y + " click 1");
                    IssueSettingFrm chooser = Opened<IssueSettingFrm>();
                    ListBox all = Find<ListBox>(chooser, "issueAllLB");
                    // The script's IssueList names three issues, and the chooser is expected to
                    // show two of them.
                    MonitorTests.WaitFor(() => all.Items.Count == 2);   // 上证's: 600000, 600036
                    Assert.True(all.Items.Count == 2, "opening " + opening + " lists " + all.Items.Count + " issues");
                    if (opening < 3)
                    {
                        // The first confirm logs a ChooseIssues row and the cancel logs none. With
                        // the third opening's confirm, that makes the two rows awaited below.
                        ClickOn(Find<Button>(chooser, opening == 1 ? "confrimBtn" : "cancelBtn"));
                        MonitorTests.WaitFor(() => chooser.IsDisposed);
                        continue;
                    }
                    // Moves the first listed issue to the chosen ones, so the last logged
                    // IssueList contains it.
                    all.SelectedIndex = 0;
                    ClickOn(Find<Button>(chooser, "selectBtn"));
                    ClickOn(Find<Button>(chooser, "confrimBtn"));
                }
                MonitorTests.WaitFor(() => Shown(monitor, "GotTable").Length == 2);
                Assert.StartsWith("ChooseIssues IssueList=", Shown(monitor, "GotTable").Last());
                Assert.Contains("600000.1;", Shown(monitor, "GotTable").Last());   // the one chosen at the third opening
            });
        }

        /// <summary>Whether the whole of the control lies inside each of its parents, so none of it is cut off.</summary>
        private static bool Whole(Control c)
        {
            // Starts from the control's own screen rectangle and shrinks a copy by each ancestor's
            // client area. For example, a 100-wide button whose right 20 px extend past its parent
            // ends up 80 wide, which no longer equals own.
            Rectangle own = c.RectangleToScreen(c.ClientRectangle), shown = own;
            for (Control p = c.Parent; p != null; p = p.Parent)
                shown.Intersect(p.RectangleToScreen(p.ClientRectangle));
            // A hidden control counts as not whole even if its bounds fit.
            return c.Visible && shown == own;
        }

        /// <summary>The ticket's 下单 and 取消, checked whole, with its issue code field.</summary>
        private static Button[] TicketButtons(PopupOrderEntryDialog ticket)
        {
            // Relies on the ticket's nesting: the named control, its first child, that child's
            // last child, then the buttons inside it in control order.
            Button[] buttons = Find<Control>(ticket, "popupOrderEntryOrderEntryControl").Controls[0].Controls.Cast<Control>().Last().Controls.OfType<Button>().ToArray();
            // Pins the order so that index 0 places the order and index 1 cancels it.
            Assert.Equal(new[] { "下单", "取消" }, buttons.Select(b => b.Text));
            Assert.True(buttons.All(Whole) && Whole(Find<TextBox>(ticket, "IssueCode")), "the ticket's fields or buttons are cut off");
            return buttons;
        }

        [Fact]
        public void TheOrderTicketsFromARowAndFromTheLinkShowTheirButtonsAndSendTheRowsValues()
        {
            Monitor(TicketLayout, TicketStrategy, monitor =>
            {
                DataGridView rows = Find<DataGridView>(monitor, "RowTable");
                MonitorTests.WaitFor(() => rows.Rows.Count == 2);
                Point code = CellPoint(rows, "Code");
                // Two clicks 80 ms apart make the tableDoubleClick that opens the ticket.
                X("mousemove " + code.X + " " + code.Y + " click --repeat 2 --delay 80 1");
                PopupOrderEntryDialog ticket = Opened<PopupOrderEntryDialog>();
                // The price comes from the IF2401 row's Price column through TicketFields.
                Assert.Equal("3522.6", Find<TextBox>(ticket, "Price").Text);
                ClickOn(TicketButtons(ticket)[1]);
                // Cancel disposes the ticket before ClickOn returns, so no wait is needed.
                Assert.True(ticket.IsDisposed);

                // The link's receiver opens the same ticket through the same field map.
                ClickOn(Find<LinkLabel>(monitor, "Link"));
                ticket = Opened<PopupOrderEntryDialog>();
                ClickOn(TicketButtons(ticket)[0]);
                // Exactly one row, because the cancelled ticket sent nothing.
                MonitorTests.WaitFor(() => Shown(monitor, "GotTable").Length == 1);
                Assert.Equal("PlaceOrder IssueCode=IF2401 Price=3522.6 Quantity=5", Shown(monitor, "GotTable").Single());
            });
        }

        /// <summary>A trader-entry panel whose layout names no order in-event (StandardTraderEntryOrderEntry), only the account's.</summary>
        private const string TraderLayout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WORKSPACEID>WS1</WORKSPACEID>
<splitterWndFrames rowCount=""1"" colCount=""1""><splitterWnd wndID=""Main"" rowIndex=""0"" colIndex=""0"" rowHeight=""100"" colWidth=""100"" /></splitterWndFrames>
<sub><SplitterWndID>Main</SplitterWndID><SubID>Main</SubID><lay><LayID>1</LayID><LayName>Trader</LayName><DrawTxtFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont><GraphOrTable>2</GraphOrTable><EventID>ObviTiaTraderEntry</EventID></lay></sub>
<InEventList><InEvent><InEventID>StandardTraderEntryAccount</InEventID><EventID>AccountQuery</EventID></InEvent></InEventList>
<OutEventList><Event><Name>StandardTraderEntryAccount</Name><EventID>StandardTraderEntryAccount</EventID></Event></OutEventList></workSpace></allWorkSpace>";

        /// <summary>
        /// Answers the panel's account request with one issue: 200 to close bought, 100 to close
        /// sold, 500 to open, and the fund.
        /// </summary>
        private const string AccountStrategy = "function StandardTraderEntryAccount() _SendToUI('StandardTraderEntryAccount', {IssueCode = {'600036'}, AvlibBuyCloseQty = {200}, AvlibSellCloseQty = {100}, AvlibOpenatQty = {500}, AvlibFund = {100000}}) end";

        /// <summary>The issue code typed into the trader panel, then Return, as its user enters it.</summary>
        private static void EnterIssueCode(LuaFrameWork.SMGui.MainForm monitor)
        {
            ClickOn(Find<TextBox>(monitor, "issueCodeField"));
            X("type 600036");
            // Return moves focus to the price, which makes the panel request the account for the
            // code.
            X("key Return");   // on to the price, which leaves the code
        }

        [Fact]
        public void TheTraderPanelShowsTheSellableQuantityTheLocalStrategysAccountSends()
        {
            Monitor(TraderLayout, AccountStrategy, monitor =>
            {
                EnterIssueCode(monitor);
                TextBox sellable = Find<TextBox>(monitor, "availableCloseField");
                // The quantity appears only after the script's account reply arrives.
                MonitorTests.WaitFor(() => sellable.Text == "300");
                Assert.Equal("300", sellable.Text);   // 200 to close the bought, 100 the sold
                Assert.Equal("-", Find<Label>(monitor, "LastPriceLbl").Text);   // no quote came
            });
        }

        [Fact]
        public void ASaleFromTheTraderPanelWithNoOrderInEventAsksForConfirmation()
        {
            string shown = null;
            Exception thrown = null;
            // Exceptions on the UI thread are raised through Application.ThreadException, so they
            // are recorded here instead of only surfacing in a dialog.
            System.Threading.ThreadExceptionEventHandler failed = (s, e) => thrown = e.Exception;
            Application.ThreadException += failed;
            // Records the text of each message box and closes it, which answers the confirmation
            // with no.
            Timer answer = MonitorTests.CloseMessageBoxes(text => shown = text);   // the confirmation, answered no
            try
            {
                Monitor(TraderLayout, AccountStrategy, monitor =>
                {
                    EnterIssueCode(monitor);
                    TextBox sellable = Find<TextBox>(monitor, "availableCloseField");
                    MonitorTests.WaitFor(() => sellable.Text == "300");
                    Find<NumericUpDown>(monitor, "quantityField").Value = 100;
                    Find<StrategyMonitor.SMGui.CustomerControls.CustomerNumericUpDown>(monitor, "priceField").Value = "35.2";
                    ClickOn(Find<Button>(monitor, "sellBtn"));
                    // Stops waiting as soon as either the confirmation or an exception appears.
                    MonitorTests.WaitFor(() => shown != null || thrown != null);
                });
            }
            finally
            {
                // Unhooked in finally so later tests see no stale timer or handler.
                answer.Stop();
                Application.ThreadException -= failed;
            }
            // Checked first so that a thrown exception is reported instead of a null text.
            Assert.Null(thrown);
            // The confirmation summarises issue, side, quantity 100 and price 35.2.
            Assert.StartsWith("下单： 600036   卖  100股  价格：35.2", shown);
        }

        [Fact]
        public void TheShortcutsDefaultButtonSavesTheLayoutsKeysOverTheOnesSavedBefore()
        {
            // The user once saved F6 for the layout's F5 key action (the local strategy's shortcuts are kept under "-").
            LuaFrameWork.SMGui.Utils.VkKeyConfig config = LuaFrameWork.SMGui.Utils.VkKeyConfig.GetInstance();
            // Builds the previously saved user entry that the monitor should load.
            LuaFrameWork.SMGui.Utils.VkKeyConfig.VkKeyInfo saved = new LuaFrameWork.SMGui.Utils.VkKeyConfig.VkKeyInfo { PrimaryKey = "-" };
            saved.WorkSpaceKeyAction["WS1"] = new System.Collections.Generic.List<string> { "F6" };
            config.DicVkKey["-"] = saved;
            // Written to disk before the monitor starts, so the monitor loads F6.
            config.WriteXml();
            try
            {
                // Adds a layout key action bound to F5 and runs no strategy.
                Monitor(Layout.Replace("<ControlEventList>", "<KeyActions><KeyAction><Name>Order</Name><ActionName>Order</ActionName><VkKey>F5</VkKey></KeyAction></KeyActions><ControlEventList>"), "", monitor =>
                {
                    MonitorTests.WaitFor(() => LuaFrameWork.SMGui.BaseForm.GetSingleXmlPart(monitor.Guid + "◎WS1") != null);
                    // At load, the saved F6 replaces the layout's F5.
                    Assert.Equal("F6", LuaFrameWork.SMGui.BaseForm.GetSingleXmlPart(monitor.Guid + "◎WS1").KeyAction.Single().VkKey);
                    MonitorTests.Reachable(monitor, "monitorMenu", "tsmiInterfaceSetting").PerformClick();
                    Form options = Application.OpenForms.OfType<StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.OptionSettingFrm>().Single();
                    // Selects the options dialog's shortcut tab before pressing its default
                    // button.
                    Find<TabControl>(options, "tabControl1").SelectedTab = Find<TabPage>(options, "tabPage8");   // 快捷键
                    ClickOn(Find<Button>(options, "btnVkKeyDefault"));
                    options.Close();
                });
                // Rereads the file, so the assertion sees what the default button saved.
                config.LoadFromXml();
                Assert.Equal(new[] { "F5" }, config.DicVkKey["-"].WorkSpaceKeyAction["WS1"]);
            }
            finally
            {
                // Removes the test's entry and rewrites the file so other runs start without it.
                config.DicVkKey.Remove("-");
                config.WriteXml();
            }
        }
    }
}
