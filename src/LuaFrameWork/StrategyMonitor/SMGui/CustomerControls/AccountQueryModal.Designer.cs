namespace StrategyMonitor.SMGui.CustomerControls
{
    partial class AccountQueryModal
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountQueryModal));
            this.sfgAccount = new System.Windows.Forms.SaveFileDialog();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.wbAccount = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // sfgAccount
            // 
            resources.ApplyResources(this.sfgAccount, "sfgAccount");
            // 
            // btnSubmit
            // 
            this.btnSubmit.AccessibleDescription = null;
            this.btnSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.BackgroundImage = null;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // wbAccount
            // 
            this.wbAccount.AccessibleDescription = null;
            this.wbAccount.AccessibleName = null;
            resources.ApplyResources(this.wbAccount, "wbAccount");
            this.wbAccount.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAccount.Name = "wbAccount";
            // 
            // AccountQueryModal
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.wbAccount);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "AccountQueryModal";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.AccountQueryModal_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccountQueryModal_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SaveFileDialog sfgAccount;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.WebBrowser wbAccount;
    }
}
