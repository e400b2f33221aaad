using System;
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.ListView.Sorting
{
    /// <summary>
    /// Sorts a column of whole numbers; empty text comes before every number.
    /// </summary>
    class ListViewInt32Sorter : ListViewSorter
    {
        public override int OnSort(object x, object y, SortOrder sortOrder)
        {
            int valueX, valueY;
            bool hasX = Int32.TryParse(GetLeft(x).Text, out valueX);
            bool hasY = Int32.TryParse(GetLeft(y).Text, out valueY);
            return Compare(hasX, valueX, hasY, valueY, sortOrder);
        }
    }
}
