using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DesignView.CustomControls;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using UserDesign.SMGui.Common;
using Xunit;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Controls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;

namespace StrategyStudio.Tests
{
    /// <summary>
    /// The layout designers the Studio opens from its XML tree, on a copy of the shipped stock-chooser layout, driven as a
    /// user drives them: the pointer and the keys on the test's display (xdotool), then the form's own messages.
    /// </summary>
    public class DesignerEditTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
        private readonly MainForm main;
        private readonly Watchdog watchdog = new Watchdog();

        public DesignerEditTests()
        {
            // With a third sub holding a tree of the quotes' codes, and a control panel.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(Application.StartupPath, "lua", "backtest", "ChooseStock.xml"))
                .Replace("rowCount=\"2\"", "rowCount=\"3\"").Replace("</splitterWndFrames>", "<splitterWnd wndID=\"Codes\" rowIndex=\"2\" colIndex=\"0\" rowHeight=\"20\" colWidth=\"100\" /></splitterWndFrames>"
                + "<ControlEventList><Event><Name>Trade</Name></Event></ControlEventList>").Replace("  </workSpace>",
                "<sub><SplitterWndID>Codes</SplitterWndID><SubID>Codes</SubID><lay><LayID>3</LayID><LayName>Codes</LayName><GraphOrTable>8</GraphOrTable>"
                + "<Tree><Name>CodeTree</Name><TreeField><Name>Code</Name><IsNodeField>1</IsNodeField></TreeField></Tree></lay></sub></workSpace>"));
            main = StudioEditorTests.Start();
            main.OpenNewXMLFile(file, false);
            Pump(500);
            // Its design tab in front: the structure tree (XML结构视图) shows beside it.
            Tab(Editor<SMMainFormControl>());
        }

        public void Dispose()
        {
            main.Dispose();
            File.Delete(file);
            watchdog.Dispose();
        }

        private static XmlDocument Doc
        {
            get { return XmlHandler.GetInstance4XML().XmlDoc; }
        }

        /// <summary>The layout file as it is on disk.</summary>
        private XmlDocument Saved()
        {
            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            return saved;
        }

        private static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        private static void Pump(int milliseconds)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; System.Threading.Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        /// <summary>Real input on the test's display (xdotool), then this thread's form messages until they are handled.</summary>
        private static void X(string args)
        {
            XNoPump(args);
            Pump(300);
        }

        /// <summary>
        /// A key pressed, as the program's message loop hands it on (Application.Run gives each key message to
        /// PreProcessControlMessage of the control that has the focus; the tests' DoEvents does not).
        /// </summary>
        private void Key(Keys key)
        {
            Control focused = All(main).First(c => c.Focused);
            Message m = Message.Create(focused.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            focused.PreProcessControlMessage(ref m);
            Pump(100);
        }

        /// <summary>The pointer onto a point of a control.</summary>
        private static string At(Control c, Point p)
        {
            Point s = c.PointToScreen(p);
            return "mousemove " + s.X + " " + s.Y;
        }

        private static Point Middle(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>Input on the display from within a modal window's loop (which handles it once the caller returns).</summary>
        private static void XNoPump(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            {
                p.WaitForExit(10000);
            }
        }

        /// <summary>The property grid's row of that label chosen (the grid shows its value box or its … button there).</summary>
        private static void Row(PropertyGrid grid, string label)
        {
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            grid.SelectedGridItem = root.GridItems.Cast<GridItem>().SelectMany(g => new[] { g }.Concat(g.GridItems.Cast<GridItem>())).First(g => g.Label == label);
        }

        /// <summary>A click on an item of a tool strip or an open menu.</summary>
        private static void Click(ToolStripItem item)
        {
            X(At(item.Owner, Middle(item.Bounds)) + " click 1");
        }

        /// <summary>A right click on the tree's node, then a click on the item its menu shows.</summary>
        private static void Menu(TreeView tree, Func<TreeNode, bool> node, string item)
        {
            TreeNode target = All(tree.Nodes).First(node);
            target.EnsureVisible();
            Pump(200);
            X(At(tree, Middle(target.Bounds)) + " click 3");
            ToolStripItem menuItem = target.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == item);
            Assert.True(menuItem.Available, item);
            Click(menuItem);

            Pump(500);
        }

        /// <summary>The structure tree's node of an XML tree node that matches.</summary>
        private static Func<TreeNode, bool> Of(Func<TreeNode, bool> node)
        {
            return n => ((CustomTreeNode)n).XmlTreeViewNode4Structure != null && node(((CustomTreeNode)n).XmlTreeViewNode4Structure);
        }

        private static TreeView Structure
        {
            get { return MainForm.xmlStuctureTreeControl.XmlStructureTreeView; }
        }

        private T Editor<T>() where T : Control
        {
            return main.tabControl.TabPages.Cast<Crownwood.DotNetMagic.Controls.TabPage>().Select(p => p.Control).OfType<T>().Single();
        }

        /// <summary>A click on the editor's tab.</summary>
        private void Tab(BaseControl editor)
        {
            System.Windows.Forms.TabControl tabs = main.tabControl;
            X(At(tabs, Middle(tabs.GetTabRect(tabs.TabPages.IndexOf(editor.TabPage)))) + " click 1");
        }

        /// <summary>The XML tab in front, then 保存 from its tab's right-click menu, as the user saves the layout.</summary>
        private void SaveXml()
        {
            XmlEditorControl xml = Editor<XmlEditorControl>();
            Tab(xml);
            System.Windows.Forms.TabControl tabs = main.tabControl;
            RightMenu(tabs, Middle(tabs.GetTabRect(tabs.TabPages.IndexOf(xml.TabPage))), main.tabControlCMS, "saveMenu");
            Pump(500);
        }

        /// <summary>An item of the editor's tool strips, which the main window shows in its tool bar.</summary>
        private static ToolStripItem Item(BaseControl editor, string name)
        {
            return editor.GetToolStrips().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        /// <summary>A right click on a control, then a click on the item of the menu it shows.</summary>
        private static void RightMenu(Control c, Point p, ContextMenuStrip menu, string item)
        {
            X(At(c, p) + " click 3");
            Click(menu.Items[item]);

        }

        [Fact]
        public void TableColumnWidenedInTheTableEditorIsSaved()
        {
            Menu(Structure, Of(n => n.Text == "Table"), "编辑表格");
            TableEditorControl editor = Editor<TableEditorControl>();
            CustomerDataGridView grid = All(editor).OfType<CustomerDataGridView>().Single();
            // The header shows (the layout names no heading height); the Code column's right edge dragged 40 pixels on.
            Assert.True(grid.ColumnHeadersVisible);
            Rectangle code = grid.GetColumnDisplayRectangle(0, false);
            int width = grid.Columns[0].Width;
            X(At(grid, new Point(code.Right - 1, grid.ColumnHeadersHeight / 2)) + " mousedown 1");
            for (int dx = 10; dx <= 40; dx += 10)
            {
                X(At(grid, new Point(code.Right - 1 + dx, grid.ColumnHeadersHeight / 2)));
            }
            X("mouseup 1");
            Assert.Equal(width + 40, grid.Columns[0].Width);
            // The designer's 保存, then the layout's.
            RightMenu(grid, new Point(grid.Width / 2, grid.Height / 2), editor.ContextMenuStrip ?? grid.ContextMenuStrip, "tsmiSave");
            SaveXml();
            // Kept as the column is seen (shown 20 pixels wider than its stored width): 80 + 40.
            Assert.Equal("120", Saved().SelectSingleNode("//Table/HeadName[Field='Code']/ColumnWidth").InnerText);
            // With the table's tab still open, the control panel's designer from the design tab: its text box saved, then the layout again.
            Tab(Editor<SMMainFormControl>());
            ControlsEditorControl panel;
            BoardMenu(Board(out panel, 40), "tsmiSave");
            SaveXml();
            Assert.NotNull(Saved().SelectSingleNode("//ControlEventList/Event/Condition[DisplayType='3']"));
        }

        [Fact]
        public void ActionsFieldKeyAndScriptSetInTheActionListEditorAreSaved()
        {
            // The table with an action, in the table designer; its tab clicked shows the table in the property grid.
            Doc.SelectSingleNode("//Table").AppendChild(Doc.CreateElement("TableAction")).InnerXml = "<ActionName>Buy</ActionName>";
            Menu(Structure, Of(n => n.Text == "Table"), "编辑表格");
            TableEditorControl editor = Editor<TableEditorControl>();
            Tab(editor);
            PropertyGrid grid = MainForm.propertyGridControl.propertyGrid;
            Row(grid, "动作配置");
            // The row's … button opens the action list: the action's Field, VkKey and ExecuteLua set in its grid, then 确定.
            Control more = All(grid).First(c => c is Button && c.Visible);
            DateTime end = DateTime.Now.AddSeconds(10);
            Tools.Tests.Dialogs.While(() => X(At(more, new Point(more.Width / 2, more.Height / 2)) + " click 1"), f =>
            {
                CommonAction action = All(f).OfType<PropertyGrid>().Select(g => g.SelectedObject).OfType<CommonAction>().FirstOrDefault();
                if (action != null && action.VkKey == null)
                {
                    System.ComponentModel.TypeDescriptor.GetProperties(action)["Field"].SetValue(action, "Code");
                    System.ComponentModel.TypeDescriptor.GetProperties(action)["VkKey"].SetValue(action, "F5");
                    System.ComponentModel.TypeDescriptor.GetProperties(action)["ExecuteLua"].SetValue(action, "Buy()");
                    Button ok = All(f).OfType<Button>().Single(b => b.Text == "确定");
                    XNoPump(At(ok, new Point(ok.Width / 2, ok.Height / 2)) + " click 1");
                }
                return DateTime.Now > end;
            });
            // The designer's 保存, then the layout's.
            Click(Item(editor, "saveToolStripButton"));
            SaveXml();
            XmlNode saved = Saved().SelectSingleNode("//Table/TableAction");
            Assert.Equal(new[] { "Code", "F5", "Buy()" }, new[] { "Field", "VkKey", "ExecuteLua" }.Select(n => saved[n] == null ? null : saved[n].InnerText));
        }

        [Fact]
        public void SplitterGetsAPaneOnTheRightAndIsSaved()
        {
            Menu(Structure, Of(n => n.Text == "SplitterWndFrames"), "编辑界面分割");
            SplitterEditorControl editor = Editor<SplitterEditorControl>();
            Click(Item(editor, "addRightToolStripButton"));
            // A click in the middle of the Quotes pane splits it there.
            CustomPanel pane = All(editor).OfType<CustomPanel>().First(p => p.Name == "Quotes");
            X(At(pane, new Point(pane.Width / 2, 10)) + " click 1");
            Click(Item(editor, "saveToolStripButton"));
            // The Quotes pane now shares its place with a new pane on its right.
            Assert.Equal("2", Doc.SelectSingleNode("//splitterWnd[@wndID='Quotes']/..").Attributes["colCount"].Value);
        }

        [Fact]
        public void LayerAddedInTheGraphEditorIsDrawnAndSaved()
        {
            Menu(Structure, Of(n => n.Text == "Graph"), "编辑图形");
            GraphEditorControl editor = Editor<GraphEditorControl>();
            ChartGraphObj chart = All(editor).OfType<ChartGraphObj>().Single();
            // 图层设置 → 添加 from the chart's right-click menu.
            X(At(chart, new Point(chart.Width / 2, chart.Height / 2)) + " click 3");
            ToolStripMenuItem lay = (ToolStripMenuItem)chart.ContextMenuStrip.Items["tsmiLay"];
            Click(lay);
            Click(lay.DropDownItems["tsmiAddLay"]);
            // The new layer has a panel of its own under the first, inside the chart, where 移除 and 线条设置 can be aimed.
            chart = All(editor).OfType<ChartGraphObj>().Single();
            Assert.Equal(new[] { "KLine", "Graph" }, chart.DicStock.Values.Select(v => v.Lay.LayName));
            Assert.All(chart.DicChartPanel.Values, p => Assert.True(p.Rect.Height > 0 && p.Rect.Bottom <= chart.Height, p.Rect.ToString()));
            // Saved with the graph editor open.
            SaveXml();
            Assert.Equal(2, Saved().SelectNodes("//sub[SubID='Chart']/lay").Count);
        }

        [Fact]
        public void TreeNodeFilterSetInTheTreeEditorIsSaved()
        {
            Menu(Structure, Of(n => n.Tag is CustomTree), "编辑树控件");
            TreeEditorControl editor = Editor<TreeEditorControl>();
            // Its tab clicked: the tree shows in the property grid; its NodeFilter row chosen and the filter typed there.
            Tab(editor);
            PropertyGrid grid = MainForm.propertyGridControl.propertyGrid;
            Row(grid, "NodeFilter");
            // The grid's text box stands over the chosen row's value.
            Control box = All(grid).First(c => c is TextBox && c.Visible);
            X(At(box, new Point(box.Width / 2, box.Height / 2)) + " click 1");
            X("type \"Code<>''\"");
            X("key Return");
            // Saved with the tree editor open.
            SaveXml();
            Assert.Equal("Code<>''", Saved().SelectSingleNode("//Tree/NodeFilter").InnerText);
        }

        [Fact]
        public void TreeFieldAddedInTheFieldListEditorIsSaved()
        {
            Menu(Structure, Of(n => n.Tag is CustomTree), "编辑树控件");
            TreeEditorControl editor = Editor<TreeEditorControl>();
            Tab(editor);
            PropertyGrid grid = MainForm.propertyGridControl.propertyGrid;
            Row(grid, "FieldList");
            // The row's … button opens the collection editor: 添加 gives a field (Key), then 确定.
            Control more = All(grid).First(c => c is Button && c.Visible);
            DateTime end = DateTime.Now.AddSeconds(10), last = DateTime.Now;
            Tools.Tests.Dialogs.While(() => X(At(more, new Point(more.Width / 2, more.Height / 2)) + " click 1"), f =>
            {
                ListBox items = All(f).OfType<ListBox>().FirstOrDefault();
                Button next = items == null ? null : All(f).OfType<Button>().Single(b => b.Text == (items.Items.Count < 2 ? "添加" : "确定"));
                if (next != null && f.Visible && DateTime.Now > last.AddMilliseconds(700))
                {
                    last = DateTime.Now;
                    XNoPump(At(next, new Point(next.Width / 2, next.Height / 2)) + " click 1");
                }
                return DateTime.Now > end;
            });
            // The designer's 保存, then the layout's.
            Click(Item(editor, "saveToolStripButton"));
            SaveXml();
            Assert.Equal(new[] { "Code", "Key" }, Saved().SelectNodes("//Tree/TreeField/Name").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void LayPropertyTypedInThePropertyGridIsSaved()
        {
            // The XML tree and the property grid show once a designer's tab has been in front (as coming from the home page).
            Menu(Structure, Of(n => n.Text == "Table"), "编辑表格");
            Tab(Editor<SMMainFormControl>());
            // A left click on the lay's node in the XML tree shows it in the property grid; its EventID typed there.
            TreeView tree = XmlTreeViewControl.TheInstance.XmlTreeView;
            TreeNode node = All(tree.Nodes).First(n => n.Tag is Lay && ((Lay)n.Tag).LayID == 1);
            node.EnsureVisible();
            Pump(200);
            X(At(tree, Middle(node.Bounds)) + " click 1");
            PropertyGrid grid = MainForm.propertyGridControl.propertyGrid;
            Assert.Equal("Quotes", ((Lay)grid.SelectedObject).EventID);
            Row(grid, "EventID");
            Control box = All(grid).First(c => c is TextBox && c.Visible);
            X(At(box, new Point(box.Width / 2, box.Height / 2)) + " click 1");
            X("key ctrl+a");
            X("type Prices");
            Key(Keys.Return);
            // Saved with the table designer open.
            SaveXml();
            Assert.Equal("Prices", Saved().SelectSingleNode("//lay[LayID='1']/EventID").InnerText);
        }

        [Fact]
        public void SubAndItsLayAddedFromTheStructureTree()
        {
            TreeView tree = MainForm.xmlStuctureTreeControl.XmlStructureTreeView;
            Tools.Tests.Dialogs.While(() => Menu(tree, n => ((CustomTreeNode)n).XmlTreeViewNode4Structure.XmlObject is WorkSpacePart, "添加Sub"), f =>
            {
                // Any other window (a message box) is closed, so the test goes on and fails.
                PropertyGrid grid = All(f).OfType<PropertyGrid>().SingleOrDefault();
                if (grid == null) return true;
                Sub sub = (Sub)grid.SelectedObject;
                sub.SubID = sub.SplitterWndID = "Extra";
                All(f).OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                return false;
            });
            Tools.Tests.Dialogs.While(() => Menu(tree, n => ((CustomTreeNode)n).XmlTreeViewNode4Structure.Tag is Sub && ((Sub)((CustomTreeNode)n).XmlTreeViewNode4Structure.Tag).SubID == "Extra", "添加Lay"), f =>
            {
                if (f.AcceptButton == null) return true;
                f.AcceptButton.PerformClick();
                return false;
            });
            Assert.Equal("0", Doc.SelectSingleNode("//sub[SubID='Extra']/lay/LayID").InnerText);
        }

        /// <summary>The control-panel designer opened from the structure tree, with the toolbox's text box dragged out on the board at each height.</summary>
        private DesignBoard Board(out ControlsEditorControl editor, params int[] heights)
        {
            Menu(Structure, Of(n => n.Tag is CustomEvent), "编辑控件面板");
            editor = Editor<ControlsEditorControl>();
            DesignBoard board = (DesignBoard)editor.Controls.Find("designBoard", true)[0];
            foreach (int y in heights)
            {
                Place(editor, board, "toolStripButton_TextBox", y);
            }
            return board;
        }

        /// <summary>The tool of the board's strip dragged out on the board at that height.</summary>
        private static void Place(ControlsEditorControl editor, DesignBoard board, string tool, int y)
        {
            Click(Item(editor, tool));
            X(At(board, new Point(40 + y, y)) + " mousedown 1");
            X(At(board, new Point(90 + y, y + 15)));
            X(At(board, new Point(140 + y, y + 30)) + " mouseup 1");
        }

        /// <summary>An item of the board's right-click menu.</summary>
        private static void BoardMenu(DesignBoard board, string name)
        {
            RightMenu(board, new Point(board.Width - 200, 10), board.ContextMenuStrip, name);
        }

        /// <summary>A click on the first text box selects it alone.</summary>
        private static DesignControl Select(DesignBoard board)
        {
            DesignControl first = board.DesignControls.Cast<DesignControl>().First(c => c is DesignTextBox);
            X(At(board, new Point(first.Location.X + 5, first.Location.Y + 5)) + " click 1");
            return first;
        }

        [Fact]
        public void SelectedTextBoxMovesWithTheArrowKeysAndIsSaved()
        {
            ControlsEditorControl editor;
            DesignBoard board = Board(out editor, 40);
            DesignControl box = board.DesignControls.Cast<DesignControl>().Single(c => c is DesignTextBox);
            Point at = box.Location;
            // A click on it, then the keys: three to the right, one down.
            X(At(board, new Point(at.X + 5, at.Y + 5)) + " click 1");
            foreach (Keys key in new[] { Keys.Right, Keys.Right, Keys.Right, Keys.Down })
            {
                Key(key);
            }
            Assert.Equal(new Point(at.X + 3, at.Y + 1), box.Location);
            // The designer's 保存 (its right-click menu), then the layout's.
            BoardMenu(board, "tsmiSave");
            SaveXml();
            XmlNode upleft = Saved().SelectSingleNode("//ControlEventList/Event/Condition[DisplayType='3']/Position/Upleft");
            Assert.Equal(new[] { (at.X + 3).ToString(), (at.Y + 1).ToString() }, new[] { upleft["X"].InnerText, upleft["Y"].InnerText });
        }

        [Fact]
        public void ControlPlacedOnTheBoardIsUndoneAndRedone()
        {
            ControlsEditorControl editor;
            DesignBoard board = Board(out editor, 40);
            // The text box comes with its label; undo takes both away, redo brings them back, and the layout keeps it.
            Func<string[]> placed = () => board.DesignControls.Cast<DesignControl>().Where(c => c.ControlState != ControlStates.Delete).Select(c => c.GetType().Name).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "DesignLabelRelation", "DesignTextBox" }, placed());
            Click(Item(editor, "undoToolStripButton"));
            Assert.Empty(placed());
            Click(Item(editor, "redoToolStripButton"));
            Assert.Equal(new[] { "DesignLabelRelation", "DesignTextBox" }, placed());
            BoardMenu(board, "tsmiSave");
            SaveXml();
            Assert.NotNull(Saved().SelectSingleNode("//ControlEventList/Event/Condition[DisplayType='3']"));
        }

        [Fact]
        public void TextBoxsLabelSavedFromTheBoardIsReadBackShown()
        {
            ControlsEditorControl editor;
            DesignBoard board = Board(out editor, 40);
            BoardMenu(board, "tsmiSave");
            SaveXml();
            // As the designer and the monitor read the layout again: a label without Visible is hidden.
            XmlNode label = Saved().SelectSingleNode("//ControlEventList/Event/Condition[DisplayType='3']/Label");
            Assert.True(new CommonProperty(label, new CustomTreeNode("Label")).Visible);
        }

        [Fact]
        public void CheckBoxAndRadioButtonPlacedOnTheBoardAreSaved()
        {
            ControlsEditorControl editor;
            DesignBoard board = Board(out editor);
            Place(editor, board, "toolStripButton_CheckBox", 40);
            Place(editor, board, "toolStripButton_RadioButton", 100);
            BoardMenu(board, "tsmiSave");
            SaveXml();
            foreach (string type in new[] { "4", "23" })
            {
                Assert.NotNull(Saved().SelectSingleNode("//ControlEventList/Event/Condition[DisplayType='" + type + "']/CheckBoxProperty"));
            }
        }

        [Fact]
        public void CopiedTextBoxIsPastedWithItsLabel()
        {
            ControlsEditorControl editor;
            DesignBoard board = Board(out editor, 40, 100);
            Select(board);
            BoardMenu(board, "toolStripCopy");
            BoardMenu(board, "toolStripPaste");
            Assert.Equal(3, board.DesignControls.Cast<DesignControl>().Count(c => c is DesignTextBox));
            Assert.Equal(3, board.DesignControls.Cast<DesignControl>().Count(c => c is DesignLabelRelation));
        }

        [Fact]
        public void XmlEditorsFontIsSavedInTheProgramsConfig()
        {
            // The program's config is the test runner's here; it is put back as it was.
            string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            byte[] before = File.ReadAllBytes(config);
            try
            {
                XmlEditorControl xml = Editor<XmlEditorControl>();
                // The set-font button; its font dialog closed (cancelled) keeps the font shown.
                Tools.Tests.Dialogs.While(() => typeof(XmlEditorControl).GetMethod("tsbSetFont_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(xml, new object[] { null, EventArgs.Empty }), f => true);
                Assert.Contains("XMLEditorFont", File.ReadAllText(config));
            }
            finally
            {
                File.WriteAllBytes(config, before);
            }
        }

        [Fact]
        public void BoldFontIsReadBackBold()
        {
            XmlNode node = XmlHandler.GetInstance4XML().GetCustomFontNode("Font", new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold), Color.Black);
            Assert.True(new CustomFont(node, new CustomTreeNode("Font")).Bold);
        }

        [Fact]
        public void StyleLockOnAConditionsLabelLeavesOtherPropertiesEditable()
        {
            EventCondition condition = new EventCondition();
            try
            {
                global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(condition, "Label", true);
                Assert.False(System.ComponentModel.TypeDescriptor.GetProperties(typeof(ControlEventButton))["ShapeImage"].IsReadOnly);
            }
            finally
            {
                global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(condition, "Label", false);
            }
        }

        /// <summary>A style of the layout (as 添加样式 adds one) while the test runs.</summary>
        private static void WithStyle(string name, string content, Action test)
        {
            Dictionary<string, ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.CustomerStyle> styles = XmlHandler.GetInstance4XML().StyleList;
            styles[name] = new ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.CustomerStyle { Name = name, Content = content };
            try
            {
                test();
            }
            finally
            {
                styles.Remove(name);
            }
        }

        [Fact]
        public void GroupBoxTakenOffItsStyleBeforeASaveKeepsWhatItShows()
        {
            WithStyle("Framed", "<Name>Orders</Name><Visible>1</Visible><CtrlEnable>1</CtrlEnable>", () =>
            {
                // Fresh from the toolbox: its Class set to the style, then cleared.
                DesignGroupBox box = new DesignGroupBox();
                box.Class_class = "Framed";
                box.Class_class = "";
                Assert.Equal(new object[] { "Orders", true, true }, new object[] { box.Name, box.Visible, box.CtrlEnable });
            });
        }

        [Fact]
        public void TextBoxTakenOffItsStyleBeforeASaveStaysVisible()
        {
            WithStyle("Shown", "<Visible>1</Visible>", () =>
            {
                DesignTextBox box = new DesignTextBox();
                box.Class_class = "Shown";
                box.Class_class = "";
                Assert.True(box.Visible);
            });
        }

        [Fact]
        public void PanelHiddenBeforeItsClassStaysHiddenWhenTheStyleSaysNothingOfIsShow()
        {
            WithStyle("Plain91", "<Name>Orders</Name>", () =>
            {
                XmlNode node = Doc.CreateElement("Event");
                node.InnerXml = "<IsShow>0</IsShow><Class>Plain91</Class>";
                CustomEvent panel = new CustomEvent(node, new CustomTreeNode("Event"), new CustomTreeNode("Event"));
                Assert.Equal(new object[] { "Orders", false, true }, new object[] { panel.Name, panel.IsShow, panel.ShowSelect });
            });
        }

        [Fact]
        public void ClassOfATextBoxAndAGroupBoxIsKeptWhenTheBoardSavesThem()
        {
            XmlNode text = Doc.CreateElement("Condition"), group = Doc.CreateElement("Condition");
            text.InnerXml = "<Name>Code</Name><DisplayType>3</DisplayType><class>Plain</class>";
            group.InnerXml = "<Name>Orders</Name><DisplayType>16</DisplayType><class>Plain</class>";
            new DesignTextBox(new EventCondition(text, new CustomTreeNode("Condition"))).WriteXmlNode();
            new DesignGroupBox(new EventCondition(group, new CustomTreeNode("Condition"))).WriteXmlNode();
            Assert.Equal(new[] { "Plain", "Plain" }, new[] { text["class"].InnerText, group["class"].InnerText });
        }

        [Fact]
        public void SubNamedLikeAnExistingOneKeepsItsDialogOpenForANewName()
        {
            TreeView tree = MainForm.xmlStuctureTreeControl.XmlStructureTreeView;
            List<string> names = new List<string>();
            Tools.Tests.Dialogs.While(() => Menu(tree, n => ((CustomTreeNode)n).XmlTreeViewNode4Structure.XmlObject is WorkSpacePart, "添加Sub"), f =>
            {
                PropertyGrid grid = All(f).OfType<PropertyGrid>().SingleOrDefault();
                if (grid == null) return true;
                // First the name of the sub the layout already has (its message box closed), then a new one.
                Sub sub = (Sub)grid.SelectedObject;
                names.Add(sub.SubID = sub.SplitterWndID = names.Count == 0 ? "Codes" : "Extra2");
                Tools.Tests.Dialogs.CloseAll(() => All(f).OfType<Button>().Single(b => b.Name == "btnOK").PerformClick());
                return false;
            });
            Assert.Equal(new[] { "Codes", "Extra2" }, names);
            Assert.NotNull(Doc.SelectSingleNode("//sub[SubID='Extra2']"));
        }

        [Fact]
        public void ChangeIntervalPickedFromTheActionListOpensItsIntervalMap()
        {
            Menu(Structure, Of(n => n.Text == "Graph"), "编辑图形");
            GraphEditorControl editor = Editor<GraphEditorControl>();
            ChartGraphObj chart = All(editor).OfType<ChartGraphObj>().Single();
            DesignView.Dialogs.GraphActionDialog dialog = new DesignView.Dialogs.GraphActionDialog { Cec = editor, CurLay = chart.DicStock.Values.First().Lay };
            dialog.InitInterface();
            List<string> opened = new List<string>();
            Tools.Tests.Dialogs.While(() => dialog.ShowDialog(), f =>
            {
                if (f != dialog) return true;
                // The list's item "ChangeInterval -  修改分析周期(系统保留)" picked, then 添加.
                ComboBox action = All(f).OfType<ComboBox>().Single(c => c.Name == "cboAction");
                action.SelectedItem = action.Items.Cast<string>().Single(i => i.StartsWith("ChangeInterval"));
                Tools.Tests.Dialogs.While(() => All(f).OfType<Button>().Single(b => b.Name == "btnAdd").PerformClick(), g =>
                {
                    opened.Add(g.GetType().Name);
                    return true;
                });
                return true;
            });
            Assert.Equal(new[] { "ChangeIntervalDialog" }, opened);
        }

        [Fact]
        public void SplitterPaneSplitAgainOnTheRightSharesItsWidth()
        {
            Menu(Structure, Of(n => n.Text == "SplitterWndFrames"), "编辑界面分割");
            SplitterEditorControl editor = Editor<SplitterEditorControl>();
            // Quotes split in the middle, then its left half (which keeps the name) split in its middle again.
            for (int i = 0; i < 2; i++)
            {
                Click(Item(editor, "addRightToolStripButton"));
                CustomPanel pane = All(editor).OfType<CustomPanel>().First(p => p.Name == "Quotes" && p.Visible && p.Controls.Count == 0);
                X(At(pane, new Point(pane.Width / 2, 10)) + " click 1");
            }
            Click(Item(editor, "saveToolStripButton"));
            // Its three panes' shares of the frame: a quarter, a quarter and the half on the right.
            Assert.Equal(new[] { 25, 25, 50 }, Doc.SelectNodes("//splitterWnd[@wndID='Quotes']/../splitterWnd").Cast<XmlNode>()
                .Select(n => int.Parse(n.Attributes["colWidth"].Value.TrimEnd('%'))).OrderBy(w => w).ToArray());
        }
    }

    /// <summary>
    /// Closes a modal window that nothing in the test answers (a message box, a fault's dialog) after 15 seconds, so no
    /// wait in a test blocks for good; the test then fails naming it.
    /// </summary>
    sealed class Watchdog : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 1000 };
        private readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        private readonly List<string> closed = new List<string>();

        public Watchdog()
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (!seen.ContainsKey(f))
                    {
                        seen[f] = DateTime.Now;
                    }
                    else if (DateTime.Now > seen[f].AddSeconds(15))
                    {
                        closed.Add(f.Text + ": " + Tools.Tests.Dialogs.Text(f));
                        f.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            Assert.Empty(closed);
        }
    }
}
