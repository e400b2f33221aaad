using System.Collections.Generic;
using System.Windows.Forms;
using LuaFrameWork;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// A tab page popped out of its tab control into a window of its own (double-click on the
    /// tab). Closing the window puts the page's controls back and shows its tab again; the
    /// window is kept for the next pop-out.
    /// </summary>
    public class PopupForm : BaseParentForm
    {
        private readonly DTSTabPage page;

        public PopupForm(DTSTabPage page, string guid)
        {
            this.page = page;

            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(PopupForm_FormClosing);
        }

        /// <summary>
        /// The trader-entry panel the window holds, when it holds one.
        /// </summary>
        public Control TraderEntryPnl { get; set; }

        private void PopupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            e.Cancel = true;
            List<Control> controls = new List<Control>();
            foreach (Control control in this.Controls)
            {
                controls.Add(control);
            }
            foreach (Control control in controls)
            {
                page.Controls.Add(control);
            }
            this.Hide();
            DTSTabControl tabControl = page.Parent as DTSTabControl;
            if (tabControl != null)
            {
                tabControl.ShowTabPages(page.Index);
            }
        }
    }
}
