using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// A table's multi-level column header (GRIDMUTIHEAD): NOTE nodes, nested, each a header
    /// spanning the columns below it, with TEXT, its colours and the FIELDs of the columns it
    /// holds directly. Each column (HEADNAME) becomes a leaf under the note that names its field,
    /// or a top-level header of its own; BaseDGV paints the tree over the column headers.
    /// </summary>
    [Serializable]
    public class GridMutiHead : IXmlObject
    {
        private readonly TreeView headTree = new TreeView();
        private readonly Dictionary<string, TreeNode> fieldNotes = new Dictionary<string, TreeNode>();
        private readonly List<TreeNode> treeColLists = new List<TreeNode>();
        private int treeCellHeight;
        private int treeNodeLevels;
        private Color sortIndicateColor = Color.Empty;
        private XmlNode objectXmlNode;

        public GridMutiHead(XmlNode node, string objectGuid)
        {
            this.objectXmlNode = node;
            foreach (XmlNode subNode in node.ChildNodes)
            {
                switch (subNode.Name.ToUpper())
                {
                    case "TREECELLHEIGHT":
                        int.TryParse(subNode.InnerText.Trim(), out treeCellHeight);
                        break;
                    case "SORTINDICATECOLOR":
                        sortIndicateColor = ColorHandler.GetColor(subNode.InnerText.Trim());
                        break;
                    case "NOTE":
                        headTree.Nodes.Add(ReadNote(subNode, objectGuid));
                        break;
                }
            }
        }

        private TreeNode ReadNote(XmlNode node, string objectGuid)
        {
            TreeNode treeNode = new TreeNode();
            MutiHeadNote note = new MutiHeadNote();
            treeNode.Tag = note;
            foreach (XmlNode subNode in node.ChildNodes)
            {
                switch (subNode.Name.ToUpper())
                {
                    case "TEXT":
                        treeNode.Text = subNode.InnerText.Trim();
                        break;
                    case "NOTEBACKCOLOR":
                        note.NoteBackColor = ColorHandler.GetColor(subNode.InnerText.Trim());
                        break;
                    case "NOTETEXTCOLOR":
                        note.NoteTextColor = ColorHandler.GetColor(subNode.InnerText.Trim());
                        break;
                    case "HEADGRADIENTCOLOR":
                        note.HeadGradientColor = new GradientBrush(subNode, objectGuid);
                        break;
                    case "FIELD":
                        fieldNotes[subNode.InnerText.Trim()] = treeNode;
                        break;
                    case "NOTE":
                        treeNode.Nodes.Add(ReadNote(subNode, objectGuid));
                        break;
                }
            }
            return treeNode;
        }

        /// <summary>
        /// Puts the column read as number count (1-based) under its note; a column read again
        /// replaces its leaf. The levels are counted again when next painted.
        /// </summary>
        public void BuildMutiHeadTree(int count, HeadName headName)
        {
            TreeNode leaf = new TreeNode(string.IsNullOrEmpty(headName.NewName) ? headName.Field : headName.NewName);
            TreeNode note;
            if (fieldNotes.TryGetValue(headName.Field, out note))
            {
                note.Nodes.Add(leaf);
            }
            else
            {
                headTree.Nodes.Add(leaf);
            }
            if (count - 1 < treeColLists.Count)
            {
                treeColLists[count - 1].Remove();
                treeColLists[count - 1] = leaf;
            }
            else
            {
                treeColLists.Add(leaf);
            }
            treeNodeLevels = 0;
        }

        /// <summary>
        /// Counts the levels of the tree and gives the header height they take: levels times the
        /// cell height (TREECELLHEIGHT, else the current header height).
        /// </summary>
        public int myNodeLevels(int headerHeight)
        {
            if (treeCellHeight <= 0)
            {
                treeCellHeight = headerHeight;
            }
            treeNodeLevels = 1;
            foreach (TreeNode leaf in treeColLists)
            {
                treeNodeLevels = Math.Max(treeNodeLevels, leaf.Level + 1);
            }
            return treeCellHeight * treeNodeLevels;
        }

        public TreeView myColHeaderTreeView
        {
            get { return headTree; }
        }

        /// <summary>The leaf header of each column, in column order.</summary>
        public List<TreeNode> TreeColLists
        {
            get { return treeColLists; }
        }

        public int TreeCellHeight
        {
            get { return treeCellHeight; }
        }

        /// <summary>The depth of the tree; 0 until myNodeLevels counts it.</summary>
        public int TreeNodeLevels
        {
            get { return treeNodeLevels; }
        }

        public Color SortIndicateColor
        {
            get { return sortIndicateColor; }
            set { sortIndicateColor = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }

    /// <summary>
    /// The colours of one header of a multi-level header (the Tag of its tree node).
    /// </summary>
    [Serializable]
    public class MutiHeadNote
    {
        public GradientBrush HeadGradientColor { get; set; }
        public Color NoteBackColor { get; set; } = Color.Empty;
        public Color NoteTextColor { get; set; } = Color.Empty;
    }
}
