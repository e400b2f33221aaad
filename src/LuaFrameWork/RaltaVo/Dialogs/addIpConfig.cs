/*
 * Runs a modal dialog that collects the settings for one server line and a choice of FTP or HTTP
 * version download, then builds a single HOST element string from them. A caller can set
 * OprationType and fill the public text boxes before showing the dialog, and the Load handler
 * reads OprationType to pick the title. Pressing OK (or Enter, since it is the AcceptButton) runs
 * Check. Only when Check passes does the handler format the attribute templates into m_HOST, copy
 * the name and ip:port, and set DialogResult to OK. The caller then reads HOST, HostName and
 * HostIpport.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Dialog that collects one server line and its version update source, and builds a HOST
    /// element string for the caller.
    /// </summary>
    public class AddIpConfig : BaseDialog
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        /// <summary>
        /// Public text boxes let a caller prefill values for editing. buttonOK_Click reads their
        /// Text directly.
        /// </summary>
        public TextBox textBoxServerName;
        private Label label2;
        public TextBox textBoxServerIP;
        private Label label3;
        public TextBox textBoxServerGUI;
        private Label label4;
        public TextBox textBoxServerMoniter;
        private Label label5;
        public TextBox textBoxServerSSL;
        private Label label8;
        public TextBox textBoxFTPUser;
        private Label label9;
        public TextBox textBoxFTPPwd;
        private Label label10;
        public TextBox textBoxFTPNewVersionPath;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Button buttonOK;
        private Button buttonCancel;
        public TextBox textBoxHTTPNewVersionPath;
        private Label label6;
        /// <summary>
        /// Both radio buttons sit directly in the form's Controls, so WinForms makes them mutually
        /// exclusive. At most one can be checked.
        /// </summary>
        public RadioButton checkBoxFTP;
        public RadioButton checkBoxHttp;

        /// <summary>
        /// Disposes the component container only on an explicit dispose and only when it exists,
        /// then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab indices 0 to 12 follow the visual order, so Tab walks the fields as Check validates
        /// them. buttonOK has no DialogResult, so the dialog stays open until its Click handler
        /// sets one. buttonCancel has Cancel and is the CancelButton, so Esc closes the dialog
        /// without validation.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            textBoxServerName = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            label2 = new System.Windows.Forms.Label();
            textBoxServerIP = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            label3 = new System.Windows.Forms.Label();
            textBoxServerGUI = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            label4 = new System.Windows.Forms.Label();
            textBoxServerMoniter = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            label5 = new System.Windows.Forms.Label();
            textBoxServerSSL = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            label8 = new System.Windows.Forms.Label();
            textBoxFTPUser = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            label9 = new System.Windows.Forms.Label();
            textBoxFTPPwd = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            label10 = new System.Windows.Forms.Label();
            textBoxFTPNewVersionPath = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            textBoxHTTPNewVersionPath = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox();
            label6 = new System.Windows.Forms.Label();
            buttonOK = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            checkBoxFTP = new System.Windows.Forms.RadioButton();
            checkBoxHttp = new System.Windows.Forms.RadioButton();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(5, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 12);
            label1.TabIndex = 0;
            label1.Text = "线路名称";
            //
            // textBoxServerName
            //
            textBoxServerName.Location = new System.Drawing.Point(73, 26);
            textBoxServerName.Name = "textBoxServerName";
            textBoxServerName.Size = new System.Drawing.Size(119, 21);
            textBoxServerName.TabIndex = 0;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(5, 62);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(47, 12);
            label2.TabIndex = 0;
            label2.Text = "IP:端口";
            //
            // textBoxServerIP
            //
            textBoxServerIP.Location = new System.Drawing.Point(73, 58);
            textBoxServerIP.Name = "textBoxServerIP";
            textBoxServerIP.Size = new System.Drawing.Size(119, 21);
            textBoxServerIP.TabIndex = 1;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(229, 30);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(149, 12);
            label3.TabIndex = 0;
            label3.Text = "SCSGUIEDIT_CALP_SUBJECT:";
            //
            // textBoxServerGUI
            //
            textBoxServerGUI.Location = new System.Drawing.Point(397, 26);
            textBoxServerGUI.Name = "textBoxServerGUI";
            textBoxServerGUI.Size = new System.Drawing.Size(180, 21);
            textBoxServerGUI.TabIndex = 2;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(229, 62);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(149, 12);
            label4.TabIndex = 0;
            label4.Text = "SCSMONITOR_CALP_SUBJECT:";
            //
            // textBoxServerMoniter
            //
            textBoxServerMoniter.Location = new System.Drawing.Point(397, 58);
            textBoxServerMoniter.Name = "textBoxServerMoniter";
            textBoxServerMoniter.Size = new System.Drawing.Size(180, 21);
            textBoxServerMoniter.TabIndex = 3;
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(229, 94);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(125, 12);
            label5.TabIndex = 0;
            label5.Text = "SCSSSL_CALP_SUBJECT:";
            //
            // textBoxServerSSL
            //
            textBoxServerSSL.Location = new System.Drawing.Point(397, 90);
            textBoxServerSSL.Name = "textBoxServerSSL";
            textBoxServerSSL.Size = new System.Drawing.Size(180, 21);
            textBoxServerSSL.TabIndex = 4;
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(21, 24);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(53, 12);
            label8.TabIndex = 0;
            label8.Text = "FTP_User";
            //
            // textBoxFTPUser
            //
            textBoxFTPUser.Location = new System.Drawing.Point(89, 20);
            textBoxFTPUser.Name = "textBoxFTPUser";
            textBoxFTPUser.Size = new System.Drawing.Size(180, 21);
            textBoxFTPUser.TabIndex = 5;
            //
            // label9
            //
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(282, 24);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(77, 12);
            label9.TabIndex = 0;
            label9.Text = "FTP_Password";
            //
            // textBoxFTPPwd
            //
            textBoxFTPPwd.Location = new System.Drawing.Point(397, 20);
            textBoxFTPPwd.Name = "textBoxFTPPwd";
            textBoxFTPPwd.PasswordChar = '*';
            textBoxFTPPwd.Size = new System.Drawing.Size(180, 21);
            textBoxFTPPwd.TabIndex = 6;
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(15, 61);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(83, 12);
            label10.TabIndex = 0;
            label10.Text = "FTP新版本路径";
            //
            // textBoxFTPNewVersionPath
            //
            textBoxFTPNewVersionPath.Location = new System.Drawing.Point(130, 61);
            textBoxFTPNewVersionPath.Name = "textBoxFTPNewVersionPath";
            textBoxFTPNewVersionPath.Size = new System.Drawing.Size(447, 21);
            textBoxFTPNewVersionPath.TabIndex = 7;
            //
            // groupBox1
            //
            groupBox1.Controls.Add(textBoxServerName);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(textBoxServerIP);
            groupBox1.Controls.Add(textBoxServerMoniter);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(textBoxServerGUI);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(textBoxServerSSL);
            groupBox1.Controls.Add(label4);
            groupBox1.Location = new System.Drawing.Point(12, 11);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(606, 122);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "服务器配置";
            //
            // groupBox2
            //
            groupBox2.Controls.Add(textBoxFTPNewVersionPath);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(textBoxFTPPwd);
            groupBox2.Controls.Add(label10);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(textBoxFTPUser);
            groupBox2.Location = new System.Drawing.Point(10, 149);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(606, 101);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "版本下载配置 1.FTP配置";
            //
            // groupBox3
            //
            groupBox3.Controls.Add(textBoxHTTPNewVersionPath);
            groupBox3.Controls.Add(label6);
            groupBox3.Location = new System.Drawing.Point(10, 269);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(606, 77);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "版本下载配置 2.HTTP配置";
            //
            // textBoxHTTPNewVersionPath
            //
            textBoxHTTPNewVersionPath.Location = new System.Drawing.Point(130, 30);
            textBoxHTTPNewVersionPath.Name = "textBoxHTTPNewVersionPath";
            textBoxHTTPNewVersionPath.Size = new System.Drawing.Size(447, 21);
            textBoxHTTPNewVersionPath.TabIndex = 8;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(15, 30);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(89, 12);
            label6.TabIndex = 0;
            label6.Text = "HTTP新版本路径";
            //
            // buttonOK
            //
            buttonOK.Location = new System.Drawing.Point(444, 384);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 22);
            buttonOK.TabIndex = 11;
            buttonOK.Text = "确定";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(541, 384);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 22);
            buttonCancel.TabIndex = 12;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            //
            // checkBoxFTP
            //
            checkBoxFTP.AutoSize = true;
            checkBoxFTP.Location = new System.Drawing.Point(15, 371);
            checkBoxFTP.Name = "checkBoxFTP";
            checkBoxFTP.Size = new System.Drawing.Size(137, 16);
            checkBoxFTP.TabIndex = 9;
            checkBoxFTP.TabStop = true;
            checkBoxFTP.Text = "启用FTP版本下载配置";
            checkBoxFTP.UseVisualStyleBackColor = true;
            //
            // checkBoxHttp
            //
            checkBoxHttp.AutoSize = true;
            checkBoxHttp.Location = new System.Drawing.Point(179, 371);
            checkBoxHttp.Name = "checkBoxHttp";
            checkBoxHttp.Size = new System.Drawing.Size(143, 16);
            checkBoxHttp.TabIndex = 10;
            checkBoxHttp.TabStop = true;
            checkBoxHttp.Text = "启用HTTP版本下载配置";
            checkBoxHttp.UseVisualStyleBackColor = true;
            //
            // AddIpConfig
            //
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(628, 423);
            Controls.Add(checkBoxHttp);
            Controls.Add(checkBoxFTP);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Name = "AddIpConfig";
            Text = "添加连接配置";
            TopMost = true;
            Load += new System.EventHandler(AddIpConfig_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(AddIpConfig_FormClosing);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private string m_serverStr = " name='{0}' ipport='{1}' SCSGUIEDIT_CALP_SUBJECT='{2}' SCSMONITOR_CALP_SUBJECT='{3}' SCSSSL_CALP_SUBJECT='{4}' ";
        private string m_ftp = " FTP_User_temp='{0}' FTP_Password_temp='{1}' FTP_NewVersionPath='{2}' ";
        private string m_fttp = " NewVersionPath='{0}' ";
        /// <summary>
        /// Used only in FTP mode. It writes the FTP user and password a second time under the
        /// non-temp attribute names, next to Update_Type='FTP'.
        /// </summary>
        private string m_type = " FTP_User='{0}' FTP_Password='{1}' Update_Type='{2}'";
        /// <summary>
        /// The four fragments fill the slots in the order server, type, ftp, http. Because each
        /// fragment carries its own spaces, the result contains runs of several spaces between
        /// attributes.
        /// </summary>
        private string m_HOSTtemp = "<HOST {0} {1} {2} {3}/>";
        /// <summary>
        /// Stays "" unless OK succeeded, because only buttonOK_Click assigns it, after Check
        /// passes.
        /// </summary>
        public string HOST
        {
            get { return m_HOST; }
        }
        public string HostName
        {
            get { return m_HostName; }
        }
        public string HostIpport
        {
            get { return m_Ipport; }
        }
        /// <summary>
        /// Start empty, so after a cancelled dialog all three properties return "".
        /// </summary>
        private string m_HOST = "";
        private string m_HostName = "";
        private string m_Ipport = "";
        /// <summary>
        /// Defaults to "add". Only the exact value "edit" changes the title in Load, and any other
        /// value keeps the add title.
        /// </summary>
        private string m_OprationType = "add";

        /// <summary>
        /// Must be set before the form loads, since AddIpConfig_Load reads it once at that point.
        /// </summary>
        public string OprationType
        {
            get { return m_OprationType; }
            set { m_OprationType = value; }
        }

        public AddIpConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validates first and then builds three fragments that do not depend on the mode. The mode
        /// only decides the type fragment, so FTP and HTTP values are both formatted even when
        /// empty.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                string server = "";
                string ftp = "";
                string fttp = "";
                string type = "";
                // The IP:port text is inserted as typed. Check only requires it to be non-empty,
                // so its format is never parsed.
                server = string.Format(m_serverStr, textBoxServerName.Text, textBoxServerIP.Text, textBoxServerGUI.Text, textBoxServerMoniter.Text, textBoxServerSSL.Text);
                ftp = string.Format(m_ftp, textBoxFTPUser.Text, textBoxFTPPwd.Text, textBoxFTPNewVersionPath.Text);
                fttp = string.Format(m_fttp, textBoxHTTPNewVersionPath.Text);
                // Check has already required one of the two radio buttons, so reaching the else
                // branch means HTTP is selected.
                if (checkBoxFTP.Checked)
                {
                    type = string.Format(m_type, textBoxFTPUser.Text, textBoxFTPPwd.Text, "FTP");
                }
                else
                {
                    // This literal has no leading space, unlike m_type. The spaces in m_HOSTtemp
                    // still separate it from the server attributes.
                    type = string.Format("Update_Type='{0}'", "HTTP");
                }
                // Copied from the same text boxes used in the server fragment, so HostName and
                // HostIpport always match the name and ipport attributes inside HOST.
                m_HostName = textBoxServerName.Text;
                m_Ipport = textBoxServerIP.Text;
                // Joins the four fragments in this order: server attributes, the active update
                // attributes, the FTP values stored under the "_temp" names, then the HTTP path.
                // Both FTP and HTTP values are written whichever mode is chosen, so switching mode
                // later can reuse the other set.
                m_HOST = string.Format(m_HOSTtemp, server, type, ftp, fttp);
                // DialogResult is set only after Check passes. Setting it closes the modal dialog,
                // so HOST, HostName and HostIpport hold new values only when the result is OK.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Checks the fields in form order and stops at the first failure. It shows a message and
        /// moves focus to the offending control, so the user fixes one field at a time.
        /// </summary>
        private bool Check()
        {
            if (textBoxServerName.Text == "")
            {
                BaseMessageBox.Show("请输入连接名称!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxServerName.Focus();
                return false;
            }
            // Line names must not contain an underscore. An empty name is rejected by the check
            // above this one, before this test runs.
            if (textBoxServerName.Text.Contains("_"))
            {
                BaseMessageBox.Show("线路连接名称不可包含下划线!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxServerName.Focus();
                return false;
            }
            // Any non-empty text passes, including text without a colon or port.
            if (textBoxServerIP.Text == "")
            {
                BaseMessageBox.Show("请输入服务器IP,端口!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxServerIP.Focus();
                return false;
            }
            if (textBoxServerGUI.Text == "")
            {
                BaseMessageBox.Show("请输入服务器SCSGUIEDIT_CALP_SUBJECT!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxServerGUI.Focus();
                return false;
            }
            if (textBoxServerMoniter.Text == "")
            {
                BaseMessageBox.Show("请输入服务器SCSMONITOR_CALP_SUBJECT!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxServerMoniter.Focus();
                return false;
            }
            if (textBoxServerSSL.Text == "")
            {
                BaseMessageBox.Show("请输入服务器SCSSSL_CALP_SUBJECT!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxServerSSL.Focus();
                return false;
            }
            // The radio buttons may both start unchecked, so an explicit choice of update source
            // is required.
            if (!checkBoxFTP.Checked && !checkBoxHttp.Checked)
            {
                BaseMessageBox.Show("请选择一种版本下载方式!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Focus goes to the FTP radio button as the first of the two choices.
                checkBoxFTP.Focus();
                return false;
            }
            // In FTP mode the path, user and password must all be non-empty. A value of only
            // spaces passes, because only "" is rejected.
            if (checkBoxFTP.Checked)
            {
                // The path is checked before the user and password, even though the user box comes
                // first on screen, so the path message can appear first.
                if (textBoxFTPNewVersionPath.Text == "")
                {
                    BaseMessageBox.Show("请输入服务器配置路径!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxFTPNewVersionPath.Focus();
                    return false;
                }
                if (textBoxFTPUser.Text == "")
                {
                    BaseMessageBox.Show("请输入服务器FTP_User!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxFTPUser.Focus();
                    return false;
                }
                if (textBoxFTPPwd.Text == "")
                {
                    BaseMessageBox.Show("请输入服务器FTP_Password!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxFTPPwd.Focus();
                    return false;
                }
            }
            // In HTTP mode only the HTTP path is required. The FTP fields may stay empty.
            if (checkBoxHttp.Checked)
            {
                if (textBoxHTTPNewVersionPath.Text == "")
                {
                    BaseMessageBox.Show("请输入服务器配置路径!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxHTTPNewVersionPath.Focus();
                    return false;
                }
            }
            // Reached only when every required field for the chosen mode is non-empty.
            return true;
        }

        /// <summary>
        /// Logger named after this class. It is used only for load and close tracing.
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Runs once when the form is first shown, after the caller has had the chance to set
        /// OprationType.
        /// </summary>
        private void AddIpConfig_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // Only the title changes for "edit". The fields are not filled here, so the caller
            // must set the public text boxes before showing the dialog.
            if (m_OprationType == "edit")
            {
                this.Text = "编辑连接配置";
            }
        }

        /// <summary>
        /// Only logs, and never sets e.Cancel. Closing goes ahead for OK, Cancel, Esc and the
        /// window close box alike.
        /// </summary>
        private void AddIpConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }
    }
}
