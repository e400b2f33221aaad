using System.Windows.Forms;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// The monitor's password change: the control bar's dialog, shown for the monitor with the
    /// given GUID, which gets its usable state back when the dialog closes.
    /// </summary>
    public class ChangePwdDialog : RaltaVo.Dialogs.ChangePwdDialog
    {
        public ChangePwdDialog(string guid)
        {
            this.FormClosed += delegate(object sender, FormClosedEventArgs e)
            {
                MainForm mainForm = BaseForm.GetSystemDataHandler(guid) == null ? null : BaseForm.GetSystemDataHandler(guid).MainFormInstance;
                if (mainForm != null && !mainForm.IsDisposed)
                {
                    mainForm.MainFormCanBeUse(true);
                }
            };
        }
    }
}
