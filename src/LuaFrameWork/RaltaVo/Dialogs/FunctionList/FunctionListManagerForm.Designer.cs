namespace RaltaVo.Dialogs.FunctionList
{
    partial class FunctionListManagerForm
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("策略相关(编号1-499)");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("系统维护相关(编号500-999)");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("数据配置相关(编号1000-1499)");
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dataGridViewFunctionList = new System.Windows.Forms.DataGridView();
            this.ColumnFunctionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFuncionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReserveString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeViewFunctionList = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataGridViewPriviledge = new System.Windows.Forms.DataGridView();
            this.ColumnUFunctionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUFunctionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUUserName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnUGroupName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnPriviledgeValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnURemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxfGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxfUser = new System.Windows.Forms.ComboBox();
            this.buttonPriviledgeClose = new System.Windows.Forms.Button();
            this.buttonPriviledgeSave = new System.Windows.Forms.Button();
            this.buttonPriviledgeDelete = new System.Windows.Forms.Button();
            this.buttonPriviledgeRefresh = new System.Windows.Forms.Button();
            this.buttonPriviledgeAdd = new System.Windows.Forms.Button();
            this.buttonPriviledgeEdit = new System.Windows.Forms.Button();
            this.tabPageUserAccessTable = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.dgvUserAccess = new System.Windows.Forms.DataGridView();
            this.UserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccessUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccessUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReadRight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteRight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnCloseAccess = new System.Windows.Forms.Button();
            this.btnDeleteUserAccess = new System.Windows.Forms.Button();
            this.btnUpdateUserAccess = new System.Windows.Forms.Button();
            this.btnUserAccess = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnClearAccessCombo = new System.Windows.Forms.Button();
            this.buttonUserAccessRefresh = new System.Windows.Forms.Button();
            this.btnQueryAccess = new System.Windows.Forms.Button();
            this.cboUserAccessID = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFunctionList)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPriviledge)).BeginInit();
            this.panel5.SuspendLayout();
            this.tabPageUserAccessTable.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserAccess)).BeginInit();
            this.panel8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPageUserAccessTable);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(865, 479);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(857, 454);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "系统功能设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(218, 3);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panel2.Size = new System.Drawing.Size(636, 448);
            this.panel2.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridViewFunctionList);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(10, 10);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(614, 400);
            this.panel4.TabIndex = 4;
            // 
            // dataGridViewFunctionList
            // 
            this.dataGridViewFunctionList.AllowUserToAddRows = false;
            this.dataGridViewFunctionList.AllowUserToDeleteRows = false;
            this.dataGridViewFunctionList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFunctionID,
            this.ColumnFuncionName,
            this.ColumnRemarks,
            this.ColumnReserveString});
            this.dataGridViewFunctionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFunctionList.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewFunctionList.Name = "dataGridViewFunctionList";
            this.dataGridViewFunctionList.ReadOnly = true;
            this.dataGridViewFunctionList.RowHeadersVisible = false;
            this.dataGridViewFunctionList.RowTemplate.Height = 23;
            this.dataGridViewFunctionList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFunctionList.Size = new System.Drawing.Size(614, 400);
            this.dataGridViewFunctionList.TabIndex = 0;
            // 
            // ColumnFunctionID
            // 
            this.ColumnFunctionID.DataPropertyName = "FunctionID";
            this.ColumnFunctionID.HeaderText = "功能编号";
            this.ColumnFunctionID.Name = "ColumnFunctionID";
            this.ColumnFunctionID.ReadOnly = true;
            // 
            // ColumnFuncionName
            // 
            this.ColumnFuncionName.DataPropertyName = "FunctionName";
            this.ColumnFuncionName.HeaderText = "功能名称";
            this.ColumnFuncionName.Name = "ColumnFuncionName";
            this.ColumnFuncionName.ReadOnly = true;
            this.ColumnFuncionName.Width = 150;
            // 
            // ColumnRemarks
            // 
            this.ColumnRemarks.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnRemarks.DataPropertyName = "Remarks";
            this.ColumnRemarks.HeaderText = "描述";
            this.ColumnRemarks.Name = "ColumnRemarks";
            this.ColumnRemarks.ReadOnly = true;
            // 
            // ColumnReserveString
            // 
            this.ColumnReserveString.DataPropertyName = "ReserveString";
            this.ColumnReserveString.HeaderText = "ReserveString";
            this.ColumnReserveString.Name = "ColumnReserveString";
            this.ColumnReserveString.ReadOnly = true;
            this.ColumnReserveString.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonRefresh);
            this.panel3.Controls.Add(this.buttonSave);
            this.panel3.Controls.Add(this.buttonAdd);
            this.panel3.Controls.Add(this.buttonEdit);
            this.panel3.Controls.Add(this.buttonDelete);
            this.panel3.Controls.Add(this.buttonClose);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(10, 410);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(614, 36);
            this.panel3.TabIndex = 3;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(364, 9);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Visible = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.Location = new System.Drawing.Point(85, 9);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "增加";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Visible = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit.Location = new System.Drawing.Point(178, 9);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "修改";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Visible = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(271, 9);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 1;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Visible = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(536, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeViewFunctionList);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panel1.Size = new System.Drawing.Size(215, 448);
            this.panel1.TabIndex = 4;
            // 
            // treeViewFunctionList
            // 
            this.treeViewFunctionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFunctionList.Location = new System.Drawing.Point(10, 10);
            this.treeViewFunctionList.Name = "treeViewFunctionList";
            treeNode1.Name = "NoteStrategy";
            treeNode1.Tag = "1";
            treeNode1.Text = "策略相关(编号1-499)";
            treeNode2.Name = "NoteUser";
            treeNode2.Tag = "500";
            treeNode2.Text = "系统维护相关(编号500-999)";
            treeNode3.Name = "NoteConfig";
            treeNode3.Tag = "1000";
            treeNode3.Text = "数据配置相关(编号1000-1499)";
            this.treeViewFunctionList.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.treeViewFunctionList.Size = new System.Drawing.Size(195, 438);
            this.treeViewFunctionList.TabIndex = 0;
            this.treeViewFunctionList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFunctionList_AfterSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "权限分类：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridViewPriviledge);
            this.tabPage2.Controls.Add(this.panel5);
            this.tabPage2.Controls.Add(this.buttonPriviledgeClose);
            this.tabPage2.Controls.Add(this.buttonPriviledgeSave);
            this.tabPage2.Controls.Add(this.buttonPriviledgeDelete);
            this.tabPage2.Controls.Add(this.buttonPriviledgeRefresh);
            this.tabPage2.Controls.Add(this.buttonPriviledgeAdd);
            this.tabPage2.Controls.Add(this.buttonPriviledgeEdit);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 50);
            this.tabPage2.Size = new System.Drawing.Size(857, 454);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "用户权限设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataGridViewPriviledge
            // 
            this.dataGridViewPriviledge.AllowUserToAddRows = false;
            this.dataGridViewPriviledge.AllowUserToDeleteRows = false;
            this.dataGridViewPriviledge.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnUFunctionID,
            this.ColumnUFunctionName,
            this.ColumnUUserName,
            this.ColumnUGroupName,
            this.ColumnPriviledgeValue,
            this.ColumnURemarks});
            this.dataGridViewPriviledge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPriviledge.Location = new System.Drawing.Point(3, 42);
            this.dataGridViewPriviledge.Name = "dataGridViewPriviledge";
            this.dataGridViewPriviledge.RowHeadersVisible = false;
            this.dataGridViewPriviledge.RowTemplate.Height = 23;
            this.dataGridViewPriviledge.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPriviledge.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPriviledge.Size = new System.Drawing.Size(851, 362);
            this.dataGridViewPriviledge.TabIndex = 12;
            this.dataGridViewPriviledge.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPriviledge_CellValueChanged);
            // 
            // ColumnUFunctionID
            // 
            this.ColumnUFunctionID.DataPropertyName = "FunctionID";
            this.ColumnUFunctionID.HeaderText = "功能编号";
            this.ColumnUFunctionID.Name = "ColumnUFunctionID";
            // 
            // ColumnUFunctionName
            // 
            this.ColumnUFunctionName.DataPropertyName = "FunctionName";
            this.ColumnUFunctionName.HeaderText = "功能";
            this.ColumnUFunctionName.Name = "ColumnUFunctionName";
            // 
            // ColumnUUserName
            // 
            this.ColumnUUserName.DataPropertyName = "UserID";
            this.ColumnUUserName.HeaderText = "用户名";
            this.ColumnUUserName.Name = "ColumnUUserName";
            this.ColumnUUserName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnUUserName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnUGroupName
            // 
            this.ColumnUGroupName.DataPropertyName = "GroupID";
            this.ColumnUGroupName.HeaderText = "组名";
            this.ColumnUGroupName.Name = "ColumnUGroupName";
            this.ColumnUGroupName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnUGroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnPriviledgeValue
            // 
            this.ColumnPriviledgeValue.DataPropertyName = "PriviledgeValue";
            this.ColumnPriviledgeValue.HeaderText = "权限";
            this.ColumnPriviledgeValue.Name = "ColumnPriviledgeValue";
            // 
            // ColumnURemarks
            // 
            this.ColumnURemarks.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnURemarks.DataPropertyName = "Remarks";
            this.ColumnURemarks.HeaderText = "说明";
            this.ColumnURemarks.Name = "ColumnURemarks";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.comboBoxfGroup);
            this.panel5.Controls.Add(this.comboBoxfUser);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(851, 39);
            this.panel5.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(262, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "组名:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "用户名:";
            // 
            // comboBoxfGroup
            // 
            this.comboBoxfGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxfGroup.FormattingEnabled = true;
            this.comboBoxfGroup.Location = new System.Drawing.Point(334, 9);
            this.comboBoxfGroup.Name = "comboBoxfGroup";
            this.comboBoxfGroup.Size = new System.Drawing.Size(121, 20);
            this.comboBoxfGroup.TabIndex = 0;
            this.comboBoxfGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxfGroup_SelectedIndexChanged);
            this.comboBoxfGroup.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxfGroup_Format);
            // 
            // comboBoxfUser
            // 
            this.comboBoxfUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxfUser.FormattingEnabled = true;
            this.comboBoxfUser.Location = new System.Drawing.Point(88, 9);
            this.comboBoxfUser.Name = "comboBoxfUser";
            this.comboBoxfUser.Size = new System.Drawing.Size(121, 20);
            this.comboBoxfUser.TabIndex = 0;
            this.comboBoxfUser.SelectedIndexChanged += new System.EventHandler(this.comboBoxfUser_SelectedIndexChanged);
            this.comboBoxfUser.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxfUser_Format);
            // 
            // buttonPriviledgeClose
            // 
            this.buttonPriviledgeClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPriviledgeClose.Location = new System.Drawing.Point(774, 423);
            this.buttonPriviledgeClose.Name = "buttonPriviledgeClose";
            this.buttonPriviledgeClose.Size = new System.Drawing.Size(75, 23);
            this.buttonPriviledgeClose.TabIndex = 11;
            this.buttonPriviledgeClose.Text = "关闭";
            this.buttonPriviledgeClose.UseVisualStyleBackColor = true;
            this.buttonPriviledgeClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonPriviledgeSave
            // 
            this.buttonPriviledgeSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPriviledgeSave.Location = new System.Drawing.Point(694, 423);
            this.buttonPriviledgeSave.Name = "buttonPriviledgeSave";
            this.buttonPriviledgeSave.Size = new System.Drawing.Size(75, 23);
            this.buttonPriviledgeSave.TabIndex = 10;
            this.buttonPriviledgeSave.Text = "保存";
            this.buttonPriviledgeSave.UseVisualStyleBackColor = true;
            this.buttonPriviledgeSave.Click += new System.EventHandler(this.buttonPriviledgeSave_Click);
            // 
            // buttonPriviledgeDelete
            // 
            this.buttonPriviledgeDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPriviledgeDelete.Location = new System.Drawing.Point(613, 423);
            this.buttonPriviledgeDelete.Name = "buttonPriviledgeDelete";
            this.buttonPriviledgeDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonPriviledgeDelete.TabIndex = 9;
            this.buttonPriviledgeDelete.Text = "删除";
            this.buttonPriviledgeDelete.UseVisualStyleBackColor = true;
            this.buttonPriviledgeDelete.Click += new System.EventHandler(this.buttonPriviledgeDelete_Click);
            // 
            // buttonPriviledgeRefresh
            // 
            this.buttonPriviledgeRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPriviledgeRefresh.Location = new System.Drawing.Point(337, 423);
            this.buttonPriviledgeRefresh.Name = "buttonPriviledgeRefresh";
            this.buttonPriviledgeRefresh.Size = new System.Drawing.Size(75, 23);
            this.buttonPriviledgeRefresh.TabIndex = 6;
            this.buttonPriviledgeRefresh.Text = "刷新";
            this.buttonPriviledgeRefresh.UseVisualStyleBackColor = true;
            this.buttonPriviledgeRefresh.Click += new System.EventHandler(this.buttonPriviledgeRefresh_Click);
            // 
            // buttonPriviledgeAdd
            // 
            this.buttonPriviledgeAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPriviledgeAdd.Location = new System.Drawing.Point(429, 423);
            this.buttonPriviledgeAdd.Name = "buttonPriviledgeAdd";
            this.buttonPriviledgeAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonPriviledgeAdd.TabIndex = 7;
            this.buttonPriviledgeAdd.Text = "添加";
            this.buttonPriviledgeAdd.UseVisualStyleBackColor = true;
            this.buttonPriviledgeAdd.Click += new System.EventHandler(this.buttonPriviledgeAdd_Click);
            // 
            // buttonPriviledgeEdit
            // 
            this.buttonPriviledgeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPriviledgeEdit.Location = new System.Drawing.Point(521, 423);
            this.buttonPriviledgeEdit.Name = "buttonPriviledgeEdit";
            this.buttonPriviledgeEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonPriviledgeEdit.TabIndex = 8;
            this.buttonPriviledgeEdit.Text = "编辑";
            this.buttonPriviledgeEdit.UseVisualStyleBackColor = true;
            this.buttonPriviledgeEdit.Click += new System.EventHandler(this.buttonPriviledgeEdit_Click);
            // 
            // tabPageUserAccessTable
            // 
            this.tabPageUserAccessTable.Controls.Add(this.groupBox8);
            this.tabPageUserAccessTable.Controls.Add(this.groupBox7);
            this.tabPageUserAccessTable.Location = new System.Drawing.Point(4, 21);
            this.tabPageUserAccessTable.Name = "tabPageUserAccessTable";
            this.tabPageUserAccessTable.Size = new System.Drawing.Size(857, 454);
            this.tabPageUserAccessTable.TabIndex = 2;
            this.tabPageUserAccessTable.Text = "用户权限管理";
            this.tabPageUserAccessTable.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.panel7);
            this.groupBox8.Controls.Add(this.panel8);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(0, 51);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(857, 403);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "客户一览";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.dgvUserAccess);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(3, 17);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(851, 353);
            this.panel7.TabIndex = 0;
            // 
            // dgvUserAccess
            // 
            this.dgvUserAccess.AllowUserToAddRows = false;
            this.dgvUserAccess.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvUserAccess.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUserAccess.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UserID,
            this.UserName,
            this.AccessUserID,
            this.AccessUserName,
            this.ReadRight,
            this.WriteRight});
            this.dgvUserAccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUserAccess.Location = new System.Drawing.Point(0, 0);
            this.dgvUserAccess.Name = "dgvUserAccess";
            this.dgvUserAccess.ReadOnly = true;
            this.dgvUserAccess.RowHeadersVisible = false;
            this.dgvUserAccess.RowTemplate.Height = 23;
            this.dgvUserAccess.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUserAccess.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUserAccess.Size = new System.Drawing.Size(851, 353);
            this.dgvUserAccess.TabIndex = 0;
            // 
            // UserID
            // 
            this.UserID.DataPropertyName = "UserID";
            this.UserID.HeaderText = "用户号";
            this.UserID.Name = "UserID";
            this.UserID.ReadOnly = true;
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "UserName";
            this.UserName.HeaderText = "用户名";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // AccessUserID
            // 
            this.AccessUserID.DataPropertyName = "AccessUserID";
            this.AccessUserID.HeaderText = "被操作用户号";
            this.AccessUserID.Name = "AccessUserID";
            this.AccessUserID.ReadOnly = true;
            // 
            // AccessUserName
            // 
            this.AccessUserName.DataPropertyName = "AccessUserName";
            this.AccessUserName.HeaderText = "被操作用户名称";
            this.AccessUserName.Name = "AccessUserName";
            this.AccessUserName.ReadOnly = true;
            // 
            // ReadRight
            // 
            this.ReadRight.DataPropertyName = "ReadRight";
            this.ReadRight.HeaderText = "只读权限";
            this.ReadRight.Name = "ReadRight";
            this.ReadRight.ReadOnly = true;
            // 
            // WriteRight
            // 
            this.WriteRight.DataPropertyName = "WriteRight";
            this.WriteRight.HeaderText = "写权限";
            this.WriteRight.Name = "WriteRight";
            this.WriteRight.ReadOnly = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnCloseAccess);
            this.panel8.Controls.Add(this.btnDeleteUserAccess);
            this.panel8.Controls.Add(this.btnUpdateUserAccess);
            this.panel8.Controls.Add(this.btnUserAccess);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(3, 370);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(851, 30);
            this.panel8.TabIndex = 1;
            // 
            // btnCloseAccess
            // 
            this.btnCloseAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseAccess.Location = new System.Drawing.Point(771, 5);
            this.btnCloseAccess.Name = "btnCloseAccess";
            this.btnCloseAccess.Size = new System.Drawing.Size(75, 22);
            this.btnCloseAccess.TabIndex = 3;
            this.btnCloseAccess.Text = "关闭";
            this.btnCloseAccess.UseVisualStyleBackColor = true;
            this.btnCloseAccess.Click += new System.EventHandler(this.btnCloseAccess_Click);
            // 
            // btnDeleteUserAccess
            // 
            this.btnDeleteUserAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteUserAccess.Location = new System.Drawing.Point(690, 5);
            this.btnDeleteUserAccess.Name = "btnDeleteUserAccess";
            this.btnDeleteUserAccess.Size = new System.Drawing.Size(75, 22);
            this.btnDeleteUserAccess.TabIndex = 2;
            this.btnDeleteUserAccess.Text = "删除";
            this.btnDeleteUserAccess.UseVisualStyleBackColor = true;
            this.btnDeleteUserAccess.Click += new System.EventHandler(this.btnDeleteUserAccess_Click);
            // 
            // btnUpdateUserAccess
            // 
            this.btnUpdateUserAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateUserAccess.Location = new System.Drawing.Point(609, 5);
            this.btnUpdateUserAccess.Name = "btnUpdateUserAccess";
            this.btnUpdateUserAccess.Size = new System.Drawing.Size(75, 22);
            this.btnUpdateUserAccess.TabIndex = 1;
            this.btnUpdateUserAccess.Text = "修改";
            this.btnUpdateUserAccess.UseVisualStyleBackColor = true;
            this.btnUpdateUserAccess.Click += new System.EventHandler(this.btnUpdateUserAccess_Click);
            // 
            // btnUserAccess
            // 
            this.btnUserAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUserAccess.Location = new System.Drawing.Point(528, 5);
            this.btnUserAccess.Name = "btnUserAccess";
            this.btnUserAccess.Size = new System.Drawing.Size(75, 22);
            this.btnUserAccess.TabIndex = 0;
            this.btnUserAccess.Text = "增加";
            this.btnUserAccess.UseVisualStyleBackColor = true;
            this.btnUserAccess.Click += new System.EventHandler(this.btnUserAccess_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnClearAccessCombo);
            this.groupBox7.Controls.Add(this.buttonUserAccessRefresh);
            this.groupBox7.Controls.Add(this.btnQueryAccess);
            this.groupBox7.Controls.Add(this.cboUserAccessID);
            this.groupBox7.Controls.Add(this.label13);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox7.Location = new System.Drawing.Point(0, 0);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(857, 51);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "查询条件";
            // 
            // btnClearAccessCombo
            // 
            this.btnClearAccessCombo.Location = new System.Drawing.Point(626, 16);
            this.btnClearAccessCombo.Name = "btnClearAccessCombo";
            this.btnClearAccessCombo.Size = new System.Drawing.Size(75, 22);
            this.btnClearAccessCombo.TabIndex = 3;
            this.btnClearAccessCombo.Text = "清空";
            this.btnClearAccessCombo.UseVisualStyleBackColor = true;
            this.btnClearAccessCombo.Click += new System.EventHandler(this.btnClearAccessCombo_Click);
            // 
            // buttonUserAccessRefresh
            // 
            this.buttonUserAccessRefresh.Location = new System.Drawing.Point(448, 16);
            this.buttonUserAccessRefresh.Name = "buttonUserAccessRefresh";
            this.buttonUserAccessRefresh.Size = new System.Drawing.Size(75, 22);
            this.buttonUserAccessRefresh.TabIndex = 2;
            this.buttonUserAccessRefresh.Text = "刷新";
            this.buttonUserAccessRefresh.UseVisualStyleBackColor = true;
            this.buttonUserAccessRefresh.Click += new System.EventHandler(this.buttonUserAccessRefresh_Click);
            // 
            // btnQueryAccess
            // 
            this.btnQueryAccess.Location = new System.Drawing.Point(541, 16);
            this.btnQueryAccess.Name = "btnQueryAccess";
            this.btnQueryAccess.Size = new System.Drawing.Size(75, 22);
            this.btnQueryAccess.TabIndex = 2;
            this.btnQueryAccess.Text = "查询";
            this.btnQueryAccess.UseVisualStyleBackColor = true;
            this.btnQueryAccess.Click += new System.EventHandler(this.btnQueryAccess_Click);
            // 
            // cboUserAccessID
            // 
            this.cboUserAccessID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUserAccessID.FormattingEnabled = true;
            this.cboUserAccessID.Location = new System.Drawing.Point(88, 19);
            this.cboUserAccessID.Name = "cboUserAccessID";
            this.cboUserAccessID.Size = new System.Drawing.Size(121, 20);
            this.cboUserAccessID.TabIndex = 1;
            this.cboUserAccessID.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboUserAccessID_Format);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(29, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "用户号：";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.Location = new System.Drawing.Point(455, 9);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this.buttonRefresh.TabIndex = 1;
            this.buttonRefresh.Text = "刷新";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // FunctionListManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(865, 479);
            this.Controls.Add(this.tabControl1);
            this.Name = "FunctionListManagerForm";
            this.Text = "系统功能列表及权限管理";
            this.Load += new System.EventHandler(this.FunctionListManagerForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFunctionList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPriviledge)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabPageUserAccessTable.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserAccess)).EndInit();
            this.panel8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView dataGridViewFunctionList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFunctionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFuncionName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRemarks;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReserveString;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeViewFunctionList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridViewPriviledge;
        private System.Windows.Forms.Button buttonPriviledgeClose;
        private System.Windows.Forms.Button buttonPriviledgeSave;
        private System.Windows.Forms.Button buttonPriviledgeDelete;
        private System.Windows.Forms.Button buttonPriviledgeRefresh;
        private System.Windows.Forms.Button buttonPriviledgeAdd;
        private System.Windows.Forms.Button buttonPriviledgeEdit;
        private System.Windows.Forms.TabPage tabPageUserAccessTable;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnClearAccessCombo;
        private System.Windows.Forms.Button buttonUserAccessRefresh;
        private System.Windows.Forms.Button btnQueryAccess;
        private System.Windows.Forms.ComboBox cboUserAccessID;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.DataGridView dgvUserAccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccessUserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccessUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReadRight;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteRight;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnCloseAccess;
        private System.Windows.Forms.Button btnDeleteUserAccess;
        private System.Windows.Forms.Button btnUpdateUserAccess;
        private System.Windows.Forms.Button btnUserAccess;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxfUser;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxfGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUFunctionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUFunctionName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnUUserName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnUGroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPriviledgeValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnURemarks;
        private System.Windows.Forms.Button buttonRefresh;
    }
}
