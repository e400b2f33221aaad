using System.Windows.Forms;

namespace StrategyStudio.MainForms
{
    partial class FrmPingCommand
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (this.LogServerThread != null && this.LogServerThread.IsAlive)
                {
                    this.LogServerThread.Abort();
                }
                this.LogServerThread = null;
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPingCommand));
            this.picLogon = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.loadingCircle = new StrategyStudio.CustomControls.LoadingCircle();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbbServices = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLogon)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogon
            // 
            this.picLogon.Dock = System.Windows.Forms.DockStyle.Top;
            this.picLogon.Image = global::StrategyStudio.Properties.Resources.DTSClient_Client_Login_DZH;
            this.picLogon.Location = new System.Drawing.Point(0, 0);
            this.picLogon.Name = "picLogon";
            this.picLogon.Size = new System.Drawing.Size(367, 108);
            this.picLogon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogon.TabIndex = 0;
            this.picLogon.TabStop = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.loadingCircle);
            this.pnlMain.Controls.Add(this.btnConfig);
            this.pnlMain.Controls.Add(this.btnCancle);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.groupBox1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 108);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(367, 119);
            this.pnlMain.TabIndex = 2;
            // 
            // loadingCircle
            // 
            this.loadingCircle._StylePreset = StrategyStudio.CustomControls.LoadingCircle.StylePresets.IE7;
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.MediumTurquoise;
            this.loadingCircle.InnerCircleRadius = 6;
            this.loadingCircle.Location = new System.Drawing.Point(104, 87);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 24;
            this.loadingCircle.OuterCircleRadius = 9;
            this.loadingCircle.RotationSpeed = 20;
            this.loadingCircle.Size = new System.Drawing.Size(23, 23);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.TabIndex = 16;
            this.loadingCircle.Text = "loadingCircle";
            this.loadingCircle.Visible = false;
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(134, 87);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(66, 23);
            this.btnConfig.TabIndex = 4;
            this.btnConfig.Text = "通讯设置";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(284, 87);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(66, 23);
            this.btnCancle.TabIndex = 6;
            this.btnCancle.Text = "取消(&C)";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(211, 87);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbbServices);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(367, 77);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // cbbServices
            // 
            this.cbbServices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbServices.FormattingEnabled = true;
            this.cbbServices.Location = new System.Drawing.Point(94, 21);
            this.cbbServices.Name = "cbbServices";
            this.cbbServices.Size = new System.Drawing.Size(240, 20);
            this.cbbServices.TabIndex = 1;
            this.cbbServices.SelectedIndexChanged += new System.EventHandler(this.cbbServices_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "服务器地址：";
            // 
            // FrmPingCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 227);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.picLogon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPingCommand";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPingCommand_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picLogon)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picLogon;

        CustomControls.EditBalloon m_eb = new CustomControls.EditBalloon();

        Panel pnlMain;
        GroupBox groupBox1;
        Label label1;
        Button btnCancle;
        private Button btnOK;
        private Button btnConfig;
        private ComboBox cbbServices;

        private CustomControls.LoadingCircle loadingCircle;
        VELRITOR.Common.DTSEnvironmentInfo environment;
    }
}
