using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DesignView.CustomControls;
using StrategyStudio.MainForms;
using UserDesign.SMGui.Common;
using Xunit;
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
            File.Copy(Path.Combine(Application.StartupPath, "lua", "backtest", "ChooseStock.xml"), file);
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
            editor.GetToolStrips().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "addRightToolStripButton").PerformClick();
            // A click in the middle of the Quotes pane splits it there.
            CustomPanel pane = All(editor).OfType<CustomPanel>().First(p => p.Name == "Quotes");
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(pane, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pane.Width / 2, 10, 0) });
            editor.GetToolStrips().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "saveToolStripButton").PerformClick();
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
            editor.GetToolStrips().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "saveToolStripButton").PerformClick();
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
            // The grid's own edit: the new value into the object, then its PropertyValueChanged.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            Func<GridItem, IEnumerable<GridItem>> items = null;
            items = g => g.GridItems.Cast<GridItem>().SelectMany(c => new[] { c }.Concat(items(c)));
            GridItem eventId = items(root).First(g => g.Label == "EventID");
            eventId.PropertyDescriptor.SetValue(grid.SelectedObject, "Prices");
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(eventId, "Quotes") });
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
    }
}
