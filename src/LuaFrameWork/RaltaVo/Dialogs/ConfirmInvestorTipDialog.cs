using System;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Shown after a log-in that did not ask for the user's other investor accounts: the user may
    /// still choose to log them in, which the control bar then offers once connected.
    /// </summary>
    public class ConfirmInvestorTipDialog : BaseDialog
    {
        public ConfirmInvestorTipDialog()
        {
            this.Text = CommonClass.DtsMsgTitle;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(320, 110);
            Label label = new Label { Text = "是否同时登录其他资金账户?", Location = new Point(20, 20), AutoSize = true };
            Button buttonYes = new Button { Text = "是", Location = new Point(140, 70), DialogResult = DialogResult.Yes };
            Button buttonNo = new Button { Text = "否", Location = new Point(230, 70), DialogResult = DialogResult.No };
            buttonYes.Click += new EventHandler(this.buttonYes_Click);
            this.Controls.AddRange(new Control[] { label, buttonYes, buttonNo });
            this.AcceptButton = buttonNo;
            this.CancelButton = buttonNo;
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            CallBackClass.IsLoginOtherInvestor = true;
        }
    }
}
