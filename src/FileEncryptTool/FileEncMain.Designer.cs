namespace FileEncryptTool
{
    partial class FileEncMain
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileEncMain));
            this.buttonGetFile = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonZip = new System.Windows.Forms.Button();
            this.richTextBoxAdmin = new System.Windows.Forms.RichTextBox();
            this.richTextBoxClient = new System.Windows.Forms.RichTextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonConfigZip = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonGetFile
            // 
            this.buttonGetFile.Location = new System.Drawing.Point(314, 428);
            this.buttonGetFile.Name = "buttonGetFile";
            this.buttonGetFile.Size = new System.Drawing.Size(112, 23);
            this.buttonGetFile.TabIndex = 0;
            this.buttonGetFile.Text = "3.生成加密文件";
            this.buttonGetFile.UseVisualStyleBackColor = true;
            this.buttonGetFile.Click += new System.EventHandler(this.buttonGetFile_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(12, 44);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(219, 330);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 399);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(717, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // buttonZip
            // 
            this.buttonZip.Location = new System.Drawing.Point(163, 428);
            this.buttonZip.Name = "buttonZip";
            this.buttonZip.Size = new System.Drawing.Size(112, 23);
            this.buttonZip.TabIndex = 4;
            this.buttonZip.Text = "2.生成ZIP文件";
            this.buttonZip.UseVisualStyleBackColor = true;
            this.buttonZip.Click += new System.EventHandler(this.buttonZip_Click);
            // 
            // richTextBoxAdmin
            // 
            this.richTextBoxAdmin.Location = new System.Drawing.Point(261, 44);
            this.richTextBoxAdmin.Name = "richTextBoxAdmin";
            this.richTextBoxAdmin.Size = new System.Drawing.Size(219, 330);
            this.richTextBoxAdmin.TabIndex = 2;
            this.richTextBoxAdmin.Text = "ga_sync.exe;\nga_sync.exe.config;\n";
            // 
            // richTextBoxClient
            // 
            this.richTextBoxClient.Location = new System.Drawing.Point(510, 44);
            this.richTextBoxClient.Name = "richTextBoxClient";
            this.richTextBoxClient.Size = new System.Drawing.Size(219, 330);
            this.richTextBoxClient.TabIndex = 2;
            this.richTextBoxClient.Text = "";
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(12, 428);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(112, 23);
            this.buttonClear.TabIndex = 4;
            this.buttonClear.Text = "1.清空";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "公共的";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(258, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Admin";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(520, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Client";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(616, 428);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(112, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonConfigZip
            // 
            this.buttonConfigZip.Location = new System.Drawing.Point(465, 428);
            this.buttonConfigZip.Name = "buttonConfigZip";
            this.buttonConfigZip.Size = new System.Drawing.Size(112, 23);
            this.buttonConfigZip.TabIndex = 1;
            this.buttonConfigZip.Text = "4.配置文件打包";
            this.buttonConfigZip.UseVisualStyleBackColor = true;
            this.buttonConfigZip.Click += new System.EventHandler(this.buttonConfigZip_Click);
            // 
            // FileEncMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 468);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonZip);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.richTextBoxClient);
            this.Controls.Add(this.richTextBoxAdmin);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonConfigZip);
            this.Controls.Add(this.buttonGetFile);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileEncMain";
            this.Text = "生成加密文件";
            this.Load += new System.EventHandler(this.FileEncMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button buttonGetFile;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buttonZip;
        private System.Windows.Forms.RichTextBox richTextBoxAdmin;
        private System.Windows.Forms.RichTextBox richTextBoxClient;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonConfigZip;
    }
}
