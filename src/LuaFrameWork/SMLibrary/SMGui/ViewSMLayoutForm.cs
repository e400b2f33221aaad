using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;
using SMLibrary.SMGui.CustomerControls;

namespace SMLibrary.SMGui
{
    /// <summary>
    /// Shows a monitor layout as a preview (a script's ViewSMLayout): the preview panel fills the
    /// window and StrategyMonitorHandler.GetPreViewPanel draws the layout in it.
    /// </summary>
    public class ViewSMLayoutForm : BaseParentForm
    {
        public PreViewPanel preViewPanel1 = new PreViewPanel();

        public ViewSMLayoutForm()
        {
            Text = "布局预览";
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            preViewPanel1.Dock = DockStyle.Fill;
            Controls.Add(preViewPanel1);
        }
    }
}
