namespace DesignView.Dialogs
{
    partial class FieldDialog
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
            this.issueSelectedLB = new System.Windows.Forms.ListBox();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.confrimBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtS = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtV = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtEventID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblTimeKey = new System.Windows.Forms.Label();
            this.btnSelectTimeKey = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cbYField = new System.Windows.Forms.ComboBox();
            this.btnAddYField = new System.Windows.Forms.Button();
            this.btnRemoveYField = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtShowName = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // issueSelectedLB
            // 
            this.issueSelectedLB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.issueSelectedLB.FormattingEnabled = true;
            this.issueSelectedLB.ItemHeight = 12;
            this.issueSelectedLB.Location = new System.Drawing.Point(6, 16);
            this.issueSelectedLB.Name = "issueSelectedLB";
            this.issueSelectedLB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.issueSelectedLB.Size = new System.Drawing.Size(260, 182);
            this.issueSelectedLB.TabIndex = 17;
            this.issueSelectedLB.SelectedIndexChanged += new System.EventHandler(this.issueSelectedLB_SelectedIndexChanged);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(474, 372);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 21;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // confrimBtn
            // 
            this.confrimBtn.Location = new System.Drawing.Point(393, 372);
            this.confrimBtn.Name = "confrimBtn";
            this.confrimBtn.Size = new System.Drawing.Size(75, 23);
            this.confrimBtn.TabIndex = 20;
            this.confrimBtn.Text = "确定";
            this.confrimBtn.UseVisualStyleBackColor = true;
            this.confrimBtn.Click += new System.EventHandler(this.confrimBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 208);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "输入字段:";
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(69, 204);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(197, 21);
            this.txtInput.TabIndex = 23;
            this.txtInput.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(191, 258);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 25;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(110, 258);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 26;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 27;
            this.label2.Text = "填写模型号:";
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(9, 34);
            this.txtP.Name = "txtP";
            this.txtP.Size = new System.Drawing.Size(232, 21);
            this.txtP.TabIndex = 28;
            // 
            // txtS
            // 
            this.txtS.Location = new System.Drawing.Point(9, 79);
            this.txtS.Name = "txtS";
            this.txtS.Size = new System.Drawing.Size(232, 21);
            this.txtS.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 29;
            this.label3.Text = "填写策略号:";
            // 
            // txtV
            // 
            this.txtV.Location = new System.Drawing.Point(9, 128);
            this.txtV.Name = "txtV";
            this.txtV.Size = new System.Drawing.Size(232, 21);
            this.txtV.TabIndex = 32;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 31;
            this.label4.Text = "填写版本号:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 154);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 33;
            this.label5.Text = "填写事件名:";
            // 
            // txtEventID
            // 
            this.txtEventID.Location = new System.Drawing.Point(9, 173);
            this.txtEventID.Name = "txtEventID";
            this.txtEventID.Size = new System.Drawing.Size(232, 21);
            this.txtEventID.TabIndex = 34;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 35;
            this.label6.Text = "X轴使用字段:";
            // 
            // lblTimeKey
            // 
            this.lblTimeKey.AutoSize = true;
            this.lblTimeKey.Location = new System.Drawing.Point(87, 13);
            this.lblTimeKey.Name = "lblTimeKey";
            this.lblTimeKey.Size = new System.Drawing.Size(0, 12);
            this.lblTimeKey.TabIndex = 36;
            // 
            // btnSelectTimeKey
            // 
            this.btnSelectTimeKey.Location = new System.Drawing.Point(4, 39);
            this.btnSelectTimeKey.Name = "btnSelectTimeKey";
            this.btnSelectTimeKey.Size = new System.Drawing.Size(228, 23);
            this.btnSelectTimeKey.TabIndex = 37;
            this.btnSelectTimeKey.Text = "设置为右侧列表中的选中字段";
            this.btnSelectTimeKey.UseVisualStyleBackColor = true;
            this.btnSelectTimeKey.Click += new System.EventHandler(this.btnSelectTimeKey_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(274, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 38;
            this.label7.Text = "Y轴使用字段:";
            // 
            // cbYField
            // 
            this.cbYField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYField.FormattingEnabled = true;
            this.cbYField.Location = new System.Drawing.Point(380, 13);
            this.cbYField.Name = "cbYField";
            this.cbYField.Size = new System.Drawing.Size(156, 20);
            this.cbYField.TabIndex = 39;
            // 
            // btnAddYField
            // 
            this.btnAddYField.Location = new System.Drawing.Point(380, 39);
            this.btnAddYField.Name = "btnAddYField";
            this.btnAddYField.Size = new System.Drawing.Size(75, 23);
            this.btnAddYField.TabIndex = 40;
            this.btnAddYField.Text = "添加";
            this.btnAddYField.UseVisualStyleBackColor = true;
            this.btnAddYField.Click += new System.EventHandler(this.btnAddYField_Click);
            // 
            // btnRemoveYField
            // 
            this.btnRemoveYField.Location = new System.Drawing.Point(461, 39);
            this.btnRemoveYField.Name = "btnRemoveYField";
            this.btnRemoveYField.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveYField.TabIndex = 41;
            this.btnRemoveYField.Text = "删除";
            this.btnRemoveYField.UseVisualStyleBackColor = true;
            this.btnRemoveYField.Click += new System.EventHandler(this.btnRemoveYField_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbYField);
            this.groupBox1.Controls.Add(this.btnSelectTimeKey);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnRemoveYField);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnAddYField);
            this.groupBox1.Controls.Add(this.lblTimeKey);
            this.groupBox1.Location = new System.Drawing.Point(13, 295);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(547, 70);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 235);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 45;
            this.label8.Text = "显示名称:";
            // 
            // txtShowName
            // 
            this.txtShowName.Location = new System.Drawing.Point(69, 232);
            this.txtShowName.Name = "txtShowName";
            this.txtShowName.Size = new System.Drawing.Size(197, 21);
            this.txtShowName.TabIndex = 46;
            this.txtShowName.TextChanged += new System.EventHandler(this.txtShowName_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnReset);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtP);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.txtS);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtEventID);
            this.groupBox3.Controls.Add(this.txtV);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Location = new System.Drawing.Point(303, 1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(257, 289);
            this.groupBox3.TabIndex = 47;
            this.groupBox3.TabStop = false;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(171, 258);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 48;
            this.btnReset.Text = "恢复默认";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.issueSelectedLB);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.txtShowName);
            this.groupBox4.Controls.Add(this.btnDelete);
            this.groupBox4.Controls.Add(this.btnAdd);
            this.groupBox4.Controls.Add(this.txtInput);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Location = new System.Drawing.Point(13, 1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(277, 289);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            // 
            // FieldDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 400);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.confrimBtn);
            this.Controls.Add(this.groupBox3);
            this.Name = "FieldDialog";
            this.Text = "数据源设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox issueSelectedLB;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button confrimBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtS;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtV;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtEventID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblTimeKey;
        private System.Windows.Forms.Button btnSelectTimeKey;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbYField;
        private System.Windows.Forms.Button btnAddYField;
        private System.Windows.Forms.Button btnRemoveYField;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtShowName;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
