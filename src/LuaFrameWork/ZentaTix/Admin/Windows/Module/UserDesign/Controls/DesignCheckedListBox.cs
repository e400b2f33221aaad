/*
 * Designer checked list box, created at 120 by 84 on the window background colour.
 */
using System;
using System.Drawing;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable]
    public class DesignCheckedListBox : DesignListControl
    {
        public DesignCheckedListBox()
        {
            Size = new Size(120, 84);
            this.BackColor = SystemColors.Window;
        } 
    }
}
