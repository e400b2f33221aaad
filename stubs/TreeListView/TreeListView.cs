// Stand-in for the TreeListView control (a list view whose rows form a tree, in namespace
// System.Windows.Forms), which cannot be had here. It is a ListView in details view that shows
// the root items and the children of expanded items, indented; double-clicking a row with
// children expands or collapses it, and a click on a cell of the selected row edits that cell's
// text after BeforeLabelEdit, reporting it through AfterLabelEdit.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public delegate void TreeListViewBeforeLabelEditEventHandler(object sender, TreeListViewBeforeLabelEditEventArgs e);

    public delegate void TreeListViewLabelEditEventHandler(object sender, TreeListViewLabelEditEventArgs e);

    public class TreeListViewBeforeLabelEditEventArgs : CancelEventArgs
    {
        public TreeListViewBeforeLabelEditEventArgs(TreeListViewItem item, int columnIndex)
        {
            Item = item;
            ColumnIndex = columnIndex;
        }

        public TreeListViewItem Item { get; private set; }

        public int ColumnIndex { get; private set; }
    }

    public class TreeListViewLabelEditEventArgs : CancelEventArgs
    {
        public TreeListViewLabelEditEventArgs(TreeListViewItem item, int columnIndex, string label)
        {
            Item = item;
            ColumnIndex = columnIndex;
            Label = label;
        }

        public TreeListViewItem Item { get; private set; }

        public int ColumnIndex { get; private set; }

        public string Label { get; private set; }
    }

    /// <summary>
    /// A row: its own cells (SubItems) and its child rows (Items).
    /// </summary>
    public class TreeListViewItem : ListViewItem
    {
        public TreeListViewItem(string text, int imageIndex)
            : base(text, imageIndex)
        {
            Items = new TreeListViewItemCollection(null, this);
        }

        public TreeListViewItemCollection Items { get; private set; }

        public new TreeListViewItem Parent { get; internal set; }

        internal TreeListView RootView { get; set; }

        public new TreeListView ListView
        {
            get { return Parent != null ? Parent.ListView : RootView; }
        }

        public bool IsExpanded { get; private set; }

        /// <summary>
        /// Texts of this row and its parents, joined with '\'.
        /// </summary>
        public string FullPath
        {
            get { return Parent == null ? Text : Parent.FullPath + "\\" + Text; }
        }

        public void Expand()
        {
            IsExpanded = true;
            if (ListView != null) ListView.Rebuild();
        }

        public void Collapse()
        {
            IsExpanded = false;
            if (ListView != null) ListView.Rebuild();
        }
    }

    public class TreeListViewItemCollection : IEnumerable<TreeListViewItem>
    {
        private readonly List<TreeListViewItem> items = new List<TreeListViewItem>();
        private readonly TreeListViewItem parent;

        internal TreeListViewItemCollection(TreeListView owner, TreeListViewItem parent)
        {
            this.owner = owner;
            this.parent = parent;
        }

        private readonly TreeListView owner;

        private TreeListView View
        {
            get { return parent != null ? parent.ListView : owner; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public TreeListViewItem this[int index]
        {
            get { return items[index]; }
        }

        public TreeListViewItem Add(string text, int imageIndex)
        {
            return Add(new TreeListViewItem(text, imageIndex));
        }

        public TreeListViewItem Add(TreeListViewItem item)
        {
            item.Parent = parent;
            item.RootView = owner;
            items.Add(item);
            if (View != null) View.Rebuild();
            return item;
        }

        public void Remove(TreeListViewItem item)
        {
            items.Remove(item);
            if (View != null) View.Rebuild();
        }

        public void Clear()
        {
            items.Clear();
            if (View != null) View.Rebuild();
        }

        public IEnumerator<TreeListViewItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        internal void Sort(IComparer<TreeListViewItem> comparer)
        {
            items.Sort(comparer);
            foreach (TreeListViewItem item in items) item.Items.Sort(comparer);
        }

        /// <summary>
        /// Orders sibling rows by the text of one column.
        /// </summary>
        public class TreeListViewItemCollectionComparer : IComparer<TreeListViewItem>
        {
            public int Column { get; set; }

            public SortOrder SortOrder { get; set; }

            public int Compare(TreeListViewItem x, TreeListViewItem y)
            {
                if (SortOrder == SortOrder.None) return 0;
                string a = Column < x.SubItems.Count ? x.SubItems[Column].Text : string.Empty;
                string b = Column < y.SubItems.Count ? y.SubItems[Column].Text : string.Empty;
                int result = string.Compare(a, b, StringComparison.CurrentCulture);
                return SortOrder == SortOrder.Descending ? -result : result;
            }
        }
    }

    public class SelectedTreeListViewItemCollection : IEnumerable<TreeListViewItem>
    {
        private readonly List<TreeListViewItem> items = new List<TreeListViewItem>();

        internal SelectedTreeListViewItemCollection(ListView.SelectedListViewItemCollection selected)
        {
            foreach (ListViewItem item in selected) items.Add((TreeListViewItem)item);
        }

        public int Count
        {
            get { return items.Count; }
        }

        public TreeListViewItem this[int index]
        {
            get { return items[index]; }
        }

        public IEnumerator<TreeListViewItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class TreeListView : ListView
    {
        private readonly TextBox editBox = new TextBox();
        private TreeListViewItem editingItem;
        private int editingColumn;

        public event TreeListViewBeforeLabelEditEventHandler BeforeLabelEdit;
        public event TreeListViewLabelEditEventHandler AfterLabelEdit;

        public TreeListView()
        {
            View = View.Details;
            FullRowSelect = true;
            Items = new TreeListViewItemCollection(this, null);
            editBox.Visible = false;
            editBox.BorderStyle = BorderStyle.FixedSingle;
            editBox.KeyDown += editBox_KeyDown;
            editBox.Leave += delegate { EndEdit(true); };
            Controls.Add(editBox);
        }

        public new TreeListViewItemCollection Items { get; private set; }

        public new SelectedTreeListViewItemCollection SelectedItems
        {
            get { return new SelectedTreeListViewItemCollection(base.SelectedItems); }
        }

        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer { get; set; }

        public new bool LabelEdit { get; set; }

        /// <summary>
        /// Shows the root rows and, under each expanded row, its children.
        /// </summary>
        internal void Rebuild()
        {
            if (Comparer != null) Items.Sort(Comparer);
            BeginUpdate();
            base.Items.Clear();
            foreach (TreeListViewItem item in Items) AddVisible(item, 0);
            EndUpdate();
        }

        private void AddVisible(TreeListViewItem item, int level)
        {
            item.IndentCount = level;
            base.Items.Add(item);
            if (!item.IsExpanded) return;
            foreach (TreeListViewItem child in item.Items) AddVisible(child, level + 1);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (base.SelectedItems.Count == 0) return;
            TreeListViewItem item = (TreeListViewItem)base.SelectedItems[0];
            if (item.Items.Count == 0) return;
            if (item.IsExpanded) item.Collapse(); else item.Expand();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            TreeListViewItem wasSelected = base.SelectedItems.Count == 1 ? (TreeListViewItem)base.SelectedItems[0] : null;
            base.OnMouseUp(e);
            if (!LabelEdit || e.Button != MouseButtons.Left || e.Clicks > 1) return;
            ListViewHitTestInfo hit = HitTest(e.Location);
            if (hit.Item == null || hit.Item != wasSelected || hit.SubItem == null) return;
            BeginEdit((TreeListViewItem)hit.Item, hit.Item.SubItems.IndexOf(hit.SubItem));
        }

        private void BeginEdit(TreeListViewItem item, int column)
        {
            TreeListViewBeforeLabelEditEventArgs args = new TreeListViewBeforeLabelEditEventArgs(item, column);
            if (BeforeLabelEdit != null) BeforeLabelEdit(this, args);
            if (args.Cancel) return;
            editingItem = item;
            editingColumn = column;
            editBox.Bounds = item.SubItems[column].Bounds;
            editBox.Text = item.SubItems[column].Text;
            editBox.Visible = true;
            editBox.Focus();
            editBox.SelectAll();
        }

        private void editBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) EndEdit(true);
            else if (e.KeyCode == Keys.Escape) EndEdit(false);
        }

        private void EndEdit(bool accept)
        {
            TreeListViewItem item = editingItem;
            if (item == null) return;
            editingItem = null;
            editBox.Visible = false;
            if (!accept) return;
            TreeListViewLabelEditEventArgs args = new TreeListViewLabelEditEventArgs(item, editingColumn, editBox.Text);
            if (AfterLabelEdit != null) AfterLabelEdit(this, args);
            if (!args.Cancel) item.SubItems[editingColumn].Text = editBox.Text;
        }
    }
}
