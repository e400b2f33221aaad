/*
 * Builds the agreement form in code and lets the user accept only while the check box is ticked:
 * the OK button starts disabled and follows the box's state, and each button closes the dialog
 * with its DialogResult. The file is read in OnLoad rather than in the constructor, so
 * AgreementType can still be changed between constructing the dialog and showing it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// The user agreement: shows the company's Agreement.mht (downloaded by the control bar into
    /// &lt;CompanyCode&gt;_DownLoadData) and accepts only when the user ticks that he agrees.
    /// Cancel declines, and the control bar then refuses the login.
    /// </summary>
    public class AgreementDialog : BaseDialog
    {
        private readonly TextBox textBoxAgreement = new TextBox();
        private readonly CheckBox checkBoxAgree = new CheckBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public AgreementDialog()
        {
            // Defaults to CallBackClass.CompalyCode. Because OnLoad reads AgreementType, a caller
            // can set another code before showing the dialog.
            AgreementType = CallBackClass.CompalyCode;
            Text = "用户协议";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            textBoxAgreement.Multiline = true;
            textBoxAgreement.ReadOnly = true;
            textBoxAgreement.ScrollBars = ScrollBars.Vertical;
            textBoxAgreement.SetBounds(10, 10, 620, 410);
            checkBoxAgree.Text = "我已阅读并同意以上协议";
            checkBoxAgree.SetBounds(10, 440, 300, 24);
            // Unticking the box disables OK again, so OK is enabled only while the box is ticked.
            checkBoxAgree.CheckedChanged += (sender, e) => buttonOK.Enabled = checkBoxAgree.Checked;
            buttonOK.Text = "同意";
            buttonOK.Enabled = false;
            // Because each button has a DialogResult, ShowDialog closes and returns OK or Cancel
            // without any click handler.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(460, 440, 80, 28);
            buttonCancel.Text = "不同意";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(550, 440, 80, 28);
            Controls.AddRange(new Control[] { textBoxAgreement, checkBoxAgree, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The company code whose agreement is shown.
        /// </summary>
        public string AgreementType { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string path = Path.Combine(Application.StartupPath, AgreementType + "_DownLoadData", "Agreement.mht");
            // The path is built under the startup folder: code ABC gives
            // <startup>\ABC_DownLoadData\Agreement.mht. If the file is missing, the text box stays
            // empty and the user can still agree, because only the check box controls OK.
            textBoxAgreement.Text = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }
    }
}
