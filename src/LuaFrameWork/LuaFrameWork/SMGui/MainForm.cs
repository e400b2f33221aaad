/*
 * Part of the strategy-running main window. It stores a debug window handle and the server run
 * mode, and keeps status-strip colors that reach the strip only when TestOrProduction is not "1"
 * or "2". It also adds a system menu and minimize box to the borderless form through Win32 style
 * bits. The designer layout builds the top menu strip and a status strip of server, quote, order
 * and per-link labels, docked at the bottom inside a panel sized to the strip's height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// 运行策略图形界面的主窗口
    /// </summary>
    public partial class MainForm : XmlHandlerBaseForm, StrategyMonitor.Server.IEventListener, Server.IDisplayGUIData
    {
        /// <summary>
        /// Just holds the pointer it is given; nothing here checks or uses it.
        /// </summary>
        public IntPtr DebugLuaVMMainFormHandler
        {
            get { return m_DebugLuaVMMainFormHandler; }
            set { m_DebugLuaVMMainFormHandler = value; }
        }

        //用来设置状态条背景色
        public Color StatusStripBackColor
        {
            // The getter returns the last value assigned, which can differ from the strip's actual
            // color while TestOrProduction is "1" or "2".
            get { return m_statusStripBackColor; }
            set
            {
                m_statusStripBackColor = value;
                // When TestOrProduction is "1" or "2", only the stored color changes and the strip
                // keeps its current color.
                if (CallBackClass.TestOrProduction != "1" && CallBackClass.TestOrProduction != "2")
                {
                    statusStrip.BackColor = m_statusStripBackColor;
                }
            }
        }

        public Color StatusStripForeColor
        {
            get { return m_statusStripForeColor; }
            set
            {
                m_statusStripForeColor = value;
                // Same gate as the back color: the fore color is always stored but reaches the
                // strip only for other TestOrProduction values.
                if (CallBackClass.TestOrProduction != "1" && CallBackClass.TestOrProduction != "2")
                {
                    statusStrip.ForeColor = m_statusStripForeColor;
                }
            }
        }

        /// <summary>
        /// Only adds style bits. The border itself is removed by FormBorderStyle.None in
        /// InitializeComponent, and this needs a created Handle.
        /// </summary>
        private void noneBorder()
        {
            const int WS_SYSMENU = 0x00080000; //系统菜单

            const int WS_MINIMIZEBOX = 0x00020000;  //最小化按钮

            // Index -16 is GWL_STYLE. The new style is the old one OR'd with the system-menu and
            // minimize bits, so existing style bits are kept. This gives the borderless form a
            // taskbar menu and minimize.
            int oldWindowStlye = GetWindowLong(new HandleRef(this, this.Handle), (-16));
            IntPtr intRet = SetWindowLong(new HandleRef(this, this.Handle), (-16), oldWindowStlye | WS_SYSMENU | WS_MINIMIZEBOX);                
        }

        /// <summary>
        /// The setter only stores the value in m_ServerRunMode and has no other effect.
        /// </summary>
        public LocalLuaVM.StrategyRunMode TheServerRunMode
        {
            get
            {
                return m_ServerRunMode;
            }
            set
            {
                m_ServerRunMode = value;
            }
        }

        #region 界面上的可视控件及其初始化

        /// <summary>
        /// bottomPanel takes statusStrip.Height before ResumeLayout, so it uses the height at that
        /// moment.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            //resource是resources的中间变量，主要功能是访问资源文件
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.monitorMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiInterfaceSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.propertySubmitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyExchangeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertySettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ssServiceMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.startSSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopSSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logMonitorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.functionMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiModifyCode = new System.Windows.Forms.ToolStripMenuItem();
            this.investorIDPwdSettingTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHideOrShowStateBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScript = new System.Windows.Forms.ToolStripMenuItem();
            this.startTcpServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopTcpServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.valuesSettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.ssHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cdColorInput = new System.Windows.Forms.ColorDialog();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.contextMenuStripStatusBar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemHideStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelServerState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslServerTimeLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslServerTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMarketStateLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslQutoState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslOrderStateLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMarketState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSZorder = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSZssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusShengZorder = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusShengZssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusZhongJorder = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusZhongJssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSQorder = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSQssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusZSorder = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusZSssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusDSorder = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusDSssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrModal = new System.Windows.Forms.Timer(this.components);
            this.wndPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.picState = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.investorsLoginMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.contextMenuStripStatusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picState)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.GripMargin = new System.Windows.Forms.Padding(1);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            monitorMenu,
            this.propertyMenu,
            this.ssServiceMenu,
            this.functionMenu,
            this.helpMenu});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseUp);
            this.toolStrip.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseDoubleClick);
            this.toolStrip.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStrip_Paint);
            this.toolStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseDown);
            this.toolStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseMove);
            // 
            // monitorMenu
            // 
            this.monitorMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.monitorMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiInterfaceSetting,
            this.exitMenuItem});
            resources.ApplyResources(this.monitorMenu, "monitorMenu");
            this.monitorMenu.Name = "monitorMenu";
            // 
            // tsmiInterfaceSetting
            // 
            this.tsmiInterfaceSetting.Name = "tsmiInterfaceSetting";
            resources.ApplyResources(this.tsmiInterfaceSetting, "tsmiInterfaceSetting");
            this.tsmiInterfaceSetting.Click += new System.EventHandler(this.tsmiInterfaceSetting_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            resources.ApplyResources(this.exitMenuItem, "exitMenuItem");
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // propertyMenu
            // 
            this.propertyMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.propertyMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertySubmitMenuItem,
            this.propertyExchangeMenuItem,
            this.propertySettingMenuItem});
            resources.ApplyResources(this.propertyMenu, "propertyMenu");
            this.propertyMenu.Name = "propertyMenu";
            // 
            // propertySubmitMenuItem
            // 
            this.propertySubmitMenuItem.Name = "propertySubmitMenuItem";
            resources.ApplyResources(this.propertySubmitMenuItem, "propertySubmitMenuItem");
            this.propertySubmitMenuItem.Click += new System.EventHandler(this.propertySubmitMenuItem_Click);
            // 
            // propertyExchangeMenuItem
            // 
            this.propertyExchangeMenuItem.Name = "propertyExchangeMenuItem";
            resources.ApplyResources(this.propertyExchangeMenuItem, "propertyExchangeMenuItem");
            this.propertyExchangeMenuItem.Click += new System.EventHandler(this.propertyExchangeMenuItem_Click);
            // 
            // propertySettingMenuItem
            // 
            this.propertySettingMenuItem.Name = "propertySettingMenuItem";
            resources.ApplyResources(this.propertySettingMenuItem, "propertySettingMenuItem");
            this.propertySettingMenuItem.Click += new System.EventHandler(this.propertySettingMenuItem_Click);
            // 
            // ssServiceMenu
            // 
            this.ssServiceMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ssServiceMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startSSMenuItem,
            this.stopSSMenuItem,
            this.logMonitorMenuItem});
            resources.ApplyResources(this.ssServiceMenu, "ssServiceMenu");
            this.ssServiceMenu.Name = "ssServiceMenu";
            // 
            // startSSMenuItem
            // 
            this.startSSMenuItem.Name = "startSSMenuItem";
            resources.ApplyResources(this.startSSMenuItem, "startSSMenuItem");
            this.startSSMenuItem.Click += new System.EventHandler(this.startSSMenuItem_Click);
            // 
            // stopSSMenuItem
            // 
            this.stopSSMenuItem.Name = "stopSSMenuItem";
            resources.ApplyResources(this.stopSSMenuItem, "stopSSMenuItem");
            this.stopSSMenuItem.Click += new System.EventHandler(this.stopSSMenuItem_Click);
            // 
            // logMonitorMenuItem
            // 
            this.logMonitorMenuItem.Name = "logMonitorMenuItem";
            resources.ApplyResources(this.logMonitorMenuItem, "logMonitorMenuItem");
            // 
            // functionMenu
            // 
            this.functionMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.functionMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiModifyCode,
            this.investorIDPwdSettingTSMI,
            this.tsmiHideOrShowStateBar,
            this.tsmiScript,
            this.startTcpServerMenuItem,
            this.stopTcpServerMenuItem,            
            this.investorsLoginMenuItem,
            this.toolStripSeparator1,
            this.valuesSettingMenuItem});
            resources.ApplyResources(this.functionMenu, "functionMenu");
            this.functionMenu.Name = "functionMenu";
            this.functionMenu.Click += new System.EventHandler(this.functionMenu_Click);
            // 
            // tsmiModifyCode
            // 
            this.tsmiModifyCode.Name = "tsmiModifyCode";
            resources.ApplyResources(this.tsmiModifyCode, "tsmiModifyCode");
            this.tsmiModifyCode.Click += new System.EventHandler(this.tsmiModifyCode_Click);
            // 
            // investorIDPwdSettingTSMI
            // 
            this.investorIDPwdSettingTSMI.Name = "investorIDPwdSettingTSMI";
            resources.ApplyResources(this.investorIDPwdSettingTSMI, "investorIDPwdSettingTSMI");
            this.investorIDPwdSettingTSMI.Click += new System.EventHandler(this.InvestorIDPwdSettingTSMI_Click);
            // 
            // tsmiHideOrShowStateBar
            // 
            this.tsmiHideOrShowStateBar.Name = "tsmiHideOrShowStateBar";
            resources.ApplyResources(this.tsmiHideOrShowStateBar, "tsmiHideOrShowStateBar");
            this.tsmiHideOrShowStateBar.Click += new System.EventHandler(this.tsmiHideOrShowStateBar_Click);
            // 
            // tsmiScript
            // 
            this.tsmiScript.Name = "tsmiScript";
            resources.ApplyResources(this.tsmiScript, "tsmiScript");
            this.tsmiScript.Click += new System.EventHandler(this.tsmiScript_Click);
            // 
            // startTcpServerMenuItem
            // 
            this.startTcpServerMenuItem.Name = "startTcpServerMenuItem";
            resources.ApplyResources(this.startTcpServerMenuItem, "startTcpServerMenuItem");
            this.startTcpServerMenuItem.Click += new System.EventHandler(this.startTcpServerMenuItem_Click);
            // 
            // stopTcpServerMenuItem
            // 
            resources.ApplyResources(this.stopTcpServerMenuItem, "stopTcpServerMenuItem");
            this.stopTcpServerMenuItem.Name = "stopTcpServerMenuItem";
            this.stopTcpServerMenuItem.Click += new System.EventHandler(this.stopTcpServerMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // valuesSettingMenuItem
            // 
            this.valuesSettingMenuItem.Name = "valuesSettingMenuItem";
            resources.ApplyResources(this.valuesSettingMenuItem, "valuesSettingMenuItem");
            this.valuesSettingMenuItem.Click += new System.EventHandler(this.valuesSettingMenuItem_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssHelpMenuItem,
            this.aboutMenuItem});
            resources.ApplyResources(this.helpMenu, "helpMenu");
            this.helpMenu.Name = "helpMenu";
            // 
            // ssHelpMenuItem
            // 
            this.ssHelpMenuItem.Name = "ssHelpMenuItem";
            resources.ApplyResources(this.ssHelpMenuItem, "ssHelpMenuItem");
            this.ssHelpMenuItem.Click += new System.EventHandler(this.ssHelpMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            resources.ApplyResources(this.aboutMenuItem, "aboutMenuItem");
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.ContextMenuStrip = this.contextMenuStripStatusBar;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel8,
            this.toolStripStatusLabelServerState,
            this.tsslServerTimeLable,
            this.tsslServerTime,
            this.toolStripStatusLabel1,
            this.tsslMarketStateLable,
            this.tsslQutoState,
            this.tsslOrderStateLable,
            this.tsslMarketState,
            this.toolStripStatusLabel2,
            this.toolStripStatusSZorder,
            this.toolStripStatusSZssl,
            this.toolStripStatusLabel3,
            this.toolStripStatusShengZorder,
            this.toolStripStatusShengZssl,
            this.toolStripStatusLabel4,
            this.toolStripStatusZhongJorder,
            this.toolStripStatusZhongJssl,
            this.toolStripStatusLabel7,
            this.toolStripStatusSQorder,
            this.toolStripStatusSQssl,
            this.toolStripStatusLabel5,
            this.toolStripStatusZSorder,
            this.toolStripStatusZSssl,
            this.toolStripStatusLabel6,
            this.toolStripStatusDSorder,
            this.toolStripStatusDSssl});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Paint += new System.Windows.Forms.PaintEventHandler(this.statusStrip_Paint);
            this.statusStrip.Click += new System.EventHandler(this.statusStrip_Click);
            // 
            // contextMenuStripStatusBar
            // 
            this.contextMenuStripStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemHideStatusBar});
            this.contextMenuStripStatusBar.Name = "contextMenuStripStatusBar";
            resources.ApplyResources(this.contextMenuStripStatusBar, "contextMenuStripStatusBar");
            // 
            // ToolStripMenuItemHideStatusBar
            // 
            this.ToolStripMenuItemHideStatusBar.Name = "ToolStripMenuItemHideStatusBar";
            resources.ApplyResources(this.ToolStripMenuItemHideStatusBar, "ToolStripMenuItemHideStatusBar");
            this.ToolStripMenuItemHideStatusBar.Click += new System.EventHandler(this.tsmiHideOrShowStateBar_Click);
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            resources.ApplyResources(this.toolStripStatusLabel8, "toolStripStatusLabel8");
            // 
            // toolStripStatusLabelServerState
            // 
            this.toolStripStatusLabelServerState.Name = "toolStripStatusLabelServerState";
            resources.ApplyResources(this.toolStripStatusLabelServerState, "toolStripStatusLabelServerState");
            // 
            // tsslServerTimeLable
            // 
            this.tsslServerTimeLable.Name = "tsslServerTimeLable";
            resources.ApplyResources(this.tsslServerTimeLable, "tsslServerTimeLable");
            // 
            // tsslServerTime
            // 
            resources.ApplyResources(this.tsslServerTime, "tsslServerTime");
            this.tsslServerTime.Name = "tsslServerTime";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            // 
            // tsslMarketStateLable
            // 
            this.tsslMarketStateLable.Name = "tsslMarketStateLable";
            resources.ApplyResources(this.tsslMarketStateLable, "tsslMarketStateLable");
            // 
            // tsslQutoState
            // 
            this.tsslQutoState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsslQutoState.Image = global::LuaFrameWork.Properties.Resources.status_ng;
            this.tsslQutoState.Name = "tsslQutoState";
            resources.ApplyResources(this.tsslQutoState, "tsslQutoState");
            this.tsslQutoState.Click += new System.EventHandler(this.tsslQutoState_Click);
            // 
            // tsslOrderStateLable
            // 
            this.tsslOrderStateLable.Name = "tsslOrderStateLable";
            resources.ApplyResources(this.tsslOrderStateLable, "tsslOrderStateLable");
            // 
            // tsslMarketState
            // 
            this.tsslMarketState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsslMarketState.Image = global::LuaFrameWork.Properties.Resources.status_ng;
            this.tsslMarketState.Name = "tsslMarketState";
            resources.ApplyResources(this.tsslMarketState, "tsslMarketState");
            this.tsslMarketState.Click += new System.EventHandler(this.tsslMarketState_Click);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");

            // 
            // toolStripStatusSZorder
            // 
            this.toolStripStatusSZorder.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusSZorder.Name = "toolStripStatusSZorder";
            resources.ApplyResources(this.toolStripStatusSZorder, "toolStripStatusSZorder");

            // 
            // toolStripStatusSZssl
            // 
            this.toolStripStatusSZssl.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusSZssl.Name = "toolStripStatusSZssl";
            resources.ApplyResources(this.toolStripStatusSZssl, "toolStripStatusSZssl");
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // toolStripStatusShengZorder
            // 
            this.toolStripStatusShengZorder.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusShengZorder.Name = "toolStripStatusShengZorder";
            resources.ApplyResources(this.toolStripStatusShengZorder, "toolStripStatusShengZorder");
            // 
            // toolStripStatusShengZssl
            // 
            this.toolStripStatusShengZssl.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusShengZssl.Name = "toolStripStatusShengZssl";
            resources.ApplyResources(this.toolStripStatusShengZssl, "toolStripStatusShengZssl");
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            // 
            // toolStripStatusZhongJorder
            // 
            this.toolStripStatusZhongJorder.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusZhongJorder.Name = "toolStripStatusZhongJorder";
            resources.ApplyResources(this.toolStripStatusZhongJorder, "toolStripStatusZhongJorder");
            // 
            // toolStripStatusZhongJssl
            // 
            this.toolStripStatusZhongJssl.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusZhongJssl.Name = "toolStripStatusZhongJssl";
            resources.ApplyResources(this.toolStripStatusZhongJssl, "toolStripStatusZhongJssl");

            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            resources.ApplyResources(this.toolStripStatusLabel7, "toolStripStatusLabel7");
            // 
            // toolStripStatusSQorder
            // 
            this.toolStripStatusSQorder.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusSQorder.Name = "toolStripStatusSQorder";
            resources.ApplyResources(this.toolStripStatusSQorder, "toolStripStatusSQorder");
            // 
            // toolStripStatusSQssl
            // 
            this.toolStripStatusSQssl.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusSQssl.Name = "toolStripStatusSQssl";
            resources.ApplyResources(this.toolStripStatusSQssl, "toolStripStatusSQssl");

            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            // 
            // toolStripStatusZSorder
            // 
            this.toolStripStatusZSorder.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusZSorder.Name = "toolStripStatusZSorder";
            resources.ApplyResources(this.toolStripStatusZSorder, "toolStripStatusZSorder");
            // 
            // toolStripStatusZSssl
            // 
            this.toolStripStatusZSssl.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusZSssl.Name = "toolStripStatusZSssl";
            resources.ApplyResources(this.toolStripStatusZSssl, "toolStripStatusZSssl");

            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            resources.ApplyResources(this.toolStripStatusLabel6, "toolStripStatusLabel6");
            // 
            // toolStripStatusDSorder
            // 
            this.toolStripStatusDSorder.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusDSorder.Name = "toolStripStatusDSorder";
            resources.ApplyResources(this.toolStripStatusDSorder, "toolStripStatusDSorder");
            // 
            // toolStripStatusDSssl
            // 
            this.toolStripStatusDSssl.Image = global::LuaFrameWork.Properties.Resources.LinkState4;
            this.toolStripStatusDSssl.Name = "toolStripStatusDSssl";
            resources.ApplyResources(this.toolStripStatusDSssl, "toolStripStatusDSssl");

            // 
            // tmrModal
            // 
            this.tmrModal.Interval = 1000;
            this.tmrModal.Tick += new System.EventHandler(this.tmrModal_Tick);
            // 
            // wndPanel
            // 
            resources.ApplyResources(this.wndPanel, "wndPanel");
            this.wndPanel.MinimumSize = new System.Drawing.Size(20, 20);
            this.wndPanel.Name = "wndPanel";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Height = statusStrip.Height;
            this.bottomPanel.Controls.Add(this.statusStrip);
            // 
            // picState
            // 
            resources.ApplyResources(this.picState, "picState");
            this.picState.Image = global::LuaFrameWork.Properties.Resources.Stop;
            this.picState.InitialImage = null;
            this.picState.Name = "picState";
            this.picState.TabStop = false;
            this.picState.MouseLeave += new System.EventHandler(this.picState_MouseLeave);
            this.picState.MouseEnter += new System.EventHandler(this.picState_MouseEnter);
            // 
            // investorsLoginMenuItem
            // 
            this.investorsLoginMenuItem.Name = "investorsLoginMenuItem";
            resources.ApplyResources(this.investorsLoginMenuItem, "investorsLoginMenuItem");
            this.investorsLoginMenuItem.Click += new System.EventHandler(this.investorsLoginMenuItem_Click);
            // 
            // MainForm
            // 

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;

            this.Controls.Add(this.wndPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.picState);
            this.Controls.Add(this.toolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseLeave += new System.EventHandler(this.MainForm_MouseLeave);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.Resize += new System.EventHandler(this.MainForm_Resize1);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contextMenuStripStatusBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picState)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
