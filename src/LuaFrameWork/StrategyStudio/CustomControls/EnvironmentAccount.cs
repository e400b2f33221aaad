/*
 * Shows one environment as a collapsible panel: a title bar with the host name and a status
 * picture, and an owner-drawn list of capital accounts below it. On load, background threads fetch
 * the account list and the solution list from the environment's web services. ListView changes are
 * marshalled back to the UI thread with BeginInvoke, and the shared solutions list is guarded by
 * solutionLock. Selecting a logged-in environment raises Selected with a SolutionEventArgs
 * carrying that list. Clicks on the name or status picture raise LoginEnvironment or
 * CertificateInvestors, and height changes reach the parent through the collapse and binding
 * events so it can re-layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using log4net;
using StrategyStudio.Common;
using StrategyStudio.Properties;
using StrategyStudio.WebServicesInterface;
using StrategyStudio.BLL;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// Height is kept at the title height plus 2 while empty or collapsed. It grows by one row
    /// height per added account, and the parent learns each change from the events below.
    /// </summary>
    public class EnvironmentAccount : UserControl
    {
        /// <summary>
        /// Logger named after the declaring type and shared by all instances.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 定义

        /// <summary>
        /// Raised by OnCollapse when a title double-click hides or shows the account list.
        /// </summary>
        public delegate void CollapseChangedEventHandler(object sender, CollapseEventArg e);
        /// <summary>
        /// Raised once per added account with a positive height, and with a negative height when a
        /// visible list is cleared, so the parent can grow or shrink by the same amount.
        /// </summary>
        public delegate void BindingCapitalAccountCompleteHandler(object sender, BindingCapitalAccountComplementEventArgs e);
        /// <summary>
        /// Handler for Selected; the arguments carry the system ID, the solutions and the sub-admin
        /// flag.
        /// </summary>
        public delegate void EnvironmentSelectedEventHandler(object sender, SolutionEventArgs e);
        /// <summary>
        /// Shared by LoginEnvironment and CertificateInvestors; both pass only the environment's
        /// DTSSystemID.
        /// </summary>
        public delegate void EnvironmentEventHandler(object sender, EnvironmentEventArgs e);

        #endregion

        #region 定义事件

        public event CollapseChangedEventHandler OnCollapseChanged;
        public event BindingCapitalAccountCompleteHandler OnBindingCapitalAccountCompleted;
        /// <summary>
        /// Raised when the environment becomes selected, and raised again when its solution list
        /// reloads while it is selected.
        /// </summary>
        public event EnvironmentSelectedEventHandler Selected;
        /// <summary>
        /// Raised by a name or status-picture click while not logged in. The control does not
        /// change its own login state here; SetLoginStyle does that.
        /// </summary>
        public event EnvironmentEventHandler LoginEnvironment;
        /// <summary>
        /// Raised by a status-picture click while logged in.
        /// </summary>
        public event EnvironmentEventHandler CertificateInvestors;

        #endregion

        #region 定义内部类

        /// <summary>
        /// Tells listeners whether the list was just hidden and gives the list and title heights,
        /// so they can shift their layout by BodyHeight.
        /// </summary>
        public class CollapseEventArg : EventArgs
        {
            public readonly bool IsCollpased;

            /// <summary>
            /// List height at the moment of the toggle; the control's own Height has already
            /// changed by this amount.
            /// </summary>
            public readonly int BodyHeight;

            public readonly int TitleHeight;

            public CollapseEventArg(bool isCollpased, int bodyHeight, int titleHeight)
            {
                this.IsCollpased = isCollpased;
                this.BodyHeight = bodyHeight;
                this.TitleHeight = titleHeight;
            }
        }

        public class BindingCapitalAccountComplementEventArgs : EventArgs
        {
            /// <summary>
            /// Only Height is used in this control; Width is always 0. A positive height means rows
            /// were added and a negative one means they were removed.
            /// </summary>
            public readonly Size ControlSize;

            public BindingCapitalAccountComplementEventArgs(Size size)
            {
                this.ControlSize = size;
            }
        }

        public class SolutionEventArgs : EventArgs
        {
            public readonly string DTSSystemID;
            /// <summary>
            /// Every constructor overwrites this initializer, including the parameterless one,
            /// which passes a new empty list.
            /// </summary>
            public readonly List<SolutionInfo> Solutions = new List<SolutionInfo>();

            /// <summary>
            /// 环境是否是子管控
            /// </summary>
            public readonly bool IsAdmin;

            /// <summary>
            /// Empty arguments: no system ID, no solutions and not admin.
            /// </summary>
            public SolutionEventArgs() :
                this(null, new List<SolutionInfo>(), false)
            { }

            public SolutionEventArgs(string dtsSystemID, List<SolutionInfo> solutions, bool isAdmin)
            {
                this.DTSSystemID = dtsSystemID;
                // Stores the list reference without copying it. Every instance built in this
                // control passes the shared solutions field, so handlers that keep it will see
                // later Clear and Add calls made by GetSolutionList.
                this.Solutions = solutions;
                this.IsAdmin = isAdmin;
            }
        }

        #endregion

        #region 内部变量

        /// <summary>
        /// 资金账号列表刷新或加载锁
        /// </summary>
        private readonly object getAccountLock = new object();

        /// <summary>
        /// solution操作锁。避免多个线程竞争同一个solution集合资源。
        /// </summary>
        private readonly object solutionLock = new object();
        
        /// <summary>
        /// 已认证资金账号列表
        /// </summary>
        List<string> CertificatedAccountList = new List<string>();

        /// <summary>
        /// 可以获取的solution集合
        /// </summary>
        private List<SolutionInfo> solutions = new List<SolutionInfo>();

        /// <summary>
        /// Set to false after the first automatic selection in GetSolutionList, so only that first
        /// load can auto-select this environment.
        /// </summary>
        private bool blfirstSelect = true;

        #endregion

        #region 构造函数，加载事件
        /// <summary>
        /// Treats the environment as logged in when it needs no login, when the app started with
        /// the DTS login type, or when its ID matches the start-up logon ID. It then styles the
        /// title accordingly and subscribes to the global solution and log-off events.
        /// </summary>
        public EnvironmentAccount(DTSEnvironmentInfo envrionment, EnvironmentGroupType accountGroup)
        {
            InitializeComponent();
            // DoubleBuffered is a non-public instance property of ListView, so it is looked up
            // with reflection and set a few lines below to reduce flicker from per-row repaints.
            System.Reflection.PropertyInfo pi = listViewAccount.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            listViewAccount.MouseMove += new MouseEventHandler(listViewAccount_MouseMove);
            pi.SetValue(listViewAccount, true, null);

            this.envrionmentInfo = envrionment;
            this.isSubAdmin = envrionmentInfo.IsAdmin;
            this.accountGroup = accountGroup;

            if (envrionment.NeedLogin == "0" || //代表不认证
                GlobalVariables.LogInType == LogType.DTS ||
                envrionment.DTSSystemID == GlobalVariables.StartParams.LogonID)
            {
                //直接登录上的
                this.lblEnvironmentName.ForeColor = LoginCapitalAccountForeColor;
                this.picStatus.BackgroundImage = UserLoggedInStatusImage;
                this.listViewAccount.ForeColor = LoginCapitalAccountForeColor;
                this.isLoggedIn = true;
            }
            else
            {
                this.lblEnvironmentName.ForeColor = UnLoginCapitalAccountForeColor;
                this.picStatus.BackgroundImage = UnLoginStatusImage;
                this.listViewAccount.ForeColor = UnLoginCapitalAccountForeColor;
                this.isLoggedIn = false;
            }
            // For every group other than Simulate, the status picture shows the not-logged-in
            // image whatever the login branch above chose, while isLoggedIn keeps its value.
            // Simulate keeps that image and gets a tinted list background instead.
            switch (accountGroup)
            {
                case EnvironmentGroupType.Simulate:
                    this.listViewAccount.BackColor = Color.FromArgb(253, 235, 171);
                    break;
                default:
                    this.picStatus.BackgroundImage = UnLoginStatusImage;
                    break;
            }
            this.lblEnvironmentName.Text = envrionment.DTSHostName;
            // Starts collapsed to the title bar. With the designer's 23 px title this gives 23 + 2
            // = 25 px, and accounts added later grow it further.
            this.Height = this.pnlTop.Height + 2;

            //注册其它事件
            GlobalEventManager.SolutionChanged += new GlobalEventManager.SolutionChangedHandler(GlobalEventManager_SolutionChanged);
            // These static subscriptions are removed in Dispose.
            GlobalEventManager.VELRITORLogOff += new GlobalEventManager.EnvironmentHandler(GlobalEventManager_VELRITORLogOff);
        }

        /// <summary>
        /// 鼠标移过时重绘所在的资金账号项
        /// </summary>
        private void listViewAccount_MouseMove(object sender, MouseEventArgs e)
        {
            // Repaints only the hovered row, and Update forces the owner-draw handler to run right
            // away rather than at the next idle paint.
            ListViewItem hoverItem = listViewAccount.GetItemAt(e.X, e.Y);
            if (hoverItem != null)
            {
                listViewAccount.Invalidate(hoverItem.Bounds);
                listViewAccount.Update();
            }
        }
        #endregion

        #region 父级框体的收缩功能支持

        /// <summary>
        /// 收缩指示
        /// </summary>
        public bool IsCollapsed
        {
            // Returns the list's visibility, so it is true while the accounts are shown.
            get { return listViewAccount.Visible; }
        }

        public int titleRegionHeight
        {
            // The same title height the constructor uses for the collapsed control: the panel
            // height plus 2.
            get { return pnlTop.Height + 2; }
        }
        #endregion

        #region 环境选中指示

        /// <summary>
        /// 环境是否选中
        /// </summary>
        private volatile bool isSelected = false;

        /// <summary>
        /// 环境选中项,该属性在设计器里面不可见且不可被引用
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public List<SolutionInfo> Solutions
        {
            // Returns null at design time. At run time it returns the live list rather than a
            // copy, which GetSolutionList may be clearing and refilling on a background thread.
            get
            {
                if (this.DesignMode)
                {
                    return null;
                }
                return solutions;
            }
        }
        #endregion

        #region 绑定、环境状态属性
        /// <summary>
        /// DTSSM环境配置参数
        /// </summary>
        public DTSEnvironmentInfo EnvrionmentInfo
        {
            get { return envrionmentInfo; }
            set
            {
                envrionmentInfo = value;
                // Also resets the login flag from IsNeedLogin, without changing colours, images or
                // isSubAdmin.
                isLoggedIn = !value.IsNeedLogin;
            }
        }

        /// <summary>
        /// 环境名的颜色
        /// </summary>
        public Color EnvironmentNameColor
        {
            set { this.lblEnvironmentName.ForeColor = value; }
        }

        /// <summary>
        /// 状态图片、登陆环境状态图片
        /// </summary>
        public Image StatusImage
        {
            set { this.picStatus.BackgroundImage = value; }
        }

        #region 私有状态
        private DTSEnvironmentInfo envrionmentInfo;
        /// <summary>
        /// 环境是否已登录
        /// </summary>
        private bool isLoggedIn;

        /// <summary>
        /// Starts from the environment's IsAdmin flag and is recomputed in GetSolutionList from the
        /// role mapping query.
        /// </summary>
        private bool isSubAdmin;

        public bool IsSubAdmin { get { return isSubAdmin; } }

        /// <summary>
        /// 环境分组类型
        /// </summary>
        private EnvironmentGroupType accountGroup;
        #endregion

        /// <summary>
        /// 是否登录
        /// </summary>
        public bool IsLoggedIn { get { return isLoggedIn; } }

        /// <summary>
        /// 是否选中环境
        /// </summary>
        public bool IsSelected { get { return isSelected; } }

        public EnvironmentGroupType AccountGroupType
        {
            get { return accountGroup; }
        }

        #endregion

        #region 绑定环境资源
        /// <summary>
        /// Status images for the three states: not logged in, logged in, and logged in and
        /// selected.
        /// </summary>
        public static Image UnLoginStatusImage { get { return Resources.UnLoggedInUser; } }

        public static Image UserLoggedInStatusImage { get { return Resources.SimulateUserLoggedIn; } }

        public static Image SelectedUserLoggedInStatusImage { get { return Resources.TransactionUserLoggedIn; } }

        /// <summary>
        /// Text colours: grey for not logged in or uncertified, lighter grey for logged in or
        /// certified accounts, orange for the selected environment name, and white for a selected
        /// account row.
        /// </summary>
        public static Color UnLoginCapitalAccountForeColor { get { return Color.FromArgb(0x64, 0x64, 0x64); } }

        public static Color LoginCapitalAccountForeColor { get { return Color.FromArgb(0xc4, 0xc4, 0xc4); } }

        public static Color SelectedEnvironmentForeColor { get { return Color.FromArgb(0xFF, 0xA4, 0); } }

        public static Color SelectedCapitalAccountForeColor { get { return Color.FromArgb(0xFF, 255, 255); } }
        #endregion

        #region 处理Solution
        /// <summary>
        /// Applies the not-logged-in style only when the log-off is for this system ID and the
        /// environment is logged in. SetUnLoginStyle also forgets certified accounts and clears the
        /// selection.
        /// </summary>
        void GlobalEventManager_VELRITORLogOff(EnvironmentEventArgs e)
        {
            if (e.DTSSystemID != envrionmentInfo.DTSSystemID)
            {
                return;
            }
            if (isLoggedIn)
            {
                SetUnLoginStyle();
            }
        }

        /// <summary>
        /// DTS solution发生改变后通知所有的DTSSM重新绑定Solution列表
        /// </summary>
        private void GlobalEventManager_SolutionChanged(EnvironmentEventArgs e)
        {
            if (e.DTSSystemID != envrionmentInfo.DTSSystemID)
            {
                return;
            }
            //如果当前的solutionc处于选中状态，则重新加载solution列表
            if (isSelected)
            {
                // When selected, this reloads synchronously on the calling thread and then raises
                // Selected with the new list. GetSolutionList's finally block also queues a
                // RefreshSelectedSolution when the handle exists.
                log.Info("Solution发生了变化，重新加载solution");
                GetSolutionList();
                lock (this.solutionLock)
                {
                    OnSelected(new SolutionEventArgs(envrionmentInfo.DTSSystemID, solutions, isSubAdmin));
                }
                isSelected = true;
            }
            else
            {
                // When not selected, the reload runs on a background thread and raises no
                // Selected, unless the first-selection logic in GetSolutionList picks this
                // environment.
                GetSolution();
            }
        }

        private void EnvironmentAccount_Load(object sender, EventArgs e)
        {
            //设计时加载机制不一样
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null && LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                log.InfoFormat(string.Format("窗口初始化，加载环境{0}:{1}下资金账号。", envrionmentInfo.DTSHostName, envrionmentInfo.WebServicesURL));
                // Accounts and solutions load on two separate background threads, so their
                // completion order is not fixed.
                this.RefreshCapitalAccountList(true);
                this.GetSolution();
            }
        }

        /// <summary>
        /// 后台获取Solution列表
        /// </summary>
        private void GetSolution()
        {
            // Starts a new background thread on each call, so it does not block exit. Overlapping
            // calls each clear and refill the same shared list.
            new Thread(new ThreadStart(GetSolutionList)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 获取当前用户的Solution列表
        /// </summary>
        private void GetSolutionList()
        {
            // Clears and refills the shared list from GDTSUPGetSolution, may auto-select this
            // environment on the first load, and recomputes isSubAdmin. Errors are only logged,
            // and the finally block re-raises Selected when the environment is selected.
            try
            {
                //清空Solution集合
                lock (this.solutionLock)
                {
                    // Clearing under the lock means a Selected handler holding this same list sees
                    // it empty until rows are added again.
                    solutions.Clear();
                    log.Info("清空现有solution,重新加载。");
                }

                // Picks the one environment to auto-select: the one matching the start-up logon ID
                // if there is one, otherwise EnvironmentManager's first environment that is not
                // logged in.
                bool isFirstPopEnvironment = false;

                if (blfirstSelect)
                {
                    if (!string.IsNullOrEmpty(GlobalVariables.StartParams.LogonID))
                    {
                        if (envrionmentInfo.DTSSystemID == GlobalVariables.StartParams.LogonID)
                        {
                            isFirstPopEnvironment = true;
                        }
                    }
                    else
                    {
                        if (envrionmentInfo.DTSSystemID == EnvironmentManager.FirstUnLoginEnvironment.DTSSystemID)
                        {
                            isFirstPopEnvironment = true;
                        }
                    }
                }

                log.InfoFormat("环境{0}是否刷新Solution：{1}。", envrionmentInfo.ToString(), isFirstPopEnvironment.ToString());

                // Auto-selects at most once, only when logged in, and only once a handle exists,
                // because SelectEnvironment queues itself with BeginInvoke from this thread. It
                // runs before the solutions are fetched, so that first Selected may carry a partly
                // filled list. The finally block raises Selected again only if isSelected has been
                // set by then.
                if (isFirstPopEnvironment && IsLoggedIn && blfirstSelect && this.IsHandleCreated)
                {
                    log.InfoFormat("环境{0}已登录，并且非第一次登录(有可能是投顾服务登录),选中当前环境。", envrionmentInfo.ToString());
                    SelectEnvironment();
                    blfirstSelect = false;//设置为非第一次显示
                }

                // Queries this user's solutions through the web service client for this
                // environment's URL.
                DataTable tblSolution = WebServices.Instance[envrionmentInfo.WebServicesURL].GDTSUPGetSolution(envrionmentInfo.DTSUserID);

                if (tblSolution == null || tblSolution.Rows.Count == 0)
                {
                    log.InfoFormat(string.Format("用户{0}在环境【{1}】下的Solution信息为空。", envrionmentInfo.DTSUserID, envrionmentInfo.WebServicesURL));
                }
                log.InfoFormat(string.Format("用户{0}在环境【{1}】下的有{2}个Solution。", envrionmentInfo.DTSUserID, envrionmentInfo.WebServicesURL, tblSolution.Rows.Count));

                // With two or more rows, the default view sorts by SolutionID and ToTable builds a
                // new sorted table that replaces the disposed original. Tables with zero or one
                // row are used as they are.
                if (tblSolution != null && tblSolution.Rows.Count > 1)
                {
                    DataView dataView = tblSolution.DefaultView;
                    dataView.Sort = "SolutionID";
                    tblSolution.Dispose();
                    tblSolution = dataView.ToTable();
                    dataView.Dispose();
                }

                // Each value goes through ToString, so DBNull becomes an empty string. Each Add
                // takes the lock on its own, so readers can see a partly filled list.
                foreach (DataRow drSolution in tblSolution.Rows)
                {
                    SolutionInfo solution = new SolutionInfo();
                    solution.RoleSolutionID = drSolution["RoleSolutionID"].ToString();
                    solution.SolutionID = drSolution["SolutionID"].ToString();
                    solution.DisplayName = drSolution["DisplayName"].ToString();
                    solution.CanDisplay = drSolution["CanDisplay"].ToString();
                    solution.CanOpen = drSolution["CanOpen"].ToString();

                    lock (this.solutionLock)
                    {
                        solutions.Add(solution);
                    }
                }

                if (tblSolution != null)
                {
                    tblSolution.Dispose();
                }


                // Loads the user mapping for role 998; whether this environment's DTS user appears
                // in it decides isSubAdmin.
                DataTable results = WebServices.Instance[envrionmentInfo.WebServicesURL].GDTSRoleMapDTSUserGetBy(998);
                if (results.Rows.Count > 0)
                {
                    // Doubles single quotes so the ID stays inside the quoted DataTable.Select
                    // literal; a null ID is treated as an empty string.
                    isSubAdmin = results.Select(string.Format("DTSUserID='{0}'", (envrionmentInfo.DTSUserID ?? string.Empty).Replace("'", "''"))).Length > 0;
                    if (isSubAdmin)
                    {
                        // A match is recorded in the shared per-system dictionary under that
                        // dictionary's lock. A non-match leaves any existing entry unchanged.
                        lock (GlobalVariables.SystemIDSubAdminDic)
                        {
                            GlobalVariables.SystemIDSubAdminDic[this.envrionmentInfo.DTSSystemID] = isSubAdmin;
                        }
                    }
                    // The configured IsAdmin flag still counts, so the result is true if either
                    // source says so. When the mapping query returns no rows, isSubAdmin keeps its
                    // previous value.
                    isSubAdmin = isSubAdmin || this.envrionmentInfo.IsAdmin;
                }

                if (results != null)
                {
                    results.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and whatever part of the list was already filled
                // stays.
                log.Error("获取环境【" + envrionmentInfo.WebServicesURL + "】下的Solution信息失败，具体信息如下：" + ex.Message);
            }
            finally
            {
                try
                {
                    log.InfoFormat("环境{0}当前Soluiton是否选中:{1}。", envrionmentInfo.ToString(), isSelected.ToString());
                    // Runs whether or not loading succeeded. It needs a handle because
                    // RefreshSelectedSolution calls BeginInvoke from this background thread.
                    if (isSelected && this.IsHandleCreated)
                    {
                        log.InfoFormat("环境{0}已选中，但soluton发生了改变，刷新当前solution。", envrionmentInfo.ToString());
                        RefreshSelectedSolution();
                    }
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("环境【{0}】失败，具体信息如下:{1}.", envrionmentInfo, ex.Message);
                }
            }
        }

        /// <summary>
        /// 刷新选中的Solution
        /// </summary>
        private delegate void RefreshSolution();

        /// <summary>
        /// Raises Selected again on the UI thread with the current solutions. Called off the UI
        /// thread, it queues itself and returns.
        /// </summary>
        private void RefreshSelectedSolution()
        {
            // A disposed control cannot BeginInvoke, so the refresh is dropped.
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new RefreshSolution(RefreshSelectedSolution));
                return;
            }
            log.InfoFormat(string.Format("环境{0}已选中，但soluton发生了改变，刷新当前solution。", envrionmentInfo.WebServicesURL));
            // Locks on solutionLock, the same lock the writers in GetSolutionList use.
            lock (this.solutionLock)
            {
                OnSelected(new SolutionEventArgs(envrionmentInfo.DTSSystemID, solutions, isSubAdmin));
            }
        }

        #endregion

        #region 处理资金账号

        /// <summary>
        /// 刷新此环境下得资金账号列表
        /// </summary>
        private void RefreshCapitalAccountList(bool sendUpdateToVELRITOR)
        {
            // The bool is boxed as the thread argument and parsed back from its text in
            // GetCapitalAccountList.
            new Thread(new ParameterizedThreadStart(GetCapitalAccountList)) { IsBackground = true }.Start(sendUpdateToVELRITOR);
        }

        /// <summary>
        /// 获取资金账号
        /// </summary>
        private void GetCapitalAccountList(object obj)
        {
            // The account lock stops two loads from interleaving their clear and add steps. Their
            // UI work is queued with BeginInvoke in the same order it is requested.
            try
            {
                lock (this.getAccountLock)
                {
                    // Queued before any AddItem from this load, so the UI thread removes the old
                    // rows first.
                    ClearItem();
                    // Puts the user ID into the SQL text with single quotes doubled; a null ID
                    // becomes an empty string.
                    Result result = WebServices.Instance[envrionmentInfo.WebServicesURL].QueryCommonTableSyncDBLib(
                         string.Format(SQLSentence.QueryCapitalAccountList, (this.envrionmentInfo.DTSUserID ?? string.Empty).Replace("'", "''")),
                        "_ClientTable_new"

                    );
                    log.InfoFormat(string.Format("加载环境{0}:{1}下的资金账号列表。", envrionmentInfo.DTSHostName, envrionmentInfo.WebServicesURL));
                    if (result.Success)
                    {
                        // The service returns the table serialized in StrData.
                        DataTable tblAccounts = CommonFunction.DeserializeDataTable(result.StrData);
                        if (tblAccounts == null || tblAccounts.Rows.Count == 0)
                        {
                            log.InfoFormat(string.Format("环境{0}下的资金账号为空。", envrionmentInfo.WebServicesURL));
                            // Returning here exits the method, so the colour refresh after the try
                            // block is skipped for an empty list.
                            return;
                        }
                        foreach (DataRow drAccount in tblAccounts.Rows)
                        {
                            // InvestorID is both the item key and the first added sub-item.
                            // Sub-item 0 is the blank first column, so the ID is sub-item 1, which
                            // the drawing and certification code compare against.
                            string clientID = drAccount["InvestorID"].ToString();
                            ListViewItem item = new ListViewItem();
                            item.Name = clientID;
                            item.SubItems.Add(clientID);
                            item.SubItems.Add(drAccount["ClientName"].ToString());
                            // The type column shows a label derived from ReserveString.
                            item.SubItems.Add(GetInvestType(drAccount["ReserveString"].ToString()));
                            AddItem(item, clientID);
                        }
                        if (tblAccounts != null)
                        {
                            tblAccounts.Dispose();
                        }

                        //通知DTSSM获取认证状态
                        bool isSendMessageToVELRITOR = false;
                        // The boxed bool's ToString gives "True" or "False", which TryParse reads
                        // back; a failed parse leaves false.
                        bool.TryParse(obj.ToString(), out isSendMessageToVELRITOR);
                        // Only for the DZH login type: after a full load, asks each VELRITOR control
                        // bar for this environment to send its investor certification state.
                        // Certification-driven refreshes pass false so they do not trigger another
                        // request.
                        if (isSendMessageToVELRITOR && GlobalVariables.LogInType == LogType.DZH)
                        {
                            List<IntPtr> controlList = CommonFunction.GetEnvironmentVELRITORMainControlBars(this.envrionmentInfo);
                            foreach (IntPtr bar in controlList)
                            {
                                CommonFunction.SendMessageToVELRITOR(bar, DTSSMDWData.GetInvestor);
                            }
                        }
                    }
                    else
                    {
                        log.Error("获取环境【" + envrionmentInfo.WebServicesURL + "】下的资金账号列表失败。");
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("获取环境【" + envrionmentInfo.WebServicesURL + "】下的资金账号列表失败，具体信息如下：" + ex.Message);
            }
            // Reached after success, a failed result or an exception, and repaints the rows whose
            // IDs are certified.
            this.UpdateCertificatedItemForeColor();
        }

        /// <summary>
        /// Maps the trimmed, lower-cased codes s, f and m to the stock, futures and credit labels.
        /// Any other value, including empty, gives an empty string.
        /// </summary>
        private string GetInvestType(string reserverString)
        {
            reserverString = reserverString.Trim();
            string result = string.Empty;
            switch (reserverString.ToLower())
            {
                case "s":
                    result = "股票";
                    break;
                case "f":
                    result = "期货";
                    break;
                case "m":
                    result = "信用";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 向ListView中添加资金账号
        /// </summary>
        private delegate void AddListViewItem(ListViewItem item, string key);

        /// <summary>
        /// Marshals to the UI thread, shows the list, skips keys already present, then grows the
        /// control by one row height and reports that height to the parent.
        /// </summary>
        private void AddItem(ListViewItem item, string key)
        {
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AddListViewItem(AddItem), new object[] { item, key });
                return;
            }
            // Showing the list expands the panel on the first account. Its height then comes only
            // from the per-row increases below.
            if (!listViewAccount.Visible)
            {
                listViewAccount.Visible = true;
            }
            // For a duplicate InvestorID the first row is kept; later ones are only logged and add
            // no height.
            if (listViewAccount.Items.ContainsKey(key))
            {
                log.InfoFormat(string.Format("已存在资金账号ID为{0}的资金账号。", key));
                return;
            }
            listViewAccount.Items.Add(item);

            // Example: for a 17 px row the parent is told to grow by 17, and this control's Height
            // also grows by 17.
            this.OnBindingAccountCompleted(new BindingCapitalAccountComplementEventArgs(new Size(0, item.Bounds.Height)));

            this.Height += item.Bounds.Height;
        }

        #endregion

        #region 收缩/伸展

        /// <summary>
        /// With no accounts, a double-click only selects the environment. Otherwise it toggles the
        /// list, changes Height by the list's current height, notifies the parent and then selects.
        /// </summary>
        void pnlTop_DoubleClick(object sender, EventArgs e)
        {
            if (listViewAccount.Items.Count == 0)
            {
                this.SelectEnvironment();
                return;
            }

            if (listViewAccount.Visible)
            {
                this.listViewAccount.Visible = false;
                // Expanding adds the list height back, so Height returns to its old value as long
                // as the list height does not change between toggles.
                this.Height -= this.listViewAccount.Height;

                CollapseEventArg eventArg = new CollapseEventArg(true, this.listViewAccount.Height, pnlTop.Height);
                this.OnCollapse(eventArg);
            }
            else
            {
                // Grows first, then raises the event and shows the list, so the docked list fills
                // the restored space when it appears.
                this.Height += this.listViewAccount.Height;
                CollapseEventArg eventArg = new CollapseEventArg(false, this.listViewAccount.Height, pnlTop.Height);

                this.OnCollapse(eventArg);
                this.listViewAccount.Visible = true;

                this.Update();
            }

            // SelectEnvironment does nothing unless the environment is logged in and not yet
            // selected.
            SelectEnvironment();
        }

        private delegate void AutoSelectEnvironemnt();

        /// <summary>
        /// Off the UI thread, it queues itself only when logged in and not selected. On the UI
        /// thread, it raises Selected under the solution lock, shows the selection bar, swaps the
        /// status image and colour, and sets isSelected last, so a repeated call does nothing.
        /// </summary>
        public void SelectEnvironment()
        {
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                if (this.isLoggedIn && !this.isSelected)
                {
                    this.BeginInvoke(new AutoSelectEnvironemnt(SelectEnvironment));
                    return;
                }
            }
            else
            {
                if (this.isLoggedIn && !this.isSelected)
                {
                    log.InfoFormat(string.Format("环境{0}已选中，刷新当前显示solution。", envrionmentInfo.WebServicesURL));
                    lock (this.solutionLock)
                    {
                        OnSelected(new SolutionEventArgs(envrionmentInfo.DTSSystemID, solutions, isSubAdmin));
                    }
                    PnlSelectedImage.Visible = true;
                    picStatus.BackgroundImage = SelectedUserLoggedInStatusImage;
                    // Moves the picture left by the bar width. ClearSelection moves it back by the
                    // same amount, and EnvironmentAccount_SizeChanged places it again from the
                    // title width.
                    picStatus.Left -= PnlSelectedImage.Width;
                    lblEnvironmentName.ForeColor = SelectedEnvironmentForeColor;
                    this.Update();
                    isSelected = true;
                }
            }
        }

        /// <summary>
        /// A double-click on the name behaves like one on the title.
        /// </summary>
        private void lblAccountName_DoubleClick(object sender, EventArgs e)
        {
            pnlTop_DoubleClick(null, null);
        }

        /// <summary>
        /// A single click selects when logged in; otherwise it asks the host to log in.
        /// </summary>
        private void lblEnvironmentName_Click(object sender, EventArgs e)
        {
            if (isLoggedIn)
            {
                SelectEnvironment();
            }
            else
            {
                OnLoginEnvironment(new EnvironmentEventArgs(envrionmentInfo.DTSSystemID));
            }
        }

        #endregion

        #region 环境状态信息处理

        /// <summary>
        /// 用户点击已登录按钮状态
        /// </summary>
        public void SetLoginStyle()
        {
            // Returns early when already logged in, so only the first call restyles. When
            // selected, it keeps the selected name colour and image and leaves the list colour
            // unchanged.
            if (this.isLoggedIn)
            {
                return;
            }
            if (!this.isSelected)
            {
                this.lblEnvironmentName.ForeColor = LoginCapitalAccountForeColor;
                this.picStatus.BackgroundImage = UserLoggedInStatusImage;
                this.listViewAccount.ForeColor = LoginCapitalAccountForeColor;
            }
            else
            {
                this.lblEnvironmentName.ForeColor = SelectedEnvironmentForeColor;
                this.picStatus.BackgroundImage = SelectedUserLoggedInStatusImage;
            }
            this.isLoggedIn = true;
        }

        /// <summary>
        /// Runs ClearSelection after isLoggedIn is false, so it restores the not-logged-in image
        /// and colour rather than the logged-in ones.
        /// </summary>
        public void SetUnLoginStyle()
        {
            this.lblEnvironmentName.ForeColor = UnLoginCapitalAccountForeColor;
            this.picStatus.BackgroundImage = UnLoginStatusImage;
            this.listViewAccount.ForeColor = UnLoginCapitalAccountForeColor;

            this.CertificatedAccountList.Clear();
            this.listViewAccount.Update();
            this.isLoggedIn = false;
            this.ClearSelection();
        }

        /// <summary>
        /// Guarded by the selection bar's visibility instead of isSelected, and raises no Selected
        /// event.
        /// </summary>
        private void SetSelectedStyle()
        {
            if (!this.PnlSelectedImage.Visible)
            {
                PnlSelectedImage.Visible = true;
                picStatus.BackgroundImage = SelectedUserLoggedInStatusImage;
                picStatus.Left -= PnlSelectedImage.Width;
                lblEnvironmentName.ForeColor = SelectedEnvironmentForeColor;
                this.Update();
                isSelected = true;
            }
        }

        #endregion

        #region 资金账号状态处理

        /// <summary>
        /// Adds non-empty account IDs to the certified list, skipping duplicates. The list has no
        /// lock and is read by the owner-draw code, so this should be called on the UI thread.
        /// Passing isRefreshData reloads the accounts, and that refresh does not ask VELRITOR for
        /// certification again.
        /// </summary>
        public void CapitalAccountLogged(List<string> accountList, bool isRefreshData)
        {
            // Example: if the list holds A and the input is A, "", B, only B is added.
            foreach (string accountID in accountList)
            {
                if(!string.IsNullOrEmpty(accountID)&& !CertificatedAccountList.Contains(accountID))
                {
                    CertificatedAccountList.Add(accountID);
                }
            }
            if (isRefreshData)
            {
                log.InfoFormat(string.Format("资金账号认证成功，加载环境{0}:{1}下资金账号。", envrionmentInfo.DTSHostName, envrionmentInfo.WebServicesURL));
                RefreshCapitalAccountList(false);
            }
            else
            {
                log.InfoFormat(string.Format("资金账号认证成功，改变环境{0}:{1}下资金账号颜色。", envrionmentInfo.DTSHostName, envrionmentInfo.WebServicesURL));
                this.UpdateCertificatedItemForeColor();
            }
        }

        /// <summary>
        /// 清除资金账号列表
        /// </summary>
        private delegate void ClearListViewItem();

        /// <summary>
        /// 加载环境账号前需要先清理原环境账号
        /// </summary>
        private void ClearItem()
        {
            // Removes all rows on the UI thread and hides the list. Only when the list was visible
            // does it shrink Height by the list height and report that negative height to the
            // parent.
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ClearListViewItem(ClearItem));
                return;
            }
            // An empty list needs no height change, because rows are what grew the control.
            if (listViewAccount.Items.Count == 0)
            {
                return;
            }

            listViewAccount.Items.Clear();
            log.InfoFormat(string.Format("清空环境{0}:{1}下的资金账号列表。", envrionmentInfo.DTSHostName, envrionmentInfo.WebServicesURL));
            // A collapsed list already had its height subtracted by the double-click toggle, so it
            // is not subtracted again.
            bool wasVisible = listViewAccount.Visible;
            listViewAccount.Visible = false;
            if (!wasVisible)
            {
                return;
            }
            // Example: clearing a visible 51 px list shrinks Height by 51, and the parent receives
            // -51.
            int removeHeight = listViewAccount.Height;
            Height -= removeHeight;
            OnBindingAccountCompleted(new BindingCapitalAccountComplementEventArgs(new Size(0, -removeHeight)));
        }

        /// <summary>
        /// 更新环境中已经认证过的环境账号颜色
        /// </summary>
        private delegate void UpdateCertificatedAccountForeColor();

        /// <summary>
        /// 更新已认证账号颜色
        /// </summary>
        private void UpdateCertificatedItemForeColor()
        {
            // Changes no property. It invalidates each row whose sub-item 1 matches a certified
            // ID, and the owner-draw handler then picks the lighter colour from
            // CertificatedAccountList.
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateCertificatedAccountForeColor(UpdateCertificatedItemForeColor));
                return;
            }
            foreach (string accountID in this.CertificatedAccountList)
            {
                foreach (ListViewItem item in listViewAccount.Items)
                {
                    if (item.SubItems[1].Text == accountID)
                    {
                        listViewAccount.Invalidate(item.Bounds, true);
                        // Stops at the first match; AddItem's key check keeps IDs unique.
                        break;
                    }
                }
            }
        }
        #endregion

        #region 控件的显示效果

        private void lblEnvironmentName_MouseEnter(object sender, EventArgs e)
        {
            this.toolTip.Show(this.envrionmentInfo.DTSHostName, this.lblEnvironmentName);
            this.Cursor = Cursors.Hand;
        }

        private void picStatus_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void picStatus_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// ToolTip控件的样式
        /// </summary>
        private void toolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            // Fills the tip background, draws a one-pixel frame as two polylines (left and top,
            // then bottom and right) and centres the text.
            using (Brush brush = new SolidBrush(toolTip.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
                e.Graphics.DrawLines(SystemPens.ControlDarkDark, new Point[] { new Point(0, e.Bounds.Height - 1), new Point(0, 0), new Point(e.Bounds.Width - 1, 0) });
                e.Graphics.DrawLines(SystemPens.ControlDarkDark, new Point[] { new Point(0, e.Bounds.Height - 1), new Point(e.Bounds.Width - 1, e.Bounds.Height - 1), new Point(e.Bounds.Width - 1, 0) });

                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.NoFullWidthCharacterBreak | TextFormatFlags.VerticalCenter;
                e.DrawText(flags);
            }
        }

        /// <summary>
        /// 资金账号ListView列表绘制项目事件
        /// </summary>
        private void listViewAccount_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // DrawSubItem runs once per sub-item, so the row background and separators are painted
            // only while drawing column 0.
            if (e.ColumnIndex == 0)
            {
                if (e.Item.Selected)
                {
                    // Shifting the brush to the row origin lines the texture up with each row
                    // instead of the list origin.
                    using (TextureBrush brush = new TextureBrush(Resources.SelectedItem))
                    {
                        brush.TranslateTransform(e.Item.Bounds.X, e.Item.Bounds.Y);
                        e.Graphics.FillRectangle(brush, e.Item.Bounds);
                    }
                }
                else
                {
                    using (SolidBrush backBrush = new SolidBrush(this.listViewAccount.BackColor))
                    {
                        e.Graphics.FillRectangle(backBrush, e.Item.Bounds);
                    }
                }
                using (Pen pen = new Pen(Color.FromArgb(0x00, 0x00, 0x00)))
                {
                    // The last-row check comes first, so a single row gets the last-row style: a
                    // dark line on top and a lighter one at the bottom. The first row gets a black
                    // bottom line, and middle rows get a black bottom line plus a dark top line.
                    if (e.ItemIndex == this.listViewAccount.Items.Count - 1)
                    {
                        pen.Color = Color.FromArgb(0x2A, 0x2A, 0x2A);
                        e.Graphics.DrawLine(pen, new Point(e.Item.Bounds.X, e.Item.Bounds.Y), new Point(this.listViewAccount.Width, e.Item.Bounds.Y));
                        pen.Color = Color.FromArgb(0x53, 0x53, 0x53);
                        e.Graphics.DrawLine(pen, new Point(e.Item.Bounds.X, e.Item.Bounds.Y + e.Item.Bounds.Height), new Point(this.listViewAccount.Width, e.Item.Bounds.Y + e.Item.Bounds.Height));
                    }
                    else if (e.ItemIndex == 0)
                    {
                        e.Graphics.DrawLine(pen, new Point(e.Item.Bounds.X, e.Item.Bounds.Y + e.Item.Bounds.Height - 1), new Point(this.listViewAccount.Width, e.Item.Bounds.Y + e.Item.Bounds.Height - 1));
                    }
                    else
                    {
                        e.Graphics.DrawLine(pen, new Point(e.Item.Bounds.X, e.Item.Bounds.Y + e.Item.Bounds.Height - 1), new Point(this.listViewAccount.Width, e.Item.Bounds.Y + e.Item.Bounds.Height - 1));
                        pen.Color = Color.FromArgb(0x2A, 0x2A, 0x2A);
                        e.Graphics.DrawLine(pen, new Point(e.Item.Bounds.X, e.Item.Bounds.Y), new Point(this.listViewAccount.Width, e.Item.Bounds.Y));
                    }
                }
            }

            // Text colour priority: a selected row is white, then a certified row is lighter grey,
            // else grey. Certification is matched on sub-item 1, the InvestorID.
            Color foreColor = UnLoginCapitalAccountForeColor;
            if (this.CertificatedAccountList.Contains(e.Item.SubItems[1].Text))
            {
                foreColor = LoginCapitalAccountForeColor;
            }

            if (e.Item.Selected)
            {
                foreColor = SelectedCapitalAccountForeColor;
            }

            // NoWrap with EllipsisWord keeps each cell on one line and cuts long text with an
            // ellipsis at a word boundary.
            using (StringFormat format = new StringFormat(StringFormatFlags.DisplayFormatControl | StringFormatFlags.NoWrap))
            {
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisWord;

                using (Brush textBrush = new SolidBrush(foreColor))
                {
                    e.Graphics.DrawString(e.SubItem.Text, this.listViewAccount.Font, textBrush, e.SubItem.Bounds, format);
                }
            }
        }

        /// <summary>
        /// Deselects rows when focus leaves, so the selected-row texture is not left showing.
        /// </summary>
        private void EnvironmentAccount_Leave(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listViewAccount.SelectedItems)
            {
                item.Selected = false;
            }
        }

        /// <summary>
        /// A double-click on an account row selects the environment without collapsing the list.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            this.SelectEnvironment();
        }

        #endregion

        #region 选中状态操作

        /// <summary>
        /// 清除选中状态
        /// </summary>
        public void ClearSelection()
        {
            // Only acts while selected, so picStatus moves back right exactly once per selection.
            if (isSelected)
            {
                PnlSelectedImage.Visible = false;
                if (isLoggedIn)
                {
                    picStatus.BackgroundImage = UserLoggedInStatusImage;
                    lblEnvironmentName.ForeColor = LoginCapitalAccountForeColor;
                }
                else
                {
                    picStatus.BackgroundImage = UnLoginStatusImage;
                    lblEnvironmentName.ForeColor = UnLoginCapitalAccountForeColor;
                }
                picStatus.Left += PnlSelectedImage.Width;
                this.Update();
                isSelected = false;
            }
        }
        #endregion

        private void listViewAccount_SizeChanged(object sender, EventArgs e)
        {
            // Splits the width left after the first column evenly across the other columns.
            // Example: (260 - 26) / 3 = 78 px each.
            int width = (this.Width - this.listViewAccount.Columns[0].Width) / (this.listViewAccount.Columns.Count - 1);
            for (int i = 1; i < this.listViewAccount.Columns.Count; i++)
            {
                this.listViewAccount.Columns[i].Width = width;
            }
            this.listViewAccount.Update();
        }

        private void picStatus_Click(object sender, EventArgs e)
        {
            // While logged in, the status picture asks the host to certify investors; otherwise it
            // asks for a login.
            if (isLoggedIn)
            {
                OnCertificateInvestor(new EnvironmentEventArgs(envrionmentInfo.DTSSystemID));
            }
            else
            {
                OnLoginEnvironment(new EnvironmentEventArgs(envrionmentInfo.DTSSystemID));
            }
        }

        #region 事件中心

        /// <summary>
        /// 选中
        /// </summary>
        protected virtual void OnSelected(SolutionEventArgs e)
        {
            // Handlers run synchronously, and every caller in this control holds solutionLock
            // while raising, so handlers run inside that lock.
            if (this.Selected != null)
            {
                this.Selected(this, e);
            }
        }
        /// <summary>
        /// 登录环境按钮
        /// </summary>
        protected virtual void OnLoginEnvironment(EnvironmentEventArgs e)
        {
            if (LoginEnvironment != null)
            {
                this.LoginEnvironment(this, e);
            }
        }
        /// <summary>
        /// 投资者认证按钮
        /// </summary>
        protected virtual void OnCertificateInvestor(EnvironmentEventArgs e)
        {
            if (CertificateInvestors != null)
            {
                this.CertificateInvestors(this, e);
            }
        }
        /// <summary>
        /// 折叠按钮
        /// </summary>
        protected virtual void OnCollapse(CollapseEventArg e)
        {
            if (this.OnCollapseChanged != null)
            {
                OnCollapseChanged(this, e);
            }
        }
        /// <summary>
        /// 绑定资金账号
        /// </summary>
        protected virtual void OnBindingAccountCompleted(BindingCapitalAccountComplementEventArgs e)
        {
            // Called only from AddItem and ClearItem, both on the UI thread.
            if (OnBindingCapitalAccountCompleted != null)
            {
                OnBindingCapitalAccountCompleted(this, e);
            }
        }
        #endregion

        private void lblEnvironmentName_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(this.lblEnvironmentName);
            this.Cursor = Cursors.Default;
        }

        private void EnvironmentAccount_SizeChanged(object sender, EventArgs e)
        {
            // Keeps picStatus 15 px from the title's right edge and caps the name label to end 10
            // px before it, on one 14 px line. Example: 257 - 20 - 15 = 222, so the label's
            // maximum width is 222 - 25 - 10 = 187.
            this.picStatus.Left = pnlTop.Width - picStatus.Width - 15;
            this.lblEnvironmentName.MaximumSize = new Size(picStatus.Left - lblEnvironmentName.Left - 10, 14);
        }

        /// <summary>
        /// 资源清理
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent always creates components, so after construction the global
            // handlers are removed whenever disposing is true.
            if (disposing && (components != null))
            {
                GlobalEventManager.SolutionChanged -= GlobalEventManager_SolutionChanged;
                GlobalEventManager.VELRITORLogOff -= GlobalEventManager_VELRITORLogOff;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private IContainer components;
        private ControlEx.PanelEX pnlTop;
        private PictureBox picStatus;
        private Label lblEnvironmentName;
        private ColumnHeader codeColumn;
        private ColumnHeader nameColumn;
        private ColumnHeader typeColumn;
        private ListView listViewAccount;
        private ToolTip toolTip;
        /// <summary>
        /// Thin bar docked on the left that marks the selected environment; its width is the shift
        /// applied to picStatus.
        /// </summary>
        private Panel PnlSelectedImage;
        private ColumnHeader columnHeader;
        private ImageList imageList;

        /// <summary>
        /// The list starts hidden and owner-drawn, in details view with no header and no scrolling.
        /// Its first 26 px column is blank, which is why the account ID sits in sub-item 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.listViewAccount = new ListView();
            this.columnHeader = new ColumnHeader();
            this.codeColumn = new ColumnHeader();
            this.nameColumn = new ColumnHeader();
            this.typeColumn = new ColumnHeader();
            this.imageList = new ImageList(this.components);
            this.toolTip = new ToolTip(this.components);
            this.PnlSelectedImage = new Panel();
            this.pnlTop = new ControlEx.PanelEX();
            this.picStatus = new PictureBox();
            this.lblEnvironmentName = new Label();
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewAccount
            // 
            this.listViewAccount.BackColor = Color.FromArgb(16, 16, 16);
            this.listViewAccount.BorderStyle = BorderStyle.None;
            this.listViewAccount.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader,
                this.codeColumn,
                this.nameColumn,
                this.typeColumn});
            this.listViewAccount.Dock = DockStyle.Fill;
            this.listViewAccount.Font = new Font("宋体", 10F);
            this.listViewAccount.ForeColor = Color.FromArgb(95, 95, 95);
            this.listViewAccount.FullRowSelect = true;
            this.listViewAccount.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewAccount.LargeImageList = this.imageList;
            this.listViewAccount.Location = new Point(3, 23);
            this.listViewAccount.Margin = new Padding(0);
            this.listViewAccount.MultiSelect = false;
            this.listViewAccount.Name = "listViewAccount";
            this.listViewAccount.OwnerDraw = true;
            this.listViewAccount.Scrollable = false;
            this.listViewAccount.ShowItemToolTips = true;
            this.listViewAccount.Size = new Size(257, 207);
            this.listViewAccount.SmallImageList = this.imageList;
            this.listViewAccount.StateImageList = this.imageList;
            this.listViewAccount.TabIndex = 1;
            this.listViewAccount.UseCompatibleStateImageBehavior = false;
            this.listViewAccount.View = View.Details;
            this.listViewAccount.Visible = false;
            this.listViewAccount.SizeChanged += new EventHandler(this.listViewAccount_SizeChanged);
            this.listViewAccount.DoubleClick += new EventHandler(this.listView1_DoubleClick);
            this.listViewAccount.DrawSubItem += new DrawListViewSubItemEventHandler(this.listViewAccount_DrawSubItem);
            // 
            // columnHeader
            // 
            this.columnHeader.Width = 26;
            // 
            // codeColumn
            // 
            this.codeColumn.Text = "code";
            this.codeColumn.Width = 110;
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "name";
            this.nameColumn.Width = 88;
            // 
            // typeColumn
            // 
            this.typeColumn.Text = "type";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new Size(20, 22);
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // toolTip
            // 
            this.toolTip.ForeColor = SystemColors.ActiveCaptionText;
            this.toolTip.OwnerDraw = true;
            this.toolTip.Draw += new DrawToolTipEventHandler(this.toolTip_Draw);
            // 
            // PnlSelectedImage
            // 
            this.PnlSelectedImage.BackgroundImage = Resources.SelectedEnvironment;
            this.PnlSelectedImage.BackgroundImageLayout = ImageLayout.Stretch;
            this.PnlSelectedImage.Dock = DockStyle.Left;
            this.PnlSelectedImage.Location = new Point(0, 0);
            this.PnlSelectedImage.Name = "PnlSelectedImage";
            this.PnlSelectedImage.Size = new Size(3, 230);
            this.PnlSelectedImage.TabIndex = 2;
            this.PnlSelectedImage.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = Color.Transparent;
            this.pnlTop.BackgroundImage = Resources.EnvironmentBackGround;
            this.pnlTop.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlTop.BorderWidth = 2;
            this.pnlTop.BottomBorderColor = Color.Black;
            this.pnlTop.Controls.Add(this.picStatus);
            this.pnlTop.Controls.Add(this.lblEnvironmentName);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.IsDrawBorder = false;
            this.pnlTop.IsTopLevelShown = false;
            this.pnlTop.LeftBorderColor = Color.Black;
            this.pnlTop.Location = new Point(3, 0);
            this.pnlTop.Margin = new Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBorderColor = Color.Black;
            this.pnlTop.Size = new Size(257, 23);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.TopBorderColor = Color.Black;
            this.pnlTop.DoubleClick += new EventHandler(this.pnlTop_DoubleClick);
            // 
            // picStatus
            // 
            this.picStatus.BackColor = Color.Transparent;
            this.picStatus.BackgroundImage = Resources.UnLoggedInUser;
            this.picStatus.BackgroundImageLayout = ImageLayout.Center;
            this.picStatus.Location = new Point(230, 1);
            this.picStatus.Margin = new Padding(0);
            this.picStatus.Name = "picStatus";
            this.picStatus.Size = new Size(20, 20);
            this.picStatus.TabIndex = 2;
            this.picStatus.TabStop = false;
            this.picStatus.DoubleClick += new EventHandler(this.pnlTop_DoubleClick);
            this.picStatus.MouseLeave += new EventHandler(this.picStatus_MouseLeave);
            this.picStatus.Click += new EventHandler(this.picStatus_Click);
            this.picStatus.MouseEnter += new EventHandler(this.picStatus_MouseEnter);
            // 
            // lblEnvironmentName
            // 
            this.lblEnvironmentName.AutoSize = true;
            this.lblEnvironmentName.BackColor = Color.Transparent;
            this.lblEnvironmentName.Font = new Font("宋体", 10F);
            this.lblEnvironmentName.ForeColor = Color.FromArgb(95, 95, 95);
            this.lblEnvironmentName.Location = new Point(25, 7);
            this.lblEnvironmentName.Name = "lblEnvironmentName";
            this.lblEnvironmentName.Size = new Size(63, 14);
            this.lblEnvironmentName.TabIndex = 1;
            this.lblEnvironmentName.Text = "本地环境";
            this.lblEnvironmentName.MouseLeave += new EventHandler(this.lblEnvironmentName_MouseLeave);
            this.lblEnvironmentName.DoubleClick += new EventHandler(this.lblAccountName_DoubleClick);
            this.lblEnvironmentName.Click += new EventHandler(this.lblEnvironmentName_Click);
            this.lblEnvironmentName.MouseEnter += new EventHandler(this.lblEnvironmentName_MouseEnter);
            // 
            // EnvironmentAccount
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(25, 25, 25);
            this.Controls.Add(this.listViewAccount);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.PnlSelectedImage);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "EnvironmentAccount";
            this.Size = new Size(260, 230);
            this.Load += new EventHandler(this.EnvironmentAccount_Load);
            this.Leave += new EventHandler(this.EnvironmentAccount_Leave);
            this.SizeChanged += new EventHandler(this.EnvironmentAccount_SizeChanged);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
