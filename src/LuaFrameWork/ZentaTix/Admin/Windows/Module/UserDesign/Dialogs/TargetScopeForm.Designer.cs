namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    partial class TargetScopeForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TargetScopeForm));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageListXML = new System.Windows.Forms.ImageList(this.components);
            this.TargetScopeTxt = new System.Windows.Forms.TextBox();
            this.targetScopeLbl = new System.Windows.Forms.Label();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageListXML;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(449, 437);
            this.treeView1.TabIndex = 0;
            this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            // 
            // imageListXML
            // 
            this.imageListXML.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListXML.ImageStream")));
            this.imageListXML.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListXML.Images.SetKeyName(0, "XMLNode.bmp");
            this.imageListXML.Images.SetKeyName(1, "WorkSpace");
            this.imageListXML.Images.SetKeyName(2, "splitWindow.bmp");
            this.imageListXML.Images.SetKeyName(3, "sub.bmp");
            this.imageListXML.Images.SetKeyName(4, "Lay.bmp");
            this.imageListXML.Images.SetKeyName(5, "TABLE.BMP");
            this.imageListXML.Images.SetKeyName(6, "Graph");
            this.imageListXML.Images.SetKeyName(7, "TabControl");
            this.imageListXML.Images.SetKeyName(8, "Report.bmp");
            this.imageListXML.Images.SetKeyName(9, "InEventDialog");
            this.imageListXML.Images.SetKeyName(10, "ControlEvent.bmp");
            this.imageListXML.Images.SetKeyName(11, "Form.bmp");
            this.imageListXML.Images.SetKeyName(12, "EventList.bmp");
            this.imageListXML.Images.SetKeyName(13, "WorkspaceOpen.bmp");
            // 
            // TargetScopeTxt
            // 
            this.TargetScopeTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TargetScopeTxt.Location = new System.Drawing.Point(105, 17);
            this.TargetScopeTxt.Name = "TargetScopeTxt";
            this.TargetScopeTxt.ReadOnly = true;
            this.TargetScopeTxt.Size = new System.Drawing.Size(332, 21);
            this.TargetScopeTxt.TabIndex = 1;
            // 
            // targetScopeLbl
            // 
            this.targetScopeLbl.AutoSize = true;
            this.targetScopeLbl.Location = new System.Drawing.Point(24, 21);
            this.targetScopeLbl.Name = "targetScopeLbl";
            this.targetScopeLbl.Size = new System.Drawing.Size(65, 12);
            this.targetScopeLbl.TabIndex = 2;
            this.targetScopeLbl.Text = "控件路径：";
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.ForeColor = System.Drawing.Color.Blue;
            this.okBtn.Location = new System.Drawing.Point(281, 45);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 3;
            this.okBtn.Text = "确定";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.Location = new System.Drawing.Point(362, 45);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(449, 437);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.targetScopeLbl);
            this.panel2.Controls.Add(this.TargetScopeTxt);
            this.panel2.Controls.Add(this.cancelBtn);
            this.panel2.Controls.Add(this.okBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 437);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(449, 80);
            this.panel2.TabIndex = 6;
            // 
            // TargetScopeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 517);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.KeyPreview = true;
            this.Name = "TargetScopeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "获取控件路径";
            this.Load += new System.EventHandler(this.TargetScopeForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TargetScopeForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TargetScopeForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TextBox TargetScopeTxt;
        private System.Windows.Forms.Label targetScopeLbl;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ImageList imageListXML;
    }
}
