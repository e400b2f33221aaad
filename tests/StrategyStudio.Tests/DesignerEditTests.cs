using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// <summary>The layout designers the Studio opens from its XML tree, on a copy of the shipped stock-chooser layout.</summary>
    public class DesignerEditTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
        private readonly MainForm main;

        public DesignerEditTests()
        {
            // With a third sub holding a tree of the quotes' codes.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(Application.StartupPath, "lua", "backtest", "ChooseStock.xml"))
                .Replace("rowCount=\"2\"", "rowCount=\"3\"").Replace("</splitterWndFrames>", "<splitterWnd wndID=\"Codes\" rowIndex=\"2\" colIndex=\"0\" rowHeight=\"20\" colWidth=\"100\" /></splitterWndFrames>").Replace("  </workSpace>",
                "<sub><SplitterWndID>Codes</SplitterWndID><SubID>Codes</SubID><lay><LayID>3</LayID><LayName>Codes</LayName><GraphOrTable>8</GraphOrTable>"
                + "<Tree><Name>CodeTree</Name><TreeField><Name>Code</Name><IsNodeField>1</IsNodeField></TreeField></Tree></lay></sub></workSpace>"));
            main = StudioEditorTests.Start();
            main.OpenNewXMLFile(file, false);
            Application.DoEvents();
        }

        public void Dispose()
        {
            main.Dispose();
            File.Delete(file);
        }

        private static XmlDocument Doc
        {
            get { return XmlHandler.GetInstance4XML().XmlDoc; }
        }

        private static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        /// <summary>A right click on the XML tree's node (as the user opens its menu), then a click on the item the menu shows.</summary>
        private static void Menu(TreeView tree, Func<TreeNode, bool> node, string item)
        {
            TreeNode target = All(tree.Nodes).First(node);
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(target, MouseButtons.Right, 1, 0, 0) });
            ToolStripItem menuItem = target.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == item);
            Assert.True(menuItem.Available, item);
            menuItem.PerformClick();
            Application.DoEvents();
        }

        private T Editor<T>() where T : Control
        {
            return main.tabControl.TabPages.Cast<Crownwood.DotNetMagic.Controls.TabPage>().Select(p => p.Control).OfType<T>().Single();
        }

        [Fact]
        public void SplitterGetsAPaneOnTheRightAndIsSaved()
        {
            Menu(XmlTreeViewControl.TheInstance.XmlTreeView, n => n.Text == "SplitterWndFrames", "编辑界面分割");
            SplitterEditorControl editor = Editor<SplitterEditorControl>();
            Item(editor, "addRightToolStripButton").PerformClick();
            // A click in the middle of the Quotes pane splits it there.
            CustomPanel pane = All(editor).OfType<CustomPanel>().First(p => p.Name == "Quotes");
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(pane, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pane.Width / 2, 10, 0) });
            Item(editor, "saveToolStripButton").PerformClick();
            // The Quotes pane now shares its place with a new pane on its right.
            Assert.Equal("2", Doc.SelectSingleNode("//splitterWnd[@wndID='Quotes']/..").Attributes["colCount"].Value);
        }

        [Fact]
        public void TableColumnWidenedInTheTableEditorIsSaved()
        {
            Menu(XmlTreeViewControl.TheInstance.XmlTreeView, n => n.Text == "Table", "编辑表格");
            TableEditorControl editor = Editor<TableEditorControl>();
            // The Code column dragged to 123 pixels wide, then saved.
            All(editor).OfType<CustomerDataGridView>().Single().Columns[0].Width = 123;
            Item(editor, "saveToolStripButton").PerformClick();
            Assert.Equal("123", Doc.SelectSingleNode("//Table/HeadName[Field='Code']/ColumnWidth").InnerText);
        }

        [Fact]
        public void GraphGetsALayerFromTheGraphEditor()
        {
            Menu(XmlTreeViewControl.TheInstance.XmlTreeView, n => n.Text == "Graph", "编辑图形");
            GraphEditorControl editor = Editor<GraphEditorControl>();
            ((ToolStripMenuItem)editor.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Name == "tsmiLay")).DropDownItems["tsmiAddLay"].PerformClick();
            Assert.Equal(2, Doc.SelectNodes("//sub[SubID='Chart']/lay").Count);
        }

        /// <summary>The property grid's own edit: the new value into the shown object, then its PropertyValueChanged.</summary>
        private static void Edit(string property, object value, object old)
        {
            PropertyGrid grid = MainForm.propertyGridControl.propertyGrid;
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            Func<GridItem, IEnumerable<GridItem>> items = null;
            items = g => g.GridItems.Cast<GridItem>().SelectMany(c => new[] { c }.Concat(items(c)));
            GridItem item = items(root).First(g => g.Label == property);
            item.PropertyDescriptor.SetValue(grid.SelectedObject, value);
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(item, old) });
        }

        [Fact]
        public void TreeNodeFilterSetInTheTreeEditorIsSaved()
        {
            Menu(XmlTreeViewControl.TheInstance.XmlTreeView, n => n.Tag is CustomTree, "编辑树控件");
            TreeEditorControl editor = Editor<TreeEditorControl>();
            // Its tab comes in front: the tree shows in the property grid.
            editor.OnActive();
            Edit("NodeFilter", "Code<>''", "");
            Item(editor, "saveToolStripButton").PerformClick();
            Assert.Equal("Code<>''", Doc.SelectSingleNode("//Tree/NodeFilter").InnerText);
        }

        [Fact]
        public void LayPropertyEditedInThePropertyGridIsUndone()
        {
            TreeView tree = XmlTreeViewControl.TheInstance.XmlTreeView;
            TreeNode node = All(tree.Nodes).First(n => n.Tag is Lay && ((Lay)n.Tag).LayID == 1);
            // A left click on the lay's node shows it in the property grid.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
            PropertyGrid grid = MainForm.propertyGridControl.propertyGrid;
            Assert.Same(node.Tag, grid.SelectedObject);
            Edit("EventID", "Prices", "Quotes");
            Func<string> written = () => Doc.SelectSingleNode("//lay[LayID='1']/EventID").InnerText;
            Assert.Equal("Prices", written());
            MainForm.xmlTreeViewControl.OnUndo();
            Assert.Equal("Quotes", written());
            Assert.Equal("Quotes", ((Lay)node.Tag).EventID);
        }

        [Fact]
        public void SubAndItsLayAddedFromTheStructureTree()
        {
            TreeView tree = MainForm.xmlStuctureTreeControl.XmlStructureTreeView;
            Tools.Tests.Dialogs.While(() => Menu(tree, n => ((CustomTreeNode)n).XmlTreeViewNode4Structure.XmlObject is WorkSpacePart, "添加Sub"), f =>
            {
                Sub sub = (Sub)All(f).OfType<PropertyGrid>().Single().SelectedObject;
                sub.SubID = sub.SplitterWndID = "Extra";
                All(f).OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                return false;
            });
            Tools.Tests.Dialogs.While(() => Menu(tree, n => ((CustomTreeNode)n).XmlTreeViewNode4Structure.Tag is Sub && ((Sub)((CustomTreeNode)n).XmlTreeViewNode4Structure.Tag).SubID == "Extra", "添加Lay"), f =>
            {
                f.AcceptButton.PerformClick();
                return false;
            });
            Assert.Equal("0", Doc.SelectSingleNode("//sub[SubID='Extra']/lay/LayID").InnerText);
        }

        /// <summary>A control-panel designer in a window of its own (as StudioDesignTests places a control) with two text boxes and their labels, dragged from the toolbox.</summary>
        private static DesignBoard Board(Form host, out ControlsEditorControl editor)
        {
            editor = new ControlsEditorControl { Dock = DockStyle.Fill };
            host.Controls.Add(editor);
            host.Controls.AddRange(editor.GetToolStrips().ToArray());
            host.Show();
            editor.LoadData(new CustomEvent(), ControlPanelType.ControlEventPanel);
            DesignBoard board = (DesignBoard)editor.Controls.Find("designBoard", true)[0];
            foreach (int y in new[] { 40, 100 })
            {
                ToolStripItem textBox = Item(editor, "toolStripButton_TextBox");
                Raise(textBox.Owner, "OnItemClicked", new ToolStripItemClickedEventArgs(textBox));
                Raise(board, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 40 + y, y, 0));
                Raise(board, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 140 + y, y + 30, 0));
                board.Refresh();
                Raise(board, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 140 + y, y + 30, 0));
            }
            return board;
        }

        private static void Raise(object target, string method, EventArgs e)
        {
            Type type = target is ToolStrip ? typeof(ToolStrip) : typeof(Control);
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
        }

        /// <summary>An item of the editor's tool strips, which the main window shows in its tool bar.</summary>
        private static ToolStripItem Item(BaseControl editor, string name)
        {
            return editor.GetToolStrips().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        /// <summary>An item of the board's right-click menu.</summary>
        private static void BoardMenu(DesignBoard board, string name)
        {
            Raise(board.ContextMenuStrip, "OnItemClicked", new ToolStripItemClickedEventArgs(board.ContextMenuStrip.Items[name]));
        }

        /// <summary>A click on the first text box selects it alone.</summary>
        private static DesignControl Select(DesignBoard board)
        {
            DesignControl first = board.DesignControls.Cast<DesignControl>().First(c => c is DesignTextBox);
            Raise(board, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, first.Location.X + 5, first.Location.Y + 5, 0));
            Raise(board, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, first.Location.X + 5, first.Location.Y + 5, 0));
            return first;
        }

        private static string[] Xs(DesignBoard board)
        {
            return board.DesignControls.Cast<DesignControl>().Where(c => c.ControlState != ControlStates.Delete).Select(c => c.GetType().Name + "@" + c.Location.X).ToArray();
        }

        [Fact]
        public void SelectedTextBoxMovesWithTheArrowKeyAndUndoMovesItBack()
        {
            ControlsEditorControl editor;
            using (Form host = new Form { Width = 600, Height = 500 })
            {
                DesignBoard board = Board(host, out editor);
                DesignControl first = Select(board);
                int x = first.Location.X;
                Raise(board, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Right));
                Assert.Equal(x + 1, first.Location.X);
                Item(editor, "undoToolStripButton").PerformClick();
                Assert.Equal(x, first.Location.X);
            }
        }

        [Fact]
        public void SelectedControlsAlignLeftAndUndoPutsThemBack()
        {
            ControlsEditorControl editor;
            using (Form host = new Form { Width = 600, Height = 500 })
            {
                DesignBoard board = Board(host, out editor);
                string[] before = Xs(board);
                BoardMenu(board, "toolStripSelectAll");
                ToolStripItem align = Item(editor, "toolStripButton_AlignLefts");
                Raise(align.Owner, "OnItemClicked", new ToolStripItemClickedEventArgs(align));
                Assert.Single(board.DesignControls.Cast<DesignControl>().Select(c => c.Location.X).Distinct());
                Item(editor, "undoToolStripButton").PerformClick();
                Assert.Equal(before, Xs(board));
            }
        }

        [Fact]
        public void CopiedTextBoxIsPastedWithItsLabel()
        {
            ControlsEditorControl editor;
            using (Form host = new Form { Width = 600, Height = 500 })
            {
                DesignBoard board = Board(host, out editor);
                Select(board);
                BoardMenu(board, "toolStripCopy");
                BoardMenu(board, "toolStripPaste");
                Assert.Equal(3, board.DesignControls.Cast<DesignControl>().Count(c => c is DesignTextBox));
                Assert.Equal(3, board.DesignControls.Cast<DesignControl>().Count(c => c is DesignLabelRelation));
            }
        }
    }
}
