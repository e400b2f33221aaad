/*
 * Collects a token code in a masked, topmost box and sends it, with CallBackClass.OwnerID, to
 * AuthHelper for checking. The reply message is parsed into a key/value dictionary. The dialog
 * closes with OK only when that dictionary holds key 9101 and CheckResponseResult accepts it. Any
 * other outcome clears the box for another try, and Cancel closes the dialog with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SystemFile;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Asks the user for the dynamic code of his token and has the authentication server check it;
    /// only a code the server accepts closes the dialog with OK.
    /// </summary>
    public class DynamicCodeDialog : BaseDialog
    {
        private readonly TextBox textBoxCode = new TextBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public DynamicCodeDialog()
        {
            Text = "动态口令";
            ClientSize = new Size(300, 100);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            Label label = new Label();
            label.Text = "动态口令：";
            label.SetBounds(10, 18, 80, 20);
            textBoxCode.SetBounds(90, 15, 195, 22);
            textBoxCode.UseSystemPasswordChar = true;
            buttonOK.Text = "确定";
            buttonOK.SetBounds(115, 60, 80, 28);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(205, 60, 80, 28);
            Controls.AddRange(new Control[] { label, textBoxCode, buttonOK, buttonCancel });
            // Enter runs the check and Escape cancels.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is ignored without calling the server and without
            // clearing the box.
            if (textBoxCode.Text.Trim().Length == 0)
            {
                return;
            }
            // The code is trimmed before it is sent, so " 123456 " goes out as "123456".
            AuthResultInfo result = AuthHelper.GetInstance().GetDynPWDMsgInfo(CallBackClass.OwnerID, textBoxCode.Text.Trim(), "0");
            // A null result leaves response null, which falls through to the retry path below.
            Dictionary<string, string> response = result == null ? null : AuthHelper.GetInstance().GetResponseInfo(result.ResponseMsg);
            if (response != null && response.ContainsKey("9101") && AuthHelper.GetInstance().CheckResponseResult(response))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // A rejected code is cleared and focus goes back to the box, so the user can type
            // again straight away.
            textBoxCode.Clear();
            textBoxCode.Focus();
        }
    }
}
