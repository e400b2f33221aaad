namespace RaltaVo.Dialogs
{
	partial class DelegateDialog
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxQuantity = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxPrice = new System.Windows.Forms.TextBox();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.comboBoxBuy = new System.Windows.Forms.ComboBox();
			this.comboBoxAccount = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxCodeID = new System.Windows.Forms.TextBox();
			this.labelCodeName = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.ColumnIssueCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnIssueShortLocalName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnIssueShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnPriorMarket = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnUnderlyingAssetCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Columntimestamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.comboBoxMarket = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(207, 308);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "账号";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(68, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "类型";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(84, 89);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "市场";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(46, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "代码信息";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(206, 259);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(29, 12);
			this.label5.TabIndex = 8;
			this.label5.Text = "买卖";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(215, 405);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 22);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "确定";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(308, 405);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 22);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.TabStop = false;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// textBoxQuantity
			// 
			this.textBoxQuantity.Location = new System.Drawing.Point(28, 277);
			this.textBoxQuantity.Name = "textBoxQuantity";
			this.textBoxQuantity.Size = new System.Drawing.Size(133, 21);
			this.textBoxQuantity.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(25, 308);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(29, 12);
			this.label6.TabIndex = 15;
			this.label6.Text = "价格";
			// 
			// textBoxPrice
			// 
			this.textBoxPrice.Location = new System.Drawing.Point(28, 322);
			this.textBoxPrice.Name = "textBoxPrice";
			this.textBoxPrice.Size = new System.Drawing.Size(133, 21);
			this.textBoxPrice.TabIndex = 4;
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Location = new System.Drawing.Point(119, 21);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(188, 20);
			this.comboBoxType.TabIndex = 1;
			this.comboBoxType.TabStop = false;
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// comboBoxBuy
			// 
			this.comboBoxBuy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBuy.FormattingEnabled = true;
			this.comboBoxBuy.Location = new System.Drawing.Point(209, 277);
			this.comboBoxBuy.Name = "comboBoxBuy";
			this.comboBoxBuy.Size = new System.Drawing.Size(133, 20);
			this.comboBoxBuy.TabIndex = 1;
			this.comboBoxBuy.TabStop = false;
			// 
			// comboBoxAccount
			// 
			this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAccount.FormattingEnabled = true;
			this.comboBoxAccount.Location = new System.Drawing.Point(211, 322);
			this.comboBoxAccount.Name = "comboBoxAccount";
			this.comboBoxAccount.Size = new System.Drawing.Size(131, 20);
			this.comboBoxAccount.TabIndex = 1;
			this.comboBoxAccount.TabStop = false;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(21, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 12);
			this.label8.TabIndex = 0;
			this.label8.Text = "代码";
			// 
			// textBoxCodeID
			// 
			this.textBoxCodeID.Location = new System.Drawing.Point(76, 5);
			this.textBoxCodeID.Name = "textBoxCodeID";
			this.textBoxCodeID.Size = new System.Drawing.Size(145, 21);
			this.textBoxCodeID.TabIndex = 1;
			this.textBoxCodeID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCodeID_KeyPress);
			this.textBoxCodeID.TextChanged += new System.EventHandler(this.textBoxCodeID_TextChanged);
			// 
			// labelCodeName
			// 
			this.labelCodeName.AutoSize = true;
			this.labelCodeName.Location = new System.Drawing.Point(247, 8);
			this.labelCodeName.Name = "labelCodeName";
			this.labelCodeName.Size = new System.Drawing.Size(53, 12);
			this.labelCodeName.TabIndex = 0;
			this.labelCodeName.Text = "代码名称";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(25, 259);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(29, 12);
			this.label7.TabIndex = 8;
			this.label7.Text = "数量";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.comboBoxAccount);
			this.groupBox1.Controls.Add(this.dataGridView1);
			this.groupBox1.Controls.Add(this.comboBoxMarket);
			this.groupBox1.Controls.Add(this.textBoxPrice);
			this.groupBox1.Controls.Add(this.comboBoxBuy);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBoxQuantity);
			this.groupBox1.Controls.Add(this.comboBoxType);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Location = new System.Drawing.Point(18, 34);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(367, 354);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "委托信息";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowDrop = true;
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.ColumnHeadersVisible = false;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnIssueCode,
			this.ColumnIssueShortLocalName,
			this.ColumnIssueShortName,
			this.ColumnProductCode,
			this.ColumnPriorMarket,
			this.ColumnUnderlyingAssetCode,
			this.Columntimestamp});
			this.dataGridView1.Location = new System.Drawing.Point(119, 88);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(188, 165);
			this.dataGridView1.TabIndex = 16;
			this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
			// 
			// ColumnIssueCode
			// 
			this.ColumnIssueCode.DataPropertyName = "IssueCode";
			this.ColumnIssueCode.HeaderText = "IssueCode";
			this.ColumnIssueCode.Name = "ColumnIssueCode";
			this.ColumnIssueCode.ReadOnly = true;
			this.ColumnIssueCode.Visible = false;
			// 
			// ColumnIssueShortLocalName
			// 
			this.ColumnIssueShortLocalName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnIssueShortLocalName.DataPropertyName = "IssueShortLocalName";
			this.ColumnIssueShortLocalName.HeaderText = "IssueShortLocalName";
			this.ColumnIssueShortLocalName.Name = "ColumnIssueShortLocalName";
			this.ColumnIssueShortLocalName.ReadOnly = true;
			// 
			// ColumnIssueShortName
			// 
			this.ColumnIssueShortName.DataPropertyName = "IssueShortName";
			this.ColumnIssueShortName.HeaderText = "IssueShortName";
			this.ColumnIssueShortName.Name = "ColumnIssueShortName";
			this.ColumnIssueShortName.ReadOnly = true;
			this.ColumnIssueShortName.Visible = false;
			// 
			// ColumnProductCode
			// 
			this.ColumnProductCode.DataPropertyName = "ProductCode";
			this.ColumnProductCode.HeaderText = "ProductCode";
			this.ColumnProductCode.Name = "ColumnProductCode";
			this.ColumnProductCode.ReadOnly = true;
			this.ColumnProductCode.Visible = false;
			// 
			// ColumnPriorMarket
			// 
			this.ColumnPriorMarket.DataPropertyName = "PriorMarket";
			this.ColumnPriorMarket.HeaderText = "PriorMarket";
			this.ColumnPriorMarket.Name = "ColumnPriorMarket";
			this.ColumnPriorMarket.ReadOnly = true;
			this.ColumnPriorMarket.Visible = false;
			// 
			// ColumnUnderlyingAssetCode
			// 
			this.ColumnUnderlyingAssetCode.DataPropertyName = "UnderlyingAssetCode";
			this.ColumnUnderlyingAssetCode.HeaderText = "UnderlyingAssetCode";
			this.ColumnUnderlyingAssetCode.Name = "ColumnUnderlyingAssetCode";
			this.ColumnUnderlyingAssetCode.ReadOnly = true;
			this.ColumnUnderlyingAssetCode.Visible = false;
			// 
			// Columntimestamp
			// 
			this.Columntimestamp.DataPropertyName = "TimeStamp";
			this.Columntimestamp.HeaderText = "TimeStamp";
			this.Columntimestamp.Name = "Columntimestamp";
			this.Columntimestamp.ReadOnly = true;
			this.Columntimestamp.Visible = false;
			// 
			// comboBoxMarket
			// 
			this.comboBoxMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMarket.FormattingEnabled = true;
			this.comboBoxMarket.Location = new System.Drawing.Point(119, 54);
			this.comboBoxMarket.Name = "comboBoxMarket";
			this.comboBoxMarket.Size = new System.Drawing.Size(188, 20);
			this.comboBoxMarket.TabIndex = 1;
			this.comboBoxMarket.TabStop = false;
			this.comboBoxMarket.SelectedIndexChanged += new System.EventHandler(this.comboBoxMarket_SelectedIndexChanged);
			// 
			// DelegateDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(402, 438);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxCodeID);
			this.Controls.Add(this.labelCodeName);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.groupBox1);
			this.Name = "DelegateDialog";
			this.Text = "新增委托";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DelegateDialog_FormClosing);
			this.Load += new System.EventHandler(this.NewDelegateDialog_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.TextBox textBoxQuantity;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.TextBox textBoxPrice;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.ComboBox comboBoxBuy;
		private System.Windows.Forms.ComboBox comboBoxAccount;
		private System.Windows.Forms.Label label8;
		public System.Windows.Forms.TextBox textBoxCodeID;
		private System.Windows.Forms.Label labelCodeName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBoxMarket;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIssueCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIssueShortLocalName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIssueShortName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProductCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPriorMarket;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnderlyingAssetCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn Columntimestamp;
	}
}
