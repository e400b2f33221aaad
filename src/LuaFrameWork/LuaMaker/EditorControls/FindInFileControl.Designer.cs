namespace LuaMaker.EditorControls
{
    partial class FindInFileControl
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
            this.SearchInFileDgv = new ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomerDataGridView(this.components);
            this.filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.topPanel = new System.Windows.Forms.Panel();
            this.InformationLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.SearchInFileDgv)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SearchInFileDgv
            // 
            this.SearchInFileDgv.AllowUserToAddRows = false;
            this.SearchInFileDgv.AllowUserToDeleteRows = false;
            this.SearchInFileDgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.SearchInFileDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SearchInFileDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.filename,
                this.lineNumber,
                this.content});
            this.SearchInFileDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SearchInFileDgv.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.SearchInFileDgv.Location = new System.Drawing.Point(0, 21);
            this.SearchInFileDgv.Name = "SearchInFileDgv";
            this.SearchInFileDgv.ReadOnly = true;
            this.SearchInFileDgv.RowHeadersWidth = 25;
            this.SearchInFileDgv.RowTemplate.Height = 20;
            this.SearchInFileDgv.Size = new System.Drawing.Size(617, 170);
            this.SearchInFileDgv.TabIndex = 1;
            this.SearchInFileDgv.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SearchInFileDgv_MouseDoubleClick);
            // 
            // filename
            // 
            this.filename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.filename.DataPropertyName = "filename";
            this.filename.FillWeight = 30F;
            this.filename.HeaderText = "文件名";
            this.filename.MinimumWidth = 100;
            this.filename.Name = "filename";
            this.filename.ReadOnly = true;
            // 
            // lineNumber
            // 
            this.lineNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.lineNumber.DataPropertyName = "Line";
            this.lineNumber.HeaderText = "行号";
            this.lineNumber.Name = "lineNumber";
            this.lineNumber.ReadOnly = true;
            this.lineNumber.Width = 54;
            // 
            // content
            // 
            this.content.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.content.DataPropertyName = "LineContent";
            this.content.FillWeight = 60F;
            this.content.HeaderText = "内容";
            this.content.MinimumWidth = 100;
            this.content.Name = "content";
            this.content.ReadOnly = true;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.InformationLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(617, 21);
            this.topPanel.TabIndex = 2;
            // 
            // InformationLabel
            // 
            this.InformationLabel.AutoSize = true;
            this.InformationLabel.Location = new System.Drawing.Point(14, 4);
            this.InformationLabel.Name = "InformationLabel";
            this.InformationLabel.Size = new System.Drawing.Size(65, 12);
            this.InformationLabel.TabIndex = 0;
            this.InformationLabel.Text = "查找全部：";
            // 
            // FindInFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.SearchInFileDgv);
            this.Controls.Add(this.topPanel);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Name = "FindInFileControl";
            this.Size = new System.Drawing.Size(617, 191);
            this.TabText = "在文件中查找";
            ((System.ComponentModel.ISupportInitialize)(this.SearchInFileDgv)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomerDataGridView SearchInFileDgv;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Label InformationLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn filename;
        private System.Windows.Forms.DataGridViewTextBoxColumn lineNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn content;
    }
}
