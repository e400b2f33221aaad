using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
    /// <summary>
    /// Gives a sub a TabControl: a name and the page titles, one per line (pages get Index 0, 1,
    /// 2 … in that order). OK writes the TabControl element (Name, TabHeadStyle, one TabPage per
    /// title with Name, Title and Index) into the sub and hangs it on the XML and structure trees.
    /// </summary>
    public class NewAddTabControlDialog : NewBaseDialog
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtPages = new TextBox();

        public NewAddTabControlDialog()
        {
            Text = "添加新TabControl";
            ClientSize = new Size(320, 260);
            Controls.Add(GraphDialogParts.Caption("名称：", new Point(12, 16)));
            txtName.Location = new Point(90, 12);
            txtName.Width = 218;
            Controls.Add(txtName);
            Controls.Add(GraphDialogParts.Caption("页标题：\n(每行一页)", new Point(12, 46)));
            txtPages.Location = new Point(90, 44);
            txtPages.Size = new Size(218, 160);
            txtPages.Multiline = true;
            txtPages.ScrollBars = ScrollBars.Vertical;
            txtPages.AcceptsReturn = true;
            Controls.Add(txtPages);
            GraphDialogParts.AddOkCancel(this, AddTabControl);
        }

        /// <summary>The sub the TabControl is added to.</summary>
        public Sub Sub { get; set; }

        /// <summary>Prefills the name and two pages; false when there is no sub or it already has a TabControl.</summary>
        public bool InitTabControl()
        {
            if (Sub == null || Sub.ObjectXmlNode == null || Sub.CustomTabControl != null)
            {
                return false;
            }
            txtName.Text = "TabControl" + Sub.SubID;
            txtPages.Text = "Page0" + Environment.NewLine + "Page1";
            return true;
        }

        /// <summary>The non-blank lines, trimmed.</summary>
        public static List<string> PageTitles(string text)
        {
            List<string> titles = new List<string>();
            foreach (string line in (text ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Trim().Length > 0)
                {
                    titles.Add(line.Trim());
                }
            }
            return titles;
        }

        private bool AddTabControl()
        {
            string name = txtName.Text.Trim();
            List<string> titles = PageTitles(txtPages.Text);
            if (name.Length == 0 || titles.Count == 0)
            {
                MessageBox.Show(this, "请填写名称和至少一个页标题。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            XmlNode node = handler.AppendXmlNode("TabControl", Sub.ObjectXmlNode);
            handler.AppendXmlNode("Name", name, node);
            handler.AppendXmlNode("TabHeadStyle", "Top", node);
            for (int i = 0; i < titles.Count; i++)
            {
                XmlNode page = handler.AppendXmlNode("TabPage", node);
                handler.AppendXmlNode("Name", name + "_" + i, page);
                handler.AppendXmlNode("Title", titles[i], page);
                handler.AppendXmlNode("Index", i.ToString(), page);
            }

            CustomTreeNode treeNode = new CustomTreeNode("TabControl");
            Sub.ObjectTreeNode.Nodes.Add(treeNode);
            CustomTreeNode structureNode = new CustomTreeNode("TabControl");
            structureNode.XmlTreeViewNode4Structure = treeNode;
            if (Sub.ObjectTreeNode_Structure != null)
            {
                Sub.ObjectTreeNode_Structure.Nodes.Add(structureNode);
            }
            Sub.CustomTabControl = new CustomTabControl(node, treeNode, structureNode);
            Sub.CustomTabControl.Sub = Sub;
            treeNode.Tag = Sub.CustomTabControl;
            return true;
        }
    }
}
