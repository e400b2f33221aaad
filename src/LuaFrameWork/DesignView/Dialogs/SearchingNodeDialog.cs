/*
 * Builds a fixed-size wait window from a top caption and a bottom marquee bar, with no control
 * box, so it stays open until code closes it.
 */
using System.Windows.Forms;

namespace DesignView.Dialogs
{
    /// <summary>
    /// 在 XML 树里定位节点时显示的等待框（由另一线程显示，CloseForm 可从任何线程关闭它）。
    /// </summary>
    public class SearchingNodeDialog : Form
    {
        public SearchingNodeDialog()
        {
            Label label = new Label();
            label.Text = "正在查找节点，请稍候……";
            label.Dock = DockStyle.Top;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ProgressBar bar = new ProgressBar();
            bar.Style = ProgressBarStyle.Marquee;
            bar.Dock = DockStyle.Bottom;
            Controls.Add(label);
            Controls.Add(bar);
            ClientSize = new System.Drawing.Size(260, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "查找";
        }

        public void CloseForm()
        {
            // Close must run on the thread that owns the handle. From another thread it is sent
            // there with Invoke, which waits for it, and the early return keeps Close from running
            // a second time.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Close));
                return;
            }
            Close();
        }
    }
}
