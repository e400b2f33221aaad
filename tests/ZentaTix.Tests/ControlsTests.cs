/*
 * Exercises the framework's list view, tree picker and grid cell painter inside real, running
 * forms. Each test builds a form and hands RunForm a step that acts once the message loop is live.
 * The step copies what it sees into locals, and the test asserts on them only after
 * Application.Run has returned. The list view tests bind DataTable views and sort through a
 * subclass that raises column clicks directly. The picker test walks a small state machine across
 * timer ticks, and the painter tests read single pixels from DrawToBitmap snapshots.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuameZo.Utility.DataComponent;
using Xunit;
using ZentaTix.Windows.Framework.Controls;
using ZentaTix.Windows.Framework.Controls.ListView;

// Windows Forms under Mono: one form at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZentaTix.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Shows the form and runs step on each tick of a timer until it returns true (or 10 s pass).
        /// </summary>
        private static void RunForm(Form form, Func<bool> step)
        {
            // Holds an exception thrown by the step so that it can be rethrown, wrapped, on the
            // test's own call path once the loop has ended.
            Exception error = null;
            // This is the Windows Forms timer, so each Tick and therefore each step runs on the UI
            // thread and may touch controls. At 100 ms, the 10 s deadline allows about 100 steps.
            var timer = new Timer { Interval = 100 };
            DateTime end = DateTime.Now.AddSeconds(10);
            timer.Tick += delegate
            {
                try
                {
                    // On the deadline the forms are closed without the step succeeding, so the
                    // test's captured values stay at their defaults and its assertions fail.
                    if (DateTime.Now > end)
                    {
                        // Also ends a drop-down left open.
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToArray()) open.Hide();
                        // Closing the form passed to Application.Run ends the message loop, and
                        // control then returns to RunForm.
                        form.Close();
                    }
                    else if (step()) form.Close();
                }
                catch (Exception e)
                {
                    error = e;
                    form.Close();
                }
            };
            // The timer starts only on Load, so the first step runs after the form and its
            // controls exist.
            form.Load += delegate { timer.Start(); };
            Application.Run(form);
            timer.Dispose();
            if (error != null) throw new Exception("step failed", error);
        }

        /// <summary>
        /// Exposes the protected OnColumnClick, so tests can sort by a header without real mouse
        /// input.
        /// </summary>
        private class ClickableListView : ZentaTixListView
        {
            public void ClickHeader(int column)
            {
                OnColumnClick(new ColumnClickEventArgs(column));
            }
        }

        /// <summary>
        /// Reads one column in the current display order; index 0 is the item's own text, and later
        /// indexes are its sub-items.
        /// </summary>
        private static string[] Column(System.Windows.Forms.ListView list, int column)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        [Fact]
        public void ListViewSortsItsColumnsByTheirDataType()
        {
            var table = new DataTable("Orders");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("beta", 10);
            table.Rows.Add("Alpha", 2);
            table.Rows.Add("gamma", 100);

            var list = new ClickableListView { Dock = DockStyle.Fill };
            list.HeaderColumn.Add("Name", "Name");
            list.HeaderColumn.Add("Qty", "Quantity");
            var form = new Form();
            form.Controls.Add(list);
            string[][] seen = new string[3][];
            RunForm(form, () =>
            {
                list.DataSource = table.DefaultView;
                // With Qty as int, ascending order is 2, 10, 100; a text comparison would give
                // "10", "100", "2".
                list.ClickHeader(1);
                seen[0] = Column(list, 1);
                // A second click on the same column is expected to reverse the order to
                // descending.
                list.ClickHeader(1);
                seen[1] = Column(list, 1);
                // Moving to another column is expected to start ascending again, rather than
                // carrying over the descending state.
                list.ClickHeader(0);
                seen[2] = Column(list, 0);
                return true;
            });

            Assert.Equal(new[] { "2", "10", "100" }, seen[0]);
            Assert.Equal(new[] { "100", "10", "2" }, seen[1]);
            Assert.Equal(new[] { "Alpha", "beta", "gamma" }, seen[2]);
        }

        /// <summary>
        /// ID is in the table but not in HeaderColumn, so it must not appear, and the shown columns
        /// follow the map's order.
        /// </summary>
        [Fact]
        public void ListViewShowsOnlyTheColumnsOfItsHeaderMap()
        {
            var table = new DataTable("Orders");
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add(7, "beta", 10);

            var list = new ClickableListView { Dock = DockStyle.Fill };
            list.HeaderColumn.Add("Name", "Name");
            list.HeaderColumn.Add("Qty", "Quantity");
            var form = new Form();
            form.Controls.Add(list);
            string[] seen = null;
            RunForm(form, () =>
            {
                list.DataSource = table.DefaultView;
                // SubItems includes the item text as its first entry, so this yields the row's
                // full visible contents.
                seen = list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
                return true;
            });

            Assert.Equal(new[] { "beta", "10" }, seen);
        }

        /// <summary>
        /// A minimal ITreeNode. Node exposes its text only through ToString, so the asserted labels
        /// show that the picker builds its labels from ToString.
        /// </summary>
        private class Node : ITreeNode
        {
            private readonly string text;
            public Node(string text, params Node[] children)
            {
                this.text = text;
                Children = new List<ITreeNode>(children);
            }
            public List<ITreeNode> Children { get; private set; }
            public override string ToString() { return text; }
        }

        /// <summary>
        /// Depth-first and lazy: each control is yielded before its descendants.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c)) yield return d;
            }
        }

        [Fact]
        public void TreeViewPickerDropsDownTheTreeAndTakesTheChosenNode()
        {
            var b = new Node("b");
            var picker = new TreeViewPicker { Dock = DockStyle.Fill };
            picker.Nodes.Add(new Node("root", new Node("a"), b));
            var form = new Form();
            form.Controls.Add(picker);
            string[] shown = null;
            // 0 means the drop-down is not yet opened, 1 means the click is posted and the test
            // waits for the tree, and 2 means a node was chosen and the test waits for the
            // drop-down to close.
            int state = 0;
            RunForm(form, () =>
            {
                if (state == 0)
                {
                    // The drop-down button of the grid's row.
                    Button arrow = AllControls(picker).OfType<Button>().First(c => c.Visible);
                    // The state is set before posting, so the next tick looks for the tree instead
                    // of clicking again.
                    state = 1;
                    // Clicked from the message loop, not inside this tick, so the timer keeps
                    // ticking while the drop-down runs.
                    form.BeginInvoke((Action)arrow.PerformClick);
                    return false;
                }
                // Searches every open form, not only this one, to find the visible tree of the
                // opened drop-down.
                TreeView tree = Application.OpenForms.Cast<Form>().SelectMany(AllControls).OfType<TreeView>().FirstOrDefault(t => t.Visible);
                // Without a visible tree, state 1 keeps waiting for the drop-down to appear, while
                // state 2 means it has closed and the test can finish.
                if (tree == null) return state == 2;
                // Flattens only the roots and their direct children, which is enough for root, a
                // and b.
                shown = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Select(n => n.Text).ToArray();
                // The second child of "root", which is the node built from b.
                TreeNode nodeB = tree.Nodes[0].Nodes[1];
                tree.SelectedNode = nodeB;
                // OnNodeMouseDoubleClick is protected, so it is called through reflection to
                // simulate a left double click (clicks = 2) on nodeB.
                typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(nodeB, MouseButtons.Left, 2, 0, 0) });
                state = 2;
                return false;
            });

            Assert.Equal(new[] { "root", "a", "b" }, shown);
            // Assert.Same requires the picker to hold the very Node instance, not a copy or its
            // text.
            Assert.Same(b, picker.Value);
        }

        [Fact]
        public void CellPainterPaintsHeaderAndContentCells()
        {
            var grid = new DataGridView { Dock = DockStyle.Fill, RowHeadersVisible = false };
            grid.Columns.Add("Name", "Name");
            grid.Rows.Add("x");
            var form = new Form();
            form.Controls.Add(grid);
            var painter = new DataGridViewCellPainter(new Container()) { BackColor = Color.Red };
            Color header = Color.Empty, content = Color.Empty, plainContent = Color.Empty;
            RunForm(form, () =>
            {
                painter.TargetControl = grid;
                // Row index -1 addresses the column header cell. The 5-pixel offset samples inside
                // the cell, away from its border.
                Point inHeader = grid.GetCellDisplayRectangle(0, -1, false).Location + new Size(5, 5);
                Point inContent = grid.GetCellDisplayRectangle(0, 0, false).Location + new Size(5, 5);
                using (var bmp = new Bitmap(grid.Width, grid.Height))
                {
                    // The first snapshot uses the painter's default settings: the header is
                    // expected red and the content cell not.
                    grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, grid.Size));
                    header = bmp.GetPixel(inHeader.X, inHeader.Y);
                    plainContent = bmp.GetPixel(inContent.X, inContent.Y);
                    // Enabling content painting between two draws into the same bitmap shows the
                    // effect of this single property change.
                    painter.DrawContentCell = true;
                    grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, grid.Size));
                    content = bmp.GetPixel(inContent.X, inContent.Y);
                }
                return true;
            });

            // Colors are compared with ToArgb because Color equality also compares names, and a
            // pixel read from a bitmap is never the named Color.Red.
            Assert.Equal(Color.Red.ToArgb(), header.ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), plainContent.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), content.ToArgb());
        }

        [Fact]
        public void CellPainterMadeWithoutAContainerPaintsTheHeader()
        {
            var grid = new DataGridView { Dock = DockStyle.Fill };
            grid.Columns.Add("Name", "Name");
            var form = new Form();
            form.Controls.Add(grid);
            // Uses the parameterless constructor, unlike the previous test's container-taking one,
            // and only the header is sampled.
            var painter = new DataGridViewCellPainter { BackColor = Color.Red };
            Color header = Color.Empty;
            RunForm(form, () =>
            {
                painter.TargetControl = grid;
                Point inHeader = grid.GetCellDisplayRectangle(0, -1, false).Location + new Size(5, 5);
                using (var bmp = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, grid.Size));
                    header = bmp.GetPixel(inHeader.X, inHeader.Y);
                }
                return true;
            });

            Assert.Equal(Color.Red.ToArgb(), header.ToArgb());
        }

        [Fact]
        public void ListViewChecksFollowTheirRowsWhateverTheOrder()
        {
            var table = new DataTable("Orders");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Sel", typeof(int));
            table.Rows.Add("a", 1);
            table.Rows.Add("b", 0);
            table.Rows.Add("c", 0);

            var list = new ClickableListView { Dock = DockStyle.Fill, CheckBoxes = true, CheckBoxColumn = "Sel" };
            list.HeaderColumn.Add("Name", "Name");
            list.HeaderColumn.Add("Sel", "Sel");
            var form = new Form();
            form.Controls.Add(list);
            string[] checkedOnLoad = null;
            RunForm(form, () =>
            {
                // A view sorted otherwise than the table: its checks still go to their rows' items.
                list.DataSource = new DataView(table, "", "Name DESC", DataViewRowState.CurrentRows);
                checkedOnLoad = list.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.Text).ToArray();

                // Sorted by a header click, the user's checks are written back to their own rows.
                list.DataSource = table.DefaultView;
                // Two clicks on Name leave the list in descending order, as the sorting test
                // establishes, so the display order differs from the table order.
                list.ClickHeader(0);
                list.ClickHeader(0);
                // Checks only "c", which both clears a's existing check and sets a new one.
                foreach (ListViewItem item in list.Items) item.Checked = item.Text == "c";
                DataView unused = list.DataSource;
                return true;
            });

            Assert.Equal(new[] { "a" }, checkedOnLoad);
            // In table order a, b, c, Sel must become 0, 0, 1: both the cleared and the new check
            // reach their own rows despite the reversed display.
            Assert.Equal(new[] { 0, 0, 1 }, table.Rows.Cast<DataRow>().Select(r => (int)r["Sel"]).ToArray());
        }
    }
}
