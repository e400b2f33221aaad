/*
 * A Windows Forms dialog that changes a user's password through a web service and, for systems
 * that require a USB key, also writes a key derived from the new password into an ET99 token.
 * Before the OK button is used, the caller sets UserID and WebServicesURL. btnOK_Click checks the
 * inputs and asks the system whether the key is needed. If it is, it reads the token record with
 * GetUSBKeyInfo and opens the token with LoginUsbKey, which stores the handle that SetPwdToUsbKey
 * later writes through. After a successful change, the caller can read Newpassword and sees
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using log4net;
using StrategyStudio.CustomControls;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Dialogs
{
    public class FrmModifyPassword : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private IContainer components;
        /// <summary>
        /// A single warning balloon shared by both new-password boxes; each use sets its Text and
        /// moves its Parent to the box that overflowed.
        /// </summary>
        private EditBalloon m_eb = new EditBalloon();
        private GroupBox gbTop;
        /// <summary>
        /// Filled by et_OpenToken in LoginUsbKey and read by SetPwdToUsbKey, so the token must be
        /// opened before the key is written.
        /// </summary>
        private IntPtr m_ET99Handle = IntPtr.Zero;
        /// <summary>
        /// Stays null unless the change succeeds, so Newpassword is null after a cancel or a
        /// failure.
        /// </summary>
        private string newPassword;
        private TextBox txtNewPassword;
        private TextBox txtOldPassword;
        private TextBox txtSurePassword;
        private TextBox txtUserName;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button btnOK;
        private Button btnCancle;
        private string oldPassword;
        /// <summary>
        /// Selects both the environment lookup and the WebServices instance used for the change and
        /// the query, so it must be set before OK is pressed.
        /// </summary>
        private string webServicesURL;

        /// <summary>
        /// The balloon's title and icon are set once here; each handler sets only the text and the
        /// anchor control.
        /// </summary>
        public FrmModifyPassword()
        {
            this.InitializeComponent();
            this.ShowIcon = true;
            this.Icon = StrategyStudio.Properties.Resources.DZH_Icon_New;
            m_eb.Title = "提示";
            m_eb.TitleIcon = TooltipIcon.Warning;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbTop = new System.Windows.Forms.GroupBox();
            this.txtSurePassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.gbTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTop
            // 
            this.gbTop.Controls.Add(this.txtSurePassword);
            this.gbTop.Controls.Add(this.label4);
            this.gbTop.Controls.Add(this.txtNewPassword);
            this.gbTop.Controls.Add(this.label3);
            this.gbTop.Controls.Add(this.txtOldPassword);
            this.gbTop.Controls.Add(this.label2);
            this.gbTop.Controls.Add(this.txtUserName);
            this.gbTop.Controls.Add(this.label1);
            this.gbTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbTop.Location = new System.Drawing.Point(0, 0);
            this.gbTop.Name = "gbTop";
            this.gbTop.Size = new System.Drawing.Size(284, 122);
            this.gbTop.TabIndex = 0;
            this.gbTop.TabStop = false;
            // 
            // txtSurePassword
            // 
            this.txtSurePassword.Location = new System.Drawing.Point(99, 94);
            this.txtSurePassword.Name = "txtSurePassword";
            this.txtSurePassword.Size = new System.Drawing.Size(143, 21);
            this.txtSurePassword.TabIndex = 7;
            this.txtSurePassword.UseSystemPasswordChar = true;
            this.txtSurePassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSurePassword_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "密码确认：";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(99, 69);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Size = new System.Drawing.Size(143, 21);
            this.txtNewPassword.TabIndex = 5;
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewPassword_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "新密码：";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(99, 43);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.Size = new System.Drawing.Size(143, 21);
            this.txtOldPassword.TabIndex = 3;
            this.txtOldPassword.UseSystemPasswordChar = true;
            this.txtOldPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOldPassword_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "原密码：";
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(99, 18);
            this.txtUserName.MaxLength = 32;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(143, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名：";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(141, 128);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(58, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(214, 128);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(58, 23);
            this.btnCancle.TabIndex = 2;
            this.btnCancle.Text = "取消(&C)";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // FrmModifyPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 162);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmModifyPassword";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改密码";
            this.gbTop.ResumeLayout(false);
            this.gbTop.PerformLayout();
            this.ResumeLayout(false);

        }

        public string OldPassword
        {
            set
            {
                this.oldPassword = value;
            }
        }

        /// <summary>
        /// Must be assigned before the dialog is shown; otherwise the lookups in btnOK_Click
        /// receive null.
        /// </summary>
        public string WebServicesURL
        {
            set
            {
                this.webServicesURL = value;
            }
        }

        public string Newpassword
        {
            get
            {
                return this.newPassword;
            }
        }

        /// <summary>
        /// Fills the disabled user-name box. Its trimmed text is the account sent to
        /// ChangePassword, and its raw text is the key for the USB record query.
        /// </summary>
        public string UserID
        {
            set
            {
                this.txtUserName.Text = value;
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter acts as Tab here, moving to the new password box.
        /// </summary>
        private void txtOldPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.txtNewPassword.Focus();
            }
        }

        /// <summary>
        /// KeyPress fires before the typed character is inserted, so the length test encrypts the
        /// text without the pending character. Enter and Backspace skip the test so the user can
        /// always submit or shorten. Setting Handled drops the keystroke once the encrypted form is
        /// longer than 50 characters.
        /// </summary>
        private void txtNewPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.btnOK.Focus();

                return;
            }
            if (e.KeyChar == '\b')
            {
                return;
            }
            if (LuaFrameWork.SystemFile.AESHelper.Encrypt(this.txtNewPassword.Text).Length > 50)
            {
                m_eb.Text = "密码太长！";
                m_eb.Parent = this.txtNewPassword;
                m_eb.Show();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same rule as the new password box, so the confirmation cannot grow past the length the
        /// new password is held to.
        /// </summary>
        private void txtSurePassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.btnOK.Focus();

                return;
            }
            if (e.KeyChar == '\b')
            {
                return;
            }

            if (LuaFrameWork.SystemFile.AESHelper.Encrypt(this.txtSurePassword.Text).Length > 50)
            {
                m_eb.Text = "密码太长！";
                m_eb.Parent = this.txtSurePassword;
                m_eb.Show();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The checks run in a fixed order and only the first failure is shown. Values are trimmed
        /// first, so "abc " and "abc" count as equal both in the same-password check and in the
        /// confirmation check.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string oldPwd = this.txtOldPassword.Text.Trim();
            string newPwd = this.txtNewPassword.Text.Trim();
            string confirmPwd = this.txtSurePassword.Text.Trim();
            if (string.IsNullOrEmpty(oldPwd))
            {
                MessageBox.Show("请填写原始密码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else if (string.IsNullOrEmpty(newPwd))
            {
                MessageBox.Show("请填写新密码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else if (oldPwd == newPwd)
            {
                MessageBox.Show("新密码和原始密码不能相同！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else if (string.IsNullOrEmpty(confirmPwd))
            {
                MessageBox.Show("请输入确认密码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else if (newPwd != confirmPwd)
            {
                MessageBox.Show("输入的新密码和确认密码不一致。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else
            {
                try
                {
                    DTSEnvironmentInfo info = EnvironmentManager.GetEnvironmentInfomationWithWebServicesURL(this.webServicesURL);
                    // Only the reply "0" takes the USB key path; any other reply changes the
                    // password on the server alone, and keyid stays 0.
                    string usbKeyCertify = StudioIPCExecutor.GetInstance().RequestSMCommand(info.DTSSystemID, "IsUSBKeyCertify", new string[0]);
                    int keyid = 0;
                    if (usbKeyCertify == "0")
                    {
                        DataSet uSBKeyInfo = this.GetUSBKeyInfo();
                        // GetUSBKeyInfo returns null when the query throws, and that ends up at
                        // the same contact-the-administrator message as an empty result.
                        if ((uSBKeyInfo != null) && (uSBKeyInfo.Tables[0].Rows.Count > 0))
                        {
                            string usbPID = uSBKeyInfo.Tables[0].Rows[0]["USBPID"].ToString();
                            string usbSopin = uSBKeyInfo.Tables[0].Rows[0]["USBSOPIN"].ToString();
                            // int.Parse throws on a non-numeric value, and the outer catch turns
                            // that into an error message.
                            keyid = int.Parse(uSBKeyInfo.Tables[0].Rows[0]["USBKeyID"].ToString());
                            log.InfoFormat("usbPID:{0} usbKeyID:{1}", usbPID, keyid);
                            if (!this.LoginUsbKey(usbPID, usbSopin))
                            {
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show("请联系管理员初始化U盾！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            return;
                        }
                    }
                    // The server is changed before the token, so a token failure needs the
                    // compensating call below.
                    if (WebServices.Instance[this.webServicesURL].ChangePassword(this.txtUserName.Text.Trim(), oldPwd, newPwd))
                    {
                        // On a token write failure, the change is reversed by calling
                        // ChangePassword with the new and old passwords swapped. The result of
                        // that call is not checked.
                        if ((usbKeyCertify == "0") && !this.SetPwdToUsbKey(keyid, newPwd))
                        {
                            WebServices.Instance[this.webServicesURL].ChangePassword(this.txtUserName.Text.Trim(), newPwd, oldPwd);
                            MessageBox.Show("写入密码到U盾失败！请联系管理员");
                            return;
                        }
                        this.newPassword = newPwd;
                        MessageBox.Show("修改密码成功。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        // The stored login password is updated only for the DTS login type.
                        if (GlobalVariables.LogInType == LogType.DTS)
                        {
                            LogInfo.Password = newPwd;
                        }
                        this.DialogResult = DialogResult.OK;
                        base.Close();
                    }
                    else
                    {
                        MessageBox.Show("修改密码失败！\n原始密码输入错误!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                catch (Exception exception)
                {
                    log.Error(exception);
                    MessageBox.Show("修改密码失败具体信息如下：\n" + exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private DataSet GetUSBKeyInfo()
        {
            // Single quotes are doubled so the name stays inside the SQL literal; for example, a'b
            // becomes a''b.
            string sql = string.Format("select * from dtsuseridusbinfo where DTSUserID='{0}'", this.txtUserName.Text.Replace("'", "''"));
            DataSet sett = null;
            try
            {
                // Errors are logged and swallowed, so callers must treat null as failure.
                sett = WebServices.Instance[this.webServicesURL].Query(sql);
            }
            catch (Exception exception)
            {
                log.Error(exception);
            }
            return sett;
        }

        /// <summary>
        /// Builds an HMAC-MD5 of the ASCII password bytes under a random numeric key and stores the
        /// 32-byte digest in token slot keyid, using the handle left by LoginUsbKey. Returns false
        /// only when et_SetKey reports an error.
        /// </summary>
        private bool SetPwdToUsbKey(int keyid, string newPwd)
        {
            byte[] des = new byte[newPwd.Length];
            // ASCII encoding gives one byte per character, so the byte count equals newPwd.Length;
            // characters outside ASCII become '?'.
            des = Encoding.ASCII.GetBytes(newPwd);
            byte[] src = new byte[0x33];
            // byte.Parse throws OverflowException for a password longer than 255 characters;
            // btnOK_Click catches that.
            byte desLength = byte.Parse(newPwd.Length.ToString());

            byte[] randomBytes = new byte[4];
            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(randomBytes);
            }
            // The remainder lies in 0..999999998, so the key lies in 1..999999999. For example, a
            // raw value of 1000000000 gives remainder 1 and key 2.
            int key = (int)(BitConverter.ToUInt32(randomBytes, 0) % 999999999u) + 1;

            // The key's decimal digits serve as the HMAC key, and their count, from 1 to 9, is
            // passed as its length.
            src = Encoding.ASCII.GetBytes(key.ToString());
            byte srcLength = (byte)key.ToString().Length;
            byte[] pDigest = new byte[0x20];
            byte[] pMessageDigest = new byte[0x10];
            uint num = ET99API.MD5_HMAC(src, srcLength, des, desLength, pDigest, pMessageDigest);

            string str = "";
            for (int i = 0; i < 0x10; i++)
            {
                str = str + string.Format("{0:X2}", pMessageDigest[i]);
            }
            string str2 = "";
            for (int j = 0; j < 0x20; j++)
            {
                str2 = str2 + string.Format("{0:X2}", pDigest[j]);
            }
            // Only pDigest is written; a nonzero status is logged with its text and reported as
            // failure.
            num = ET99API.et_SetKey(this.m_ET99Handle, keyid, pDigest);
            if (num != 0)
            {
                log.Error("写入密码到U盾失败！错误：" + ET99API.ShowResultText(num));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds, opens and verifies the token, stopping at the first nonzero status with a log
        /// entry, a message box and false. The PID and SOPIN come from the database row read by
        /// GetUSBKeyInfo.
        /// </summary>
        private bool LoginUsbKey(string usbPID, string usbSOPIN)
        {
            uint num;
            int ptokennum = 0;
            byte[] pPID = Encoding.ASCII.GetBytes(usbPID);
            if ((num = ET99API.et_FindToken(pPID, out ptokennum)) != 0)
            {
                log.Error(ET99API.ShowResultText(num));
                MessageBox.Show("请插入U盾！错误：" + ET99API.ShowResultText(num));
                return false;
            }
            log.InfoFormat("找到{0}个U盾", ptokennum);
            // On success, the handle written here is the one SetPwdToUsbKey uses afterwards.
            if ((num = ET99API.et_OpenToken(ref this.m_ET99Handle, pPID, 1)) != 0)
            {
                log.Error("打开U盾失败！错误：" + ET99API.ShowResultText(num));
                MessageBox.Show("打开U盾失败！请确认您的PID正确。\r\n\r\n错误：" + ET99API.ShowResultText(num));
                return false;
            }
            byte[] pSOPIN = Encoding.ASCII.GetBytes(usbSOPIN);
            if ((num = ET99API.et_Verify(this.m_ET99Handle, 1, pSOPIN)) != 0)
            {
                log.Error("超级用户登录认证失败！错误：" + ET99API.ShowResultText(num));
                MessageBox.Show("超级用户登录认证失败！\r\n\r\n错误：" + ET99API.ShowResultText(num));
                return false;
            }
            log.Info("超级用户登录认证成功！");
            return true;
        }
    }
}
