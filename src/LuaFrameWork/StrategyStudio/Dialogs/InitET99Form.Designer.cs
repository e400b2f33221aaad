namespace StrategyStudio.Dialogs
{
    partial class InitET99Form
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtSOPin = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtSN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNewSoPin = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtGenSoPinSeed = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtDTSUserID = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnUsbInit = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtSOPin);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(400, 76);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "身份认证";
            // 
            // txtSOPin
            // 
            this.txtSOPin.Location = new System.Drawing.Point(68, 28);
            this.txtSOPin.Name = "txtSOPin";
            this.txtSOPin.Size = new System.Drawing.Size(194, 21);
            this.txtSOPin.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "SO PIN:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtSN);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.txtNewSoPin);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.label10);
            this.groupBox6.Controls.Add(this.txtGenSoPinSeed);
            this.groupBox6.Location = new System.Drawing.Point(12, 104);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(400, 107);
            this.groupBox6.TabIndex = 23;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "生成超级用户PIN(超级用户权限)";
            // 
            // txtSN
            // 
            this.txtSN.Location = new System.Drawing.Point(68, 73);
            this.txtSN.Name = "txtSN";
            this.txtSN.ReadOnly = true;
            this.txtSN.Size = new System.Drawing.Size(194, 21);
            this.txtSN.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "序列号：";
            // 
            // txtNewSoPin
            // 
            this.txtNewSoPin.Location = new System.Drawing.Point(68, 46);
            this.txtNewSoPin.Name = "txtNewSoPin";
            this.txtNewSoPin.ReadOnly = true;
            this.txtNewSoPin.Size = new System.Drawing.Size(194, 21);
            this.txtNewSoPin.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 12);
            this.label9.TabIndex = 6;
            this.label9.Text = "SO PIN:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 12);
            this.label10.TabIndex = 5;
            this.label10.Text = "种子:";
            // 
            // txtGenSoPinSeed
            // 
            this.txtGenSoPinSeed.Location = new System.Drawing.Point(68, 20);
            this.txtGenSoPinSeed.Name = "txtGenSoPinSeed";
            this.txtGenSoPinSeed.ReadOnly = true;
            this.txtGenSoPinSeed.Size = new System.Drawing.Size(194, 21);
            this.txtGenSoPinSeed.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.txtDTSUserID);
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Location = new System.Drawing.Point(12, 244);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(400, 71);
            this.groupBox7.TabIndex = 27;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "设置需绑定的DTS账号（超级用户权限)";
            // 
            // txtDTSUserID
            // 
            this.txtDTSUserID.Location = new System.Drawing.Point(68, 20);
            this.txtDTSUserID.Name = "txtDTSUserID";
            this.txtDTSUserID.Size = new System.Drawing.Size(194, 21);
            this.txtDTSUserID.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 5;
            this.label12.Text = "DTS账号:";
            // 
            // btnUsbInit
            // 
            this.btnUsbInit.Location = new System.Drawing.Point(80, 331);
            this.btnUsbInit.Name = "btnUsbInit";
            this.btnUsbInit.Size = new System.Drawing.Size(105, 30);
            this.btnUsbInit.TabIndex = 29;
            this.btnUsbInit.Text = "初始化U盾";
            this.btnUsbInit.UseVisualStyleBackColor = true;
            this.btnUsbInit.Click += new System.EventHandler(this.btnUsbInit_Click);
            // 
            // InitET99Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 383);
            this.Controls.Add(this.btnUsbInit);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "InitET99Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "初始化U盾设置";
            this.Load += new System.EventHandler(this.InitET99Form_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InitET99Form_FormClosed);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtSOPin;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox txtNewSoPin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtGenSoPinSeed;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtDTSUserID;
        private System.Windows.Forms.Button btnUsbInit;
        private System.Windows.Forms.TextBox txtSN;
        private System.Windows.Forms.Label label1;
    }
}
