namespace LoginSSHelper.Forms
{
    partial class AddAccountItemControl_New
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.textBoxPwd = new System.Windows.Forms.TextBox();
            this.buttonKeyBoard = new System.Windows.Forms.Button();
            this.cbxLogin = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.cbxAccountType = new System.Windows.Forms.ComboBox();
            this.labelCheckState = new System.Windows.Forms.Label();
            this.cbxCounterPartyCode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Location = new System.Drawing.Point(363, 7);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new System.Drawing.Size(74, 21);
            this.textBoxPwd.TabIndex = 2;
            // 
            // buttonKeyBoard
            // 
            this.buttonKeyBoard.Image = global::LoginSSHelper.Properties.Resources.Keyboard;
            this.buttonKeyBoard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonKeyBoard.Location = new System.Drawing.Point(442, 5);
            this.buttonKeyBoard.Name = "buttonKeyBoard";
            this.buttonKeyBoard.Size = new System.Drawing.Size(36, 22);
            this.buttonKeyBoard.TabIndex = 3;
            this.buttonKeyBoard.Text = "...";
            this.buttonKeyBoard.UseVisualStyleBackColor = true;
            this.buttonKeyBoard.Click += new System.EventHandler(this.buttonKeyBoard_Click);
            // 
            // cbxLogin
            // 
            this.cbxLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxLogin.AutoSize = true;
            this.cbxLogin.Location = new System.Drawing.Point(3, 10);
            this.cbxLogin.Name = "cbxLogin";
            this.cbxLogin.Size = new System.Drawing.Size(15, 14);
            this.cbxLogin.TabIndex = 0;
            this.cbxLogin.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(485, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(46, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.Location = new System.Drawing.Point(24, 7);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(101, 21);
            this.txtAccountCode.TabIndex = 0;
            this.txtAccountCode.TextChanged += new System.EventHandler(this.txtAccountCode_TextChanged);
            // 
            // cbxAccountType
            // 
            this.cbxAccountType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAccountType.FormattingEnabled = true;
            this.cbxAccountType.Location = new System.Drawing.Point(131, 7);
            this.cbxAccountType.Name = "cbxAccountType";
            this.cbxAccountType.Size = new System.Drawing.Size(110, 20);
            this.cbxAccountType.TabIndex = 1;
            this.cbxAccountType.SelectedIndexChanged += new System.EventHandler(this.cbxAccountType_SelectedIndexChanged);
            // 
            // labelCheckState
            // 
            this.labelCheckState.AutoSize = true;
            this.labelCheckState.Location = new System.Drawing.Point(537, 10);
            this.labelCheckState.Name = "labelCheckState";
            this.labelCheckState.Size = new System.Drawing.Size(0, 12);
            this.labelCheckState.TabIndex = 5;
            // 
            // cbxCounterPartyCode
            // 
            this.cbxCounterPartyCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxCounterPartyCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCounterPartyCode.FormattingEnabled = true;
            this.cbxCounterPartyCode.Location = new System.Drawing.Point(247, 7);
            this.cbxCounterPartyCode.Name = "cbxCounterPartyCode";
            this.cbxCounterPartyCode.Size = new System.Drawing.Size(110, 20);
            this.cbxCounterPartyCode.TabIndex = 1;
            this.cbxCounterPartyCode.SelectedIndexChanged += new System.EventHandler(this.cbxCounterPartyCode_SelectedIndexChanged);
            // 
            // AddAccountItemControl_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelCheckState);
            this.Controls.Add(this.cbxCounterPartyCode);
            this.Controls.Add(this.cbxAccountType);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.cbxLogin);
            this.Controls.Add(this.buttonKeyBoard);
            this.Controls.Add(this.txtAccountCode);
            this.Controls.Add(this.textBoxPwd);
            this.Name = "AddAccountItemControl_New";
            this.Size = new System.Drawing.Size(621, 37);
            this.Load += new System.EventHandler(this.AddAccountItemControl_New_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox textBoxPwd;
        public System.Windows.Forms.Button buttonKeyBoard;
        public System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.ComboBox cbxAccountType;
        public System.Windows.Forms.Button btnDelete;
        public System.Windows.Forms.CheckBox cbxLogin;
        public System.Windows.Forms.Label labelCheckState;
        public System.Windows.Forms.ComboBox cbxCounterPartyCode;
    }
}
