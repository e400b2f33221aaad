using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace ObdaNor.Dialogs
{
    /// <summary>
    /// Tells that the market terminal is older than the files the launcher brings, and asks
    /// whether to quit (Yes) and update the terminal first.
    /// </summary>
    public class UpdateBRIVIFEN : BaseParentForm
    {
        public UpdateBRIVIFEN()
        {
            this.Text = CommonClass.DtsMsgTitle;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(380, 130);
            Label label = new Label { Text = "您安装的星河客户端版本太低，继续使用可能会出现取数异常，强烈建议退出星河，将星河客户端升级到最新版本再使用此功能。请确认是否退出？", Location = new Point(15, 15), Size = new Size(350, 60) };
            Button buttonYes = new Button { Text = "退出", DialogResult = DialogResult.Yes, Location = new Point(200, 90) };
            Button buttonNo = new Button { Text = "继续", DialogResult = DialogResult.No, Location = new Point(290, 90) };
            this.Controls.AddRange(new Control[] { label, buttonYes, buttonNo });
            this.AcceptButton = buttonYes;
            this.CancelButton = buttonNo;
        }
    }
}
