/*
 * Orders list items by the text of the sub-item that GetLeft gives for each. The comparison
 * ignores case, and the result is negated for a descending sort.
 */
using System;
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.ListView.Sorting
{
    class ListViewTextCaseInsensitiveSorter : ListViewSorter
    {
        public override int OnSort(object x, object y, SortOrder sortOrder)
        {
            ListViewItem.ListViewSubItem itemX = GetLeft(x);
            ListViewItem.ListViewSubItem itemY = GetLeft(y);

            // Example: "apple" against "BANANA" gives a negative value, which turns positive once
            // it is negated for Descending.
            int compareResult = String.Compare(itemX.Text, itemY.Text, true);
            if (sortOrder == SortOrder.Descending)
                compareResult *= -1;

            return compareResult;
        }
    }
}
