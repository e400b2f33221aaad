namespace DesignView.CustomControls
{
    partial class SMMainFormControl
    {
        private System.Windows.Forms.Panel workpacePanel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel designPanel;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel tsslServerTimeLable;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tsslMarketStateLable;
        private System.Windows.Forms.ToolStripStatusLabel tsslQutoState;
        private System.Windows.Forms.ToolStripStatusLabel tsslOrderStateLable;
        private System.Windows.Forms.ToolStripStatusLabel tsslMarketState;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton monitorMenu;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton propertyMenu;
        private System.Windows.Forms.ToolStripMenuItem propertySubmitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertyExchangeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertySettingMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton ssServiceMenu;
        private System.Windows.Forms.ToolStripMenuItem startSSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopSSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logMonitorMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton functionMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiModifyCode;
        private System.Windows.Forms.ToolStripMenuItem tsmiHideOrShowStateBar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem valuesSettingMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton helpMenu;
        private System.Windows.Forms.ToolStripMenuItem ssHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMMainFormControl));
            this.workpacePanel = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.designPanel = new System.Windows.Forms.Panel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tsslServerTimeLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMarketStateLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslQutoState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslOrderStateLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMarketState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.monitorMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.propertySubmitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyExchangeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertySettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ssServiceMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.startSSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopSSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logMonitorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.functionMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiModifyCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHideOrShowStateBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.valuesSettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.ssHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workpacePanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // workpacePanel
            // 
            this.workpacePanel.BackColor = System.Drawing.SystemColors.Control;
            this.workpacePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.workpacePanel.Controls.Add(this.mainPanel);
            this.workpacePanel.Controls.Add(this.designPanel);
            this.workpacePanel.Controls.Add(this.statusStrip);
            this.workpacePanel.Controls.Add(this.toolStrip);
            this.workpacePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workpacePanel.Location = new System.Drawing.Point(10, 10);
            this.workpacePanel.Name = "workpacePanel";
            this.workpacePanel.Size = new System.Drawing.Size(1004, 748);
            this.workpacePanel.TabIndex = 16;
            // 
            // mainPanel
            // 
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(1002, 746);
            this.mainPanel.TabIndex = 4;
            this.mainPanel.DragOver += new System.Windows.Forms.DragEventHandler(this.mainPanel_DragOver);
            this.mainPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mainPanel_DragDrop);
            this.mainPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mainPanel_DragEnter);
            // 
            // designPanel
            // 
            this.designPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designPanel.Location = new System.Drawing.Point(0, 0);
            this.designPanel.Name = "designPanel";
            this.designPanel.Size = new System.Drawing.Size(1002, 746);
            this.designPanel.TabIndex = 5;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslServerTimeLable,
            this.toolStripStatusLabel1,
            this.tsslMarketStateLable,
            this.tsslQutoState,
            this.tsslOrderStateLable,
            this.tsslMarketState});
            this.statusStrip.Location = new System.Drawing.Point(0, 724);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusStrip.Size = new System.Drawing.Size(1002, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip";
            this.statusStrip.Visible = false;
            // 
            // tsslServerTimeLable
            // 
            this.tsslServerTimeLable.Name = "tsslServerTimeLable";
            this.tsslServerTimeLable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsslServerTimeLable.Size = new System.Drawing.Size(71, 17);
            this.tsslServerTimeLable.Text = "服务器时间:";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(798, 17);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // tsslMarketStateLable
            // 
            this.tsslMarketStateLable.Name = "tsslMarketStateLable";
            this.tsslMarketStateLable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsslMarketStateLable.Size = new System.Drawing.Size(59, 17);
            this.tsslMarketStateLable.Text = "行情状态:";
            // 
            // tsslQutoState
            // 
            this.tsslQutoState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsslQutoState.Name = "tsslQutoState";
            this.tsslQutoState.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsslQutoState.Size = new System.Drawing.Size(0, 17);
            // 
            // tsslOrderStateLable
            // 
            this.tsslOrderStateLable.Name = "tsslOrderStateLable";
            this.tsslOrderStateLable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsslOrderStateLable.Size = new System.Drawing.Size(59, 17);
            this.tsslOrderStateLable.Text = "下单状态:";
            // 
            // tsslMarketState
            // 
            this.tsslMarketState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsslMarketState.Name = "tsslMarketState";
            this.tsslMarketState.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsslMarketState.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.monitorMenu,
            this.propertyMenu,
            this.ssServiceMenu,
            this.functionMenu,
            this.helpMenu});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.Size = new System.Drawing.Size(1002, 20);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.Visible = false;
            // 
            // monitorMenu
            // 
            this.monitorMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.monitorMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitMenuItem});
            this.monitorMenu.Enabled = false;
            this.monitorMenu.Image = ((System.Drawing.Image)(resources.GetObject("monitorMenu.Image")));
            this.monitorMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.monitorMenu.Name = "monitorMenu";
            this.monitorMenu.Size = new System.Drawing.Size(45, 17);
            this.monitorMenu.Text = "监视";
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(100, 22);
            this.exitMenuItem.Text = "退出";
            // 
            // propertyMenu
            // 
            this.propertyMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.propertyMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertySubmitMenuItem,
            this.propertyExchangeMenuItem,
            this.propertySettingMenuItem});
            this.propertyMenu.Enabled = false;
            this.propertyMenu.Image = ((System.Drawing.Image)(resources.GetObject("propertyMenu.Image")));
            this.propertyMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.propertyMenu.Name = "propertyMenu";
            this.propertyMenu.Size = new System.Drawing.Size(45, 17);
            this.propertyMenu.Text = "属性";
            // 
            // propertySubmitMenuItem
            // 
            this.propertySubmitMenuItem.Name = "propertySubmitMenuItem";
            this.propertySubmitMenuItem.Size = new System.Drawing.Size(124, 22);
            this.propertySubmitMenuItem.Text = "属性提交";
            // 
            // propertyExchangeMenuItem
            // 
            this.propertyExchangeMenuItem.Name = "propertyExchangeMenuItem";
            this.propertyExchangeMenuItem.Size = new System.Drawing.Size(124, 22);
            this.propertyExchangeMenuItem.Text = "属性切换";
            // 
            // propertySettingMenuItem
            // 
            this.propertySettingMenuItem.Name = "propertySettingMenuItem";
            this.propertySettingMenuItem.Size = new System.Drawing.Size(124, 22);
            this.propertySettingMenuItem.Text = "属性设置";
            // 
            // ssServiceMenu
            // 
            this.ssServiceMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ssServiceMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startSSMenuItem,
            this.stopSSMenuItem,
            this.logMonitorMenuItem});
            this.ssServiceMenu.Enabled = false;
            this.ssServiceMenu.Image = ((System.Drawing.Image)(resources.GetObject("ssServiceMenu.Image")));
            this.ssServiceMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ssServiceMenu.Name = "ssServiceMenu";
            this.ssServiceMenu.Size = new System.Drawing.Size(57, 17);
            this.ssServiceMenu.Text = "ss服务";
            // 
            // startSSMenuItem
            // 
            this.startSSMenuItem.Name = "startSSMenuItem";
            this.startSSMenuItem.Size = new System.Drawing.Size(136, 22);
            this.startSSMenuItem.Text = "启动ss服务";
            // 
            // stopSSMenuItem
            // 
            this.stopSSMenuItem.Name = "stopSSMenuItem";
            this.stopSSMenuItem.Size = new System.Drawing.Size(136, 22);
            this.stopSSMenuItem.Text = "停止ss服务";
            // 
            // logMonitorMenuItem
            // 
            this.logMonitorMenuItem.Name = "logMonitorMenuItem";
            this.logMonitorMenuItem.Size = new System.Drawing.Size(136, 22);
            this.logMonitorMenuItem.Text = "日志监控";
            // 
            // functionMenu
            // 
            this.functionMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.functionMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiModifyCode,
            this.tsmiHideOrShowStateBar,
            this.toolStripSeparator1,
            this.valuesSettingMenuItem});
            this.functionMenu.Image = ((System.Drawing.Image)(resources.GetObject("functionMenu.Image")));
            this.functionMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.functionMenu.Name = "functionMenu";
            this.functionMenu.Size = new System.Drawing.Size(45, 17);
            this.functionMenu.Text = "功能";
            // 
            // tsmiModifyCode
            // 
            this.tsmiModifyCode.Enabled = false;
            this.tsmiModifyCode.Name = "tsmiModifyCode";
            this.tsmiModifyCode.Size = new System.Drawing.Size(136, 22);
            this.tsmiModifyCode.Text = "修改密码";
            // 
            // tsmiHideOrShowStateBar
            // 
            this.tsmiHideOrShowStateBar.Enabled = false;
            this.tsmiHideOrShowStateBar.Name = "tsmiHideOrShowStateBar";
            this.tsmiHideOrShowStateBar.Size = new System.Drawing.Size(136, 22);
            this.tsmiHideOrShowStateBar.Text = "显示状态栏";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // valuesSettingMenuItem
            // 
            this.valuesSettingMenuItem.Enabled = false;
            this.valuesSettingMenuItem.Name = "valuesSettingMenuItem";
            this.valuesSettingMenuItem.Size = new System.Drawing.Size(136, 22);
            this.valuesSettingMenuItem.Text = "选项...";
            // 
            // helpMenu
            // 
            this.helpMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssHelpMenuItem,
            this.aboutMenuItem});
            this.helpMenu.Enabled = false;
            this.helpMenu.Image = ((System.Drawing.Image)(resources.GetObject("helpMenu.Image")));
            this.helpMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Size = new System.Drawing.Size(45, 17);
            this.helpMenu.Text = "帮助";
            // 
            // ssHelpMenuItem
            // 
            this.ssHelpMenuItem.Name = "ssHelpMenuItem";
            this.ssHelpMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ssHelpMenuItem.Text = "策略帮助";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(124, 22);
            this.aboutMenuItem.Text = "关于";
            // 
            // SMMainFormControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.workpacePanel);
            this.Name = "SMMainFormControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(1024, 768);
            this.TabText = "界面预览";
            this.workpacePanel.ResumeLayout(false);
            this.workpacePanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
