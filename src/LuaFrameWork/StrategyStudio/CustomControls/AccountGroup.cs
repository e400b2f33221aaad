/*
 * A WinForms control that stacks EnvironmentAccount child controls under a collapsible header and
 * keeps its own Height in step with them. AddEnvironmentAccount builds each child, docks it, wires
 * its collapse, binding, selection, login and certification events, and adds it to both pnlMain
 * and the backing list. The group raises the child's selection, login and certification events
 * again to its own subscribers. The global login, capital-account login and close handlers find
 * the child whose CompanyCode matches and switch its style. Height changes by a delta on each add,
 * collapse, expand and binding completion, so those deltas must match the children's real sizes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.Common;
using log4net;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.CustomControls
{
    public class AccountGroup : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public event EnvironmentSelectedEventHandler SelectedEnvironmentChanged;
        public event EnvironmentEventHandler LoginEnvironment;
        public event EnvironmentEventHandler CertificateInvestors;
        public event EventHandler AddEnvironment;
        /// <summary>
        /// Used by UpdateSize to queue itself onto the UI thread through BeginInvoke.
        /// </summary>
        private delegate void UpdateSizeDelegate(Size size);
        public delegate void EnvironmentEventHandler(object sender, EnvironmentEventArgs e);
        public delegate void EnvironmentSelectedEventHandler(object sender, EnvironmentAccount.SolutionEventArgs e);

        /// <summary>
        /// Lookups by DTSSystemID and CompanyCode go through this list, while
        /// IsAllEnvironmentAccountCollapsed walks pnlMain.Controls, so both must receive the same
        /// children.
        /// </summary>
        List<EnvironmentAccount> EnvironmentAccountList = new List<EnvironmentAccount>();

        /// <summary>
        /// Returns the live list itself. Adding to it directly skips the event wiring, the
        /// duplicate check and the height growth done by AddEnvironmentAccount.
        /// </summary>
        public List<EnvironmentAccount> EnvironmentAccounts
        {
            get { return EnvironmentAccountList; }
        }

        /// <summary>
        /// Passed to each EnvironmentAccount when it is created, so changing GroupType later does
        /// not alter children already added.
        /// </summary>
        private EnvironmentGroupType groupType;

        public EnvironmentGroupType GroupType
        {
            get { return groupType; }
            set { groupType = value; }
        }

        public AccountGroup()
            : this(string.Empty, EnvironmentGroupType.None)
        {

        }

        /// <summary>
        /// Height starts at the header height, so an empty group shows only the 26-pixel header
        /// until accounts are added. The three global events are static, so they keep this control
        /// reachable until Dispose removes the handlers.
        /// </summary>
        public AccountGroup(string accountName, EnvironmentGroupType groupType)
        {
            InitializeComponent();

            // The add-environment icon is shown only for the BRIVIFEN login type.
            if (GlobalVariables.LogInType != LogType.BRIVIFEN)
            {
                this.picAdd.Visible = false;
            }
            this.lblAccountName.Text = accountName;
            this.groupType = groupType;
            this.Height = this.pnlTop.Height;

            GlobalEventManager.VELRITORLoginSuccess += new GlobalEventManager.VELRITORLoginHandler(GlobalEventManager_VELRITORLoginSuccess);
            GlobalEventManager.CapitalAccountLoginSuccessed += new GlobalEventManager.CapitalAccountLoginSuccessHandler(GlobalEventManager_CapitalAccountLoginSuccessed);
            GlobalEventManager.VELRITORClosed += new GlobalEventManager.VELRITORHandler(GlobalEventManager_VELRITORClosed);
        }

        /// <summary>
        /// 在退出DTSSM状态下，更改window样式为未登录状态
        /// </summary>
        /// <param name="e"></param>
        private void GlobalEventManager_VELRITORClosed(VELRITOREventArgs e)
        {
            // Only the first account with a matching CompanyCode is switched; the break leaves any
            // later match unchanged.
            foreach (EnvironmentAccount ea in this.EnvironmentAccountList)
            {
                if (ea.EnvrionmentInfo.CompanyCode == e.CompanyCode)
                {
                    ea.SetUnLoginStyle();
                    break;
                }
            }
        }
        /// <summary>
        /// When IsLoggedIn is false, style and selection are left as they are, but the matching
        /// account still receives the account list and the refresh flag.
        /// </summary>
        void GlobalEventManager_CapitalAccountLoginSuccessed(CapitalAccountEventArgs e)
        {
            foreach (EnvironmentAccount ea in this.EnvironmentAccountList)
            {
                if (ea.EnvrionmentInfo.CompanyCode == e.CompanyCode)
                {
                    // 切换到登陆样式
                    if (e.IsLoggedIn)
                    {
                        ea.SetLoginStyle();
                        ea.SelectEnvironment();
                    }

                    ea.CapitalAccountLogged(e.AccountList, e.IsRefreshData);

                    break;
                }
            }
        }

        void GlobalEventManager_VELRITORLoginSuccess(VELRITORLoginEventArgs e)
        {
            foreach (EnvironmentAccount ea in this.EnvironmentAccountList)
            {
                if (ea.EnvrionmentInfo.CompanyCode == e.CompanyCode)
                {
                    // 切换到登陆样式
                    ea.SetLoginStyle();
                    ea.SelectEnvironment();
                    break;
                }
            }
        }

        /// <summary>
        /// 添加新的环境账号
        /// </summary>
        /// <param name="envionment">环境信息</param>
        /// <param name="isLoginState">登录状态，true已登陆，false未登陆</param>
        public void AddEnvironmentAccount(DTSEnvironmentInfo envionment, bool isLoginState)
        {
            AddEnvironmentAccount(envionment, isLoginState, false);
        }

        /// <summary>
        /// 添加新的环境账号
        /// </summary>
        /// <param name="envionment">环境信息</param>
        /// <param name="isLoginState">登录状态，true已登陆，false未登陆</param>
        /// <param name="isSelected">是否选中状态</param>
        public void AddEnvironmentAccount(DTSEnvironmentInfo envionment, bool isLoginState, bool isSelected)
        {
            // Duplicates are found by DTSSystemID. A repeated ID returns at once, without applying
            // isLoginState or isSelected to the account that already exists.
            foreach (EnvironmentAccount ea in this.EnvironmentAccountList)
            {
                if (ea.EnvrionmentInfo.DTSSystemID == envionment.DTSSystemID)
                {
                    return;
                }
            }
            EnvironmentAccount environmentAccount = new EnvironmentAccount(envionment, this.groupType);
            environmentAccount.Dock = DockStyle.Top;
            environmentAccount.BringToFront();
            environmentAccount.OnCollapseChanged += new EnvironmentAccount.CollapseChangedEventHandler(ea_OnCollapseChanged);
            environmentAccount.OnBindingCapitalAccountCompleted += new EnvironmentAccount.BindingCapitalAccountCompleteHandler(ea_OnBindingCapitalAccountCompleted);
            environmentAccount.Selected += new EnvironmentAccount.EnvironmentSelectedEventHandler(ea_Selected);
            environmentAccount.LoginEnvironment += new EnvironmentAccount.EnvironmentEventHandler(ea_LoginEnvironment);
            environmentAccount.CertificateInvestors += new EnvironmentAccount.EnvironmentEventHandler(ea_CertificateInvestors);
            if (isLoginState)
            {
                environmentAccount.SetLoginStyle();
            }
            // A selected account also gets the login style, so passing true for both flags applies
            // SetLoginStyle twice.
            if (isSelected) // 顶掉之前的交易账户中已登录的选中账户，半截代码，两个交易账户也不会同时登录
            {
                environmentAccount.SetLoginStyle();
                environmentAccount.SelectEnvironment();
            }

            this.pnlMain.Controls

            .Add(environmentAccount);
            this.EnvironmentAccountList.Add(environmentAccount);
            // Only the title height is added here. The body height arrives later through
            // OnBindingCapitalAccountCompleted and UpdateSize, or through OnCollapseChanged on
            // expand.
            this.Height += environmentAccount.titleRegionHeight;
            this.pnlMain.Update();
        }

        /// <summary>
        /// 选择环境
        /// </summary>
        /// <param name="dtsSystemID"></param>
        public void SelectEnvironment(string dtsSystemID)
        {
            // An unknown ID changes nothing. A match gets the login style as well as the
            // selection.
            foreach (EnvironmentAccount ea in this.EnvironmentAccountList)
            {
                if (ea.EnvrionmentInfo.DTSSystemID == dtsSystemID)
                {
                    ea.SetLoginStyle();
                    ea.SelectEnvironment();
                    break;
                }
            }
        }

        /// <summary>
        /// Only ClearSelection is called; the login style of each child is not changed.
        /// </summary>
        public void ClearSelectedEnvironment()
        {
            foreach (EnvironmentAccount ea in this.EnvironmentAccountList)
            {
                ea.ClearSelection();
            }
        }

        /// <summary>
        /// 切换到未登陆样式
        /// </summary>
        /// <param name="dtsSystemID"></param>
        public void ClearSelectEnvironment(string dtsSystemID)
        {
            // Only ClearSelection runs on the first matching account, so its login style is not
            // reset here despite the summary.
            foreach (EnvironmentAccount ea in this.EnvironmentAccountList)
            {
                if (ea.EnvrionmentInfo.DTSSystemID == dtsSystemID)
                {
                    ea.ClearSelection();
                    break;
                }
            }
        }

        /// <summary>
        /// These forwarders pass the child's sender through unchanged, so subscribers of the group
        /// receive the EnvironmentAccount that raised the event, not this group.
        /// </summary>
        void ea_CertificateInvestors(object sender, EnvironmentEventArgs e)
        {
            this.OnCertificateInvestor(sender, e);
        }

        void ea_LoginEnvironment(object sender, EnvironmentEventArgs e)
        {
            this.OnLoginEnvironment(sender, e);
        }

        void ea_Selected(object sender, EnvironmentAccount.SolutionEventArgs e)
        {
            this.OnSelectedEnvironmentChanged(sender, e);
        }

        void ea_OnBindingCapitalAccountCompleted(object sender, EnvironmentAccount.BindingCapitalAccountComplementEventArgs e)
        {
            this.UpdateSize(e.ControlSize);
        }

        /// <summary>
        /// Can be called from a worker thread. The call is queued with BeginInvoke and the disposed
        /// check runs again when it executes. Example: a child reporting ControlSize height 120
        /// grows the group from 50 to 170.
        /// </summary>
        private void UpdateSize(Size size)
        {
            // BeginInvoke on a disposed control throws, so the delta is dropped once disposal has
            // begun.
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateSizeDelegate(UpdateSize), new object[] { size });
                return;
            }

            this.Height += size.Height;
        }

        /// <summary>
        /// Example of the recomputed height: 3 children, TitleHeight 24 and a 26-pixel header give
        /// (24 + 2) * 3 + 26 = 104, which replaces the deltas added so far. The other collapse path
        /// subtracts BodyHeight, and expanding adds it back.
        /// </summary>
        void ea_OnCollapseChanged(object sender, EnvironmentAccount.CollapseEventArg e)
        {
            if (e.IsCollpased)
            {
                if (this.IsAllEnvironmentAccountCollapsed(!e.IsCollpased))
                {
                    this.Height = (e.TitleHeight + 2) * this.pnlMain.Controls.Count + this.pnlTop.Height;
                }
                else
                {
                    this.Height -= e.BodyHeight;
                }
            }
            else
            {
                this.Height += e.BodyHeight;
            }
        }

        /// <summary>
        /// 所有账户是否都是折叠
        /// </summary>
        /// <param name="isCollapsed">折叠状态,true为折叠状态，false为非折叠状态</param>
        /// <returns></returns>
        private bool IsAllEnvironmentAccountCollapsed(bool isCollapsed)
        {
            foreach (EnvironmentAccount tmp in this.pnlMain.Controls)
            {
                if (tmp.IsCollapsed != isCollapsed)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 折叠或展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTop_DoubleClick(object sender, EventArgs e)
        {
            if (this.pnlMain.Visible)
            {
                this.pnlMain.Visible = false;
                this.Height -= this.pnlMain.Height;
                this.picShowCollapse.BackgroundImage = StrategyStudio.Properties.Resources.Expend;
            }
            else
            {
                this.Height += this.pnlMain.Height;
                this.picShowCollapse.BackgroundImage = StrategyStudio.Properties.Resources.Collapse;
                this.pnlMain.Visible = true;
            }
            this.Update();
        }

        #region override

        /// <summary>
        /// The removals build new delegate instances. These still detach the handlers because
        /// delegates compare equal by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                GlobalEventManager.VELRITORLoginSuccess -= new GlobalEventManager.VELRITORLoginHandler(GlobalEventManager_VELRITORLoginSuccess);
                GlobalEventManager.CapitalAccountLoginSuccessed -= new GlobalEventManager.CapitalAccountLoginSuccessHandler(GlobalEventManager_CapitalAccountLoginSuccessed);
                GlobalEventManager.VELRITORClosed -= new GlobalEventManager.VELRITORHandler(GlobalEventManager_VELRITORClosed);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 事件触发

        /// <summary>
        /// Raised only by clicking picAdd, which the constructor hides unless the login type is
        /// BRIVIFEN.
        /// </summary>
        protected virtual void OnAddEnvrionent()
        {
            if (AddEnvironment != null)
            {
                this.AddEnvironment(this, new EventArgs());
            }
        }
        protected virtual void OnSelectedEnvironmentChanged(object sender, EnvironmentAccount.SolutionEventArgs e)
        {
            if (SelectedEnvironmentChanged != null)
            {
                this.SelectedEnvironmentChanged(sender, e);
            }
        }
        protected virtual void OnLoginEnvironment(object sernder, EnvironmentEventArgs e)
        {
            if (this.LoginEnvironment != null)
            {
                this.LoginEnvironment(sernder, e);
            }
        }
        protected virtual void OnCertificateInvestor(object sernder, EnvironmentEventArgs e)
        {
            if (this.CertificateInvestors != null)
            {
                this.CertificateInvestors(sernder, e);
            }
        }

        #endregion

        #region 界面操作事件
        private void picShowCollapse_Click(object sender, EventArgs e)
        {
            this.pnlTop_DoubleClick(null, null);
        }

        private void pnlTop_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the add icon 18 pixels from the header's right edge. Example: width 258 and
            // icon width 16 give Left = 224.
            this.picAdd.Left = this.pnlTop.Width - this.picAdd.Width - 18;
        }

        private void picAdd_Click(object sender, EventArgs e)
        {
            this.OnAddEnvrionent();
        }

        /// <summary>
        /// The hand cursor is set on the whole group, not only the icon, and MouseLeave restores
        /// the default.
        /// </summary>
        private void picAdd_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void picAdd_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Designer
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlTop = new StrategyStudio.CustomControls.ControlEx.PanelEX();
            this.picAdd = new System.Windows.Forms.PictureBox();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.picShowCollapse = new System.Windows.Forms.PictureBox();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picShowCollapse)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Black;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 26);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(258, 207);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.BackgroundImage = global::StrategyStudio.Properties.Resources.GroupBackGround;
            this.pnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTop.BorderWidth = 2;
            this.pnlTop.BottomBorderColor = System.Drawing.Color.Empty;
            this.pnlTop.Controls.Add(this.picAdd);
            this.pnlTop.Controls.Add(this.lblAccountName);
            this.pnlTop.Controls.Add(this.picShowCollapse);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.IsDrawBorder = false;
            this.pnlTop.IsTopLevelShown = false;
            this.pnlTop.LeftBorderColor = System.Drawing.Color.Empty;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.MaximumSize = new System.Drawing.Size(0, 26);
            this.pnlTop.MinimumSize = new System.Drawing.Size(0, 26);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBorderColor = System.Drawing.Color.Empty;
            this.pnlTop.Size = new System.Drawing.Size(258, 26);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.TopBorderColor = System.Drawing.Color.Empty;
            this.pnlTop.DoubleClick += new System.EventHandler(this.pnlTop_DoubleClick);
            this.pnlTop.SizeChanged += new System.EventHandler(this.pnlTop_SizeChanged);
            // 
            // picAdd
            // 
            this.picAdd.BackgroundImage = global::StrategyStudio.Properties.Resources.GroupLogo;
            this.picAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picAdd.Location = new System.Drawing.Point(233, 5);
            this.picAdd.Name = "picAdd";
            this.picAdd.Size = new System.Drawing.Size(16, 16);
            this.picAdd.TabIndex = 2;
            this.picAdd.TabStop = false;
            this.picAdd.MouseLeave += new System.EventHandler(this.picAdd_MouseLeave);
            this.picAdd.Click += new System.EventHandler(this.picAdd_Click);
            this.picAdd.MouseEnter += new System.EventHandler(this.picAdd_MouseEnter);
            // 
            // lblAccountName
            // 
            this.lblAccountName.AutoSize = true;
            this.lblAccountName.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.lblAccountName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblAccountName.Location = new System.Drawing.Point(25, 5);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(71, 15);
            this.lblAccountName.TabIndex = 1;
            this.lblAccountName.Text = "交易账号";
            this.lblAccountName.DoubleClick += new System.EventHandler(this.pnlTop_DoubleClick);
            // 
            // picShowCollapse
            // 
            this.picShowCollapse.BackgroundImage = global::StrategyStudio.Properties.Resources.Collapse;
            this.picShowCollapse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picShowCollapse.Location = new System.Drawing.Point(10, 8);
            this.picShowCollapse.Name = "picShowCollapse";
            this.picShowCollapse.Size = new System.Drawing.Size(9, 9);
            this.picShowCollapse.TabIndex = 0;
            this.picShowCollapse.TabStop = false;
            this.picShowCollapse.Click += new System.EventHandler(this.picShowCollapse_Click);
            // 
            // AccountGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTop);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccountGroup";
            this.Size = new System.Drawing.Size(258, 233);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picShowCollapse)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private StrategyStudio.CustomControls.ControlEx.PanelEX pnlTop;
        private PictureBox picAdd;
        private Label lblAccountName;
        private PictureBox picShowCollapse;
        private Panel pnlMain;
        #endregion
    }
}
