/*
 * Bundles what a handler needs when editing of a tree node's cell begins: the node, the cell's
 * formatted value at the start of the edit, the cell style, and the grid's editing control. The
 * editing control is read from the node's DataGridView when these arguments are constructed. The
 * arguments should therefore be built while that control exists. CellStyle is the only member that
 * can be set afterwards.
 */
using System;

namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
    /// <summary>
    /// <see cref="ZentaTix.Windows.Controls.DataGridTree">DataGridTreeView</see> 初始化编辑控件后，引发的事件
    /// </summary>
    public class DataGridTreeViewInitializeEditingControlEventArgs : EventArgs
    {
        private DataGridTreeNode m_node;
        /// <summary>
        /// 当前编辑的节点
        /// </summary>
        public DataGridTreeNode Node
        {
            get { return m_node; }
        }

        private System.Windows.Forms.Control m_editingControl;
        /// <summary>
        /// 当前编辑单元格的编辑控件
        /// </summary>
        public System.Windows.Forms.Control EditingControl
        {
            get { return m_editingControl; }
        }
 

        private object m_initialFormattedValue;
        /// <summary>
        /// 编辑开始时单元格的格式化值
        /// </summary>
        public object InitialFormattedValue
        {
            get { return m_initialFormattedValue; }
        }

        private System.Windows.Forms.DataGridViewCellStyle m_cellStyle;
        /// <summary>
        /// 控件的单元格样式
        /// </summary>
        public System.Windows.Forms.DataGridViewCellStyle CellStyle
        {
            get { return m_cellStyle; }
            // Settable, so a handler can replace the style object with a different one.
            set { m_cellStyle = value; }
        }


        /// <summary>
        /// 创建 <see cref="DataGridTreeViewInitializeEditingControlEventArgs"/> 实例
        /// </summary>
        /// <param name="node">当前编辑的节点</param>
        /// <param name="initialFormattedValue">编辑开始时单元格的格式化值</param>
        /// <param name="cellStyle">单元格样式</param>
        public DataGridTreeViewInitializeEditingControlEventArgs(DataGridTreeNode node, object initialFormattedValue, System.Windows.Forms.DataGridViewCellStyle cellStyle)
        {
            this.m_node = node;
            this.m_initialFormattedValue = initialFormattedValue;
            this.m_cellStyle = cellStyle;
            // Reaches through node.DataGridTree.DataGridView, so a null node or a node without a
            // tree throws here. The value is null if the grid is not editing a cell at this
            // moment.
            this.m_editingControl = node.DataGridTree.DataGridView.EditingControl;
        }


    }
}
