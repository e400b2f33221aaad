/*
 * Sorts TabPage controls by ascending TabIndex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// TabPage参数排序类
    /// </summary>
    public class TabPageListComparer : IComparer<TabPage>
    {
        #region IComparer<TabPage> Members

        public int Compare(TabPage x, TabPage y)
        {
            // Example: TabIndex 2 and 5 give a negative result, so the page with 2 comes first.
            return x.TabIndex.CompareTo(y.TabIndex);
        }

        #endregion
    }
}
