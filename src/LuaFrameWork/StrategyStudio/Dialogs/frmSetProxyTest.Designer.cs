namespace StrategyStudio.Dialogs
{
    partial class frmSetProxyTest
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
            this.labInfo = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.Location = new System.Drawing.Point(25, 31);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(101, 12);
            this.labInfo.TabIndex = 3;
            this.labInfo.Text = "正在连接，请稍等";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(98, 105);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmSetProxyTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 167);
            this.Controls.Add(this.labInfo);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetProxyTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "代理测试";
            this.Load += new System.EventHandler(this.frmSetProxyTest_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSetProxyTest_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.Button btnClose;
    }
}
