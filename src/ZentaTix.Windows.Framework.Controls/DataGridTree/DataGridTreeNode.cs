namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
    /// <summary>
    /// A node of a <see cref="DataGridTree"/>, shown in one grid row.
    /// </summary>
    public class DataGridTreeNode
    {
        private DataGridTree m_DataGridTree;
        private int m_RowIndex = -1;

        /// <summary>
        /// The tree that shows the node; null while detached.
        /// </summary>
        public DataGridTree DataGridTree
        {
            get { return m_DataGridTree; }
            set { m_DataGridTree = value; }
        }

        /// <summary>
        /// The grid row of the node; -1 while it has none.
        /// </summary>
        public int RowIndex
        {
            get { return m_RowIndex; }
            set { m_RowIndex = value; }
        }
    }
}
