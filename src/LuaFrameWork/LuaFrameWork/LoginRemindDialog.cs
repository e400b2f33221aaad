using System;
using System.Drawing;
using System.Windows.Forms;

namespace LuaFrameWork
{
    /// <summary>
    /// A reminder window that stays on top without blocking: a picture (Info, Warning, Cancel or
    /// Check), a title, the text and an OK button that closes it. Scripts (StartRemindDialog) and the
    /// control bar (last log-in) show it; its colours can be set.
    /// </summary>
    public class LoginRemindDialog : BaseParentForm
    {
        private readonly PictureBox picture = new PictureBox();
        private readonly Label lblContent = new Label();
        private readonly Button btnOK = new Button();

        public LoginRemindDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(360, 150);
            picture.SetBounds(16, 20, 32, 32);
            picture.SizeMode = PictureBoxSizeMode.StretchImage;
            picture.Image = SystemIcons.Information.ToBitmap();
            lblContent.SetBounds(64, 20, 280, 80);
            btnOK.Text = "确定";
            btnOK.SetBounds(142, 112, 75, 25);
            btnOK.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { picture, lblContent, btnOK });
            AcceptButton = btnOK;
        }

        public void SetFormInfo(string title, string remindText)
        {
            Text = title;
            lblContent.Text = remindText;
        }

        public void SetBackColor(Color color)
        {
            BackColor = color;
        }

        public void SetContentColor(Color color)
        {
            lblContent.ForeColor = color;
        }

        public void SetButtonBGColor(Color color)
        {
            btnOK.BackColor = color;
        }

        public void SetButtonForeColor(Color color)
        {
            btnOK.ForeColor = color;
        }

        /// <summary>
        /// Info, Warning, Cancel or Check (any case); another name keeps the picture.
        /// </summary>
        public void SetPictrueType(string pictureType)
        {
            switch ((pictureType ?? string.Empty).ToUpper())
            {
                case "INFO":
                    picture.Image = SystemIcons.Information.ToBitmap();
                    break;
                case "WARNING":
                    picture.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case "CANCEL":
                    picture.Image = SystemIcons.Error.ToBitmap();
                    break;
                case "CHECK":
                    picture.Image = SystemIcons.Shield.ToBitmap();
                    break;
            }
        }
    }
}
