namespace DesignView.Dialogs
{
    partial class GraphActionDialog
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
            this.lbAction = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEditorAction = new System.Windows.Forms.GroupBox();
            this.txtRS = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtMenuItem = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboAction = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbInterval = new System.Windows.Forms.GroupBox();
            this.btnChangeInterval = new System.Windows.Forms.Button();
            this.btnEditorAction.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbInterval.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbAction
            // 
            this.lbAction.FormattingEnabled = true;
            this.lbAction.ItemHeight = 12;
            this.lbAction.Location = new System.Drawing.Point(12, 10);
            this.lbAction.Name = "lbAction";
            this.lbAction.Size = new System.Drawing.Size(252, 376);
            this.lbAction.TabIndex = 0;
            this.lbAction.SelectedIndexChanged += new System.EventHandler(this.lbAction_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(451, 361);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定(&S)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(532, 361);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEditorAction
            // 
            this.btnEditorAction.Controls.Add(this.txtRS);
            this.btnEditorAction.Controls.Add(this.label3);
            this.btnEditorAction.Controls.Add(this.btnDelete);
            this.btnEditorAction.Controls.Add(this.btnModify);
            this.btnEditorAction.Controls.Add(this.btnAdd);
            this.btnEditorAction.Controls.Add(this.txtMenuItem);
            this.btnEditorAction.Controls.Add(this.label2);
            this.btnEditorAction.Controls.Add(this.cboAction);
            this.btnEditorAction.Controls.Add(this.label1);
            this.btnEditorAction.Location = new System.Drawing.Point(270, 12);
            this.btnEditorAction.Name = "btnEditorAction";
            this.btnEditorAction.Size = new System.Drawing.Size(337, 209);
            this.btnEditorAction.TabIndex = 3;
            this.btnEditorAction.TabStop = false;
            this.btnEditorAction.Text = "编辑动作";
            // 
            // txtRS
            // 
            this.txtRS.Location = new System.Drawing.Point(14, 158);
            this.txtRS.Name = "txtRS";
            this.txtRS.Size = new System.Drawing.Size(305, 21);
            this.txtRS.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "ReceiverScope：";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(229, 182);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "删除(&C)";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(133, 182);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 5;
            this.btnModify.Text = "修改(&M)";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(42, 182);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "添加(&A)";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtMenuItem
            // 
            this.txtMenuItem.Location = new System.Drawing.Point(14, 104);
            this.txtMenuItem.Name = "txtMenuItem";
            this.txtMenuItem.Size = new System.Drawing.Size(305, 21);
            this.txtMenuItem.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "输入显示菜单：";
            // 
            // cboAction
            // 
            this.cboAction.FormattingEnabled = true;
            this.cboAction.Location = new System.Drawing.Point(12, 50);
            this.cboAction.Name = "cboAction";
            this.cboAction.Size = new System.Drawing.Size(307, 20);
            this.cboAction.TabIndex = 1;
            this.cboAction.SelectedIndexChanged += new System.EventHandler(this.cboAction_SelectedIndexChanged_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "输入或选择动作:";
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(195, 20);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 8;
            this.btnDown.Text = "下移(&D)";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(89, 20);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 7;
            this.btnUp.Text = "上移(&U)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDown);
            this.groupBox1.Controls.Add(this.btnUp);
            this.groupBox1.Location = new System.Drawing.Point(270, 302);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(337, 54);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "移动列表项";
            // 
            // gbInterval
            // 
            this.gbInterval.Controls.Add(this.btnChangeInterval);
            this.gbInterval.Location = new System.Drawing.Point(270, 226);
            this.gbInterval.Name = "gbInterval";
            this.gbInterval.Size = new System.Drawing.Size(337, 70);
            this.gbInterval.TabIndex = 10;
            this.gbInterval.TabStop = false;
            this.gbInterval.Text = "切换周期配置";
            // 
            // btnChangeInterval
            // 
            this.btnChangeInterval.Location = new System.Drawing.Point(12, 27);
            this.btnChangeInterval.Name = "btnChangeInterval";
            this.btnChangeInterval.Size = new System.Drawing.Size(307, 23);
            this.btnChangeInterval.TabIndex = 0;
            this.btnChangeInterval.Text = "点击弹出配置窗体，仅当动作为ChangeInterval时有效";
            this.btnChangeInterval.UseVisualStyleBackColor = true;
            this.btnChangeInterval.Click += new System.EventHandler(this.btnChangeInterval_Click);
            // 
            // GraphActionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 392);
            this.Controls.Add(this.gbInterval);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnEditorAction);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbAction);
            this.Name = "GraphActionDialog";
            this.Text = "表格动作配置";
            this.btnEditorAction.ResumeLayout(false);
            this.btnEditorAction.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.gbInterval.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbAction;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox btnEditorAction;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboAction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRS;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbInterval;
        private System.Windows.Forms.Button btnChangeInterval;
    }
}
