/*
 * Defines the strategy operation codes, the event argument types that carry strategy, node-type
 * and file operations, and the navigator control that shows the local strategy tree and the server
 * environment tree on two tabs. Trees and dialogs report work through the control's static events,
 * which the matching static On methods raise, and the main form handles them. Because the events
 * are static, every navigator instance shares one set of handlers. On load, a background thread
 * asks each registered environment's web service for its strategy categories and adds them to the
 * environment tree, one environment at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Common
{
    /// <summary>对策略的操作</summary>
    public enum StrategyOperateEnum
    {
        /// <summary>
        /// Members after None take 1, 2, 3 and so on in declared order, so inserting a member
        /// shifts the values of all members after it.
        /// </summary>
        None = 0,
        Start,
        DebugRun,
        Stop,
        Edit,
        UpdateStrategy,
        /// <summary>导航树的策略列表需要刷新</summary>
        RefreshList,
    }
}

namespace DesignView.CustomControls
{
    /// <summary>
    /// Describes one strategy operation. The strategy is named either by its tree node or, for
    /// starts and stops reported from outside, by GUID and version.
    /// </summary>
    public class StrategyOperateEventArgs : EventArgs
    {
        /// <summary>
        /// Used for operations raised by the navigator itself: isNewAdd is false and no strategy
        /// type is given.
        /// </summary>
        public StrategyOperateEventArgs(StrategyNode? strategyNode, StrategyOperateEnum strategyOperate)
            : this(strategyNode, strategyOperate, false, null)
        {
        }

        /// <param name="isNewAdd">列表因新加的策略而刷新</param>
        /// <param name="strategyType">新加策略所在的策略类型</param>
        public StrategyOperateEventArgs(StrategyNode? strategyNode, StrategyOperateEnum strategyOperate, bool isNewAdd, string strategyType)
        {
            StrategyNode = strategyNode ?? default(StrategyNode);
            StrategyOperate = strategyOperate;
            IsNewAdd = isNewAdd;
            StrategyType = strategyType;
        }

        /// <summary>
        /// A strategy started or stopped outside the navigator (VELRITOR reports it by window
        /// message): the strategy is named by GUID and version; isStarted is true when it was
        /// started by the Studio's own start request.
        /// </summary>
        public StrategyOperateEventArgs(string strategyGuid, string strategyVersion, StrategyOperateEnum strategyOperate, StartType startType)
            : this(strategyGuid, strategyVersion, strategyOperate, startType, false)
        {
        }

        /// <summary>
        /// Chains with a null node, so StrategyNode holds its default and the strategy is known
        /// only by StrategyGuid and StrategyVersion. IsNewAdd is false and StrategyType is null.
        /// </summary>
        public StrategyOperateEventArgs(string strategyGuid, string strategyVersion, StrategyOperateEnum strategyOperate, StartType startType, bool isStarted)
            : this(null, strategyOperate, false, null)
        {
            StrategyGuid = strategyGuid;
            StrategyVersion = strategyVersion;
            StartType = startType;
            IsStarted = isStarted;
        }

        /// <summary>
        /// All properties have private setters, so an instance cannot change after construction.
        /// </summary>
        public StrategyNode StrategyNode { get; private set; }
        public StrategyOperateEnum StrategyOperate { get; private set; }
        public bool IsNewAdd { get; private set; }
        public string StrategyType { get; private set; }
        public string StrategyGuid { get; private set; }
        public string StrategyVersion { get; private set; }
        public StartType StartType { get; private set; }
        public bool IsStarted { get; private set; }
    }

    /// <summary>导航树选中节点的类型变了（主窗体据此切换菜单与工具条）。</summary>
    public class StrategyNodeTypeEventArgs : EventArgs
    {
        /// <summary>
        /// The permission dictionary is kept by reference, not copied, so handlers see any changes
        /// the sender makes to it afterwards.
        /// </summary>
        public StrategyNodeTypeEventArgs(string nodeType, bool isSystemStrategy, Dictionary<string, List<string>> noPermissionTypeDic)
        {
            NodeType = nodeType;
            IsSystemStrategy = isSystemStrategy;
            NoPermissionTypeDic = noPermissionTypeDic;
        }

        public string NodeType { get; private set; }
        public bool IsSystemStrategy { get; private set; }
        public Dictionary<string, List<string>> NoPermissionTypeDic { get; private set; }
    }

    /// <summary>导航树对文件与策略的操作，由主窗体执行（打开、关闭、改名、删除、检查、解析……）。</summary>
    public class OpenLuaEventArgs : EventArgs
    {
        /// <summary>
        /// Copies the node's type, strategy type, full path and name, so strategyNode must not be
        /// null. A null node type becomes empty, which lets handlers compare it without a null
        /// check.
        /// </summary>
        public OpenLuaEventArgs(LuaFileOperateEnum operate, StrategyNode strategyNode)
        {
            LuaOperateEnum = operate;
            StrategyNode = strategyNode;
            NodeType = strategyNode.NodeType ?? string.Empty;
            StrategyType = strategyNode.StrategyType;
            FileFullName = strategyNode.FullPath;
            FileName = strategyNode.Name;
        }

        /// <summary>刷新某一策略类型（或用户模块分类）的列表。</summary>
        public OpenLuaEventArgs(LuaFileOperateEnum operate, string strategyType)
        {
            // Only the operation and strategy type are set. NodeType is empty and the file and
            // node fields stay null.
            LuaOperateEnum = operate;
            StrategyType = strategyType;
            NodeType = string.Empty;
        }

        /// <summary>改名：旧的全路径、新的名称与节点类型。</summary>
        public OpenLuaEventArgs(string oldFileFullName, string newName, string nodeType)
        {
            LuaOperateEnum = LuaFileOperateEnum.Rename;
            FileFullName = oldFileFullName;
            FileName = newName;
            // The new path keeps the old directory, so C:\s\a.lua renamed to b.lua gives
            // C:\s\b.lua. When the old path has no directory part, the directory comes back empty
            // or null and the result is just the new name.
            NewFileFullName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(oldFileFullName) ?? string.Empty, newName);
            NodeType = nodeType;
        }

        /// <summary>打开环境的网页。</summary>
        public OpenLuaEventArgs(LuaFileOperateEnum operate, Uri url, string titleText, string dtsSystemID, string categoryName, string l2cUrl, string categoryID, bool isL2C)
        {
            // Carries a request to open an environment's web page. The file fields stay null and
            // NodeType is empty.
            LuaOperateEnum = operate;
            URL = url;
            TitleText = titleText;
            DTSSystemID = dtsSystemID;
            CategoryName = categoryName;
            L2CURL = l2cUrl;
            CategoryID = categoryID;
            IsL2C = isL2C;
            NodeType = string.Empty;
        }

        /// <summary>
        /// Unlike the other argument types, these properties have public setters, so the sender can
        /// fill extra fields such as StrategyFiles or NoPermissionTypeDic after construction.
        /// </summary>
        public LuaFileOperateEnum LuaOperateEnum { get; set; }
        public StrategyNode StrategyNode { get; set; }
        public string NodeType { get; set; }
        public string StrategyType { get; set; }
        public string FileFullName { get; set; }
        public string FileName { get; set; }
        public string NewFileFullName { get; set; }
        /// <summary>删除或关闭整个策略时它的全部文件</summary>
        public string[] StrategyFiles { get; set; }
        public Dictionary<string, List<string>> NoPermissionTypeDic { get; set; }
        public Uri URL { get; set; }
        public string TitleText { get; set; }
        public string DTSSystemID { get; set; }
        public string CategoryName { get; set; }
        public string L2CURL { get; set; }
        public string CategoryID { get; set; }
        public bool IsL2C { get; set; }
    }

    /// <summary>
    /// 工作室左侧的导航：“策略”页是本地与系统策略树（StrategyEnvironment），“环境”页是服务器环境树
    /// （TestEnvironment）。树上的操作经这里的静态事件交给主窗体。
    /// </summary>
    public class NavigationControl : BaseControl
    {
        /// <summary>
        /// One logger for the class, named after its declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void RunStrategyEventHandle(StrategyOperateEventArgs e);
        public delegate void ReloadStrategyEventHandel(object sender, EventArgs e);
        public delegate void OperateLuaEventHandler(OpenLuaEventArgs e);
        public delegate void SelectedNodeTypeChangedHandler(StrategyNodeTypeEventArgs e);

        /// <summary>运行、调试、编辑、刷新策略（主窗体与对话框发出，策略树执行）</summary>
        public static event RunStrategyEventHandle RunStrategy;
        /// <summary>策略树重读配置</summary>
        public static event ReloadStrategyEventHandel ReloadStrategy;
        /// <summary>树上对文件的操作，主窗体执行</summary>
        public static event OperateLuaEventHandler OperateLuaEventHandle;
        public static event SelectedNodeTypeChangedHandler SelectedNodeTypeChanged;
        /// <summary>删除了策略分类</summary>
        public static event EventHandler DeleteStrategyCategory;

        private readonly TabControl tabControl = new TabControl();
        private readonly StrategyEnvironment strategyEnvironment;
        private readonly TestEnvironment testEnvironment;

        public NavigationControl()
        {
            TabText = "导航";
            strategyEnvironment = new StrategyEnvironment();
            // Each environment control gets a back-reference to this navigator before it is placed
            // on its page.
            strategyEnvironment.NavigationControl = this;
            testEnvironment = new TestEnvironment(EnvironmentGroupType.None);
            testEnvironment.NavigationControl = this;
            AddPage("策略", strategyEnvironment);
            AddPage("环境", testEnvironment);
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
        }

        /// <summary>
        /// Docks the control into a new page and appends that page, so the tabs appear in call
        /// order: 策略 first, then 环境.
        /// </summary>
        private void AddPage(string text, Control control)
        {
            TabPage page = new TabPage(text);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabControl.TabPages.Add(page);
        }

        public StrategyEnvironment StrategyEnvironment
        {
            get { return strategyEnvironment; }
        }

        public TestEnvironment TestEnvironment
        {
            get { return testEnvironment; }
        }

        /// <summary>
        /// Each On method raises its event only when a handler is attached. With none attached, the
        /// call does nothing.
        /// </summary>
        public static void OnRunStrategy(StrategyOperateEventArgs e)
        {
            if (RunStrategy != null) RunStrategy(e);
        }

        public static void OnReloadStrategy()
        {
            // ReloadStrategy is raised with a null sender and empty arguments.
            if (ReloadStrategy != null) ReloadStrategy(null, EventArgs.Empty);
        }

        public static void OnDeleteStrategyCategory(object sender)
        {
            if (DeleteStrategyCategory != null) DeleteStrategyCategory(sender, EventArgs.Empty);
        }

        public static void OnOpenLuaFile(OpenLuaEventArgs e)
        {
            if (OperateLuaEventHandle != null) OperateLuaEventHandle(e);
        }

        public static void OnSelectedNodeTypeChanged(StrategyNodeTypeEventArgs e)
        {
            if (SelectedNodeTypeChanged != null) SelectedNodeTypeChanged(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Base loading runs first, then the thread starts. The method returns without waiting
            // for any server.
            base.OnLoad(e);
            // The environments' categories come from their servers, so the tree is filled off the UI thread.
            // (a thread of its own: a web service call waiting on a pool thread can starve Mono's HTTP scheduler, which needs one)
            new Thread(delegate()
            {
                // Only an InvalidOperationException thrown once the window handle no longer exists
                // is swallowed here. No other exception is caught at this level.
                try
                {
                    // Iterates a snapshot array, so changes made to the environment list while the
                    // loop runs do not affect it.
                    foreach (var environment in EnvironmentManager.EnvironmentList.ToArray())
                    {
                        AddDTSEnvironment(environment);
                    }
                }
                catch (InvalidOperationException) when (!IsHandleCreated)
                {
                    // the Studio's window closed while the servers were asked: there is no tree left to fill
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>把一个环境连同它在服务器上的策略分类加到环境树。</summary>
        public void AddDTSEnvironment(DTSEnvironmentInfo environment)
        {
            // Registers the service under its URL and system ID, then reads the categories by that
            // URL and adds the environment's node. A failure at any step is logged and the
            // environment is shown with ShowNullMessage instead, so one unreachable server does
            // not stop the loop in OnLoad.
            try
            {
                WebServices.Instance.AddServicesInstance(environment.WebServicesURL, environment.DTSSystemID);
                DataTable dtCategory = WebServices.Instance[environment.WebServicesURL].StrategyCategoryGet();
                testEnvironment.AddTreeNode(environment, dtCategory);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                testEnvironment.ShowNullMessage(environment);
            }
        }

        /// <summary>加入环境并以 DTS 用户登录它。</summary>
        public void AddEnvironmentDTSLogIn(DTSEnvironmentInfo environment)
        {
            // Adding catches its own errors, so the login below runs even when the environment's
            // categories could not be read.
            AddDTSEnvironment(environment);
            testEnvironment.VELRITORLogin(environment.DTSSystemID);
        }
    }
}
