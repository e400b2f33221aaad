/*
 * Asks for a strategy password and acts on it according to OperationType. Add stores a new
 * password, Remove checks the stored one and then clears it, and Confirm only checks it. A
 * subclass handles changing a password by asking for the old and the new one. The caller must set
 * the identifying properties and OperationType before ShowDialog, because OnLoad builds the prompt
 * from them and the OK handler uses them to read and write the password through CommonFunction.
 * The stored password is looked up by StrategyGuid when it is set, and otherwise by the portfolio,
 * strategy and version IDs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.Common;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// 策略密码(副柜员密码)的设置、删除和验证
    /// </summary>
    public class PSVPwdManagerDialog : Form
    {
        public enum OperationTypes
        {
            Add,
            Remove,
            Confirm,
            ChangePassword
        }

        /// <summary>
        /// These members are protected so the change-password subclass can reuse the layout, the
        /// prompt label and the stored-password lookup.
        /// </summary>
        protected readonly DTSEnvironmentInfo environment;
        protected readonly TextBox txtPassword = new TextBox();
        protected readonly Label lblInfo = new Label();
        protected readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public PSVPwdManagerDialog(DTSEnvironmentInfo environment)
        {
            this.environment = environment;
            Text = "策略密码";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 110);
            lblInfo.SetBounds(12, 12, 296, 20);
            txtPassword.SetBounds(12, 40, 296, 21);
            txtPassword.PasswordChar = '*';
            btnOK.SetBounds(152, 74, 75, 23);
            btnOK.Text = "确定";
            btnOK.Click += btnOK_Click;
            btnCancel.SetBounds(233, 74, 75, 23);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblInfo, txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public string PortfolioID { get; set; }

        public string StrategyID { get; set; }

        public string SvnVersionID { get; set; }

        public string StrategyName { get; set; }

        public string StrategyGuid { get; set; }

        public OperationTypes OperationType { get; set; }

        /// <summary>
        /// 从非界面线程打开时置顶
        /// </summary>
        public bool IsBringToFront { get; set; }

        /// <summary>
        /// 验证通过的密码
        /// </summary>
        public string PassWord { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Add and Remove each get their own verb, and Confirm and ChangePassword share a
            // third. The subclass then replaces this text in its own OnLoad.
            lblInfo.Text = string.Format("{0} 策略{1}的密码：", OperationType == OperationTypes.Add ? "设置" : OperationType == OperationTypes.Remove ? "删除" : "输入", StrategyName);
            if (IsBringToFront)
            {
                // TopMost together with Activate puts the dialog above other windows when the
                // caller asks for it.
                TopMost = true;
                Activate();
            }
        }

        protected string StoredPassword()
        {
            // A null or empty guid selects the lookup by IDs. Any other guid selects the lookup by
            // guid.
            return string.IsNullOrEmpty(StrategyGuid)
                ? CommonFunction.GetPSVPassword(environment, PortfolioID, StrategyID, SvnVersionID)
                : CommonFunction.GetStrategyPassword(environment, StrategyGuid);
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            string password = txtPassword.Text;
            switch (OperationType)
            {
                case OperationTypes.Add:
                    // Only Add rejects an empty entry. Remove and Confirm compare the text as
                    // typed, so an empty entry passes when the stored value is also empty.
                    if (password.Length == 0)
                    {
                        MessageBox.Show(this, "密码不能为空。", Text);
                        return;
                    }
                    CommonFunction.SetPSVPassword(environment, PortfolioID, StrategyID, SvnVersionID, StrategyGuid, password);
                    break;
                case OperationTypes.Remove:
                case OperationTypes.Confirm:
                    if (password != StoredPassword())
                    {
                        MessageBox.Show(this, "密码错误。", Text);
                        txtPassword.SelectAll();
                        return;
                    }
                    if (OperationType == OperationTypes.Remove)
                    {
                        // Removal is done by writing an empty string as the password.
                        CommonFunction.SetPSVPassword(environment, PortfolioID, StrategyID, SvnVersionID, StrategyGuid, string.Empty);
                    }
                    break;
            }
            // Every path that reaches this point records the typed text in PassWord and closes
            // with OK. This includes an OperationType that has no case above.
            PassWord = password;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 修改策略密码：先输入旧密码，再输入新密码
    /// </summary>
    public class ChangePSVPwdDialog : PSVPwdManagerDialog
    {
        private readonly TextBox txtNewPassword = new TextBox();

        public ChangePSVPwdDialog(DTSEnvironmentInfo environment)
            : base(environment)
        {
            // The subclass sets its own OperationType, so the base OnLoad builds a prompt that the
            // override then replaces.
            OperationType = OperationTypes.ChangePassword;
            ClientSize = new Size(320, 140);
            txtNewPassword.SetBounds(12, 70, 296, 21);
            txtNewPassword.PasswordChar = '*';
            btnOK.Top = 104;
            // The loop moves both buttons down to 104, including Cancel, which is private to the
            // base class. This frees the row at 70 for the second password box.
            foreach (Control c in Controls) if (c is Button) c.Top = 104;
            Controls.Add(txtNewPassword);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblInfo.Text = string.Format("修改策略{0}的密码(旧密码/新密码)：", StrategyName);
        }

        /// <summary>
        /// The base handler is not called, so PassWord stays unset for this dialog. The old
        /// password must match first, and then the new one must be non-empty before it is written.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (txtPassword.Text != StoredPassword())
            {
                MessageBox.Show(this, "旧密码错误。", Text);
                return;
            }
            if (txtNewPassword.Text.Length == 0)
            {
                MessageBox.Show(this, "新密码不能为空。", Text);
                return;
            }
            CommonFunction.SetPSVPassword(environment, PortfolioID, StrategyID, SvnVersionID, StrategyGuid, txtNewPassword.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
