namespace RaltaVo.Dialogs.CommonStrategy
{
    partial class CommonStrategyForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.WebBrowser webBrowserStrategy;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem loadingCircleToolStripMenuItem1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private RaltaVo.Common.ButtonToolStripItem buttonToolStripItem1;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonStrategyForm));
            this.loadingCircleToolStripMenuItem1 = new StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem();
            this.buttonToolStripItem1 = new RaltaVo.Common.ButtonToolStripItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.webBrowserStrategy = new System.Windows.Forms.WebBrowser();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // loadingCircleToolStripMenuItem1
            // 
            this.loadingCircleToolStripMenuItem1.AccessibleDescription = null;
            resources.ApplyResources(this.loadingCircleToolStripMenuItem1, "loadingCircleToolStripMenuItem1");
            this.loadingCircleToolStripMenuItem1.BackgroundImage = null;
            // 
            // loadingCircleToolStripMenuItem1.LoadingCircleControl
            // 
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.AccessibleDescription = null;
            resources.ApplyResources(this.loadingCircleToolStripMenuItem1.LoadingCircleControl, "loadingCircleToolStripMenuItem1");
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.BackgroundImage = null;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = System.Drawing.Color.DarkGreen;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Font = null;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 6;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 9;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 7;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 100;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 4;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.StylePreset = StrategyMonitor.SMGui.CustomerControls.LoadingCircle.StylePresets.Firefox;
            this.loadingCircleToolStripMenuItem1.Name = "loadingCircleToolStripMenuItem1";
            // 
            // buttonToolStripItem1
            // 
            this.buttonToolStripItem1.AccessibleDescription = null;
            resources.ApplyResources(this.buttonToolStripItem1, "buttonToolStripItem1");
            this.buttonToolStripItem1.BackgroundImage = null;
            // 
            // buttonToolStripItem1.LoadingButton
            // 
            this.buttonToolStripItem1.LoadingButton.AccessibleDescription = null;
            resources.ApplyResources(this.buttonToolStripItem1.LoadingButton, "buttonToolStripItem1");
            this.buttonToolStripItem1.LoadingButton.BackgroundImage = null;
            this.buttonToolStripItem1.LoadingButton.Font = null;
            this.buttonToolStripItem1.LoadingButton.Name = "buttonToolStripItem1";
            this.buttonToolStripItem1.Name = "buttonToolStripItem1";
            this.buttonToolStripItem1.Click += new System.EventHandler(this.toolStripSplitButtonReconnect_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AccessibleDescription = null;
            this.statusStrip1.AccessibleName = null;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackgroundImage = null;
            this.statusStrip1.Font = null;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadingCircleToolStripMenuItem1,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.buttonToolStripItem1});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AccessibleDescription = null;
            this.toolStripStatusLabel1.AccessibleName = null;
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.BackgroundImage = null;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.AccessibleDescription = null;
            this.toolStripStatusLabel2.AccessibleName = null;
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.BackgroundImage = null;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            // 
            // webBrowserStrategy
            // 
            this.webBrowserStrategy.AccessibleDescription = null;
            this.webBrowserStrategy.AccessibleName = null;
            resources.ApplyResources(this.webBrowserStrategy, "webBrowserStrategy");
            this.webBrowserStrategy.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserStrategy.Name = "webBrowserStrategy";
            // 
            // CommonStrategyForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.webBrowserStrategy);
            this.Controls.Add(this.statusStrip1);
            this.Font = null;
            this.Icon = null;
            this.Name = "CommonStrategyForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.CommonStrategyForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CommonStrategyForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommonStrategyForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
