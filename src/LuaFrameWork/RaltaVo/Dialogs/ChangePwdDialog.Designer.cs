namespace RaltaVo.Dialogs
{
    partial class ChangePwdDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxUserID = new System.Windows.Forms.TextBox();
            this.textBoxOldPwd = new System.Windows.Forms.TextBox();
            this.textBoxNewPwd1 = new System.Windows.Forms.TextBox();
            this.textBoxNewPwd2 = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelpwdState = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "新密码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "确认新密码";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "旧密码";
            // 
            // textBoxUserID
            // 
            this.textBoxUserID.Enabled = false;
            this.textBoxUserID.Location = new System.Drawing.Point(88, 15);
            this.textBoxUserID.Name = "textBoxUserID";
            this.textBoxUserID.Size = new System.Drawing.Size(153, 21);
            this.textBoxUserID.TabIndex = 4;
            // 
            // textBoxOldPwd
            // 
            this.textBoxOldPwd.Location = new System.Drawing.Point(88, 43);
            this.textBoxOldPwd.Name = "textBoxOldPwd";
            this.textBoxOldPwd.PasswordChar = '*';
            this.textBoxOldPwd.Size = new System.Drawing.Size(153, 21);
            this.textBoxOldPwd.TabIndex = 5;
            // 
            // textBoxNewPwd1
            // 
            this.textBoxNewPwd1.Location = new System.Drawing.Point(88, 71);
            this.textBoxNewPwd1.Name = "textBoxNewPwd1";
            this.textBoxNewPwd1.PasswordChar = '*';
            this.textBoxNewPwd1.Size = new System.Drawing.Size(153, 21);
            this.textBoxNewPwd1.TabIndex = 6;
            this.textBoxNewPwd1.TextChanged += new System.EventHandler(this.textBoxNewPwd1_TextChanged);
            // 
            // textBoxNewPwd2
            // 
            this.textBoxNewPwd2.Location = new System.Drawing.Point(88, 98);
            this.textBoxNewPwd2.Name = "textBoxNewPwd2";
            this.textBoxNewPwd2.PasswordChar = '*';
            this.textBoxNewPwd2.ShortcutsEnabled = false;
            this.textBoxNewPwd2.Size = new System.Drawing.Size(153, 21);
            this.textBoxNewPwd2.TabIndex = 7;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(99, 157);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 22);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelpwdState
            // 
            this.labelpwdState.AutoSize = true;
            this.labelpwdState.Location = new System.Drawing.Point(113, 134);
            this.labelpwdState.Name = "labelpwdState";
            this.labelpwdState.Size = new System.Drawing.Size(0, 12);
            this.labelpwdState.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 131);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "密码强度";
            // 
            // ChangePwdDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 191);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxNewPwd2);
            this.Controls.Add(this.textBoxNewPwd1);
            this.Controls.Add(this.textBoxOldPwd);
            this.Controls.Add(this.textBoxUserID);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelpwdState);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ChangePwdDialog";
            this.Text = "修改密码";
            this.Load += new System.EventHandler(this.ChangePwdDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangePwdDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxUserID;
        internal System.Windows.Forms.TextBox textBoxOldPwd;
        internal System.Windows.Forms.TextBox textBoxNewPwd1;
        private System.Windows.Forms.TextBox textBoxNewPwd2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelpwdState;
        private System.Windows.Forms.Label label5;
    }
}
