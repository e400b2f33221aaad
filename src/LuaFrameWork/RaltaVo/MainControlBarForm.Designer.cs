namespace RaltaVo
{
    partial class MainControlBarForm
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

        /// <summary>
        /// The bar: the first panel's picture, then the menu in three rows beside the user, server, time,
        /// quote and order states, the layout list and the buttons, each in the left panel of one
        /// split container nested in the one before.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.splitContainer8 = new System.Windows.Forms.SplitContainer();
            this.splitContainer9 = new System.Windows.Forms.SplitContainer();
            this.splitContainer10 = new System.Windows.Forms.SplitContainer();
            this.splitContainer11 = new System.Windows.Forms.SplitContainer();
            this.splitContainer12 = new System.Windows.Forms.SplitContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.textBoxLoginUser = new System.Windows.Forms.TextBox();
            this.textBoxCollectionName = new System.Windows.Forms.TextBox();
            this.textBoxServerState = new System.Windows.Forms.TextBox();
            this.textBoxServerTime = new System.Windows.Forms.TextBox();
            this.textBoxQutation = new ScrollingTextControl.ScrollingText();
            this.textBoxOrder = new ScrollingTextControl.ScrollingText();
            this.comboBoxLayout = new System.Windows.Forms.ComboBox();
            this.buttonSaveConfig = new System.Windows.Forms.Button();
            this.buttonNewsConfig = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.ToolStripMenuItemDeal = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemReConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemConnectionServer = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemLock = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUserConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUploadLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemWebStrategyList = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemWebTM = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHelpRoot = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemnews = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.timerRefreshSM = new System.Windows.Forms.Timer(this.components);
            this.panelBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.Panel2.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).BeginInit();
            this.splitContainer8.Panel1.SuspendLayout();
            this.splitContainer8.Panel2.SuspendLayout();
            this.splitContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).BeginInit();
            this.splitContainer9.Panel1.SuspendLayout();
            this.splitContainer9.Panel2.SuspendLayout();
            this.splitContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).BeginInit();
            this.splitContainer10.Panel1.SuspendLayout();
            this.splitContainer10.Panel2.SuspendLayout();
            this.splitContainer10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer11)).BeginInit();
            this.splitContainer11.Panel1.SuspendLayout();
            this.splitContainer11.Panel2.SuspendLayout();
            this.splitContainer11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer12)).BeginInit();
            this.splitContainer12.Panel1.SuspendLayout();
            this.splitContainer12.Panel2.SuspendLayout();
            this.splitContainer12.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.splitContainer1);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(1100, 30);
            this.panelBack.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.menuStrip1);
            this.splitContainer1.SplitterDistance = 65;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.textBoxLoginUser);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.SplitterDistance = 110;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.TabIndex = 2;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.textBoxCollectionName);
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.SplitterDistance = 90;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.TabIndex = 3;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Panel1.Controls.Add(this.textBoxServerState);
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer4.SplitterDistance = 110;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer4.TabIndex = 4;
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Panel1.Controls.Add(this.textBoxServerTime);
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer6);
            this.splitContainer5.SplitterDistance = 130;
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer5.TabIndex = 5;
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Panel1.Controls.Add(this.textBoxQutation);
            this.splitContainer6.Panel2.Controls.Add(this.splitContainer7);
            this.splitContainer6.SplitterDistance = 80;
            this.splitContainer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer6.TabIndex = 6;
            // 
            // splitContainer7
            // 
            this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer7.Name = "splitContainer7";
            this.splitContainer7.Panel1.Controls.Add(this.textBoxOrder);
            this.splitContainer7.Panel2.Controls.Add(this.splitContainer8);
            this.splitContainer7.SplitterDistance = 80;
            this.splitContainer7.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer7.TabIndex = 7;
            // 
            // splitContainer8
            // 
            this.splitContainer8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer8.Name = "splitContainer8";
            this.splitContainer8.Panel1.Controls.Add(this.comboBoxLayout);
            this.splitContainer8.Panel2.Controls.Add(this.splitContainer9);
            this.splitContainer8.SplitterDistance = 110;
            this.splitContainer8.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer8.TabIndex = 8;
            // 
            // splitContainer9
            // 
            this.splitContainer9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer9.Name = "splitContainer9";
            this.splitContainer9.Panel1.Controls.Add(this.buttonSaveConfig);
            this.splitContainer9.Panel2.Controls.Add(this.splitContainer10);
            this.splitContainer9.SplitterDistance = 70;
            this.splitContainer9.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer9.TabIndex = 9;
            // 
            // splitContainer10
            // 
            this.splitContainer10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer10.Name = "splitContainer10";
            this.splitContainer10.Panel1.Controls.Add(this.buttonNewsConfig);
            this.splitContainer10.Panel2.Controls.Add(this.splitContainer11);
            this.splitContainer10.SplitterDistance = 50;
            this.splitContainer10.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer10.TabIndex = 10;
            // 
            // splitContainer11
            // 
            this.splitContainer11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer11.Name = "splitContainer11";
            this.splitContainer11.Panel1.Controls.Add(this.buttonExit);
            this.splitContainer11.Panel2.Controls.Add(this.splitContainer12);
            this.splitContainer11.SplitterDistance = 50;
            this.splitContainer11.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer11.TabIndex = 11;
            // 
            // splitContainer12
            // 
            this.splitContainer12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer12.Name = "splitContainer12";
            this.splitContainer12.Panel2Collapsed = true;
            this.splitContainer12.TabIndex = 12;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.Width = 140;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDeal,
            this.ToolStripMenuItemSystem,
            this.ToolStripMenuItemWebStrategyList,
            this.ToolStripMenuItemWebTM,
            this.ToolStripMenuItemHelpRoot});
            // 
            // textBoxLoginUser
            // 
            this.textBoxLoginUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLoginUser.Name = "textBoxLoginUser";
            this.textBoxLoginUser.TabIndex = 0;
            this.textBoxLoginUser.ReadOnly = true;
            // 
            // textBoxCollectionName
            // 
            this.textBoxCollectionName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCollectionName.Name = "textBoxCollectionName";
            this.textBoxCollectionName.TabIndex = 0;
            this.textBoxCollectionName.ReadOnly = true;
            // 
            // textBoxServerState
            // 
            this.textBoxServerState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxServerState.Name = "textBoxServerState";
            this.textBoxServerState.TabIndex = 0;
            this.textBoxServerState.ReadOnly = true;
            // 
            // textBoxServerTime
            // 
            this.textBoxServerTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxServerTime.Name = "textBoxServerTime";
            this.textBoxServerTime.TabIndex = 0;
            this.textBoxServerTime.ReadOnly = true;
            // 
            // textBoxQutation
            // 
            this.textBoxQutation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxQutation.Name = "textBoxQutation";
            this.textBoxQutation.TabIndex = 0;
            this.textBoxQutation.ForeColor = System.Drawing.Color.White;
            this.textBoxQutation.BackColor = System.Drawing.Color.Black;
            this.textBoxQutation.ScrollText = "下单 : OFF";
            this.textBoxQutation.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxQutation_MouseDoubleClick);
            // 
            // textBoxOrder
            // 
            this.textBoxOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxOrder.Name = "textBoxOrder";
            this.textBoxOrder.TabIndex = 0;
            this.textBoxOrder.ForeColor = System.Drawing.Color.White;
            this.textBoxOrder.BackColor = System.Drawing.Color.Black;
            this.textBoxOrder.ScrollText = "行情 : OFF";
            this.textBoxOrder.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxOrder_MouseDoubleClick);
            // 
            // comboBoxLayout
            // 
            this.comboBoxLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxLayout.Name = "comboBoxLayout";
            this.comboBoxLayout.TabIndex = 0;
            this.comboBoxLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // buttonSaveConfig
            // 
            this.buttonSaveConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSaveConfig.Name = "buttonSaveConfig";
            this.buttonSaveConfig.TabIndex = 0;
            this.buttonSaveConfig.Text = "保存布局";
            this.buttonSaveConfig.Click += new System.EventHandler(this.buttonSaveConfig_Click);
            // 
            // buttonNewsConfig
            // 
            this.buttonNewsConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNewsConfig.Name = "buttonNewsConfig";
            this.buttonNewsConfig.TabIndex = 0;
            this.buttonNewsConfig.Text = "消息";
            this.buttonNewsConfig.Click += new System.EventHandler(this.buttonNewsConfig_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.TabIndex = 0;
            this.buttonExit.Text = "退出";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // ToolStripMenuItemDeal
            // 
            this.ToolStripMenuItemDeal.Name = "ToolStripMenuItemDeal";
            this.ToolStripMenuItemDeal.Text = "交易";
            this.ToolStripMenuItemDeal.Click += new System.EventHandler(this.ToolStripMenuItemDeal_Click);
            // 
            // ToolStripMenuItemSystem
            // 
            this.ToolStripMenuItemSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemReConnection,
            this.ToolStripMenuItemConnectionServer,
            this.ToolStripMenuItemLock,
            this.ToolStripMenuItemUserConfig,
            this.ToolStripMenuItemUploadLogs});
            this.ToolStripMenuItemSystem.Name = "ToolStripMenuItemSystem";
            this.ToolStripMenuItemSystem.Text = "系统";
            // 
            // ToolStripMenuItemReConnection
            // 
            this.ToolStripMenuItemReConnection.Name = "ToolStripMenuItemReConnection";
            this.ToolStripMenuItemReConnection.Text = "重新连接";
            this.ToolStripMenuItemReConnection.Click += new System.EventHandler(this.ToolStripMenuItemReConnection_Click);
            // 
            // ToolStripMenuItemConnectionServer
            // 
            this.ToolStripMenuItemConnectionServer.Name = "ToolStripMenuItemConnectionServer";
            this.ToolStripMenuItemConnectionServer.Text = "连接设置";
            this.ToolStripMenuItemConnectionServer.Click += new System.EventHandler(this.ToolStripMenuItemConnectionServer_Click);
            // 
            // ToolStripMenuItemLock
            // 
            this.ToolStripMenuItemLock.Name = "ToolStripMenuItemLock";
            this.ToolStripMenuItemLock.Text = "锁屏";
            this.ToolStripMenuItemLock.Click += new System.EventHandler(this.ToolStripMenuItemLock_Click);
            // 
            // ToolStripMenuItemUserConfig
            // 
            this.ToolStripMenuItemUserConfig.Name = "ToolStripMenuItemUserConfig";
            this.ToolStripMenuItemUserConfig.Text = "用户设置";
            this.ToolStripMenuItemUserConfig.Click += new System.EventHandler(this.ToolStripMenuItemUserConfig_Click);
            // 
            // ToolStripMenuItemUploadLogs
            // 
            this.ToolStripMenuItemUploadLogs.Name = "ToolStripMenuItemUploadLogs";
            this.ToolStripMenuItemUploadLogs.Text = "上传日志";
            this.ToolStripMenuItemUploadLogs.Click += new System.EventHandler(this.ToolStripMenuItemUploadLogs_Click);
            // 
            // ToolStripMenuItemWebStrategyList
            // 
            this.ToolStripMenuItemWebStrategyList.Name = "ToolStripMenuItemWebStrategyList";
            this.ToolStripMenuItemWebStrategyList.Text = "常用策略";
            this.ToolStripMenuItemWebStrategyList.Click += new System.EventHandler(this.ToolStripMenuItemWebStrategyList_Click);
            // 
            // ToolStripMenuItemWebTM
            // 
            this.ToolStripMenuItemWebTM.Name = "ToolStripMenuItemWebTM";
            this.ToolStripMenuItemWebTM.Text = "交易监视";
            this.ToolStripMenuItemWebTM.Click += new System.EventHandler(this.ToolStripMenuItem_WebTM_Click);
            // 
            // ToolStripMenuItemHelpRoot
            // 
            this.ToolStripMenuItemHelpRoot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemnews,
            this.ToolStripMenuItemHelp,
            this.ToolStripMenuItemAbout});
            this.ToolStripMenuItemHelpRoot.Name = "ToolStripMenuItemHelpRoot";
            this.ToolStripMenuItemHelpRoot.Text = "帮助";
            // 
            // ToolStripMenuItemnews
            // 
            this.ToolStripMenuItemnews.Name = "ToolStripMenuItemnews";
            this.ToolStripMenuItemnews.Text = "消息";
            this.ToolStripMenuItemnews.Click += new System.EventHandler(this.ToolStripMenuItemnews_Click);
            // 
            // ToolStripMenuItemHelp
            // 
            this.ToolStripMenuItemHelp.Name = "ToolStripMenuItemHelp";
            this.ToolStripMenuItemHelp.Text = "帮助";
            this.ToolStripMenuItemHelp.Click += new System.EventHandler(this.ToolStripMenuItemHelp_Click);
            // 
            // ToolStripMenuItemAbout
            // 
            this.ToolStripMenuItemAbout.Name = "ToolStripMenuItemAbout";
            this.ToolStripMenuItemAbout.Text = "关于";
            this.ToolStripMenuItemAbout.Click += new System.EventHandler(this.ToolStripMenuItemAbout_Click);
            // 
            // MainControlBarForm
            // 
            this.ClientSize = new System.Drawing.Size(1200, 65);
            this.Controls.Add(this.panelBack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainControlBarForm";
            this.ShowInTaskbar = false;
            this.Text = "VELRITOR";
            this.Load += new System.EventHandler(this.MainControlBarForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainControlBarForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainControlBarForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer12.Panel1.ResumeLayout(false);
            this.splitContainer12.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer12)).EndInit();
            this.splitContainer12.ResumeLayout(false);
            this.splitContainer11.Panel1.ResumeLayout(false);
            this.splitContainer11.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer11)).EndInit();
            this.splitContainer11.ResumeLayout(false);
            this.splitContainer10.Panel1.ResumeLayout(false);
            this.splitContainer10.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).EndInit();
            this.splitContainer10.ResumeLayout(false);
            this.splitContainer9.Panel1.ResumeLayout(false);
            this.splitContainer9.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).EndInit();
            this.splitContainer9.ResumeLayout(false);
            this.splitContainer8.Panel1.ResumeLayout(false);
            this.splitContainer8.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).EndInit();
            this.splitContainer8.ResumeLayout(false);
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
            this.splitContainer7.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private System.Windows.Forms.SplitContainer splitContainer8;
        private System.Windows.Forms.SplitContainer splitContainer9;
        private System.Windows.Forms.SplitContainer splitContainer10;
        private System.Windows.Forms.SplitContainer splitContainer11;
        private System.Windows.Forms.SplitContainer splitContainer12;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TextBox textBoxLoginUser;
        private System.Windows.Forms.TextBox textBoxCollectionName;
        private System.Windows.Forms.TextBox textBoxServerState;
        private System.Windows.Forms.TextBox textBoxServerTime;
        private ScrollingTextControl.ScrollingText textBoxQutation;
        private ScrollingTextControl.ScrollingText textBoxOrder;
        private System.Windows.Forms.ComboBox comboBoxLayout;
        private System.Windows.Forms.Button buttonSaveConfig;
        private System.Windows.Forms.Button buttonNewsConfig;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeal;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSystem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReConnection;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemConnectionServer;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemLock;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUserConfig;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUploadLogs;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemWebStrategyList;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemWebTM;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHelpRoot;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemnews;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAbout;
        private System.Windows.Forms.Timer timerRefreshSM;
    }
}
