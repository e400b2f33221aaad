using System.Drawing;
using System.Windows.Forms;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// Shows the server's answer to the client version check (HTML text): why this version may
    /// not be used and where to get the new one.
    /// </summary>
    public class FrmUpdate : LuaFrameWork.BaseDialog
    {
        public FrmUpdate(string message)
        {
            Text = "版本更新";
            ClientSize = new Size(480, 300);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            TextBox textBoxMessage = new TextBox();
            textBoxMessage.Multiline = true;
            textBoxMessage.ReadOnly = true;
            textBoxMessage.ScrollBars = ScrollBars.Vertical;
            textBoxMessage.SetBounds(10, 10, 460, 240);
            textBoxMessage.Text = message;
            Button buttonOK = new Button();
            buttonOK.Text = "确定";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(390, 262, 80, 28);
            Controls.AddRange(new Control[] { textBoxMessage, buttonOK });
            AcceptButton = buttonOK;
        }
    }
}
