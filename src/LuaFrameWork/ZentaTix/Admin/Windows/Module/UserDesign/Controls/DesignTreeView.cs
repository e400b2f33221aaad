/*
 * Declares a design-surface tree view control that derives from DesignListControl and starts at
 * 121 by 97 pixels.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;

    [Serializable]
    public class DesignTreeView : DesignListControl
	{
		public DesignTreeView() : base()
		{
            this.Size = new System.Drawing.Size(121, 97);
		}
    }
}
