#pragma warning disable 1591

namespace StrategyStudio.MainForms
{
    public partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.xMLCreatePrjMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.minMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maxMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createNewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileFoldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MainEmptyStrip = new System.Windows.Forms.ToolStrip();
            this.timerSendMsg = new System.Windows.Forms.Timer(this.components);
            this.timerCheckDZHState = new System.Windows.Forms.Timer(this.components);
            this.pnlNnClient = new StrategyStudio.CustomControls.ControlEx.PanelEX();
            this.pnlSolution = new StrategyStudio.CustomControls.ControlEx.PanelEX();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnMin = new System.Windows.Forms.Button();
            this.btnMax = new System.Windows.Forms.Button();
            this.pnlUnClientMenu = new StrategyStudio.CustomControls.ControlEx.PanelEX();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripDropDownButton = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_newProject = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenProjectFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenLuaFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenXMLFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savealltoolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.currentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.QuitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EdittoolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.UnDoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.SelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.DelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.FindMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReplaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GotoLineMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            this.tsdbWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarsetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subFileSetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subEditSetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subOperateSetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subDebugSetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();

            this.windowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operateStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InDtsAppStoretoolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.publishMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.synchronizationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareResourceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.submitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineManangeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backtestMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localrunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.UpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stepintoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stepoverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stepoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalSettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.AddBrokerEnvironmentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CapitalAccountManageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripDropDownButton = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InBbstoolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMainNavigate = new System.Windows.Forms.Panel();
            this.picRefresh = new System.Windows.Forms.PictureBox();
            this.picPrevious = new System.Windows.Forms.PictureBox();
            this.picNext = new System.Windows.Forms.PictureBox();
            this.pnlFormIcon = new StrategyStudio.CustomControls.ControlEx.PanelEX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlMainHome = new StrategyStudio.CustomControls.ControlEx.PanelEX();
            this.solutionControl = new StrategyStudio.CustomControls.SolutionControl();
            this.pnlStrategy = new StrategyStudio.CustomControls.ControlEx.PanelEX();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.tabControl = new Crownwood.DotNetMagic.Controls.TabControl();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.AddStrategyToolButton = new System.Windows.Forms.ToolStripButton();
            this.editStrategyToolButton = new System.Windows.Forms.ToolStripButton();
            this.submitStrategyToolButton = new System.Windows.Forms.ToolStripButton();
            this.UpgradeStrategyToolButton = new System.Windows.Forms.ToolStripButton();
            this.deleteStrategyToolButton = new System.Windows.Forms.ToolStripButton();
            this.SVNSynchronizationToolButton = new System.Windows.Forms.ToolStripButton();
            this.backTestStripButton = new System.Windows.Forms.ToolStripButton();
            this.LocalRunToolButton = new System.Windows.Forms.ToolStripButton();
            this.tsmiHome = new System.Windows.Forms.ToolStripButton();
            this.tsmiGoBack = new System.Windows.Forms.ToolStripButton();
            this.tsmiGoNext = new System.Windows.Forms.ToolStripButton();
            this.tsmiStop = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.stateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lineColumnLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.loadStateProcess = new System.Windows.Forms.ToolStripProgressBar();
            this.notifyMenu.SuspendLayout();
            this.tabControlCMS.SuspendLayout();
            this.MainEmptyStrip.SuspendLayout();
            this.pnlNnClient.SuspendLayout();
            this.pnlClose.SuspendLayout();
            this.pnlUnClientMenu.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.pnlMainNavigate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrevious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext)).BeginInit();
            this.pnlMainHome.SuspendLayout();
            this.pnlStrategy.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // openFileDialog

            this.openFileDialog.Filter = "XML Files(*.xml)|*.xml|All Files(*.*)|*.*";
            this.openFileDialog.RestoreDirectory = true;
            //
            // saveFileDialog
            //
            this.saveFileDialog.FileName = "NewXml";
            this.saveFileDialog.Filter = "XML Files(*.xml)|*.xml|Lua Files(*.lua)|*.lua|All Files(*.*)|*.*";
            this.saveFileDialog.RestoreDirectory = true;
            //
            // notifyIcon
            //
            this.notifyIcon.ContextMenuStrip = this.notifyMenu;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "DTS-大智慧策略交易平台";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            //
            // notifyMenu
            //
            this.notifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.minMenuItem,
            this.maxMenuItem,
            this.exitMenuItem
            });
            this.notifyMenu.Name = "contextMenuStrip1";
            this.notifyMenu.Size = new System.Drawing.Size(125, 70);
            //
            // minMenuItem
            //
            this.minMenuItem.Name = "minMenuItem";
            this.minMenuItem.Size = new System.Drawing.Size(124, 22);
            this.minMenuItem.Text = "最小化";
            this.minMenuItem.Click += new System.EventHandler(this.minMenuItem_Click);
            //
            // maxMenuItem
            //
            this.maxMenuItem.Name = "maxMenuItem";
            this.maxMenuItem.Size = new System.Drawing.Size(124, 22);
            this.maxMenuItem.Text = "恢复窗口";
            this.maxMenuItem.Click += new System.EventHandler(this.maxMenuItem_Click);
            //
            // exitMenuItem
            //
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(124, 22);
            this.exitMenuItem.Text = "退出";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            //
            // tabControlCMS
            //
            this.tabControlCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewMenu,
            this.saveMenu,
            this.openFileFoldMenuItem,
            this.CloseMenu,
            this.closeAllItem});
            this.tabControlCMS.Name = "tabControlCMS";
            this.tabControlCMS.Size = new System.Drawing.Size(161, 114);
            //
            // createNewMenu
            //
            this.createNewMenu.Name = "createNewMenu";
            this.createNewMenu.Size = new System.Drawing.Size(160, 22);
            this.createNewMenu.Text = "新建";
            this.createNewMenu.Click += new System.EventHandler(this.createNewMenu_Click);
            //
            // saveMenu
            //
            this.saveMenu.Name = "saveMenu";
            this.saveMenu.Size = new System.Drawing.Size(160, 22);
            this.saveMenu.Text = "保存";
            this.saveMenu.Click += new System.EventHandler(this.saveMenu_Click);
            //
            // openFileFoldMenuItem
            //
            this.openFileFoldMenuItem.Name = "openFileFoldMenuItem";
            this.openFileFoldMenuItem.Size = new System.Drawing.Size(160, 22);
            this.openFileFoldMenuItem.Text = "打开所在文件夹";
            this.openFileFoldMenuItem.Click += new System.EventHandler(this.openFileFoldMenuItem_Click);
            //
            // CloseMenu
            //
            this.CloseMenu.Name = "CloseMenu";
            this.CloseMenu.Size = new System.Drawing.Size(160, 22);
            this.CloseMenu.Text = "关闭";
            this.CloseMenu.Click += new System.EventHandler(this.CloseMenu_Click);
            //
            // closeAllItem
            //
            this.closeAllItem.Name = "closeAllItem";
            this.closeAllItem.Size = new System.Drawing.Size(160, 22);
            this.closeAllItem.Text = "关闭其它";
            this.closeAllItem.Click += new System.EventHandler(this.closeAllItem_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            //
            // MainEmptyStrip
            //
            this.MainEmptyStrip.BackColor = System.Drawing.Color.Transparent;
            this.MainEmptyStrip.BackgroundImage = global::StrategyStudio.Properties.Resources.hometoolsback;
            this.MainEmptyStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripSeparator2 });
            this.MainEmptyStrip.Location = new System.Drawing.Point(0, 0);
            this.MainEmptyStrip.Name = "MainEmptyStrip";
            this.MainEmptyStrip.Size = new System.Drawing.Size(100, 25);
            this.MainEmptyStrip.TabIndex = 0;
            //
            // timerSendMsg
            //
            this.timerSendMsg.Enabled = true;
            this.timerSendMsg.Interval = 5000;
            this.timerSendMsg.Tick += new System.EventHandler(this.timerSendMsg_Tick);
            //
            // timerCheckDZHState
            //
            this.timerCheckDZHState.Enabled = true;
            this.timerCheckDZHState.Interval = 2000;
            this.timerCheckDZHState.Tick += new System.EventHandler(this.timerCheckDZHState_Tick);
            //
            // pnlNnClient
            //
            this.pnlNnClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.pnlNnClient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlNnClient.BorderWidth = 2;
            this.pnlNnClient.BottomBorderColor = System.Drawing.Color.Empty;
            this.pnlNnClient.Controls.Add(this.pnlSolution);
            this.pnlNnClient.Controls.Add(this.pnlTitle);
            this.pnlNnClient.Controls.Add(this.pnlClose);
            this.pnlNnClient.Controls.Add(this.pnlUnClientMenu);
            this.pnlNnClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNnClient.IsDrawBorder = false;
            this.pnlNnClient.IsDrawChildren = false;
            this.pnlNnClient.IsTopLevelShown = false;
            this.pnlNnClient.LeftBorderColor = System.Drawing.Color.Empty;
            this.pnlNnClient.Location = new System.Drawing.Point(2, 2);
            this.pnlNnClient.Name = "pnlNnClient";
            this.pnlNnClient.RightBorderColor = System.Drawing.Color.Empty;
            this.pnlNnClient.Size = new System.Drawing.Size(864, 63);
            this.pnlNnClient.TabIndex = 14;
            this.pnlNnClient.TopBorderColor = System.Drawing.Color.Empty;
            this.pnlNnClient.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseMove);
            this.pnlNnClient.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDoubleClick);
            this.pnlNnClient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDown);
            this.pnlNnClient.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseUp);
            //
            // pnlSolution
            //
            this.pnlSolution.BackColor = System.Drawing.Color.Transparent;
            this.pnlSolution.BorderWidth = 1;
            this.pnlSolution.BottomBorderColor = System.Drawing.Color.Black;
            this.pnlSolution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSolution.IsDrawChildren = false;
            this.pnlSolution.IsTopLevelShown = false;
            this.pnlSolution.LeftBorderColor = System.Drawing.Color.Empty;
            this.pnlSolution.Location = new System.Drawing.Point(0, 30);
            this.pnlSolution.Name = "pnlSolution";
            this.pnlSolution.RightBorderColor = System.Drawing.Color.Empty;
            this.pnlSolution.Size = new System.Drawing.Size(864, 33);
            this.pnlSolution.TabIndex = 14;
            this.pnlSolution.TopBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.pnlSolution.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseMove);
            this.pnlSolution.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDoubleClick);
            this.pnlSolution.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDown);
            this.pnlSolution.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseUp);
            //
            // pnlTitle
            //
            this.pnlTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTitle.BackgroundImage = global::StrategyStudio.Properties.Resources.Title;
            this.pnlTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlTitle.Location = new System.Drawing.Point(531, 2);
            this.pnlTitle.MaximumSize = new System.Drawing.Size(250, 25);
            this.pnlTitle.MinimumSize = new System.Drawing.Size(250, 25);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(250, 25);
            this.pnlTitle.TabIndex = 9;
            this.pnlTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseMove);
            this.pnlTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDoubleClick);
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDown);
            this.pnlTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseUp);
            //
            // pnlClose
            //
            this.pnlClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlClose.BackColor = System.Drawing.Color.Transparent;
            this.pnlClose.Controls.Add(this.btnClose);
            this.pnlClose.Controls.Add(this.btnMin);
            this.pnlClose.Controls.Add(this.btnMax);
            this.pnlClose.Location = new System.Drawing.Point(787, -3);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(81, 17);
            this.pnlClose.TabIndex = 12;
            //
            // btnClose
            //
            this.btnClose.BackgroundImage = global::StrategyStudio.Properties.Resources.F_Close_Normal;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(54, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(27, 16);
            this.btnClose.TabIndex = 9;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseDown);
            this.btnClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseUp);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            //
            // btnMin
            //
            this.btnMin.BackgroundImage = global::StrategyStudio.Properties.Resources.F_Min_Normal;
            this.btnMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMin.Location = new System.Drawing.Point(0, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(27, 16);
            this.btnMin.TabIndex = 11;
            this.btnMin.UseVisualStyleBackColor = true;
            this.btnMin.MouseLeave += new System.EventHandler(this.btnMin_MouseLeave);
            this.btnMin.Click += new System.EventHandler(this.btnMain_Click);
            this.btnMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMin_MouseDown);
            this.btnMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMin_MouseUp);
            this.btnMin.MouseEnter += new System.EventHandler(this.btnMin_MouseEnter);
            //
            // btnMax
            //
            this.btnMax.BackgroundImage = global::StrategyStudio.Properties.Resources.F_Max_Normal;
            this.btnMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMax.Location = new System.Drawing.Point(27, 0);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(27, 16);
            this.btnMax.TabIndex = 10;
            this.btnMax.UseVisualStyleBackColor = true;
            this.btnMax.MouseLeave += new System.EventHandler(this.btnMax_MouseLeave);
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            this.btnMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMax_MouseDown);
            this.btnMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMax_MouseUp);
            this.btnMax.MouseEnter += new System.EventHandler(this.btnMax_MouseEnter);
            //
            // pnlUnClientMenu
            //
            this.pnlUnClientMenu.BackColor = System.Drawing.Color.Transparent;
            this.pnlUnClientMenu.BorderWidth = 1;
            this.pnlUnClientMenu.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.pnlUnClientMenu.Controls.Add(this.menuStrip);
            this.pnlUnClientMenu.Controls.Add(this.pnlMainNavigate);
            this.pnlUnClientMenu.Controls.Add(this.pnlFormIcon);
            this.pnlUnClientMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUnClientMenu.IsDrawChildren = false;
            this.pnlUnClientMenu.IsTopLevelShown = false;
            this.pnlUnClientMenu.LeftBorderColor = System.Drawing.Color.Empty;
            this.pnlUnClientMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlUnClientMenu.Name = "pnlUnClientMenu";
            this.pnlUnClientMenu.RightBorderColor = System.Drawing.Color.Empty;
            this.pnlUnClientMenu.Size = new System.Drawing.Size(864, 30);
            this.pnlUnClientMenu.TabIndex = 15;
            this.pnlUnClientMenu.TopBorderColor = System.Drawing.Color.Empty;
            //
            // menuStrip
            //
            this.menuStrip.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripDropDownButton,
            this.EdittoolStripMenuItem1,
            this.tsdbWatch,
            this.windowsMenuItem,
            this.operateStripMenuItem,
            this.debugMenuItem,
            this.settingMenuItem,
            this.helpToolStripDropDownButton});
            this.menuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip.Location = new System.Drawing.Point(126, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.menuStrip.Size = new System.Drawing.Size(738, 30);
            this.menuStrip.TabIndex = 12;
            this.menuStrip.Text = "menuStrip1";
            this.menuStrip.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDoubleClick);
            this.menuStrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseUp);
            this.menuStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDown);
            this.menuStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseMove);
            //
            // fileToolStripDropDownButton
            //
            this.fileToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fileToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.savealltoolStripMenuItem4,
            this.currentFilesToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripMenuItem2,
            this.QuitMenuItem});
            this.fileToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fileToolStripDropDownButton.Name = "fileToolStripDropDownButton";
            this.fileToolStripDropDownButton.Size = new System.Drawing.Size(58, 21);
            this.fileToolStripDropDownButton.Text = "文件(&F)";
            this.fileToolStripDropDownButton.DropDownOpened += new System.EventHandler(this.fileToolStripDropDownButton_DropDownOpened);
            //
            // newToolStripMenuItem
            //
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_newProject});
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.newToolStripMenuItem.Text = "新建";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            //
            // menu_newProject
            //
            this.menu_newProject.Name = "menu_newProject";
            this.menu_newProject.Size = new System.Drawing.Size(109, 22);
            this.menu_newProject.Text = "策略...";
            this.menu_newProject.Click += new System.EventHandler(this.menu_newProject_Click);
            //
            // openToolStripMenuItem
            //
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenProjectFileMenu,
            this.OpenLuaFileMenu,
            this.OpenXMLFileMenu,
            this.xMLCreatePrjMenuItem
            });
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.openToolStripMenuItem.Text = "打开";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            //
            // OpenProjectFileMenu
            //
            this.OpenProjectFileMenu.Name = "OpenProjectFileMenu";
            this.OpenProjectFileMenu.Size = new System.Drawing.Size(150, 22);
            this.OpenProjectFileMenu.Text = "策略...";
            this.OpenProjectFileMenu.Click += new System.EventHandler(this.OpenProjectFileMenu_Click);
            //
            // OpenLuaFileMenu
            //
            this.OpenLuaFileMenu.Name = "OpenLuaFileMenu";
            this.OpenLuaFileMenu.Size = new System.Drawing.Size(150, 22);
            this.OpenLuaFileMenu.Text = "策略源码";
            this.OpenLuaFileMenu.Click += new System.EventHandler(this.OpenLuaFileMenu_Click);
            //
            // OpenXMLFileMenu
            //
            this.OpenXMLFileMenu.Name = "OpenXMLFileMenu";
            this.OpenXMLFileMenu.Size = new System.Drawing.Size(150, 22);
            this.OpenXMLFileMenu.Text = "策略界面";
            this.OpenXMLFileMenu.Click += new System.EventHandler(this.OpenXMLFileMenu_Click);
            //
            // xMLCreatePrjMenuItem
            //
            this.xMLCreatePrjMenuItem.Name = "xMLCreatePrjMenuItem";
            this.xMLCreatePrjMenuItem.Size = new System.Drawing.Size(150, 22);
            this.xMLCreatePrjMenuItem.Text = "XML创建项目";
            this.xMLCreatePrjMenuItem.Visible = false;
            this.xMLCreatePrjMenuItem.Click += new System.EventHandler(this.xMLCreatePrjMenuItem_Click_1);
            //
            // saveToolStripMenuItem
            //
            this.saveToolStripMenuItem.Enabled = false;
            this.saveToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.code_save;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.saveToolStripMenuItem.Text = "保存";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            //
            // savealltoolStripMenuItem4
            //
            this.savealltoolStripMenuItem4.Image = global::StrategyStudio.Properties.Resources.code_saveall;
            this.savealltoolStripMenuItem4.Name = "savealltoolStripMenuItem4";
            this.savealltoolStripMenuItem4.Size = new System.Drawing.Size(160, 22);
            this.savealltoolStripMenuItem4.Text = "保存所有";
            this.savealltoolStripMenuItem4.ToolTipText = "保存所有";
            this.savealltoolStripMenuItem4.Visible = false;
            this.savealltoolStripMenuItem4.Click += new System.EventHandler(this.savealltoolStripMenuItem4_Click);
            //
            // currentFilesToolStripMenuItem
            //
            this.currentFilesToolStripMenuItem.Name = "currentFilesToolStripMenuItem";
            this.currentFilesToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.currentFilesToolStripMenuItem.Text = "最近打开的策略";
            this.currentFilesToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.currentFilesToolStripMenuItem_DropDownItemClicked);
            //
            // closeToolStripMenuItem
            //
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.closeToolStripMenuItem.Text = "关闭";
            this.closeToolStripMenuItem.ToolTipText = "关闭所有窗口";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
            //
            // QuitMenuItem
            //
            this.QuitMenuItem.Name = "QuitMenuItem";
            this.QuitMenuItem.Size = new System.Drawing.Size(160, 22);
            this.QuitMenuItem.Text = "退出(&X)";
            this.QuitMenuItem.ToolTipText = "退出平台";
            this.QuitMenuItem.Click += new System.EventHandler(this.QuitMenuItem_Click);
            //
            // EdittoolStripMenuItem1
            //
            this.EdittoolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UnDoMenuItem,
            this.RedoMenuItem,
            this.toolStripMenuItem1,
            this.SelectAllMenuItem,
            this.CutMenuItem,
            this.CopyMenuItem,
            this.PasteMenuItem,
            this.toolStripMenuItem3,
            this.DelMenuItem,
            this.toolStripMenuItem4,
            this.FindMenuItem,
            this.ReplaceMenuItem,
            this.GotoLineMenuItem});
            this.EdittoolStripMenuItem1.Name = "EdittoolStripMenuItem1";
            this.EdittoolStripMenuItem1.ShowShortcutKeys = false;
            this.EdittoolStripMenuItem1.Size = new System.Drawing.Size(59, 21);
            this.EdittoolStripMenuItem1.Text = "编辑(&E)";
            this.EdittoolStripMenuItem1.ToolTipText = "编辑(E)";
            //
            // UnDoMenuItem
            //
            this.UnDoMenuItem.Enabled = false;
            this.UnDoMenuItem.Image = global::StrategyStudio.Properties.Resources.code_undo;
            this.UnDoMenuItem.Name = "UnDoMenuItem";
            this.UnDoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.UnDoMenuItem.Size = new System.Drawing.Size(148, 22);
            this.UnDoMenuItem.Text = "撤消 ";
            this.UnDoMenuItem.Click += new System.EventHandler(this.UnDoMenuItem_Click);
            //
            // RedoMenuItem
            //
            this.RedoMenuItem.Enabled = false;
            this.RedoMenuItem.Image = global::StrategyStudio.Properties.Resources.code_redu;
            this.RedoMenuItem.Name = "RedoMenuItem";
            this.RedoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.RedoMenuItem.Size = new System.Drawing.Size(148, 22);
            this.RedoMenuItem.Text = "重复";
            this.RedoMenuItem.Click += new System.EventHandler(this.RedoMenuItem_Click);
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 6);
            //
            // SelectAllMenuItem
            //
            this.SelectAllMenuItem.Enabled = false;
            this.SelectAllMenuItem.Name = "SelectAllMenuItem";
            this.SelectAllMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.SelectAllMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SelectAllMenuItem.Text = "全选";
            this.SelectAllMenuItem.Click += new System.EventHandler(this.SelectAllMenuItem_Click);
            //
            // CutMenuItem
            //
            this.CutMenuItem.Enabled = false;
            this.CutMenuItem.Image = global::StrategyStudio.Properties.Resources.code_cut;
            this.CutMenuItem.Name = "CutMenuItem";
            this.CutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.CutMenuItem.Size = new System.Drawing.Size(148, 22);
            this.CutMenuItem.Text = "剪切";
            this.CutMenuItem.Click += new System.EventHandler(this.CutMenuItem_Click);
            //
            // CopyMenuItem
            //
            this.CopyMenuItem.Enabled = false;
            this.CopyMenuItem.Image = global::StrategyStudio.Properties.Resources.code_copy1;
            this.CopyMenuItem.Name = "CopyMenuItem";
            this.CopyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.CopyMenuItem.Size = new System.Drawing.Size(148, 22);
            this.CopyMenuItem.Text = "复制";
            this.CopyMenuItem.Click += new System.EventHandler(this.CopyMenuItem_Click);
            //
            // PasteMenuItem
            //
            this.PasteMenuItem.Enabled = false;
            this.PasteMenuItem.Image = global::StrategyStudio.Properties.Resources.code_parse1;
            this.PasteMenuItem.Name = "PasteMenuItem";
            this.PasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.PasteMenuItem.Size = new System.Drawing.Size(148, 22);
            this.PasteMenuItem.Text = "粘贴";
            this.PasteMenuItem.Click += new System.EventHandler(this.PasteMenuItem_Click);
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(145, 6);
            //
            // DelMenuItem
            //
            this.DelMenuItem.Enabled = false;
            this.DelMenuItem.Image = global::StrategyStudio.Properties.Resources.DeleteHS;
            this.DelMenuItem.Name = "DelMenuItem";
            this.DelMenuItem.ShowShortcutKeys = false;
            this.DelMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DelMenuItem.Text = "删除";
            this.DelMenuItem.Click += new System.EventHandler(this.DelMenuItem_Click);
            //
            // toolStripMenuItem4
            //
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(145, 6);
            //
            // FindMenuItem
            //
            this.FindMenuItem.Enabled = false;
            this.FindMenuItem.Image = global::StrategyStudio.Properties.Resources.code_find;
            this.FindMenuItem.Name = "FindMenuItem";
            this.FindMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.FindMenuItem.Size = new System.Drawing.Size(148, 22);
            this.FindMenuItem.Text = "查找";
            this.FindMenuItem.Click += new System.EventHandler(this.FindMenuItem_Click);
            //
            // ReplaceMenuItem
            //
            this.ReplaceMenuItem.Enabled = false;
            this.ReplaceMenuItem.Image = global::StrategyStudio.Properties.Resources.code_replace;
            this.ReplaceMenuItem.Name = "ReplaceMenuItem";
            this.ReplaceMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.ReplaceMenuItem.Size = new System.Drawing.Size(148, 22);
            this.ReplaceMenuItem.Text = "替换";
            this.ReplaceMenuItem.Click += new System.EventHandler(this.ReplaceMenuItem_Click);
            //
            // GotoLineMenuItem
            //
            this.GotoLineMenuItem.Enabled = false;
            this.GotoLineMenuItem.Image = global::StrategyStudio.Properties.Resources.code_toLine1;
            this.GotoLineMenuItem.Name = "GotoLineMenuItem";
            this.GotoLineMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.GotoLineMenuItem.Size = new System.Drawing.Size(148, 22);
            this.GotoLineMenuItem.Text = "定位";
            this.GotoLineMenuItem.Click += new System.EventHandler(this.GotoLineMenuItem_Click);
            //
            // tsdbWatch
            //
            this.tsdbWatch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsdbWatch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarsetMenuItem,
            this.toolStripSeparator3});
            this.tsdbWatch.Image = ((System.Drawing.Image)(resources.GetObject("tsdbWatch.Image")));
            this.tsdbWatch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdbWatch.Name = "tsdbWatch";
            this.tsdbWatch.Size = new System.Drawing.Size(60, 21);
            this.tsdbWatch.Text = "视图(&V)";
            this.tsdbWatch.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsdbWatch_DropDownItemClicked);

            //
            // toolbarsetMenuItem
            //
            this.toolbarsetMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.subFileSetMenuItem,
            this.subEditSetMenuItem,
            this.subOperateSetMenuItem,
            this.subDebugSetMenuItem});
            this.toolbarsetMenuItem.Name = "toolbarsetMenuItem";
            this.toolbarsetMenuItem.Size = new System.Drawing.Size(112, 22);
            this.toolbarsetMenuItem.Text = "工具条";
            //
            // subFileSetMenuItem
            //
            this.subFileSetMenuItem.Name = "subFileSetMenuItem";
            this.subFileSetMenuItem.ShowShortcutKeys = false;
            this.subFileSetMenuItem.Size = new System.Drawing.Size(100, 22);
            this.subFileSetMenuItem.Text = "文件";
            this.subFileSetMenuItem.Click += new System.EventHandler(this.subFileSetMenuItem_Click);
            //
            // subEditSetMenuItem
            //
            this.subEditSetMenuItem.Name = "subEditSetMenuItem";
            this.subEditSetMenuItem.Size = new System.Drawing.Size(100, 22);
            this.subEditSetMenuItem.Text = "编辑";
            this.subEditSetMenuItem.Click += new System.EventHandler(this.subEditSetMenuItem_Click);
            //
            // subOperateSetMenuItem
            //
            this.subOperateSetMenuItem.Name = "subOperateSetMenuItem";
            this.subOperateSetMenuItem.Size = new System.Drawing.Size(100, 22);
            this.subOperateSetMenuItem.Text = "操作";
            this.subOperateSetMenuItem.Click += new System.EventHandler(this.subOperateSetMenuItem_Click);
            //
            // subDebugSetMenuItem
            //
            this.subDebugSetMenuItem.Name = "subDebugSetMenuItem";
            this.subDebugSetMenuItem.Size = new System.Drawing.Size(100, 22);
            this.subDebugSetMenuItem.Text = "调试";
            this.subDebugSetMenuItem.Click += new System.EventHandler(this.subDebugSetMenuItem_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(109, 6);
            //
            // windowsMenuItem
            //
            this.windowsMenuItem.Name = "windowsMenuItem";
            this.windowsMenuItem.Size = new System.Drawing.Size(64, 21);
            this.windowsMenuItem.Text = "窗口(&W)";
            this.windowsMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.windowsMenuItem_DropDownItemClicked);
            this.windowsMenuItem.DropDownOpening += new System.EventHandler(this.windowsMenuItem_DropDownOpening);
            //
            // operateStripMenuItem
            //
            this.operateStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.InDtsAppStoretoolStrip,
            this.toolStripSeparator6,
            this.publishMenuItem,
            this.shareMenuItem,
            this.synchronizationMenuItem,
            this.onlineManangeMenuItem,
            this.shareResourceMenuItem,
            this.toolStripSeparator1,
            this.submitMenuItem,
            this.upgradeMenuItem,
            this.backtestMenuItem,
            this.localrunMenuItem,
            this.toolStripSeparator4,
            this.UpgradeToolStripMenuItem});
            this.operateStripMenuItem.Name = "operateStripMenuItem";
            this.operateStripMenuItem.Size = new System.Drawing.Size(62, 21);
            this.operateStripMenuItem.Text = "操作(&O)";
            //
            // InDtsAppStoretoolStrip
            //
            this.InDtsAppStoretoolStrip.Name = "InDtsAppStoretoolStrip";
            this.InDtsAppStoretoolStrip.Size = new System.Drawing.Size(184, 22);
            this.InDtsAppStoretoolStrip.Text = "进入策略交流平台";
            this.InDtsAppStoretoolStrip.Visible = false;
            this.InDtsAppStoretoolStrip.Click += new System.EventHandler(this.InDtsAppStoretoolStrip_Click);
            //
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(181, 6);
            this.toolStripSeparator6.Visible = false;
            //
            // publishMenuItem
            //
            this.publishMenuItem.Name = "publishMenuItem";
            this.publishMenuItem.Size = new System.Drawing.Size(184, 22);
            this.publishMenuItem.Text = "发布到策略交流平台";
            this.publishMenuItem.Visible = false;
            this.publishMenuItem.Click += new System.EventHandler(this.publishMenuItem_Click);
            //
            // shareMenuItem
            //
            this.shareMenuItem.Name = "shareMenuItem";
            this.shareMenuItem.Size = new System.Drawing.Size(184, 22);
            this.shareMenuItem.Text = "共享";
            this.shareMenuItem.Visible = false;
            this.shareMenuItem.Click += new System.EventHandler(this.shareMenuItem_Click);
            //
            // synchronizationMenuItem
            //
            this.synchronizationMenuItem.Name = "synchronizationMenuItem";
            this.synchronizationMenuItem.Size = new System.Drawing.Size(184, 22);
            this.synchronizationMenuItem.Text = "同步";
            this.synchronizationMenuItem.Visible = false;
            this.synchronizationMenuItem.Click += new System.EventHandler(this.synchronizationMenuItem_Click);
            //
            // onlineManangeMenuItem
            //
            this.onlineManangeMenuItem.Name = "onlineManangeMenuItem";
            this.onlineManangeMenuItem.Size = new System.Drawing.Size(184, 22);
            this.onlineManangeMenuItem.Text = "发布状态查询";
            this.onlineManangeMenuItem.Visible = false;
            this.onlineManangeMenuItem.Click += new System.EventHandler(this.onlineManangeMenuItem_Click);
            //
            // shareResourceMenuItem
            //
            this.shareResourceMenuItem.Name = "shareResourceMenuItem";
            this.shareResourceMenuItem.Size = new System.Drawing.Size(184, 22);
            this.shareResourceMenuItem.Text = "共享管理";
            this.shareResourceMenuItem.Visible = false;
            this.shareResourceMenuItem.Click += new System.EventHandler(this.shareResourceMenuItem_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            this.toolStripSeparator1.Visible = false;
            //
            // submitMenuItem
            //
            this.submitMenuItem.Enabled = false;
            this.submitMenuItem.Image = global::StrategyStudio.Properties.Resources.SubmitStrategy;
            this.submitMenuItem.Name = "submitMenuItem";
            this.submitMenuItem.Size = new System.Drawing.Size(184, 22);
            this.submitMenuItem.Text = "提交";
            this.submitMenuItem.ToolTipText = "提交策略";
            this.submitMenuItem.Click += new System.EventHandler(this.submitStrategyToolButton_Click);
            //
            // upgradeMenuItem
            //
            this.upgradeMenuItem.Enabled = false;
            this.upgradeMenuItem.Image = global::StrategyStudio.Properties.Resources.UpdateStrategy;
            this.upgradeMenuItem.Name = "upgradeMenuItem";
            this.upgradeMenuItem.Size = new System.Drawing.Size(184, 22);
            this.upgradeMenuItem.Text = "升级";
            this.upgradeMenuItem.ToolTipText = "升级策略";
            this.upgradeMenuItem.Click += new System.EventHandler(this.UpgradeStrategyToolButton_Click);
            //
            // backtestMenuItem
            //
            this.backtestMenuItem.Image = global::StrategyStudio.Properties.Resources.TestStrategy;
            this.backtestMenuItem.Name = "backtestMenuItem";
            this.backtestMenuItem.Size = new System.Drawing.Size(184, 22);
            this.backtestMenuItem.Text = "回测";
            this.backtestMenuItem.ToolTipText = "回测策略";
            this.backtestMenuItem.Click += new System.EventHandler(this.BackTestStrategyToolButton_Click);
            //
            // localrunMenuItem
            //
            this.localrunMenuItem.Enabled = false;
            this.localrunMenuItem.Image = global::StrategyStudio.Properties.Resources.RunStrategy;
            this.localrunMenuItem.Name = "localrunMenuItem";
            this.localrunMenuItem.Size = new System.Drawing.Size(184, 22);
            this.localrunMenuItem.Text = "本机运行";
            this.localrunMenuItem.ToolTipText = "本机运行策略";
            this.localrunMenuItem.Click += new System.EventHandler(this.LocalRunToolButton_Click);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(181, 6);
            this.toolStripSeparator4.Visible = false;
            //
            // UpgradeToolStripMenuItem
            //
            this.UpgradeToolStripMenuItem.Name = "UpgradeToolStripMenuItem";
            this.UpgradeToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.UpgradeToolStripMenuItem.Text = "升级系统策略库";
            this.UpgradeToolStripMenuItem.Visible = false;
            this.UpgradeToolStripMenuItem.Click += new System.EventHandler(this.UpgradeToolStripMenuItem_Click);
            //
            // debugMenuItem
            //
            this.debugMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.stepintoToolStripMenuItem,
            this.stepoverToolStripMenuItem,
            this.stepoutToolStripMenuItem});
            this.debugMenuItem.Name = "debugMenuItem";
            this.debugMenuItem.Size = new System.Drawing.Size(61, 21);
            this.debugMenuItem.Text = "调试(&D)";
            //
            // runToolStripMenuItem
            //
            this.runToolStripMenuItem.Enabled = false;
            this.runToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.run;
            this.runToolStripMenuItem.Name = "runToolStripMenuItem";
            this.runToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.runToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.runToolStripMenuItem.Text = "运行";
            this.runToolStripMenuItem.Click += new System.EventHandler(this.runToolStripMenuItem_Click);
            //
            // stopToolStripMenuItem
            //
            this.stopToolStripMenuItem.Enabled = false;
            this.stopToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.stop;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.stopToolStripMenuItem.Text = "停止";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            //
            // stepintoToolStripMenuItem
            //
            this.stepintoToolStripMenuItem.Enabled = false;
            this.stepintoToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.stepinto;
            this.stepintoToolStripMenuItem.Name = "stepintoToolStripMenuItem";
            this.stepintoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.stepintoToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.stepintoToolStripMenuItem.Text = "单步";
            this.stepintoToolStripMenuItem.Click += new System.EventHandler(this.stepintoToolStripMenuItem_Click);
            //
            // stepoverToolStripMenuItem
            //
            this.stepoverToolStripMenuItem.Enabled = false;
            this.stepoverToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.stepover;
            this.stepoverToolStripMenuItem.Name = "stepoverToolStripMenuItem";
            this.stepoverToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.stepoverToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.stepoverToolStripMenuItem.Text = "逐过程";
            this.stepoverToolStripMenuItem.Click += new System.EventHandler(this.stepoverToolStripMenuItem_Click);
            //
            // stepoutToolStripMenuItem
            //
            this.stepoutToolStripMenuItem.Enabled = false;
            this.stepoutToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.stepout;
            this.stepoutToolStripMenuItem.Name = "stepoutToolStripMenuItem";
            this.stepoutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.stepoutToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.stepoutToolStripMenuItem.Text = "跳出";
            this.stepoutToolStripMenuItem.Click += new System.EventHandler(this.stepoutToolStripMenuItem_Click);
            //
            // settingMenuItem
            //
            this.settingMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.globalSettingMenuItem,
            this.toolStripSeparator5,
            this.AddBrokerEnvironmentMenuItem,
            this.CapitalAccountManageMenuItem});
            this.settingMenuItem.Name = "settingMenuItem";
            this.settingMenuItem.Size = new System.Drawing.Size(59, 21);
            this.settingMenuItem.Text = "设置(&S)";
            //
            // globalSettingMenuItem
            //
            this.globalSettingMenuItem.Image = global::StrategyStudio.Properties.Resources.setup;
            this.globalSettingMenuItem.Name = "globalSettingMenuItem";
            this.globalSettingMenuItem.Size = new System.Drawing.Size(148, 22);
            this.globalSettingMenuItem.Text = "全局设置";
            this.globalSettingMenuItem.Click += new System.EventHandler(this.globalSettingMenuItem_Click);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.BackColor = System.Drawing.Color.Black;
            this.toolStripSeparator5.ForeColor = System.Drawing.Color.Black;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(145, 6);
            //
            // AddBrokerEnvironmentMenuItem
            //
            this.AddBrokerEnvironmentMenuItem.Name = "AddBrokerEnvironmentMenuItem";
            this.AddBrokerEnvironmentMenuItem.Size = new System.Drawing.Size(148, 22);
            this.AddBrokerEnvironmentMenuItem.Text = "添加券商环境";
            this.AddBrokerEnvironmentMenuItem.Click += new System.EventHandler(this.AddBrokerEnvironmentMenuItem_Click);
            //
            // CapitalAccountManageMenuItem
            //
            this.CapitalAccountManageMenuItem.Name = "CapitalAccountManageMenuItem";
            this.CapitalAccountManageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.CapitalAccountManageMenuItem.Text = "资金账号管理";
            this.CapitalAccountManageMenuItem.Click += new System.EventHandler(this.CapitalAccountManageMenuItem_Click);
            //
            // helpToolStripDropDownButton
            //
            this.helpToolStripDropDownButton.CheckOnClick = true;
            this.helpToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.HelpToolStripMenuItem,
            this.InBbstoolStrip});
            this.helpToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripDropDownButton.Image")));
            this.helpToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripDropDownButton.Name = "helpToolStripDropDownButton";
            this.helpToolStripDropDownButton.Size = new System.Drawing.Size(61, 21);
            this.helpToolStripDropDownButton.Text = "帮助(&H)";
            //
            // aboutToolStripMenuItem
            //
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShowShortcutKeys = false;
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.aboutToolStripMenuItem.Text = "关于DTS";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            //
            // HelpToolStripMenuItem
            //
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.HelpToolStripMenuItem.Text = "帮助";
            this.HelpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
            //
            // InBbstoolStrip
            //
            this.InBbstoolStrip.Name = "InBbstoolStrip";
            this.InBbstoolStrip.Size = new System.Drawing.Size(123, 22);
            this.InBbstoolStrip.Text = "进入BBS";
            this.InBbstoolStrip.Click += new System.EventHandler(this.InBbstoolStrip_Click);
            //
            // pnlMainNavigate
            //
            this.pnlMainNavigate.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainNavigate.BackgroundImage = global::StrategyStudio.Properties.Resources.N_NavigateBack;
            this.pnlMainNavigate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlMainNavigate.Controls.Add(this.picRefresh);
            this.pnlMainNavigate.Controls.Add(this.picPrevious);
            this.pnlMainNavigate.Controls.Add(this.picNext);
            this.pnlMainNavigate.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMainNavigate.Location = new System.Drawing.Point(38, 0);
            this.pnlMainNavigate.Name = "pnlMainNavigate";
            this.pnlMainNavigate.Size = new System.Drawing.Size(88, 30);
            this.pnlMainNavigate.TabIndex = 0;
            this.pnlMainNavigate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseMove);
            this.pnlMainNavigate.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDoubleClick);
            this.pnlMainNavigate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDown);
            this.pnlMainNavigate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseUp);
            //
            // picRefresh
            //
            this.picRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.picRefresh.BackgroundImage = global::StrategyStudio.Properties.Resources.RefreshNormal;
            this.picRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picRefresh.Location = new System.Drawing.Point(61, 4);
            this.picRefresh.Name = "picRefresh";
            this.picRefresh.Size = new System.Drawing.Size(20, 20);
            this.picRefresh.TabIndex = 5;
            this.picRefresh.TabStop = false;
            this.picRefresh.MouseLeave += new System.EventHandler(this.picRefresh_MouseLeave);
            this.picRefresh.Click += new System.EventHandler(this.picRefresh_Click);
            this.picRefresh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picRefresh_MouseDown);
            this.picRefresh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picRefresh_MouseUp);
            this.picRefresh.MouseEnter += new System.EventHandler(this.picRefresh_MouseEnter);
            //
            // picPrevious
            //
            this.picPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.picPrevious.BackgroundImage = global::StrategyStudio.Properties.Resources.RightArrowNormal;
            this.picPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picPrevious.Location = new System.Drawing.Point(34, 5);
            this.picPrevious.Name = "picPrevious";
            this.picPrevious.Size = new System.Drawing.Size(20, 20);
            this.picPrevious.TabIndex = 4;
            this.picPrevious.TabStop = false;
            this.picPrevious.MouseLeave += new System.EventHandler(this.picPrevious_MouseLeave);
            this.picPrevious.Click += new System.EventHandler(this.picPrevious_Click);
            this.picPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPrevious_MouseDown);
            this.picPrevious.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picPrevious_MouseUp);
            this.picPrevious.MouseEnter += new System.EventHandler(this.picPrevious_MouseEnter);
            //
            // picNext
            //
            this.picNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.picNext.BackgroundImage = global::StrategyStudio.Properties.Resources.LeftArrowNormal;
            this.picNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picNext.Location = new System.Drawing.Point(7, 5);
            this.picNext.Name = "picNext";
            this.picNext.Size = new System.Drawing.Size(20, 20);
            this.picNext.TabIndex = 3;
            this.picNext.TabStop = false;
            this.picNext.MouseLeave += new System.EventHandler(this.picNext_MouseLeave);
            this.picNext.Click += new System.EventHandler(this.picNext_Click);
            this.picNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNext_MouseDown);
            this.picNext.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picNext_MouseUp);
            this.picNext.MouseEnter += new System.EventHandler(this.picNext_MouseEnter);
            //
            // pnlFormIcon
            //
            this.pnlFormIcon.BackgroundImage = global::StrategyStudio.Properties.Resources.Logo;
            this.pnlFormIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlFormIcon.BorderWidth = 2;
            this.pnlFormIcon.BottomBorderColor = System.Drawing.Color.Black;
            this.pnlFormIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFormIcon.IsDrawBorder = false;
            this.pnlFormIcon.IsDrawChildren = true;
            this.pnlFormIcon.IsTopLevelShown = false;
            this.pnlFormIcon.LeftBorderColor = System.Drawing.Color.Empty;
            this.pnlFormIcon.Location = new System.Drawing.Point(0, 0);
            this.pnlFormIcon.Name = "pnlFormIcon";
            this.pnlFormIcon.RightBorderColor = System.Drawing.Color.Black;
            this.pnlFormIcon.Size = new System.Drawing.Size(38, 30);
            this.pnlFormIcon.TabIndex = 9;
            this.pnlFormIcon.TopBorderColor = System.Drawing.Color.Empty;
            this.pnlFormIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseMove);
            this.pnlFormIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDoubleClick);
            this.pnlFormIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseDown);
            this.pnlFormIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlNnClient_MouseUp);
            //
            // timer1
            //
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // solutionControl
            //
            this.solutionControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.solutionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.solutionControl.Location = new System.Drawing.Point(0, 0);
            this.solutionControl.MenuShownSolutions = null;
            this.solutionControl.Name = "solutionControl";
            this.solutionControl.SelectedEnvironmentSolutions = null;
            this.solutionControl.SelectedEnvironmentSystemID = null;
            this.solutionControl.Size = new System.Drawing.Size(864, 323);
            this.solutionControl.TabIndex = 0;
            //
            // pnlMainHome
            //
            this.pnlMainHome.BorderWidth = 2;
            this.pnlMainHome.BottomBorderColor = System.Drawing.Color.Black;
            this.pnlMainHome.Controls.Add(this.solutionControl);
            this.pnlMainHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainHome.IsDrawChildren = false;
            this.pnlMainHome.IsTopLevelShown = true;
            this.pnlMainHome.LeftBorderColor = System.Drawing.Color.Black;
            this.pnlMainHome.Location = new System.Drawing.Point(2, 65);
            this.pnlMainHome.Name = "pnlMainHome";
            this.pnlMainHome.RightBorderColor = System.Drawing.Color.Black;
            this.pnlMainHome.Size = new System.Drawing.Size(864, 323);
            this.pnlMainHome.TabIndex = 0;
            this.pnlMainHome.TopBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            //
            // pnlStrategy
            //
            this.pnlStrategy.BorderWidth = 2;
            this.pnlStrategy.BottomBorderColor = System.Drawing.Color.Black;
            this.pnlStrategy.Controls.Add(this.toolStripContainer);
            this.pnlStrategy.Controls.Add(this.MainToolStrip);
            this.pnlStrategy.Controls.Add(this.statusStrip1);
            this.pnlStrategy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStrategy.IsDrawChildren = true;
            this.pnlStrategy.IsTopLevelShown = false;
            this.pnlStrategy.LeftBorderColor = System.Drawing.Color.Black;
            this.pnlStrategy.Location = new System.Drawing.Point(2, 65);
            this.pnlStrategy.Name = "pnlStrategy";
            this.pnlStrategy.RightBorderColor = System.Drawing.Color.Black;
            this.pnlStrategy.Size = new System.Drawing.Size(864, 323);
            this.pnlStrategy.TabIndex = 5;
            this.pnlStrategy.TopBorderColor = System.Drawing.Color.Black;
            //
            // toolStripContainer
            //
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.tabControl);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(864, 251);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 25);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(864, 276);
            this.toolStripContainer.TabIndex = 13;
            this.toolStripContainer.Text = "toolStripContainer";
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            this.toolStripContainer.TopToolStripPanel.BackgroundImage = global::StrategyStudio.Properties.Resources.hometoolsback;
            //
            // tabControl
            //
            this.tabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tabControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ForeColor = System.Drawing.Color.White;
            this.tabControl.IsShowBottomLine = false;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.OfficeDockSides = false;
            this.tabControl.OfficeStyle = Crownwood.DotNetMagic.Controls.OfficeStyle.NoControl;
            this.tabControl.ShowArrows = false;
            this.tabControl.ShowDropSelect = false;
            this.tabControl.Size = new System.Drawing.Size(864, 251);
            this.tabControl.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.tabControl.TabIndex = 0;
            this.tabControl.TextColor = System.Drawing.Color.White;
            this.tabControl.TextTips = true;
            this.tabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.tabControl_SelectionChanged);
            this.tabControl.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabControl_ControlRemoved);
            this.tabControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseUp);
            this.tabControl.ClosePressed += new System.EventHandler(this.tabControl_ClosePressed);
            this.tabControl.DoubleClickTab += new Crownwood.DotNetMagic.Controls.DoubleClickTabHandler(this.tabControl_DoubleClickTab);
            //
            // MainToolStrip
            //
            this.MainToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.MainToolStrip.BackgroundImage = global::StrategyStudio.Properties.Resources.hometoolsback;
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddStrategyToolButton,
            this.editStrategyToolButton,
            this.submitStrategyToolButton,
            this.UpgradeStrategyToolButton,
            this.deleteStrategyToolButton,
            this.SVNSynchronizationToolButton,
            this.backTestStripButton,
            this.LocalRunToolButton,
            this.tsmiHome,
            this.tsmiGoBack,
            this.tsmiGoNext,
            this.tsmiStop});
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Size = new System.Drawing.Size(864, 25);
            this.MainToolStrip.TabIndex = 14;
            //
            // AddStrategyToolButton
            //
            this.AddStrategyToolButton.AutoSize = false;
            this.AddStrategyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddStrategyToolButton.Enabled = false;
            this.AddStrategyToolButton.Image = global::StrategyStudio.Properties.Resources.NewStrategy;
            this.AddStrategyToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddStrategyToolButton.Name = "AddStrategyToolButton";
            this.AddStrategyToolButton.Size = new System.Drawing.Size(28, 22);
            this.AddStrategyToolButton.Text = "新建策略";
            this.AddStrategyToolButton.Click += new System.EventHandler(this.AddStrategyToolButton_Click);
            //
            // editStrategyToolButton
            //
            this.editStrategyToolButton.AutoSize = false;
            this.editStrategyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editStrategyToolButton.Enabled = false;
            this.editStrategyToolButton.Image = global::StrategyStudio.Properties.Resources.EditStrategy;
            this.editStrategyToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editStrategyToolButton.Name = "editStrategyToolButton";
            this.editStrategyToolButton.Size = new System.Drawing.Size(28, 22);
            this.editStrategyToolButton.Text = "编辑策略";
            this.editStrategyToolButton.Click += new System.EventHandler(this.editStrategyToolButton_Click);
            //
            // submitStrategyToolButton
            //
            this.submitStrategyToolButton.AutoSize = false;
            this.submitStrategyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.submitStrategyToolButton.Enabled = false;
            this.submitStrategyToolButton.Image = global::StrategyStudio.Properties.Resources.SubmitStrategy;
            this.submitStrategyToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.submitStrategyToolButton.Name = "submitStrategyToolButton";
            this.submitStrategyToolButton.Size = new System.Drawing.Size(28, 22);
            this.submitStrategyToolButton.Text = "提交策略";
            this.submitStrategyToolButton.EnabledChanged += new System.EventHandler(this.submitStrategyToolButton_EnabledChanged);
            this.submitStrategyToolButton.Click += new System.EventHandler(this.submitStrategyToolButton_Click);
            //
            // UpgradeStrategyToolButton
            //
            this.UpgradeStrategyToolButton.AutoSize = false;
            this.UpgradeStrategyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UpgradeStrategyToolButton.Enabled = false;
            this.UpgradeStrategyToolButton.Image = global::StrategyStudio.Properties.Resources.UpdateStrategy;
            this.UpgradeStrategyToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UpgradeStrategyToolButton.Name = "UpgradeStrategyToolButton";
            this.UpgradeStrategyToolButton.Size = new System.Drawing.Size(28, 22);
            this.UpgradeStrategyToolButton.Text = "升级策略";
            this.UpgradeStrategyToolButton.EnabledChanged += new System.EventHandler(this.UpgradeStrategyToolButton_EnabledChanged);
            this.UpgradeStrategyToolButton.Click += new System.EventHandler(this.UpgradeStrategyToolButton_Click);
            //
            // deleteStrategyToolButton
            //
            this.deleteStrategyToolButton.AutoSize = false;
            this.deleteStrategyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteStrategyToolButton.Enabled = false;
            this.deleteStrategyToolButton.Image = global::StrategyStudio.Properties.Resources.DeleteStrategy;
            this.deleteStrategyToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteStrategyToolButton.Name = "deleteStrategyToolButton";
            this.deleteStrategyToolButton.Size = new System.Drawing.Size(28, 22);
            this.deleteStrategyToolButton.Text = "删除";
            this.deleteStrategyToolButton.Click += new System.EventHandler(this.deleteStrategyToolButton_Click);
            //
            // SVNSynchronizationToolButton
            //
            this.SVNSynchronizationToolButton.AutoSize = false;
            this.SVNSynchronizationToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SVNSynchronizationToolButton.Image = global::StrategyStudio.Properties.Resources.synStrategy;
            this.SVNSynchronizationToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SVNSynchronizationToolButton.Name = "SVNSynchronizationToolButton";
            this.SVNSynchronizationToolButton.Size = new System.Drawing.Size(28, 22);
            this.SVNSynchronizationToolButton.Text = "同步源码";
            this.SVNSynchronizationToolButton.Click += new System.EventHandler(this.SVNSynchronizationToolButton_Click);
            //
            // backTestStripButton
            //
            this.backTestStripButton.AutoSize = false;
            this.backTestStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backTestStripButton.Image = global::StrategyStudio.Properties.Resources.TestStrategy;
            this.backTestStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backTestStripButton.Name = "backTestStripButton";
            this.backTestStripButton.Size = new System.Drawing.Size(28, 22);
            this.backTestStripButton.Text = "回测策略";
            this.backTestStripButton.EnabledChanged += new System.EventHandler(this.backTestStripButton_EnabledChanged);
            this.backTestStripButton.Click += new System.EventHandler(this.BackTestStrategyToolButton_Click);
            //
            // LocalRunToolButton
            //
            this.LocalRunToolButton.AutoSize = false;
            this.LocalRunToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LocalRunToolButton.Enabled = false;
            this.LocalRunToolButton.Image = global::StrategyStudio.Properties.Resources.RunStrategy;
            this.LocalRunToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LocalRunToolButton.Name = "LocalRunToolButton";
            this.LocalRunToolButton.Size = new System.Drawing.Size(28, 22);
            this.LocalRunToolButton.Text = "本机运行";
            this.LocalRunToolButton.EnabledChanged += new System.EventHandler(this.LocalRunToolButton_EnabledChanged);
            this.LocalRunToolButton.Click += new System.EventHandler(this.LocalRunToolButton_Click);
            //
            // tsmiHome
            //
            this.tsmiHome.Image = global::StrategyStudio.Properties.Resources.home;
            this.tsmiHome.Name = "tsmiHome";
            this.tsmiHome.Size = new System.Drawing.Size(23, 22);
            this.tsmiHome.ToolTipText = "主页";
            this.tsmiHome.Click += new System.EventHandler(this.tsmiHome_Click);
            //
            // tsmiGoBack
            //
            this.tsmiGoBack.Enabled = false;
            this.tsmiGoBack.Image = global::StrategyStudio.Properties.Resources.GoBack;
            this.tsmiGoBack.Name = "tsmiGoBack";
            this.tsmiGoBack.Size = new System.Drawing.Size(23, 22);
            this.tsmiGoBack.ToolTipText = "后退";
            this.tsmiGoBack.Click += new System.EventHandler(this.tsmiGoBack_Click);
            //
            // tsmiGoNext
            //
            this.tsmiGoNext.Enabled = false;
            this.tsmiGoNext.Image = global::StrategyStudio.Properties.Resources.GoNext;
            this.tsmiGoNext.Name = "tsmiGoNext";
            this.tsmiGoNext.Size = new System.Drawing.Size(23, 22);
            this.tsmiGoNext.ToolTipText = "前进";
            this.tsmiGoNext.Click += new System.EventHandler(this.tsmiGoNext_Click);
            //
            // tsmiStop
            //
            this.tsmiStop.Image = global::StrategyStudio.Properties.Resources.refresh;
            this.tsmiStop.Name = "tsmiStop";
            this.tsmiStop.Size = new System.Drawing.Size(23, 22);
            this.tsmiStop.ToolTipText = "刷新";
            this.tsmiStop.Click += new System.EventHandler(this.tsmiStop_Click);
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stateLabel,
            this.toolStripStatusLabel1,
            this.lineColumnLabel,
            this.loadStateProcess});
            this.statusStrip1.Location = new System.Drawing.Point(0, 301);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip1.Size = new System.Drawing.Size(864, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            //
            // stateLabel
            //
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new System.Drawing.Size(32, 17);
            this.stateLabel.Text = "就绪";
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(817, 17);
            this.toolStripStatusLabel1.Spring = true;
            //
            // lineColumnLabel
            //
            this.lineColumnLabel.Name = "lineColumnLabel";
            this.lineColumnLabel.Size = new System.Drawing.Size(0, 17);
            //
            // loadStateProcess
            //
            this.loadStateProcess.Name = "loadStateProcess";
            this.loadStateProcess.Size = new System.Drawing.Size(100, 16);
            this.loadStateProcess.Visible = false;
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(868, 390);
            this.Controls.Add(this.pnlMainHome);
            this.Controls.Add(this.pnlStrategy);
            this.Controls.Add(this.pnlNnClient);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.Text = "DTS-大智慧策略交易平台";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MainForm_PreviewKeyDown);
            this.notifyMenu.ResumeLayout(false);
            this.tabControlCMS.ResumeLayout(false);
            this.MainEmptyStrip.ResumeLayout(false);
            this.MainEmptyStrip.PerformLayout();
            this.pnlNnClient.ResumeLayout(false);
            this.pnlClose.ResumeLayout(false);
            this.pnlUnClientMenu.ResumeLayout(false);
            this.pnlUnClientMenu.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.pnlMainNavigate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrevious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext)).EndInit();
            this.pnlMainHome.ResumeLayout(false);
            this.pnlStrategy.ResumeLayout(false);
            this.pnlStrategy.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

#pragma warning restore 1591
