namespace ProxySetting
{
    partial class FrmSetProxy
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labType = new System.Windows.Forms.Label();
            this.cbbProxyType = new System.Windows.Forms.ComboBox();
            this.labIP = new System.Windows.Forms.Label();
            this.txtProxyIP = new System.Windows.Forms.TextBox();
            this.labPort = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.labUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labType.Location = new System.Drawing.Point(12, 15);
            this.labType.Size = new System.Drawing.Size(70, 12);
            this.labType.Text = "代理类型";
            this.cbbProxyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbProxyType.Items.AddRange(new object[] { "不使用代理", "HTTP代理" });
            this.cbbProxyType.Location = new System.Drawing.Point(90, 12);
            this.cbbProxyType.Name = "cbbProxyType";
            this.cbbProxyType.Size = new System.Drawing.Size(180, 20);
            this.cbbProxyType.SelectedIndexChanged += new System.EventHandler(this.cbbProxyType_SelectedIndexChanged);
            this.labIP.Location = new System.Drawing.Point(12, 45);
            this.labIP.Size = new System.Drawing.Size(70, 12);
            this.labIP.Text = "代理地址";
            this.txtProxyIP.Location = new System.Drawing.Point(90, 42);
            this.txtProxyIP.Name = "txtProxyIP";
            this.txtProxyIP.Size = new System.Drawing.Size(180, 21);
            this.labPort.Location = new System.Drawing.Point(12, 75);
            this.labPort.Size = new System.Drawing.Size(70, 12);
            this.labPort.Text = "代理端口";
            this.txtProxyPort.Location = new System.Drawing.Point(90, 72);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(180, 21);
            this.labUserName.Location = new System.Drawing.Point(12, 105);
            this.labUserName.Size = new System.Drawing.Size(70, 12);
            this.labUserName.Text = "用户名";
            this.txtUserName.Location = new System.Drawing.Point(90, 102);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 21);
            this.labPassword.Location = new System.Drawing.Point(12, 135);
            this.labPassword.Size = new System.Drawing.Size(70, 12);
            this.labPassword.Text = "密码";
            this.txtPassword.Location = new System.Drawing.Point(90, 132);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 21);
            this.btnTest.Location = new System.Drawing.Point(12, 170);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.Text = "测试";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            this.btnSave.Location = new System.Drawing.Point(114, 170);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(195, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 207);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labType, this.cbbProxyType, this.labIP, this.txtProxyIP,
                this.labPort, this.txtProxyPort, this.labUserName, this.txtUserName, this.labPassword, this.txtPassword,
                this.btnTest, this.btnSave, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmSetProxy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置代理服务器";
            this.Load += new System.EventHandler(this.FrmSetProxy_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labType;
        private System.Windows.Forms.ComboBox cbbProxyType;
        private System.Windows.Forms.Label labIP;
        private System.Windows.Forms.TextBox txtProxyIP;
        private System.Windows.Forms.Label labPort;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label labUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label labPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
