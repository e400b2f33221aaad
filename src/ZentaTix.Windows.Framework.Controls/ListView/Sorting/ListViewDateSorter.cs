using System;
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.ListView.Sorting
{
    /// <summary>
    /// Sorts a column of dates written in the current culture; empty text comes before every date.
    /// </summary>
    class ListViewDateSorter : ListViewSorter
    {
        public override int OnSort(object x, object y, SortOrder sortOrder)
        {
            DateTime valueX, valueY;
            bool hasX = DateTime.TryParse(GetLeft(x).Text, out valueX);
            bool hasY = DateTime.TryParse(GetLeft(y).Text, out valueY);
            return Compare(hasX, valueX, hasY, valueY, sortOrder);
        }
    }
}
