namespace VELRITOR.Dialogs
{
    using DataGridViewDisableButtonColumn = StrategyStudio.Dialogs.DataGridViewDisableButtonColumn;
    partial class IDCConfirmInvestorDialog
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IDCConfirmInvestorDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewInvestorID = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelempty = new System.Windows.Forms.ToolStripStatusLabel();
            this.loadingCircleToolStripMenuItem1 = new StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem();
            this.btnSkip = new System.Windows.Forms.Button();
            this.cbxAutoSyncInvestor = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.btnSyncInvestor = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridViewDisableButtonColumn1 = new DataGridViewDisableButtonColumn();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ColumnIsChecked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnAccountType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInvestorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsDefault = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnCounterPartyCodeTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDTSEnv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSyncStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAccoutTypeSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCheckedTimeSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInvestorID)).BeginInit();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewInvestorID
            // 
            this.dataGridViewInvestorID.AllowUserToAddRows = false;
            this.dataGridViewInvestorID.AllowUserToDeleteRows = false;
            this.dataGridViewInvestorID.AllowUserToResizeColumns = false;
            this.dataGridViewInvestorID.AllowUserToResizeRows = false;
            this.dataGridViewInvestorID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewInvestorID.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewInvestorID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewInvestorID.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridViewInvestorID.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewInvestorID.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewInvestorID.ColumnHeadersHeight = 25;
            this.dataGridViewInvestorID.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewInvestorID.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIsChecked,
            this.ColumnAccountType,
            this.ColumnInvestorID,
            this.ColumnIsDefault,
            this.ColumnCounterPartyCodeTitle,
            this.ColumnDTSEnv,
            this.ColumnStatus,
            this.ColumnSyncStatus,
            this.ColumnAccoutTypeSort,
            this.ColumnCheckedTimeSort});
            this.dataGridViewInvestorID.Location = new System.Drawing.Point(6, 12);
            this.dataGridViewInvestorID.MultiSelect = false;
            this.dataGridViewInvestorID.Name = "dataGridViewInvestorID";
            this.dataGridViewInvestorID.RowHeadersVisible = false;
            this.dataGridViewInvestorID.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewInvestorID.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewInvestorID.RowTemplate.Height = 23;
            this.dataGridViewInvestorID.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewInvestorID.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewInvestorID.Size = new System.Drawing.Size(809, 282);
            this.dataGridViewInvestorID.TabIndex = 5;
            this.dataGridViewInvestorID.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewInvestorID_Scroll);
            this.dataGridViewInvestorID.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewInvestorID_MouseDown);
            this.dataGridViewInvestorID.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewInvestorID_CellMouseClick);
            this.dataGridViewInvestorID.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewInvestorID_CellMouseDown);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Controls.Add(this.btnSkip);
            this.panel1.Controls.Add(this.cbxAutoSyncInvestor);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.btnSyncInvestor);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Location = new System.Drawing.Point(-4, 300);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(835, 74);
            this.panel1.TabIndex = 7;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelMsg,
            this.toolStripStatusLabelempty,
            this.loadingCircleToolStripMenuItem1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 48);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(831, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelVersion
            // 
            this.toolStripStatusLabelVersion.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabelMsg
            // 
            this.toolStripStatusLabelMsg.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            this.toolStripStatusLabelMsg.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabelempty
            // 
            this.toolStripStatusLabelempty.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabelempty.Name = "toolStripStatusLabelempty";
            this.toolStripStatusLabelempty.Size = new System.Drawing.Size(794, 17);
            this.toolStripStatusLabelempty.Spring = true;
            // 
            // loadingCircleToolStripMenuItem1
            // 
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.AccessibleName = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = System.Drawing.Color.DarkGreen;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 6;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Location = new System.Drawing.Point(795, 2);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 9;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 7;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 100;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Size = new System.Drawing.Size(22, 20);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 4;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.StylePreset = StrategyMonitor.SMGui.CustomerControls.LoadingCircle.StylePresets.Firefox;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.TabIndex = 1;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Text = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Size = new System.Drawing.Size(22, 20);
            this.loadingCircleToolStripMenuItem1.Text = "loadingCircleToolStripMenuItem1";
            // 
            // btnSkip
            // 
            this.btnSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSkip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.btnSkip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSkip.BackgroundImage")));
            this.btnSkip.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSkip.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSkip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnSkip.Location = new System.Drawing.Point(455, 14);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(81, 31);
            this.btnSkip.TabIndex = 7;
            this.btnSkip.Text = "跳过认证";
            this.btnSkip.UseVisualStyleBackColor = false;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // cbxAutoSyncInvestor
            // 
            this.cbxAutoSyncInvestor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbxAutoSyncInvestor.AutoSize = true;
            this.cbxAutoSyncInvestor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.cbxAutoSyncInvestor.Location = new System.Drawing.Point(12, 24);
            this.cbxAutoSyncInvestor.Name = "cbxAutoSyncInvestor";
            this.cbxAutoSyncInvestor.Size = new System.Drawing.Size(96, 16);
            this.cbxAutoSyncInvestor.TabIndex = 6;
            this.cbxAutoSyncInvestor.Text = "自动同步资金";
            this.cbxAutoSyncInvestor.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonCancel.Location = new System.Drawing.Point(716, 14);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(81, 31);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btnSyncInvestor
            // 
            this.btnSyncInvestor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSyncInvestor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.btnSyncInvestor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSyncInvestor.BackgroundImage")));
            this.btnSyncInvestor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSyncInvestor.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSyncInvestor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnSyncInvestor.Location = new System.Drawing.Point(542, 14);
            this.btnSyncInvestor.Name = "btnSyncInvestor";
            this.btnSyncInvestor.Size = new System.Drawing.Size(81, 31);
            this.btnSyncInvestor.TabIndex = 0;
            this.btnSyncInvestor.Text = "同步资金";
            this.btnSyncInvestor.UseVisualStyleBackColor = false;
            this.btnSyncInvestor.Click += new System.EventHandler(this.btnSyncInvestor_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonOK.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonOK.Location = new System.Drawing.Point(629, 14);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(81, 31);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridViewDisableButtonColumn1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Blue;
            this.dataGridViewDisableButtonColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewDisableButtonColumn1.HeaderText = "资金帐号";
            this.dataGridViewDisableButtonColumn1.Name = "dataGridViewDisableButtonColumn1";
            this.dataGridViewDisableButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDisableButtonColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewDisableButtonColumn1.Width = 105;
            // 
            // timer
            // 
            this.timer.Interval = 30000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ColumnIsChecked
            // 
            this.ColumnIsChecked.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnIsChecked.FillWeight = 80F;
            this.ColumnIsChecked.HeaderText = "";
            this.ColumnIsChecked.Name = "ColumnIsChecked";
            this.ColumnIsChecked.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnIsChecked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnIsChecked.Visible = false;
            this.ColumnIsChecked.Width = 20;
            // 
            // ColumnAccountType
            // 
            this.ColumnAccountType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.ColumnAccountType.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnAccountType.HeaderText = "帐号类型";
            this.ColumnAccountType.Name = "ColumnAccountType";
            this.ColumnAccountType.ReadOnly = true;
            this.ColumnAccountType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnAccountType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColumnInvestorID
            // 
            this.ColumnInvestorID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Blue;
            this.ColumnInvestorID.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnInvestorID.HeaderText = "资金帐号";
            this.ColumnInvestorID.Name = "ColumnInvestorID";
            this.ColumnInvestorID.ReadOnly = true;
            this.ColumnInvestorID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnInvestorID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnInvestorID.Width = 115;
            // 
            // ColumnIsDefault
            // 
            this.ColumnIsDefault.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnIsDefault.HeaderText = "是否默认";
            this.ColumnIsDefault.Name = "ColumnIsDefault";
            this.ColumnIsDefault.ReadOnly = true;
            this.ColumnIsDefault.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnIsDefault.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnIsDefault.Width = 70;
            // 
            // ColumnCounterPartyCodeTitle
            // 
            this.ColumnCounterPartyCodeTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.ColumnCounterPartyCodeTitle.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnCounterPartyCodeTitle.HeaderText = "柜台名称";
            this.ColumnCounterPartyCodeTitle.Name = "ColumnCounterPartyCodeTitle";
            this.ColumnCounterPartyCodeTitle.ReadOnly = true;
            this.ColumnCounterPartyCodeTitle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCounterPartyCodeTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColumnDTSEnv
            // 
            this.ColumnDTSEnv.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.ColumnDTSEnv.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnDTSEnv.HeaderText = "DTS环境";
            this.ColumnDTSEnv.Name = "ColumnDTSEnv";
            this.ColumnDTSEnv.ReadOnly = true;
            this.ColumnDTSEnv.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnDTSEnv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnDTSEnv.Width = 150;
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.ColumnStatus.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColumnStatus.HeaderText = "券商状态";
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            this.ColumnStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnStatus.Width = 70;
            // 
            // ColumnSyncStatus
            // 
            this.ColumnSyncStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.ColumnSyncStatus.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnSyncStatus.HeaderText = "资金同步状态";
            this.ColumnSyncStatus.Name = "ColumnSyncStatus";
            this.ColumnSyncStatus.ReadOnly = true;
            this.ColumnSyncStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnSyncStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColumnAccoutTypeSort
            // 
            this.ColumnAccoutTypeSort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAccoutTypeSort.HeaderText = "账号类型排序";
            this.ColumnAccoutTypeSort.Name = "ColumnAccoutTypeSort";
            this.ColumnAccoutTypeSort.ReadOnly = true;
            this.ColumnAccoutTypeSort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnAccoutTypeSort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnAccoutTypeSort.Visible = false;
            // 
            // ColumnCheckedTimeSort
            // 
            this.ColumnCheckedTimeSort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnCheckedTimeSort.HeaderText = "认证时间排序";
            this.ColumnCheckedTimeSort.Name = "ColumnCheckedTimeSort";
            this.ColumnCheckedTimeSort.ReadOnly = true;
            this.ColumnCheckedTimeSort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCheckedTimeSort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnCheckedTimeSort.Visible = false;
            // 
            // IDCConfirmInvestorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.ClientSize = new System.Drawing.Size(827, 372);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridViewInvestorID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IDCConfirmInvestorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IDCConfirmInvestorDialog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.IDCConfirmInvestorDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IDCConfirmInvestorDialog_FormClosed);
            this.Move += new System.EventHandler(this.IDCConfirmInvestorDialog_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IDCConfirmInvestorDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInvestorID)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridViewInvestorID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private DataGridViewDisableButtonColumn dataGridViewDisableButtonColumn1;
        private System.Windows.Forms.Button btnSyncInvestor;
        private System.Windows.Forms.CheckBox cbxAutoSyncInvestor;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMsg;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelempty;
        private StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem loadingCircleToolStripMenuItem1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnIsChecked;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAccountType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInvestorID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnIsDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCounterPartyCodeTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDTSEnv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSyncStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAccoutTypeSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCheckedTimeSort;
    }
}
