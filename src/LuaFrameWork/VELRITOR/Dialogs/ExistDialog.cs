/*
 * Builds a fixed-size exit prompt with two check boxes and OK and Cancel buttons, all placed by
 * absolute bounds in a 300 by 130 client area; the caller reads the public check boxes once the
 * dialog returns.
 */
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace VELRITOR.Dialogs
{
    /// <summary>
    /// Asks before the control bar exits: whether to save the layout and whether to stop the
    /// strategies it started.
    /// </summary>
    public class ExistDialog : BaseDialog
    {
        /// <summary>
        /// Public so the caller can read Checked after the dialog closes.
        /// </summary>
        public CheckBox checkBoxSaveLayout = new CheckBox();
        public CheckBox checkBoxStopSm = new CheckBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public ExistDialog()
        {
            Text = "退出";
            ClientSize = new Size(300, 130);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            checkBoxSaveLayout.Text = "保存布局";
            // Saving the layout starts ticked, while stopping strategies starts unticked.
            checkBoxSaveLayout.Checked = true;
            checkBoxSaveLayout.SetBounds(20, 15, 260, 24);
            checkBoxStopSm.Text = "停止策略";
            checkBoxStopSm.SetBounds(20, 45, 260, 24);
            buttonOK.Text = "退出";
            // When shown with ShowDialog, clicking this button closes the form with OK, so no
            // click handler is needed.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(110, 90, 80, 28);
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(200, 90, 80, 28);
            Controls.AddRange(new Control[] { checkBoxSaveLayout, checkBoxStopSm, buttonOK, buttonCancel });
            // Enter chooses OK and Esc chooses Cancel.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }
    }
}
