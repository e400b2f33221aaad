namespace RaltaVo.Dialogs.Fast
{
    partial class MainFastForm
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
            this.SetLayoutName = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewUserList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridViewPSV = new System.Windows.Forms.DataGridView();
            this.PortfolioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortfolioCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StrategyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StrategyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SVNVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnpublicType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonStrategyUpgrade = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUserList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSV)).BeginInit();
            this.SuspendLayout();
            // 
            // SetLayoutName
            // 
            this.SetLayoutName.Location = new System.Drawing.Point(218, 19);
            this.SetLayoutName.Name = "SetLayoutName";
            this.SetLayoutName.Size = new System.Drawing.Size(89, 22);
            this.SetLayoutName.TabIndex = 1;
            this.SetLayoutName.Text = "布局维护";
            this.SetLayoutName.UseVisualStyleBackColor = true;
            this.SetLayoutName.Click += new System.EventHandler(this.SetLayoutName_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "模板用户";
            // 
            // dataGridViewUserList
            // 
            this.dataGridViewUserList.AllowUserToAddRows = false;
            this.dataGridViewUserList.AllowUserToDeleteRows = false;
            this.dataGridViewUserList.AllowUserToResizeRows = false;
            this.dataGridViewUserList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewUserList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.dataGridViewUserList.Location = new System.Drawing.Point(12, 45);
            this.dataGridViewUserList.MultiSelect = false;
            this.dataGridViewUserList.Name = "dataGridViewUserList";
            this.dataGridViewUserList.RowHeadersVisible = false;
            this.dataGridViewUserList.RowTemplate.Height = 23;
            this.dataGridViewUserList.RowTemplate.ReadOnly = true;
            this.dataGridViewUserList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewUserList.Size = new System.Drawing.Size(154, 340);
            this.dataGridViewUserList.TabIndex = 0;
            this.dataGridViewUserList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewUserList_ColumnHeaderMouseClick);
            this.dataGridViewUserList.CurrentCellChanged += new System.EventHandler(this.dataGridViewUserList_CurrentCellChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "UserID";
            this.dataGridViewTextBoxColumn1.HeaderText = "用户号";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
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
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(702, 401);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(67, 22);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "关闭";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(345, 19);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(106, 22);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "导入用户选择";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridViewPSV
            // 
            this.dataGridViewPSV.AllowUserToAddRows = false;
            this.dataGridViewPSV.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewPSV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPSV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewPSV.BackgroundColor = System.Drawing.Color.Black;
            this.dataGridViewPSV.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Cyan;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPSV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewPSV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPSV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PortfolioID,
            this.PortfolioCode,
            this.StrategyID,
            this.StrategyName,
            this.SVNVersion,
            this.ColumnpublicType});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPSV.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewPSV.EnableHeadersVisualStyles = false;
            this.dataGridViewPSV.GridColor = System.Drawing.Color.DarkRed;
            this.dataGridViewPSV.Location = new System.Drawing.Point(187, 48);
            this.dataGridViewPSV.Name = "dataGridViewPSV";
            this.dataGridViewPSV.ReadOnly = true;
            this.dataGridViewPSV.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.DarkRed;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.DarkRed;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPSV.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewPSV.RowHeadersVisible = false;
            this.dataGridViewPSV.RowHeadersWidth = 30;
            this.dataGridViewPSV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewPSV.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewPSV.RowTemplate.Height = 23;
            this.dataGridViewPSV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPSV.Size = new System.Drawing.Size(582, 337);
            this.dataGridViewPSV.TabIndex = 6;
            this.dataGridViewPSV.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewPSV_CellFormatting);
            // 
            // PortfolioID
            // 
            this.PortfolioID.DataPropertyName = "PortfolioID";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PortfolioID.DefaultCellStyle = dataGridViewCellStyle6;
            this.PortfolioID.HeaderText = "交易方案号";
            this.PortfolioID.Name = "PortfolioID";
            this.PortfolioID.ReadOnly = true;
            this.PortfolioID.Width = 200;
            // 
            // PortfolioCode
            // 
            this.PortfolioCode.DataPropertyName = "PortfolioCode";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PortfolioCode.DefaultCellStyle = dataGridViewCellStyle7;
            this.PortfolioCode.HeaderText = "交易方案名称";
            this.PortfolioCode.Name = "PortfolioCode";
            this.PortfolioCode.ReadOnly = true;
            this.PortfolioCode.Width = 120;
            // 
            // StrategyID
            // 
            this.StrategyID.DataPropertyName = "StrategyID";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.StrategyID.DefaultCellStyle = dataGridViewCellStyle8;
            this.StrategyID.HeaderText = "策略号";
            this.StrategyID.Name = "StrategyID";
            this.StrategyID.ReadOnly = true;
            this.StrategyID.Width = 250;
            // 
            // StrategyName
            // 
            this.StrategyName.DataPropertyName = "StrategyName";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.StrategyName.DefaultCellStyle = dataGridViewCellStyle9;
            this.StrategyName.HeaderText = "策略名";
            this.StrategyName.Name = "StrategyName";
            this.StrategyName.ReadOnly = true;
            this.StrategyName.Width = 150;
            // 
            // SVNVersion
            // 
            this.SVNVersion.DataPropertyName = "SVNVersion";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SVNVersion.DefaultCellStyle = dataGridViewCellStyle10;
            this.SVNVersion.HeaderText = "版本号";
            this.SVNVersion.Name = "SVNVersion";
            this.SVNVersion.ReadOnly = true;
            // 
            // ColumnpublicType
            // 
            this.ColumnpublicType.HeaderText = "发布类型";
            this.ColumnpublicType.Name = "ColumnpublicType";
            this.ColumnpublicType.ReadOnly = true;
            // 
            // buttonStrategyUpgrade
            // 
            this.buttonStrategyUpgrade.Location = new System.Drawing.Point(480, 19);
            this.buttonStrategyUpgrade.Name = "buttonStrategyUpgrade";
            this.buttonStrategyUpgrade.Size = new System.Drawing.Size(77, 22);
            this.buttonStrategyUpgrade.TabIndex = 3;
            this.buttonStrategyUpgrade.Text = "策略升级";
            this.buttonStrategyUpgrade.UseVisualStyleBackColor = true;
            this.buttonStrategyUpgrade.Click += new System.EventHandler(this.buttonStrategyUpgrade_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(588, 19);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(77, 22);
            this.buttonRemove.TabIndex = 4;
            this.buttonRemove.Text = "解除绑定";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // MainFastForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(781, 438);
            this.Controls.Add(this.dataGridViewPSV);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridViewUserList);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonStrategyUpgrade);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.SetLayoutName);
            this.Name = "MainFastForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "后台策略分配";
            this.Load += new System.EventHandler(this.MainFastForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFastForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUserList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button SetLayoutName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridViewUserList;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.DataGridView dataGridViewPSV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortfolioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortfolioCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn StrategyID;
        private System.Windows.Forms.DataGridViewTextBoxColumn StrategyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SVNVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnpublicType;
        private System.Windows.Forms.Button buttonStrategyUpgrade;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Button buttonRemove;
    }
}
