using System;
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.ListView.Sorting
{
    /// <summary>
    /// Compares two ListViewItems by the sub-item of one column.
    /// </summary>
    public abstract class ListViewSorter
    {
        private int m_Column;

        /// <summary>
        /// Index of the sub-item that is compared.
        /// </summary>
        public int Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }

        /// <summary>
        /// Compares the two items in the given order.
        /// </summary>
        public abstract int OnSort(object x, object y, SortOrder sortOrder);

        /// <summary>
        /// The sub-item of the sorted column of an item.
        /// </summary>
        protected ListViewItem.ListViewSubItem GetLeft(object item)
        {
            return ((ListViewItem)item).SubItems[m_Column];
        }

        /// <summary>
        /// Compares two values read from the items' text; text that did not read comes first.
        /// </summary>
        protected static int Compare<T>(bool hasX, T valueX, bool hasY, T valueY, SortOrder sortOrder) where T : IComparable<T>
        {
            int compareResult = hasX && hasY ? valueX.CompareTo(valueY) : hasX.CompareTo(hasY);
            return sortOrder == SortOrder.Descending ? -compareResult : compareResult;
        }
    }
}
