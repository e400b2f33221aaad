namespace LoginSSHelper.Forms
{
    partial class VirtualKeyBoardDialog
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
            this.virtualKeyBoardMain1 = new virtualKeyBoardMain();
            this.SuspendLayout();
            // 
            // virtualKeyBoardMain1
            // 
            this.virtualKeyBoardMain1.BackColor = System.Drawing.Color.SkyBlue;
            this.virtualKeyBoardMain1.Location = new System.Drawing.Point(1, 1);
            this.virtualKeyBoardMain1.Name = "virtualKeyBoardMain1";
            this.virtualKeyBoardMain1.Size = new System.Drawing.Size(325, 100);
            this.virtualKeyBoardMain1.TabIndex = 0;
            // 
            // VirtualKeyBoardDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 236);
            this.Controls.Add(this.virtualKeyBoardMain1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VirtualKeyBoardDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "输入密码";
            this.Load += new System.EventHandler(this.VirtualKeyBoardDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VirtualKeyBoardDialog_FormClosing);
            this.ResumeLayout(false);
        }

        private virtualKeyBoardMain virtualKeyBoardMain1;
    }
}
