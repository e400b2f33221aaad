/*
 * Hosts one Lua virtual machine for a strategy and connects it to the rest of the program. The
 * constructor builds the VM, subscribes a handler for each callback field below, runs the start-up
 * Lua, and records the main form handle in a shared SQLite table so that other windows can be
 * reached. Script callbacks return a default once IsDispose is set; otherwise most of them forward
 * to the remote server entry found under the guid field in RMClient4SM's SM_ServerDic. DoFile
 * loads and runs the strategy script, and ExecuteFunction later calls named Lua functions. Both
 * hold the static m_obj4LuaLock, while named timers run on background threads that post their
 * calls back to the main form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using LuaFrameWork.SystemFile;
using System.IO;
using Pridedor.Liger.Remoting;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml;
using LuaCLI;
using VMSSLua;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Data.SQLite;
using StrategyStudio.Common;
using COPYDATASTRUCT = LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT;

namespace LuaFrameWork.LocalLuaVM
{
    /// <summary>
    /// Each instance is bound to one guid, which keys every remote call. The Lua lock is static, so
    /// all instances in the process share it.
    /// </summary>
    public class PureCLILuaVM
    {
        /// <summary>
        /// 响应Windows消息
        /// </summary>
        private const int WM_COPYDATA = 0x4A;

        /// <summary>
        /// 日志对象
        /// </summary>
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 主界面的父窗口句柄
        /// </summary>
        private IntPtr m_MainFormHandle = IntPtr.Zero;

        /// <summary>
        /// 保存sm窗口句柄的表名
        /// </summary>
        private const string SMHandleTableName = "VMSMHandle";
        /// <summary>
        /// sm窗口句柄列名
        /// </summary>
        private const string SMHandleColumnName = "Handle";
        /// <summary>
        /// sm创建日期日列名
        /// </summary>
        private const string SMHanleCreatedTime = "DateCreated";

        private const string UserModelLuaPath = @"\lua\user\";

        private const string SystemModeLuaPath = @"\lua\system\";

        private const string UserModelRelativePath = @"\lua\";

        /// <summary>
        /// sqlite对象
        /// </summary>
        private CommonSQLiteHandler m_CommonSQLiteHandler = new CommonSQLiteHandler(VMSSLua.Tools.GetSMExePath() + "\\Data\\SMData.db");

        /// <summary>
        /// 相同sm消息处理对象Dic
        /// </summary>
        private Dictionary<string, List<SMMessageListener>> m_SMMessageListenerDic = new Dictionary<string, List<SMMessageListener>>();

        /// <summary>
        /// lua引擎
        /// </summary>
        private LuaVM m_luaVM;
        /// <summary>
        /// 策略GUID
        /// </summary>
        private string m_StrategyGUID = string.Empty;
        /// <summary>
        /// 定时器开始表示
        /// </summary>
        internal Dictionary<string, int> m_requestStringDic = new Dictionary<string, int>();

        /// <summary>
        /// This is the key for every SM_ServerDic lookup. It is also handed to each
        /// SMMessageListener, and it is not the strategy GUID returned by GetStrategyGUID.
        /// </summary>
        private string guid;

        private bool loopFlag = true;
        /// <summary>
        /// 记录lua脚本
        /// </summary>
        private string m_luaScript = string.Empty;

        /// <summary>
        /// Maps a timer name to every thread started under it. Registering the same name again adds
        /// another thread instead of replacing the first.
        /// </summary>
        private Dictionary<string, List<Thread>> threadDic = new Dictionary<string, List<Thread>>();
        /// <summary>
        /// Keyed by ManagedThreadId. Loop polls this flag, StopTimerByName clears it, and every
        /// access locks this dictionary.
        /// </summary>
        private Dictionary<int, bool> m_threadIDRunFlagDic = new Dictionary<int, bool>();

        /// <summary>
        /// Created lazily by InitializeSSLog on the first WriteAplLog call.
        /// </summary>
        private ILog m_StrategyLog;
        /// <summary>
        /// Matches DoFunction so that it can be posted with Control.BeginInvoke.
        /// </summary>
        private delegate void DoFunctionDelegate(object obj);

        /// <summary>
        /// Argument arrays are cached by argument count and reused, so two calls that both pass
        /// three arguments fill the same LuaValue[3]. The cache is only touched inside
        /// m_obj4LuaLock in ExecuteFunction.
        /// </summary>
        private Dictionary<int, LuaValue[]> m_LuaValueDic4Args = new Dictionary<int, LuaValue[]>();

        /// <summary>
        /// Volatile because other threads may read it through IsDoneFile. It becomes true after the
        /// path script in DoFile() runs, even if the strategy file then fails.
        /// </summary>
        private volatile bool m_IsDoneFile = false;

        /// <summary>
        /// Built on the first timer tick and then shared by every timer thread.
        /// </summary>
        private DoFunctionDelegate m_DoFunctionDelegate = null;

        public LuaVM LuaVM
        {
            get
            {
                return this.m_luaVM;
            }
            set
            {
                this.m_luaVM = value;
            }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        public bool IsDoneFile
        {
            get
            {
                return m_IsDoneFile;
            }
        }

        /// <summary>
        /// 是否正在释放对象
        /// </summary>
        private volatile bool m_IsDispose = false;

        public bool IsDispose
        {
            get{ return m_IsDispose; }
            set { m_IsDispose = value; }
        }

        /// <summary>
        /// 策略Lua运行时向lua引擎注入的事件
        /// </summary>
        private LuaCSGetStrategyConfigDataPathCallBack m_LuaCSGetStrategyConfigDataPathCallBack;

        /// <summary>
        /// Each delegate is kept in a field so that UnloadLuaVM can remove the exact instance it
        /// added.
        /// </summary>
        private LuaCSSendToUICallBack m_LuaCSSendToUICallBack;

        private LuaCSRegisterTimerByNameCallBack m_LuaCSRegisterTimerByNameCallBack;

        private LuaCSStopTimerByNameCallBack m_LuaCSStopTimerByNameCallBack;

        private LuaCSSendToUIWithCondCallBack m_LuaCSSendToUIWithCondCallBack;

        private LuaCSWriteAplLogCallBack m_LuaCSWriteAplLogCallBack;

        private LuaCSGetStrategyGUID m_LuaCSGetStrategyGUID;

        private LuaCSDealInEventCallBack m_LuaCSDealInEventCallBack;

        private LuaCSSendToUIScriptCallBack m_LuaCSSendToUIScriptCallBack;

        private LuaCSRegistOutEventCallBack m_LuaCSRegistOutEventCallBack;

        private LuaCSControlSSCallBack m_LuaCSControlSSCallBack;

        private LuaCSSwapMemoryCallBack m_LuaCSSwapMemoryCallBack;

        private ErrorCallBack m_ErrorCallBack;

        private LuaCSPublishEventCallBack m_LuaCSPublishEventCallBack;

        private LuaCSSetEventHandlerCallBack m_LuaCSSetEventHandlerCallBack;

        private LuaCSGetStrategyInfoCallBack m_LuaCSGetStrategyInfoCallBack;

        private LuaCSQuerySMDataCallBack m_LuaCSQuerySMDataCallBack;

        /// <summary>
        /// 是否已经被释放
        /// </summary>
        private bool m_IsDisposed = false;


        /// <summary>
        ///  LuaFrameWork's (PureLuaVM's): Mono reads no VMSSLua.exe.config for the VM started by a Windows path, so KERNEL32
        ///  is reached through LuaFrameWork.dll, whose config maps it
        /// </summary>
        internal static bool SetProcessWorkingSetSize(    //设置进程内存常驻集大小
        IntPtr pProcess,
        int dwMinimumWorkingSetSize, //进程最小内存大小，用-1表示将内存换出
        int dwMaximumWorkingSetSize) //进程最大内可用存大小，用-1表示将内存换出
        {
            // Forwards to PureLuaVM, which holds the native declaration, and returns its result
            // unchanged.
            return PureLuaVM.SetProcessWorkingSetSize(pProcess, dwMinimumWorkingSetSize, dwMaximumWorkingSetSize);
        }


        internal static IntPtr GetCurrentProcess()    //获得本进程的句柄
        {
            return PureLuaVM.GetCurrentProcess();
        }

        /// <summary>
        /// Static, so Lua work from every instance and every thread in the process runs one at a
        /// time. GetLuaLock exposes it to outside code that must do the same.
        /// </summary>
        private static object m_obj4LuaLock = new object();

        /// <summary>
        /// The order matters. SubInitLuaVM must create m_luaVM before GetInitialPath calls
        /// DoString, and m_MainFormHandle must be set before GetInitialPath and
        /// InsertSmHandleToSqlite use it.
        /// </summary>
        public PureCLILuaVM(string p_guid, IntPtr p_MainFormHandle)
        {
            SubInitLuaVM();
            guid = p_guid;
            m_MainFormHandle = p_MainFormHandle;
            //初始化的时候，获取lua的初始路径
            GetInitialPath();

            InsertSmHandleToSqlite();
        }

        //初始化虚拟机
        private void SubInitLuaVM()
        {
            // Each following pair creates a callback delegate, stores it in its field and
            // subscribes it to the matching VM event.
            this.m_luaVM = new LuaVM();
            this.m_LuaCSGetStrategyConfigDataPathCallBack = new LuaCSGetStrategyConfigDataPathCallBack(m_luaVM_OnGetStrategyConfigDataPath);
            this.m_luaVM.OnGetStrategyConfigDataPath += m_LuaCSGetStrategyConfigDataPathCallBack;

            this.m_LuaCSSendToUICallBack = new LuaCSSendToUICallBack(m_luaVM_OnLuaCallSendToUI);
            this.m_luaVM.OnLuaCallSendToUI += this.m_LuaCSSendToUICallBack;

            this.m_LuaCSRegisterTimerByNameCallBack = new LuaCSRegisterTimerByNameCallBack(m_luaVM_OnRegisterTimerByName);
            this.m_luaVM.OnRegisterTimerByName += this.m_LuaCSRegisterTimerByNameCallBack;

            this.m_LuaCSStopTimerByNameCallBack = new LuaCSStopTimerByNameCallBack(m_luaVM_OnStopTimerByName);
            this.m_luaVM.OnStopTimerByName += this.m_LuaCSStopTimerByNameCallBack;

            this.m_LuaCSSendToUIWithCondCallBack = new LuaCSSendToUIWithCondCallBack(m_luaVM_OnSendToUIWithCond);
            this.m_luaVM.OnSendToUIWithCond += this.m_LuaCSSendToUIWithCondCallBack;


            m_LuaCSWriteAplLogCallBack = new LuaCSWriteAplLogCallBack(m_luaVM_OnWriteAplLog);
            m_luaVM.OnWriteAplLog += m_LuaCSWriteAplLogCallBack;


            m_LuaCSGetStrategyGUID = new LuaCSGetStrategyGUID(m_luaVM_OnGetStrategyGUID);
            m_luaVM.OnGetStrategyGUID += m_LuaCSGetStrategyGUID;


            m_LuaCSDealInEventCallBack = new LuaCSDealInEventCallBack(m_luaVM_OnDealInEvent);
            m_luaVM.OnDealInEvent += m_LuaCSDealInEventCallBack;


            m_LuaCSSendToUIScriptCallBack = new LuaCSSendToUIScriptCallBack(m_luaVM_OnSendToUIScript);
            m_luaVM.OnSendToUIScript += m_LuaCSSendToUIScriptCallBack;


            m_LuaCSRegistOutEventCallBack = new LuaCSRegistOutEventCallBack(m_luaVM_OnRegistOutEvent);
            m_luaVM.OnRegistOutEvent += m_LuaCSRegistOutEventCallBack;

            m_LuaCSControlSSCallBack = new LuaCSControlSSCallBack(m_luaVM_OnSControlSS);
            m_luaVM.OnSControlSS += m_LuaCSControlSSCallBack;

            m_LuaCSSwapMemoryCallBack = new LuaCSSwapMemoryCallBack(m_luaVM_OnSwapMemory);
            m_luaVM.OnSwapMemory += m_LuaCSSwapMemoryCallBack;

            m_ErrorCallBack = new ErrorCallBack(m_luaVM_OnError);
            m_luaVM.OnError += m_ErrorCallBack;
            m_LuaCSPublishEventCallBack = new LuaCSPublishEventCallBack(m_luaVM_OnPublishEvent);
            m_luaVM.OnPublishEvent += m_LuaCSPublishEventCallBack;

            m_LuaCSSetEventHandlerCallBack = new LuaCSSetEventHandlerCallBack(m_luaVM_OnSetEventHandler);
            m_luaVM.OnSetEventHandler += m_LuaCSSetEventHandlerCallBack;

            m_LuaCSGetStrategyInfoCallBack = new LuaCSGetStrategyInfoCallBack(m_luaVM_OnGetStrategyInfo);
            m_luaVM.OnGetStrategyInfo += m_LuaCSGetStrategyInfoCallBack;

            m_LuaCSQuerySMDataCallBack = new LuaCSQuerySMDataCallBack(m_luaVM_OnQuerySMData);
            m_luaVM.OnQuerySMData += m_LuaCSQuerySMDataCallBack;
        }

        //卸载虚拟机 
        private void UnloadLuaVM()
        {
            m_luaVM.OnGetStrategyConfigDataPath -= m_LuaCSGetStrategyConfigDataPathCallBack;
            m_luaVM.OnLuaCallSendToUI -= this.m_LuaCSSendToUICallBack;
            m_luaVM.OnRegisterTimerByName -= this.m_LuaCSRegisterTimerByNameCallBack;
            m_luaVM.OnStopTimerByName -= this.m_LuaCSStopTimerByNameCallBack;
            m_luaVM.OnSendToUIWithCond -= this.m_LuaCSSendToUIWithCondCallBack;
            m_luaVM.OnWriteAplLog -= m_LuaCSWriteAplLogCallBack;
            m_luaVM.OnGetStrategyGUID -= m_LuaCSGetStrategyGUID;
            m_luaVM.OnDealInEvent -= m_LuaCSDealInEventCallBack;
            m_luaVM.OnSendToUIScript -= m_LuaCSSendToUIScriptCallBack;
            m_luaVM.OnRegistOutEvent -= m_LuaCSRegistOutEventCallBack;
            m_luaVM.OnSControlSS -= m_LuaCSControlSSCallBack;
            m_luaVM.OnSwapMemory -= m_LuaCSSwapMemoryCallBack;
            m_luaVM.OnError -= m_ErrorCallBack;
            m_luaVM.OnPublishEvent -= m_LuaCSPublishEventCallBack;
            m_luaVM.OnSetEventHandler -= m_LuaCSSetEventHandlerCallBack;
            m_luaVM.OnGetStrategyInfo -= m_LuaCSGetStrategyInfoCallBack;
            try
            {
                m_luaVM.Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 将sm窗口句柄插入到sqlite中
        /// </summary>
        private void InsertSmHandleToSqlite()
        {
            try
            {
                //判断该表是否存在，如果不存在则创建之
                int tabCount = 0;
                // Counts tables with that name in sqlite_master, so the result is 0 or 1.
                string sql = "SELECT COUNT(*) as TabCount FROM sqlite_master where type='table' and name='{0}'";
                object tabCountObj = m_CommonSQLiteHandler.ExecuteScalar(string.Format(sql, SMHandleTableName));

                if (tabCountObj != null)
                {
                    // If the scalar is null or cannot be parsed, tabCount stays 0 and the CREATE
                    // TABLE is attempted.
                    int.TryParse(tabCountObj.ToString(), out tabCount);
                }

                if (tabCount == 0)//判断是否存在
                {
                    // The handle column is the primary key, so the table holds at most one row per
                    // window handle.
                    sql = string.Format("CREATE TABLE {0}({1} int primary key,{2} datetime)", SMHandleTableName, SMHandleColumnName, SMHanleCreatedTime);
                    m_CommonSQLiteHandler.ExecuteNonQuery(sql);
                }
                // IntPtr.ToInt32 throws OverflowException when a 64-bit value does not fit into an
                // int. The catch below logs that, and no row is written.
                int mainFormHandle = m_MainFormHandle.ToInt32();
                sql = string.Format("select count(*) from {0} where {1} = {2}", SMHandleTableName, SMHandleColumnName, mainFormHandle);

                int recordCount = 0;
                tabCountObj = m_CommonSQLiteHandler.ExecuteScalar(sql);

                if (tabCountObj != null)
                {
                    int.TryParse(tabCountObj.ToString(), out recordCount);
                }
                if (recordCount > 0)
                {
                    // The fixed-width yyyy-MM-dd HH:mm:ss.fff text sorts the same way as the times
                    // it encodes, which the date comparisons in the delete and in
                    // m_luaVM_OnPublishEvent rely on.
                    sql = string.Format("update {0} set {1} = '{2}' where {3} = {4}", SMHandleTableName, SMHanleCreatedTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), SMHandleColumnName, mainFormHandle);
                    m_CommonSQLiteHandler.ExecuteNonQuery(sql);
                }
                else
                {
                    sql = string.Format("insert into {0}({1},{2}) values({3},'{4}')", SMHandleTableName, SMHandleColumnName, SMHanleCreatedTime, mainFormHandle, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    m_CommonSQLiteHandler.ExecuteNonQuery(sql);
                }

                //删除今天之前的记录
                sql = string.Format("delete from {0} where {1} < '{2}'", SMHandleTableName, SMHanleCreatedTime, DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00.000");
                // For example, a row refreshed yesterday at 23:59 is removed here, while this
                // instance's row, just written, survives.
                m_CommonSQLiteHandler.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #region SM消息处理
        /// <summary>
        /// Wraps subject and body in an XML envelope and sends it synchronously with WM_COPYDATA to
        /// every window handle whose row is dated today. This includes this instance's own row if
        /// it was written today.
        /// </summary>
        private void m_luaVM_OnPublishEvent(String subject, string messageBody)
        {
            //释放主界面后，不允许lua脚本
            if (m_IsDispose)
            {
                return;  
            }
            StringBuilder sb = new StringBuilder();
            // Only the XML declaration depends on the system ANSI code page: 936 and 932 get an
            // explicit encoding attribute, and any other code page gets none.
            if (System.Text.Encoding.Default.CodePage == 936)
            {
                sb.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            }
            else if (System.Text.Encoding.Default.CodePage == 932)
            {
                sb.Append("<?xml version=\"1.0\" encoding=\"Shift-JIS\"?>");
            }
            else
            {
                sb.Append("<?xml version=\"1.0\"?>");
            }
            sb.Append("<SMSubjectMessage>");
            // Placeholders {0} and {1} are filled by the string.Format below. The subject goes in
            // as-is, while the body is wrapped in CDATA so that markup inside it stays literal
            // text.
            sb.Append("<Subject>{0}</Subject>");
            sb.Append("<MessageBody>{1}</MessageBody>");
            sb.Append("</SMSubjectMessage>");

            string sXml = string.Format(sb.ToString(), subject, "<![CDATA[" + messageBody + "]]>");

            // Allocates an unmanaged UTF-16 copy that must stay valid until the last SendMessage
            // returns. It is freed only after the loop.
            IntPtr PtrMsg = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(sXml);
            COPYDATASTRUCT data;
            data.dwData = new IntPtr(75);
            // cbData counts bytes without the terminator; for example, a 40-character envelope
            // gives 80.
            data.cbData = sXml.Length * 2;//unicode，每个字符2字节
            data.lpData = PtrMsg;

            List<int> handlerList = new List<int>();
            try
            {
                // Reads only handles refreshed since today's midnight, so windows registered on
                // earlier days are not messaged.
                string sql = string.Format("select * from {0} where {1} >= '{2}'", SMHandleTableName, SMHanleCreatedTime, DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00.000");

                using (SQLiteDataReader reader = m_CommonSQLiteHandler.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        int handle = (int)reader[SMHandleColumnName];
                        // Skips repeated handles, so each window receives the message once.
                        if (!handlerList.Contains(handle))
                        {
                            handlerList.Add(handle);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            // If the query failed, the list is empty and nothing is sent. SendMessage blocks until
            // each target window has handled the message.
            foreach (int handle in handlerList)
            {
                VMSSLua.Tools.SendMessage(new IntPtr(handle), WM_COPYDATA, 0, ref data);
            }

            System.Runtime.InteropServices.Marshal.FreeHGlobal(PtrMsg);
        }

        /// <summary>
        /// 注册马源消息处理方法
        /// </summary>
        /// <param name="subject"></param>
        /// <param name="callBackFunction"></param>
        private void m_luaVM_OnSetEventHandler(String subject, string callBackFunction)
        {
            if (m_IsDispose)
            {
                return;  
            }

            SMMessageListener smMessageListener = new SMMessageListener(subject, callBackFunction, guid);
            if (!m_SMMessageListenerDic.ContainsKey(subject))
            {
                m_SMMessageListenerDic.Add(subject, new List<SMMessageListener>());
            }
            m_SMMessageListenerDic[subject].Add(smMessageListener);
        }

        /// <summary>
        /// 获得策略的基本信息
        /// </summary>
        /// <returns></returns>
        private LuaTable m_luaVM_OnGetStrategyInfo()
        {
            if (m_IsDispose)
            {
                return null;
            }
            return GetStrategyInfo();
        }
        /// <summary>
        /// 查询当前组合下的策略的所有配置信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string m_luaVM_OnQuerySMData(string tableName, string condition)
        {
            if (m_IsDispose)
            {
                return null;  
            }
            return QuerySMData(tableName, condition);
        }

        /// <summary>
        /// Calls every listener for the subject in registration order and ignores unknown subjects.
        /// It does not check IsDispose.
        /// </summary>
        public void ProcessSMMessage(string subject, string messageBody)
        {
            if (m_SMMessageListenerDic.ContainsKey(subject))
            {
                List<SMMessageListener> smMessageListenerList = m_SMMessageListenerDic[subject];
                foreach (SMMessageListener smMessageListener in smMessageListenerList)
                {
                    smMessageListener.OnSMMessage(messageBody);
                }
            }
        }
        #endregion


        /// <summary>
        /// 响应策略lua代码运行时错误
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorMsg"></param>
        private void m_luaVM_OnError(int errorCode, string errorMsg)
        {
            if (m_IsDispose)
            {
                return;
            }

            string oriMsg = "错误代码：" + errorCode + "   错误内容：" + errorMsg;

            log.InfoFormat(oriMsg);
            this.WriteAplLog(oriMsg);

            LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(oriMsg);
        }
        /// <summary>
        /// 响应策略lua释放调用C#的swapmemory方法
        /// </summary>
        private void m_luaVM_OnSwapMemory()
        {
            if (m_IsDispose)
            {
                return;
            }
            this.SwapMemory();
        }

        /// <summary>
        /// 响应策略lua控制策略启停方法
        /// </summary>
        /// <param name="operationType"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        private void m_luaVM_OnSControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            if (m_IsDispose)
            {
                return;
            }
            this.ControlSS(operationType, portfolioID, strategyID, versionID);
        }

        /// <summary>
        /// 响应策略lua发布交易事件的方法
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="cbFuncName"></param>
        /// <returns></returns>
        private int m_luaVM_OnRegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            // Returns 0 after dispose instead of a server result.
            if (m_IsDispose)
            {
                return 0;
            }
            return this.RegistOutEvent(portfolioID, strategyID, versionID, eventID, condition, cbFuncName);
            
        }

        /// <summary>
        /// 响应策略lua发布引擎内部事件的方法
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="obj"></param>
        private void m_luaVM_OnSendToUIScript(string eventID, object obj)
        {
            if (m_IsDispose)
            {
                return;
            }
            this.SendToUIScript(eventID, obj);
            
        }

        /// <summary>
        /// 响应策略发布引擎交易类事件的方法
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        private string m_luaVM_OnDealInEvent(string portfolioID, string strategyID, string versionID, string eventID, LuaTable fields)
        {
            // Returns an empty string after dispose instead of calling the server.
            if (m_IsDispose)
            {
                return String.Empty;  
            }
            return this.DealInEvent(portfolioID, strategyID, versionID, eventID, fields);
            
        }

        /// <summary>
        /// 响应策略获得策略guid的策略
        /// </summary>
        /// <returns></returns>
        private string m_luaVM_OnGetStrategyGUID()
        {
            if (m_IsDispose)
            {
                return String.Empty;
            }
            return this.GetStrategyGUID();
        }

        /// <summary>
        /// 响应策略内写日志的方法
        /// </summary>
        /// <param name="logString"></param>
        private void m_luaVM_OnWriteAplLog(string logString)
        {
            if (m_IsDispose)
            {
                return;
            }

            this.WriteAplLog(logString);
        }

        /// <summary>
        /// //在客户端发布交易类事件的方法
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="obj"></param>
        private bool m_luaVM_OnSendToUIWithCond(string eventID, string condition, LuaTable obj)
        {
            // Returns false after dispose, the same value SendToUIWithCond gives for a refused
            // send.
            if (m_IsDispose)
            {
                return false;
            }
            else
            {
                return this.SendToUIWithCond(eventID, condition, obj);
            }
        }

        /// <summary>
        /// 响应策略停止定时器的方法
        /// </summary>
        /// <param name="name"></param>
        private void m_luaVM_OnStopTimerByName(string name)
        {
            if (m_IsDispose)
            {
                return;
            }

            this.StopTimerByName(name);
        }


        /// <summary>
        /// 响应策略启定时器的方法
        /// </summary>
        /// <param name="name"></param>
        /// <param name="interval"></param>
        /// <param name="functions"></param>
        private void m_luaVM_OnRegisterTimerByName(string name, string interval, string functions)
        {
            if (m_IsDispose)
            {
                return;
            }
            this.RegisterTimerByName(name, interval, functions);
        }

        /// <summary>
        /// 响应策略发布交易类事件的方法
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="data"></param>
        private void m_luaVM_OnLuaCallSendToUI(string eventID, LuaValue data)
        {
            if (m_IsDispose)
            {
                return;
            }
            this.SendToUI(eventID, data);
        }

        /// <summary>
        /// 响应策略获得策略配置路径的方法
        /// </summary>
        /// <returns></returns>
        private string m_luaVM_OnGetStrategyConfigDataPath()
        {
            if (m_IsDispose)
            {
                return String.Empty;
            }
            return this.GetStrategyConfigDataPath();
        }


        /// <summary>
        /// First asks the script to clean up through dp.Destroy(), then disposes the VM; each
        /// step's exception is only logged. It neither takes m_obj4LuaLock nor stops timer threads.
        /// ExecuteFunction checks IsDispose, not m_IsDisposed.
        /// </summary>
        public void Dispose()
        {
            if (m_IsDisposed)
            {
                return;
            }
            try
            {
                //清理策略中的回调方法
                m_luaVM.DoString("dp.Destroy();");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            try
            {
                log.Info("Lua VM Dispose.");
                this.m_luaVM.Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            
            finally
            {
                m_IsDisposed = true;
            }
        }

        /// <summary>
        /// 获取lua文件的初始化路径
        /// </summary>
        private void GetInitialPath()
        {
            string luaInitialPath = VMSSLua.Tools.GetLuaInitialPath();
            ///初始化lua的固有路径，lua优先用此路径下的文件
            this.m_luaVM.DoString(luaInitialPath);

            // Reading outValues[0] assumes the chunk returned at least one value.
            LuaValue[] outValues = m_luaVM.DoString(" return package.path;");
            if (Mainform.Instance.IsNeedLogs)
            {
                log.InfoFormat("package.path:{0}", outValues[0].strValue);
            }

            if (Mainform.Instance.IsNoDZH)
            {
                this.m_luaVM.DoString(" require(\"LAPI_NOGW\")");
            }
            else
            {
                this.m_luaVM.DoString(" require(\"LAPI\")");
            }
            this.m_luaVM.DoString(" require(\"dp_Async\")");

            LuaValue value = new LuaValue();
            value.ValueType = LuaValueType.NUMBER;
            // The handle travels to Lua as a number set from ToInt64.
            value.numValue = m_MainFormHandle.ToInt64();
            log.InfoFormat("SetMainFormHandle:{0}", value);
            this.m_luaVM.ExecuteFunction("_SetMainFormHandle", out outValues, value);
        }
        /// <summary>
        /// 设置无Level2情况下的提示语句。
        /// </summary>
        private void SetNoDZHDataErrorMsg()
        {
            string msg = VMSSLua.Tools.GetCommonConfigMsg("NoDZHTerminalPrompt");
            log.InfoFormat("NoDZHDataErrorMsg:{0}", msg);

            if (null != msg && "" != msg)
            {
                string luaMsg = msg.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
                this.m_luaVM.DoString("__gNoDZHDataErrorMsg = '" + luaMsg + "'");
            }
        }

        /// <summary>
        /// 初始化带入策略的脚本参数
        /// </summary>
        /// <param name="gdsFileName"></param>
        private void InitialSSParamValue(string gdsFileName)
        {
            //这里添加一张策略需要带入的参数值
            if (!File.Exists(gdsFileName))
            {
                return;
            }
            XmlDocument doc_override = new XmlDocument();
            doc_override.XmlResolver = null;
            doc_override.Load(gdsFileName);

            m_luaVM.DoString("__args = {}");
        }

        /// <summary>
        /// 获取策略Lua的Data文件夹的路径
        /// </summary>
        /// <returns>Lua的Data文件夹的路径</returns>
        public string GetStrategyConfigDataPath()
        {
            string dataPath = VMSSLua.Tools.GetSMExePath();
            string guid = Mainform.Instance.StrategyInfo.StrategyGUID;

            dataPath = dataPath + @"\data\" + guid + @"\";
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            return dataPath;
        }
        /// <summary>
        /// 通知策略发布交易类事件
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool SendToUI(string eventID, object obj)
        {
            if (Mainform.Instance.IsNeedLogs)
            {
                log.DebugFormat("SendToUI, eventID:{0}  obj:{1}", eventID, obj.ToString());
            }


            try
            {
                return RMClient4SM.GetInstance().SM_ServerDic[guid].SendToUI(eventID, obj);
            }
            catch (Exception e)
            {
                log.Error(e);
                return false;
            }
            
        }
        /// <summary>
        /// 通知策略发布引擎内部事件
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="obj"></param>
        public void SendToUIScript(string eventID, object obj)
        {
            if (Mainform.Instance.IsNeedLogs)
            {
                log.DebugFormat("SendToUIScript, eventID:{0}  obj:{1}", eventID, obj.ToString());
            }

            try
            {
                RMClient4SM.GetInstance().SM_ServerDic[guid].SendToUIScript(eventID, obj);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        /// <summary>
        /// 通知策略发布交易类事件并带条件数据
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool SendToUIWithCond(string eventID, string condition, object obj)
        {
            if (Mainform.Instance.IsNeedLogs)
            {
                log.DebugFormat("SendToUIWithCond, eventID:{0} condition:{1}  obj:{2}", eventID, condition, obj.ToString());
            }

                return RMClient4SM.GetInstance().SM_ServerDic[guid].SendToUIWithCond(eventID, condition, obj);
        }

        /// <summary>
        /// 启动定时器
        /// </summary>
        /// <param name="name"></param>
        /// <param name="interval"></param>
        /// <param name="functions"></param>
        public void RegisterTimerByName(string name, string interval, string functions)
        {
            string[] methodNames = functions.Split(new string[]{";"},StringSplitOptions.RemoveEmptyEntries);

            ParameterizedThreadStart pts = new ParameterizedThreadStart(Loop);
            Thread thread = new Thread(pts);
            thread.IsBackground = true;
            lock (this.m_threadIDRunFlagDic)
            {
                this.m_threadIDRunFlagDic[thread.ManagedThreadId] = true;
            }
            // The interval is passed as a string and parsed inside Loop.
            thread.Start(new object[] { interval, methodNames });

            if (this.threadDic.ContainsKey(name))
            {
                // If a null list is stored under the name, the thread still runs but is not
                // recorded, and StopTimerByName cannot reach it.
                if (this.threadDic[name] != null)
                {
                    this.threadDic[name].Add(thread);
                }
            }
            else
            {
                List<Thread> threadList = new List<Thread>();
                threadList.Add(thread);
                this.threadDic[name] = threadList;
            }
        }

        /// <summary>
        /// 停止静定时器
        /// </summary>
        /// <param name="name"></param>
        public void StopTimerByName(string name)
        {
            if (this.threadDic != null)
            {
                if (this.threadDic.ContainsKey(name))
                {
                    List<Thread> threadList = this.threadDic[name];
                    if (threadList != null && threadList.Count > 0)
                    {
                        foreach (Thread thread in threadList)
                        {
                            if (thread != null)
                            {
                                if (thread.IsAlive)
                                {
                                    lock (this.m_threadIDRunFlagDic)
                                    {
                                        this.m_threadIDRunFlagDic[thread.ManagedThreadId] = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="logString"></param>
        public void WriteAplLog(string logString)
        {
            if (m_StrategyLog == null)
            {
                InitializeSSLog();
            }
            m_StrategyLog.Info(logString);
        }

        public void LuaDebugger()
        {
        }

        /// <summary>
        /// 获得策略的编码
        /// </summary>
        /// <returns></returns>
        public string GetStrategyGUID()
        {
            if (Mainform.Instance.StrategyInfo == null)
            {
                Mainform.Instance.StrategyInfo = RMClient4SM.GetInstance().SM_ServerDic[guid].GetStrategyInfo();
            }

            if (Mainform.Instance.StrategyInfo != null)
            {
                return Mainform.Instance.StrategyInfo.StrategyGUID; 
            }
            else
            {
                return string.Empty;
            }
            
        }
        /// <summary>
        /// 处理策略运行过程中响应的交易请求
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public string DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, Object fields)
        {
            if (Mainform.Instance.IsNeedLogs)
            {
                log.DebugFormat("DealInEvent,portfolioID:{0},strategyID:{1},versionID:{2},eventID:{3},fields:{4}",
                portfolioID, strategyID, versionID, eventID, fields);
            }

            return RMClient4SM.GetInstance().SM_ServerDic[guid].DealInEvent(portfolioID, strategyID, versionID, eventID, fields);
        }
        /// <summary>
        /// 策略执行过程中出发的事件
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="cbFuncName"></param>
        /// <returns></returns>
        public int RegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            if (Mainform.Instance.IsNeedLogs)
            {
                log.DebugFormat("RegistOutEvent,portfolioID:{0},strategyID:{1},versionID:{2},eventID:{3},condition:{4},cbFuncName:{5}",
                portfolioID, strategyID, versionID, eventID, condition, cbFuncName);
            }

            return RMClient4SM.GetInstance().SM_ServerDic[guid].RegistOutEvent(portfolioID, strategyID, versionID, eventID, condition, cbFuncName);
        }

        /// <summary>
        /// 控制策略启停止
        /// </summary>
        /// <param name="operationType"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        public void ControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            RMClient4SM.GetInstance().SM_ServerDic[guid].ControlSS(operationType, portfolioID, strategyID, versionID);
        }


        /// <summary>
        /// 策略执行完后，释放虚拟机内存；
        /// </summary>
        public void SwapMemory()
        {
            IntPtr HD = GetCurrentProcess();        //得到本进程句柄。
            SetProcessWorkingSetSize(HD, -1, -1);      //释放内存；
            log.Debug("Call SwapMemory()");
        }
        /// <summary>
        /// 执行Lua脚本方法
        /// </summary>
        /// <param name="obj"></param>
        public void DoFunction(Object obj)
        {
            object[] o = obj as object[];
            this.Execute(o[0].ToString(), o[1] as string[]);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a thread id with no entry. RegisterTimerByName avoids
        /// this by writing the entry before Start.
        /// </summary>
        private bool IsTimerThreadRunning(int threadID)
        {
            lock (this.m_threadIDRunFlagDic)
            {
                return this.m_threadIDRunFlagDic[threadID];
            }
        }

        /// <summary>
        /// Each round sleeps for the interval and then posts every listed function to the UI
        /// thread. The loop ends when the flag is cleared or on any exception, which is logged.
        /// </summary>
        internal void Loop(Object obj)
        {
            try
            {
                object[] o = obj as object[];
                int interval = 1000;

                // int.TryParse writes 0 on failure, so an unparsable interval gives Sleep(0), not
                // the 1000 start value. "500" gives a half-second period.
                int.TryParse(o[0].ToString(), out interval);

                while (IsTimerThreadRunning(System.Threading.Thread.CurrentThread.ManagedThreadId))
                {
                    System.Threading.Thread.Sleep(interval);
                    string[] services = o[1] as string[];
                    foreach (string s in services)
                    {
                        // When the main form has no handle yet, that tick's calls are skipped, not
                        // queued.
                        if (Mainform.Instance.IsHandleCreated)
                        {
                            object[] args = { s, null };
                            if (m_DoFunctionDelegate == null)
                            {
                                m_DoFunctionDelegate = DoFunction;
                            }
                            // BeginInvoke does not wait. If a Lua function takes longer than the
                            // interval, posted calls accumulate on the UI queue.
                            Mainform.Instance.BeginInvoke(m_DoFunctionDelegate, new object[] { args });
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 执行lua文件
        /// </summary>
        /// <returns></returns>
        public object[] DoFile()
        {
            Pridedor.Liger.Remoting.StrategyInfo si = RMClient4SM.GetInstance().SM_ServerDic[guid].GetStrategyInfo();
            if (si != null)
            {
                Mainform.Instance.StrategyInfo = si;
            }

            string luaRelativePath = VMSSLua.Tools.AddStrategyPath(Mainform.Instance.StrategyInfo.VMLuaFileName);

            LuaValue[] outValues = null;
            lock (m_obj4LuaLock)
            {
                // AddStrategyPath returns Lua source, which is executed here as a chunk.
                this.m_luaVM.DoString(luaRelativePath);

                outValues = m_luaVM.DoString(" return package.path;");
                if (Mainform.Instance.IsNeedLogs)
                {
                    log.InfoFormat("dofile package.path:{0}", outValues[0].strValue);
                }
            }
            m_IsDoneFile = true;

            return DoFile(Mainform.Instance.StrategyInfo.VMLuaFileName);
        }
        //执行指定的lua文件
        internal object[] DoFile(string luaFileName)
        {
            if (!File.Exists(luaFileName))
            {

                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(  "Lua文件：" + luaFileName + " 不存在，无法执行策略。");
                return null;
            }

            // Read with the system ANSI encoding, so the script file is expected in that code
            // page.
            StreamReader sr = new StreamReader(luaFileName, System.Text.Encoding.Default);
            String tempString = sr.ReadToEnd();
            sr.Close();

            // The emptiness check is on the raw file contents, before any decryption.
            if (tempString.Length == 0)
            {
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(  "Lua文件：" + luaFileName + " 的内容为空，无法执行策略。");
                               return null;
            }

            // Decryption has two independent layers: a whole-file decrypt keyed by the strategy
            // GUID, then a Base64 decrypt with a password derived from that GUID. Each layer
            // replaces the text only when it returns something non-empty, so a failed layer keeps
            // the previous text.
            if (Mainform.Instance.StrategyInfo.LuaFileIsEncrypted)
            {
                string s = AESHelper.AESDecryptFile(luaFileName, Mainform.Instance.StrategyInfo.StrategyGUID);
                if (s != "")
                {
                    tempString = s;
                }
            }  
            
            if (Mainform.Instance.StrategyInfo.IsEncode == "1")
            {
                string s = AESHelper.AESBase64Decrypt(tempString, AESHelper.GetPwdFromGuid(Mainform.Instance.StrategyInfo.StrategyGUID));
                if (s != "")
                {
                    tempString = s;
                }                     
            }

            object[] outValues = null;
            lock (m_obj4LuaLock)
            {
                try
                {
                    //检查matlab扩展是否可用
                    if (IsCanRunMatLab(tempString))
                    {
                        // When IsCanRunMatLab returns false, the script is not executed at all.
                        // The user has already been shown a message or the reason has been logged.
                        m_luaScript = tempString;
                        this.m_luaVM.DoString(tempString);
                    }
                    
                }
                catch (Exception e)
                {
                    // A script error is logged and shown to the user. The VM is left in whatever
                    // state the partial run produced.
                    log.Error(e);
                    string message = e.Message;
                    if (e.InnerException != null)
                    {
                        log.Error(e.InnerException);

                        message += e.InnerException.Message;
                    }
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(  "策略Lua:" + luaFileName + " 脚本执行错误：" + message);
                }
            }

            return outValues;
        }

        public static object GetLuaLock()
        {
            return m_obj4LuaLock;
        }

        /// <summary>
        /// Only an empty name or a null result counts as failure. A nonzero VM return code still
        /// yields true, because ExecuteFunction returns the output array then.
        /// </summary>
        public bool Execute(string function, string[] args)
        {
            if (function.Length <= 0)
            {
                return false;
            }
            object[] result = ExecuteFunction(function, args);

            if (result == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null when disposing, for an empty name, or when an exception is thrown.
        /// Otherwise it returns the VM's output values, even if the call reported an error.
        /// </summary>
        public object[] ExecuteFunction(string function, params object[] args)
        {
            if (IsDispose)
            {
                return null;
            }
            lock (m_obj4LuaLock)
            {
                try
                {
                    if (function.Length <= 0)
                    {
                        return null;
                    }

                    bool isInitalize = false;
                    // A leading "initalize;" marks an optional call. Substring strips the prefix
                    // from position 0, so "initalize;OnInit" calls OnInit with isInitalize true.
                    if (function.Contains("initalize;"))
                    {
                        function = function.Substring("initalize;".Length, function.Length - "initalize;".Length);
                        isInitalize = true;
                    }

                    LuaValue[] o = null;
                    if (args != null && args.Length > 0)
                    {
                        // For example, every two-argument call reuses the same LuaValue[2],
                        // overwriting what the previous two-argument call left.
                        if (!m_LuaValueDic4Args.ContainsKey(args.Length))
                        {
                            m_LuaValueDic4Args[args.Length] = new LuaValue[args.Length];
                        }
                        o = m_LuaValueDic4Args[args.Length];
                        for (int i = 0; i < args.Length; ++i)
                        {
                            if (args[i] == null)
                            {
                                // A null argument is passed to the VM as a null LuaValue slot.
                                o[i] = null;
                            }
                            else
                            {
                                Type typ = args[i].GetType();
                                // int and double both become a double LuaValue. Other types such
                                // as long, bool or float match no branch, so their slot is not
                                // written in this call.
                                if (typ == typeof(int) || typ == typeof(double))
                                {
                                    // 这里直接将int,double转成double，假设脚本中的double都是精确的。否则只要有转换就可能提高精度，导致产生新值，使事与愿违
                                    o[i] = new LuaValue(Convert.ToDouble(args[i]));
                                }
                                else if (typ == typeof(string))
                                {
                                    o[i] = new LuaValue(args[i].ToString());
                                }
                                else if (typ == typeof(LuaTable))
                                {
                                    o[i] = new LuaValue((LuaTable)args[i]);
                                }
                                else if (typ == typeof(LuaValue))
                                {
                                    o[i] = (LuaValue)args[i];
                                }
                            }
                        }

                        LuaValue[] outValues;

                        // The arguments are marshalled into the cached array o, and ret is the
                        // VM's return code.
                        int ret = m_luaVM.ExecuteFunction(function, out outValues, o);
                        //没有定义函数是挡板执行
                        if (!isInitalize || outValues.Length <= 0 || !LuaVM.FromLuaValue(outValues[0]).Contains("attempt to call a nil value"))
                        {
                            // Logging is skipped only for an optional initalize call whose first
                            // output holds Lua's "attempt to call a nil value" text, meaning the
                            // script does not define that function. Otherwise calls are logged
                            // when IsNeedLogs is set, and a nonzero ret is logged even when it is
                            // off.
                            if (Mainform.Instance.IsNeedLogs)
                            {
                                LogReturnValue(function, args, outValues);
                            }
                            else
                            {
                                if (ret != 0)
                                {
                                    LogReturnValue(function, args, outValues);
                                }
                            }
                        }
                        return outValues;
                    }
                    else
                    {
                        // The zero-argument path shares the cached empty array and repeats the
                        // logging rules above.
                        if (!m_LuaValueDic4Args.ContainsKey(0))
                        {
                            m_LuaValueDic4Args[0] = new LuaValue[0];
                        }
                        o = m_LuaValueDic4Args[0];
                        LuaValue[] outValues;
                        int ret = m_luaVM.ExecuteFunction(function, out outValues, o);

                        //没有定义函数是挡板执行
                        if (!isInitalize || outValues.Length <= 0 || !LuaVM.FromLuaValue(outValues[0]).Contains("attempt to call a nil value"))
                        {
                            if (Mainform.Instance.IsNeedLogs)
                            {
                                LogReturnValue(function, args, outValues);
                            }
                            else
                            {
                                if (ret != 0)
                                {
                                    LogReturnValue(function, args, outValues);
                                }
                            }
                        }

                        return outValues;
                    }
                }
                catch (Exception e)
                {
                    // The message appends non-table arguments, numbered by position with tables
                    // counted, so ("a", table, 5) yields 参数 1:a参数 3:5. It is shown in a box owned
                    // by the SM window while that window exists, and only logged otherwise.
                    string message = e.Message;
                    log.Error(e);
                    if (e.InnerException != null)
                    {
                        log.Error(e.InnerException);
                        message += e.InnerException.Message;
                    }
                    message = message + " function:" + function + "执行发生错误.";
                    int i = 1;
                    if (args != null && args.Length > 0)
                    {
                        foreach (object arg in args)
                        {
                            if (!(arg is LuaTable))
                            {
                                message += "参数 " + i + ":" + (arg == null ? string.Empty : arg.ToString());
                            }
                            i++;
                        }
                    }                 
                    if (Mainform.IsWindow(Mainform.Instance.SMHandle))
                    {
                        LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(new WindowWrapper(Mainform.Instance.SMHandle), message, "策略Lua:执行发生错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        log.Error("策略Lua:执行发生错误:" + message);
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Builds one line such as "Execute Function:f|args:1,x.|result:0.|", using "no args." or
        /// "no result." when a list is empty. It writes through m_luaVM_OnWriteAplLog, so nothing
        /// is written after IsDispose, and its own errors are only logged.
        /// </summary>
        private void LogReturnValue(string function, object[] args, object[] r)
        {
            try
            {
                StringBuilder newLog = new StringBuilder();
                newLog.Append("Execute Function:");
                newLog.Append(function);
                newLog.Append("|");
                if (args != null && args.Length > 0)
                {
                    newLog.Append("args:");
                    int i = 1;
                    foreach (object obj in args)
                    {
                        // LuaValue items are rendered with FromLuaValue, and other objects with
                        // ToString.
                        if (obj is LuaValue)
                        {
                            string s = LuaCLI.LuaVM.FromLuaValue(obj as LuaValue);
                            newLog.Append(s);
                        }
                        else
                        {
                            newLog.Append(obj != null ? obj.ToString() : string.Empty);
                        }
                        if (i == args.Length)
                        {
                            newLog.Append(".");
                        }
                        else
                        {
                            newLog.Append(",");
                        }
                        i++;
                    }
                    newLog.Append("|");
                }
                else
                {
                    newLog.Append("no args.|");
                }
                if (r != null && r.Length > 0)
                {
                    newLog.Append("result:");
                    int i = 1;
                    foreach (object obj in r)
                    {
                        if (obj is LuaValue)
                        {
                            string s = LuaCLI.LuaVM.FromLuaValue(obj as LuaValue);
                            newLog.Append(s);
                        }
                        else
                        {
                            newLog.Append(obj != null ? obj.ToString() : string.Empty);
                        }
                        if (r != null && i == r.Length)
                        {
                            newLog.Append(".");
                        }
                        else
                        {
                            newLog.Append(",");
                        }
                        i++;
                    }
                    newLog.Append("|");
                }
                else
                {
                    newLog.Append("no result.|");
                }
                m_luaVM_OnWriteAplLog(newLog.ToString());
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// 获取策略运行时策略数据,所有正在运行并且能够进行交易的策略，都需要返回正确的股东代码和资金账户。
        /// </summary>
        /// <returns></returns>
        public LuaTable GetStrategyInfo()
        {
            if (Mainform.Instance.IsNeedLogs)
            {
                log.DebugFormat("GetStrategyInfo");
            }
            return RMClient4SM.GetInstance().SM_ServerDic[guid].GetStrategyInfo4LuaTable();
        }
        /// <summary>
        /// 根据策略所属的组合查询组合下的策略信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public string QuerySMData(string tableName, string condition)
        {
            if (Mainform.Instance.IsNeedLogs)
            {
                log.DebugFormat("QuerySMData");
            }
            return RMClient4SM.GetInstance().SM_ServerDic[guid].QuerySMData(tableName, condition);
        }
        /// <summary>
        ///外挂级MATLAB库判定是否安装
        /// </summary>
        /// <param name="lcxml"></param>
        /// <returns></returns>
        private bool IsCanRunMatLab(string lcxml)
        {
            // With Multiline, ^ and $ bound each line. The lookahead drops any line containing
            // "--", which is a Lua comment marker, so only uncommented require lines count.
            string reg = ".*^(?!.*?--).*require.*callMATLAB.*$";
            // Only the text up to 100 characters past the last "require" is scanned, or the first
            // 1000 characters when there is none or it is at index 0. The window is clamped to the
            // length: a last require at 250 scans 350 characters, and a 600-character script with
            // none scans all 600.
            int firstIndex = lcxml.LastIndexOf("require");
            if (firstIndex <= 0)
            {
                firstIndex = 1000;
            }
            else
            {
                firstIndex += 100;
            }
            if (firstIndex > lcxml.Length)
            {
                firstIndex = lcxml.Length;
            }
            string str = lcxml.Substring(0, firstIndex);

            if (Regex.IsMatch(str, reg, RegexOptions.IgnoreCase | RegexOptions.Multiline))
            {
                // The first check fails when the registry key is missing or has no subkeys. The
                // text comes from CommonConfig's NoMatlab entry, or from the built-in message when
                // that entry is empty.
                if (!ChkMatLab())
                {
                    string message = ""; string message1 = ""; string message2 = "";
                    message = GetCommonConfigMsg("NoMatlab");
                    message1 = "您好，您使用的功能需先安装MATLAB，再安装MATLAB函数扩展包。\n";
                    message1 += "您的计算机暂未安装MATLAB，请先安装后再使用！\n";
                    message2 = "您未安装MATLAB函数扩展包，如需要MATLAB函数扩展包，\n请拨打服务热线：000-55550100";
                    if (message == "")
                    {
                        message = message1 + message2;
                    }

                    MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    log.Info(message1);
                    return false;
                }


                // ChkIsInstallMatLabAddIn shows its own message when the registry entry is
                // missing. This line only logs.
                if (!ChkIsInstallMatLabAddIn())
                {
                    string message2 = "未安装matlab库";
                    log.Info(message2);
                    return false;
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 提取CommonConfig.xml里的配置信息
        /// </summary>
        /// <returns></returns>
        private string GetCommonConfigMsg(string msg)
        {
            int j = Application.StartupPath.LastIndexOf(@"\LuaJIT");
            string sFile = Application.StartupPath;
            if (j != -1)
            {
                sFile = Application.StartupPath.Substring(0, j);
            }
            if (File.Exists(sFile + @"\Data\CommonConfig\CommonConfig.xml"))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(sFile + @"\Data\CommonConfig\CommonConfig.xml");
                XmlNode cNode = doc.SelectSingleNode(string.Format(@"CommonConfig/{0}", msg));
                if (cNode != null)
                {
                    return cNode.InnerText;
                }
            }
            return "";
        }
        /// <summary>
        /// 权限函数，读取注册表，检验是否安装matlab
        /// </summary>
        /// <returns></returns>
        private bool ChkMatLab()
        {
            string[] key_list = EnumRegistryKey("LocalMachine", @"Software\MathWorks\MATLAB");
            if (key_list == null)
            {
                return false;
            }
            else
            {
                if (key_list.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 读取注册表，枚举出对应项下的所有子项名称
        /// </summary>
        /// <param name="regHK">键级常量的字符型变量</param>
        /// <param name="regLocation">需要读取的注册表项路径</param>
        /// <returns>返回字符数组</returns>
        public string[] EnumRegistryKey(string regHK, string regLocation)
        {
            string[] returnKey = null;
            RegistryKey saveKey = null;
            try
            {
                saveKey = Registry.CurrentUser;//创建对键级CurrentUser的对象引用
                switch (regHK)
                {
                    case "CurrentUser":
                        saveKey = Registry.CurrentUser.OpenSubKey(regLocation);
                        break;
                    case "ClassesRoot":
                        saveKey = Registry.ClassesRoot.OpenSubKey(regLocation);
                        break;
                    case "LocalMachine":
                        saveKey = Registry.LocalMachine.OpenSubKey(regLocation);
                        break;
                    case "Users":
                        saveKey = Registry.Users.OpenSubKey(regLocation);
                        break;
                    case "CurrentConfig":
                        saveKey = Registry.CurrentConfig.OpenSubKey(regLocation);
                        break;
                }
                if (saveKey != null)
                    returnKey = saveKey.GetSubKeyNames();
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                if (saveKey != null)
                    saveKey.Close();
            }

            return returnKey;
        }

        /// <summary>
        /// 匹配目前文件系统的文件是否与注册表记录的目录相符
        /// </summary>
        /// <returns></returns>
        private bool ChkIsInstallMatLabAddIn()
        {
            string regLocation = @"Software\DragonSoft\DTS\AddIn\callMATLAB";
            string dtsAddInPath = ReadRegistryKey("CurrentUser", regLocation, "InstallLocation");
            int j = Application.StartupPath.LastIndexOf(@"\LuaJIT");
            string sFile = Application.StartupPath;
            if (j != -1)
            {
                sFile = Application.StartupPath.Substring(0, j);
            }
            if (dtsAddInPath == "" || dtsAddInPath == null)
            {
                string message = ""; string message1 =""; string message2 = "";
                message = GetCommonConfigMsg("NoMatlab");
                message1 = "您好，您使用的功能需先安装MATLAB，再安装MATLAB函数扩展包。\n";
                message1 += "您的计算机暂未安装MATLAB，请先安装后再使用！\n";
                message2 = "您未安装MATLAB函数扩展包，如需要MATLAB函数扩展包，\n请拨打服务热线：000-55550100";
                if (message == "")
                {
                    message = message1 + message2;
                }
                MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);               
                return false;
            }
            else
            {
               if (File.Exists(dtsAddInPath + "matlab.dll") && File.Exists(sFile + @"\lua\clibs\matlab.dll") &&
                   File.Exists(sFile + @"\lua\lualibs\callMATLAB.lua"))
                  {
                    return true;
                  }
                else
                   return false;
            }
        }
        /// <summary>
        /// 读取注册表，获得指定路径下元素元素为指定属性的值
        /// </summary>
        /// <param name="regHK">注册表</param>
        /// <param name="regLocation">路径</param>
        /// <param name="keyName">属性名</param>
        /// <returns></returns>
        public string ReadRegistryKey(string regHK, string regLocation, string keyName)
        {
            string returnKey = "";
            RegistryKey saveKey = null;
            try
            {
                saveKey = Registry.CurrentUser;
                switch (regHK)
                {
                    case "CurrentUser":
                        saveKey = Registry.CurrentUser.OpenSubKey(regLocation);
                        break;
                    case "ClassesRoot":
                        saveKey = Registry.ClassesRoot.OpenSubKey(regLocation);
                        break;
                    case "LocalMachine":
                        saveKey = Registry.LocalMachine.OpenSubKey(regLocation);
                        break;
                    case "Users":
                        saveKey = Registry.Users.OpenSubKey(regLocation);
                        break;
                    case "CurrentConfig":
                        saveKey = Registry.CurrentConfig.OpenSubKey(regLocation);
                        break;
                }

                if (saveKey != null && saveKey.GetValue(keyName) != null)
                    returnKey = saveKey.GetValue(keyName).ToString();
            }
            catch (System.Exception)
            {
                return "";
            }
            finally
            {
                if (saveKey != null)
                    saveKey.Close();
            }
            return returnKey;
        }
        /// <summary>
        /// 初始化策略日志，此日志非策略自己打的日志。
        /// </summary>
        private void InitializeSSLog()
        {
            if (Mainform.Instance.StrategyInfo == null)
            {
                Mainform.Instance.StrategyInfo = RMClient4SM.GetInstance().SM_ServerDic[guid].GetStrategyInfo();
            }
            string ssName = Mainform.Instance.StrategyInfo.StrategyName;

            string filepath = VMSSLua.Tools.GetSMExePath() + @"\Logs\" + "SS_" + ssName;

            // This check comes after the StrategyInfo lookup, so a later call may still contact
            // the server before returning.
            if (m_StrategyLog != null)
            {
                return;
            }
            string repository = "SSRepository" + ssName;
            log4net.Repository.ILoggerRepository repository1 = null;
            log4net.Repository.ILoggerRepository[] repositorys = log4net.LogManager.GetAllRepositories();
            bool isExisted = false;
            foreach (log4net.Repository.ILoggerRepository repos in repositorys)
            {
                if (repos.Name == repository)
                {
                    isExisted = true;
                    break;
                }
            }

            if (!isExisted)
            {
                // A new repository gets one rolling file appender: files roll by date and by 20MB
                // size, with unlimited backups (-1). A date suffix is appended to the name,
                // because StaticLogFileName is false.
                repository1 = log4net.LogManager.CreateRepository(repository);

                log4net.Appender.RollingFileAppender rollingFileAppender = new log4net.Appender.RollingFileAppender();

                log4net.Layout.PatternLayout patternLayout = new log4net.Layout.PatternLayout("%d [%t] %-5p %c (%L) - %m%n");

                patternLayout.Header = "\r\n----------------------header--------------------------\r\n";
                patternLayout.Footer = "\r\n----------------------footer--------------------------\r\n";

                rollingFileAppender.Layout = patternLayout;//布局

                rollingFileAppender.File = filepath;//路径
                rollingFileAppender.StaticLogFileName = false;

                rollingFileAppender.DatePattern = @"'.'yyyyMMdd'.log'";
                rollingFileAppender.RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Composite;
                rollingFileAppender.MaxSizeRollBackups = -1;
                rollingFileAppender.MaximumFileSize = "20MB";
                rollingFileAppender.AppendToFile = true;

                rollingFileAppender.Threshold = log4net.Core.Level.All;

                // log4net applies the property values set above only when ActivateOptions is
                // called, so it must come after them and before Configure.
                rollingFileAppender.ActivateOptions();

                log4net.Config.BasicConfigurator.Configure(repository1, rollingFileAppender);
            }
            else
            {
                repository1 = log4net.LogManager.GetRepository(repository);
            }

            // Every message from WriteAplLog goes through the logger named SSLog in the strategy's
            // repository.
            m_StrategyLog = log4net.LogManager.GetLogger(repository1.Name, "SSLog");

        }
    }
}
