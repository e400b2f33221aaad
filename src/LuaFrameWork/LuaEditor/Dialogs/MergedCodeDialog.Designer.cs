namespace LuaEditor.Dialogs
{
    partial class MergedCodeDialog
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergedCodeDialog));
            this.codeEditorControlCode = new LuaFrameWork.SMGui.CustomerControls.LuaScript.ScintillaNETPanel();
            this.listViewErrorList = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // codeEditorControlCode
            // 
            this.codeEditorControlCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.codeEditorControlCode.CodeText = LuaEditor.Language.Strings.CanNotPublish;
            this.codeEditorControlCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.codeEditorControlCode.IsModify_Flag = false;
            this.codeEditorControlCode.Location = new System.Drawing.Point(0, 0);
            this.codeEditorControlCode.Name = "codeEditorControlCode";
            this.codeEditorControlCode.Size = new System.Drawing.Size(732, 319);
            this.codeEditorControlCode.TabIndex = 1;
            this.codeEditorControlCode.ScintillaControl.DoubleClick += new System.EventHandler(this.ScintillaControl_DoubleClick);
            // 
            // listViewErrorList
            // 
            this.listViewErrorList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader1,
            this.columnHeader2});
            this.listViewErrorList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listViewErrorList.FullRowSelect = true;
            this.listViewErrorList.GridLines = true;
            this.listViewErrorList.HideSelection = false;
            this.listViewErrorList.Location = new System.Drawing.Point(0, 318);
            this.listViewErrorList.MultiSelect = false;
            this.listViewErrorList.Name = "listViewErrorList";
            this.listViewErrorList.Size = new System.Drawing.Size(732, 170);
            this.listViewErrorList.TabIndex = 2;
            this.listViewErrorList.UseCompatibleStateImageBehavior = false;
            this.listViewErrorList.View = System.Windows.Forms.View.Details;
            this.listViewErrorList.DoubleClick += new System.EventHandler(this.listViewErrorList_DoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "代码（版本）";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "错误描述";
            this.columnHeader1.Width = 648;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "错误行号";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 80;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Location = new System.Drawing.Point(635, 8);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 22);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 488);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(732, 44);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listViewErrorList);
            this.panel2.Controls.Add(this.codeEditorControlCode);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(732, 488);
            this.panel2.TabIndex = 6;
            // 
            // MergedCodeDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(732, 532);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "MergedCodeDialog";
            this.ShowInTaskbar = true;
            this.Text = "MergedCodeForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MergedCodeDialog_FormClosing);
            this.Load += new System.EventHandler(this.MergedCodeDialog_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public LuaFrameWork.SMGui.CustomerControls.LuaScript.ScintillaNETPanel codeEditorControlCode;
        public System.Windows.Forms.ListView listViewErrorList;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
