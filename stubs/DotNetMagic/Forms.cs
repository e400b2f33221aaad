// Stand-in for Crownwood.DotNetMagic (a commercial Windows Forms library: docking, tabs, tree,
// form), which is not served here. Written from this project's callers on plain Windows Forms
// controls: this file holds the visual style names and the form whose non-client messages the
// main window overrides.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Common
{
    /// <summary>Style names the callers choose; the stand-in draws every style the Windows Forms way.</summary>
    public enum VisualStyle { IDE, IDE2005, Plain, Office2003, Office2007, Office2007Blue, Schema2010 }
}

namespace Crownwood.DotNetMagic.Forms
{
    using Crownwood.DotNetMagic.Common;

    /// <summary>A Form that hands its non-client window messages to overridable handlers; a
    /// handler that returns true has dealt with the message, otherwise the Form does.</summary>
    public class DotNetMagicForm : Form
    {
        public VisualStyle Style { get; set; }

        protected virtual bool OnWM_NCACTIVATE(ref Message m) { return false; }
        protected virtual bool OnWM_NCHITTEST(ref Message m) { return false; }
        protected virtual bool OnWM_NCPAINT(ref Message m) { return false; }
        protected virtual bool OnWM_NCMOUSEMOVE(ref Message m) { return false; }
        protected virtual bool OnWM_NCLBUTTONDOWN(ref Message m) { return false; }
        protected virtual bool OnWM_LBUTTONUP(ref Message m) { return false; }
        protected virtual bool OnWM_NCMOUSELEAVE(ref Message m) { return false; }
        protected virtual bool OnWM_NCCALCSIZE(ref Message m) { return false; }

        /// <summary>Asked after OnWM_NCPAINT leaves a WM_NCPAINT to be painted.</summary>
        protected virtual bool OnPaintNonClient(ref Message m) { return false; }

        protected override void WndProc(ref Message m)
        {
            bool handled;
            switch (m.Msg)
            {
                case 0x0086: handled = OnWM_NCACTIVATE(ref m); break;
                case 0x0084: handled = OnWM_NCHITTEST(ref m); break;
                case 0x0085: handled = OnWM_NCPAINT(ref m) || OnPaintNonClient(ref m); break;
                case 0x00A0: handled = OnWM_NCMOUSEMOVE(ref m); break;
                case 0x00A1: handled = OnWM_NCLBUTTONDOWN(ref m); break;
                case 0x0202: handled = OnWM_LBUTTONUP(ref m); break;
                case 0x02A2: handled = OnWM_NCMOUSELEAVE(ref m); break;
                case 0x0083: handled = OnWM_NCCALCSIZE(ref m); break;
                default: handled = false; break;
            }
            if (!handled) base.WndProc(ref m);
        }
    }
}
