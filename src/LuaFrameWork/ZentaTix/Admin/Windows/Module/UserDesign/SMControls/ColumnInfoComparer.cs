/*
 * Orders HeadName objects by ascending ColumnIndex; both arguments must be non-null.
 */
using System;
using System.Collections.Generic;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// Comparer for HeadName
    /// </summary>
    public class ColumnInfoComparer : IComparer<HeadName>
    {
        #region IComparer<HeadName> Members

        public int Compare(HeadName x, HeadName y)
        {
            // Example: column indexes 2 and 0 give a positive result, so index 0 sorts first.
            return x.ColumnIndex.CompareTo(y.ColumnIndex);
        }

        #endregion
    }
}
