/*
 * Lets a logged-in user pick one server environment and exposes its system ID to the caller. On
 * load it adds one checkbox per entry in EnvironmentManager.EnvironmentList to the panel, keeping
 * each DTSSystemID in the checkbox Tag. The checked-change handler keeps at most one box checked.
 * OK copies the checked box's Tag into SVNConfigDTSSystemID, sets DialogResult to OK and closes,
 * so callers should read the ID only after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.Common;
using StrategyStudio.BLL;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Dialogs
{
    public class SVNConfig : Form
    {
        private IContainer components = null;
        private GroupBox gbMain;
        private Button btnOk;
        private Panel pnlEnvrionment;
        private Label lblInfo;
        private Button btnCancle;

        /// <summary>
        /// 获得设置的服务器的ID
        /// </summary>
        public string SVNConfigDTSSystemID
        {
            get { return this.svnConfigDTSSystemID; }
        }
        /// <summary>
        /// Stays empty unless OK succeeds, so a cancelled dialog yields an empty ID.
        /// </summary>
        private string svnConfigDTSSystemID = string.Empty;

        /// INTERACTORS
        public string Description
        {
            // Write-only, and it replaces the default label text set in InitializeComponent.
            set { this.lblInfo.Text = value; }
        }

        /// CONSTRUCTORS
        public SVNConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SVNConfig_Load(object sender, EventArgs e)
        {
            //判断是否已登录
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没有登录，请先登录然后再从SVN服务器下载代码！", "未登录", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                // Returning here leaves the panel empty, so OK can only show the "choose a server"
                // prompt.
                return;
            }
            //已登录

            //加载环境
            foreach (DTSEnvironmentInfo item in EnvironmentManager.EnvironmentList)
            {
                CheckBox chk = new CheckBox();
                chk.AutoSize = true;
                chk.Text = item.DTSHostName;
                // btnOk_Click reads this Tag back as the chosen ID.
                chk.Tag = item.DTSSystemID;
                chk.Location = CommonFunction.GetControlLocation(this.pnlEnvrionment, chk, 10, 10);
                chk.CheckedChanged += new EventHandler(chk_CheckedChanged);
                this.pnlEnvrionment.Controls.Add(chk);
            }
        }

        /// <summary>
        /// 单选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            //选择，其余不选
            if (chk.Checked)
            {
                // The cast holds because this handler's checkboxes are the only controls added to
                // the panel. Unchecking the others re-enters this handler with Checked false, so
                // nothing cascades.
                foreach (CheckBox chkOther in pnlEnvrionment.Controls)
                {
                    if (chkOther == chk) continue;
                    chkOther.Checked = false;
                }
            }
        }

        /// <summary>
        /// 点击确定设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            CheckBox chk = GetSelectedEnvironment();
            if (chk != null)
            {
                this.svnConfigDTSSystemID = chk.Tag.ToString();
                this.DialogResult = DialogResult.OK;
                // Reuses the cancel handler only to close. DialogResult stays OK because it was
                // set first.
                this.btnCancle_Click(null, null);
            }
            else
            {
                MessageBox.Show("请选择您要同步的SVN服务器。", "");
            }
        }

        /// <summary>
        /// 获得选择的CheckBox
        /// </summary>
        /// <returns></returns>
        private CheckBox GetSelectedEnvironment()
        {
            // Returns the first checked box. The single-select handler ensures there is at most
            // one.
            foreach (CheckBox chk in this.pnlEnvrionment.Controls)
            {
                if (chk.Checked)
                    return chk;
            }
            return null;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // No DialogResult is set here, so a ShowDialog caller gets Cancel.
            this.Close();
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SVNConfig));
            this.gbMain = new GroupBox();
            this.btnCancle = new Button();
            this.btnOk = new Button();
            this.pnlEnvrionment = new Panel();
            this.lblInfo = new Label();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlEnvrionment);
            this.gbMain.Controls.Add(this.lblInfo);
            this.gbMain.Location = new Point(16, 12);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(402, 295);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            this.gbMain.Text = "设置代码同步";
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new Point(349, 314);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(69, 23);
            this.btnCancle.TabIndex = 3;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(253, 314);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(69, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // pnlEnvrionment
            // 
            this.pnlEnvrionment.AutoScroll = true;
            this.pnlEnvrionment.BackColor = Color.White;
            this.pnlEnvrionment.Location = new Point(12, 51);
            this.pnlEnvrionment.Name = "pnlEnvrionment";
            this.pnlEnvrionment.Size = new Size(369, 231);
            this.pnlEnvrionment.TabIndex = 1;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(10, 27);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(191, 12);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "设定DTS服务器与本机策略代码同步";
            // 
            // SVNConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(429, 345);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SVNConfig";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置代码同步";
            this.Load += new EventHandler(this.SVNConfig_Load);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
