/*
 * Hosts the designer-built order entry layout, whose TraderPnl docks to fill this control, and
 * re-raises that panel's mouse events as the control's own.
 */
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls.StandardTraderEntry
{
    public partial class StandardTraderEntryPanel : UserControl
    {
        public StandardTraderEntryPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Since TraderPnl covers the whole control at origin (0,0), its mouse events would
        /// otherwise never reach this control's handlers, and its coordinates can be forwarded
        /// unchanged.
        /// </summary>
        private void TraderPnl_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void TraderPnl_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void TraderPnl_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }
    }
}
