/*
 * Hosts one LuaInterface Lua state for a single strategy, identified by a guid. It exposes public
 * methods of this class to the script under underscore-prefixed global names, so the script can
 * request market data, push tables to the strategy's dialog workspaces, run named timers, write a
 * per-strategy log and send or subscribe to events. The constructor registers those callbacks and
 * loads the Lua API module. DoFile then runs the strategy script, and ExecuteFunction calls single
 * Lua functions by name. Script execution and the UI-sending callbacks are serialized by
 * m_obj4LuaLock, and timer threads reach Lua only by posting to the form thread. Request IDs are
 * tracked so Dispose can cancel them first, and disposal of the state is deferred to DoFile's
 * finally block when Dispose arrives before the first script run finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Reflection;
using LuaInterface;
using StrategyMonitor.SMGui.Utils;
using static LuaFrameWork.ControlSSInstance;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.Server;
using log4net.Repository;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Config;
using log4net.Core;

namespace LuaFrameWork.LocalLuaVM
{
    /// <summary>
    /// LuaVMUtils是与单个Lua策略交互的工具类。每个Lua策略都有自己的一个LuaVMUtils类
    /// </summary>
    public class PureLuaVM
    {
        /// <summary>
        /// Win32 imports used only by SwapMemory; GetCurrentProcess returns a pseudo-handle for
        /// this process, which SetProcessWorkingSetSize accepts.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern System.IntPtr GetCurrentProcess();

        /// <summary>
        /// Path fragments relative to the executable directory, each written with leading and
        /// trailing backslashes so they can be appended directly.
        /// </summary>
        private const string UserModelLuaPath = "\\lua\\user\\";
        private const string SystemModeLuaPath = "\\lua\\system\\";
        private const string UserModelRelativePath = "\\lua\\";
        /// <summary>
        /// Framework logger for errors raised in this class; lines written by the script go to
        /// m_StrategyLog instead.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The single Lua state of this strategy, created in the constructor and disposed either by
        /// Dispose or by DoFile's finally block.
        /// </summary>
        private LuaInterface.Lua m_luaVM;
        /// <summary>
        /// Arrays keyed by the number of workspaces, reused by SendToUIScript so a new array is
        /// only allocated when a count is seen for the first time; the arrays keep references to
        /// the workspaces copied into them.
        /// </summary>
        private Dictionary<int, DialogWorkSpace[]> m_dicDialogWorkSpace_Cache = new Dictionary<int, DialogWorkSpace[]>();

        //策略的guid
        private string guid;
        
        /// <summary>
        /// Exposes the raw Lua state; code that runs Lua through it is not serialized with this
        /// class unless it first takes the object returned by GetLockObj.
        /// </summary>
        public LuaInterface.Lua LuaVM
        {
            get { return m_luaVM; }
            set { m_luaVM = value; }
        }

        /// <summary>
        /// Key used for every BaseForm lookup of this strategy's workspace and system data, and
        /// compared with DZHDataHandler.Guid in CancelAllReq to find this strategy's requests.
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        /// <summary>
        /// Maps a request string to its request ID for repeating "type=dyna" subscriptions, so the
        /// same string reuses one ID; entries are removed by UnRegisterData, by RegisterData with
        /// an empty callback, and all at once by CancelAllReq.
        /// </summary>
        internal Dictionary<string, int> m_requestStringDic = new Dictionary<string, int>();
        //请求字符串             请求ID
 
        private Dictionary<string, List<Thread>> threadDic = new Dictionary<string, List<Thread>>();
        /// <summary>
        /// Out-event listeners by request ID, added by RegistOutEvent and read back as
        /// OutEventListener4PureLua by RefreshOutEventByRequestID and RemoveRequestListener;
        /// guarded by locking the dictionary itself.
        /// </summary>
        private Dictionary<int, IEventListener> outEventListenerList = new Dictionary<int, IEventListener>();
        //requestID           监听器
        private ILog m_StrategyLog = null;
        /// <summary>
        /// Read by every timer thread on each pass; Dispose clears it so each loop exits after its
        /// current sleep.
        /// </summary>
        private volatile bool loopFlag = true;
        /// <summary>
        /// Text of the script most recently handed to DoString by DoFile, after any decryption.
        /// </summary>
        private string m_luaScript = string.Empty;
        /// <summary>
        /// Set at the end of Dispose so later calls, including the one from the finalizer, return
        /// immediately.
        /// </summary>
        private bool m_IsDisposed = false;
        /// <summary>
        /// True until the first DoFile finishes; Dispose reads it to choose between destroying the
        /// state now and deferring.
        /// </summary>
        private volatile bool m_IsInitialDoLuaFile = true; //首次执行Lua脚本
        /// <summary>
        /// Set by Dispose when it defers; DoFile's finally block disposes the Lua state when it
        /// sees this flag.
        /// </summary>
        private volatile bool m_IsToDispose = false;//是否要销毁
        /// <summary>
        /// Held while Lua code runs; Monitor is re-entrant, so a callback reached from Lua on the
        /// same thread can take it again.
        /// </summary>
        private object m_obj4LuaLock = new object();//防止Lua同时执行方法。

        /// <summary>
        /// Everything runs under the Lua lock, so no other thread can enter the state until
        /// registration and the API module load complete.
        /// </summary>
        public PureLuaVM(string p_guid)
        {
            lock (m_obj4LuaLock)
            {
                // Each RegisterFunction finds a public instance method by name through reflection
                // and binds it to this instance, so the Lua global name and the C# method name
                // must be changed together; GetMethod returns null for a name that no longer
                // exists.
                m_luaVM = new LuaInterface.Lua();
                m_luaVM.RegisterFunction("_GetStrategyConfigDataPath", this, this.GetType().GetMethod("GetStrategyConfigDataPath"));//获取输出数据文件的路径
                m_luaVM.RegisterFunction("_SendToUI", this, this.GetType().GetMethod("SendToUI"));//向界面投送数据
                m_luaVM.RegisterFunction("_RegisterData", this, this.GetType().GetMethod("RegisterData"));//注册数据
                m_luaVM.RegisterFunction("_UnRegisterData", this, this.GetType().GetMethod("UnRegisterData"));//销毁数据
                m_luaVM.RegisterFunction("_StartPrice", this, this.GetType().GetMethod("StartPrice"));//启动价格
                m_luaVM.RegisterFunction("_StopPrice", this, this.GetType().GetMethod("StopPrice"));//销毁价格
                m_luaVM.RegisterFunction("_DisposeLuaTable", this, this.GetType().GetMethod("DisposeLuaTable"));//销毁LuaTable对象
                m_luaVM.RegisterFunction("_RegisterTimerByName", this, this.GetType().GetMethod("RegisterTimerByName"));//注册定时器
                m_luaVM.RegisterFunction("_StopTimerByName", this, this.GetType().GetMethod("StopTimerByName"));//停掉定时器

                m_luaVM.RegisterFunction("_SendToUIWithCond", this, this.GetType().GetMethod("SendToUIWithCond"));//获取数据
                m_luaVM.RegisterFunction("_WriteAplLog", this, this.GetType().GetMethod("WriteAplLog"));//写日志
                m_luaVM.RegisterFunction("_LuaDebugger", this, this.GetType().GetMethod("LuaDebugger"));//
                m_luaVM.RegisterFunction("_GetStrategyGUID", this, this.GetType().GetMethod("GetStrategyGUID"));//获取策略的guid
                m_luaVM.RegisterFunction("_DealInEvent", this, this.GetType().GetMethod("DealInEvent"));
                m_luaVM.RegisterFunction("_SendToUIScript", this, this.GetType().GetMethod("SendToUIScript"));//向界面投送数据
                m_luaVM.RegisterFunction("_RegistOutEvent", this, this.GetType().GetMethod("RegistOutEvent"));

                m_luaVM.RegisterFunction("_ControlSS", this, this.GetType().GetMethod("ControlSS"));
                m_luaVM.RegisterFunction("_SwapMemory", this, this.GetType().GetMethod("SwapMemory"));

                m_luaVM.RegisterFunction("_PublishEvent", this, this.GetType().GetMethod("PublishEvent"));//发布消息
                // The Lua name here differs from the method name: _SetPublishEventHandler is bound
                // to SetEventHandler.
                m_luaVM.RegisterFunction("_SetPublishEventHandler", this, this.GetType().GetMethod("SetEventHandler"));//设置接收消息格式

                guid = p_guid;
                this.GetInitialPath();
                // Initializes the shared data manager singleton on every construction, so each
                // strategy VM triggers this call.
                DZHDataManager.GetInstance().Initial();
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~PureLuaVM()
        {
            // Routes finalization into the same Dispose path, which returns at once when Dispose
            // already ran.
            this.Dispose();
        }

        /// <summary>
        /// 判断Lua插件是否可以被销毁。
        /// </summary>
        public bool IsCanBeDispose()
        {
            // A true result means no other thread is inside m_obj4LuaLock; the calling thread has
            // then entered the lock, and it stays entered after return because no Monitor.Exit
            // follows here.
            bool isSuccess = System.Threading.Monitor.TryEnter(m_obj4LuaLock);
            return isSuccess;
        }

        /// <summary>
        /// Teardown order: stop timer loops, cancel data requests, remove out-event subscriptions,
        /// then destroy the Lua state. Cancelling first keeps data from arriving for a state that
        /// is being freed.
        /// </summary>
        public void Dispose()
        {
            if (m_IsDisposed)
            { return; }
            try
            {
                // Clearing the flag first lets timer loops stop posting new Lua calls while the
                // rest of the teardown runs.
                loopFlag = false;
                //先取消所有请求。以免丢包
                this.CancelAllReq();
                this.RemoveRequestListener();
                // While the first script run is still in progress, the state must not be freed
                // under it; DoFile's finally block performs the disposal instead.
                if (m_IsInitialDoLuaFile)
                {//首次执行Lua脚本时会includeLAPI.lua文件，需要时间。
                    //所以需要等执行完Lua脚本之后，才去销毁。
                    m_IsToDispose = true;
                }
                else
                {
                    lock (m_obj4LuaLock)
                    {
                        try
                        {
                            // Gives the Lua-side dp object a chance to clean up before the state
                            // is freed; a failure here is logged and the state is still disposed.
                            this.m_luaVM.DoString("dp.Destroy();");
                        }
                        catch (Exception ex)
                        {

                            log.Error(ex);
                        }
                        m_luaVM.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {

                log.Error(ex);
            }
            finally
            {
                // Set even when teardown throws, so a failed Dispose is not retried.
                m_IsDisposed = true;
            }
        }

        /// <summary>
        /// 设置exe文件运行目录后，通知Lua中路径路径修正。
        /// </summary>
        private void GetInitialPath()
        {
            // DTSTools supplies six strings of Lua source. They are joined with spaces in front of
            // a require call and run as one chunk, so their effects are in place before the API
            // module loads.
            DTSTools.SetProxyRoot4DP(m_luaVM);
            string modelPath = string.Empty;
            string SSDataPath = string.Empty;
            string frontEndDataPath = string.Empty;
            string outDataPath = string.Empty;
            string logPath = string.Empty;
            string gdsFileName = string.Empty;
            DTSTools.GetLuaInitialPath(out modelPath, out SSDataPath, out frontEndDataPath, out outDataPath, out logPath, out gdsFileName);

            // Selects between the LAPI_NOGW and LAPI API modules according to
            // CommonClass.IsNoDZHMode().
            if (CommonClass.IsNoDZHMode())
            {

                m_luaVM.DoString(modelPath + " " + SSDataPath + " " + frontEndDataPath + " " + outDataPath + " " + logPath + " " + gdsFileName + " require(\"LAPI_NOGW\")");
            }
            else
            {
                m_luaVM.DoString(modelPath + " " + SSDataPath + " " + frontEndDataPath + " " + outDataPath + " " + logPath + " " + gdsFileName + " require(\"LAPI\")");
            }
        }

        /// <summary>
        /// 根据脚本参数的 GDS 配置文件，初始化脚本的全局参数（使用默认值）
        /// </summary>
        /// <param name="gdsFileName"></param>
        private void InitialSSParamValue(string gdsFileName)
        {
            // A missing file leaves __args untouched. The XML is only loaded, so a malformed file
            // makes Load throw before __args is reset to an empty table.
            if (!System.IO.File.Exists(gdsFileName))
            { return; }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(gdsFileName);
            m_luaVM.DoString("__args = {}");
        }
        
        #region 注册到MAIN.lua Lua虚拟机中的方法 
        /// <summary>
        /// 函数名称：_GetStrategyConfigDataPath
        /// 注册到ML中的名称：_GetStrategyConfigDataPath
        /// 传入参数：无
        /// 返回值：字符串
        ///          （返回数据文件目录，以“\”结尾）
        /// 功能：获取策略配置数据文件所在的目录。
        /// 备注：数据文件目录为“{dzh exe}\data\{strategyID}”。
        ///       实盘必须遵循的目录约定。
        ///       DP的初始化函数调用完成后，将被自动调用一次，此调用的返回值
        ///       将被传到策略的_OnInit的第一个参数。
        /// </summary>
        /// <returns>string:返回策略配置文件目录，以“\”结尾</returns>
        public string GetStrategyConfigDataPath()
        {
            // Cuts the executable path after its last backslash and appends data\{StrategyGUID}\.
            // For example, C:\App\Main.exe becomes C:\App\, then C:\App\data\{StrategyGUID}\. The
            // folder is created if absent, and the result always ends with a backslash.
            string strExePath = Application.ExecutablePath;
            strExePath = strExePath.Substring(0, strExePath.LastIndexOf("\\") + 1);
            // The folder name comes from the system data handler's StrategyGUID, not from
            // this.guid.
            string strategyGUID = BaseForm.GetDialogWorkSpace(this.guid).FormInstance.GetSystemDataHandler().StrategyGUID;
            strExePath = strExePath + "data\\" + strategyGUID + "\\";
            if (!Directory.Exists(strExePath))
            {
                Directory.CreateDirectory(strExePath);
            }
            return strExePath;
        }

        /// <summary>
        /// 方法名称：_SendToUI
        /// Lua注册名称：_SendToUI
        /// 传入参数：数据事件名称（字符串），LUA的table对象，最后一个字段必须是时间。
        /// 返回值：bool
        /// 功能：向界面和结果保存发送数据。将Lua中的Table对象发送到UI界面。
        /// </summary>
        public bool SendToUI(string eventID, object obj)
        {
            // Sends the table to every workspace registered for this guid. The returned value is
            // the result of the last workspace only: with two workspaces returning true and then
            // false, the method returns false. It returns false when no workspaces exist or on any
            // exception.
            try
            {
                bool isSuccess = false;
                if (m_obj4LuaLock == null)
                { return false; }
                //将原来的.Values copy到一个临时数组中。这样做的目的是为了避免在Values枚举的时候，被修改辉摇导至的枚举异常。
                lock (m_obj4LuaLock)
                {
                    // The values are copied into a fresh array under the lock, so the loop is not
                    // enumerating the live collection while other code changes it.
                    Dictionary<string, DialogWorkSpace> dic = BaseForm.GetAllDialogWorkSpace(this.Guid);
                    if (dic == null)
                    { return false; }
                    DialogWorkSpace[] arrInstance = new DialogWorkSpace[dic.Count];
                    dic.Values.CopyTo(arrInstance, 0);
                    foreach (DialogWorkSpace frm in arrInstance)
                    {
                        isSuccess = frm.LuaDataDispatcher.SendDataToListener(eventID, string.Empty, obj);
                    }
                    arrInstance = null;
                }
                //发送完成后，根据情况，对发送数据使用的LuaTable进行销毁操作。
                DisposeLuaTable(obj);
                return isSuccess;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 方法名称：_SendToUIScript
        /// Lua注册名称：_SendToUIScript
        /// 传入参数：数据事件名称（字符串），LUA的table对象，最后一个字段必须是时间。
        /// 返回值：bool
        /// 功能：向界面和结果保存发送数据。将Lua中的Table对象发送到UI界面。
        /// </summary>
        public void SendToUIScript(string eventID, object obj)
        {
            try
            {
                // Converts the table into a single value by calling the Lua function serialize,
                // then hands ret[0] to every workspace as a plain object. Returns silently when
                // serialize is missing or fails, and shows a message box when it returns no
                // values.
                if (!(obj is LuaTable))
                {
                    BaseMessageBox.Show("_SendToUIScript的第二个参数必须是 LuaTable!");
                    return; 
                }
                if (m_obj4LuaLock == null)
                { return; }

                //将原来的.Values copy到一个临时数组中。这样做的目的是为了避免在Values枚举的时候，被修改辉摇导至的枚举异常。
                lock (m_obj4LuaLock)
                {
                    // ExecuteFunction takes the same lock again on this thread, which Monitor
                    // allows.
                    object[] ret = this.ExecuteFunction("serialize", obj);
                    if (ret == null)
                        return;
                    if (ret.Length <= 0)
                    {
                        BaseMessageBox.Show("_SendToUIScript的第二个参数无法序列化!请检查参数。");
                        return;
                    }

                    Dictionary<string, DialogWorkSpace> dic = BaseForm.GetAllDialogWorkSpace(this.Guid);

                    // 缓存 DialogWorkSpace 集合全局数量, 以减少 new 数组次数:
                    if (!this.m_dicDialogWorkSpace_Cache.ContainsKey(dic.Count))
                    {
                        // 此部分需要优化(但又不能清空而需要保持不被销毁, 否则调用 Windows.InvokeRequired 会出现句柄不存在的错误):
                        var arr = new DialogWorkSpace[dic.Count];
                        m_dicDialogWorkSpace_Cache[dic.Count] = arr;
                    }
                    DialogWorkSpace[] arrInstance = m_dicDialogWorkSpace_Cache[dic.Count];
                    dic.Values.CopyTo(arrInstance, 0);
                    foreach (DialogWorkSpace frm in arrInstance)
                    {
                        frm.LuaDataDispatcher.SendDataToListenerObject(eventID, string.Empty, ret[0]);
                    }
                    arrInstance = null;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 方法名称：_SendToUIWithCond
        /// Lua注册名称：_SendToUIWithCond
        /// 传入参数：1. 数据事件名称（字符串），
        //            2. 为条件（如栏目类型:
        //                 Parma  + 参数名称 ，
        //                 Other  + 其他参数名称 ）
        ///           3. LUA的table对象，最后一个字段必须是时间。
        /// 返回值：bool
        /// 功能：向界面和结果保存发送数据。将Lua中的Table对象发送到UI界面。
        /// </summary>
        public bool SendToUIWithCond(string eventID, string condition, object obj)
        {
            // Unlike SendToUI, this sends only to the workspace returned by GetDialogWorkSpace for
            // this guid and forwards the condition string. A non-table argument fails the cast
            // with InvalidCastException, which is not caught here.
            bool isSuccess = false;
            LuaTable luaTable = (LuaTable)obj;
            lock (m_obj4LuaLock)
            {
                isSuccess = BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendDataToListener(eventID, condition, luaTable);
            }
            //发送完成后，根据情况，对发送数据使用的LuaTable进行销毁操作。
            DisposeLuaTable(obj);
            return isSuccess;
        }





        #region 其他行情请求方式
        /// <summary>
        /// DZH_Manager中实现了行情请求向lua返回数据功能，在此添加一个lua数据请求反馈
        /// </summary>
        /// <param name="requestString">请求字符串与DZH请求字符串相同</param>
        /// <returns>请求结果：成功或失败 若请求成功返回此请求的请求ID，可在lua端记录并在之后用来标识处理</returns>
        public string GetDataLua(string requestString)
        {
            // Synchronous request; the request result code is only logged, and the caller receives
            // the data string filled by SyncReqData.
            string dataCollection = string.Empty;
            int requestResult = DZHDataManager.GetInstance().SyncReqData(requestString, out dataCollection);
            log.InfoFormat("requestString:{0},result:{1}", requestString, requestResult);
            return dataCollection;
        }
        #endregion
        #endregion

        /// <summary>
        /// 方法名称：_RegisterData
        /// Lua注册名称：_RegisterData
        /// 传入参数：1.请求字符串。
        //           2. 处理回调请求的 Lua 函数名称。
        /// 返回值：注册的请求号（整型）
        /// 功能：注册数据请求。
        /// </summary>
        public int RegisterData(string requestString, string callBackFunction)
        {
            // Three paths. With a callback, a new request is made, except that repeating dyna
            // requests (response_times=-1) reuse a cached ID. With an empty callback, a cached
            // request for the same string is cancelled and forgotten. An empty callback with an
            // unknown string returns -1. A null callback is not equal to string.Empty, so it takes
            // the registration path.
            int requestID = -1;
            if (callBackFunction != string.Empty)
            {
                #region 推送取消报价优化
                //默认请求出现问题，报价请求时会重复请求导致返回繁琐的区别请求次数，导致数据取消无法正确取消关联交易
                //此次修改数据请求时判断交易lua报价请求返回数据时次数可能多次
                //优化时突发想法，为何不将所有请求封装为函数缓冲，请求频繁字符串直接返回，未避免字符串冲突问题前头加上请求ID即可

                DZHDataHandler dzhDataListener = new DZHDataHandler(this, callBackFunction);
                // Example: two calls with the same "type=dyna…response_times=-1" string and
                // callbacks A and B. The first gets a new ID, say 7, and caches it. The second
                // finds 7 in the cache and makes no new request. Both handlers are still passed to
                // AddListener under ID 7.
                if (requestString.IndexOf("type=dyna") >= 0 && requestString.IndexOf("response_times=-1") >= 0)
                {
                    lock (m_requestStringDic)
                    {
                        // An ID of zero or less in the cache is treated as absent, so a failed
                        // earlier request is retried and overwrites the entry.
                        if (m_requestStringDic.ContainsKey(requestString) && m_requestStringDic[requestString] > 0)
                        {
                            requestID = m_requestStringDic[requestString];
                            dzhDataListener.RequestID = requestID;
                        }
                        else
                        {
                            requestID = DZHDataManager.GetInstance().AsyncReqData(requestString,this.m_luaVM);
                            dzhDataListener.RequestID = requestID;//赋值requestID，在收取数据时是通过DZHDataListener中的requestID索引到DZHDataListener进行处理  
                            m_requestStringDic[requestString] = requestID;//缓存请求字符串和请求ID，供之后报价请求调用已有链接
                        }
                    }
                }
                else
                {
                    // Strings that are not repeating dyna requests always get a new ID and are
                    // never cached, so the empty-callback cancel path cannot find them.
                    requestID = DZHDataManager.GetInstance().AsyncReqData(requestString, this.m_luaVM);
                    dzhDataListener.RequestID = requestID;//赋值requestID，在收取数据时是通过DZHDataListener中的requestID索引到DZHDataListener进行处理                    
                }
                #endregion
                //返回requestID
                DZHDataManager.GetInstance().AddListener(requestID, dzhDataListener);
            }
            else if (m_requestStringDic.ContainsKey(requestString))//此处是主动取数据，调用主动取消（数据推送取消在lua中推送关联交易处理）
            {
                requestID = m_requestStringDic[requestString];
                if (requestID > 0)
                {
                    DZHDataManager.GetInstance().CancelReq(requestID);
                    //清除请求ID
                    m_requestStringDic.Remove(requestString);
                }
            }

            return requestID;
        }

        /// <summary>
        /// 方法名称：_StartPrice
        /// Lua注册名称：_StartPrice
        /// 传入参数：1.请求字符串。
        /// 返回值：注册的请求号（整型）
        /// 功能：注册数据请求。
        /// </summary>
        public int StartPrice(string requestString)
        {
            // Uses the fixed callback name _OnPrice, so price data for every StartPrice request is
            // routed to that one Lua function.
            int requestID = RegisterData(requestString, "_OnPrice");
            return requestID;
        }

        /// <summary>
        /// 方法名称：_StopPrice
        /// Lua注册名称：_StopPrice
        /// 传入参数：请求号（整型）
        /// 返回值：无
        /// 功能：注销数据请求。
        /// </summary>
        public void StopPrice(int requestID)
        {
            // Same as UnRegisterData, including removal of cached strings that map to this ID.
            UnRegisterData(requestID);
        }

        /// <summary>
        /// 方法名称：_DisposeLuaTable
        /// Lua注册名称：_DisposeLuaTable
        /// 传入参数：传入参须为非空LuaTable对象，及LuaTable子对象。
        /// 返回值：无
        /// 功能：销毁LuaTabled对象（释放内存）
        /// </summary>
        public void DisposeLuaTable(object obj)
        {
            // Depth-first: nested tables are disposed before their parent. A non-table argument is
            // ignored. An exception is logged, and any tables not yet reached are left undisposed.
            if (!(obj is LuaTable))
            { return; }
            LuaTable luaTable = (LuaTable)obj;
            try
            {
                foreach (object item in luaTable.Values)
                {
                    if (item is LuaTable)
                    {
                        DisposeLuaTable(item as LuaTable);
                    }
                }
                luaTable.Dispose(true);
                luaTable = null;
            }
            catch (Exception ex)
            {

                log.Error(ex);
            }
        }

        /// <summary>
        /// 方法名称：_RegisterTimerByName
        /// Lua注册名称：_RegisterTimerByName
        /// 传入参数：1. 名称字符串（调用更改定时器参数或者停止定时器）
        //            2. 时间
        //            3. 方法名字以;分号隔开
        /// 返回值：注册的请求号（整型）
        /// 功能：注册定时器。
        /// </summary>
        public void RegisterTimerByName(string name, string interval, string functions)
        {
            // The string "OnA;;OnB;" splits to OnA and OnB, with empty entries dropped. Every call
            // starts a new background thread, even when the name is already registered. The
            // interval string is passed through unparsed and read by Loop.
            string[] strsFunctions = functions.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(Loop);
            Thread thrd = new Thread(pts);
            thrd.IsBackground = true;
            thrd.Start(new object[] { interval, strsFunctions });
            // Threads registered under the same name accumulate in one list, and StopTimerByName
            // stops all of them together.
            if(threadDic.ContainsKey(name))
            {
                if(threadDic[name] != null)
                {
                    threadDic[name].Add(thrd);
                }
            }
            else
            {
                List<Thread> thrdList = new List<Thread>();
                thrdList.Add(thrd);
                threadDic[name] = thrdList;
            }
        }

        /// <summary>
        /// Cached delegate that Loop posts to the form thread; it is created on first use.
        /// </summary>
        private delegate void DoFunctionDelegate(object obj);
        private DoFunctionDelegate m_DoFunctionDelegate = null;
        //定时调用的方法
        public void DoFunction(object obj)
        {
            // Runs on the form thread. eles[1] is null as built by Loop, and a null string[]
            // passes to the params object[] as a null array, so ExecuteFunction calls the Lua
            // function with no arguments.
            object[] eles = obj as object[];
            Execute(eles[0].ToString(), eles[1] as string[]);
        }


        
        /// <summary>
        /// Runs on a background thread. On each pass it posts one call per function name to the
        /// strategy form with BeginInvoke and then sleeps for the interval in milliseconds, for
        /// example "500" gives 500 ms. Lua therefore runs on the form thread, and posts are queued
        /// without waiting for earlier ones.
        /// </summary>
        internal void Loop(object obj)
        {
            try
            {
                object[] eles = obj as object[];
                int interval = 1000;
                int.TryParse(eles[0].ToString(), out interval);
                while (loopFlag)
                {
                    string[] strs = eles[1] as string[];
                    foreach (string str in strs)
                    {
                        // Skips posting while the workspace is gone or its form has no window
                        // handle, because BeginInvoke needs a created handle.
                        if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
                        {
                            object[] ps = new object[] { str, null };
                            if (m_DoFunctionDelegate == null)
                            {
                                m_DoFunctionDelegate = new DoFunctionDelegate(this.DoFunction);

                            }
                            BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(m_DoFunctionDelegate, new object[] { ps });
                        }
                    }

                    Thread.Sleep(interval);
                }
            }
            catch (Exception ex)
            {
                // Also catches the ThreadAbortException raised by StopTimerByName, which is logged
                // here before the thread ends.
                this.log.Error(ex);
            }
        }

        /// <summary>
        /// 方法名称：_UnRegisterData
        /// Lua注册名称：_UnRegisterData
        /// 传入参数：请求号（整型）
        /// 返回值：无
        /// 功能：注销数据请求。
        /// </summary>
        public void UnRegisterData(int requestID)
        {
            // Cached strings are collected first and removed afterwards, because a Dictionary
            // cannot be changed while it is being enumerated.
            DZHDataManager.GetInstance().CancelReq(requestID);
            List<string> strList = new List<string>();
            foreach (KeyValuePair<string, int> kvpRequestString_RequestID in m_requestStringDic)
            {
                if (kvpRequestString_RequestID.Value == requestID)
                {
                    string requestString = kvpRequestString_RequestID.Key;
                    strList.Add(requestString);
                }
            }
            foreach (string requestString in strList)
            {
                m_requestStringDic.Remove(requestString);
            }
        }

        /// <summary>
        /// 方法名称：_StopTimerByName
        /// Lua注册名称：_StopTimerByName
        /// 传入参数：名称字符串（调用更改定时器参数或者停止定时器）
        /// 返回值：无
        /// 功能：更改定时器参数或者停止定时器
        /// </summary>
        public void StopTimerByName(string name)
        {
            // Aborts every live thread registered under the name. An unknown name does nothing.
            // The list stays in threadDic, so a later RegisterTimerByName with the same name
            // appends to it.
            if (threadDic != null && threadDic.ContainsKey(name))
            {
                List<Thread> thrdList = threadDic[name];
                if (thrdList != null && thrdList.Count > 0)
                { 
                    foreach(Thread thrd in thrdList)
                    {
                        if (thrd != null && thrd.IsAlive)
                        {
                            thrd.Abort();
                        }
                    }
                }
            
            }
        }

        /// <summary>
        /// 方法名称：_WriteAplLog
        /// Lua注册名称：_WriteAplLog
        /// 传入参数：字符串（输出的日志内容）
        /// 返回值：无
        /// 功能：输出日志
        /// </summary>
        public void WriteAplLog(string logString)
        {
            // The strategy logger is built on first use. Any failure is logged to the framework
            // logger, and nothing is returned to Lua.
            try
            {
                if (m_StrategyLog == null)
                {
                    InitializeSSLog();
                }
                m_StrategyLog.Info(logString);
            }
            catch (Exception ex)
            {

                log.Error(ex);
            }
        }


        /// <summary>
        /// 方法名称：_LuaDebugger
        /// Lua注册名称：_LuaDebugger
        /// 传入参数：无
        /// 返回值：无
        /// 功能：调用Lua的调试器
        /// </summary>
        public void LuaDebugger()
        {
        }

        /// <summary>
        /// 方法名称：_GetStrategyGUID
        /// Lua注册名称：_GetStrategyGUID
        /// 传入参数：无
        /// 返回值：字符串
        /// 功能：获取策略guid
        /// </summary>
        public string GetStrategyGUID()
        {
            // Reads StrategyGUID from the system data handler for this guid, the same value that
            // names the data folder in GetStrategyConfigDataPath.
            string strategyGUID = BaseForm.GetSystemDataHandler(this.guid).StrategyGUID;
            return strategyGUID;
        }

        /// <summary>
        /// 方法名称：_DealInEvent
        /// Lua注册名称：_DealInEvent
        /// 传入参数：1. 组合ID，
        ///           2. 策略ID
        ///           3. 版本ID
        ///           4. 事件ID
        ///           5. 主动推送事件数据值的LuaTable
        ///              主动推送事件数据以字符串形式保存,典型的定义如:
        ///               local ownStrategyOrderInfo = {
        ///               "InstrumentID"     =  "S000001" ,
        ///               "Direction"        =   0          , --0买 1 卖   
        ///               "PriceMode"        =   1          , --1 指定市场价下单      
        ///               "PriceCategory"    =   67         , -- 67对手价 49当前价 48最新价 50市价 84己方价 87对手一档价 89本方一档价 90本方二档价 驮91对手二档价 
        ///               "Count"            =   2000       , --下单手数
        ///               "Remark"           =   ""         , -- 备注  
        ///               }
        /// 返回值：1050
        ///           接收不到主动推送事件格式错误，所以DP返回错误号1050
        ///         0000
        ///           发送成功
        /// 功能：发送主动推送事件。也就是投送策略下单。
        /// </summary>
        public string DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object fields)
        {
            // Returns "0000" when every entity was sent. Returns "1050" when the IDs cannot be
            // resolved or fields is not a table. Returns an empty string for a null strategyID,
            // for any failed entity, or for an unexpected exception.
            try
            {
                if (strategyID == null)
                {
                    BaseMessageBox.Show("策略Lua _DealInEven的参数EventID:" + eventID + ", strategyID 不能为空。");
                    return string.Empty;

                }
                // A non-empty strategyID with a missing portfolio or version is completed from the
                // database for the current user. An empty strategyID skips this lookup and goes
                // straight to the ID mapping below.
                if (strategyID != "")
                {
                    if (portfolioID == "" || versionID == "")
                    {
                        string userID = BaseForm.GetSystemDataHandler(this.guid).UserID;
                        CallBackClass.PSV unit = DTSTools.GetPSVInfoFromDB(userID, portfolioID, strategyID, versionID);
                        if (unit.portfolioID == "" || unit.versionID == "")
                        {
                            return "1050";
                        }
                        portfolioID = unit.portfolioID;
                        versionID = unit.versionID;
                    }
                }
                // Each of the three IDs passes through the system data handler's mapping before
                // use.
                portfolioID = BaseForm.GetSystemDataHandler(this.guid).GetPortfolioID(portfolioID);
                strategyID = BaseForm.GetSystemDataHandler(this.guid).GetStrategyID(strategyID);
                versionID = BaseForm.GetSystemDataHandler(this.guid).GetVersionID(versionID);

                if (!(fields is LuaTable))
                {
                    BaseMessageBox.Show("最后一个参数必须是LuaTable！");
                    return "1050";
                }

                LuaTable luaTable = fields as LuaTable;
                List<Dictionary<string, string>> dicList = GetFieldValueFromLuaTable(luaTable);
                // One in-event is sent per entity. A failure on one entity is logged and the loop
                // continues; an empty string is returned when any send failed.
                bool sendFailed = false;
                foreach (Dictionary<string, string> dic  in dicList)
                {
                    ControlSSInstance.ControlSSBean cmb = new ControlSSInstance.ControlSSBean();
                    cmb.InEventPortfolioID = portfolioID;
                    cmb.InEventStrategyID = strategyID;
                    cmb.InEventVersionID = versionID;
                    cmb.InEventEventID = eventID;
                    try
                    {
                        // An event handle is obtained once per entity, and getFieldAttr reports a
                        // category code for each field of that entity.
                        int eventHander = LuaFrameWork.SystemFile.MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, strategyID, eventID, versionID);
                        foreach (string key in dic.Keys)
                        {
                            // 此DLL函数参考文档中没用定义，第三个参数与第四个参数的意义暂不清楚所以无法说明
                            int cataLog = 0;
                            int namemode = 0;
                            LuaFrameWork.SystemFile.MethodFormCppDll.getFieldAttr(eventHander, key, ref cataLog, ref namemode);
                            // Category 0 is stored as int, 1 as double, and 2 or 3 as string;
                            // fields with any other code are not sent. A value that fails to parse
                            // is stored as 0, so "2000.5" under category 0 becomes 0.
                            switch (cataLog)
                            {
                                case 0:
                                    int intValue = 0;
                                    int.TryParse(dic[key].ToString(), out intValue);
                                    cmb.InEventIntDic[key] = intValue;
                                    break;
                                case 1:
                                    double doubleValue = 0;
                                    double.TryParse(dic[key].ToString(), out doubleValue);
                                    cmb.InEventDoubleDic[key] = doubleValue;
                                    break;
                                case 2:
                                case 3:
                                    cmb.InEventCharDic[key] = dic[key].ToString(); ;
                                    break;
                            }
                        }

                        ControlSSInstance.GetInstance().SendInEvent(cmb);
                    }
                    catch (Exception ex)
                    {
                        LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "SendInEvent", ex);
                        sendFailed = true;
                    }
                }
                return sendFailed ? string.Empty : "0000";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// If any value of the table is itself a table, the table is treated as a list of entities
        /// and split by DTSTools, in key order of the returned dictionary. Otherwise it is a single
        /// entity: {Count=2000, Remark=""} becomes one dictionary with Count "2000" and Remark "".
        /// </summary>
        private List<Dictionary<string, string>> GetFieldValueFromLuaTable(LuaTable lt)
        {
            List<Dictionary<string, string>> dicList = new List<Dictionary<string, string>>();
            //这个LuaTable是简单对象，里面只有1个实体
            bool b = false;
            foreach (var key in lt.Keys)
            {
                if (lt[key] is LuaTable)
                {
                    b = true;
                    break;
                }
            }
            
            if (!b)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (var key in lt.Keys)
                {
                    dic[key.ToString()] = lt[key].ToString();
                }
                dicList.Add(dic);
            }
            else
            {
                //这个LuaTable是复杂对象，里面有1-N个实体
                Dictionary<int, Dictionary<string, string>> dicAllEntity = DTSTools.GetFieldValueListFromLuaTable(lt);
                foreach (int key in dicAllEntity.Keys)
                {
                    dicList.Add(dicAllEntity[key]);
                }
            }
            return dicList;
        }




        /// <summary>
        /// 方法名称：_RegistOutEvent
        /// Lua注册名称：_RegistOutEvent
        /// 传入参数：1. 组合ID，
        ///           2. 策略ID
        ///           3. 版本ID
        ///           4. 事件ID
        ///           5. 事件过滤条件
        ///           6. Lua 回调函数名称。
        /// 返回值：请求号。大于0表示注册成功。
        /// 功能：注册主动获取事件。也就是获取策略下单。
        /// </summary>
        public int RegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            // Resolves IDs as DealInEvent does, but reports failure as -1. It makes sure the
            // strategy is started, then creates a listener whose RequestID is returned and stored.
            // An existing entry with the same ID is replaced.
            try
            {
                if (strategyID != "")
                {
                    if (portfolioID == "" || versionID == "")
                    {
                        if (BaseForm.GetSystemDataHandler(this.guid) == null)
                        {
                            return -1;
                        }
                        string userID = BaseForm.GetSystemDataHandler(this.guid).UserID;
                        CallBackClass.PSV unit = DTSTools.GetPSVInfoFromDB(userID, portfolioID, strategyID, versionID);
                        if (unit.portfolioID == "" || unit.versionID == "")
                        {
                            return -1;
                        }
                        portfolioID = unit.portfolioID;
                        versionID = unit.versionID;
                    }
                }
                portfolioID = BaseForm.GetSystemDataHandler(this.guid).GetPortfolioID(portfolioID);
                strategyID = BaseForm.GetSystemDataHandler(this.guid).GetStrategyID(strategyID);
                versionID = BaseForm.GetSystemDataHandler(this.guid).GetVersionID(versionID);
                //start_save_PSV_to_DB                
                DTSTools.StartPSVIfStoppedOrNoStatus(portfolioID, strategyID, versionID, this.guid);
                //end_save_PSV_to_DB
                OutEventListener4PureLua el = new OutEventListener4PureLua(portfolioID, strategyID, versionID, eventID, condition, cbFuncName, this, this.guid);
                lock (outEventListenerList)
                {
                    outEventListenerList[el.RequestID] = el;
                }

                return el.RequestID;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 方法名称：_ControlSS
        /// Lua注册名称：_ControlSS
        /// 传入参数：1. 操作类型
        //                -1 强制查询，0 普通查询，1 开始，2 暂停
        //            2. 组合ID
        //            3. 策略ID
        //            4. 版本ID
        /// 返回值：
        /// 功能：控制策略状态、查询策略状态
        /// </summary>
        public void ControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            // Maps the Lua operation code to SSEnum: "-1" forced query, "0" query, "1" start, "2"
            // stop. Any other value, for example "3", falls back to a plain query.
            SSEnum ssEnumOperationType = SSEnum.Query;
            switch (operationType)
            {
                case "-1":
                    ssEnumOperationType = SSEnum.ForciblyQuery;
                    break;
                case "0":
                    ssEnumOperationType = SSEnum.Query;
                    break;
                case "1":
                    ssEnumOperationType = SSEnum.Start;
                    break;
                case "2":
                    ssEnumOperationType = SSEnum.Stop;
                    break;
            }
            CallBackClass.ControlSS(ssEnumOperationType, portfolioID, strategyID, versionID);
        }

        /// <summary>
        /// 方法名称：_SwapMemory
        /// Lua注册名称：_SwapMemory
        /// 传入参数：无
        /// 返回值：无
        /// 功能：释放进程工作集内存。
        /// </summary>
        public void SwapMemory()
        {
            // Passing -1 for both sizes asks Windows to trim this process's working set; the
            // return value is ignored.
            IntPtr currentProcess = GetCurrentProcess();
            // Next to assign a low value ( also can be -1 , -1) to release memory
            SetProcessWorkingSetSize(currentProcess, -1, -1);
            log.Debug("Call SwapMemory()");
        }

        ///<summary>
        /// 方法名称：_PublishEvent
        /// Lua注册名称：_PublishEvent
        /// 传入参数：1.策略ID，
        //           2.事件ID
        //           3.事件数据内容
        /// 返回值：0：成功；
        //         负数：参考ssInterface.h返回码
        /// 功能：发布消息，
        /// </summary>
        public int PublishEvent(string subject, string eventStr )
        {
            return -1;
        }

        /// <summary>
        /// 方法名称：_SetPublishEventHandler
        /// Lua注册名称：_SetPublishEventHandler
        /// 传入参数：1.策略ID，
        //           2.订阅消息对象
        //           3.处理订阅消息的Lua函数
        //             函数声明形如：_HandlePublishEvent(来源策略ID,事件ID,事件数据内容)
        /// 返回值：0：成功；
        //         负数：参考ssInterface.h返回码
        /// 功能：订阅消息，注册后，该策略将接收所订阅对象的消息
        /// </summary>
        public int SetEventHandler(string subject , string handler)
        {
            return -1;
        }
        /// <summary>
        /// 响应更改查询条件请求
        /// </summary>
        /// <param name="requestID"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public void RefreshOutEventByRequestID(int requestID, string condition)
        {
            // An unknown request ID is ignored. The stored listener is cast to
            // OutEventListener4PureLua, so only that type may be stored in the dictionary.
            if (outEventListenerList.ContainsKey(requestID))
            {
                OutEventListener4PureLua oel = (OutEventListener4PureLua)outEventListenerList[requestID];
                oel.RefreshOutEvent(condition);
            }
        }

        /// <summary>
        /// 取消主动事件推送
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="requestID"></param>
        public void UnrequestEvent( string portfolioID, string strategyID, string versionID, string eventID, int  requestID)
        {
            // Passes the listener dictionary and the guid along, so DTSTools receives the same
            // collection that this class registers into.
            DTSTools.UnrequestEvent(portfolioID, strategyID, versionID, eventID, requestID, this.outEventListenerList, this.guid);
        }

        /// <summary>
        /// 关闭策略窗口的时候需要把请求监听器全部删除。
        /// </summary>
        public void RemoveRequestListener()
        {
            // Keys are copied under the lock, and unsubscribing happens outside it, because
            // UnrequestEvent receives the same dictionary.
            List<int> requestIDList = new List<int>();
            lock (outEventListenerList)
            {
                //生成一个requestID列表
                foreach (int requestID in outEventListenerList.Keys)
                {
                    requestIDList.Add(requestID);
                }
            }
            //根据requestID列表，取消订阅
            foreach (int requestID in requestIDList)
            {
                // The key is checked again because an entry may have been removed after the copy
                // was taken.
                if (outEventListenerList.ContainsKey(requestID))
                {
                    string portfolioID = ((OutEventListener4PureLua)outEventListenerList[requestID]).PortfolioID;
                    string strategyID = ((OutEventListener4PureLua)outEventListenerList[requestID]).StrategyID;
                    string versionID = ((OutEventListener4PureLua)outEventListenerList[requestID]).VersionID;
                    string eventID = ((OutEventListener4PureLua)outEventListenerList[requestID]).EventID;
                    UnrequestEvent(portfolioID, strategyID, versionID, eventID, requestID);
                }
            }
        }









        #region 私有方法
        #region Dofile中调用的方法
        /// <summary>
        /// 启动初始化LuaVM
        /// </summary>
        internal object[] DoFile(string luaFileName)
        {
            // Reads the file with Encoding.Default, the system ANSI code page. A missing or empty
            // file shows a message and returns null without running anything, so
            // m_IsInitialDoLuaFile stays true.
            if (!File.Exists(luaFileName))
            {
                BaseMessageBox.Show("Lua文件：" + luaFileName + " 不存在，无法执行策略。");
                return null;
            }
            StreamReader reader = new StreamReader(luaFileName, Encoding.Default);
            string luascript = reader.ReadToEnd();
            reader.Close();
            if (luascript.Length == 0)
            {
                BaseMessageBox.Show("Lua文件：" + luaFileName + " 的内容为空，无法执行策略。");
                return null;
            }
            //如果此策略以AES加密，则解密
            if (BaseForm.GetDialogWorkSpace(this.guid).FormInstance.GetSystemDataHandler().LuaFileIsEncrypted)
            {
                string luascript2 = LuaFrameWork.SystemFile.AESHelper.AESDecryptFile(luaFileName, BaseForm.GetDialogWorkSpace(this.guid).FormInstance.GetSystemDataHandler().StrategyGUID);
                if (luascript2 != "")
                {
                    luascript = luascript2;
                }
            }
            if (BaseForm.GetDialogWorkSpace(this.guid).FormInstance.GetSystemDataHandler().IsEncode == "1")
            {
                string luascript2 = LuaFrameWork.SystemFile.AESHelper.AESBase64Decrypt(luaFileName, LuaFrameWork.SystemFile.AESHelper.GetPwdFromGuid(BaseForm.GetDialogWorkSpace(this.guid).FormInstance.GetSystemDataHandler().StrategyGUID));
                if (luascript2 != "")
                {
                    luascript = luascript2;
                }
            }



            object[] result = null;
            lock (m_obj4LuaLock)
            {
                try
                {
                    m_luaScript = luascript;
                    result = m_luaVM.DoString(luascript);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    string errorInfo = ex.Message;
                    if (ex.InnerException != null)
                    {
                        log.Error(ex.InnerException);
                        errorInfo += ex.InnerException.Message;
                    }
                    // The error box is suppressed while the main form is closing, so shutdown does
                    // not pop up script errors.
                    if (BaseForm.GetSystemDataHandler(guid) != null
                        && BaseForm.GetSystemDataHandler(guid).MainFormInstance != null
                        && BaseForm.GetSystemDataHandler(guid).MainFormInstance.m_CloseTheSM == false)
                    {
                        BaseMessageBox.Show("策略Lua:" + luaFileName + " 脚本执行错误：" + errorInfo);
                    }


                }
                finally
                {
                    // Always marks the first run as finished, even after a script error, and then
                    // performs a disposal that Dispose deferred while the script ran.
                    m_IsInitialDoLuaFile = false;
                    if (m_IsToDispose)
                    { m_luaVM.Dispose(); }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取Lua对像，用于其他类创建Lua对象，销毁时首先锁对象，防止执行脚本时被销毁。产生了错误。
        /// </summary>
        internal object GetLockObj()
        {
            // Other classes lock this object before touching the Lua state, so the state is not
            // disposed or re-entered while a script runs.
            return m_obj4LuaLock;
        }
        #endregion

        #region 执行脚本

        /// <summary>
        /// 执行lua中的方法
        /// </summary>
        /// <param name="function">方法名</param>
        /// <param name="args">参数</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool Execute(string function, string[] args)
        {
            // Returns true only when ExecuteFunction returns a non-null array. A missing function,
            // an empty name or an error gives false.
            if (function.Length <= 0)
            { return false; }
            object[] result = this.ExecuteFunction(function, args);
            if (result == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Looks up a global Lua function and calls it under the Lua lock. It returns null for an
        /// empty name, a null state, a missing function, or any exception. A null function name
        /// throws NullReferenceException inside the try, which the general catch logs before
        /// returning null.
        /// </summary>
        public object[] ExecuteFunction(string function, params object[] args)
        {
            lock (m_obj4LuaLock)
            {
                try
                {
                    if (function.Length <= 0)
                    { return null; }
                    if (m_luaVM == null)
                    { return null; }
                    LuaFunction func = m_luaVM.GetFunction(function);
                    if (func == null)
                    {
                        log.ErrorFormat("本地Lua策略执行时没有找到Lua方法：{0}", function);
                        return null;
                    }
                    if (args != null)
                    {
                        return func.Call(args);
                    }
                    else
                    {
                        return func.Call();
                    }
                }
                catch (LuaInterface.LuaScriptException e)
                {
                    string errorMsg = e.Message;
                    log.Error(e);
                    if (e.InnerException != null)
                    {
                        log.Error(e.InnerException);
                        errorMsg += e.InnerException.Message;
                    }
                    errorMsg = errorMsg + " function:" + function + "执行发生错误.";
                    int argsIdx = 1;
                    if (args != null)
                    {
                        foreach (object arg in args)
                        {
                            if (arg is LuaTable)
                            {
                                errorMsg = errorMsg + "参数 " + argsIdx + ":" + DTSTools.GetStringFromLuaTable(arg as LuaTable);
                            }
                            else
                            {
                                errorMsg = errorMsg + "参数 " + argsIdx + ":" + arg;
                            }
                            argsIdx++;
                        }
                    }
                    BaseMessageBox.Show(errorMsg, "策略Lua:执行发生错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return null;
                }
            }
        }
        #endregion


        #region 取消策略的所有请求。
        /// <summary>
        /// Collects this strategy's request IDs under the manager's listener lock, then cancels
        /// them outside it, then forgets all cached request strings. Only DZHDataHandler listeners
        /// whose Guid equals this guid are cancelled.
        /// </summary>
        public void CancelAllReq()
        {
            //创建一个请求字符串列表。先将请求字符串copy到这个列表中后取消请求。
            //否则在just wait 处理缺息肉时间（此处是代取消请求匹配请求号，移除LuaDataDispatcher中DZHDataListenerDic字典键值）
            //过长，会被其他异步事件（策略脚本中再次发起代监听请求，修改LuaDataDispatcher中DZHDataListenerDic字典值）中断锁定报错
            List<int> requestIDList = new List<int>();
            lock (DZHDataManager.GetInstance().DZHDataListenerDic)
            {
                foreach (IDZHDataListener dzhDataListener in DZHDataManager.GetInstance().DZHDataListenerDic.Values)
                {
                    if (dzhDataListener is DZHDataHandler)
                    {
                        DZHDataHandler dzhdh = (dzhDataListener as DZHDataHandler);
                        if (this.guid == dzhdh.Guid)
                        {
                            requestIDList.Add(dzhdh.GetRequestID());
                        }
                    }
                }
            }
            foreach (int requestID in requestIDList) 
            {
                // Cancelling outside the lock keeps the dictionary from being changed while it is
                // still being enumerated.
                DZHDataManager.GetInstance().CancelReq(requestID);
            }
            m_requestStringDic.Clear();
        }
        #endregion

        #endregion
        /// <summary>
        /// 初始化策略日志
        /// </summary>
        private void InitializeSSLog()
        {
            // Builds one log4net repository per strategy name and reuses it when another instance
            // of the same name already created it, so strategies with the same StrategyName share
            // one repository.
            string logPath = System.Windows.Forms.Application.StartupPath + "\\Logs\\SS_" + BaseForm.GetSystemDataHandler(guid).StrategyName;

            // The path is computed before this check, so the system data handler is still queried
            // even when the logger already exists.
            if (m_StrategyLog != null)
            { return; }
            string fileLogRepName = "SSRepository" + BaseForm.GetSystemDataHandler(guid).StrategyName;
            ILoggerRepository sslogrep = null;
            ILoggerRepository[] reps = LogManager.GetAllRepositories();
            bool isFound = false;
            foreach (ILoggerRepository rep in reps)
            {
                if (rep.Name == fileLogRepName)
                {
                    isFound = true;
                    break;
                }
            }
            if (!isFound)
            {
                sslogrep = LogManager.CreateRepository(fileLogRepName);
                RollingFileAppender roller = new RollingFileAppender();
                PatternLayout layout = new PatternLayout("%d [%t] %-5p %c (%L) - %m%n");
                layout.Header = "\r\n----------------------header--------------------------\r\n";
                layout.Footer = "\r\n----------------------footer--------------------------\r\n";
                roller.Layout = layout;
                roller.File = logPath;
                // With StaticLogFileName false and this DatePattern, the active file name is the
                // base path plus a suffix such as ".yyyyMMdd.log".
                roller.StaticLogFileName = false;
                roller.DatePattern = "'.'yyyyMMdd'.log'";
                // Composite style rolls on both the date and the 20MB size limit, and
                // MaxSizeRollBackups -1 keeps every size backup.
                roller.RollingStyle = RollingFileAppender.RollingMode.Composite;
                roller.MaxSizeRollBackups = -1;
                roller.MaximumFileSize = "20MB";
                roller.AppendToFile = true;
                roller.Threshold = Level.All;
                roller.ActivateOptions();
                BasicConfigurator.Configure(sslogrep, roller);
            }


            else
            {
                sslogrep = LogManager.GetRepository(fileLogRepName);
            }

            // All script log lines go to the logger named SSLog in the strategy's repository.
            m_StrategyLog = LogManager.GetLogger(sslogrep.Name, "SSLog");

        }


    }
}
