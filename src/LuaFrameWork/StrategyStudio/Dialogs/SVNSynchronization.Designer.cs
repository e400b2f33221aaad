namespace StrategyStudio.Dialogs
{
    partial class SVNSynchronization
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SVNSynchronization));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SVNServerName = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLocal = new System.Windows.Forms.TabPage();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlEnvironmentLocal = new System.Windows.Forms.Panel();
            this.chbAllLocal = new System.Windows.Forms.CheckBox();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.rtbInfo = new System.Windows.Forms.RichTextBox();
            this.tabServer = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlEnvironmentServer = new System.Windows.Forms.Panel();
            this.chkAllServer = new System.Windows.Forms.CheckBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSyn = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.RichTextBox();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabLocal.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.gbInfo.SuspendLayout();
            this.tabServer.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SVNServerName);
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Controls.Add(this.pnlBottom);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(852, 571);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " ";
            // 
            // SVNServerName
            // 
            this.SVNServerName.AutoSize = true;
            this.SVNServerName.Location = new System.Drawing.Point(751, 14);
            this.SVNServerName.Name = "SVNServerName";
            this.SVNServerName.Size = new System.Drawing.Size(65, 12);
            this.SVNServerName.TabIndex = 6;
            this.SVNServerName.Text = "未知服务器";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabLocal);
            this.tabControl1.Controls.Add(this.tabServer);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 17);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(846, 476);
            this.tabControl1.TabIndex = 7;
            // 
            // tabLocal
            // 
            this.tabLocal.Controls.Add(this.gbMain);
            this.tabLocal.Controls.Add(this.gbInfo);
            this.tabLocal.Location = new System.Drawing.Point(4, 22);
            this.tabLocal.Name = "tabLocal";
            this.tabLocal.Padding = new System.Windows.Forms.Padding(3);
            this.tabLocal.Size = new System.Drawing.Size(838, 450);
            this.tabLocal.TabIndex = 0;
            this.tabLocal.Text = "本地策略";
            this.tabLocal.UseVisualStyleBackColor = true;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlEnvironmentLocal);
            this.gbMain.Controls.Add(this.chbAllLocal);
            this.gbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMain.Location = new System.Drawing.Point(3, 3);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(832, 363);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            this.gbMain.Text = " 提交源码 ";
            // 
            // pnlEnvironmentLocal
            // 
            this.pnlEnvironmentLocal.AutoScroll = true;
            this.pnlEnvironmentLocal.BackColor = System.Drawing.Color.White;
            this.pnlEnvironmentLocal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEnvironmentLocal.Location = new System.Drawing.Point(3, 17);
            this.pnlEnvironmentLocal.Name = "pnlEnvironmentLocal";
            this.pnlEnvironmentLocal.Size = new System.Drawing.Size(826, 327);
            this.pnlEnvironmentLocal.TabIndex = 1;
            // 
            // chbAllLocal
            // 
            this.chbAllLocal.AutoSize = true;
            this.chbAllLocal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chbAllLocal.Location = new System.Drawing.Point(3, 344);
            this.chbAllLocal.Name = "chbAllLocal";
            this.chbAllLocal.Size = new System.Drawing.Size(826, 16);
            this.chbAllLocal.TabIndex = 2;
            this.chbAllLocal.Text = "全选";
            this.chbAllLocal.UseVisualStyleBackColor = true;
            this.chbAllLocal.CheckedChanged += new System.EventHandler(this.chbAll_CheckedChanged);
            // 
            // gbInfo
            // 
            this.gbInfo.Controls.Add(this.rtbInfo);
            this.gbInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbInfo.Location = new System.Drawing.Point(3, 366);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(832, 81);
            this.gbInfo.TabIndex = 3;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = " 信息说明 ";
            // 
            // rtbInfo
            // 
            this.rtbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbInfo.Location = new System.Drawing.Point(3, 17);
            this.rtbInfo.Name = "rtbInfo";
            this.rtbInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbInfo.Size = new System.Drawing.Size(826, 61);
            this.rtbInfo.TabIndex = 0;
            // 
            // tabServer
            // 
            this.tabServer.Controls.Add(this.groupBox2);
            this.tabServer.Location = new System.Drawing.Point(4, 22);
            this.tabServer.Name = "tabServer";
            this.tabServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabServer.Size = new System.Drawing.Size(838, 439);
            this.tabServer.TabIndex = 1;
            this.tabServer.Text = "服务器策略";
            this.tabServer.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlEnvironmentServer);
            this.groupBox2.Controls.Add(this.chkAllServer);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(832, 433);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " 下载源码 ";
            // 
            // pnlEnvironmentServer
            // 
            this.pnlEnvironmentServer.AutoScroll = true;
            this.pnlEnvironmentServer.BackColor = System.Drawing.Color.White;
            this.pnlEnvironmentServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEnvironmentServer.Location = new System.Drawing.Point(3, 17);
            this.pnlEnvironmentServer.Name = "pnlEnvironmentServer";
            this.pnlEnvironmentServer.Size = new System.Drawing.Size(826, 397);
            this.pnlEnvironmentServer.TabIndex = 1;
            // 
            // chkAllServer
            // 
            this.chkAllServer.AutoSize = true;
            this.chkAllServer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkAllServer.Location = new System.Drawing.Point(3, 414);
            this.chkAllServer.Name = "chkAllServer";
            this.chkAllServer.Size = new System.Drawing.Size(826, 16);
            this.chkAllServer.TabIndex = 2;
            this.chkAllServer.Text = "全选";
            this.chkAllServer.UseVisualStyleBackColor = true;
            this.chkAllServer.CheckedChanged += new System.EventHandler(this.chkAllServer_CheckedChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlTop);
            this.pnlBottom.Controls.Add(this.lblInfo);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(3, 493);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(846, 75);
            this.pnlBottom.TabIndex = 4;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Controls.Add(this.btnSyn);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 40);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(846, 38);
            this.pnlTop.TabIndex = 5;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(652, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSyn
            // 
            this.btnSyn.Location = new System.Drawing.Point(562, 6);
            this.btnSyn.Name = "btnSyn";
            this.btnSyn.Size = new System.Drawing.Size(64, 23);
            this.btnSyn.TabIndex = 5;
            this.btnSyn.Text = "同步";
            this.btnSyn.UseVisualStyleBackColor = true;
            this.btnSyn.Click += new System.EventHandler(this.btnSyn_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.ReadOnly = true;
            this.lblInfo.Size = new System.Drawing.Size(846, 40);
            this.lblInfo.TabIndex = 0;
            // 
            // SVNSynchronization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 571);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SVNSynchronization";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "同步源码";
            this.Load += new System.EventHandler(this.SVNSynchronization_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SVNSynchronization_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabLocal.ResumeLayout(false);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.gbInfo.ResumeLayout(false);
            this.tabServer.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlEnvironmentLocal;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.CheckBox chbAllLocal;
        private System.Windows.Forms.Button btnSyn;
        private System.Windows.Forms.GroupBox gbInfo;
        private System.Windows.Forms.RichTextBox rtbInfo;
        private System.Windows.Forms.RichTextBox lblInfo;
        private System.Windows.Forms.Label SVNServerName;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLocal;
        private System.Windows.Forms.TabPage tabServer;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel pnlEnvironmentServer;
        private System.Windows.Forms.CheckBox chkAllServer;
    }
}
