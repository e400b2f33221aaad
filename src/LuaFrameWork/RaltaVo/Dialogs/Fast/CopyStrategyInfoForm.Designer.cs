namespace RaltaVo.Dialogs.Fast
{
    partial class CopyStrategyInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyStrategyInfoForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageListProcess = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxPart7CheckLayout = new System.Windows.Forms.CheckBox();
            this.checkBoxPart6CheckPageOrder = new System.Windows.Forms.CheckBox();
            this.checkBoxPart5CheckXml = new System.Windows.Forms.CheckBox();
            this.checkBoxPart7Layout = new System.Windows.Forms.CheckBox();
            this.checkBoxPart6PageOrder = new System.Windows.Forms.CheckBox();
            this.checkBoxPart5Xml = new System.Windows.Forms.CheckBox();
            this.checkBoxPart3CheckSchedule = new System.Windows.Forms.CheckBox();
            this.checkBoxPart3Schedule = new System.Windows.Forms.CheckBox();
            this.checkBoxPart2CheckParameter = new System.Windows.Forms.CheckBox();
            this.checkBoxPart2Parameter = new System.Windows.Forms.CheckBox();
            this.checkBoxPart1CheckTemplate = new System.Windows.Forms.CheckBox();
            this.checkBoxPart1Template = new System.Windows.Forms.CheckBox();
            this.checkBoxPartAll = new System.Windows.Forms.CheckBox();
            this.checkBoxPartCheckAll = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonPortfolioIDUserID = new System.Windows.Forms.RadioButton();
            this.radioButtonDefault = new System.Windows.Forms.RadioButton();
            this.dataGridViewUserList = new System.Windows.Forms.DataGridView();
            this.UserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Portfolio = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Parameter = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Schedule = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SMXml = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Shortcut = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.listBoxlog = new System.Windows.Forms.ListBox();
            this.cbUserIdReplaceStartParm = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUserList)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListProcess
            // 
            this.imageListProcess.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListProcess.ImageStream")));
            this.imageListProcess.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListProcess.Images.SetKeyName(0, "Success.png");
            this.imageListProcess.Images.SetKeyName(1, "Faild.png");
            this.imageListProcess.Images.SetKeyName(2, "Infomation.png");
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.cbUserIdReplaceStartParm);
            this.groupBox2.Controls.Add(this.checkBoxPart7CheckLayout);
            this.groupBox2.Controls.Add(this.checkBoxPart6CheckPageOrder);
            this.groupBox2.Controls.Add(this.checkBoxPart5CheckXml);
            this.groupBox2.Controls.Add(this.checkBoxPart7Layout);
            this.groupBox2.Controls.Add(this.checkBoxPart6PageOrder);
            this.groupBox2.Controls.Add(this.checkBoxPart5Xml);
            this.groupBox2.Controls.Add(this.checkBoxPart3CheckSchedule);
            this.groupBox2.Controls.Add(this.checkBoxPart3Schedule);
            this.groupBox2.Controls.Add(this.checkBoxPart2CheckParameter);
            this.groupBox2.Controls.Add(this.checkBoxPart2Parameter);
            this.groupBox2.Controls.Add(this.checkBoxPart1CheckTemplate);
            this.groupBox2.Controls.Add(this.checkBoxPart1Template);
            this.groupBox2.Controls.Add(this.checkBoxPartAll);
            this.groupBox2.Controls.Add(this.checkBoxPartCheckAll);
            this.groupBox2.Location = new System.Drawing.Point(12, 256);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(566, 184);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "模式";
            // 
            // checkBoxPart7CheckLayout
            // 
            this.checkBoxPart7CheckLayout.AutoSize = true;
            this.checkBoxPart7CheckLayout.Location = new System.Drawing.Point(312, 155);
            this.checkBoxPart7CheckLayout.Name = "checkBoxPart7CheckLayout";
            this.checkBoxPart7CheckLayout.Size = new System.Drawing.Size(60, 16);
            this.checkBoxPart7CheckLayout.TabIndex = 0;
            this.checkBoxPart7CheckLayout.Text = "不提示";
            this.checkBoxPart7CheckLayout.UseVisualStyleBackColor = true;
            this.checkBoxPart7CheckLayout.CheckedChanged += new System.EventHandler(this.checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart6CheckPageOrder
            // 
            this.checkBoxPart6CheckPageOrder.AutoSize = true;
            this.checkBoxPart6CheckPageOrder.Location = new System.Drawing.Point(312, 133);
            this.checkBoxPart6CheckPageOrder.Name = "checkBoxPart6CheckPageOrder";
            this.checkBoxPart6CheckPageOrder.Size = new System.Drawing.Size(60, 16);
            this.checkBoxPart6CheckPageOrder.TabIndex = 0;
            this.checkBoxPart6CheckPageOrder.Text = "不提示";
            this.checkBoxPart6CheckPageOrder.UseVisualStyleBackColor = true;
            this.checkBoxPart6CheckPageOrder.CheckedChanged += new System.EventHandler(this.checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart5CheckXml
            // 
            this.checkBoxPart5CheckXml.AutoSize = true;
            this.checkBoxPart5CheckXml.Location = new System.Drawing.Point(312, 111);
            this.checkBoxPart5CheckXml.Name = "checkBoxPart5CheckXml";
            this.checkBoxPart5CheckXml.Size = new System.Drawing.Size(60, 16);
            this.checkBoxPart5CheckXml.TabIndex = 0;
            this.checkBoxPart5CheckXml.Text = "不提示";
            this.checkBoxPart5CheckXml.UseVisualStyleBackColor = true;
            this.checkBoxPart5CheckXml.CheckedChanged += new System.EventHandler(this.checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart7Layout
            // 
            this.checkBoxPart7Layout.AutoSize = true;
            this.checkBoxPart7Layout.Location = new System.Drawing.Point(46, 155);
            this.checkBoxPart7Layout.Name = "checkBoxPart7Layout";
            this.checkBoxPart7Layout.Size = new System.Drawing.Size(114, 16);
            this.checkBoxPart7Layout.TabIndex = 0;
            this.checkBoxPart7Layout.Text = "6) 页面布局设置";
            this.checkBoxPart7Layout.UseVisualStyleBackColor = true;
            this.checkBoxPart7Layout.CheckedChanged += new System.EventHandler(this.checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart6PageOrder
            // 
            this.checkBoxPart6PageOrder.AutoSize = true;
            this.checkBoxPart6PageOrder.Location = new System.Drawing.Point(46, 133);
            this.checkBoxPart6PageOrder.Name = "checkBoxPart6PageOrder";
            this.checkBoxPart6PageOrder.Size = new System.Drawing.Size(114, 16);
            this.checkBoxPart6PageOrder.TabIndex = 0;
            this.checkBoxPart6PageOrder.Text = "5) 快捷交易设置";
            this.checkBoxPart6PageOrder.UseVisualStyleBackColor = true;
            this.checkBoxPart6PageOrder.CheckedChanged += new System.EventHandler(this.checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart5Xml
            // 
            this.checkBoxPart5Xml.AutoSize = true;
            this.checkBoxPart5Xml.Location = new System.Drawing.Point(46, 111);
            this.checkBoxPart5Xml.Name = "checkBoxPart5Xml";
            this.checkBoxPart5Xml.Size = new System.Drawing.Size(84, 16);
            this.checkBoxPart5Xml.TabIndex = 0;
            this.checkBoxPart5Xml.Text = "4) 策略XML";
            this.checkBoxPart5Xml.UseVisualStyleBackColor = true;
            this.checkBoxPart5Xml.CheckedChanged += new System.EventHandler(this.checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart3CheckSchedule
            // 
            this.checkBoxPart3CheckSchedule.AutoSize = true;
            this.checkBoxPart3CheckSchedule.Location = new System.Drawing.Point(312, 87);
            this.checkBoxPart3CheckSchedule.Name = "checkBoxPart3CheckSchedule";
            this.checkBoxPart3CheckSchedule.Size = new System.Drawing.Size(60, 16);
            this.checkBoxPart3CheckSchedule.TabIndex = 0;
            this.checkBoxPart3CheckSchedule.Text = "不提示";
            this.checkBoxPart3CheckSchedule.UseVisualStyleBackColor = true;
            this.checkBoxPart3CheckSchedule.CheckedChanged += new System.EventHandler(this.checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart3Schedule
            // 
            this.checkBoxPart3Schedule.AutoSize = true;
            this.checkBoxPart3Schedule.Location = new System.Drawing.Point(46, 87);
            this.checkBoxPart3Schedule.Name = "checkBoxPart3Schedule";
            this.checkBoxPart3Schedule.Size = new System.Drawing.Size(90, 16);
            this.checkBoxPart3Schedule.TabIndex = 0;
            this.checkBoxPart3Schedule.Text = "3) 策略日程";
            this.checkBoxPart3Schedule.UseVisualStyleBackColor = true;
            this.checkBoxPart3Schedule.CheckedChanged += new System.EventHandler(this.checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart2CheckParameter
            // 
            this.checkBoxPart2CheckParameter.AutoSize = true;
            this.checkBoxPart2CheckParameter.Location = new System.Drawing.Point(312, 65);
            this.checkBoxPart2CheckParameter.Name = "checkBoxPart2CheckParameter";
            this.checkBoxPart2CheckParameter.Size = new System.Drawing.Size(60, 16);
            this.checkBoxPart2CheckParameter.TabIndex = 0;
            this.checkBoxPart2CheckParameter.Text = "不提示";
            this.checkBoxPart2CheckParameter.UseVisualStyleBackColor = true;
            this.checkBoxPart2CheckParameter.CheckedChanged += new System.EventHandler(this.checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart2Parameter
            // 
            this.checkBoxPart2Parameter.AutoSize = true;
            this.checkBoxPart2Parameter.Location = new System.Drawing.Point(46, 65);
            this.checkBoxPart2Parameter.Name = "checkBoxPart2Parameter";
            this.checkBoxPart2Parameter.Size = new System.Drawing.Size(90, 16);
            this.checkBoxPart2Parameter.TabIndex = 0;
            this.checkBoxPart2Parameter.Text = "2) 参数列表";
            this.checkBoxPart2Parameter.UseVisualStyleBackColor = true;
            this.checkBoxPart2Parameter.CheckedChanged += new System.EventHandler(this.checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart1CheckTemplate
            // 
            this.checkBoxPart1CheckTemplate.AutoSize = true;
            this.checkBoxPart1CheckTemplate.Location = new System.Drawing.Point(312, 42);
            this.checkBoxPart1CheckTemplate.Name = "checkBoxPart1CheckTemplate";
            this.checkBoxPart1CheckTemplate.Size = new System.Drawing.Size(60, 16);
            this.checkBoxPart1CheckTemplate.TabIndex = 0;
            this.checkBoxPart1CheckTemplate.Text = "不提示";
            this.checkBoxPart1CheckTemplate.UseVisualStyleBackColor = true;
            this.checkBoxPart1CheckTemplate.CheckedChanged += new System.EventHandler(this.checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart1Template
            // 
            this.checkBoxPart1Template.AutoSize = true;
            this.checkBoxPart1Template.Location = new System.Drawing.Point(46, 42);
            this.checkBoxPart1Template.Name = "checkBoxPart1Template";
            this.checkBoxPart1Template.Size = new System.Drawing.Size(240, 16);
            this.checkBoxPart1Template.TabIndex = 0;
            this.checkBoxPart1Template.Text = "1) 交易方案设置(交易方案名,品种列表)";
            this.checkBoxPart1Template.UseVisualStyleBackColor = true;
            this.checkBoxPart1Template.CheckedChanged += new System.EventHandler(this.checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPartAll
            // 
            this.checkBoxPartAll.AutoSize = true;
            this.checkBoxPartAll.Location = new System.Drawing.Point(25, 21);
            this.checkBoxPartAll.Name = "checkBoxPartAll";
            this.checkBoxPartAll.Size = new System.Drawing.Size(96, 16);
            this.checkBoxPartAll.TabIndex = 0;
            this.checkBoxPartAll.Text = "替换（全选）";
            this.checkBoxPartAll.UseVisualStyleBackColor = true;
            this.checkBoxPartAll.CheckedChanged += new System.EventHandler(this.checkBoPartAll_CheckedChanged);
            // 
            // checkBoxPartCheckAll
            // 
            this.checkBoxPartCheckAll.AutoSize = true;
            this.checkBoxPartCheckAll.Location = new System.Drawing.Point(270, 21);
            this.checkBoxPartCheckAll.Name = "checkBoxPartCheckAll";
            this.checkBoxPartCheckAll.Size = new System.Drawing.Size(72, 16);
            this.checkBoxPartCheckAll.TabIndex = 0;
            this.checkBoxPartCheckAll.Text = "提示全选";
            this.checkBoxPartCheckAll.UseVisualStyleBackColor = true;
            this.checkBoxPartCheckAll.CheckedChanged += new System.EventHandler(this.checkBoxPartCheckAll_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(402, 587);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 22);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(503, 587);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 22);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.radioButtonPortfolioIDUserID);
            this.groupBox3.Controls.Add(this.radioButtonDefault);
            this.groupBox3.Location = new System.Drawing.Point(14, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(564, 52);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "交易方案编号生成规则";
            // 
            // radioButtonPortfolioIDUserID
            // 
            this.radioButtonPortfolioIDUserID.AutoSize = true;
            this.radioButtonPortfolioIDUserID.Checked = true;
            this.radioButtonPortfolioIDUserID.Location = new System.Drawing.Point(178, 24);
            this.radioButtonPortfolioIDUserID.Name = "radioButtonPortfolioIDUserID";
            this.radioButtonPortfolioIDUserID.Size = new System.Drawing.Size(179, 16);
            this.radioButtonPortfolioIDUserID.TabIndex = 0;
            this.radioButtonPortfolioIDUserID.TabStop = true;
            this.radioButtonPortfolioIDUserID.Text = "以模板交易方案加用户号生成";
            this.radioButtonPortfolioIDUserID.UseVisualStyleBackColor = true;
            // 
            // radioButtonDefault
            // 
            this.radioButtonDefault.AutoSize = true;
            this.radioButtonDefault.Location = new System.Drawing.Point(22, 24);
            this.radioButtonDefault.Name = "radioButtonDefault";
            this.radioButtonDefault.Size = new System.Drawing.Size(131, 16);
            this.radioButtonDefault.TabIndex = 0;
            this.radioButtonDefault.TabStop = true;
            this.radioButtonDefault.Text = "以系统默认规则生成";
            this.radioButtonDefault.UseVisualStyleBackColor = true;
            // 
            // dataGridViewUserList
            // 
            this.dataGridViewUserList.AllowUserToAddRows = false;
            this.dataGridViewUserList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewUserList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewUserList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewUserList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewUserList.BackgroundColor = System.Drawing.Color.Black;
            this.dataGridViewUserList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Cyan;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewUserList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewUserList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewUserList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UserID,
            this.Portfolio,
            this.Parameter,
            this.Schedule,
            this.SMXml,
            this.Shortcut});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewUserList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewUserList.EnableHeadersVisualStyles = false;
            this.dataGridViewUserList.GridColor = System.Drawing.Color.DarkRed;
            this.dataGridViewUserList.Location = new System.Drawing.Point(12, 77);
            this.dataGridViewUserList.Name = "dataGridViewUserList";
            this.dataGridViewUserList.ReadOnly = true;
            this.dataGridViewUserList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.DarkRed;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.DarkRed;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewUserList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewUserList.RowHeadersVisible = false;
            this.dataGridViewUserList.RowHeadersWidth = 30;
            this.dataGridViewUserList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewUserList.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewUserList.RowTemplate.Height = 23;
            this.dataGridViewUserList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewUserList.Size = new System.Drawing.Size(566, 173);
            this.dataGridViewUserList.TabIndex = 9;
            // 
            // UserID
            // 
            this.UserID.DataPropertyName = "UserID";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.UserID.DefaultCellStyle = dataGridViewCellStyle6;
            this.UserID.HeaderText = "用户号";
            this.UserID.Name = "UserID";
            this.UserID.ReadOnly = true;
            this.UserID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.UserID.Width = 70;
            // 
            // Portfolio
            // 
            this.Portfolio.DataPropertyName = "Portfolio";
            this.Portfolio.HeaderText = "交易方案";
            this.Portfolio.Name = "Portfolio";
            this.Portfolio.ReadOnly = true;
            this.Portfolio.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Portfolio.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Portfolio.Width = 80;
            // 
            // Parameter
            // 
            this.Parameter.DataPropertyName = "Parameter";
            this.Parameter.HeaderText = "策略参数";
            this.Parameter.Name = "Parameter";
            this.Parameter.ReadOnly = true;
            this.Parameter.Width = 80;
            // 
            // Schedule
            // 
            this.Schedule.DataPropertyName = "Schedule";
            this.Schedule.HeaderText = "策略日程";
            this.Schedule.Name = "Schedule";
            this.Schedule.ReadOnly = true;
            this.Schedule.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Schedule.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Schedule.Width = 80;
            // 
            // SMXml
            // 
            this.SMXml.DataPropertyName = "SMXml";
            this.SMXml.HeaderText = "策略样式";
            this.SMXml.Name = "SMXml";
            this.SMXml.ReadOnly = true;
            this.SMXml.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SMXml.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SMXml.Width = 80;
            // 
            // Shortcut
            // 
            this.Shortcut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Shortcut.DataPropertyName = "Shortcut";
            this.Shortcut.HeaderText = "快捷交易/保存页面布局";
            this.Shortcut.Name = "Shortcut";
            this.Shortcut.ReadOnly = true;
            this.Shortcut.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Shortcut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // listBoxlog
            // 
            this.listBoxlog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxlog.FormattingEnabled = true;
            this.listBoxlog.HorizontalScrollbar = true;
            this.listBoxlog.ItemHeight = 12;
            this.listBoxlog.Location = new System.Drawing.Point(12, 466);
            this.listBoxlog.Name = "listBoxlog";
            this.listBoxlog.Size = new System.Drawing.Size(566, 112);
            this.listBoxlog.TabIndex = 10;
            // 
            // cbUserIdReplaceStartParm
            // 
            this.cbUserIdReplaceStartParm.AutoSize = true;
            this.cbUserIdReplaceStartParm.Location = new System.Drawing.Point(390, 65);
            this.cbUserIdReplaceStartParm.Name = "cbUserIdReplaceStartParm";
            this.cbUserIdReplaceStartParm.Size = new System.Drawing.Size(168, 16);
            this.cbUserIdReplaceStartParm.TabIndex = 1;
            this.cbUserIdReplaceStartParm.Text = "按模板用户号替换启动参数";
            this.cbUserIdReplaceStartParm.UseVisualStyleBackColor = true;
            // 
            // CopyStrategyInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 621);
            this.Controls.Add(this.listBoxlog);
            this.Controls.Add(this.dataGridViewUserList);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox2);
            this.Name = "CopyStrategyInfoForm";
            this.Text = "用户策略生成";
            this.Load += new System.EventHandler(this.CopyStrategyProcessForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CopyStrategyProcessForm_FormClosing);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUserList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxPartCheckAll;
        private System.Windows.Forms.CheckBox checkBoxPart2CheckParameter;
        private System.Windows.Forms.CheckBox checkBoxPart2Parameter;
        private System.Windows.Forms.CheckBox checkBoxPart1CheckTemplate;
        private System.Windows.Forms.CheckBox checkBoxPart1Template;
        private System.Windows.Forms.CheckBox checkBoxPart5CheckXml;
        private System.Windows.Forms.CheckBox checkBoxPart5Xml;
        private System.Windows.Forms.CheckBox checkBoxPart3CheckSchedule;
        private System.Windows.Forms.CheckBox checkBoxPart3Schedule;
        private System.Windows.Forms.CheckBox checkBoxPart6PageOrder;
        private System.Windows.Forms.CheckBox checkBoxPart6CheckPageOrder;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ImageList imageListProcess;
        private System.Windows.Forms.CheckBox checkBoxPartAll;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButtonPortfolioIDUserID;
        private System.Windows.Forms.RadioButton radioButtonDefault;
        private System.Windows.Forms.DataGridView dataGridViewUserList;
        private System.Windows.Forms.ListBox listBoxlog;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Portfolio;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Parameter;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Schedule;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SMXml;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Shortcut;
        private System.Windows.Forms.CheckBox checkBoxPart7CheckLayout;
        private System.Windows.Forms.CheckBox checkBoxPart7Layout;
        private System.Windows.Forms.CheckBox cbUserIdReplaceStartParm;
    }
}
