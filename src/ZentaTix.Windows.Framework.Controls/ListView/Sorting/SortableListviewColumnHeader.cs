using System.Collections;
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.ListView.Sorting
{
    /// <summary>
    /// Column header that sorts its ListView: set as ListViewItemSorter, it compares the items
    /// with its ListviewSorter in the ListView's Sorting order.
    /// </summary>
    public class SortableListviewColumnHeader : ColumnHeader, IComparer
    {
        private ListViewSorter m_ListviewSorter;
        private int m_PreviousWidth;
        private float m_LargestSize;

        /// <summary>
        /// Comparer for the column's data type.
        /// </summary>
        public ListViewSorter ListviewSorter
        {
            get { return m_ListviewSorter; }
            set { m_ListviewSorter = value; }
        }

        /// <summary>
        /// Index of the column that is sorted.
        /// </summary>
        public int Column
        {
            get { return m_ListviewSorter.Column; }
            set { m_ListviewSorter.Column = value; }
        }

        /// <summary>
        /// Width last set from the data; 0 until then.
        /// </summary>
        public int PreviousWidth
        {
            get { return m_PreviousWidth; }
            set { m_PreviousWidth = value; }
        }

        /// <summary>
        /// Widest measured text of the column.
        /// </summary>
        public float LargestSize
        {
            get { return m_LargestSize; }
            set { m_LargestSize = value; }
        }

        public int Compare(object x, object y)
        {
            return m_ListviewSorter.OnSort(x, y, ListView.Sorting);
        }
    }
}
