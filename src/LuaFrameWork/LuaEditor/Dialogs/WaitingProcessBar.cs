/*
 * A waiting dialog with a marquee bar and a fixed message that refuses user-initiated closing
 * until isAcceptG55 is true.
 */
namespace LuaEditor.Dialogs
{
    using System.Windows.Forms;
    using LuaFrameWork;

    /// <summary>
    /// Shown while a request to the server is answered. It closes when the reply has come
    /// (isAcceptG55 set) or with the window that owns it; the user cannot close it alone.
    /// </summary>
    public class WaitingProcessBar : BaseParentForm
    {
        /// <summary>
        /// Set this to true before calling Close. Form.Close from code also reports
        /// CloseReason.UserClosing, so without the flag the handler below cancels that close too.
        /// </summary>
        public bool isAcceptG55 = false;

        private Label labelWaiting;
        private ProgressBar progressBar;

        public WaitingProcessBar()
        {
            this.labelWaiting = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            this.labelWaiting.AutoSize = true;
            this.labelWaiting.Location = new System.Drawing.Point(12, 12);
            this.labelWaiting.Text = "正在从服务器获取代码，请稍候……";
            this.progressBar.Location = new System.Drawing.Point(12, 36);
            this.progressBar.Size = new System.Drawing.Size(296, 16);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.ClientSize = new System.Drawing.Size(320, 64);
            this.Controls.Add(this.labelWaiting);
            this.Controls.Add(this.progressBar);
            // Without the control box there is no close button; Alt+F4 still raises UserClosing
            // and is cancelled below.
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "WaitingProcessBar";
            this.Text = LuaFrameWork.CommonClass.DtsMsgTitle;
            this.FormClosing += new FormClosingEventHandler(this.WaitingProcessBar_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void WaitingProcessBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only UserClosing is cancelled; other reasons, such as the owner closing or Windows
            // shutting down, pass through.
            if (!this.isAcceptG55 && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
