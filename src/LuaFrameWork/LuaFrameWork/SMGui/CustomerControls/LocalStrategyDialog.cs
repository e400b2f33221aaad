/*
 * Lets the user pick one strategy from an XML strategy list shown as a tree. Assigning
 * LocalStrategyXml clears and rebuilds the tree, and AddNode walks the elements recursively. An
 * element whose element children hold only text becomes a strategy node, with its attributes and
 * child values stored in its Tag as a dictionary. Any other element becomes a folder node. OK is
 * enabled, and a double-click accepts, only when a strategy node is chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// Lets a layout script's user pick one strategy from a strategy list (LuaTools'
    /// GetSystemStrategy and GetLocalStrategy). The list is XML as a DataSet writes it: each element
    /// whose children are all plain values is one strategy, its values (and attributes) become the
    /// node's Tag, and the elements around it become folders. OK is only possible on a strategy.
    /// </summary>
    public class LocalStrategyDialog : BaseParentForm
    {
        /// <summary>
        /// Label candidates for a strategy node, tried in this order: the first one that is present
        /// and non-empty wins, otherwise the element name is used.
        /// </summary>
        private static readonly string[] NameFields = { "StrategyName", "NAME", "Name" };

        public TreeView treeViewLocalStrategy = new TreeView();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private string localStrategyXml = string.Empty;

        public LocalStrategyDialog(string guid)
        {
            CommonClass.SetFormIcon(this);
            this.ClientSize = new Size(360, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;

            treeViewLocalStrategy.SetBounds(8, 8, 344, 364);
            treeViewLocalStrategy.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeViewLocalStrategy.HideSelection = false;
            // Folders have no dictionary Tag, so selecting a folder disables OK and Enter cannot
            // accept it.
            treeViewLocalStrategy.AfterSelect += delegate { btnOK.Enabled = IsStrategy(treeViewLocalStrategy.SelectedNode); };
            treeViewLocalStrategy.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e)
            {
                if (IsStrategy(e.Node))
                {
                    // Setting DialogResult on a modal form closes it with that result, just like
                    // pressing OK.
                    this.DialogResult = DialogResult.OK;
                }
            };
            btnOK.SetBounds(190, 382, 75, 26);
            btnOK.Text = "确定";
            btnOK.Enabled = false;
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.SetBounds(277, 382, 75, 26);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { treeViewLocalStrategy, btnOK, btnCancel });
        }

        /// <summary>
        /// The list the caller read (LOCALSTRATEGY for local strategies, STRATEGYTYPE for the
        /// system's).
        /// </summary>
        public string StrategyType { get; set; }

        public string LocalStrategyXml
        {
            get { return localStrategyXml; }
            set
            {
                // The tree is cleared before parsing, so XML that LoadXml rejects leaves the tree
                // empty and the exception reaches the caller.
                localStrategyXml = value ?? string.Empty;
                treeViewLocalStrategy.Nodes.Clear();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(localStrategyXml);
                // The root element gets no node of its own; each of its children becomes a
                // top-level node.
                foreach (XmlNode child in doc.DocumentElement.ChildNodes)
                {
                    AddNode(treeViewLocalStrategy.Nodes, child);
                }
                treeViewLocalStrategy.ExpandAll();
            }
        }

        private static bool IsStrategy(TreeNode node)
        {
            return node != null && node.Tag is Dictionary<string, string>;
        }

        private static void AddNode(TreeNodeCollection nodes, XmlNode element)
        {
            // Text, comment and whitespace nodes produce no tree node.
            if (element.NodeType != XmlNodeType.Element)
            {
                return;
            }
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Attributes go in first, so a child element with the same name overwrites the
            // attribute's value.
            foreach (XmlAttribute attribute in element.Attributes)
            {
                fields[attribute.Name] = attribute.Value;
            }
            bool isStrategy = true;
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // Any element child that has element children of its own turns this element into a
                // folder. Collection stops there, but fields gathered so far can still supply its
                // label.
                if (child.SelectSingleNode("*") != null)
                {
                    isStrategy = false;
                    break;
                }
                // If a child name repeats, the last value wins. Example:
                // <Table><StrategyName>A</StrategyName><ID>1</ID></Table> gives a node labelled
                // "A" with Tag {StrategyName: A, ID: 1}.
                fields[child.Name] = child.InnerText;
            }
            string nodeText = element.Name;
            foreach (string name in NameFields)
            {
                if (fields.ContainsKey(name) && fields[name] != string.Empty)
                {
                    nodeText = fields[name];
                    break;
                }
            }
            TreeNode node = nodes.Add(nodeText);
            // Strategy nodes are leaves, and only they carry a Tag.
            if (isStrategy)
            {
                node.Tag = fields;
                return;
            }
            // Every element child of a folder is added recursively. A text-only child therefore
            // becomes a strategy node labelled with its element name, holding just its attributes.
            foreach (XmlNode child in element.ChildNodes)
            {
                AddNode(node.Nodes, child);
            }
        }
    }
}
