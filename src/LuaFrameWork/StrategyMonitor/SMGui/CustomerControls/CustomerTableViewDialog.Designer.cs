namespace StrategyMonitor.SMGui.CustomerControls
{
    partial class CustomerTableViewDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerTableViewDialog));
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTableView = new System.Windows.Forms.DataGridView();
            this.rightMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemHide = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTableView)).BeginInit();
            this.rightMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTableView
            // 
            this.dgvTableView.AccessibleDescription = null;
            this.dgvTableView.AccessibleName = null;
            this.dgvTableView.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgvTableView, "dgvTableView");
            this.dgvTableView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvTableView.BackgroundColor = System.Drawing.Color.White;
            this.dgvTableView.BackgroundImage = null;
            this.dgvTableView.ContextMenuStrip = this.rightMenuStrip;
            this.dgvTableView.Font = null;
            this.dgvTableView.Name = "dgvTableView";
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTableView.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvTableView.RowHeadersVisible = false;
            this.dgvTableView.RowTemplate.Height = 23;
            this.dgvTableView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // rightMenuStrip
            // 
            this.rightMenuStrip.AccessibleDescription = null;
            this.rightMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.rightMenuStrip, "rightMenuStrip");
            this.rightMenuStrip.BackgroundImage = null;
            this.rightMenuStrip.Font = null;
            this.rightMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHide,
            this.menuItemSort,
            this.toolStripSeparator1,
            this.menuItemCSV});
            this.rightMenuStrip.Name = "rightMenuStrip";
            // 
            // menuItemHide
            // 
            this.menuItemHide.AccessibleDescription = null;
            this.menuItemHide.AccessibleName = null;
            resources.ApplyResources(this.menuItemHide, "menuItemHide");
            this.menuItemHide.BackgroundImage = null;
            this.menuItemHide.Name = "menuItemHide";
            this.menuItemHide.ShortcutKeyDisplayString = null;
            this.menuItemHide.Click += new System.EventHandler(this.menuItemHide_Click);
            // 
            // menuItemSort
            // 
            this.menuItemSort.AccessibleDescription = null;
            this.menuItemSort.AccessibleName = null;
            resources.ApplyResources(this.menuItemSort, "menuItemSort");
            this.menuItemSort.BackgroundImage = null;
            this.menuItemSort.Name = "menuItemSort";
            this.menuItemSort.ShortcutKeyDisplayString = null;
            this.menuItemSort.Click += new System.EventHandler(this.menuItemSort_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // menuItemCSV
            // 
            this.menuItemCSV.AccessibleDescription = null;
            this.menuItemCSV.AccessibleName = null;
            resources.ApplyResources(this.menuItemCSV, "menuItemCSV");
            this.menuItemCSV.BackgroundImage = null;
            this.menuItemCSV.Name = "menuItemCSV";
            this.menuItemCSV.ShortcutKeyDisplayString = null;
            this.menuItemCSV.Click += new System.EventHandler(this.menuItemCSV_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.FileName = "FilePath";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // CustomerTableViewDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvTableView);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerTableViewDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CustomerTableViewDialog_Load_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomerTableViewDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTableView)).EndInit();
            this.rightMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView dgvTableView;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ContextMenuStrip rightMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemHide;
        private System.Windows.Forms.ToolStripMenuItem menuItemSort;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItemCSV;
    }
}
