using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaltaVo.Dialogs
{
    partial class BAMapDetailDialog
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Label label16;
        private Label label15;
        private Label label14;
        internal ComboBox comboBoxKeyValue5;
        private Label label12;
        internal ComboBox comboBoxKeyID5;
        private Label label13;
        internal ComboBox comboBoxKeyValue4;
        private Label label10;
        internal ComboBox comboBoxKeyID4;
        private Label label11;
        internal ComboBox comboBoxKeyValue3;
        private Label label8;
        internal ComboBox comboBoxKeyID3;
        private Label label9;
        internal ComboBox comboBoxKeyValue2;
        private Label label6;
        internal ComboBox comboBoxKeyID2;
        private Label label7;
        internal ComboBox comboBoxKeyValue1;
        private Label label5;
        internal ComboBox comboBoxKeyID1;
        private Label label4;
        internal ComboBox comboBoxIndexOrder;
        private Label label3;
        internal TextBox textBoxBaMapID;
        private Label label2;
        internal ComboBox comboBoxUserID;
        private Label label1;
        private Button buttonOK;
        private Button buttonCancel;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBoxKeyValue5 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxKeyID5 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxKeyValue4 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxKeyID4 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxKeyValue3 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxKeyID3 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxKeyValue2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxKeyID2 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxKeyValue1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxKeyID1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxIndexOrder = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxBaMapID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxUserID = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.comboBoxKeyValue5);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.comboBoxKeyID5);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.comboBoxKeyValue4);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.comboBoxKeyID4);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.comboBoxKeyValue3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBoxKeyID3);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.comboBoxKeyValue2);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboBoxKeyID2);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboBoxKeyValue1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBoxKeyID1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBoxIndexOrder);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBoxBaMapID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBoxUserID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(446, 286);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "资产账户信息";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(223, 108);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 28;
            this.label16.Text = "*";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(10, 70);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 27;
            this.label15.Text = "*";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(10, 108);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 26;
            this.label14.Text = "*";
            // 
            // comboBoxKeyValue5
            // 
            this.comboBoxKeyValue5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyValue5.FormattingEnabled = true;
            this.comboBoxKeyValue5.Location = new System.Drawing.Point(302, 257);
            this.comboBoxKeyValue5.Name = "comboBoxKeyValue5";
            this.comboBoxKeyValue5.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyValue5.TabIndex = 25;
            this.comboBoxKeyValue5.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyValue5_Format);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(232, 258);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 24;
            this.label12.Text = "值5：";
            // 
            // comboBoxKeyID5
            // 
            this.comboBoxKeyID5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyID5.FormattingEnabled = true;
            this.comboBoxKeyID5.Location = new System.Drawing.Point(92, 256);
            this.comboBoxKeyID5.Name = "comboBoxKeyID5";
            this.comboBoxKeyID5.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyID5.TabIndex = 23;
            this.comboBoxKeyID5.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyID5_SelectedIndexChanged);
            this.comboBoxKeyID5.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyID5_Format);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(19, 259);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 12);
            this.label13.TabIndex = 22;
            this.label13.Text = "类型5：";
            // 
            // comboBoxKeyValue4
            // 
            this.comboBoxKeyValue4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyValue4.FormattingEnabled = true;
            this.comboBoxKeyValue4.Location = new System.Drawing.Point(302, 218);
            this.comboBoxKeyValue4.Name = "comboBoxKeyValue4";
            this.comboBoxKeyValue4.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyValue4.TabIndex = 21;
            this.comboBoxKeyValue4.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyValue4_Format);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(232, 222);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 12);
            this.label10.TabIndex = 20;
            this.label10.Text = "值4：";
            // 
            // comboBoxKeyID4
            // 
            this.comboBoxKeyID4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyID4.FormattingEnabled = true;
            this.comboBoxKeyID4.Location = new System.Drawing.Point(92, 218);
            this.comboBoxKeyID4.Name = "comboBoxKeyID4";
            this.comboBoxKeyID4.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyID4.TabIndex = 19;
            this.comboBoxKeyID4.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyID4_SelectedIndexChanged);
            this.comboBoxKeyID4.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyID4_Format);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 222);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 12);
            this.label11.TabIndex = 18;
            this.label11.Text = "类型4：";
            // 
            // comboBoxKeyValue3
            // 
            this.comboBoxKeyValue3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyValue3.FormattingEnabled = true;
            this.comboBoxKeyValue3.Location = new System.Drawing.Point(302, 180);
            this.comboBoxKeyValue3.Name = "comboBoxKeyValue3";
            this.comboBoxKeyValue3.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyValue3.TabIndex = 17;
            this.comboBoxKeyValue3.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyValue3_Format);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(232, 184);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "值3：";
            // 
            // comboBoxKeyID3
            // 
            this.comboBoxKeyID3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyID3.FormattingEnabled = true;
            this.comboBoxKeyID3.Location = new System.Drawing.Point(92, 180);
            this.comboBoxKeyID3.Name = "comboBoxKeyID3";
            this.comboBoxKeyID3.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyID3.TabIndex = 15;
            this.comboBoxKeyID3.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyID3_SelectedIndexChanged);
            this.comboBoxKeyID3.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyID3_Format);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 184);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "类型3：";
            // 
            // comboBoxKeyValue2
            // 
            this.comboBoxKeyValue2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyValue2.FormattingEnabled = true;
            this.comboBoxKeyValue2.Location = new System.Drawing.Point(302, 142);
            this.comboBoxKeyValue2.Name = "comboBoxKeyValue2";
            this.comboBoxKeyValue2.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyValue2.TabIndex = 13;
            this.comboBoxKeyValue2.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyValue2_Format);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(232, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "值2：";
            // 
            // comboBoxKeyID2
            // 
            this.comboBoxKeyID2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyID2.FormattingEnabled = true;
            this.comboBoxKeyID2.Location = new System.Drawing.Point(92, 142);
            this.comboBoxKeyID2.Name = "comboBoxKeyID2";
            this.comboBoxKeyID2.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyID2.TabIndex = 11;
            this.comboBoxKeyID2.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyID2_SelectedIndexChanged);
            this.comboBoxKeyID2.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyID2_Format);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 146);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "类型2：";
            // 
            // comboBoxKeyValue1
            // 
            this.comboBoxKeyValue1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyValue1.FormattingEnabled = true;
            this.comboBoxKeyValue1.Location = new System.Drawing.Point(302, 104);
            this.comboBoxKeyValue1.Name = "comboBoxKeyValue1";
            this.comboBoxKeyValue1.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyValue1.TabIndex = 9;
            this.comboBoxKeyValue1.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyValue1_Format);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(232, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "值1：";
            // 
            // comboBoxKeyID1
            // 
            this.comboBoxKeyID1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyID1.FormattingEnabled = true;
            this.comboBoxKeyID1.Location = new System.Drawing.Point(92, 104);
            this.comboBoxKeyID1.Name = "comboBoxKeyID1";
            this.comboBoxKeyID1.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyID1.TabIndex = 7;
            this.comboBoxKeyID1.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyID1_SelectedIndexChanged);
            this.comboBoxKeyID1.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxKeyID1_Format);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "类型1：";
            // 
            // comboBoxIndexOrder
            // 
            this.comboBoxIndexOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIndexOrder.FormattingEnabled = true;
            this.comboBoxIndexOrder.Location = new System.Drawing.Point(302, 67);
            this.comboBoxIndexOrder.Name = "comboBoxIndexOrder";
            this.comboBoxIndexOrder.Size = new System.Drawing.Size(121, 20);
            this.comboBoxIndexOrder.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(232, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "优先级：";
            // 
            // textBoxBaMapID
            // 
            this.textBoxBaMapID.Location = new System.Drawing.Point(92, 67);
            this.textBoxBaMapID.Name = "textBoxBaMapID";
            this.textBoxBaMapID.Size = new System.Drawing.Size(106, 21);
            this.textBoxBaMapID.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "资产账户号：";
            // 
            // comboBoxUserID
            // 
            this.comboBoxUserID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserID.FormattingEnabled = true;
            this.comboBoxUserID.Location = new System.Drawing.Point(92, 30);
            this.comboBoxUserID.Name = "comboBoxUserID";
            this.comboBoxUserID.Size = new System.Drawing.Size(271, 20);
            this.comboBoxUserID.TabIndex = 1;
            this.comboBoxUserID.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxUserID_Format);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名：";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(282, 314);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 22);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确认";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(383, 313);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 22);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // BAMapDetailDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(486, 345);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.Name = "BAMapDetailDialog";
            this.Text = "资产账户信息增加";
            this.Load += new System.EventHandler(this.BAMapDetailDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BAMapDetailDialog_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
