/*
 * Wraps one Lua interpreter for a script and exposes many of this object's public methods to that
 * script as Lua globals. Construction first records the main-interface GUID. Then, under a lock
 * object taken from the system data handler for that GUID, it builds a new interpreter, registers
 * the UI and non-UI host functions, runs generated setup code plus a require of either LAPI or
 * LAPI_NOGW, and finally runs the caller's script. Errors in the caller's script are logged rather
 * than thrown, so a LuaTools can exist with a partly loaded script. A worker queue bound to
 * SubThreadDo is created only when the script text contains ThreadDoFunction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SMGui.CustomerControls.NewGraph;
using LuaFrameWork.SMGui.Utils;
using LuaInterface;
using Pridedor.Liger.Utils.Queue;
using log4net;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui.CustomerControls;

namespace SMLibrary.SMGui.Utils
{
    /// <summary>
    /// 回调脚本相关处理
    /// </summary>
    public partial class LuaTools
    {
        #region Win32 API

        /// <summary>
        /// SetLastError = true lets a caller read the Win32 error code through
        /// Marshal.GetLastWin32Error after this returns false.
        /// </summary>
        [DllImport("KERNEL32.DLL", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        /// <summary>
        /// Returns the Win32 pseudo-handle for the current process, which needs no CloseHandle.
        /// </summary>
        [DllImport("KERNEL32.DLL", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Each successful LoadLibrary raises the module's reference count, so every returned
        /// handle must be balanced by one FreeLibrary call.
        /// </summary>
        [DllImport("kernel32")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);
        /// <summary>
        /// Drops one reference taken by LoadLibrary; the module unloads only when its count reaches
        /// zero.
        /// </summary>
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hLibModule);
        /// <summary>
        /// CharSet.Ansi is required because the Win32 GetProcAddress takes the export name only as
        /// an ANSI string.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        //从Windows消息中定义系统常量
        private const int WM_COPYDATA = 0x4A;     //结构体数据参数
        private const int SW_RESTORE = 0x09;// 还原并激活窗口。
        #endregion

        /// <summary>
        /// Keeps the raw script text after initialization; InititalLuaTools searches it for
        /// ThreadDoFunction to decide whether m_ThreadDoFunctionQueue is created.
        /// </summary>
        private string m_luaScript = string.Empty;// 回调脚本

        /// <summary>
        /// 执行时间监听线程队列
        /// </summary>
        private ThreadQueue<object[]> m_ThreadDoFunctionQueue;

        /// <summary>
        /// Created with the instance, so every LuaTools owns its own TMessageListener.
        /// </summary>
        private TMessageListener tmsgListener = new TMessageListener();

        /// <summary>
        /// Maps a string key to a list of listeners, so several SMMessageListener objects can share
        /// one key.
        /// </summary>
        private Dictionary<string, List<SMMessageListener>> m_SMMessageListenerDic = new Dictionary<string, List<SMMessageListener>>();

        #region 本线程队列
        /// <summary>
        /// Delegate-typed fields; each type name is a registered Lua function name with a Delegate
        /// suffix, such as CloseParentFormDelegate for CloseParentForm.
        /// </summary>
        private DoFunctionDelegate m_DoFunctionDelegate;
        private SetSpinByPriceTickDelegate m_SetSpinByPriceTickDelegate;
        private SetSpinByIssueMasterDelegate m_SetSpinByIssueMasterDelegate;
        private CloseParentFormDelegate m_CloseParentFormDelegate;
        private SetParentFormPropertyByFlagDelegate m_SetParentFormPropertyByFlagDelegate;
        #endregion

        //定时器队列
        private Dictionary<string, object[]> timerProperty = new Dictionary<string, object[]>();
        /// <summary>
        /// One string key can hold several Thread objects, so code must look up the list before
        /// adding to it.
        /// </summary>
        private Dictionary<string, List<Thread>> threadDic = new Dictionary<string, List<Thread>>();

        Dictionary<int, bool> m_threadIDRunFlagDic = new Dictionary<int, bool>();
        /// <summary>
        /// Replaced by a new interpreter on every InititalLuaTools call; any globals defined in the
        /// previous interpreter are lost with it.
        /// </summary>
        private Lua lua;
        private CustomPanel subPanel;
        private Control targetControl;
        private System.Windows.Forms.Form parentForm;
        private DataTable dataTable;
        private PropertyInfo propertyInfo;
        private bool loopFlag = true;

        /// <summary>
        /// A separate lock object from m_lockObj, m_ServerStatusObj, m_wsDialogLock and m_g05Lock;
        /// holding one does not exclude code that locks another.
        /// </summary>
        object thisLock = new object();

        /// <summary>
        /// Guid
        /// </summary>
        private Dictionary<string, Dictionary<string, List<Control>>> allTargetControlsDic = new Dictionary<string, Dictionary<string, List<Control>>>();
        /// <summary>
        /// Recreated empty by each InititalLuaTools call, unlike allTargetControlsDic, which is
        /// created once with the instance and never reset here.
        /// </summary>
        private Dictionary<string, List<Control>> targetControlsDic;
        /// <summary>
        /// The constructor passes pGuid to SetGuid before anything else, ahead of the lock and the
        /// interpreter setup.
        /// </summary>
        private string guid;
        /// <summary>
        /// 发送委托
        /// </summary>
        private ExecuteFunctionDelegate m_ExecuteFunctionDelegate;

        /// <summary>
        /// Keyed by int, so adding a second listener under an existing key with Add throws rather
        /// than keeping both.
        /// </summary>
        private Dictionary<int, StrategyMonitor.Server.IEventListener> outEventListenerList = new Dictionary<int, StrategyMonitor.Server.IEventListener>();

        //执行次数
        private int m_ExecuteTimes = 0;

        //System是否关闭了
        object m_lockObj = new object();
        /// <summary>
        /// volatile makes a write from one thread visible to reads on other threads without a lock,
        /// but it does not make a read-then-write sequence atomic.
        /// </summary>
        internal volatile bool m_CloseTheSM = false;
        //此BOOL值防止重复注册事件
        private bool isFirstRegist = true;

        /// <summary>
        /// One remind dialog per string key; a second dialog under the same key needs the old entry
        /// removed or replaced.
        /// </summary>
        private Dictionary<string, LoginRemindDialog> remindDlgDic = new Dictionary<string, LoginRemindDialog>();

        /// <summary>
        /// Same naming pattern as the fields above; for example SetValueOfGraphByKeyDelegate pairs
        /// with the Lua function SetValueOfGraphByKey registered below.
        /// </summary>
        private SetValueOfGraphByKeyDelegate m_SetValueOfGraphByKeyDelegate;
        private SetValueOfGraphDelegate m_SetValueOfGraphDelegate;
        private SetMenuPropertyByWSIDDelegate m_SetMenuPropertyByWSIDDelegate;
        private SetMenuPropertyByFlagDelegate m_SetMenuPropertyByFlagDelegate;
        private SetPropertyByFlagDelegate m_SetPropertyByFlagDelegate;
        private ShowTabPageByIndexDelegate m_ShowTabPageByIndexDelegate;
        private SetTabPageTitleByIndexDelegate m_SetTabPageTitleByIndexDelegate;
        private AddDataSourceRowDelegate m_AddDataSourceRowDelegate;
        private RemoveDataSourceRowDelegate m_RemoveDataSourceRowDelegate;
        private SetValueToTreeNodeDelegate m_SetValueToTreeNodeDelegate;
        private SetValueToTableDelegate m_SetValueToTableDelegate;
        /// <summary>
        /// Plain int field; it stays 0 until it is assigned.
        /// </summary>
        private int m_OverTimeSecond;
        private List<string> m_marketCodeInterest;
        private SetPropertyByWSIDDelegate m_SetPropertyByWSIDDelegate;
        private SetValueToTableByWSIDDelegate m_SetValueToTableByWSIDDelegate;
        private SetSpinByIssueMasterByWSIDDelegate m_SetSpinByIssueMasterByWSIDDelegate;
        /// <summary>
        /// Public field, so code outside this class can read or replace the connection directly.
        /// </summary>
        public DbConnection m_dbCon;
        private int figureNumber;
        public PlotChart myPc;
        public PlotSubChart myPsc;

        /// <summary>
        /// Six pairs, each a Chinese chart-style label followed by an upper-case keyword; index 0
        /// and index 1 are the two spellings of the scatter style, and index 10 and index 11 are
        /// the two spellings of the area style.
        /// </summary>
        private string[] STYLE_LIST = new string[] { "散点图", "SCATTER", "折线图", "LINE", "柱状图", "HIST", "曲线图", "CURVE", "方线图", "STAIRS", "面积图", "AREA" };
        /// <summary>
        /// Eight upper-case colour names, indexed 0 to 7.
        /// </summary>
        private string[] COL_LIST = new string[] { "WHITE", "BLACK", "GREEN", "BLUE", "RED", "CYAN", "MAGENTA", "YELLOW" };

        //监控状态List
        object m_ServerStatusObj = new object();
        /// <summary>
        /// Maps a string key to one SSStatusListener; m_ServerStatusObj is declared alongside it as
        /// a lock object.
        /// </summary>
        private Dictionary<string, SSStatusListener> statusDic = new Dictionary<string, SSStatusListener>();

        VELRITORSystemInfo systeminfo = new VELRITORSystemInfo();

        //ODBC
        object m_wsDialogLock = new object();
        /// <summary>
        /// A list, so the same ODBCHelper can appear more than once; m_connectDBList instead allows
        /// only one ConnectDBHelper per string key.
        /// </summary>
        List<ODBCHelper> m_DBHelperList = new List<ODBCHelper>();
        Dictionary<string, ConnectDBHelper> m_connectDBList = new Dictionary<string, ConnectDBHelper>();

        //G05网络证书调用锁
        object m_g05Lock = new object();
        /// <summary>
        /// One ProgressBarHandler per string key.
        /// </summary>
        private Dictionary<string, ProgressBarHandler> m_ProgressBarHandlerDic = new Dictionary<string, ProgressBarHandler>();
        /// <summary>
        /// 填充RequestString
        /// </summary>
        internal Dictionary<string, int> m_requestStringDic = new Dictionary<string, int>(); //International Code & UpDown Count

        /// <summary>
        /// Named after the declaring type, so every LuaTools instance logs through the same logger.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A plain Queue&lt;string[]&gt;, which is not safe for concurrent use; callers on
        /// different threads must lock around it.
        /// </summary>
        private Queue<string[]> m_SMMsgQueue = new Queue<string[]>();

        /// <summary>
        /// Not volatile, unlike m_CloseTheSM and m_IsEnterDisposeLuaProc, so cross-thread reads of
        /// it rely on some other synchronization.
        /// </summary>
        private bool m_IsDisposed = false;

        /// <summary>
        /// 进入多线程优化动态加载中
        /// </summary>
        private volatile bool m_IsEnterDisposeLuaProc = false;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="luaScript"></param>
        /// <param name="pGuid">主界面GUID</param>
        public LuaTools(string luaScript,string pGuid)
        {
            // pGuid also selects the lock on the next line, so every LuaTools built for the same
            // GUID shares one lock object.
            SetGuid(pGuid); //此方法一定要在InititalLuaTools之前执行
            // Two LuaTools constructed at once for the same pGuid therefore run InititalLuaTools
            // one after the other, never overlapping.
            lock (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(pGuid).Lock4LuaTools)
            {
                // If this throws, for example from the LAPI require, the lock is still released,
                // but the SQLite call below is skipped because the exception leaves the
                // constructor.
                InititalLuaTools(luaScript);
            }
            // Runs only after the lock is released, so the SQLite write does not hold up other
            // LuaTools being built for the same GUID.
            SQLLiteHelper.GetInstance().InsertSmHandleToSqlite(pGuid);
        }
        
        /// <summary>
        /// 传入Lua脚本,初始化Lua对象
        /// </summary>
        /// <param name="luaScript">Lua脚本字符串</param>
        protected void InititalLuaTools(string luaScript)
        {
            // Each call creates a fresh interpreter, so calling this again on an existing instance
            // discards the old Lua state.
            lua = new Lua();

            // Cleared here, before registration or any script runs, so no entry from an earlier
            // interpreter survives.
            targetControlsDic = new Dictionary<string, List<Control>>();

            // Registration must come before any DoString so that top-level script code can call
            // these functions. RegisterUIAPIFunctions is virtual and is reached from the
            // constructor, so a subclass override runs before the subclass constructor body.
            RegisterUIAPIFunctions();

            // Same ordering reason: the host functions must exist in this interpreter before the
            // LAPI module and the user script load.
            RegisterNonUIAPIFunctions();

            // Stored before the ThreadDoFunction check below, which reads this field rather than
            // the parameter.
            m_luaScript = luaScript;
            String s1, s2, s3, s4, s5,s6;
            s1 = ""; s2 = ""; s3 = ""; s4 = ""; s5 = ""; s6 = "";
            // Receives the new interpreter before the setup strings are fetched and run.
            StrategyMonitor.SMGui.Utils.DTSTools.SetProxyRoot4DP(lua);
            // The six out strings are joined with spaces ahead of the require and run as one Lua
            // chunk, so their code takes effect before the module loads.
            StrategyMonitor.SMGui.Utils.DTSTools.GetLuaInitialPath(out s1, out s2, out s3, out s4, out s5, out s6);

            // Chooses which API module ends the setup chunk: LAPI_NOGW in this mode, LAPI
            // otherwise.
            if (CommonClass.IsNoDZHMode())//适用于非GUI界面启动的模式
            {
                // Not wrapped in try, so an error in the setup strings or the require leaves this
                // method, and the constructor, with an exception.
                lua.DoString(s1 + " " + s2 + " " + s3 + " " + s4 + "  " + s5 + " " + s6 + " " + "require(\"LAPI_NOGW\")");
            }
            else
            {
                // Same chunk as above except that it ends with require("LAPI").
                lua.DoString(s1 + " " + s2 + " " + s3 + " " + s4 + "  " + s5 + " " + s6 + " " + "require(\"LAPI\")");
            }

            // Only the caller's script is guarded; the setup and require above are not.
            try
            {
                // If the script fails partway, globals it defined before the error remain in the
                // interpreter and construction continues.
                lua.DoString(luaScript);
            }
            catch (Exception e)
            {
                // The error is only logged; the caller gets a LuaTools whose script may be
                // incomplete.
                log.Error(e);
            }

            //检查脚本是否用到线程调用方法
            if (m_luaScript.IndexOf("ThreadDoFunction") >= 0)
            {
                // The check is a plain substring search on the script text, so the word in a Lua
                // comment or string also creates the queue; without it the field stays null.
                // Queued items go to SubThreadDo.
                m_ThreadDoFunctionQueue = new ThreadQueue<object[]>(SubThreadDo);
            }
        }

        /// <summary>
        /// 注册API函数
        /// </summary>
        public virtual void RegisterUIAPIFunctions()
        {
            //界面属性操作函数
            lua.RegisterFunction("SetProperty", this, GetType().GetMethod("SetProperty"));
            // Each registration binds a Lua global of the given name to the public method of the
            // same name on this instance; GetMethod finds it by name alone and throws
            // AmbiguousMatchException if that name is overloaded.
            lua.RegisterFunction("GetProperty", this, GetType().GetMethod("GetProperty"));
            // The ByFlag names pair with unsuffixed ones, for example GetPropertyByFlag with
            // GetProperty.
            lua.RegisterFunction("SetPropertyByFlag", this, GetType().GetMethod("SetPropertyByFlag"));
            lua.RegisterFunction("GetPropertyByFlag", this, GetType().GetMethod("GetPropertyByFlag"));
            lua.RegisterFunction("ShowTabPageByName", this, GetType().GetMethod("ShowTabPageByName"));
            lua.RegisterFunction("ShowTabPageByIndex", this, GetType().GetMethod("ShowTabPageByIndex"));

            // A Lua script sees only the names registered here and in RegisterNonUIAPIFunctions; a
            // public method left out cannot be called from Lua.
            lua.RegisterFunction("SetDataSourceFromTable", this, GetType().GetMethod("SetDataSourceFromTable"));
            lua.RegisterFunction("AddDataSourceRow", this, GetType().GetMethod("AddDataSourceRow"));
            lua.RegisterFunction("RemoveDataSourceRow", this, GetType().GetMethod("RemoveDataSourceRow"));
            lua.RegisterFunction("GetValueFromTable", this, GetType().GetMethod("GetValueFromTable"));
            lua.RegisterFunction("SetValueToTable", this, GetType().GetMethod("SetValueToTable"));

            lua.RegisterFunction("SelectAllCheckBoxOfTable", this, GetType().GetMethod("SelectAllCheckBoxOfTable"));
            lua.RegisterFunction("SelectInvertCheckBoxOfTable", this, GetType().GetMethod("SelectInvertCheckBoxOfTable"));
            lua.RegisterFunction("ExpandOrCollapseAll", this, GetType().GetMethod("ExpandOrCollapseAll"));
            lua.RegisterFunction("ReadLocalFileByFilter", this, GetType().GetMethod("ReadLocalFileByFilter"));
            lua.RegisterFunction("SetParentFormProperty", this, GetType().GetMethod("SetParentFormProperty"));
            lua.RegisterFunction("GetParentFormProperty", this, GetType().GetMethod("GetParentFormProperty"));

            // GetParentFormProperty has three registered variants: unsuffixed, ByFlag and ByWSID.
            lua.RegisterFunction("GetParentFormPropertyByFlag", this, GetType().GetMethod("GetParentFormPropertyByFlag"));
            lua.RegisterFunction("GetParentFormPropertyByWSID", this, GetType().GetMethod("GetParentFormPropertyByWSID"));
            lua.RegisterFunction("SetParentFormPropertyByFlag", this, GetType().GetMethod("SetParentFormPropertyByFlag"));
            lua.RegisterFunction("CloseParentForm", this, GetType().GetMethod("CloseParentForm"));
            lua.RegisterFunction("MessageBoxShow", this, GetType().GetMethod("MessageBoxShow"));
            lua.RegisterFunction("MessageBoxShowNew", this, GetType().GetMethod("MessageBoxShowNew"));
            lua.RegisterFunction("SaveLocalFile", this, GetType().GetMethod("SaveLocalFile"));
            lua.RegisterFunction("ReadLocalFile", this, GetType().GetMethod("ReadLocalFile"));
            lua.RegisterFunction("OpenLocalFileDialog", this, GetType().GetMethod("OpenLocalFileDialog"));
            lua.RegisterFunction("ReadLocalTextFile", this, GetType().GetMethod("ReadLocalTextFile"));
            lua.RegisterFunction("GetPriceTickByIssueCode", this, GetType().GetMethod("GetPriceTickByIssueCode"));
            lua.RegisterFunction("SetSpinByIssueMaster", this, GetType().GetMethod("SetSpinByIssueMaster"));
            lua.RegisterFunction("GetStartOrEndDateByInterval", this, GetType().GetMethod("GetStartOrEndDateByInterval"));

            // RemoveSelectedRows and InsertRowToTable are registered again below with a ByWSID
            // suffix.
            lua.RegisterFunction("RemoveSelectedRows", this, GetType().GetMethod("RemoveSelectedRows"));
            lua.RegisterFunction("InsertRowToTable", this, GetType().GetMethod("InsertRowToTable"));
            lua.RegisterFunction("JudgeExistsIssueCode", this, GetType().GetMethod("JudgeExistsIssueCode"));

            // RefreshChart has no ByWSID counterpart below, unlike RefreshGraph and RefreshTable.
            lua.RegisterFunction("RefreshGraph", this, GetType().GetMethod("RefreshGraph"));
            lua.RegisterFunction("RefreshTable", this, GetType().GetMethod("RefreshTable"));
            lua.RegisterFunction("RefreshChart", this, GetType().GetMethod("RefreshChart"));

            lua.RegisterFunction("GetTableRowsCount", this, GetType().GetMethod("GetTableRowsCount"));
            lua.RegisterFunction("GetValueFromTableByRowIndex", this, GetType().GetMethod("GetValueFromTableByRowIndex"));

            lua.RegisterFunction("GetValueFromInputTable", this, GetType().GetMethod("GetValueFromInputTable"));
            lua.RegisterFunction("GetValueFromInputTableDataSource", this, GetType().GetMethod("GetValueFromInputTableDataSource"));

            // SetValueOfGraph is also registered below in ByWSID and ByKey forms.
            lua.RegisterFunction("SetValueOfGraph", this, GetType().GetMethod("SetValueOfGraph"));

            lua.RegisterFunction("SetValueToStatisticsTable", this, GetType().GetMethod("SetValueToStatisticsTable"));
            lua.RegisterFunction("GetValueFromStatisticsTable", this, GetType().GetMethod("GetValueFromStatisticsTable"));

            lua.RegisterFunction("GetValueOfGraph", this, GetType().GetMethod("GetValueOfGraph"));
            lua.RegisterFunction("GetRecordOfGraph", this, GetType().GetMethod("GetRecordOfGraph"));
            lua.RegisterFunction("GetSourceValueOfGraph", this, GetType().GetMethod("GetSourceValueOfGraph"));

            lua.RegisterFunction("SetSpinByPriceTick", this, GetType().GetMethod("SetSpinByPriceTick"));

            lua.RegisterFunction("AddContrastCandle", this, GetType().GetMethod("AddContrastCandle"));
            lua.RegisterFunction("AddCandle", this, GetType().GetMethod("AddCandle"));

            // UnrequestEvent has only this unsuffixed form.
            lua.RegisterFunction("UnrequestEvent", this, GetType().GetMethod("UnrequestEvent"));

            lua.RegisterFunction("GetValueFromTreeNode", this, GetType().GetMethod("GetValueFromTreeNode"));
            lua.RegisterFunction("SetValueToTreeNode", this, GetType().GetMethod("SetValueToTreeNode"));

            lua.RegisterFunction("InvokeJavaScript", this, GetType().GetMethod("InvokeJavaScript"));

            // GetCurrentWSID, EnumWSID and EnumWSIDByIDName are registered in this method with no
            // WSID-scoped variants.
            lua.RegisterFunction("GetCurrentWSID", this, GetType().GetMethod("GetCurrentWSID"));
            lua.RegisterFunction("EnumWSID", this, GetType().GetMethod("EnumWSID"));
            lua.RegisterFunction("EnumWSIDByIDName", this, GetType().GetMethod("EnumWSIDByIDName"));

            //根据WSID操作其他工作空间的函数

            lua.RegisterFunction("SetPropertyByWSID", this, GetType().GetMethod("SetPropertyByWSID"));
            // Most names in this block repeat an unsuffixed name registered above with ByWSID
            // appended.
            lua.RegisterFunction("GetPropertyByWSID", this, GetType().GetMethod("GetPropertyByWSID"));
            lua.RegisterFunction("ShowTabPageByNameByWSID", this, GetType().GetMethod("ShowTabPageByNameByWSID"));
            lua.RegisterFunction("ShowTabPageByIndexByWSID", this, GetType().GetMethod("ShowTabPageByIndexByWSID"));

            lua.RegisterFunction("SetDataSourceFromTableByWSID", this, GetType().GetMethod("SetDataSourceFromTableByWSID"));
            lua.RegisterFunction("AddDataSourceRowByWSID", this, GetType().GetMethod("AddDataSourceRowByWSID"));
            lua.RegisterFunction("RemoveDataSourceRowByWSID", this, GetType().GetMethod("RemoveDataSourceRowByWSID"));

            lua.RegisterFunction("RemoveSelectedRowsByWSID", this, GetType().GetMethod("RemoveSelectedRowsByWSID"));
            lua.RegisterFunction("InsertRowToTableByWSID", this, GetType().GetMethod("InsertRowToTableByWSID"));

            lua.RegisterFunction("GetTableRowsCountByWSID", this, GetType().GetMethod("GetTableRowsCountByWSID"));
            lua.RegisterFunction("GetValueFromTableByRowIndexByWSID", this, GetType().GetMethod("GetValueFromTableByRowIndexByWSID"));
            lua.RegisterFunction("GetValueFromTableByWSID", this, GetType().GetMethod("GetValueFromTableByWSID"));
            lua.RegisterFunction("SetValueToTableByWSID", this, GetType().GetMethod("SetValueToTableByWSID"));

            lua.RegisterFunction("CloseParentFormByWSID", this, GetType().GetMethod("CloseParentFormByWSID"));
            lua.RegisterFunction("SetParentFormPropertyByWSID", this, GetType().GetMethod("SetParentFormPropertyByWSID"));
            lua.RegisterFunction("SelectAllCheckBoxOfTableByWSID", this, GetType().GetMethod("SelectAllCheckBoxOfTableByWSID"));
            lua.RegisterFunction("SelectInvertCheckBoxOfTableByWSID", this, GetType().GetMethod("SelectInvertCheckBoxOfTableByWSID"));
            lua.RegisterFunction("ExpandOrCollapseAllByWSID", this, GetType().GetMethod("ExpandOrCollapseAllByWSID"));

            lua.RegisterFunction("SetSpinByPriceTickByWSID", this, GetType().GetMethod("SetSpinByPriceTickByWSID"));
            lua.RegisterFunction("SetSpinByIssueMasterByWSID", this, GetType().GetMethod("SetSpinByIssueMasterByWSID"));

            lua.RegisterFunction("SetValueToStatisticsTableByWSID", this, GetType().GetMethod("SetValueToStatisticsTableByWSID"));
            lua.RegisterFunction("GetValueFromStatisticsTableByWSID", this, GetType().GetMethod("GetValueFromStatisticsTableByWSID"));

            // SetValueToInputTable sits among the ByWSID names but has no suffix, and no ByWSID
            // form is registered.
            lua.RegisterFunction("SetValueToInputTable", this, GetType().GetMethod("SetValueToInputTable"));

            lua.RegisterFunction("RefreshGraphByWSID", this, GetType().GetMethod("RefreshGraphByWSID"));
            lua.RegisterFunction("RefreshTableByWSID", this, GetType().GetMethod("RefreshTableByWSID"));

            lua.RegisterFunction("SetValueOfGraphByWSID", this, GetType().GetMethod("SetValueOfGraphByWSID"));
            lua.RegisterFunction("GetValueOfGraphByWSID", this, GetType().GetMethod("GetValueOfGraphByWSID"));
            lua.RegisterFunction("GetRecordOfGraphByWSID", this, GetType().GetMethod("GetRecordOfGraphByWSID"));
            lua.RegisterFunction("GetSourceValueOfGraphByWSID", this, GetType().GetMethod("GetSourceValueOfGraphByWSID"));

            lua.RegisterFunction("AddContrastCandleByWSID", this, GetType().GetMethod("AddContrastCandleByWSID"));


            lua.RegisterFunction("GetValueFromTreeNodeByWSID", this, GetType().GetMethod("GetValueFromTreeNodeByWSID"));
            lua.RegisterFunction("SetValueToTreeNodeByWSID", this, GetType().GetMethod("SetValueToTreeNodeByWSID"));


            lua.RegisterFunction("InvokeJavaScriptByWSID", this, GetType().GetMethod("InvokeJavaScriptByWSID"));


            //行情传过来的KEY。根据KEY操作其他工作空间的函数

            lua.RegisterFunction("SetValueOfGraphByKey", this, GetType().GetMethod("SetValueOfGraphByKey"));
            // GetValueOfGraphByKey pairs with SetValueOfGraphByKey registered just above.
            lua.RegisterFunction("GetValueOfGraphByKey", this, GetType().GetMethod("GetValueOfGraphByKey"));
            lua.RegisterFunction("SetTabPageTitleByIndex", this, GetType().GetMethod("SetTabPageTitleByIndex"));

            // AddCandleByCache pairs with AddCandle registered above.
            lua.RegisterFunction("AddCandleByCache", this, GetType().GetMethod("AddCandleByCache"));

            lua.RegisterFunction("StartRemindDialog", this, GetType().GetMethod("StartRemindDialog")); //开提醒框

            //添加了注册简单菜单栏的函数
            lua.RegisterFunction("SetMenuProperty", this, GetType().GetMethod("SetMenuProperty"));
            // The menu functions follow the same three forms as the property functions:
            // unsuffixed, ByWSID and ByFlag.
            lua.RegisterFunction("SetMenuPropertyByWSID", this, GetType().GetMethod("SetMenuPropertyByWSID"));
            lua.RegisterFunction("SetMenuPropertyByFlag", this, GetType().GetMethod("SetMenuPropertyByFlag"));

            // Get counterparts for the three Set menu registrations above.
            lua.RegisterFunction("GetMenuPropertyByFlag", this, GetType().GetMethod("GetMenuPropertyByFlag"));
            lua.RegisterFunction("GetMenuProperty", this, GetType().GetMethod("GetMenuProperty"));
            lua.RegisterFunction("GetMenuPropertyByWSID", this, GetType().GetMethod("GetMenuPropertyByWSID"));
            // ShowInEventDialog is registered in four forms in this block: plain, _WithParameter,
            // _WithTopMostType and _WithParameter_WithTopMostType.
            lua.RegisterFunction("ShowInEventDialog", this, GetType().GetMethod("ShowInEventDialog"));
            lua.RegisterFunction("ShowInEventDialog_WithParameter", this, GetType().GetMethod("ShowInEventDialog_WithParameter"));
            //-------------------------------------------------------------------------------------
            lua.RegisterFunction("ShowInEventDialog_WithTopMostType", this, GetType().GetMethod("ShowInEventDialog_WithTopMostType"));
            // Each _WithTopMostType name is registered alongside its plain name, so scripts may
            // call either one.
            lua.RegisterFunction("ShowInEventDialog_WithParameter_WithTopMostType", this, GetType().GetMethod("ShowInEventDialog_WithParameter_WithTopMostType"));
            lua.RegisterFunction("ShowWorkspaceDialog", this, GetType().GetMethod("ShowWorkspaceDialog"));
            lua.RegisterFunction("ShowWorkspaceDialog_WithTopMostType", this, GetType().GetMethod("ShowWorkspaceDialog_WithTopMostType"));
            //-------------------------------------------------------------------------------------
            lua.RegisterFunction("SetFocus", this, GetType().GetMethod("SetFocus"));
            // SetFocus has unsuffixed, ByFlag and ByWSID forms; SetObjectFocus is registered
            // separately below.
            lua.RegisterFunction("SetFocusByFlag", this, GetType().GetMethod("SetFocusByFlag"));
            lua.RegisterFunction("SetFocusByWSID", this, GetType().GetMethod("SetFocusByWSID"));
            //view表格过来的筛选器相关内容            
            lua.RegisterFunction("AddTableFilter", this, GetType().GetMethod("AddTableFilter"));
            // Add and Delete table filter functions come in unsuffixed and ByFlag forms only, with
            // no ByWSID form.
            lua.RegisterFunction("DeleteTableFilter", this, GetType().GetMethod("DeleteTableFilter"));
            lua.RegisterFunction("AddTableFilterByFlag", this, GetType().GetMethod("AddTableFilterByFlag"));
            lua.RegisterFunction("DeleteTableFilterByFlag", this, GetType().GetMethod("DeleteTableFilterByFlag"));

            // ConvertStringEncoder stands alone with no paired form.
            lua.RegisterFunction("ConvertStringEncoder", this, GetType().GetMethod("ConvertStringEncoder"));

            //根据控件类型和范围,返回相应的控件.
            lua.RegisterFunction("GetSMObjectByScope", this, GetType().GetMethod("GetSMObjectByScope"));
            // The ByWSID form of GetSMObjectByScope, registered next to its unsuffixed form.
            lua.RegisterFunction("GetSMObjectByScopeByWSID", this, GetType().GetMethod("GetSMObjectByScopeByWSID"));
            lua.RegisterFunction("SetObjectFocus", this, GetType().GetMethod("SetObjectFocus"));
            //ProgressBar
            lua.RegisterFunction("ShowProgressBar", this, GetType().GetMethod("ShowProgressBar"));
            // ShowProgressBarText and CloseProgressBarText are registered as a pair.
            lua.RegisterFunction("ShowProgressBarText", this, GetType().GetMethod("ShowProgressBarText"));
            lua.RegisterFunction("CloseProgressBarText", this, GetType().GetMethod("CloseProgressBarText"));
            lua.RegisterFunction("ShowProgressBar4Event", this, GetType().GetMethod("ShowProgressBar4Event"));
            //end ProgressBar
            lua.RegisterFunction("GetMouseDownIndexOfGraph", this, GetType().GetMethod("GetMouseDownIndexOfGraph"));
            // Each graph mouse and data getter in this block is registered next to its ByWSID
            // form.
            lua.RegisterFunction("GetMouseDownIndexOfGraphByWSID", this, GetType().GetMethod("GetMouseDownIndexOfGraphByWSID"));
            lua.RegisterFunction("GetMouseUpIndexOfGraph", this, GetType().GetMethod("GetMouseUpIndexOfGraph"));
            lua.RegisterFunction("GetMouseUpIndexOfGraphByWSID", this, GetType().GetMethod("GetMouseUpIndexOfGraphByWSID"));
            lua.RegisterFunction("GetDataOfGraph", this, GetType().GetMethod("GetDataOfGraph"));
            lua.RegisterFunction("GetDataOfGraphByWSID", this, GetType().GetMethod("GetDataOfGraphByWSID"));
            // SendData2SM, CallWSLuaFunction and BlinkWindow are the last names in this method and
            // have no suffixed forms.
            lua.RegisterFunction("SendData2SM", this, GetType().GetMethod("SendData2SM"));
            // Registered like every other name: a single public method of exactly this name must
            // exist on the runtime type, or the lookup fails.
            lua.RegisterFunction("CallWSLuaFunction", this, GetType().GetMethod("CallWSLuaFunction"));
            lua.RegisterFunction("BlinkWindow", this, GetType().GetMethod("BlinkWindow"));
        }
    }
}
