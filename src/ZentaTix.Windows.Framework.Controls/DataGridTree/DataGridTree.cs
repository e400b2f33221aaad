using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
    /// <summary>
    /// Tree grid: the DataGridView that its columns, nodes and sub-items draw in.
    /// </summary>
    public class DataGridTree
    {
        private readonly DataGridView m_DataGridView;

        public DataGridTree(DataGridView dataGridView)
        {
            m_DataGridView = dataGridView;
        }

        /// <summary>
        /// The grid that shows the tree.
        /// </summary>
        public DataGridView DataGridView
        {
            get { return m_DataGridView; }
        }
    }
}
