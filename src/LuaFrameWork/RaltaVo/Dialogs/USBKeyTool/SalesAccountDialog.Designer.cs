namespace RaltaVo.Dialogs.USBKeyTool
{
    partial class SalesAccountDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.dataGridViewPSV = new System.Windows.Forms.DataGridView();
            this.BColUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BColPortfolioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BColPortfolioCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BColStrategyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BColStrategyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BColVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxBackFilePath = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonBrowse = new System.Windows.Forms.ToolStripButton();
            this.loadingCircleToolStripMenuItem1 = new StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewAccount = new System.Windows.Forms.DataGridView();
            this.ColumnClientID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnClientName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInvestorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAccountCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReserveString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStockAccountSH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStockAccountSZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBasePriceLastPL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBasePricePL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvailableFund = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOvernightDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxPwd = new System.Windows.Forms.ToolStripTextBox();
            this.listBoxLog = new System.Windows.Forms.ListBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSV)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccount)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(700, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "确定";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(811, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // dataGridViewPSV
            // 
            this.dataGridViewPSV.AllowUserToAddRows = false;
            this.dataGridViewPSV.AllowUserToDeleteRows = false;
            this.dataGridViewPSV.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            this.dataGridViewPSV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPSV.BackgroundColor = System.Drawing.Color.Black;
            this.dataGridViewPSV.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Cyan;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPSV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewPSV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPSV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BColUserID,
            this.BColPortfolioID,
            this.BColPortfolioCode,
            this.BColStrategyID,
            this.BColStrategyName,
            this.BColVersion});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPSV.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewPSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPSV.EnableHeadersVisualStyles = false;
            this.dataGridViewPSV.GridColor = System.Drawing.Color.DarkRed;
            this.dataGridViewPSV.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewPSV.Name = "dataGridViewPSV";
            this.dataGridViewPSV.ReadOnly = true;
            this.dataGridViewPSV.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.DarkRed;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPSV.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewPSV.RowHeadersVisible = false;
            this.dataGridViewPSV.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.Black;
            this.dataGridViewPSV.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Yellow;
            this.dataGridViewPSV.RowTemplate.Height = 23;
            this.dataGridViewPSV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPSV.Size = new System.Drawing.Size(898, 160);
            this.dataGridViewPSV.TabIndex = 6;
            // 
            // BColUserID
            // 
            this.BColUserID.DataPropertyName = "UserID";
            this.BColUserID.HeaderText = "用户号";
            this.BColUserID.Name = "BColUserID";
            this.BColUserID.ReadOnly = true;
            this.BColUserID.Width = 70;
            // 
            // BColPortfolioID
            // 
            this.BColPortfolioID.DataPropertyName = "PortfolioID";
            this.BColPortfolioID.HeaderText = "交易方案号";
            this.BColPortfolioID.Name = "BColPortfolioID";
            this.BColPortfolioID.ReadOnly = true;
            this.BColPortfolioID.Width = 180;
            // 
            // BColPortfolioCode
            // 
            this.BColPortfolioCode.DataPropertyName = "PortfolioCode";
            this.BColPortfolioCode.HeaderText = "交易方案名";
            this.BColPortfolioCode.Name = "BColPortfolioCode";
            this.BColPortfolioCode.ReadOnly = true;
            this.BColPortfolioCode.Width = 180;
            // 
            // BColStrategyID
            // 
            this.BColStrategyID.DataPropertyName = "StrategyID";
            this.BColStrategyID.HeaderText = "策略号";
            this.BColStrategyID.Name = "BColStrategyID";
            this.BColStrategyID.ReadOnly = true;
            this.BColStrategyID.Width = 180;
            // 
            // BColStrategyName
            // 
            this.BColStrategyName.DataPropertyName = "StrategyName";
            this.BColStrategyName.HeaderText = "策略名";
            this.BColStrategyName.Name = "BColStrategyName";
            this.BColStrategyName.ReadOnly = true;
            this.BColStrategyName.Width = 180;
            // 
            // BColVersion
            // 
            this.BColVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.BColVersion.DataPropertyName = "SVNVersion";
            this.BColVersion.HeaderText = "版本";
            this.BColVersion.Name = "BColVersion";
            this.BColVersion.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 473);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(898, 39);
            this.panel1.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(898, 473);
            this.panel2.TabIndex = 8;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dataGridViewPSV);
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(898, 473);
            this.splitContainer2.SplitterDistance = 185;
            this.splitContainer2.TabIndex = 7;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.toolStripTextBoxBackFilePath,
            this.toolStripButtonBrowse,
            this.loadingCircleToolStripMenuItem1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(898, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(140, 22);
            this.toolStripLabel1.Text = "请选择备份数据的路径：";
            // 
            // toolStripTextBoxBackFilePath
            // 
            this.toolStripTextBoxBackFilePath.Name = "toolStripTextBoxBackFilePath";
            this.toolStripTextBoxBackFilePath.Size = new System.Drawing.Size(200, 25);
            // 
            // toolStripButtonBrowse
            // 
            this.toolStripButtonBrowse.Image = global::VELRITOR.Properties.Resources.CheckGrammer;
            this.toolStripButtonBrowse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBrowse.Name = "toolStripButtonBrowse";
            this.toolStripButtonBrowse.Size = new System.Drawing.Size(100, 22);
            this.toolStripButtonBrowse.Text = "选择备份目录";
            this.toolStripButtonBrowse.Click += new System.EventHandler(this.toolStripButtonBrowse_Click);
            // 
            // loadingCircleToolStripMenuItem1
            // 
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.AccessibleName = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = System.Drawing.Color.DarkGray;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 5;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Location = new System.Drawing.Point(457, 1);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 12;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 11;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 100;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Size = new System.Drawing.Size(26, 22);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 2;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.StylePreset = global::StrategyMonitor.SMGui.CustomerControls.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.TabIndex = 1;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Text = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Size = new System.Drawing.Size(26, 22);
            this.loadingCircleToolStripMenuItem1.Text = "loadingCircleToolStripMenuItem1";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.dataGridViewAccount);
            this.splitContainer3.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.listBoxLog);
            this.splitContainer3.Size = new System.Drawing.Size(898, 284);
            this.splitContainer3.SplitterDistance = 149;
            this.splitContainer3.TabIndex = 7;
            // 
            // dataGridViewAccount
            // 
            this.dataGridViewAccount.AllowUserToAddRows = false;
            this.dataGridViewAccount.AllowUserToDeleteRows = false;
            this.dataGridViewAccount.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Gray;
            this.dataGridViewAccount.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewAccount.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewAccount.BackgroundColor = System.Drawing.Color.Black;
            this.dataGridViewAccount.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Cyan;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAccount.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewAccount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewAccount.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnClientID,
            this.ColumnClientName,
            this.ColumnInvestorID,
            this.ColumnAccountCode,
            this.ColumnReserveString,
            this.ColumnStockAccountSH,
            this.ColumnStockAccountSZ,
            this.ColumnBasePriceLastPL,
            this.ColumnBasePricePL,
            this.ColumnAvailableFund,
            this.ColumnPassword,
            this.ColumnOvernightDate});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAccount.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAccount.EnableHeadersVisualStyles = false;
            this.dataGridViewAccount.GridColor = System.Drawing.Color.DarkRed;
            this.dataGridViewAccount.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewAccount.Name = "dataGridViewAccount";
            this.dataGridViewAccount.ReadOnly = true;
            this.dataGridViewAccount.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.DarkRed;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAccount.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewAccount.RowHeadersVisible = false;
            this.dataGridViewAccount.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.Black;
            this.dataGridViewAccount.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Yellow;
            this.dataGridViewAccount.RowTemplate.Height = 23;
            this.dataGridViewAccount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAccount.Size = new System.Drawing.Size(898, 124);
            this.dataGridViewAccount.TabIndex = 9;
            this.dataGridViewAccount.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewAccount_CellFormatting);
            // 
            // ColumnClientID
            // 
            this.ColumnClientID.DataPropertyName = "ClientID";
            this.ColumnClientID.HeaderText = "客户号";
            this.ColumnClientID.Name = "ColumnClientID";
            this.ColumnClientID.ReadOnly = true;
            this.ColumnClientID.Width = 80;
            // 
            // ColumnClientName
            // 
            this.ColumnClientName.DataPropertyName = "ClientName";
            this.ColumnClientName.HeaderText = "客户名称";
            this.ColumnClientName.Name = "ColumnClientName";
            this.ColumnClientName.ReadOnly = true;
            // 
            // ColumnInvestorID
            // 
            this.ColumnInvestorID.DataPropertyName = "InvestorID";
            this.ColumnInvestorID.HeaderText = "投资者账号";
            this.ColumnInvestorID.Name = "ColumnInvestorID";
            this.ColumnInvestorID.ReadOnly = true;
            // 
            // ColumnAccountCode
            // 
            this.ColumnAccountCode.DataPropertyName = "AccountCode";
            this.ColumnAccountCode.HeaderText = "虚拟子账户号";
            this.ColumnAccountCode.Name = "ColumnAccountCode";
            this.ColumnAccountCode.ReadOnly = true;
            // 
            // ColumnReserveString
            // 
            this.ColumnReserveString.DataPropertyName = "ReserveString";
            this.ColumnReserveString.HeaderText = "账户类型";
            this.ColumnReserveString.Name = "ColumnReserveString";
            this.ColumnReserveString.ReadOnly = true;
            // 
            // ColumnStockAccountSH
            // 
            this.ColumnStockAccountSH.DataPropertyName = "StockAccountSH";
            this.ColumnStockAccountSH.HeaderText = "上海股东代码";
            this.ColumnStockAccountSH.Name = "ColumnStockAccountSH";
            this.ColumnStockAccountSH.ReadOnly = true;
            // 
            // ColumnStockAccountSZ
            // 
            this.ColumnStockAccountSZ.DataPropertyName = "StockAccountSZ";
            this.ColumnStockAccountSZ.HeaderText = "深圳股东代码";
            this.ColumnStockAccountSZ.Name = "ColumnStockAccountSZ";
            this.ColumnStockAccountSZ.ReadOnly = true;
            // 
            // ColumnBasePriceLastPL
            // 
            this.ColumnBasePriceLastPL.DataPropertyName = "BasePriceLastPL";
            this.ColumnBasePriceLastPL.HeaderText = "上日结存";
            this.ColumnBasePriceLastPL.Name = "ColumnBasePriceLastPL";
            this.ColumnBasePriceLastPL.ReadOnly = true;
            // 
            // ColumnBasePricePL
            // 
            this.ColumnBasePricePL.DataPropertyName = "BasePricePL";
            this.ColumnBasePricePL.HeaderText = "当日权益";
            this.ColumnBasePricePL.Name = "ColumnBasePricePL";
            this.ColumnBasePricePL.ReadOnly = true;
            // 
            // ColumnAvailableFund
            // 
            this.ColumnAvailableFund.DataPropertyName = "AvailableFund";
            this.ColumnAvailableFund.HeaderText = "可用资金";
            this.ColumnAvailableFund.Name = "ColumnAvailableFund";
            this.ColumnAvailableFund.ReadOnly = true;
            // 
            // ColumnPassword
            // 
            this.ColumnPassword.DataPropertyName = "Password";
            this.ColumnPassword.HeaderText = "Password";
            this.ColumnPassword.Name = "ColumnPassword";
            this.ColumnPassword.ReadOnly = true;
            this.ColumnPassword.Visible = false;
            // 
            // ColumnOvernightDate
            // 
            this.ColumnOvernightDate.DataPropertyName = "OvernightDate";
            this.ColumnOvernightDate.HeaderText = "最后结算日期";
            this.ColumnOvernightDate.Name = "ColumnOvernightDate";
            this.ColumnOvernightDate.ReadOnly = true;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolStripSeparator1,
            this.toolStripLabel3,
            this.toolStripTextBoxPwd});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(898, 25);
            this.toolStrip2.TabIndex = 8;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(152, 22);
            this.toolStripLabel2.Text = "以下是当前用户的账户信息";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(140, 22);
            this.toolStripLabel3.Text = "请输入管理员登录密码：";
            // 
            // toolStripTextBoxPwd
            // 
            this.toolStripTextBoxPwd.ForeColor = System.Drawing.Color.Gray;
            this.toolStripTextBoxPwd.Name = "toolStripTextBoxPwd";
            this.toolStripTextBoxPwd.Size = new System.Drawing.Size(200, 25);
            this.toolStripTextBoxPwd.Text = "请输入密码";
            this.toolStripTextBoxPwd.Leave += new System.EventHandler(this.toolStripTextBoxPwd_Leave);
            this.toolStripTextBoxPwd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripTextBoxPwd_MouseDown);
            this.toolStripTextBoxPwd.TextChanged += new System.EventHandler(this.toolStripTextBoxPwd_TextChanged);
            // 
            // listBoxLog
            // 
            this.listBoxLog.BackColor = System.Drawing.Color.Black;
            this.listBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxLog.ForeColor = System.Drawing.Color.Yellow;
            this.listBoxLog.FormattingEnabled = true;
            this.listBoxLog.ItemHeight = 12;
            this.listBoxLog.Location = new System.Drawing.Point(0, 0);
            this.listBoxLog.Name = "listBoxLog";
            this.listBoxLog.Size = new System.Drawing.Size(898, 124);
            this.listBoxLog.TabIndex = 0;
            // 
            // SalesAccountDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(898, 512);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "SalesAccountDialog";
            this.Text = "销户";
            this.Load += new System.EventHandler(this.SalesAccountDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSV)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccount)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DataGridView dataGridViewPSV;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem loadingCircleToolStripMenuItem1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxBackFilePath;
        private System.Windows.Forms.ToolStripButton toolStripButtonBrowse;
        private System.Windows.Forms.DataGridView dataGridViewAccount;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn BColUserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn BColPortfolioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn BColPortfolioCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn BColStrategyID;
        private System.Windows.Forms.DataGridViewTextBoxColumn BColStrategyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn BColVersion;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        public System.Windows.Forms.ToolStripTextBox toolStripTextBoxPwd;
        private System.Windows.Forms.ListBox listBoxLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnClientID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnClientName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInvestorID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAccountCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReserveString;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStockAccountSH;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStockAccountSZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBasePriceLastPL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBasePricePL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvailableFund;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPassword;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOvernightDate;
    }
}
