#pragma warning disable 1591

namespace DesignView.Dialogs
{
    partial class ToolBarSetting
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
            this.chkShowToolBar = new System.Windows.Forms.CheckBox();
            this.chkHideDropDownMenu = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.selectList = new System.Windows.Forms.DataGridView();
            this.actionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuItemText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayStyle = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.image = new System.Windows.Forms.DataGridViewImageColumn();
            this.existList = new System.Windows.Forms.DataGridView();
            this.actionNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuItemTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayStyleColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancelSelectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnCancelSelect = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.existList)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkShowToolBar
            // 
            this.chkShowToolBar.AutoSize = true;
            this.chkShowToolBar.Location = new System.Drawing.Point(30, 16);
            this.chkShowToolBar.Name = "chkShowToolBar";
            this.chkShowToolBar.Size = new System.Drawing.Size(90, 16);
            this.chkShowToolBar.TabIndex = 0;
            this.chkShowToolBar.Text = "显示ToolBar";
            this.chkShowToolBar.UseVisualStyleBackColor = true;
            // 
            // chkHideDropDownMenu
            // 
            this.chkHideDropDownMenu.AutoSize = true;
            this.chkHideDropDownMenu.Location = new System.Drawing.Point(159, 16);
            this.chkHideDropDownMenu.Name = "chkHideDropDownMenu";
            this.chkHideDropDownMenu.Size = new System.Drawing.Size(96, 16);
            this.chkHideDropDownMenu.TabIndex = 1;
            this.chkHideDropDownMenu.Text = "隐藏自带菜单";
            this.chkHideDropDownMenu.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkShowToolBar);
            this.panel1.Controls.Add(this.chkHideDropDownMenu);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(907, 47);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.selectList);
            this.panel2.Controls.Add(this.existList);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnCancelSelectAll);
            this.panel2.Controls.Add(this.btnSelectAll);
            this.panel2.Controls.Add(this.btnCancelSelect);
            this.panel2.Controls.Add(this.btnSelect);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(907, 287);
            this.panel2.TabIndex = 3;
            // 
            // selectList
            // 
            this.selectList.AllowUserToAddRows = false;
            this.selectList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.selectList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.actionName,
            this.menuItemText,
            this.displayStyle,
            this.image});
            this.selectList.Location = new System.Drawing.Point(480, 31);
            this.selectList.Name = "selectList";
            this.selectList.RowHeadersVisible = false;
            this.selectList.RowTemplate.Height = 23;
            this.selectList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.selectList.Size = new System.Drawing.Size(415, 238);
            this.selectList.TabIndex = 9;
            this.selectList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.selectList_CellValueChanged);
            this.selectList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.selectList_CellDoubleClick);
            this.selectList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.selectList_CellFormatting);
            // 
            // actionName
            // 
            this.actionName.DataPropertyName = "actionName";
            this.actionName.HeaderText = "actionName";
            this.actionName.Name = "actionName";
            this.actionName.ReadOnly = true;
            this.actionName.Width = 150;
            // 
            // menuItemText
            // 
            this.menuItemText.DataPropertyName = "menuItemText";
            this.menuItemText.HeaderText = "menuItemText";
            this.menuItemText.Name = "menuItemText";
            // 
            // displayStyle
            // 
            this.displayStyle.DataPropertyName = "displayStyle";
            this.displayStyle.HeaderText = "displayStyle";
            this.displayStyle.Name = "displayStyle";
            this.displayStyle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // image
            // 
            this.image.DataPropertyName = "image";
            this.image.HeaderText = "image";
            this.image.Name = "image";
            this.image.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.image.Width = 60;
            // 
            // existList
            // 
            this.existList.AllowUserToAddRows = false;
            this.existList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.existList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.actionNameColumn,
            menuItemTextColumn,
            displayStyleColumn,
            imageColumn});
            this.existList.Location = new System.Drawing.Point(13, 31);
            this.existList.Name = "existList";
            this.existList.RowHeadersVisible = false;
            this.existList.RowTemplate.Height = 23;
            this.existList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.existList.Size = new System.Drawing.Size(413, 238);
            this.existList.TabIndex = 8;
            this.existList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.existList_CellValueChanged);
            this.existList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.existList_CellDoubleClick);
            this.existList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.existList_CellFormatting);
            // 
            // actionNameColumn
            // 
            this.actionNameColumn.DataPropertyName = "actionNameColumn";
            this.actionNameColumn.HeaderText = "actionNameColumn";
            this.actionNameColumn.Name = "actionNameColumn";
            this.actionNameColumn.ReadOnly = true;
            this.actionNameColumn.Width = 150;
            // 
            // menuItemTextColumn
            // 
            this.menuItemTextColumn.DataPropertyName = "menuItemTextColumn";
            this.menuItemTextColumn.HeaderText = "menuItemTextColumn";
            this.menuItemTextColumn.Name = "menuItemTextColumn";
            // 
            // displayStyleColumn
            // 
            this.displayStyleColumn.DataPropertyName = "displayStyleColumn";
            this.displayStyleColumn.HeaderText = "displayStyleColumn";
            this.displayStyleColumn.Name = "displayStyleColumn";
            this.displayStyleColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // imageColumn
            // 
            this.imageColumn.DataPropertyName = "imageColumn";
            this.imageColumn.HeaderText = "imageColumn";
            this.imageColumn.Name = "imageColumn";
            this.imageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.imageColumn.Width = 50;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(448, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "已选菜单";
            // 
            // btnCancelSelectAll
            // 
            this.btnCancelSelectAll.Location = new System.Drawing.Point(432, 209);
            this.btnCancelSelectAll.Name = "btnCancelSelectAll";
            this.btnCancelSelectAll.Size = new System.Drawing.Size(41, 22);
            this.btnCancelSelectAll.TabIndex = 5;
            this.btnCancelSelectAll.Text = "<<";
            this.btnCancelSelectAll.UseVisualStyleBackColor = true;
            this.btnCancelSelectAll.Click += new System.EventHandler(btnCancelSelectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(432, 161);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(41, 22);
            this.btnSelectAll.TabIndex = 4;
            this.btnSelectAll.Text = ">>";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(btnSelectAll_Click);
            // 
            // btnCancelSelect
            // 
            this.btnCancelSelect.Location = new System.Drawing.Point(432, 108);
            this.btnCancelSelect.Name = "btnCancelSelect";
            this.btnCancelSelect.Size = new System.Drawing.Size(41, 22);
            this.btnCancelSelect.TabIndex = 3;
            this.btnCancelSelect.Text = "<";
            this.btnCancelSelect.UseVisualStyleBackColor = true;
            this.btnCancelSelect.Click += new System.EventHandler(btnCancelSelect_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(431, 64);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(41, 22);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = ">";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(btnSelect_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "可选右键菜单";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 334);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(907, 48);
            this.panel3.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(820, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(724, 13);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // ToolBarSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(907, 382);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolBarSetting";
            this.Text = "设置ToolBar";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.existList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkShowToolBar;
        private System.Windows.Forms.CheckBox chkHideDropDownMenu;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancelSelectAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnCancelSelect;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView selectList;
        private System.Windows.Forms.DataGridView existList;
        private System.Windows.Forms.DataGridViewTextBoxColumn actionName;
        private System.Windows.Forms.DataGridViewTextBoxColumn menuItemText;
        private System.Windows.Forms.DataGridViewComboBoxColumn displayStyle;
        private System.Windows.Forms.DataGridViewImageColumn image;
        private System.Windows.Forms.DataGridViewTextBoxColumn actionNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn menuItemTextColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn displayStyleColumn;
        private System.Windows.Forms.DataGridViewImageColumn imageColumn;
    }
}
#pragma warning restore 1591
