/*
 * The application's main window builds its interface, creates a docking manager over the tool
 * strip container's content panel and creates the tool and debugger panels. Many of those panels
 * live in static fields so other code can reach them through the type. The constructor also wires
 * the solution control's events and several events reached through type names. Commands from SM
 * arrive through GlobalEventManager, move onto the UI thread and go through the same InvokeMethod
 * handler the page uses. Title-bar and home-page navigation buttons share one colour helper, and
 * Dispose removes every event handler the constructor added through a type name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Permissions;

using StrategyStudio.Dialogs;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;
using StrategyStudio;
using DesignView.CustomControls;
using DesignView.Events;
using LuaMaker;
using LuaMaker.EditorControls;
using LuaInterface;
using MyLuaDebugger;
using Microsoft;
using ScintillaNet;
using StrategyStudio.CustomControls.ControlEx;
using System.Windows.Forms.DataVisualization.Charting;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Docking;

namespace StrategyStudio.MainForms {
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class MainForm : DotNetMagicForm
    {
        /// <summary>
        /// 主窗体的实例对象
        /// </summary>
        public static MainForm Instance = null;

        /// <summary>
        /// 工具箱控件
        /// </summary>
        public static ToolBoxControl toolBoxControl = null;

        /// <summary>
        /// lua客户端控件
        /// </summary>
        public static SMMainFormControl smMainFormControl = null;

        /// <summary>
        /// Only xmlEditorControl is an instance field; the four static controls below it are
        /// created in the constructor and are replaced whenever another MainForm is constructed, so
        /// readers must not run before that.
        /// </summary>
        public XmlEditorControl xmlEditorControl;
        public static XmlTreeViewControl xmlTreeViewControl = null;
        public static XMLStuctureTreeControl xmlStuctureTreeControl = null;
        public static PropertyGridControl propertyGridControl = null;
        public static NavigationControl navigationControl = null;

        /// <summary>
        /// Set in the constructor to solutionControl.HomePage, so it is the same object the
        /// navigation picture buttons drive.
        /// </summary>
        public homepage m_homepageControl = null;

        /// <summary>
        /// These instance panels, except m_luaEditorControl, are created in the constructor;
        /// m_luaEditorControl stays null there.
        /// </summary>
        public LuaEditorControl m_luaEditorControl = null;
        public FuncAllRefControl funcAllRefControl = null;
        public LuaStuctureTreeControl luaStructureTreeControl = null;
        public FindInFileControl findInFileControl = null;
        public AstTreeViewControl astTreeViewControl = null;
        public MyLuaDebugLocalVars myLuaDebugLocalVars = null;
        public MyLuaDebugCallBack myLuaDebugCallBack = null;
        public MyLuaTable myLuaTable = null;

        /// <summary>
        /// Docking wrappers for the panels; the constructor assigns none of them, so each stays
        /// null until it is docked.
        /// </summary>
        public Content propertyGridContent = null;
        public Content xmlStuctureTreeContent = null;
        public Content xmlTreeViewContent = null;
        public Content navigationContent = null;
        public Content toolBoxContent = null;
        public Content luaStuctureTreeContent = null;
        public Content astTreeViewContent = null;

        private const int CLOSEDTSSM = 0x4C; //76

        private const string error = "Error";

        /// <summary>
        /// 0x4A is the Win32 WM_COPYDATA message, which carries a COPYDATASTRUCT from one window to
        /// another.
        /// </summary>
        public const int WM_COPYDATA = 0x4A;

        /// <summary>
        /// Worker threads held here; the constructor starts neither, so both stay null until
        /// assigned.
        /// </summary>
        private Thread smThread = null;
        private Thread m_GetSMLoginThread = null;
        
        private const String LuaTestEditorTitle = "Lua Test代码执行临时窗口";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel stateLabel;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        public System.Windows.Forms.ToolStripProgressBar loadStateProcess;
        private System.Windows.Forms.MenuStrip menuStrip;
        public Crownwood.DotNetMagic.Controls.TabControl tabControl;
        public ToolStripContainer toolStripContainer;
        public DockingManager dockingManager;
        private ToolStripMenuItem windowsMenuItem;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip notifyMenu;
        private ToolStripMenuItem minMenuItem;
        private ToolStripMenuItem maxMenuItem;
        private ToolStripMenuItem exitMenuItem;
        public ContextMenuStrip tabControlCMS;
        public ToolStripMenuItem CloseMenu;
        public ToolStripMenuItem closeAllItem;
        public ToolStripMenuItem saveMenu;
        public ToolStripMenuItem createNewMenu;
        public ToolStripMenuItem openFileFoldMenuItem;
        public ToolStrip MainEmptyStrip;
        private ToolStripButton AddStrategyToolButton;
        private ToolStripButton editStrategyToolButton;
        private ToolStripButton UpgradeStrategyToolButton;
        private ToolStripButton submitStrategyToolButton;
        private ToolStripButton deleteStrategyToolButton;
        private ToolStripButton SVNSynchronizationToolButton;
        private ToolStripButton LocalRunToolButton;
        private ToolStripButton backTestStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem operateStripMenuItem;
        public ToolStripMenuItem publishMenuItem;
        public ToolStripMenuItem shareMenuItem;
        public ToolStripMenuItem synchronizationMenuItem;
        public ToolStripMenuItem shareResourceMenuItem;
        /// <summary>
        /// Two WinForms timers; their Tick handlers run on the UI thread, so they may touch
        /// controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timerSendMsg;
        private System.Windows.Forms.Timer timerCheckDZHState;
        public ToolStripMenuItem onlineManangeMenuItem;
        private ToolStripMenuItem settingMenuItem;
        private ToolStripMenuItem globalSettingMenuItem;
        private ToolStripMenuItem UpgradeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStrip MainToolStrip;        
        public ToolStripButton tsmiHome;
        public ToolStripButton tsmiGoBack;
        public ToolStripButton tsmiGoNext;
        public ToolStripButton tsmiStop;
        private ToolStripStatusLabel lineColumnLabel;
        private ToolStripMenuItem debugMenuItem;
        public ToolStripMenuItem runToolStripMenuItem;
        public ToolStripMenuItem stopToolStripMenuItem;
        public ToolStripMenuItem stepintoToolStripMenuItem;
        public ToolStripMenuItem stepoverToolStripMenuItem;
        public ToolStripMenuItem stepoutToolStripMenuItem;
        public ToolStripMenuItem EdittoolStripMenuItem1;
        public ToolStripMenuItem UnDoMenuItem;
        public ToolStripMenuItem RedoMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        public ToolStripMenuItem SelectAllMenuItem;
        public ToolStripMenuItem CutMenuItem;
        public ToolStripMenuItem CopyMenuItem;
        public ToolStripMenuItem PasteMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        public ToolStripMenuItem DelMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        public ToolStripMenuItem FindMenuItem;
        public ToolStripMenuItem ReplaceMenuItem;
        public ToolStripMenuItem GotoLineMenuItem;
        private ToolStripMenuItem fileToolStripDropDownButton;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem menu_newProject;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem OpenProjectFileMenu;
        private ToolStripMenuItem OpenLuaFileMenu;
        private ToolStripMenuItem OpenXMLFileMenu;
        private ToolStripMenuItem xMLCreatePrjMenuItem;
        public ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem currentFilesToolStripMenuItem;
        private ToolStripMenuItem tsdbWatch;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem helpToolStripDropDownButton;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem HelpToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem QuitMenuItem;
        private ToolStripMenuItem savealltoolStripMenuItem4;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem toolbarsetMenuItem;
        private ToolStripMenuItem subFileSetMenuItem;
        private ToolStripMenuItem subEditSetMenuItem;
        private ToolStripMenuItem subOperateSetMenuItem;
        private ToolStripMenuItem subDebugSetMenuItem;
        private ToolStripMenuItem submitMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem upgradeMenuItem;
        private ToolStripMenuItem backtestMenuItem;
        private ToolStripMenuItem localrunMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem AddBrokerEnvironmentMenuItem;
        private ToolStripMenuItem CapitalAccountManageMenuItem;
        private PanelEX pnlStrategy;           //左侧策略管理面板
        private PanelEX pnlMainHome;           //右侧Home首页
        private PanelEX pnlNnClient;           //非客户端时，全部控件的母版面板
        private Panel pnlClose;                //右上角关闭按钮模块
        private Button btnClose;               //关闭按钮
        private Button btnMin;                 //最小化按钮
        private Button btnMax;                 //最大化按钮
        private Panel pnlMainNavigate; //navigationContent 面板
        private PictureBox picRefresh;
        private PictureBox picPrevious;
        private PictureBox picNext;
        private PanelEX pnlUnClientMenu;
        private PanelEX pnlSolution;           //工程管理模块
        private PanelEX pnlFormIcon;           //窗体上左上角图标显示模块
        private Panel pnlTitle;                //窗体title背景
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem InDtsAppStoretoolStrip;
        private SolutionControl solutionControl;
        /// <summary>
        /// Starts null; it must be created before any thread waits on it.
        /// </summary>
        private System.Threading.ManualResetEvent GetUserEnvironmentResetEvent = null;//登录证券环境线程等待标记
        //添加通知栏菜单栏
        private ToolStripMenuItem InBbstoolStrip;
        private System.Windows.Forms.Timer timer1;

        private string m_LuaFileName;
        private string m_XmlFileName;
        private string m_DTSProjectFileName;
        private XmlEditorControl currentXmlEditorControl;
        /// <summary>
        /// Created in the constructor; its Tag holds the last bottom panel that was docked.
        /// </summary>
        public Crownwood.DotNetMagic.Controls.TabControl controlsTab;
        public Content findInFileContent;
        public Content m_myplotChart;
        public Content m_myPlotSubChart;
        public Content myLuaDebugLocalVarsContent;
        public Content myLuaDebugCallBackContent;
        public Content myLuaTableContent;
        public bool blDZHTimeOut;
        private Form maxEditorForm;
        private Thread GetUserEnvironmentThread;

        #region 用于窗体拖动
        /// <summary>
        /// False at construction, so drag handling is off until something sets it.
        /// </summary>
        private bool canDragForm = false;

        /// <summary>
        /// SetLastError is set, so when the call returns IntPtr.Zero, Marshal.GetLastWin32Error
        /// gives the cause.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetParent", SetLastError = true)]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// Releases the mouse capture held by this thread's window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        #endregion

        /// <summary>
        /// 设置工具条的状态
        /// </summary>
        private List<ToolStrip> currentToolStrips = new List<ToolStrip>();

        public Crownwood.DotNetMagic.Docking.WindowContent wcBottomControl;//批测结果

        private LuaInterface.Lua m_lua;
        private LuaDebugApp app;
        private ScintillaNet.Range range;
        private int localStopLine;
        private string m_Init;
        private int m_debuging;
        private int luaTableCount;
        private TreeListViewItem localEditingItem;
        private bool isOnLine;
        private bool isRefreshStatus;
        public int isopenfromxml;
        private MaintenanceDialog m_MaintenanceDialog;
        /// <summary>
        /// Static, so one predicate is shared by every MainForm instance.
        /// </summary>
        private static Predicate<SolutionInfo> pf;

        /// <summary>
        /// This delegate's signature matches the debugger's stopping event, so a handler of that
        /// shape can be passed to Invoke.
        /// </summary>
        public delegate void LuaEditSetLineDelegate(LuaInterface.Debugger.StopingEventArgs e);
        private delegate void LoadSplitterDelegate(global::UserDesign.SMGui.Common.CustomTreeNode node);
        private delegate void OpenVELRITORDelegate(Dictionary<string, object> companyCodeDic);

        /// <summary>
        /// 创建主窗口：界面、停靠管理器和各停靠面板，并登记全局事件
        /// </summary>
        public MainForm()
        {
            // Set before InitializeComponent, so code run during initialization can already reach
            // the form through Instance.
            Instance = this;
            InitializeComponent();
            ReadRegistry();

            // toolStripContainer is created by InitializeComponent, so this line must follow it or
            // the constructor would fail on a null reference.
            dockingManager = new DockingManager(toolStripContainer.ContentPanel, Crownwood.DotNetMagic.Common.VisualStyle.IDE2005);
            // Attached before any panel is added, so the handlers see every content and tab
            // control the manager creates.
            dockingManager.ContentHiding += dockingManager_ContentHiding;
            dockingManager.TabControlCreated += dockingManager_TabControlCreated;

            // Each static or instance panel is created before InitControls runs, so none of these
            // fields is null when it is called.
            navigationControl = new NavigationControl();
            propertyGridControl = new PropertyGridControl();
            // The structure tree shares the XML tree's image list, so the XML tree comes first.
            xmlTreeViewControl = new XmlTreeViewControl();
            xmlStuctureTreeControl = new XMLStuctureTreeControl();
            toolBoxControl = new ToolBoxControl();
            luaStructureTreeControl = new LuaStuctureTreeControl();
            astTreeViewControl = new AstTreeViewControl();
            findInFileControl = new FindInFileControl();
            // The bottom panels' tab: its Tag holds the last panel CreateBottomControl docked (null until then).
            controlsTab = new Crownwood.DotNetMagic.Controls.TabControl();
            funcAllRefControl = new FuncAllRefControl();
            myLuaDebugLocalVars = new MyLuaDebugLocalVars();
            myLuaDebugCallBack = new MyLuaDebugCallBack();
            myLuaTable = new MyLuaTable();
            // solutionControl comes from InitializeComponent, so this alias can only be taken
            // after it.
            m_homepageControl = solutionControl.HomePage;
            InitControls();
            RestoreMenuItemVisible();
            loadRecentOpenedFile();
            // InitKeyWord runs on a pool thread while the constructor carries on, so its work may
            // not be finished when the form first shows.
            ThreadPool.QueueUserWorkItem(InitKeyWord);

            // These are instance events of a child control; Dispose leaves them attached.
            solutionControl.InvokeMethod += solutionControl_InvokeMethod;
            solutionControl.AddEnvironment += solutionControl_AddEnvironment;
            solutionControl.LoginEnvironment += solutionControl_LoginEnvironment;
            solutionControl.CertificateInvestors += solutionControl_CertificateInvestors;
            solutionControl.SelectedEnvironmentChanged += foundationControl_SelectedEnvironmentChanged;
            FormClosing += MainForm_FormClosing;

            // Each event reached through a type name keeps this form alive through its delegate,
            // so every handler added in this block is removed again in Dispose.
            GlobalEventManager.ExecuteSMCommand += GlobalEventManager_ExecuteSMCommand;
            NavigationControl.OperateLuaEventHandle += NavigationControl_OperateLuaEventHandle;
            NavigationControl.SelectedNodeTypeChanged += navigationControl_SetStrategyNodeOperate;
            NavigationControl.DeleteStrategyCategory += NavigationControl_DeleteStrategyCategory;
            BaseControl.showLineColunm += BaseControl_showLineColunm;
            UpgradeStrategy.RefreshWebAfterUpgradeStrategy += UpgradeStrategy_RefreshWebAfterUpgradeStrategy;
        }

        /// <summary>
        /// SM进程发来的命令在界面线程中按页面调用的方法名执行，参数前加上该SM的环境ID
        /// </summary>
        private void GlobalEventManager_ExecuteSMCommand(ExecuteSMCommandEventArgs e)
        {
            // Invoke blocks the raising thread until the handler has run on the UI thread, so
            // e.Result is set before the raiser reads it.
            if (InvokeRequired)
            {
                Invoke(new GlobalEventManager.ExecuteSMCommandHandler(GlobalEventManager_ExecuteSMCommand), e);
                return;
            }
            // The system ID goes in front of the page parameters; for example, ID "7" with Param
            // {"a","b"} gives {"7","a","b"}.
            string[] param = new string[e.Param.Length + 1];
            param[0] = e.DTSSystemID;
            e.Param.CopyTo(param, 1);
            // It calls the same handler as solutionControl.InvokeMethod, so the command names are
            // the method names the page can call.
            InvokeMethodEventArgs args = new InvokeMethodEventArgs(e.Command, param);
            solutionControl_InvokeMethod(this, args);
            // A null result becomes the empty string; any other result is converted with ToString.
            e.Result = args.Result == null ? string.Empty : args.Result.ToString();
        }

        /// <summary>
        /// 编辑器光标的行列显示在状态栏
        /// </summary>
        private void BaseControl_showLineColunm(object sender, LineColumnEventArgs e)
        {
            // When the sender asks for no numbers, the label is hidden and its old text is kept.
            if (!e.IsShowNumber)
            {
                HideLineColumnLabel();
                return;
            }
            lineColumnLabel.Text = string.Format("行 {0}  列 {1}", e.CurrentLineCount, e.CurrentColunmCount);
            ShowLineColumnLabel();
        }

        /// <summary>
        /// 导航中选中的节点决定策略操作按钮是否可用：选中策略时可用，系统策略不能编辑和删除
        /// </summary>
        private void navigationControl_SetStrategyNodeOperate(StrategyNodeTypeEventArgs e)
        {
            // The flag is true whenever a node type is present, and setStrategyButtionDisabled
            // decides what that means for the buttons.
            setStrategyButtionDisabled(!string.IsNullOrEmpty(e.NodeType));
            // This must come after the general call, or that call would re-set the two buttons
            // turned off here.
            if (e.IsSystemStrategy)
            {
                editStrategyToolButton.Enabled = deleteStrategyToolButton.Enabled = false;
            }
        }

        /// <summary>
        /// 删除策略大类后关闭显示大类策略的页面
        /// </summary>
        private void NavigationControl_DeleteStrategyCategory(object sender, EventArgs e)
        {
            // It walks backwards because each removal shifts later pages down; walking forwards
            // would skip the page after each one removed.
            for (int i = tabControl.TabPages.Count - 1; i >= 0; i--)
            {
                if (tabControl.TabPages[i].Control is StrategyCategoryDetail)
                {
                    tabControl.TabPages.Remove(tabControl.TabPages[i]);
                }
            }
        }

        /// <summary>
        /// 策略升级后刷新首页
        /// </summary>
        private void UpgradeStrategy_RefreshWebAfterUpgradeStrategy(object sender, EventArgs e)
        {
            solutionControl.HomePage.RefreshPage();
        }

        #region 标题栏按钮与首页导航按钮
        /// <summary>
        /// These are fixed greys, hover at 70 and pressed at 100 per channel, shared by the title
        /// buttons and the navigation pictures.
        /// </summary>
        private static readonly System.Drawing.Color HoverColor = System.Drawing.Color.FromArgb(70, 70, 70);
        private static readonly System.Drawing.Color PressedColor = System.Drawing.Color.FromArgb(100, 100, 100);

        /// <summary>
        /// It casts sender to Control, so a handler wired to anything else would throw
        /// InvalidCastException.
        /// </summary>
        private static void SetButtonColor(object sender, System.Drawing.Color color)
        {
            ((Control)sender).BackColor = color;
        }

        private void btnClose_MouseEnter(object sender, EventArgs e) { SetButtonColor(sender, HoverColor); }
        /// <summary>
        /// Color.Empty makes the button take its parent's background again instead of a fixed grey.
        /// </summary>
        private void btnClose_MouseLeave(object sender, EventArgs e) { SetButtonColor(sender, System.Drawing.Color.Empty); }
        private void btnClose_MouseDown(object sender, MouseEventArgs e) { SetButtonColor(sender, PressedColor); }
        /// <summary>
        /// On release the pointer is still over the button, so the colour goes back to hover, not
        /// to normal.
        /// </summary>
        private void btnClose_MouseUp(object sender, MouseEventArgs e) { SetButtonColor(sender, HoverColor); }
        private void btnMax_MouseEnter(object sender, EventArgs e) { SetButtonColor(sender, HoverColor); }
        private void btnMax_MouseLeave(object sender, EventArgs e) { SetButtonColor(sender, System.Drawing.Color.Empty); }
        private void btnMax_MouseDown(object sender, MouseEventArgs e) { SetButtonColor(sender, PressedColor); }
        private void btnMax_MouseUp(object sender, MouseEventArgs e) { SetButtonColor(sender, HoverColor); }
        private void btnMin_MouseEnter(object sender, EventArgs e) { SetButtonColor(sender, HoverColor); }
        private void btnMin_MouseLeave(object sender, EventArgs e) { SetButtonColor(sender, System.Drawing.Color.Empty); }
        private void btnMin_MouseDown(object sender, MouseEventArgs e) { SetButtonColor(sender, PressedColor); }
        private void btnMin_MouseUp(object sender, MouseEventArgs e) { SetButtonColor(sender, HoverColor); }

        /// <summary>
        /// The navigation pictures return to this dark grey on leave, not to Color.Empty like the
        /// title buttons.
        /// </summary>
        private static readonly System.Drawing.Color NavigateColor = System.Drawing.Color.FromArgb(38, 38, 38);

        private void picRefresh_MouseEnter(object sender, EventArgs e) { SetButtonColor(sender, HoverColor); }
        private void picRefresh_MouseLeave(object sender, EventArgs e) { SetButtonColor(sender, NavigateColor); }
        private void picRefresh_MouseDown(object sender, MouseEventArgs e) { SetButtonColor(sender, PressedColor); }
        private void picRefresh_MouseUp(object sender, MouseEventArgs e) { SetButtonColor(sender, HoverColor); }
        private void picPrevious_MouseEnter(object sender, EventArgs e) { SetButtonColor(sender, HoverColor); }
        private void picPrevious_MouseLeave(object sender, EventArgs e) { SetButtonColor(sender, NavigateColor); }
        private void picPrevious_MouseDown(object sender, MouseEventArgs e) { SetButtonColor(sender, PressedColor); }
        private void picPrevious_MouseUp(object sender, MouseEventArgs e) { SetButtonColor(sender, HoverColor); }
        private void picNext_MouseEnter(object sender, EventArgs e) { SetButtonColor(sender, HoverColor); }
        private void picNext_MouseLeave(object sender, EventArgs e) { SetButtonColor(sender, NavigateColor); }
        private void picNext_MouseDown(object sender, MouseEventArgs e) { SetButtonColor(sender, PressedColor); }
        private void picNext_MouseUp(object sender, MouseEventArgs e) { SetButtonColor(sender, HoverColor); }

        /// <summary>
        /// All three navigation clicks act on solutionControl.HomePage, the same page
        /// m_homepageControl points to.
        /// </summary>
        private void picRefresh_Click(object sender, EventArgs e)
        {
            solutionControl.HomePage.RefreshPage();
        }

        private void picPrevious_Click(object sender, EventArgs e)
        {
            solutionControl.HomePage.GoBack();
        }

        private void picNext_Click(object sender, EventArgs e)
        {
            solutionControl.HomePage.GoForward();
        }
        #endregion

        /// <summary>
        /// A minimized window always comes back maximized, whatever its earlier size; Activate runs
        /// in both cases to bring the form forward.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                SetFormWindowState(FormWindowState.Maximized);
            }
            Activate();
        }

        /// <summary>
        /// The designer's 2-second timer, started for logins other than DZH; nothing in the code
        /// gives its ticks a job.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// All cleanup runs only on explicit disposal while the designer container exists;
        /// finalizer calls go straight to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                NavigationControl.OperateLuaEventHandle -= NavigationControl_OperateLuaEventHandle;
                GlobalEventManager.ExecuteSMCommand -= GlobalEventManager_ExecuteSMCommand;
                if (navigationControl != null)
                {
                    // The removal depends on the static navigationControl field, so it is skipped
                    // when that field is null.
                    NavigationControl.SelectedNodeTypeChanged -= navigationControl_SetStrategyNodeOperate;
                }
                BaseControl.showLineColunm -= BaseControl_showLineColunm;
                NavigationControl.DeleteStrategyCategory -= NavigationControl_DeleteStrategyCategory;
                UpgradeStrategy.RefreshWebAfterUpgradeStrategy -= UpgradeStrategy_RefreshWebAfterUpgradeStrategy;
                // The tray icon is disposed first and by name, so it leaves the notification area
                // along with the form.
                notifyIcon.Dispose();
                components.Dispose();
            }
            // It runs whatever the branch above did, so base cleanup always happens.
            base.Dispose(disposing);
        }

    }


}
