// Stand-in for Crownwood.DotNetMagic: the tree control, its nodes and node collections, written
// from this project's callers on the Windows Forms TreeView. Colour and box-drawing settings are
// kept as given; the tree draws the Windows Forms way.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public enum TreeControlStyles { Default, Lines, Lines1, Lines2, StandardThemed, Stylized }

    public enum SelectMode { Single, Multiple, Node, ClickRow }

    public enum TreeBorderStyle { None, FixedSingle }

    public enum LineBoxVisibility { Everywhere }

    public enum NodeExpandCollapseBoxShape { Square, Circle }

    public enum DrawStyle { Plus, Themed, Gradient }

    public enum GroupColoring { ControlProperties, DarkColor }

    public class NodeEventArgs : EventArgs
    {
        internal NodeEventArgs(Node node) { Node = node; }
        public Node Node { get; private set; }
    }

    public class CancelNodeEventArgs : CancelEventArgs
    {
        internal CancelNodeEventArgs(Node node) { Node = node; }
        public Node Node { get; private set; }
    }

    public class LabelEditEventArgs : CancelEventArgs
    {
        internal LabelEditEventArgs(Node node, string label) { Node = node; Label = label; }
        public Node Node { get; private set; }
        public string Label { get; set; }
    }

    public class StartDragEventArgs : CancelNodeEventArgs
    {
        internal StartDragEventArgs(Node node) : base(node) { }
    }

    public delegate void NodeEventHandler(TreeControl tc, NodeEventArgs e);

    public delegate void CancelNodeEventHandler(TreeControl tc, CancelNodeEventArgs e);

    public delegate void LabelEditEventHandler(TreeControl tc, LabelEditEventArgs e);

    public delegate void StartDragEventHandler(TreeControl tc, StartDragEventArgs e);

    public class Node : TreeNode
    {
        public Node() { Nodes = new NodeCollection(base.Nodes); }

        public Node(string text) : this() { Text = text; }

        public new NodeCollection Nodes { get; private set; }
        public new Node Parent { get { return base.Parent as Node; } }
        public string Key { get; set; }
        /// <summary>
        /// Image and SelectedImage are only stored, because the Windows Forms tree view draws node
        /// pictures only through its image list. So this stub shows no picture beside a node,
        /// unlike the library's node, which draws these images.
        /// </summary>
        public Image Image { get; set; }
        public Image SelectedImage { get; set; }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        /// <summary>Hiding a node takes it out of the tree view; it stays in its collection, and showing puts it back in its place.</summary>
        public bool Visible
        {
            get { return !hidden; }
            set
            {
                if (value == Visible) return;
                hidden = !value;
                if (Owner == null) return;
                if (hidden) base.Remove();
                else Owner.Show(this);
            }
        }
        private bool hidden;
        internal NodeCollection Owner;

        public new void Remove()
        {
            if (Owner != null) Owner.Remove(this);
            else base.Remove();
        }

        /// <summary>The texts from the root down to this node, joined by the tree's separator.</summary>
        public new string FullPath
        {
            get
            {
                string separator = TreeView != null ? TreeView.PathSeparator : "\\";
                return Parent != null ? Parent.FullPath + separator + Text : Text;
            }
        }

        public void CollapseAll() { Collapse(false); }

        public void Select()
        {
            if (TreeView != null) TreeView.SelectedNode = this;
        }
    }

    /// <summary>The child nodes of a tree or node. One made with new stands alone until replaced.</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        private readonly TreeNodeCollection nodes;

        public NodeCollection() : this(new TreeNode().Nodes) { }

        internal NodeCollection(TreeNodeCollection nodes) { this.nodes = nodes; }

        /// <summary>All nodes, hidden ones among them, in their order; the tree view holds the shown ones.</summary>
        private readonly List<Node> all = new List<Node>();

        public object SyncRoot { get { return nodes; } }
        public int Count { get { return all.Count; } }
        public Node this[int index] { get { return all[index]; } }

        public Node Add(Node node)
        {
            if (node.Owner != null) node.Owner.Remove(node);
            all.Add(node);
            node.Owner = this;
            if (node.Visible) nodes.Add(node);
            return node;
        }

        public void Remove(Node node)
        {
            if (all.Remove(node)) node.Owner = null;
            nodes.Remove(node);
        }

        public void Clear()
        {
            foreach (Node node in all) node.Owner = null;
            all.Clear();
            nodes.Clear();
        }

        internal void Show(Node node)
        {
            int index = 0;
            foreach (Node other in all)
            {
                if (other == node) break;
                if (other.Visible) index++;
            }
            nodes.Insert(index, node);
        }

        public IEnumerator<Node> GetEnumerator()
        {
            return all.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TreeControl : TreeView
    {
        public TreeControl()
        {
            Nodes = new NodeCollection(base.Nodes);
            HideSelection = false;
        }

        public new NodeCollection Nodes { get; private set; }

        public new Node SelectedNode
        {
            get { return base.SelectedNode as Node; }
            set { base.SelectedNode = value; }
        }

        /// <summary>The menu shown when a node is right-clicked.</summary>
        public ContextMenuStrip ContextMenuNode { get; set; }

        public Node FocusNode
        {
            get { return SelectedNode; }
            set { SelectedNode = value; }
        }

        /// <summary>
        /// SelectMode is only stored, and the Windows Forms tree view keeps a single selected node.
        /// So Multiple still gives one selection in this stub, unlike the library, which can select
        /// several nodes at once.
        /// </summary>
        public SelectMode SelectMode { get; set; }
        public bool AutoEdit { get; set; }

        public new TreeBorderStyle BorderStyle
        {
            get { return (TreeBorderStyle)(int)base.BorderStyle; }
            set { base.BorderStyle = (System.Windows.Forms.BorderStyle)(int)value; }
        }

        /// <summary>The style is kept; the tree draws the Windows Forms way.</summary>
        public void SetTreeControlStyle(TreeControlStyles style) { treeStyle = style; }
        private TreeControlStyles treeStyle;

        /// <summary>Lines and boxes everywhere, root included.</summary>
        public LineBoxVisibility LineVisibility
        {
            get { return LineBoxVisibility.Everywhere; }
            set { ShowLines = ShowPlusMinus = ShowRootLines = true; }
        }

        public NodeExpandCollapseBoxShape NodeExpandCollapseBoxShape { get; set; }
        public DrawStyle BoxDrawStyle { get; set; }
        public Color BoxInsideColor { get; set; }
        public Color BoxSignColor { get; set; }
        public Color BorderColor { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotForeColor { get; set; }
        public Color SelectedBackColor { get; set; }
        public Color SelectedNoFocusBackColor { get; set; }
        public Image SelectedNodeBackgroundImage { get; set; }
        public bool DrawSelectedNodeBackgroundImage { get; set; }
        public GroupColoring GroupColoring { get; set; }
        public Color GroupBackColor { get; set; }
        public Color GroupForeColor { get; set; }
        public Color GroupHotForeColor { get; set; }
        public Color GroupSelectedForeColor { get; set; }
        public Color GroupSelectedBackColor { get; set; }
        public Color GroupSelectedNoFocusBackColor { get; set; }
        public Color GroupArrowColor { get; set; }
        public bool GroupGradientBack { get; set; }
        public int GroupImageBoxWidth { get; set; }
        public bool GroupNodesSelectable { get; set; }

        public new Node GetNodeAt(int x, int y) { return base.GetNodeAt(x, y) as Node; }

        public Node GetNodeFromKey(string key) { return Find(Nodes, key); }

        private static Node Find(NodeCollection nodes, string key)
        {
            foreach (Node node in nodes)
            {
                Node found = node.Key == key ? node : Find(node.Nodes, key);
                if (found != null) return found;
            }
            return null;
        }

        public void ClearSelection() { SelectedNode = null; }

        public new event NodeEventHandler AfterSelect;
        public new event NodeEventHandler AfterExpand;
        public new event CancelNodeEventHandler BeforeExpand;
        public new event LabelEditEventHandler AfterLabelEdit;
        public event StartDragEventHandler NodeDrag;

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterSelect != null) AfterSelect(this, new NodeEventArgs(e.Node as Node));
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(e.Node as Node));
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (BeforeExpand == null) return;
            var args = new CancelNodeEventArgs(e.Node as Node);
            BeforeExpand(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (AfterLabelEdit == null || e.Label == null) return;
            var args = new LabelEditEventArgs(e.Node as Node, e.Label);
            AfterLabelEdit(this, args);
            e.CancelEdit = args.Cancel;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (NodeDrag != null) NodeDrag(this, new StartDragEventArgs(e.Item as Node));
        }

        /// <summary>A mouse press selects the node under it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Node node = GetNodeAt(e.X, e.Y);
            if (node != null) SelectedNode = node;
            base.OnMouseDown(e);
        }

        /// <summary>The context-menu request of a right click on a node shows ContextMenuNode; it does not go on to
        /// the parents, whose own menu would take its place. Only that request asks for the pointer: Mono's pointer query
        /// never returns when the window under the pointer closes meanwhile, as another program's may.</summary>
        protected override void WndProc(ref Message m)
        {
            Point point = m.Msg == 0x7B && ContextMenuNode != null ? PointToClient(Cursor.Position) : Point.Empty;
            if (m.Msg == 0x7B && ContextMenuNode != null && GetNodeAt(point.X, point.Y) != null) ContextMenuNode.Show(this, point);
            else base.WndProc(ref m);
        }
    }
}
