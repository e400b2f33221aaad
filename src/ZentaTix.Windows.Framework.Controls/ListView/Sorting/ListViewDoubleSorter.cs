using System;
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.ListView.Sorting
{
    /// <summary>
    /// Sorts a column of decimal numbers; empty text comes before every number.
    /// </summary>
    class ListViewDoubleSorter : ListViewSorter
    {
        public override int OnSort(object x, object y, SortOrder sortOrder)
        {
            double valueX, valueY;
            bool hasX = Double.TryParse(GetLeft(x).Text, out valueX);
            bool hasY = Double.TryParse(GetLeft(y).Text, out valueY);
            return Compare(hasX, valueX, hasY, valueY, sortOrder);
        }
    }
}
