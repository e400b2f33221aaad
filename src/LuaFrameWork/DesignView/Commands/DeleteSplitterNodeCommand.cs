/*
 * Removes a splitter's node from the panel-design XML and keeps the parent's row or column count
 * in step, with undo and redo. Execute stores the removed node, its parent and its next sibling in
 * fields, and Undo relies on them, so Undo is only valid after Execute has run. Orientation
 * decides whether rowCount or colCount changes, and both Execute and Undo read the same field, so
 * a decrement is always matched by an increment of the same attribute. ParentPanel and Orientation
 * must be set before Execute.
 */
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using System.Windows.Forms;

namespace DesignView.Commands
{
    /// <summary>
    /// 删除面板命令类
    /// </summary>
    public class DeleteSplitterNodeCommand : ZentaTix.Admin.Windows.Module.UserDesign.Commands.IBaseCommand
    {
        XmlNode xmlNode;//要删除的XMLNode
        XmlNode parentNode;//父节点
        /// <summary>
        /// Saved so that Undo can put the node back at its original position among its siblings.
        /// </summary>
        XmlNode nextSibling;//删除前的下一个兄弟节点
        CustomPanel parentPanel;//父面板

        //父节点面板，对父节点面板执行删除操作。
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomPanel ParentPanel
        {
            get { return parentPanel; }
            set { parentPanel = value; }
        }

        Orientation orientation;
        //对应要删除的分隔条的垂直方向
        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        //执行

        #region IBaseCommand 成员

        public void Execute()
        {
            xmlNode = ParentPanel.SplitterInfo.ObjectXmlNode;//获取要删除的XMLNode
            parentNode = ParentPanel.SplitterInfo.ObjectXmlNode.ParentNode;//获取父节点
            //修改面板设计所需的XML数据中,面板属性"行数"与"列数"
            if (orientation == Orientation.Horizontal)
            {
                // For example, with three rows, rowCount "3" becomes "2".
                int rowCount = int.Parse(parentNode.Attributes["rowCount"].Value) - 1;
                parentNode.Attributes["rowCount"].Value = rowCount.ToString();
            }
            else
            {
                int colCount = int.Parse(parentNode.Attributes["colCount"].Value) - 1;
                parentNode.Attributes["colCount"].Value = colCount.ToString();
            }
            // This must be read before RemoveChild, because a detached node has no siblings.
            nextSibling = xmlNode.NextSibling;
            parentNode.RemoveChild(xmlNode);//从父节点中删除子节点
        }

        //撤销
        public void Undo()
        {
            // InsertBefore puts the node back at its former position; with no next sibling it is
            // added as the last child.
            parentNode.InsertBefore(xmlNode, nextSibling);//添加子节点
            //修改面板设计所需的XML数据中,面板属性"行数"与"列数"
            int rowCount;
            // The same orientation as in Execute, so colCount "2" goes back to "3" when columns
            // were reduced.
            if (orientation == Orientation.Horizontal)
            {
                rowCount = int.Parse(parentNode.Attributes["rowCount"].Value) + 1;
                parentNode.Attributes["rowCount"].Value = rowCount.ToString();
                return;
            }
            int colCount = int.Parse(parentNode.Attributes["colCount"].Value) + 1;
            parentNode.Attributes["colCount"].Value = colCount.ToString();
        }

        //重做
        public void Redo()
        {
            // Execute reads the node from ParentPanel again instead of reusing the stored one, so
            // ParentPanel must still refer to the same splitter.
            Execute();
        }

        #endregion
    }
}
