namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    partial class ItemsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemsDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.ColumnItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsValid = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.fieldid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fieldState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnItemValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnItemText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.ButtonDelete);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ButtonDelete
            // 
            resources.ApplyResources(this.ButtonDelete, "ButtonDelete");
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // dgvItems
            // 
            this.dgvItems.BackgroundColor = System.Drawing.Color.White;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnItemID,
            this.colIsValid,
            this.fieldid,
            this.fieldState,
            this.ColumnItemValue,
            this.ColumnItemText});
            resources.ApplyResources(this.dgvItems, "dgvItems");
            this.dgvItems.MultiSelect = false;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.RowTemplate.Height = 20;
            this.dgvItems.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvItems_RowValidating);
            this.dgvItems.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvItems_CellValidating);
            this.dgvItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItems_CellEndEdit);
            // 
            // ColumnItemID
            // 
            this.ColumnItemID.DataPropertyName = "ItemID";
            this.ColumnItemID.FillWeight = 50F;
            resources.ApplyResources(this.ColumnItemID, "ColumnItemID");
            this.ColumnItemID.Name = "ColumnItemID";
            // 
            // colIsValid
            // 
            this.colIsValid.DataPropertyName = "IsValid";
            this.colIsValid.FalseValue = "false";
            this.colIsValid.FillWeight = 50F;
            resources.ApplyResources(this.colIsValid, "colIsValid");
            this.colIsValid.Name = "colIsValid";
            this.colIsValid.TrueValue = "True";
            // 
            // fieldid
            // 
            this.fieldid.DataPropertyName = "fieldid";
            resources.ApplyResources(this.fieldid, "fieldid");
            this.fieldid.Name = "fieldid";
            // 
            // fieldState
            // 
            this.fieldState.DataPropertyName = "fieldState";
            resources.ApplyResources(this.fieldState, "fieldState");
            this.fieldState.Name = "fieldState";
            // 
            // ColumnItemValue
            // 
            this.ColumnItemValue.DataPropertyName = "ItemValue";
            resources.ApplyResources(this.ColumnItemValue, "ColumnItemValue");
            this.ColumnItemValue.Name = "ColumnItemValue";
            // 
            // ColumnItemText
            // 
            this.ColumnItemText.DataPropertyName = "ItemText";
            resources.ApplyResources(this.ColumnItemText, "ColumnItemText");
            this.ColumnItemText.Name = "ColumnItemText";
            // 
            // ItemsDialog
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "ItemsDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ItemsDialog_FormClosed);
            this.Load += new System.EventHandler(this.ItemsDialog_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button ButtonDelete;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIsValid;
        private System.Windows.Forms.DataGridViewTextBoxColumn fieldid;
        private System.Windows.Forms.DataGridViewTextBoxColumn fieldState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemText;
        private System.Windows.Forms.DataGridView dgvItems;
    }
}
