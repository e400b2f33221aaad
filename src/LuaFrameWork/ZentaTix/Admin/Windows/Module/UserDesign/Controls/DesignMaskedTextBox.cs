/*
 * A designer text box that is always single-line, with a default size of 100 by 21.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable]
    public class DesignMaskedTextBox : DesignTextBox
    {
        public DesignMaskedTextBox()
        {
            this.Size = new System.Drawing.Size(100, 21);
        }



        public override bool Multiline
        {
            get
            {
                return false;
            }
            set
            {
                // Any assignment throws, even false, so Multiline must never be set.
                throw new NotSupportedException();
            }
        }
    }
}
