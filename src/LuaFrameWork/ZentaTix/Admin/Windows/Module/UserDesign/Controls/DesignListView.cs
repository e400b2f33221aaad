/*
 * A list-view design control that takes all its behaviour from DesignListControl and only sets a
 * default size of 121 by 97 pixels when constructed.
 */
using System;
using System.Drawing;
using System.Drawing.Design;

using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable]
    public class DesignListView : DesignListControl
    {
        public DesignListView()
        {
            this.Size = new System.Drawing.Size(121, 97);
        }

    }
}
