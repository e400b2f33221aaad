namespace DesignView.CustomControls
{
    partial class TestEnvironment
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                time.Stop();
                time.Elapsed -= new System.Timers.ElapsedEventHandler(time_Elapsed);
                time.Dispose();
                StrategyStudio.Common.GlobalEventManager.VELRITORLogOff -= new StrategyStudio.Common.GlobalEventManager.EnvironmentHandler(GlobalEventManager_VELRITORLogOff);
                StrategyStudio.Common.GlobalEventManager.VELRITORLoginSuccess -= new StrategyStudio.Common.GlobalEventManager.VELRITORLoginHandler(GlobalEventManager_VELRITORLoginSuccess);
                components.Dispose();
                imageList.Dispose();
            }
            base.Dispose(disposing);
            if (webStatusThread != null && webStatusThread.IsAlive)
            {
                webStatusThread.Abort();
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestEnvironment));
            this.TestEnvironmentTree = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.treeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.platformMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetProxyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetCapitalAccountMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BrokerManageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemWorkingManager = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_FeatureList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_FeatureListLine = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_SMOCXLicence = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Destination = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_WorkStation = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ClientLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_AutoPublish = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_AssignStrategy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_CalendarManager = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_GlobalManager = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyPasswordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMaintenance = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_UserSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.ManagerTradePSVMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UShieldInitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TestEnvironmentTree
            // 
            this.TestEnvironmentTree.BackColor = System.Drawing.Color.Black;
            this.TestEnvironmentTree.ContextMenuStrip = this.treeContextMenuStrip;
            this.TestEnvironmentTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TestEnvironmentTree.FocusNode = null;
            this.TestEnvironmentTree.ForeColor = System.Drawing.Color.White;
            this.TestEnvironmentTree.GroupArrowColor = System.Drawing.Color.Empty;
            this.TestEnvironmentTree.HotBackColor = System.Drawing.Color.Empty;
            this.TestEnvironmentTree.HotForeColor = System.Drawing.Color.Empty;
            this.TestEnvironmentTree.ImageIndex = 0;
            this.TestEnvironmentTree.ImageList = this.imageList;
            this.TestEnvironmentTree.LabelEdit = false;
            this.TestEnvironmentTree.LineVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.Everywhere;
            this.TestEnvironmentTree.Location = new System.Drawing.Point(0, 0);
            this.TestEnvironmentTree.Name = "TestEnvironmentTree";
            this.TestEnvironmentTree.NodeExpandCollapseBoxShape = Crownwood.DotNetMagic.Controls.NodeExpandCollapseBoxShape.Square;
            this.TestEnvironmentTree.SelectedImageIndex = 0;
            this.TestEnvironmentTree.SelectedNode = null;
            this.TestEnvironmentTree.SelectedNodeBackgroundImage = ((System.Drawing.Image)(resources.GetObject("TestEnvironmentTree.SelectedNodeBackgroundImage")));
            this.TestEnvironmentTree.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.TestEnvironmentTree.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.Single;
            this.TestEnvironmentTree.Size = new System.Drawing.Size(150, 150);
            this.TestEnvironmentTree.TabIndex = 3;
            this.TestEnvironmentTree.Text = "treeControl1";
            this.TestEnvironmentTree.DoubleClick += new System.EventHandler(this.TestEnvironmentTree_DoubleClick);
            this.TestEnvironmentTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TestEnvironmentTree_MouseDown);
            this.TestEnvironmentTree.BeforeExpand += new Crownwood.DotNetMagic.Controls.CancelNodeEventHandler(this.TestEnvironmentTree_BeforeExpand);
            this.TestEnvironmentTree.AfterSelect += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.TestEnvironmentTree_AfterSelect);
            // 
            // treeContextMenuStrip
            // 
            this.treeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.platformMenuItem,
            this.SetProxyMenuItem,
            this.SetCapitalAccountMenuItem,
            this.BrokerManageMenuItem,
            this.ToolStripMenuItemWorkingManager,
            this.modifyPasswordMenuItem,
            this.ToolStripMenuItemMaintenance,
            this.ToolStripMenuItem_UserSetting,
            this.ManagerTradePSVMenuItem,
            this.UShieldInitMenuItem});
            this.treeContextMenuStrip.Name = "treeContextMenuStrip";
            this.treeContextMenuStrip.Size = new System.Drawing.Size(197, 224);
            // 
            // platformMenuItem
            // 
            this.platformMenuItem.Name = "platformMenuItem";
            this.platformMenuItem.Size = new System.Drawing.Size(196, 22);
            this.platformMenuItem.Text = "打开策略管理界面";
            this.platformMenuItem.Visible = false;
            this.platformMenuItem.Click += new System.EventHandler(this.platformMenuItem_Click);
            // 
            // SetProxyMenuItem
            // 
            this.SetProxyMenuItem.Name = "SetProxyMenuItem";
            this.SetProxyMenuItem.Size = new System.Drawing.Size(196, 22);
            this.SetProxyMenuItem.Text = "设置代理服务器";
            this.SetProxyMenuItem.Click += new System.EventHandler(this.toolStripSetProxy_Click);
            // 
            // SetCapitalAccountMenuItem
            // 
            this.SetCapitalAccountMenuItem.Name = "SetCapitalAccountMenuItem";
            this.SetCapitalAccountMenuItem.Size = new System.Drawing.Size(196, 22);
            this.SetCapitalAccountMenuItem.Text = "资金账号认证";
            this.SetCapitalAccountMenuItem.Click += new System.EventHandler(this.SetCapitalAccountMenuItem_Click);
            // 
            // BrokerManageMenuItem
            // 
            this.BrokerManageMenuItem.Name = "BrokerManageMenuItem";
            this.BrokerManageMenuItem.Size = new System.Drawing.Size(196, 22);
            this.BrokerManageMenuItem.Text = "用户管理(券商)";
            this.BrokerManageMenuItem.Click += new System.EventHandler(this.BrokerManageMenuItem_Click);
            // 
            // ToolStripMenuItemWorkingManager
            // 
            this.ToolStripMenuItemWorkingManager.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_FeatureList,
            this.toolStripMenuItem_FeatureListLine,
            this.ToolStripMenuItem_SMOCXLicence,
            this.ToolStripMenuItem_Destination,
            this.ToolStripMenuItem_WorkStation,
            this.ToolStripMenuItem_ClientLog,
            this.toolStripMenuItem3,
            this.ToolStripMenuItem_AutoPublish,
            this.ToolStripMenuItem_AssignStrategy,
            this.ToolStripMenuItem_CalendarManager,
            this.ToolStripMenuItem_GlobalManager});
            this.ToolStripMenuItemWorkingManager.Name = "ToolStripMenuItemWorkingManager";
            this.ToolStripMenuItemWorkingManager.Size = new System.Drawing.Size(196, 22);
            this.ToolStripMenuItemWorkingManager.Text = "运维管理";
            this.ToolStripMenuItemWorkingManager.Visible = false;
            // 
            // ToolStripMenuItem_FeatureList
            // 
            this.ToolStripMenuItem_FeatureList.Name = "ToolStripMenuItem_FeatureList";
            this.ToolStripMenuItem_FeatureList.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_FeatureList.Text = "系统功能列表及权限管理";
            this.ToolStripMenuItem_FeatureList.Click += new System.EventHandler(this.ToolStripMenuItem_FeatureList_Click);
            // 
            // toolStripMenuItem_FeatureListLine
            // 
            this.toolStripMenuItem_FeatureListLine.Name = "toolStripMenuItem_FeatureListLine";
            this.toolStripMenuItem_FeatureListLine.Size = new System.Drawing.Size(205, 6);
            // 
            // ToolStripMenuItem_SMOCXLicence
            // 
            this.ToolStripMenuItem_SMOCXLicence.Name = "ToolStripMenuItem_SMOCXLicence";
            this.ToolStripMenuItem_SMOCXLicence.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_SMOCXLicence.Text = "SMOCXLicence管理";
            this.ToolStripMenuItem_SMOCXLicence.Click += new System.EventHandler(this.ToolStripMenuItem_SMOCXLicence_Click);
            // 
            // ToolStripMenuItem_Destination
            // 
            this.ToolStripMenuItem_Destination.Name = "ToolStripMenuItem_Destination";
            this.ToolStripMenuItem_Destination.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_Destination.Text = "下单线路设置";
            this.ToolStripMenuItem_Destination.Click += new System.EventHandler(this.ToolStripMenuItem_Destination_Click);
            // 
            // ToolStripMenuItem_WorkStation
            // 
            this.ToolStripMenuItem_WorkStation.Name = "ToolStripMenuItem_WorkStation";
            this.ToolStripMenuItem_WorkStation.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_WorkStation.Text = "服务器配置管理";
            this.ToolStripMenuItem_WorkStation.Click += new System.EventHandler(this.ToolStripMenuItem_WorkStation_Click);
            // 
            // ToolStripMenuItem_ClientLog
            // 
            this.ToolStripMenuItem_ClientLog.Name = "ToolStripMenuItem_ClientLog";
            this.ToolStripMenuItem_ClientLog.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_ClientLog.Text = "客户端日志查询";
            this.ToolStripMenuItem_ClientLog.Click += new System.EventHandler(this.ToolStripMenuItem_ClientLog_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(205, 6);
            // 
            // ToolStripMenuItem_AutoPublish
            // 
            this.ToolStripMenuItem_AutoPublish.Name = "ToolStripMenuItem_AutoPublish";
            this.ToolStripMenuItem_AutoPublish.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_AutoPublish.Text = "重新发布绑定策略";
            this.ToolStripMenuItem_AutoPublish.Click += new System.EventHandler(this.ToolStripMenuItem_AutoPublish_Click);
            // 
            // ToolStripMenuItem_AssignStrategy
            // 
            this.ToolStripMenuItem_AssignStrategy.Name = "ToolStripMenuItem_AssignStrategy";
            this.ToolStripMenuItem_AssignStrategy.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_AssignStrategy.Text = "后台策略分配";
            this.ToolStripMenuItem_AssignStrategy.Click += new System.EventHandler(this.ToolStripMenuItem_AssignStrategy_Click);
            // 
            // ToolStripMenuItem_CalendarManager
            // 
            this.ToolStripMenuItem_CalendarManager.Name = "ToolStripMenuItem_CalendarManager";
            this.ToolStripMenuItem_CalendarManager.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_CalendarManager.Text = "交易假日设置";
            this.ToolStripMenuItem_CalendarManager.Click += new System.EventHandler(this.ToolStripMenuItem_CalendarManager_Click);
            // 
            // ToolStripMenuItem_GlobalManager
            // 
            this.ToolStripMenuItem_GlobalManager.Name = "ToolStripMenuItem_GlobalManager";
            this.ToolStripMenuItem_GlobalManager.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_GlobalManager.Text = "全局变量表设置";
            this.ToolStripMenuItem_GlobalManager.Click += new System.EventHandler(this.ToolStripMenuItem_GlobalManager_Click);
            // 
            // modifyPasswordMenuItem
            // 
            this.modifyPasswordMenuItem.Name = "modifyPasswordMenuItem";
            this.modifyPasswordMenuItem.Size = new System.Drawing.Size(196, 22);
            this.modifyPasswordMenuItem.Text = "修改密码";
            this.modifyPasswordMenuItem.Click += new System.EventHandler(this.modifyPasswordMenuItem_Click);
            // 
            // ToolStripMenuItemMaintenance
            // 
            this.ToolStripMenuItemMaintenance.Name = "ToolStripMenuItemMaintenance";
            this.ToolStripMenuItemMaintenance.Size = new System.Drawing.Size(196, 22);
            this.ToolStripMenuItemMaintenance.Text = "首页维护";
            this.ToolStripMenuItemMaintenance.Click += new System.EventHandler(this.ToolStripMenuItemMaintenance_Click);
            // 
            // ToolStripMenuItem_UserSetting
            // 
            this.ToolStripMenuItem_UserSetting.Name = "ToolStripMenuItem_UserSetting";
            this.ToolStripMenuItem_UserSetting.Size = new System.Drawing.Size(196, 22);
            this.ToolStripMenuItem_UserSetting.Text = "用户自定义配置";
            this.ToolStripMenuItem_UserSetting.Click += new System.EventHandler(this.ToolStripMenuItem_UserSetting_Click);
            // 
            // ManagerTradePSVMenuItem
            // 
            this.ManagerTradePSVMenuItem.Name = "ManagerTradePSVMenuItem";
            this.ManagerTradePSVMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ManagerTradePSVMenuItem.Text = "用户交易策略密码管理";
            this.ManagerTradePSVMenuItem.Click += new System.EventHandler(this.ManagerTradePSVMenuItem_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "connect.ico");
            this.imageList.Images.SetKeyName(1, "disConnect.ico");
            // 
            // UShieldInitMenuItem
            // 
            this.UShieldInitMenuItem.Name = "UShieldInitMenuItem";
            this.UShieldInitMenuItem.Size = new System.Drawing.Size(196, 22);
            this.UShieldInitMenuItem.Text = "U盾初始化";
            this.UShieldInitMenuItem.Click += new System.EventHandler(this.UShieldInitMenuItem_Click);
            // 
            // TestEnvironment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.TestEnvironmentTree);
            this.DoubleBuffered = true;
            this.Name = "TestEnvironment";
            this.Load += new System.EventHandler(this.TestEnvironment_Load);
            this.treeContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip treeContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem platformMenuItem;
        private System.Windows.Forms.ImageList imageList;
        protected Crownwood.DotNetMagic.Controls.TreeControl TestEnvironmentTree;
        private System.Windows.Forms.ToolStripMenuItem SetProxyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyPasswordMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetCapitalAccountMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BrokerManageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemWorkingManager;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_AutoPublish;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_AssignStrategy;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CalendarManager;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_GlobalManager;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMaintenance;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_FeatureList;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem_FeatureListLine;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SMOCXLicence;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Destination;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_WorkStation;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ClientLog;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_UserSetting;
        private System.Windows.Forms.ToolStripMenuItem ManagerTradePSVMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UShieldInitMenuItem;
    }
}
