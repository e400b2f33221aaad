/*
 * Adds a new lay to a Sub. Sub must be set before the dialog loads, because Load calls
 * CreateNewLay, which proposes the next LayID and shows a draft Lay in the property grid. OK runs
 * AddLay, which refuses a LayID the sub already uses. It then appends a lay element to the sub's
 * XML and adds matching nodes to the XML tree and, when present, the structure tree. Finally it
 * adds a Lay built on those nodes to Sub.Lay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
    /// <summary>
    /// 给区块(Sub)添加一层：属性表里填层的编号、名称与内容类型，确定后 lay 元素写进区块，
    /// 并挂到 XML 树与结构树上。
    /// </summary>
    public class NewAddLayDialog : NewBaseDialog
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid();
        private Lay newLay;

        public NewAddLayDialog()
        {
            Text = "添加新Lay";
            ClientSize = new Size(360, 420);
            propertyGrid.Dock = DockStyle.Fill;
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            Button ok = new Button();
            ok.Text = "确定";
            ok.Location = new Point(124, 8);
            // OK has no DialogResult, so the dialog closes only from AddLay once the LayID check
            // passes.
            ok.Click += delegate { AddLay(); };
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.Location = new Point(205, 8);
            cancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(propertyGrid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // The draft is built on Load rather than in the constructor, because Sub is assigned
            // after construction.
            Load += delegate { CreateNewLay(); };
        }

        /// <summary>The sub the layer is added to.</summary>
        public Sub Sub { get; set; }

        public Lay NewLay
        {
            // After OK this is the Lay bound to the new XML and tree nodes, not the draft that was
            // edited in the grid.
            get { return newLay; }
        }

        /// <summary>A layer numbered after the sub's highest LayID, shown in the grid.</summary>
        private void CreateNewLay()
        {
            newLay = new Lay();
            int next = 0;
            foreach (Lay lay in Sub.Lay)
            {
                // The proposal is one past the highest LayID: lays 0, 1 and 4 give 5, not 2, and
                // an empty sub gives 0.
                next = Math.Max(next, lay.LayID + 1);
            }
            newLay.LayID = next;
            newLay.LayName = "Lay" + next;
            newLay.GraphOrTable = "0";
            propertyGrid.SelectedObject = newLay;
        }

        /// <summary>Refuses a LayID the sub already has; otherwise writes the layer into the sub.</summary>
        private void AddLay()
        {
            foreach (Lay lay in Sub.Lay)
            {
                // The user can change LayID in the grid, so the proposed number is checked again
                // here.
                if (lay.LayID == newLay.LayID)
                {
                    MessageBox.Show("已存在相同LayID的Lay", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            XmlNode node = handler.AppendXmlNode("lay", Sub.ObjectXmlNode);
            handler.AppendXmlNode("LayID", newLay.LayID.ToString(), node);
            handler.AppendXmlNode("LayName", newLay.LayName, node);
            handler.AppendXmlNode("GraphOrTable", newLay.GraphOrTable, node);
            handler.AppendXmlNode("BgColor", ColorHandler.WriteColor(newLay.BgColor), node);

            CustomTreeNode treeNode = new CustomTreeNode("Lay");
            // The tree node is made before the Lay so the Lay constructor can receive it; the
            // structure node points back to it through XmlTreeViewNode4Structure.
            Sub.ObjectTreeNode.Nodes.Add(treeNode);
            CustomTreeNode structureNode = new CustomTreeNode("Lay");
            structureNode.XmlTreeViewNode4Structure = treeNode;
            // A sub without a structure-tree node still gets the lay; the structure node is then
            // created but attached to nothing.
            if (Sub.ObjectTreeNode_Structure != null)
            {
                Sub.ObjectTreeNode_Structure.Nodes.Add(structureNode);
            }
            // From here newLay refers to the node-backed Lay, which NewLay returns and which gets
            // the sub link and the tree Tag.
            newLay = new Lay(node, treeNode, structureNode);
            newLay.SubNode = Sub;
            // The Tag lets code that starts from the tree node reach the Lay.
            treeNode.Tag = newLay;
            Sub.Lay.Add(newLay);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
