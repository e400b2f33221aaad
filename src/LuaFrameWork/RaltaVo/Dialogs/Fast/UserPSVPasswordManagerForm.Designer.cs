namespace RaltaVo.Dialogs.Fast
{
    partial class UserPSVPasswordManagerForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewUserList = new System.Windows.Forms.DataGridView();
            this.dgvUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonShow = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewPSV4L2C = new System.Windows.Forms.DataGridView();
            this.PortfolioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortfolioCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StrategyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StrategyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SVNVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsInTradeMenu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewPSV4VM = new System.Windows.Forms.DataGridView();
            this.StrategyGUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortfolioDescription4VM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortfolioCode4VM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortfolioID4VM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StrategyID4VM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SVNVersion4VM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserID4VM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Password4VM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ShowVMListBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ShowL2CListBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUserList)).BeginInit();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSV4L2C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSV4VM)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewUserList
            // 
            this.dataGridViewUserList.AllowUserToAddRows = false;
            this.dataGridViewUserList.AllowUserToDeleteRows = false;
            this.dataGridViewUserList.BackgroundColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.dataGridViewUserList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewUserList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewUserList.ColumnHeadersHeight = 25;
            this.dataGridViewUserList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewUserList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvUserID,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.dataGridViewUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewUserList.EnableHeadersVisualStyles = false;
            this.dataGridViewUserList.GridColor = System.Drawing.Color.DimGray;
            this.dataGridViewUserList.Location = new System.Drawing.Point(0, 37);
            this.dataGridViewUserList.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.dataGridViewUserList.Name = "dataGridViewUserList";
            this.dataGridViewUserList.RowHeadersVisible = false;
            this.dataGridViewUserList.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.dataGridViewUserList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.dataGridViewUserList.RowTemplate.Height = 23;
            this.dataGridViewUserList.RowTemplate.ReadOnly = true;
            this.dataGridViewUserList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewUserList.Size = new System.Drawing.Size(178, 468);
            this.dataGridViewUserList.TabIndex = 0;
            this.dataGridViewUserList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewUserList_ColumnHeaderMouseClick);
            this.dataGridViewUserList.CurrentCellChanged += new System.EventHandler(this.dataGridViewUserList_CurrentCellChanged);
            // 
            // dgvUserID
            // 
            this.dgvUserID.DataPropertyName = "UserID";
            this.dgvUserID.HeaderText = "用户号";
            this.dgvUserID.Name = "dgvUserID";
            this.dgvUserID.Width = 112;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "UserName";
            this.dataGridViewTextBoxColumn2.HeaderText = "用户名";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 70;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Password";
            this.dataGridViewTextBoxColumn3.HeaderText = "Password";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "UserType";
            this.dataGridViewTextBoxColumn4.HeaderText = "UserType";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.Location = new System.Drawing.Point(892, 10);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(78, 31);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonShow);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 505);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(984, 57);
            this.panel1.TabIndex = 7;
            // 
            // buttonShow
            // 
            this.buttonShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShow.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonShow.ForeColor = System.Drawing.Color.Black;
            this.buttonShow.Location = new System.Drawing.Point(722, 10);
            this.buttonShow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(78, 31);
            this.buttonShow.TabIndex = 2;
            this.buttonShow.Text = "清空";
            this.buttonShow.UseVisualStyleBackColor = true;
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonSave.ForeColor = System.Drawing.Color.Black;
            this.buttonSave.Location = new System.Drawing.Point(807, 10);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(78, 31);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.DimGray;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewUserList);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewPSV4L2C);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewPSV4VM);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new System.Drawing.Size(984, 505);
            this.splitContainer1.SplitterDistance = 178;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(178, 37);
            this.panel2.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "用户列表:";
            // 
            // dataGridViewPSV4L2C
            // 
            this.dataGridViewPSV4L2C.AllowUserToAddRows = false;
            this.dataGridViewPSV4L2C.AllowUserToDeleteRows = false;
            this.dataGridViewPSV4L2C.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewPSV4L2C.BackgroundColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.dataGridViewPSV4L2C.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPSV4L2C.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewPSV4L2C.ColumnHeadersHeight = 25;
            this.dataGridViewPSV4L2C.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPSV4L2C.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PortfolioID,
            this.PortfolioCode,
            this.StrategyID,
            this.StrategyName,
            this.SVNVersion,
            this.ColumnIsInTradeMenu,
            this.ColumnUserID,
            this.ColumnPassword});
            this.dataGridViewPSV4L2C.EnableHeadersVisualStyles = false;
            this.dataGridViewPSV4L2C.GridColor = System.Drawing.Color.DimGray;
            this.dataGridViewPSV4L2C.Location = new System.Drawing.Point(14, 70);
            this.dataGridViewPSV4L2C.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewPSV4L2C.Name = "dataGridViewPSV4L2C";
            this.dataGridViewPSV4L2C.ReadOnly = true;
            this.dataGridViewPSV4L2C.RowHeadersVisible = false;
            this.dataGridViewPSV4L2C.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.dataGridViewPSV4L2C.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.dataGridViewPSV4L2C.RowTemplate.Height = 23;
            this.dataGridViewPSV4L2C.RowTemplate.ReadOnly = true;
            this.dataGridViewPSV4L2C.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPSV4L2C.Size = new System.Drawing.Size(646, 93);
            this.dataGridViewPSV4L2C.TabIndex = 1;
            this.dataGridViewPSV4L2C.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewPSV_CellFormatting);
            // 
            // PortfolioID
            // 
            this.PortfolioID.DataPropertyName = "PortfolioID";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PortfolioID.DefaultCellStyle = dataGridViewCellStyle3;
            this.PortfolioID.HeaderText = "交易方案号";
            this.PortfolioID.Name = "PortfolioID";
            this.PortfolioID.ReadOnly = true;
            this.PortfolioID.Width = 200;
            // 
            // PortfolioCode
            // 
            this.PortfolioCode.DataPropertyName = "PortfolioCode";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PortfolioCode.DefaultCellStyle = dataGridViewCellStyle4;
            this.PortfolioCode.HeaderText = "交易方案名称";
            this.PortfolioCode.Name = "PortfolioCode";
            this.PortfolioCode.ReadOnly = true;
            this.PortfolioCode.Width = 120;
            // 
            // StrategyID
            // 
            this.StrategyID.DataPropertyName = "StrategyID";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.StrategyID.DefaultCellStyle = dataGridViewCellStyle5;
            this.StrategyID.HeaderText = "策略号";
            this.StrategyID.Name = "StrategyID";
            this.StrategyID.ReadOnly = true;
            this.StrategyID.Width = 200;
            // 
            // StrategyName
            // 
            this.StrategyName.DataPropertyName = "StrategyName";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.StrategyName.DefaultCellStyle = dataGridViewCellStyle6;
            this.StrategyName.HeaderText = "策略名";
            this.StrategyName.Name = "StrategyName";
            this.StrategyName.ReadOnly = true;
            this.StrategyName.Width = 150;
            // 
            // SVNVersion
            // 
            this.SVNVersion.DataPropertyName = "SVNVersion";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SVNVersion.DefaultCellStyle = dataGridViewCellStyle7;
            this.SVNVersion.HeaderText = "版本号";
            this.SVNVersion.Name = "SVNVersion";
            this.SVNVersion.ReadOnly = true;
            // 
            // ColumnIsInTradeMenu
            // 
            this.ColumnIsInTradeMenu.DataPropertyName = "IsInTradeMenu";
            this.ColumnIsInTradeMenu.HeaderText = "是否显示";
            this.ColumnIsInTradeMenu.Name = "ColumnIsInTradeMenu";
            this.ColumnIsInTradeMenu.ReadOnly = true;
            this.ColumnIsInTradeMenu.Visible = false;
            // 
            // ColumnUserID
            // 
            this.ColumnUserID.DataPropertyName = "UserID";
            this.ColumnUserID.HeaderText = "UserID";
            this.ColumnUserID.Name = "ColumnUserID";
            this.ColumnUserID.ReadOnly = true;
            this.ColumnUserID.Visible = false;
            // 
            // ColumnPassword
            // 
            this.ColumnPassword.DataPropertyName = "Password";
            this.ColumnPassword.HeaderText = "是否加密";
            this.ColumnPassword.Name = "ColumnPassword";
            this.ColumnPassword.ReadOnly = true;
            // 
            // dataGridViewPSV4VM
            // 
            this.dataGridViewPSV4VM.AllowUserToAddRows = false;
            this.dataGridViewPSV4VM.AllowUserToDeleteRows = false;
            this.dataGridViewPSV4VM.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewPSV4VM.BackgroundColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.dataGridViewPSV4VM.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPSV4VM.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewPSV4VM.ColumnHeadersHeight = 25;
            this.dataGridViewPSV4VM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPSV4VM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StrategyGUID,
            this.PortfolioDescription4VM,
            this.PortfolioCode4VM,
            this.PortfolioID4VM,
            this.StrategyID4VM,
            this.SVNVersion4VM,
            this.UserID4VM,
            this.Password4VM});
            this.dataGridViewPSV4VM.EnableHeadersVisualStyles = false;
            this.dataGridViewPSV4VM.GridColor = System.Drawing.Color.DimGray;
            this.dataGridViewPSV4VM.Location = new System.Drawing.Point(14, 193);
            this.dataGridViewPSV4VM.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewPSV4VM.Name = "dataGridViewPSV4VM";
            this.dataGridViewPSV4VM.ReadOnly = true;
            this.dataGridViewPSV4VM.RowHeadersVisible = false;
            this.dataGridViewPSV4VM.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.dataGridViewPSV4VM.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.dataGridViewPSV4VM.RowTemplate.Height = 23;
            this.dataGridViewPSV4VM.RowTemplate.ReadOnly = true;
            this.dataGridViewPSV4VM.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPSV4VM.Size = new System.Drawing.Size(646, 119);
            this.dataGridViewPSV4VM.TabIndex = 3;
            this.dataGridViewPSV4VM.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewPSV4VM_CellFormatting);
            // 
            // StrategyGUID
            // 
            this.StrategyGUID.DataPropertyName = "StrategyGUID";
            this.StrategyGUID.HeaderText = "交易策略GUID";
            this.StrategyGUID.Name = "StrategyGUID";
            this.StrategyGUID.ReadOnly = true;
            this.StrategyGUID.Width = 150;
            // 
            // PortfolioDescription4VM
            // 
            this.PortfolioDescription4VM.DataPropertyName = "StrategyName";
            this.PortfolioDescription4VM.HeaderText = "交易策略名称";
            this.PortfolioDescription4VM.Name = "PortfolioDescription4VM";
            this.PortfolioDescription4VM.ReadOnly = true;
            this.PortfolioDescription4VM.Width = 150;
            // 
            // PortfolioCode4VM
            // 
            this.PortfolioCode4VM.DataPropertyName = "LastVersion";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PortfolioCode4VM.DefaultCellStyle = dataGridViewCellStyle9;
            this.PortfolioCode4VM.HeaderText = "版本号";
            this.PortfolioCode4VM.Name = "PortfolioCode4VM";
            this.PortfolioCode4VM.ReadOnly = true;
            this.PortfolioCode4VM.Width = 120;
            // 
            // PortfolioID4VM
            // 
            this.PortfolioID4VM.DataPropertyName = "PortfolioID_DTSServer";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PortfolioID4VM.DefaultCellStyle = dataGridViewCellStyle10;
            this.PortfolioID4VM.HeaderText = "壳策略方案号";
            this.PortfolioID4VM.Name = "PortfolioID4VM";
            this.PortfolioID4VM.ReadOnly = true;
            this.PortfolioID4VM.Width = 200;
            // 
            // StrategyID4VM
            // 
            this.StrategyID4VM.DataPropertyName = "StrategyID_DTSServer";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.StrategyID4VM.DefaultCellStyle = dataGridViewCellStyle11;
            this.StrategyID4VM.HeaderText = "壳策略号";
            this.StrategyID4VM.Name = "StrategyID4VM";
            this.StrategyID4VM.ReadOnly = true;
            this.StrategyID4VM.Width = 200;
            // 
            // SVNVersion4VM
            // 
            this.SVNVersion4VM.DataPropertyName = "VersionID_DTSServer";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SVNVersion4VM.DefaultCellStyle = dataGridViewCellStyle12;
            this.SVNVersion4VM.HeaderText = "壳策略版本号";
            this.SVNVersion4VM.Name = "SVNVersion4VM";
            this.SVNVersion4VM.ReadOnly = true;
            // 
            // UserID4VM
            // 
            this.UserID4VM.DataPropertyName = "DTSUserID";
            this.UserID4VM.HeaderText = "UserID";
            this.UserID4VM.Name = "UserID4VM";
            this.UserID4VM.ReadOnly = true;
            this.UserID4VM.Visible = false;
            // 
            // Password4VM
            // 
            this.Password4VM.DataPropertyName = "Password";
            this.Password4VM.HeaderText = "是否加密";
            this.Password4VM.Name = "Password4VM";
            this.Password4VM.ReadOnly = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel3.Controls.Add(this.ShowVMListBtn);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.ShowL2CListBtn);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(801, 37);
            this.panel3.TabIndex = 2;
            // 
            // ShowVMListBtn
            // 
            this.ShowVMListBtn.BackgroundImage = global::VELRITOR.Properties.Resources.ButtonNormal;
            this.ShowVMListBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ShowVMListBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ShowVMListBtn.ForeColor = System.Drawing.Color.Black;
            this.ShowVMListBtn.Location = new System.Drawing.Point(230, 4);
            this.ShowVMListBtn.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.ShowVMListBtn.Name = "ShowVMListBtn";
            this.ShowVMListBtn.Size = new System.Drawing.Size(100, 25);
            this.ShowVMListBtn.TabIndex = 1;
            this.ShowVMListBtn.Text = "VM 策略";
            this.ShowVMListBtn.UseVisualStyleBackColor = true;
            this.ShowVMListBtn.Click += new System.EventHandler(this.ShowVMListBtn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "用户交易策略列表:";
            // 
            // ShowL2CListBtn
            // 
            this.ShowL2CListBtn.BackgroundImage = global::VELRITOR.Properties.Resources.ButtonSelected;
            this.ShowL2CListBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ShowL2CListBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ShowL2CListBtn.ForeColor = System.Drawing.Color.Black;
            this.ShowL2CListBtn.Location = new System.Drawing.Point(124, 4);
            this.ShowL2CListBtn.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.ShowL2CListBtn.Name = "ShowL2CListBtn";
            this.ShowL2CListBtn.Size = new System.Drawing.Size(100, 25);
            this.ShowL2CListBtn.TabIndex = 0;
            this.ShowL2CListBtn.Text = "L2C 策略";
            this.ShowL2CListBtn.UseVisualStyleBackColor = true;
            this.ShowL2CListBtn.Click += new System.EventHandler(this.ShowL2CListBtn_Click);
            // 
            // UserPSVPasswordManagerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "UserPSVPasswordManagerForm";
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户交易策略密码管理";
            this.Load += new System.EventHandler(this.UserShortCutPSVManagerForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UserPSVPasswordManagerForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFastForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUserList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSV4L2C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSV4VM)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridViewUserList;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonShow;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvUserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridView dataGridViewPSV4L2C;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortfolioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortfolioCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn StrategyID;
        private System.Windows.Forms.DataGridViewTextBoxColumn StrategyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SVNVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsInTradeMenu;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPassword;
        private System.Windows.Forms.Button ShowL2CListBtn;
        private System.Windows.Forms.DataGridView dataGridViewPSV4VM;
        private System.Windows.Forms.Button ShowVMListBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StrategyGUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortfolioDescription4VM;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortfolioCode4VM;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortfolioID4VM;
        private System.Windows.Forms.DataGridViewTextBoxColumn StrategyID4VM;
        private System.Windows.Forms.DataGridViewTextBoxColumn SVNVersion4VM;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserID4VM;
        private System.Windows.Forms.DataGridViewTextBoxColumn Password4VM;
    }
}
