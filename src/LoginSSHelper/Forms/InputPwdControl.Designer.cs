namespace LoginSSHelper.Forms
{
    partial class InputPwdControl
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
            this.textBoxPwd = new System.Windows.Forms.TextBox();
            this.buttonKeyBoard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Location = new System.Drawing.Point(3, 0);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new System.Drawing.Size(80, 21);
            this.textBoxPwd.TabIndex = 1;
            this.textBoxPwd.TextChanged += new System.EventHandler(this.textBoxPwd_TextChanged);
            this.textBoxPwd.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxPwd_PreviewKeyDown);
            this.textBoxPwd.Enter += new System.EventHandler(this.textBoxPwd_Enter);
            // 
            // buttonKeyBoard
            // 
            this.buttonKeyBoard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonKeyBoard.BackColor = System.Drawing.SystemColors.Window;
            this.buttonKeyBoard.FlatAppearance.BorderSize = 0;
            this.buttonKeyBoard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonKeyBoard.ForeColor = System.Drawing.SystemColors.WindowText;
            this.buttonKeyBoard.Image = global::LoginSSHelper.Properties.Resources.Keyboard;
            this.buttonKeyBoard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonKeyBoard.Location = new System.Drawing.Point(88, 2);
            this.buttonKeyBoard.Name = "buttonKeyBoard";
            this.buttonKeyBoard.Size = new System.Drawing.Size(17, 17);
            this.buttonKeyBoard.TabIndex = 2;
            this.buttonKeyBoard.Text = "...";
            this.buttonKeyBoard.UseVisualStyleBackColor = false;
            // 
            // InputPwdControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.textBoxPwd);
            this.Controls.Add(this.buttonKeyBoard);
            this.Name = "InputPwdControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(110, 21);
            this.BackColorChanged += new System.EventHandler(this.InputPwdControl_BackColorChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox textBoxPwd;
        public System.Windows.Forms.Button buttonKeyBoard;
        private System.Windows.Forms.DataGridView dataGridView;
    }
}
