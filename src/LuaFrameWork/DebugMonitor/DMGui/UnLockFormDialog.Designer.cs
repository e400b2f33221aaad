namespace DebugMonitor.DMGui
{
    partial class UnLockFormDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

        }
        #region Windows 窗体设计器生成的代码
        private System.Windows.Forms.Button buttonOK;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPwd = new System.Windows.Forms.TextBox();
            this.buttonVirtualKeyBoard = new System.Windows.Forms.Button();
            this.buttonExist = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(194, 37);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 21);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "密码：";
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Location = new System.Drawing.Point(72, 9);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new System.Drawing.Size(109, 21);
            this.textBoxPwd.TabIndex = 2;
            this.textBoxPwd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPwd_KeyUp);
            // 
            // buttonVirtualKeyBoard
            // 
            this.buttonVirtualKeyBoard.BackgroundImage = global::LuaFrameWork.Properties.Resources.Keyboard;
            this.buttonVirtualKeyBoard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonVirtualKeyBoard.Location = new System.Drawing.Point(194, 7);
            this.buttonVirtualKeyBoard.Name = "buttonVirtualKeyBoard";
            this.buttonVirtualKeyBoard.Size = new System.Drawing.Size(31, 21);
            this.buttonVirtualKeyBoard.TabIndex = 0;
            this.buttonVirtualKeyBoard.UseVisualStyleBackColor = true;
            this.buttonVirtualKeyBoard.Click += new System.EventHandler(this.buttonVirtualKeyBoard_Click);
            // 
            // buttonExist
            // 
            this.buttonExist.Location = new System.Drawing.Point(15, 37);
            this.buttonExist.Name = "buttonExist";
            this.buttonExist.Size = new System.Drawing.Size(75, 21);
            this.buttonExist.TabIndex = 0;
            this.buttonExist.Text = "退出系统";
            this.buttonExist.UseVisualStyleBackColor = true;
            this.buttonExist.Click += new System.EventHandler(this.buttonExist_Click);
            // 
            // UnLockFormDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 69);
            this.Controls.Add(this.textBoxPwd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonVirtualKeyBoard);
            this.Controls.Add(this.buttonExist);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnLockFormDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "解锁";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UnLockFormDialog_FormClosing);
            this.Load += new System.EventHandler(this.UnLockFormDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPwd;
        private System.Windows.Forms.Button buttonVirtualKeyBoard;
        private System.Windows.Forms.Button buttonExist;
    }
}
