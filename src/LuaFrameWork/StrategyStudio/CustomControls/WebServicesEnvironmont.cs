/*
 * Shows every environment from BLL.EnvironmentManager as a check box in a scrolling panel and
 * keeps at most one of them checked, tracking the checked box's system ID. The constructor only
 * stores the setting type. The panel is built on Load, outside the designer, by InitControl.
 * InitControl then reads a registry value named after the setting type and pre-checks the box
 * whose Tag matches it. After that, chk_Click keeps the single-check rule and rewrites
 * dtsSystemID, which DTSSystemID and DrEnvrionment both read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DesignView.Util;
using StrategyStudio.Common;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.CustomControls
{
    public class WebServicesEnvironmont : UserControl
    {
        #region 变量

        /// <summary>
        /// Fixed at construction; InitControl uses it only to choose which registry value name to
        /// read.
        /// </summary>
        private WebServericesSettingType serviceSettingType;
        /// <summary>
        /// ID of the chosen environment. It is empty when no box is checked, is first set from the
        /// registry in InitControl and is overwritten by each chk_Click.
        /// </summary>
        private string dtsSystemID = string.Empty;
        private string infoMessage;
        /// <summary>
        /// Created with the control but added to Controls only in InitControl, so it stays off the
        /// control until Load runs outside the designer.
        /// </summary>
        Panel pnlEnvrionment = new Panel();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblInfo;
        #endregion

        #region 公开属性

        /// <summary>
        /// 设置信息类型
        /// </summary>
        public WebServericesSettingType ServiceSettingType
        {
            get
            {
                return serviceSettingType;
            }
        }

        /// <summary>
        /// DTS 系统选项
        /// </summary>
        public string DTSSystemID
        {
            get
            {
                return dtsSystemID;
            }
        }

        /// <summary>
        /// DTS系统的环境信息
        /// </summary>
        public DTSEnvironmentInfo DrEnvrionment
        {
            get
            {
                // Looked up again on every read from the current dtsSystemID; the result is not
                // cached.
                return BLL.EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            }
        }

        /// <summary>
        /// 显示在控件上的信息
        /// </summary>
        public string InfoMessage
        {
            get
            {
                return infoMessage;
            }
            set
            {
                // The chained assignment keeps the stored message and the label text identical.
                infoMessage = lblInfo.Text = value;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="settingType"></param>
        public WebServicesEnvironmont(WebServericesSettingType settingType)
        {
            InitializeComponent();
            // Clears the designer's label text so nothing shows until InfoMessage is set.
            this.lblInfo.Text = string.Empty;
            serviceSettingType = settingType;
        }
        #endregion

        #region 私有成员
        /// <summary>
        /// 设置界面显示
        /// </summary>
        private void InitControl()
        {
            this.pnlEnvrionment.Left = 20;
            // Load has already moved the label to Top 20, and its designer height is 23, so Bottom
            // is 43 and the panel starts at 63.
            this.pnlEnvrionment.Top = this.lblInfo.Bottom + 20;
            this.pnlEnvrionment.AutoScroll = true;
            // Leaves a 20 px margin on each side; at the designer size of 237 x 210 this gives a
            // panel of 197 x 147.
            this.pnlEnvrionment.Width = this.Width - 2 * pnlEnvrionment.Left;
            this.pnlEnvrionment.Height = this.Height - pnlEnvrionment.Top;

            this.Controls.Add(this.pnlEnvrionment);
            // With no environments it returns before the registry read, so dtsSystemID stays
            // empty.
            if (BLL.EnvironmentManager.Count == 0)
            {
                return;
            }
            foreach (DTSEnvironmentInfo dr in BLL.EnvironmentManager.EnvironmentList)
            {
                CheckBox chk = new CheckBox();
                // The Tag holds the system ID that both the registry match below and chk_Click
                // read back.
                chk.Tag = dr.DTSSystemID;
                chk.Click += new EventHandler(chk_Click);
                chk.ForeColor = Color.White;
                chk.AutoSize = true;
                chk.Text = dr.DTSHostName;
                chk.Location = CommonFunction.GetControlLocation(pnlEnvrionment, chk, 10, 20);
                this.pnlEnvrionment.Controls.Add(chk);
            }
            // Each registry value name matches the enum member's name; any other setting type
            // leaves dtsSystemID unchanged.
            switch (serviceSettingType)
            {
                case WebServicesEnvironmont.WebServericesSettingType.SVNWebService:
                    dtsSystemID = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService");
                    break;
                case WebServicesEnvironmont.WebServericesSettingType.LocalDefaultService:
                    dtsSystemID = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "LocalDefaultService");
                    break;
                default:
                    break;
            }
            // Checks the first box whose Tag equals the stored ID. Setting Checked from code
            // raises no Click, so dtsSystemID keeps the registry value.
            foreach (Control ctrl in pnlEnvrionment.Controls)
            {
                CheckBox chk = ctrl as CheckBox;
                if (chk != null && chk.Tag != null && chk.Tag.ToString() == dtsSystemID)
                {
                    chk.Checked = true;
                    break;
                }
            }
        }
        #endregion

        #region 事件

        /// <summary>
        /// Makes the boxes act like radio buttons that can also all be cleared. By the time Click
        /// fires, AutoCheck has already toggled the clicked box. Its new state then decides between
        /// its Tag and an empty ID.
        /// </summary>
        private void chk_Click(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (chk == null) { return; }
            foreach (Control ctrl in pnlEnvrionment.Controls)
            {
                CheckBox ckb = ctrl as CheckBox;
                if (object.ReferenceEquals(chk, ckb))
                {
                    if (ckb.Checked)
                    {
                        if (chk.Tag != null)
                        {
                            dtsSystemID = chk.Tag.ToString();
                        }
                        else
                        {
                            dtsSystemID = string.Empty;
                        }
                    }
                    else { dtsSystemID = string.Empty; }
                }
                else
                {
                    // Unchecks every other box; this raises no Click on them, so the handler does
                    // not run again.
                    ckb.Checked = false;
                }
            }
        }

        /// <summary>
        /// The DesignMode check keeps the designer from querying environments and the registry, and
        /// so from building the panel.
        /// </summary>
        private void WebServicesEnvironmont_Load(object sender, EventArgs e)
        {
            this.lblInfo.Top = 20;
            this.lblInfo.Left = 50;
            // Subtracts the control's own Left within its parent from its width.
            this.lblInfo.Width = this.Width - this.Left;
            if (this.DesignMode)
            {
                return;
            }
            InitControl();
        }
        #endregion

        #region 枚举变量
        /// <summary>
        /// The member names are also the registry value names read in InitControl.
        /// </summary>
        public enum WebServericesSettingType
        {
            /// <summary>
            /// 辅助引导
            /// </summary>
            SVNWebService,
            /// <summary>
            /// 本地默认
            /// </summary>
            LocalDefaultService
        }
        #endregion

        #region 设计器生成的代码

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
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("宋体", 11F);
            this.lblInfo.Location = new System.Drawing.Point(3, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(100, 23);
            this.lblInfo.TabIndex = 0;
            // 
            // WebServicesEnvironmont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(this.lblInfo);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "WebServicesEnvironmont";
            this.Size = new System.Drawing.Size(237, 210);
            this.Load += new System.EventHandler(this.WebServicesEnvironmont_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
