namespace LuaMaker.EditorControls
{
    partial class FuncAllRefControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The grid's Dispose clears each row's cells before the rows, and Mono then leaves the current cell.
                AllRefDgv.CurrentCell = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AllRefDgv = new ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomerDataGridView(this.components);
            this.HostObjNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostObjType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.gotoLuaPrg = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Lbl_LuaObject4Reference = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.AllRefDgv)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AllRefDgv
            // 
            this.AllRefDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AllRefDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HostObjNameCol,
            this.HostObjType});
            this.AllRefDgv.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.AllRefDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AllRefDgv.Location = new System.Drawing.Point(0, 0);
            this.AllRefDgv.Name = "AllRefDgv";
            this.AllRefDgv.RowTemplate.Height = 20;
            this.AllRefDgv.Size = new System.Drawing.Size(388, 150);
            this.AllRefDgv.TabIndex = 0;
            this.AllRefDgv.UseWaitCursor = true;
            this.AllRefDgv.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AllRefDgv_MouseDoubleClick);
            // 
            // HostObjNameCol
            // 
            this.HostObjNameCol.DataPropertyName = "HostObjectName";
            this.HostObjNameCol.HeaderText = "调用者";
            this.HostObjNameCol.Name = "HostObjNameCol";
            this.HostObjNameCol.ReadOnly = true;
            this.HostObjNameCol.Width = 200;
            // 
            // HostObjType
            // 
            this.HostObjType.DataPropertyName = "HostObjectTypeStr";
            this.HostObjType.HeaderText = "调用者类型";
            this.HostObjType.Name = "HostObjType";
            this.HostObjType.ReadOnly = true;
            this.HostObjType.Width = 150;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.AllRefDgv);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(107, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(388, 150);
            this.panel2.TabIndex = 3;
            this.panel2.UseWaitCursor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "方法名：";
            this.label1.UseWaitCursor = true;
            // 
            // gotoLuaPrg
            // 
            this.gotoLuaPrg.Location = new System.Drawing.Point(6, 70);
            this.gotoLuaPrg.Name = "gotoLuaPrg";
            this.gotoLuaPrg.Size = new System.Drawing.Size(95, 23);
            this.gotoLuaPrg.TabIndex = 0;
            this.gotoLuaPrg.Text = "定位到程序";
            this.gotoLuaPrg.UseVisualStyleBackColor = true;
            this.gotoLuaPrg.UseWaitCursor = true;
            this.gotoLuaPrg.Click += new System.EventHandler(this.gotoLuaPrg_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Lbl_LuaObject4Reference);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.gotoLuaPrg);
            this.panel1.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(107, 150);
            this.panel1.TabIndex = 2;
            this.panel1.UseWaitCursor = true;
            // 
            // Lbl_LuaObject4Reference
            // 
            this.Lbl_LuaObject4Reference.Location = new System.Drawing.Point(9, 27);
            this.Lbl_LuaObject4Reference.Multiline = true;
            this.Lbl_LuaObject4Reference.Name = "Lbl_LuaObject4Reference";
            this.Lbl_LuaObject4Reference.ReadOnly = true;
            this.Lbl_LuaObject4Reference.Size = new System.Drawing.Size(91, 43);
            this.Lbl_LuaObject4Reference.TabIndex = 3;
            this.Lbl_LuaObject4Reference.UseWaitCursor = true;
            // 
            // FuncAllRefControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FuncAllRefControl";
            this.Size = new System.Drawing.Size(495, 150);
            this.TabText = "查找引用";
            ((System.ComponentModel.ISupportInitialize)(this.AllRefDgv)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomerDataGridView AllRefDgv;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button gotoLuaPrg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostObjNameCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostObjType;
        private System.Windows.Forms.TextBox Lbl_LuaObject4Reference;
    }
}
