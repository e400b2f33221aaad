/*
 * Holds the display state of one sub item of a DataGridTreeNode: text, image index, indent,
 * spacing between image and text, whether it can be selected, and a gray-image flag. Every visual
 * setter stores its value and then asks the owning grid to repaint the node's row through
 * InvalidateDataGridTree. Tag is the one exception and never triggers a repaint. The owner link is
 * set only inside the assembly. Until a sub item is attached to a node that belongs to a tree, its
 * setters change state without redrawing anything.
 */
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;

namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
    /// <summary>
    /// <see cref="DataGridTreeNode">DataGridTreeNode</see> 的子项
    /// </summary>
    public class DataGridTreeSubItem
    {
        private DataGridTreeNode m_DataGridTreeNode;
        /// <summary>
        /// 子项的父级 DataGridTreeNode
        /// </summary>
        internal DataGridTreeNode DataGridTreeNode
        {
            get { return m_DataGridTreeNode; }
            set { m_DataGridTreeNode = value; }
        }
        private string m_Text;
        /// <summary>
        /// 子项的文本
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; this.InvalidateDataGridTree(); }
        }
        /// <summary>
        /// Defaults to -1. The setter stores any value without a range check.
        /// </summary>
        private int m_ImageIndex = -1;
        /// <summary>
        /// 子项的图片索引
        /// </summary>
        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; InvalidateDataGridTree(); }
        }

        private object m_Tag;
        /// <summary>
        /// 包含可用单元格数据的对象
        /// </summary>
        public object Tag
        {
            get { return m_Tag; }
            // Stores the data only. Unlike the other setters, it does not invalidate the row.
            set { m_Tag = value; }
        }



        private int m_Indent = 0;
        public int Indent
        {
            get { return m_Indent; }
            set { m_Indent = value; this.InvalidateDataGridTree(); }
        }

        /// <summary>
        /// Defaults to 2. Values are not validated, so a negative gap is stored as given.
        /// </summary>
        private int m_WidthBetweenImageAndText = 2;
        /// <summary>
        /// 图片和文字之间的间距
        /// </summary>
        public int WidthBetweenImageAndText
        {
            get { return m_WidthBetweenImageAndText; }
            set { m_WidthBetweenImageAndText = value; this.InvalidateDataGridTree(); }
        }

        private bool m_Selectable = true;
        /// <summary>
        /// 单元格是否可选定
        /// </summary>
        public bool Selectable
        {
            get { return m_Selectable; }
            set { m_Selectable = value; this.InvalidateDataGridTree(); }
        }

        private bool m_ShowGrayImage = false;
        /// <summary>
        /// 是否显示灰度图片
        /// </summary>
        public bool ShowGrayImage
        {
            get { return m_ShowGrayImage; }
            set { m_ShowGrayImage = value; this.InvalidateDataGridTree(); }
        }


         /// <summary>
         /// Repaints only the owning row. It returns silently when there is no node, when the node
         /// has no tree, or when RowIndex is below 0 (for example -1).
         /// </summary>
         private void InvalidateDataGridTree()
        {
            if (m_DataGridTreeNode != null && m_DataGridTreeNode.DataGridTree != null)
            {
                if (m_DataGridTreeNode.RowIndex >= 0)
                {
                    // InvalidateRow marks the row for repainting by the DataGridView instead of
                    // drawing it right away.
                    m_DataGridTreeNode.DataGridTree.DataGridView.InvalidateRow(m_DataGridTreeNode.RowIndex);
                }
            }
        }




    }


}
