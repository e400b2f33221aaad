namespace RaltaVo.MdiForms
{
    public partial class ViewDTSClientLogForm : LuaFrameWork.BaseParentForm
    {
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewDTSClientLogForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxUsers = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabelStrategyID = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelStrategyName = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonQuery = new System.Windows.Forms.ToolStripButton();
            this.loadingCircleToolStripMenuItem1 = new StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewStrateyList = new System.Windows.Forms.DataGridView();
            this.ColumnUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnClientIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOperationDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSQLStatement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReserveString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStrateyList)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripComboBoxUsers,
            this.toolStripLabelStrategyID,
            this.toolStripLabelStrategyName,
            this.toolStripButtonQuery,
            this.loadingCircleToolStripMenuItem1,
            this.toolStripButtonDelete});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1103, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(53, 22);
            this.toolStripLabel1.Text = "用户名：";
            // 
            // toolStripComboBoxUsers
            // 
            this.toolStripComboBoxUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxUsers.Name = "toolStripComboBoxUsers";
            this.toolStripComboBoxUsers.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripLabelStrategyID
            // 
            this.toolStripLabelStrategyID.Name = "toolStripLabelStrategyID";
            this.toolStripLabelStrategyID.Size = new System.Drawing.Size(65, 22);
            this.toolStripLabelStrategyID.Text = "开始时间：";
            // 
            // toolStripLabelStrategyName
            // 
            this.toolStripLabelStrategyName.Name = "toolStripLabelStrategyName";
            this.toolStripLabelStrategyName.Size = new System.Drawing.Size(53, 22);
            this.toolStripLabelStrategyName.Text = "结束时间";
            // 
            // toolStripButtonQuery
            // 
            this.toolStripButtonQuery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonQuery.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonQuery.Image")));
            this.toolStripButtonQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonQuery.Name = "toolStripButtonQuery";
            this.toolStripButtonQuery.Size = new System.Drawing.Size(33, 22);
            this.toolStripButtonQuery.Text = "查询";
            this.toolStripButtonQuery.Click += new System.EventHandler(this.toolStripButtonQuery_Click);
            // 
            // loadingCircleToolStripMenuItem1
            // 
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.AccessibleName = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = System.Drawing.Color.DarkGray;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 5;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Location = new System.Drawing.Point(327, 1);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 12;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 11;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 100;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Size = new System.Drawing.Size(26, 22);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 2;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.StylePreset = StrategyMonitor.SMGui.CustomerControls.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.TabIndex = 1;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Text = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Size = new System.Drawing.Size(26, 22);
            this.loadingCircleToolStripMenuItem1.Text = "loadingCircleToolStripMenuItem1";
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(33, 22);
            this.toolStripButtonDelete.Text = "删除";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // dataGridViewStrateyList
            // 
            this.dataGridViewStrateyList.AllowUserToAddRows = false;
            this.dataGridViewStrateyList.AllowUserToDeleteRows = false;
            this.dataGridViewStrateyList.AllowUserToOrderColumns = true;
            this.dataGridViewStrateyList.AllowUserToResizeRows = false;
            this.dataGridViewStrateyList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 10.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Cyan;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewStrateyList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewStrateyList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnUserID,
            this.ColumnCreateTime,
            this.ColumnClientIPAddress,
            this.ColumnOperationDetail,
            this.ColumnSQLStatement,
            this.ColumnReserveString});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewStrateyList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewStrateyList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStrateyList.EnableHeadersVisualStyles = false;
            this.dataGridViewStrateyList.GridColor = System.Drawing.Color.Maroon;
            this.dataGridViewStrateyList.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewStrateyList.Name = "dataGridViewStrateyList";
            this.dataGridViewStrateyList.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 10.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewStrateyList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewStrateyList.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            this.dataGridViewStrateyList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewStrateyList.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.Black;
            this.dataGridViewStrateyList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dataGridViewStrateyList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Yellow;
            this.dataGridViewStrateyList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Gray;
            this.dataGridViewStrateyList.RowTemplate.Height = 23;
            this.dataGridViewStrateyList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewStrateyList.Size = new System.Drawing.Size(1103, 426);
            this.dataGridViewStrateyList.TabIndex = 2;
            this.dataGridViewStrateyList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dataGridViewStrateyList_CellFormatting);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Gray;
            this.dataGridViewStrateyList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewStrateyList.BackgroundColor = System.Drawing.Color.Black;
            // 
            // ColumnUserID
            // 
            this.ColumnUserID.DataPropertyName = "UserID";
            this.ColumnUserID.FillWeight = 82.7082F;
            this.ColumnUserID.HeaderText = "用户号";
            this.ColumnUserID.MinimumWidth = 80;
            this.ColumnUserID.Name = "ColumnUserID";
            this.ColumnUserID.ReadOnly = true;
            this.ColumnUserID.Width = 80;
            // 
            // ColumnCreateTime
            // 
            this.ColumnCreateTime.DataPropertyName = "CreateTime";
            this.ColumnCreateTime.FillWeight = 136.2845F;
            this.ColumnCreateTime.HeaderText = "修改日期";
            this.ColumnCreateTime.MinimumWidth = 80;
            this.ColumnCreateTime.Name = "ColumnCreateTime";
            this.ColumnCreateTime.ReadOnly = true;
            this.ColumnCreateTime.Width = 150;
            // 
            // ColumnClientIPAddress
            // 
            this.ColumnClientIPAddress.DataPropertyName = "ClientIPAddress";
            this.ColumnClientIPAddress.FillWeight = 2.524797F;
            this.ColumnClientIPAddress.HeaderText = "操作者IP地址";
            this.ColumnClientIPAddress.MinimumWidth = 80;
            this.ColumnClientIPAddress.Name = "ColumnClientIPAddress";
            this.ColumnClientIPAddress.ReadOnly = true;
            this.ColumnClientIPAddress.Width = 130;
            // 
            // ColumnOperationDetail
            // 
            this.ColumnOperationDetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnOperationDetail.DataPropertyName = "OperationDetail";
            this.ColumnOperationDetail.FillWeight = 114.0831F;
            this.ColumnOperationDetail.HeaderText = "具体操作描述";
            this.ColumnOperationDetail.MinimumWidth = 100;
            this.ColumnOperationDetail.Name = "ColumnOperationDetail";
            this.ColumnOperationDetail.ReadOnly = true;
            // 
            // ColumnSQLStatement
            // 
            this.ColumnSQLStatement.DataPropertyName = "SQLStatement";
            this.ColumnSQLStatement.HeaderText = "操作SQL语句";
            this.ColumnSQLStatement.Name = "ColumnSQLStatement";
            this.ColumnSQLStatement.ReadOnly = true;
            this.ColumnSQLStatement.Visible = false;
            // 
            // ColumnReserveString
            // 
            this.ColumnReserveString.DataPropertyName = "ReserveString";
            this.ColumnReserveString.HeaderText = "ReserveString";
            this.ColumnReserveString.Name = "ColumnReserveString";
            this.ColumnReserveString.ReadOnly = true;
            this.ColumnReserveString.Visible = false;
            // 
            // ViewDTSClientLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1103, 451);
            this.Controls.Add(this.dataGridViewStrateyList);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ViewDTSClientLogForm";
            this.Text = "查询客户端日志";
            this.Load += new System.EventHandler(this.AuditUserStrategyForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStrateyList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonQuery;
    
        private StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem loadingCircleToolStripMenuItem1;
        private System.Windows.Forms.DataGridView dataGridViewStrateyList;
        private System.Windows.Forms.ToolStripLabel toolStripLabelStrategyID;
        private System.Windows.Forms.ToolStripLabel toolStripLabelStrategyName;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxUsers;

        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCreateTime;
      
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnClientIPAddress;

        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOperationDetail;

        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSQLStatement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReserveString;

    }
}
