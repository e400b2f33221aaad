/*
 * Drives a local strategy's monitor end to end. Each test writes a layout XML and a Lua script to
 * temporary files, starts the monitor on them through Monitor, acts on the controls the layout
 * builds and reads back the tables the script fills. Panel, Condition and Button assemble layout
 * XML the way the designer's board saves it. Strategy loads three rows into RowTable and answers
 * each Pan8Order in-event with one GotTable row, so what a panel or dialog sent can be read
 * through Shown. Input goes in either as property sets (Choose) or as real mouse and keyboard
 * events through X and ClickOn, which then pump the message loop.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using SMLibrary;
using StrategyMonitor.SMGui.Common;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>A layout's control panel (a lay of type 6 naming an event of its ControlEventList) as the designer's board saves it, in a local strategy's monitor.</summary>
    public partial class ControlPanelTests
    {
        /// <summary>
        /// The smallest layout: one sub whose lay of type 6 names event Ticket. That event holds a
        /// single condition, Price, with DisplayType 3, which the first test finds as a TextBox,
        /// and its label placed to the left at x 177. The event's BackColor is RGB(0,0,0), which
        /// the first test relies on.
        /// </summary>
        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WORKSPACEID>WS1</WORKSPACEID>
<splitterWndFrames rowCount=""1"" colCount=""1""><splitterWnd wndID=""Main"" rowIndex=""0"" colIndex=""0"" rowHeight=""100"" colWidth=""100"" /></splitterWndFrames>
<sub><SplitterWndID>Main</SplitterWndID><SubID>Main</SubID><lay><LayID>1</LayID><LayName>Ticket</LayName><GraphOrTable>6</GraphOrTable><ControlEventObject>ControlEvent.Ticket</ControlEventObject></lay></sub>
<ControlEventList><Event><Name>Ticket</Name><BackColor>RGB(0,0,0)</BackColor>
<Condition><Name>Price</Name><Position><Upleft><X>223</X><Y>80</Y></Upleft><Size><H>19</H><W>50</W></Size></Position><CtrlEnable>1</CtrlEnable><DisplayType>3</DisplayType>
<Label><Name>Lable1</Name><DisplayName>价格</DisplayName><Position><Upleft><X>177</X><Y>82</Y></Upleft><Size><H>15</H><W>41</W></Size></Position><Visible>1</Visible></Label></Condition>
</Event></ControlEventList></workSpace></allWorkSpace>";

        /// <summary>
        /// A layout whose control panel (top) holds the event's controls and whose table (bottom, lay Rows.2) shows
        /// out-event Rows, which the strategy fills with three orders, and out-event Got, the in-event Pan8Order's
        /// fields as the strategy got them.
        /// </summary>
        private static string Panel(string controls, string inEvents = "")
        {
            // The three splitter rows share the height 50/25/25 between the panel and the two
            // tables, and both tables key on No. inEvents, an InEventList when given, is spliced
            // in after OutEventList. controls becomes the body of event Pan8, which lay 1 names as
            // WS1.Pan8.
            return @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WORKSPACEID>WS1</WORKSPACEID>
<splitterWndFrames rowCount=""3"" colCount=""1""><splitterWnd wndID=""Main"" rowIndex=""0"" colIndex=""0"" rowHeight=""50"" colWidth=""100"" />
<splitterWnd wndID=""Rows"" rowIndex=""1"" colIndex=""0"" rowHeight=""25"" colWidth=""100"" /><splitterWnd wndID=""Got"" rowIndex=""2"" colIndex=""0"" rowHeight=""25"" colWidth=""100"" /></splitterWndFrames>
<sub><SplitterWndID>Main</SplitterWndID><SubID>Main</SubID><lay><LayID>1</LayID><LayName>Pan</LayName><GraphOrTable>6</GraphOrTable><ControlEventObject>WS1.Pan8</ControlEventObject></lay></sub>
<sub><SplitterWndID>Rows</SplitterWndID><SubID>Rows</SubID><lay><LayID>2</LayID><LayName>Rows</LayName><DrawTxtFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont><GraphOrTable>0</GraphOrTable><EventID>Rows</EventID>
<Table><Name>RowTable</Name><HeadName><Field>No</Field><NewName>No</NewName><Key>1</Key></HeadName><HeadName><Field>Side</Field><NewName>Side</NewName></HeadName><HeadName><Field>Qty</Field><NewName>Qty</NewName></HeadName></Table></lay></sub>
<sub><SplitterWndID>Got</SplitterWndID><SubID>Got</SubID><lay><LayID>3</LayID><LayName>Got</LayName><DrawTxtFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont><GraphOrTable>0</GraphOrTable><EventID>Got</EventID>
<Table><Name>GotTable</Name><HeadName><Field>No</Field><NewName>No</NewName><Key>1</Key></HeadName><HeadName><Field>Side</Field><NewName>Side</NewName></HeadName><HeadName><Field>Qty</Field><NewName>Qty</NewName></HeadName></Table></lay></sub>
<OutEventList><Event><Name>Rows</Name><EventID>Rows</EventID></Event><Event><Name>Got</Name><EventID>Got</EventID></Event></OutEventList>" + inEvents + @"
<ControlEventList><Event><Name>Pan8</Name><BackColor>RGB(0,0,0)</BackColor>" + controls + @"</Event></ControlEventList></workSpace></allWorkSpace>";
        }

        /// <summary>
        /// The first line runs at load, so RowTable gets No 1 to 3, Side Buy/Sell/Hold and Qty
        /// 5/25/7 before any test input. Pan8Order counts its calls in got and sends one Got row
        /// per call, numbered 1, 2 and so on, with the event's Side and Qty turned to strings; a
        /// field the event lacks becomes the string nil through tostring.
        /// </summary>
        private const string Strategy = @"_SendToUI(""Rows"", {No = {1, 2, 3}, Side = {""Buy"", ""Sell"", ""Hold""}, Qty = {5, 25, 7}})
got = 0
function Pan8Order(e)
  got = got + 1
  _SendToUI(""Got"", {No = {got}, Side = {tostring(e.Side)}, Qty = {tostring(e.Qty)}})
end
";

        /// <summary>A condition as the board writes it, at (x, y), with the label its control has.</summary>
        private static string Condition(string name, int type, int x, int y, string caption, string more = "")
        {
            // Size is always 20 by 100. A non-null caption adds a label named L plus the name, 60
            // px left of the control at the same y: Condition("Note", 3, 100, 10, "备注") puts LNote
            // at (40, 10). more goes inside the Condition after the label. The tests find
            // DisplayType 3 as a TextBox, 4 as a CheckBox, 6 as a ComboBox, 7 as a NumericUpDown,
            // 10 as a Label, 20 as a DateTimePicker and 23 as a RadioButton.
            return "<Condition><Name>" + name + "</Name><Position><Upleft><X>" + x + "</X><Y>" + y + "</Y></Upleft><Size><H>20</H><W>100</W></Size></Position><CtrlEnable>1</CtrlEnable><DisplayType>" + type + "</DisplayType>"
                + (caption == null ? "" : "<Label><Name>L" + name + "</Name><DisplayName>" + caption + "</DisplayName><Position><Upleft><X>" + (x - 60) + "</X><Y>" + y + "</Y></Upleft><Size><H>15</H><W>50</W></Size></Position><Visible>1</Visible></Label>")
                + more + "</Condition>";
        }

        /// <summary>A local strategy's monitor on the layout and Lua given, until job is done, then closed as its user closes it.</summary>
        private static void Monitor(string layout, string lua, Action<MainForm> job)
        {
            // The script takes the layout's random base name with a .lua extension, so each run
            // gets its own pair of files.
            string xml = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml"), script = Path.ChangeExtension(xml, ".lua");
            File.WriteAllText(xml, layout);
            File.WriteAllText(script, lua);
            // The run parameters point the monitor at the two files and ask for a local, Lua-only
            // run in a 1000 by 700 window.
            StrategyRunParam rp = new StrategyRunParam { ClientMode = ClientMode.LocalHostSM, StrategyGUID = "677e86f42e8f471281090dd960a8d413", StrategyName = "Ticket",
                StrategyUserVersion = "1.0.1215", XmlFileName = xml, LuaFileName = script, StrategyRunMode = StrategyRunMode.PureLuaLocal, Width = 1000, Height = 700 };
            MainForm monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
            try
            {
                job(monitor);
            }
            finally
            {
                // Closing raises a CustomerMessageBox; exactly one must be open, and its accept
                // button is pressed so the close goes on. The files are deleted only once the form
                // is disposed, and the finally runs even when job fails an assertion.
                monitor.Close();
                ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
                MonitorTests.WaitFor(() => monitor.IsDisposed);
                File.Delete(xml);
                File.Delete(script);
            }
        }

        /// <summary>
        /// Waits until a control of that name exists anywhere below form, so controls a layout or
        /// dialog builds later can still be found. Single then fails if the name occurs twice, and
        /// the cast fails if the control is of another type.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            MonitorTests.WaitFor(() => form.Controls.Find(name, true).Any());
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>The rows of a table the user sees, each as its fields joined by '/'.</summary>
        private static string[] Shown(MainForm monitor, string table)
        {
            // Skip(1) drops the first cell, which is No, so a RowTable row reads Side/Qty, for
            // example Sell/25. Rows hidden by a filter are left out through Visible.
            return Find<DataGridView>(monitor, table).Rows.Cast<DataGridViewRow>().Where(r => r.Visible)
                .Select(r => string.Join("/", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => Convert.ToString(c.Value)))).ToArray();
        }

        /// <summary>Real input on the test's display (xdotool), then the form messages until they are handled.</summary>
        private static void X(string args)
        {
            // UseShellExecute false starts xdotool directly with args as its command line; the
            // wait is capped at 10 s.
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            {
                p.WaitForExit(10000);
            }
            // The input arrives as window messages for forms run on this thread, so it pumps them
            // for half a second in 20 ms steps before the caller checks the result.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 500)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private static void ClickOn(Control c)
        {
            // The point is 6 px in from the left edge at half height, in screen coordinates for
            // xdotool: a check box 20 high is clicked at its (6, 10).
            Point p = c.PointToScreen(new Point(6, c.Height / 2));
            X("mousemove " + p.X + " " + p.Y + " click 1");
        }

        /// <summary>How many columns of the control's place on the screen show something else than its background.</summary>
        private static int InkedColumns(Control c)
        {
            // The control's client area is copied from the screen, so the count reflects what the
            // display shows rather than what the control's properties say.
            Rectangle r = c.RectangleToScreen(c.ClientRectangle);
            using (Bitmap shot = new Bitmap(r.Width, r.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                }
                // A column counts once if any of its pixels differs from BackColor.
                return Enumerable.Range(0, r.Width).Count(x => Enumerable.Range(0, r.Height).Any(y => shot.GetPixel(x, y).ToArgb() != c.BackColor.ToArgb()));
            }
        }

        [Fact]
        public void ATextBoxPlacedOnTheBoardShowsWithItsLabel()
        {
            // An empty main is enough, since the test only looks at controls the layout builds.
            Monitor(Layout, "function main()\nend\n", monitor =>
            {
                Control price = Find<Control>(monitor, "Price");
                Assert.IsAssignableFrom<TextBox>(price);
                // The label is found by its caption among the text box's siblings, so it must
                // share the text box's parent.
                Assert.True(MonitorTests.Shown(price.Parent.Controls.OfType<Label>().Single(l => l.Text == "价格")));
                // The board writes RGB(0,0,0) for an event with no colour of its own; the caption's black text stays readable.
                Assert.NotEqual(Color.Black.ToArgb(), price.Parent.BackColor.ToArgb());
            });
        }

        [Fact]
        public void TheBoardsTextBoxLabelsCheckBoxAndRadioButtonsWorkAsItsBuildersMakeThem()
        {
            // TrueValue and FalseValue are empty. TableFilter receives the row filter through
            // string.Format, and TableScope Rows.2 names lay 2's table, so the condition filters
            // RowTable.
            string filter = "<CheckBoxProperty><TrueValue></TrueValue><FalseValue></FalseValue><TableFilter>{0}</TableFilter><TableScope>Rows.2</TableScope></CheckBoxProperty>";
            // Title, type 10 with no caption, takes its text from the DisplayName passed in more.
            // &gt; is the XML escape of >, so Big filters Qty > 10, which only the Sell row's 25
            // passes. All carries no filter.
            string controls = Condition("Note", 3, 100, 10, "备注") + Condition("Title", 10, 300, 10, null, "<DisplayName>标题</DisplayName>")
                + "<LinkLabel><Name>Link</Name><Position><Upleft><X>300</X><Y>40</Y></Upleft><Size><H>25</H><W>100</W></Size></Position><CtrlEnable>1</CtrlEnable><Visible>1</Visible><DisplayName>链接</DisplayName><TextAlign>center</TextAlign><LinkColor>RGB(0,0,0)</LinkColor></LinkLabel>"
                + Condition("OnlySell", 4, 100, 40, "只看卖", string.Format(filter, "Side = 'Sell'"))
                + Condition("Big", 23, 100, 70, "大单", string.Format(filter, "Qty &gt; 10")) + Condition("All", 23, 300, 70, "全部");
            Monitor(Panel(controls), Strategy, monitor =>
            {
                // Waits for the strategy's three rows before any filter is tried.
                MonitorTests.WaitFor(() => Shown(monitor, "RowTable").Length == 3);
                TextBox note = Find<TextBox>(monitor, "Note");
                // Clicking gives Note the focus, so xdotool's keys, sent 30 ms apart, go to it.
                ClickOn(note);
                X("type --delay 30 'abc 12.5'");
                Assert.Equal("abc 12.5", note.Text);
                Assert.Equal("标题", Find<Label>(monitor, "Title").Text);
                LinkLabel link = Find<LinkLabel>(monitor, "Link");
                // More than half the measured text width must be painted in non-background
                // columns: text 60 px wide needs at least 31 columns.
                Assert.True(InkedColumns(link) * 2 > TextRenderer.MeasureText(link.Text, link.Font).Width, "the link's text is not drawn");

                // Ticking OnlySell leaves only Side = 'Sell'; the second click unticks it and all
                // three rows show again.
                ClickOn(Find<CheckBox>(monitor, "OnlySell"));
                Assert.Equal(new[] { "Sell/25" }, Shown(monitor, "RowTable"));
                ClickOn(Find<CheckBox>(monitor, "OnlySell"));
                Assert.Equal(3, Shown(monitor, "RowTable").Length);
                // Big's filter leaves the same single row; picking All, which has no filter, shows
                // all three rows again.
                ClickOn(Find<RadioButton>(monitor, "Big"));
                Assert.Equal(new[] { "Sell/25" }, Shown(monitor, "RowTable"));
                ClickOn(Find<RadioButton>(monitor, "All"));
                Assert.Equal(3, Shown(monitor, "RowTable").Length);
            });
        }

        /// <summary>A button as the board writes it, its action on the receiver and scope given, sending in-event Pan8Order.</summary>
        private static string Button(string name, int x, string receiverObject, string receiverScope, string fieldMap)
        {
            // Every button sits at y 100, 80 wide and 25 high, with its name as ButtonID and
            // caption, and its InEvent always names Pan8Order. An InEvent. receiver opens that
            // in-event's dialog. With an empty receiver, the FieldMap pairs event fields with the
            // panel's controls.
            return "<Button><Name>" + name + "</Name><Position><Upleft><X>" + x + "</X><Y>100</Y></Upleft><Size><H>25</H><W>80</W></Size></Position><CtrlEnable>1</CtrlEnable><Visible>1</Visible><ButtonID>" + name + "</ButtonID><DisplayName>" + name + "</DisplayName>"
                + "<ActionReceiver><ReceiverObject>" + receiverObject + "</ReceiverObject><ReportID>-1</ReportID><ValueSourceFields><ReceiverScope>" + receiverScope + "</ReceiverScope><FieldMap>" + fieldMap + "</FieldMap></ValueSourceFields></ActionReceiver>"
                + "<InEvent><PortfolioID>P1</PortfolioID><StrategyID>S1</StrategyID><VersionID>1</VersionID><EventID>Pan8Order</EventID><FieldMap /></InEvent></Button>";
        }

        /// <summary>
        /// Combo choices are key:text pairs split by ';'.
        /// </summary>
        private const string Side = "<ComboxChoice>1:Buy;2:Sell;3:Hold</ComboxChoice>";

        /// <summary>The combo's choice and the spin's number set, as the user sets them.</summary>
        private static void Choose(Control form, int side, int qty)
        {
            // Values are set as properties, not through input: index 1 is 2:Sell and index 2 is
            // 3:Hold.
            Find<ComboBox>(form, "Side").SelectedIndex = side;
            Find<NumericUpDown>(form, "Qty").Value = qty;
        }

        [Fact]
        public void AButtonSetOnTheBoardSendsItsPanelsFieldsAsChosen()
        {
            // An empty receiver with scope Send, and a FieldMap pairing Side and Qty with the
            // panel's controls of those names.
            string controls = Condition("Side", 6, 100, 10, "方向", Side) + Condition("Qty", 7, 100, 40, "数量")
                + Button("Send", 100, "", "Send", "<Field>Side</Field><Param>Side</Param><Field>Qty</Field><Param>Qty</Param>");
            Monitor(Panel(controls), Strategy, monitor =>
            {
                // Two sends, Sell with 25 and then Hold with 7, must come back as the keys 2 and 3
                // with their quantities.
                Choose(monitor, 1, 25);
                ClickOn(Find<Button>(monitor, "Send"));
                Choose(monitor, 2, 7);
                ClickOn(Find<Button>(monitor, "Send"));
                // A combo's value is its key ("2" of "2:Sell"), as the in-event dialog sends it.
                MonitorTests.WaitFor(() => Shown(monitor, "GotTable").Length == 2);
                Assert.Equal(new[] { "2/25", "3/7" }, Shown(monitor, "GotTable"));
            });
        }

        [Fact]
        public void TheInEventDialogShowsItsFieldsAndSendsThemOnOk()
        {
            // In-event Pan8Dlg is a 300 by 150 dialog that sends Pan8Order, holding a combo, a
            // spin and an OK button captioned 确定.
            string dialog = "<InEventList><Event><Name>Pan8Dlg</Name><InEventID>Pan8Order</InEventID><Describ>下单</Describ><InEventDlgSize><Width>300</Width><Height>150</Height></InEventDlgSize>"
                + Condition("Side", 6, 100, 10, "方向", Side) + Condition("Qty", 7, 100, 40, "数量")
                + "<OkButton><DisplayName>确定</DisplayName><Position><Upleft><X>60</X><Y>80</Y></Upleft><Size><H>25</H><W>70</W></Size></Position><Visible>1</Visible></OkButton></Event></InEventList>";
            Monitor(Panel(Button("Order", 100, "InEvent.Pan8Dlg", "", ""), dialog), Strategy, monitor =>
            {
                ClickOn(Find<Button>(monitor, "Order"));
                EventDialogWait();
                // Exactly one EventDialog must be open.
                Form shown = Application.OpenForms.OfType<StrategyMonitor.SMGui.CustomerControls.EventDialog>().Single();
                Assert.True(MonitorTests.Shown(Find<ComboBox>(shown, "Side")) && MonitorTests.Shown(Find<NumericUpDown>(shown, "Qty")));
                Choose(shown, 1, 25);
                // The OK button is looked up by its caption among mainPanel's buttons.
                ClickOn(Find<Panel>(shown, "mainPanel").Controls.OfType<Button>().Single(b => b.Text == "确定"));
                MonitorTests.WaitFor(() => Shown(monitor, "GotTable").Length == 1);
                Assert.Equal(new[] { "2/25" }, Shown(monitor, "GotTable"));
                shown.Close();
            });
        }

        private static void EventDialogWait()
        {
            MonitorTests.WaitFor(() => Application.OpenForms.OfType<StrategyMonitor.SMGui.CustomerControls.EventDialog>().Any());
        }

        [Fact]
        public void ATablesPanelItemFillsAndShowsTheInEventPanelEachTimeItIsChosen()
        {
            // This in-event holds only a Qty spin; here it is shown as lay 1's panel rather than
            // as a dialog.
            string dialog = "<InEventList><Event><Name>Pan8Dlg</Name><InEventID>Pan8Order</InEventID><Describ>下单</Describ>" + Condition("Qty", 7, 100, 10, "数量") + "</Event></InEventList>";
            // The top holds a tab control whose second page is the in-event's panel (lay 1); the table's menu item fills it from the chosen row.
            string layout = Panel("", dialog)
                .Replace("<lay><LayID>1</LayID><LayName>Pan</LayName><GraphOrTable>6</GraphOrTable><ControlEventObject>WS1.Pan8</ControlEventObject></lay>",
                    "<TabControl><Name>Tabs</Name><TitleFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></TitleFont>"
                    + "<TabPage><Name>Other</Name><Title>其他</Title><Index>0</Index></TabPage><TabPage><Name>Order</Name><Title>下单</Title><Index>1</Index></TabPage></TabControl>"
                    + "<lay><LayID>1</LayID><LayName>Pan</LayName><GraphOrTable>2</GraphOrTable><EventID>InEvent.Pan8Dlg</EventID><TabPageIndex>1</TabPageIndex></lay>")
                .Replace("<Table><Name>RowTable</Name>", "<Table><Name>RowTable</Name><TableAction><ActionName>Fill</ActionName><RightMenuItem><MenuItemText>填单</MenuItemText></RightMenuItem>"
                    + "<ActionReceiver><ReceiverObject>Panel.Main#1</ReceiverObject><FieldMap><Field>Qty</Field><Param>Table.Qty</Param></FieldMap></ActionReceiver></TableAction>");
            Monitor(layout, Strategy, monitor =>
            {
                MonitorTests.WaitFor(() => Shown(monitor, "RowTable").Length == 3);
                // The in-event panel is reached through the workspace's SubLayPanel under Main#1,
                // the same key the receiver Panel.Main#1 uses.
                StrategyMonitor.SMGui.CustomerControls.EventPanel panel = BaseForm.GetDialogWorkSpace(monitor.Guid).SubLayPanel["Main#1"];
                DataGridView rows = Find<DataGridView>(monitor, "RowTable");
                // The menu item is clicked straight from the grid's rightMenu rather than through
                // a right click.
                ToolStripItem fill = ((LuaFrameWork.SMGui.CustomerControls.BaseDGV)rows).rightMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "填单");
                // Runs for row 0 and then row 1 (Qty 5, then 25), so a second fill must still
                // overwrite Qty and switch tabs again.
                foreach (int row in new[] { 0, 1 })
                {
                    // Each round starts on tab 0, so a SelectedIndex of 1 afterwards shows the
                    // fill brought the panel's page forward.
                    panel.PanelDTSTabControl.ShowTabPages(0);
                    rows.ClearSelection();
                    // Only one row is selected: the one the item fills from.
                    rows.Rows[row].Selected = true;
                    fill.PerformClick();
                    Assert.Equal(Convert.ToDecimal(rows.Rows[row].Cells["Qty"].Value), Find<NumericUpDown>(panel, "Qty").Value);
                    Assert.Equal(1, panel.PanelDTSTabControl.SelectedIndex);
                }
            });
        }

        [Fact]
        public void AnInEventPanelsDateGoesToTheStrategyAsYearMonthAndDayOfTwoDigits()
        {
            // The date picker is named Side, so its value reaches the strategy as e.Side and shows
            // first in Got's Side/Qty.
            string dialog = "<InEventList><Event><Name>Pan8Dlg</Name><InEventID>Pan8Order</InEventID><Describ>下单</Describ>" + Condition("Side", 20, 100, 10, "日期") + "</Event></InEventList>";
            // Lay 1 becomes the in-event panel itself (type 2), with no tab control.
            string layout = Panel("", dialog).Replace("<GraphOrTable>6</GraphOrTable><ControlEventObject>WS1.Pan8</ControlEventObject>", "<GraphOrTable>2</GraphOrTable><EventID>InEvent.Pan8Dlg</EventID>");
            Monitor(layout, Strategy, monitor =>
            {
                MonitorTests.WaitFor(() => Shown(monitor, "RowTable").Length == 3);
                StrategyMonitor.SMGui.CustomerControls.EventPanel panel = BaseForm.GetDialogWorkSpace(monitor.Guid).SubLayPanel["Main#1"];
                // One day has a single-digit month and the other a single-digit day, so both kinds
                // of padding are checked.
                foreach (DateTime day in new[] { new DateTime(2024, 1, 11), new DateTime(2024, 11, 1) })
                {
                    Find<DateTimePicker>(panel, "Side").Value = day;
                    // DealInEvent sends the panel's fields as Pan8Order directly, once for each
                    // day.
                    panel.DealInEvent();
                }
                MonitorTests.WaitFor(() => Shown(monitor, "GotTable").Length == 2);
                // Split('/')[0] keeps the Side column of Shown's Side/Qty.
                Assert.Equal(new[] { "20240111", "20241101" }, Shown(monitor, "GotTable").Select(r => r.Split('/')[0]).ToArray());
            });
        }

        [Fact]
        public void ALinkOnTwoChosenRowsSendsEachRowTheReversedSideOfItsField()
        {
            string dialog = "<InEventList><Event><Name>Pan8Dlg</Name><InEventID>Pan8Order</InEventID><Describ>下单</Describ><InEventDlgSize><Width>300</Width><Height>150</Height></InEventDlgSize>"
                + Condition("Side", 6, 100, 10, "方向", Side) + Condition("Qty", 7, 100, 40, "数量")
                + "<OkButton><DisplayName>确定</DisplayName><Position><Upleft><X>60</X><Y>80</Y></Upleft><Size><H>25</H><W>70</W></Size></Position><Visible>1</Visible></OkButton></Event></InEventList>";
            // DealMultiLine 1 makes the link act on each selected row of scope Rows.2. Each row's
            // Qty comes from Table.Qty, and Side is the constant 1 passed through GetReverseBS.
            string link = "<LinkLabel><Name>Link</Name><Position><Upleft><X>100</X><Y>100</Y></Upleft><Size><H>25</H><W>100</W></Size></Position><CtrlEnable>1</CtrlEnable><Visible>1</Visible><DisplayName>反向</DisplayName><DealMultiLine>1</DealMultiLine>"
                + "<ActionReceiver><ReceiverObject>InEvent.Pan8Dlg</ReceiverObject><ValueSourceFields><ReceiverScope>Rows.2</ReceiverScope>"
                + "<FieldMap><Field>Qty</Field><Param>Table.Qty</Param><Field>Side</Field><Param>1</Param><Function>GetReverseBS</Function></FieldMap></ValueSourceFields></ActionReceiver></LinkLabel>";
            Monitor(Panel(link, dialog), Strategy, monitor =>
            {
                MonitorTests.WaitFor(() => Shown(monitor, "RowTable").Length == 3);
                DataGridView rows = Find<DataGridView>(monitor, "RowTable");
                // Rows 0 and 1, with Qty 5 and 25, are selected together.
                rows.Rows[0].Selected = true;
                rows.Rows[1].Selected = true;
                // One click opens one dialog, whose OK sends one in-event per selected row.
                ClickOn(Find<LinkLabel>(monitor, "Link"));
                EventDialogWait();
                Form shown = Application.OpenForms.OfType<StrategyMonitor.SMGui.CustomerControls.EventDialog>().Single();
                ClickOn(Find<Panel>(shown, "mainPanel").Controls.OfType<Button>().Single(b => b.Text == "确定"));
                // Two Got rows, one per selected row. Their order is not asserted, hence the sort
                // below, where ordinal order puts 3/25 before 3/5.
                MonitorTests.WaitFor(() => Shown(monitor, "GotTable").Length == 2);
                // Side 1 (buy) reversed is 3 for each of the two rows.
                Assert.Equal(new[] { "3/25", "3/5" }, Shown(monitor, "GotTable").OrderBy(r => r).ToArray());
                shown.Close();
            });
        }

        [Fact]
        public void TheLayoutsConfigItemsWithACommentAmongThemShowInTheSettingsDialog()
        {
            // An XML comment comes first among ConfigItems, before Lots and Limit; each item's
            // Name attribute is the caption shown.
            string layout = Layout.Replace("<ControlEventList>", "<ConfigItems><!-- order sizes --><Lots Name=\"手数\" Value=\"1\" Type=\"int\" /><Limit Name=\"上限\" Value=\"10\" Type=\"int\" /></ConfigItems><ControlEventList>");
            string error = null;
            Timer answer = MonitorTests.CloseMessageBoxes(text => error = text);   // a load error shows in a message box
            try
            {
                // An empty script, since only loading the layout is under test.
                Monitor(layout, "", monitor =>
                {
                    MonitorTests.WaitFor(() => error != null || monitor.Controls.Find("Price", true).Any());   // the layout loaded
                    Assert.Null(error);
                    MonitorTests.Reachable(monitor, "functionMenu", "valuesSettingMenuItem").PerformClick();
                    Form options = Application.OpenForms.OfType<StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.OptionSettingFrm>().Single();
                    // The dialog names each item's label as its element name plus lbl, so Lots
                    // gives Lotslbl.
                    Assert.Equal(new[] { "手数", "上限" }, new[] { Find<Label>(options, "Lotslbl").Text, Find<Label>(options, "Limitlbl").Text });
                    options.Close();
                });
            }
            finally
            {
                // Stops the box watcher even when an assertion failed.
                answer.Stop();
            }
        }

        [Fact]
        public void ALayoutsOnlyConfigItemShowsInTheSettingsDialog()
        {
            // Unlike the test above, no message box watcher runs here.
            Monitor(Layout.Replace("<ControlEventList>", "<ConfigItems><Lots Name=\"手数\" Value=\"1\" Type=\"int\" /></ConfigItems><ControlEventList>"), "", monitor =>
            {
                MonitorTests.WaitFor(() => monitor.Controls.Find("Price", true).Any());   // the layout loaded
                MonitorTests.Reachable(monitor, "functionMenu", "valuesSettingMenuItem").PerformClick();
                Form options = Application.OpenForms.OfType<StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.OptionSettingFrm>().Single();
                Assert.Equal("手数", Find<Label>(options, "Lotslbl").Text);
                options.Close();
            });
        }

        [Fact]
        public void TheInEventDialogSendsItsTickedCheckBox()
        {
            // Side is a check box (type 4) here, and Qty a spin left at its start value.
            string dialog = "<InEventList><Event><Name>Pan8Dlg</Name><InEventID>Pan8Order</InEventID><Describ>下单</Describ><InEventDlgSize><Width>300</Width><Height>150</Height></InEventDlgSize>"
                + Condition("Side", 4, 100, 10, "卖出") + Condition("Qty", 7, 100, 40, "数量")
                + "<OkButton><DisplayName>确定</DisplayName><Position><Upleft><X>60</X><Y>80</Y></Upleft><Size><H>25</H><W>70</W></Size></Position><Visible>1</Visible></OkButton></Event></InEventList>";
            Monitor(Panel(Button("Order", 100, "InEvent.Pan8Dlg", "", ""), dialog), Strategy, monitor =>
            {
                ClickOn(Find<Button>(monitor, "Order"));
                EventDialogWait();
                Form shown = Application.OpenForms.OfType<StrategyMonitor.SMGui.CustomerControls.EventDialog>().Single();
                // Ticks Side; Qty is never touched, so it sends its initial value.
                ClickOn(Find<CheckBox>(shown, "Side"));
                ClickOn(Find<Panel>(shown, "mainPanel").Controls.OfType<Button>().Single(b => b.Text == "确定"));
                MonitorTests.WaitFor(() => Shown(monitor, "GotTable").Length == 1);
                // The ticked box sends 1 and the untouched spin 0.
                Assert.Equal(new[] { "1/0" }, Shown(monitor, "GotTable"));
                shown.Close();
            });
        }
    }
}
