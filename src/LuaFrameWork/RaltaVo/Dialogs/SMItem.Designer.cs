namespace RaltaVo.Dialogs
{
    partial class SMItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMItem));
            this.radioButton = new System.Windows.Forms.RadioButton();
            this.richTextBoxDescription = new System.Windows.Forms.RichTextBox();
            this.pictureBoxPic = new System.Windows.Forms.PictureBox();
            this.panelBack = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelL2 = new System.Windows.Forms.Panel();
            this.panelL1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPic)).BeginInit();
            this.panelBack.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelL2.SuspendLayout();
            this.panelL1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton
            // 
            this.radioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton.AutoSize = true;
            this.radioButton.Location = new System.Drawing.Point(5, 36);
            this.radioButton.Name = "radioButton";
            this.radioButton.Size = new System.Drawing.Size(14, 13);
            this.radioButton.TabIndex = 0;
            this.radioButton.TabStop = true;
            this.radioButton.UseVisualStyleBackColor = true;
            this.radioButton.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // richTextBoxDescription
            // 
            this.richTextBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxDescription.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxDescription.Name = "richTextBoxDescription";
            this.richTextBoxDescription.Size = new System.Drawing.Size(304, 82);
            this.richTextBoxDescription.TabIndex = 0;
            this.richTextBoxDescription.Text = "";
            // 
            // pictureBoxPic
            // 
            this.pictureBoxPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxPic.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPic.Image")));
            this.pictureBoxPic.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxPic.Name = "pictureBoxPic";
            this.pictureBoxPic.Size = new System.Drawing.Size(139, 82);
            this.pictureBoxPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPic.TabIndex = 0;
            this.pictureBoxPic.TabStop = false;
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panel2);
            this.panelBack.Controls.Add(this.panelL1);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.panelBack.Size = new System.Drawing.Size(502, 100);
            this.panelBack.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panelL2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(39, 9);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(453, 82);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.richTextBoxDescription);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(149, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(304, 82);
            this.panel3.TabIndex = 2;
            // 
            // panelL2
            // 
            this.panelL2.Controls.Add(this.pictureBoxPic);
            this.panelL2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL2.Location = new System.Drawing.Point(0, 0);
            this.panelL2.Name = "panelL2";
            this.panelL2.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.panelL2.Size = new System.Drawing.Size(149, 82);
            this.panelL2.TabIndex = 1;
            // 
            // panelL1
            // 
            this.panelL1.Controls.Add(this.radioButton);
            this.panelL1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL1.Location = new System.Drawing.Point(10, 9);
            this.panelL1.Name = "panelL1";
            this.panelL1.Size = new System.Drawing.Size(29, 82);
            this.panelL1.TabIndex = 1;
            // 
            // SMItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBack);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Name = "SMItem";
            this.Size = new System.Drawing.Size(502, 100);
            this.Load += new System.EventHandler(this.SMItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPic)).EndInit();
            this.panelBack.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelL2.ResumeLayout(false);
            this.panelL1.ResumeLayout(false);
            this.panelL1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RadioButton radioButton;
        private System.Windows.Forms.PictureBox pictureBoxPic;
        private System.Windows.Forms.RichTextBox richTextBoxDescription;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelL1;
        private System.Windows.Forms.Panel panelL2;
        private System.Windows.Forms.Panel panel3;
    }
}
