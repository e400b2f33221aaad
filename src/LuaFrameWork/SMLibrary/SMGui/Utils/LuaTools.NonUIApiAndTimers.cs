/*
 * Exposes this object's public methods to a Lua interpreter under fixed global names, runs Lua
 * functions on background timer threads, and tears the instance down. RegisterNonUIAPIFunctions
 * binds each Lua name to a method by reflection. A timer started by RegisterTimerByName sleeps in
 * Loop and posts each listed Lua function to the dialog workspace form's UI thread, where
 * DoFunction runs it under the system data handler's lock. A timer thread keeps running only while
 * both the shared loopFlag and its own entry in m_threadIDRunFlagDic are true; the stop methods
 * and Dispose clear these flags. Dispose releases the database connection, listeners, dialogs and
 * the Lua state, guarded by m_IsDisposed. The remaining helpers filter strings, split text into
 * Lua tables and compute period boundary dates for scripts.
 */
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork.SystemFile;
using LuaInterface;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Windows.Forms;

namespace SMLibrary.SMGui.Utils
{
    //Lua工具类
    public partial class LuaTools
    {
        /// <summary>
        /// Binds Lua global names to public instance methods, passing this instance as the call
        /// target for each binding. GetType().GetMethod(name) finds only public methods and throws
        /// AmbiguousMatchException if a name is overloaded, so every method named here must stay
        /// public and have a single overload. Scripts can call these names only after this method
        /// has run on the current lua instance.
        /// </summary>
        public void RegisterNonUIAPIFunctions()
        {
            // Each lookup is by the exact C# method name in the string. Renaming a method without
            // changing its string here leaves GetMethod with nothing to find.
            lua.RegisterFunction("DealInEvent", this, GetType().GetMethod("DealInEvent"));//注册C#函数供Lua调用（通过脚本来控制UI)
            lua.RegisterFunction("DealInEventCallBack", this, GetType().GetMethod("DealInEventCallBack"));//注册C#函数供Lua调用（通过脚本来控制UI)
            lua.RegisterFunction("DealInEvent4BgVMSS", this, GetType().GetMethod("DealInEvent4BgVMSS"));//注册C#函数供Lua调用（通过脚本来控制UI)
            #region 过滤字符串
            lua.RegisterFunction("FilterString", this, GetType().GetMethod("FilterString"));
            #endregion
            #region 定时器相关
            lua.RegisterFunction("RegisterTimer", this, GetType().GetMethod("RegisterTimer"));//注册定时器供Lua调用
            lua.RegisterFunction("RegisterTimerByName", this, GetType().GetMethod("RegisterTimerByName"));
            lua.RegisterFunction("StopTimerByName", this, GetType().GetMethod("StopTimerByName"));
            lua.RegisterFunction("StopAllTimer", this, GetType().GetMethod("StopAllTimer"));

            #endregion
            #region GUI相关
            lua.RegisterFunction("GetDateTime", this, GetType().GetMethod("GetDateTime"));//获取当前时间
            #endregion

            #region 信息流相关
            lua.RegisterFunction("RegistOutEvent", this, GetType().GetMethod("RegistOutEvent"));//注册输出事件
            lua.RegisterFunction("RegistOutEvent4BgVMSS", this, GetType().GetMethod("RegistOutEvent4BgVMSS"));//注册输出事件
            lua.RegisterFunction("RefreshOutEventByRequestID", this, GetType().GetMethod("RefreshOutEventByRequestID"));//刷新输出事件

            #endregion

            #region 其他操作：如日期格式转换、随机数、通信相关
            lua.RegisterFunction("GetRandomInt", this, GetType().GetMethod("GetRandomInt"));//新增随机数函数
            lua.RegisterFunction("SendSCSMessage", this, GetType().GetMethod("SendSCSMessage"));

            #endregion

            #region 策略管理器相关
            lua.RegisterFunction("StartSM", this, GetType().GetMethod("StartSM"));
            lua.RegisterFunction("StartAllTypeSM", this, GetType().GetMethod("StartAllTypeSM"));//新增启动任意类型策略函数
            lua.RegisterFunction("CloseSM", this, GetType().GetMethod("CloseSM"));
            lua.RegisterFunction("StartTM", this, GetType().GetMethod("StartTM"));
            lua.RegisterFunction("StartDM", this, GetType().GetMethod("StartDM"));//启动数据管理器
            lua.RegisterFunction("ViewSMLayout", this, GetType().GetMethod("ViewSMLayout"));
            #endregion

            #region 为了能够重开其他策略，加的启动策略方法
            lua.RegisterFunction("SendTMessage", this, GetType().GetMethod("SendTMessage"));//新增的T02中转发送消息的函数

            #endregion

            #region 提供获取帐户代码的方法
            lua.RegisterFunction("GetUserID", this, GetType().GetMethod("GetUserID"));//注册C#函数供Lua调用
            #endregion 提供获取帐户代码的方法

            #region 为了能够直接从策略文件夹，获取DTS端的IP和Port，加的方法
            lua.RegisterFunction("GetDTSServerIPPort", this, GetType().GetMethod("GetDTSServerIPPort"));//注册C#函数供Lua调用
            #endregion

            #region WVM类库，加在WDM类库后面
            #region 加载dll
            lua.RegisterFunction("LoadDll", this, GetType().GetMethod("LoadDll"));
            lua.RegisterFunction("CallNativeDllFunc", this, GetType().GetMethod("CallNativeDllFunc"));
            lua.RegisterFunction("FreeDll", this, GetType().GetMethod("FreeDll"));
            #endregion


            lua.RegisterFunction("ReadDataFromODBCDB", this, GetType().GetMethod("ReadDataFromODBCDB"));//注册读取ODBC数据库数据方法
            lua.RegisterFunction("ReadDataFromODBCDB_ByOracle", this, GetType().GetMethod("ReadDataFromODBCDB_ByOracle"));
            lua.RegisterFunction("ReadDataFromODBCDB_BySqlServer", this, GetType().GetMethod("ReadDataFromODBCDB_BySqlServer"));//注册读取ODBC数据库数据方法

            lua.RegisterFunction("ReadDataFromDTSDB", this, GetType().GetMethod("ReadDataFromDTSDB"));//注册从DTS的数据库读数据的函数
            lua.RegisterFunction("ChangeData4DTSDB", this, GetType().GetMethod("ChangeData4DTSDB"));//注册从DTS的数据库改数据的函数

            lua.RegisterFunction("GetAppPath", this, GetType().GetMethod("GetAppPath"));//注册获取策略路径的方法

            lua.RegisterFunction("ConnectODBCDB", this, GetType().GetMethod("ConnectODBCDB"));
            lua.RegisterFunction("ConnectOracleDB", this, GetType().GetMethod("ConnectOracleDB"));
            lua.RegisterFunction("ConnectSqlServerDB", this, GetType().GetMethod("ConnectSqlServerDB"));

            lua.RegisterFunction("ReadData", this, GetType().GetMethod("ReadData"));//注册读取ODBC数据库数据方法

            lua.RegisterFunction("ReOpenSM", this, GetType().GetMethod("ReOpenSM"));//注册ReOpenSM
            lua.RegisterFunction("DisposeLuaTable", this, GetType().GetMethod("DisposeLuaTable"));//注册DisposeLuaTable
            lua.RegisterFunction("GetProcessMemory", this, GetType().GetMethod("GetProcessMemory"));//注册获取进程占用量函数
            lua.RegisterFunction("WriteLog", this, GetType().GetMethod("WriteLog"));//注册输出日志
            // _WriteAplLog is a second Lua name for the same WriteLog method, so both names share
            // one implementation.
            lua.RegisterFunction("_WriteAplLog", this, GetType().GetMethod("WriteLog")); //注册输出日志
            lua.RegisterFunction("GetIssueMarketCode", this, GetType().GetMethod("GetIssueMarketCode"));
            lua.RegisterFunction("BroadCastMessage", this, GetType().GetMethod("BroadCastMessage"));
            lua.RegisterFunction("SubscribeMessage", this, GetType().GetMethod("SubscribeMessage"));

            lua.RegisterFunction("GetSMSystemDataHanlder", this, GetType().GetMethod("GetSMSystemDataHanlder"));
            lua.RegisterFunction("GetPSVInfoByStrategyInfo", this, GetType().GetMethod("GetPSVInfoByStrategyInfo"));

            lua.RegisterFunction("GetGdsfileInfo", this, GetType().GetMethod("GetGdsfileInfo"));//通过产品、策略描述、版本描述，查询出来的对应的guid及产品、策略以及版本信息
            lua.RegisterFunction("IsDZHRunning", this, GetType().GetMethod("IsDZHRunning"));//大智慧是否在运行

            lua.RegisterFunction("ShowDZHPriceWorkSpace", this, GetType().GetMethod("ShowDZHPriceWorkSpace"));

            lua.RegisterFunction("ShowDZHChartWorkSpace", this, GetType().GetMethod("ShowDZHChartWorkSpace"));//显示大智慧指标平台
            lua.RegisterFunction("DZHSelectObjs", this, GetType().GetMethod("DZHSelectObjs"));
            lua.RegisterFunction("RegistDZHDataCallBack", this, GetType().GetMethod("RegistDZHDataCallBack"));
            lua.RegisterFunction("InitDZHOrderChannel", this, GetType().GetMethod("InitDZHOrderChannel"));
            lua.RegisterFunction("SendData2DZH", this, GetType().GetMethod("SendData2DZH"));

            lua.RegisterFunction("GetSendOrderStrategyList", this, GetType().GetMethod("GetSendOrderStrategyList"));//获取所有有下单权限的策略

            lua.RegisterFunction("GetVELRITORSystemInfo", this, GetType().GetMethod("GetVELRITORSystemInfo"));

            lua.RegisterFunction("CallLogicFunction", this, GetType().GetMethod("CallLogicFunction"));//调用WIDGen转换的脚本
            lua.RegisterFunction("GetSystemStrategy", this, GetType().GetMethod("GetSystemStrategy"));
            lua.RegisterFunction("GetLocalStrategy", this, GetType().GetMethod("GetLocalStrategy"));
            lua.RegisterFunction("GetLuaFileContent", this, GetType().GetMethod("GetLuaFileContent"));

            lua.RegisterFunction("SaveReportInfo", this, GetType().GetMethod("SaveReportInfo"));//保存报表信息

            lua.RegisterFunction("GetCurrentRunMode", this, GetType().GetMethod("GetCurrentRunMode"));

            //报价相关
            lua.RegisterFunction("_RegisterData", this, GetType().GetMethod("RegisterData"));
            // The underscore-prefixed Lua names in this group map to C# methods without the
            // underscore, e.g. _UnRegisterData calls UnRegisterData.
            lua.RegisterFunction("_UnRegisterData", this, GetType().GetMethod("UnRegisterData"));
            lua.RegisterFunction("_StartPrice", this, GetType().GetMethod("StartPrice"));
            lua.RegisterFunction("_StopPrice", this, GetType().GetMethod("StopPrice"));

            lua.RegisterFunction("_SendToUIControl", this, GetType().GetMethod("SendToUIControl"));
            lua.RegisterFunction("_SwapMemory", this, GetType().GetMethod("SwapMemory"));

            #region 异步修改UI控件
            lua.RegisterFunction("SetSpinByPriceTickAsync", this, GetType().GetMethod("SetSpinByPriceTickAsync"));
            lua.RegisterFunction("SetSpinByIssueMasterAsync", this, GetType().GetMethod("SetSpinByIssueMasterAsync"));
            lua.RegisterFunction("CloseParentFormAsync", this, GetType().GetMethod("CloseParentFormAsync"));
            lua.RegisterFunction("SetParentFormPropertyByFlagAsync", this, GetType().GetMethod("SetParentFormPropertyByFlagAsync"));
            lua.RegisterFunction("SetValueOfGraphByKeyAsync", this, GetType().GetMethod("SetValueOfGraphByKeyAsync"));
            lua.RegisterFunction("SetValueOfGraphAsync", this, GetType().GetMethod("SetValueOfGraphAsync"));
            lua.RegisterFunction("SetMenuPropertyByWSIDAsync", this, GetType().GetMethod("SetMenuPropertyByWSIDAsync"));
            lua.RegisterFunction("SetMenuPropertyByFlagAsync", this, GetType().GetMethod("SetMenuPropertyByFlagAsync"));
            lua.RegisterFunction("SetPropertyByFlagAsync", this, GetType().GetMethod("SetPropertyByFlagAsync"));
            lua.RegisterFunction("ShowTabPageByIndexAsync", this, GetType().GetMethod("ShowTabPageByIndexAsync"));
            lua.RegisterFunction("SetTabPageTitleByIndexAsync", this, GetType().GetMethod("SetTabPageTitleByIndexAsync"));

            lua.RegisterFunction("AddDataSourceRowAsync", this, GetType().GetMethod("AddDataSourceRowAsync"));
            lua.RegisterFunction("RemoveDataSourceRowAsync", this, GetType().GetMethod("RemoveDataSourceRowAsync"));
            lua.RegisterFunction("SetValueToTreeNodeAsync", this, GetType().GetMethod("SetValueToTreeNodeAsync"));
            lua.RegisterFunction("SetValueToTableAsync", this, GetType().GetMethod("SetValueToTableAsync"));
            lua.RegisterFunction("SetPropertyByWSIDAsync", this, GetType().GetMethod("SetPropertyByWSIDAsync"));
            lua.RegisterFunction("SetValueToTableByWSIDAsync", this, GetType().GetMethod("SetValueToTableByWSIDAsync"));

            lua.RegisterFunction("SetSpinByIssueMasterByWSIDAsync", this, GetType().GetMethod("SetSpinByIssueMasterByWSIDAsync"));
            lua.RegisterFunction("ControlSS", this, GetType().GetMethod("ControlSS"));
            lua.RegisterFunction("RerequestOutEvent", this, GetType().GetMethod("RerequestOutEvent"));
            lua.RegisterFunction("UnrequestOutEventWhenHide", this, GetType().GetMethod("UnrequestOutEventWhenHide"));
            lua.RegisterFunction("UnrequestAllOutEvent", this, GetType().GetMethod("UnrequestAllOutEvent"));

            lua.RegisterFunction("RegistSSStatusListener", this, GetType().GetMethod("RegistSSStatusListener"));
            lua.RegisterFunction("RemoveSSStatusListener", this, GetType().GetMethod("RemoveSSStatusListener"));
            lua.RegisterFunction("CopyToClipboard", this, GetType().GetMethod("CopyToClipboard"));
            lua.RegisterFunction("StrategyAccountInfoInsert", this, GetType().GetMethod("StrategyAccountInfoInsert"));
            lua.RegisterFunction("StrategyAccountInfoGet", this, GetType().GetMethod("StrategyAccountInfoGet"));
            lua.RegisterFunction("DeleteUserVMLuaStrategy", this, GetType().GetMethod("DeleteUserVMLuaStrategy"));
            #endregion 异步修改UI控件

            //获取数据格式脚本目录
            lua.RegisterFunction("GetSecuritiesDataScriptList", this, GetType().GetMethod("GetSecuritiesDataScriptList")); //证券静态数据格式脚本列表
            lua.RegisterFunction("GetTimeSeriesDataScriptList", this, GetType().GetMethod("GetTimeSeriesDataScriptList")); //时间序列数据格式脚本列表
            lua.RegisterFunction("GetBlockDataScriptList", this, GetType().GetMethod("GetBlockDataScriptList")); //截面数据格式脚本列表
            lua.RegisterFunction("GetPlateTimeSeriesDataScriptList", this, GetType().GetMethod("GetPlateTimeSeriesDataScriptList")); //板块时间序列数据格式脚本列表

            lua.RegisterFunction("DownLoadWSFileAsync", this, GetType().GetMethod("DownLoadWSFileAsync"));  //下载报价方案文件
            lua.RegisterFunction("UpLoadWSFileAsync", this, GetType().GetMethod("UpLoadWSFileAsync"));  //上传报价方案文件
            lua.RegisterFunction("DownLoadPublicWSFileAsync", this, GetType().GetMethod("DownLoadPublicWSFileAsync"));  //下载公共数据文件
            lua.RegisterFunction("DownLoadPublicWSFileAsyncWithIpPort", this, GetType().GetMethod("DownLoadPublicWSFileAsyncWithIpPort"));  //下载公共数据文件
            lua.RegisterFunction("UpLoadPublicWSFileAsync", this, GetType().GetMethod("UpLoadPublicWSFileAsync"));  //上传公共数据文件
            lua.RegisterFunction("UpLoadPublicWSFileAsyncWithIpPort", this, GetType().GetMethod("UpLoadPublicWSFileAsyncWithIpPort"));  //上传公共数据文件
            lua.RegisterFunction("GetStrategyInfo", this, GetType().GetMethod("GetStrategyInfo")); //根据guid获取策略相关信息
            lua.RegisterFunction("Query", this, GetType().GetMethod("Query")); //WEB方式动态查询数据库（主要为了适配旧版）
            lua.RegisterFunction("UpdateWebDB", this, GetType().GetMethod("UpdateWebDB")); //WEB方式动态更新数据库（主要为了适配旧版）
            lua.RegisterFunction("GetVELRITORRunMode", this, GetType().GetMethod("GetVELRITORRunMode"));//获取策略运行模式同GetCurrentRunMode

            //为了让lua可以访问SincerityTrade里面的query方法
            lua.RegisterFunction("QuerySMData", this, GetType().GetMethod("QuerySMData"));//获取SM端方法
            // _QuerySMData is an alias of QuerySMData, just as _QueryDTSData below is an alias of
            // QueryDTSData.
            lua.RegisterFunction("_QuerySMData", this, GetType().GetMethod("QuerySMData"));

            lua.RegisterFunction("GetAllDTSEnv", this, GetType().GetMethod("GetAllDTSEnv"));//获取终端所有登陆信息
            lua.RegisterFunction("QueryDTSData", this, GetType().GetMethod("QueryDTSData"));//获取终端方法
            lua.RegisterFunction("_QueryDTSData", this, GetType().GetMethod("QueryDTSData"));

            lua.RegisterFunction("ThreadDoFunction", this, GetType().GetMethod("ThreadDoFunction"));//ThreadDoFunction(obj,funname,...)
            #endregion

        }

        /// <summary>
        /// Both bounds arrive as strings from Lua and are converted with Convert.ToInt32, so
        /// non-numeric text throws FormatException. Random.Next treats the lower bound as inclusive
        /// and the upper as exclusive: ("1","10") yields 1 to 9, equal bounds return that value,
        /// and begin greater than end throws ArgumentOutOfRangeException.
        /// </summary>
        public int GetRandomInt(string begin, string end)
        {
            Random r = new Random();
            return r.Next(Convert.ToInt32(begin), Convert.ToInt32(end));
        }

        /// <summary>
        /// When the collector finalizes this object, this calls Dispose on the finalizer thread.
        /// After an earlier Dispose, the m_IsDisposed guard makes the call return at once.
        /// </summary>
        ~LuaTools()
        {
            Dispose();
        }

        /// <summary>
        /// Setting this to true from outside makes any later Dispose return immediately without
        /// releasing anything.
        /// </summary>
        public bool IsDisposed
        {
            get { return this.m_IsDisposed; }
            set { this.m_IsDisposed = value; }
        }

        /// <summary>
        /// Releases resources in a fixed order: the DB connection, the message listeners, the timer
        /// threads (through loopFlag), the read-data threads, the out-event subscriptions, the SS
        /// listeners, the dialogs and the progress bars, then the Lua state. The order matters
        /// because dp.Destroy must still run inside lua before the reference is handed off and set
        /// to null. The later steps share one try block, so an exception skips the rest of them.
        /// Even so, the finally block still marks the object disposed, and a failed Dispose is not
        /// retried.
        /// </summary>
        public void Dispose()
        {
            if (this.m_IsDisposed == true)
            {
                return;
            }

            // This flag is raised and logged before any cleanup starts. Nothing in this method
            // lowers it again.
            this.m_IsEnterDisposeLuaProc = true;

            log.InfoFormat("m_IsEnterDisposeLuaProc:{0}", this.m_IsEnterDisposeLuaProc);

            if (m_dbCon != null)
            {
                try
                {
                    // The field is nulled before Close is called, so code that reads m_dbCon
                    // during or after the close sees null rather than a connection that is
                    // closing. A Close failure is only logged and does not stop the rest of
                    // Dispose.
                    DbConnection dbCon = m_dbCon;
                    m_dbCon = null;
                    dbCon.Close();
                }
                catch(Exception ex)
                {
                    log.Error(ex);
                }
            }

            // The same tmsgListener is detached from each of the four channels it was registered
            // on. A channel left out here would keep a reference to this instance.
            CallBackClass.RemoveListener("T02", tmsgListener);

            CallBackClass.RemoveListener("T04", tmsgListener);

            CallBackClass.RemoveListener("T06", tmsgListener);
            CallBackClass.RemoveListener("T10", tmsgListener);

            // Every Loop thread checks this shared flag on each cycle, so all timers stop after
            // their current sleep without any thread being interrupted.
            this.loopFlag = false;

            AbortAllReadDataThreads();

            this.RemoveRequestListener();//退订还获取的
            ClearAllSSStatusListener();//去除SS状态监听
            ClearRemindDialog();
            CloseAllProgressBar();
            try
            {
                // The lists are emptied before the dictionary is cleared, so controls are released
                // even if another holder still references one of these lists.
                foreach (List<Control> lst in targetControlsDic.Values)
                {
                    lst.Clear();
                }
                this.targetControlsDic.Clear();
                // dp.Destroy is called in its own try so that a Lua error is logged and the
                // handoff of the interpreter below still happens.
                try { lua.DoString("dp.Destroy();"); }
                catch (Exception ex) { log.Error(ex); }
                // The interpreter is handed to BaseForm.ToDisposedXMLLuaDic with a timestamp
                // instead of being released here. The lock is the same one other users of that
                // dictionary take, and lua is nulled inside it, so this instance stops referring
                // to the interpreter at the moment it is queued.
                lock (BaseForm.ToDisposedXMLLuaDic)
                {
                    BaseForm.ToDisposedXMLLuaDic[lua] = DateTime.Now;
                    lua = null;
                }
                // The disconnect status "0" is sent only when the stored main window handle is
                // still a live window. The strategy name comes from the system data handler for
                // this guid.
                if (MethodFormCppDll.IsWindow(CallBackClass.DZHMainFormHandle))
                {
                    //向大智慧发送策略断连状态(策略名称,状态:1成功,0失败)
                    LinkDTS2DZH.GetInstance().SendKVConnectStatus(BaseForm.GetSystemDataHandler(guid).StrategyName, "0");

                }
                // Removing this instance from the shared list under its lock prevents code that
                // enumerates LuaToolsList from reaching a disposed instance.
                lock (CallBackClass.LuaToolsList)
                {
                    if (CallBackClass.LuaToolsList.Contains(this))
                    {
                        CallBackClass.LuaToolsList.Remove(this);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                // m_IsDisposed is set here whatever happened above, so a partial cleanup is never
                // attempted again.
                this.m_IsDisposed = true;
            }
        }

        /// <summary>
        /// The dialogs are copied into a separate list before Close is called on each one. This way
        /// remindDlgDic itself is not being enumerated while dialogs close, even if closing one
        /// changes the dictionary. The dictionary's own entries are left for other code.
        /// </summary>
        private void ClearRemindDialog()
        {
            if (remindDlgDic != null && remindDlgDic.Count > 0)
            {
                List<LoginRemindDialog> lstRemindDialog = new List<LoginRemindDialog>();

                foreach (LoginRemindDialog dlg in remindDlgDic.Values)
                {
                    lstRemindDialog.Add(dlg);
                }

                foreach (LoginRemindDialog dlg in lstRemindDialog)
                {
                    dlg.Close();
                }

                lstRemindDialog.Clear();

            }
        }

        /// <summary>
        /// 关闭全部进度条
        /// </summary>
        private void CloseAllProgressBar()
        {
            // Each progress bar form is closed while the dictionary is locked. The handlers
            // themselves stay in m_ProgressBarHandlerDic.
            lock (m_ProgressBarHandlerDic)
            {
                foreach (ProgressBarHandler progressBarHandler in this.m_ProgressBarHandlerDic.Values)
                {
                    progressBarHandler.CloseProgressBarForm();
                }
            }
        }

        /// <summary>
        /// 移除需求监听
        /// </summary>
        public void RemoveRequestListener()
        {
            // 退出OutEventListener
            List<int> lstHandleCode = new List<int>();
            // The handle codes are copied under the lock, and UnrequestEvent is called after the
            // lock is released, so the lock is never held during an unsubscription.
            lock (outEventListenerList)
            {
                foreach (var handleCode in outEventListenerList.Keys)
                {
                    lstHandleCode.Add(handleCode);
                }
            }
            foreach (var handleCode in lstHandleCode)
            {
                // This re-check skips any handle removed from the listener list after the snapshot
                // was taken.
                if (outEventListenerList.ContainsKey(handleCode))
                {
                    var portfolioId = ((OutEventListener)outEventListenerList[handleCode]).PortfolioID;
                    var strategyId = ((OutEventListener)outEventListenerList[handleCode]).StrategyID;
                    var versionId = ((OutEventListener)outEventListenerList[handleCode]).VersionID;
                    var eventId = ((OutEventListener)outEventListenerList[handleCode]).EventID;

                    UnrequestEvent(portfolioId, strategyId, versionId, eventId, handleCode);
                }
            }
        }

        /// <summary>
        /// 提供获取帐户代码的方法
        /// </summary>
        public string GetUserID()
        {
            return CallBackClass.OwnerID;
        }

        /// <summary>
        /// 为了能够直接从策略文件夹，获取DTS端的IP和Port，加的方法
        /// </summary>   
        public string GetDTSServerIPPort()
        {
            // Joins three values with colons as host:port:sslport. For example, ports 8000 and
            // 8443 give the host followed by ":8000:8443", so a script should split on ':' and
            // expect three parts.
            return CallBackClass.HostIp + ":" + CallBackClass.HostPort + ":" + CallBackClass.SSLPort;
        }
        #region GUI相关
        /// <summary>
        /// 获取系统当前时间
        /// </summary>
        /// <returns></returns>
        public string GetDateTime()
        {
            // DateTime.ToString() with no arguments uses the current culture's date and time
            // pattern, so the text a script receives depends on the machine's regional settings.
            return DateTime.Now.ToString();
        }
        #endregion

        #region 字符串处理相关



        /// <summary>
        /// 根据传入的lua table分割字符串
        /// </summary>
        /// <param name="text"></param>
        /// <param name="lt"></param>
        /// <returns></returns>
        public LuaTable Split(string text, LuaTable lt) //参数来自csharp(此时已被转换)
        {
            // Every value in the Lua table is treated as a separator string. A value that is not a
            // string fails the foreach cast with InvalidCastException.
            List<string> separators = new List<string>();    //创建分隔符集合

            foreach (string s in lt.Values)
            {
                separators.Add(s);
            }

            // RemoveEmptyEntries drops empty pieces: "a,,b" split on "," gives "a" and "b", and
            // text made only of separators gives an empty table.
            string[] parr = text.Split(separators.ToArray(), StringSplitOptions.RemoveEmptyEntries);
            LuaTable lty = new LuaTable(0, lua);
            for (int i = 0; i < parr.Length; i++)
            {
                // The keys start at 0, unlike GetLuaTableByStringArray, which starts at 1. Lua's
                // ipairs and # begin at 1, so a script must read index 0 directly.
                lty[i] = parr[i];
            }

            return lty;
        }


        public LuaTable GetLuaTableByStringArray(string[] strings)
        {
            // The table is created as a Lua global whose name is a fresh GUID string, so each call
            // gets a distinct global that does not overwrite existing names. GetTable then returns
            // it for filling.
            String v = System.Guid.NewGuid().ToString();
            lua.NewTable(v);
            LuaTable lty = lua.GetTable(v);
            for (int i = 0; i < strings.Length; i++)
            {
                // The keys are 1-based, so Lua's ipairs and # see every element; for example
                // {"x","y"} becomes t[1]="x" and t[2]="y".
                lty[i + 1] = strings[i];
            }

            return lty;
        }



        #endregion

        #region 定时器相关方法




        /// <summary>
        /// 注册定时器
        /// </summary>
        /// <param name="interval">调用的时间间隔，整型值，单位毫秒</param>
        /// <param name="functions">将要调用的函数名称[和LuaTable数组，用分号隔开函数名]</param>
        public void RegisterTimer(string interval, string functions)
        {
            // Unnamed timers are all grouped under the empty name, so StopTimerByName("") stops
            // every timer registered this way.
            RegisterTimerByName("", interval, functions);

        }

        /// <summary>
        /// 根据定时器名称注册定时器，方便停止该定时器
        /// </summary>
        /// <param name="name">定时器名称</param>
        /// <param name="interval">调用的时间间隔，整型值，单位毫秒</param>
        /// <param name="functions">将要调用的函数名称[和LuaTable数组，用分号隔开函数名]</param>
        public void RegisterTimerByName(string name, string interval, string functions)
        {
            // The function list is split on ';' and empty parts are dropped, so "OnTick;Refresh;"
            // yields two names, and both are called on every tick of this one thread.
            string[] functionsStrArr = functions.Split(new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(this.Loop);

            Thread t = new Thread(parameterizedThreadStart);

            t.IsBackground = true;
            // The run flag is stored before Start because Loop reads it through the dictionary
            // indexer on its first check. A missing key would throw there and end the thread.
            lock (m_threadIDRunFlagDic)
            {
                m_threadIDRunFlagDic[t.ManagedThreadId] = true;
            }
            // Loop expects exactly this pair: the interval string, which is parsed on the timer
            // thread, and the array of function names.
            t.Start(new object[] { interval, functionsStrArr });

            // Registering under an existing name adds another thread to that name, so one name can
            // own several timers, and stopping it stops all of them.
            if (threadDic.ContainsKey(name))
            {
                if (threadDic[name] != null)
                {
                    threadDic[name].Add(t);
                }
            }
            else
            {
                List<Thread> threads = new List<Thread>();
                threads.Add(t);

                threadDic[name] = threads;
            }

        }

        /// <summary>
        /// 根据定时器名称停止定时器
        /// </summary>
        /// <param name="name">定时器名称</param>
        public void StopTimerByName(string name)
        {
            // A name that was never registered is ignored. Stopping only lowers the flags; the
            // threads stay in threadDic and each one exits after its current sleep.
            if (threadDic != null && threadDic.ContainsKey(name))
            {
                List<Thread> lstThread = threadDic[name];

                if (lstThread != null && lstThread.Count > 0)
                {
                    foreach (Thread t in lstThread)
                    {
                        if (t != null && t.IsAlive)
                        {
                            lock (this.m_threadIDRunFlagDic)
                            {
                                this.m_threadIDRunFlagDic[t.ManagedThreadId] = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 停止所有定时器
        /// </summary>
        public void StopAllTimer()
        {
            // This lowers the flag of every live timer thread under every name. The shared
            // loopFlag is left unchanged, so RegisterTimer can still start new timers afterwards.
            if (threadDic != null && threadDic.Count > 0)
            {
                foreach (List<Thread> lstThread in threadDic.Values)
                {
                    if (lstThread != null && lstThread.Count > 0)
                    {
                        foreach (Thread t in lstThread)
                        {
                            if (t != null && t.IsAlive)
                            {
                                lock (this.m_threadIDRunFlagDic)
                                {
                                    this.m_threadIDRunFlagDic[t.ManagedThreadId] = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool IsTimerThreadRunning(int threadID)
        {
            lock (m_threadIDRunFlagDic)
            {
                // The indexer throws KeyNotFoundException for an unknown id. Only threads started
                // by RegisterTimerByName have an entry here.
                return m_threadIDRunFlagDic[threadID];
            }
        }

        /// <summary>
        ///以循环方式调用方法
        /// </summary>
        /// <param name="obj">包含时间间隔和方法名[和LuaTable参数]的数组</param>
        public void Loop(object obj)
        {
            // The whole loop runs inside the try, so any exception, including a bad argument
            // array, ends this timer thread after it is logged.
            try
            {
                object[] objArr = obj as object[];

                int interval = 1000;
                // The interval is in milliseconds and comes from the string passed to
                // RegisterTimerByName.
                int.TryParse(objArr[0].ToString(), out interval);

                // Both flags are checked once per cycle, so a stop takes effect only after the
                // sleep below, at most one interval late.
                while (this.loopFlag && IsTimerThreadRunning(Thread.CurrentThread.ManagedThreadId))
                {
                    // The sleep comes before the calls, so the first call happens one interval
                    // after registration rather than immediately.
                    Thread.Sleep(interval);
                    string[] functionsStrArr = objArr[1] as string[];
                    foreach (string functionsStr in functionsStrArr)
                    {
                        // BeginInvoke needs a created window handle, so a tick that finds no
                        // workspace form, or a form without a handle, is skipped rather than
                        // queued.
                        if (BaseForm.GetDialogWorkSpace(this.guid) != null && BaseForm.GetDialogWorkSpace(this.guid).FormInstance.IsHandleCreated == true)
                        {
                            // The second element is null, so DoFunction passes no argument array
                            // to Execute for timer calls.
                            object fun_object = new object[] { functionsStr, null };

                            if (this.m_DoFunctionDelegate == null)
                            {
                                this.m_DoFunctionDelegate = new DoFunctionDelegate(DoFunction);
                            }

                            // BeginInvoke returns without waiting, so if a Lua function runs
                            // longer than the interval, calls pile up on the UI thread's queue.
                            BaseForm.GetDialogWorkSpace(this.guid).FormInstance.BeginInvoke(this.m_DoFunctionDelegate, new object[] { fun_object });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void DoFunction(object obj)
        {
            object[] objArr = obj as object[];

            // Taking the system data handler's Lock4LuaTools serializes timer-driven Lua calls
            // with any other code that locks the same object for this guid.
            lock (BaseForm.GetSystemDataHandler(this.guid).Lock4LuaTools)
            {
                Execute(objArr[0].ToString(), objArr[1] as string[]);
            }
        }
        #endregion

        #region 对Lua提供使用的公共方法
        /// <summary>
        /// 对字符串进行过滤
        /// </summary>
        /// <param name="target">被过滤字符</param>
        /// <param name="removeChar">被除去字符</param>
        /// <param name="filterType">过滤类型, 如果为空则表示Normal. 1) Normal：除去字符串中任何位置包含被除去字符串的字符  2) Start：除去开头的被除去字符  3) End： 除去结尾的被除去字符 </param>
        /// <returns>过滤后的字符串</returns>
        public string FilterString(string OrgingString, string removeChar, string filterType)
        {
            // ToLower makes the type case-insensitive, and a null filterType throws here.
            filterType = filterType.ToLower();
            // An empty or unrecognised type matches no case, so the string is returned unchanged.
            switch (filterType)
            {
                case "normal":
                    OrgingString = OrgingString.Replace(removeChar, string.Empty);
                    break;
                case "start":
                    // Only one leading occurrence is removed: ("--ab--", "-", "start") gives
                    // "-ab--".
                    if (OrgingString.StartsWith(removeChar))
                        OrgingString = OrgingString.Substring(removeChar.Length);
                    break;
                case "end":
                    // Only one trailing occurrence is removed: ("--ab--", "-", "end") gives
                    // "--ab-".
                    if (OrgingString.EndsWith(removeChar))
                        OrgingString = OrgingString.Substring(0, OrgingString.Length - removeChar.Length);
                    break;
            }
            return OrgingString;
        }


        /// <summary>
        /// 根据时间间隔获取开始或结束日期
        /// </summary>
        /// <param name="interval">时间间隔</param>
        /// <param name="type">时间间隔类型, 值为:"Y"、"S"、"M"、"W"、"D"</param>
        /// <param name="startOrEndFlag">"Start"为取开始日期，"End"为取结束日期</param>
        /// <returns>时间间隔，LUA端请作为字符串传入</returns>
        public string GetStartOrEndDateByInterval(string strInterval, string type, string startOrEndFlag)
        {
            // The interval is a signed count of periods added to today; 0 means the current year,
            // quarter, month, week or day.
            int interval = DTSTools.ConvertToInt(strInterval, 0);
            DateTime dt = DateTime.Now, result;
            int year = dt.Year;
            int month = dt.Month;
            int day = dt.Day;
            int hour = 0, minute = 0, second = 0;
            startOrEndFlag = startOrEndFlag.ToUpper();
            // Only "END", in any case, sets the time to 23:59:59; any other flag leaves 00:00:00.
            if (startOrEndFlag.ToUpper() == "END")
            {
                hour = 23;
                minute = 59;
                second = 59;
            }
            // The type letters are compared case-sensitively. An unknown type keeps today's date
            // with the time chosen above.
            switch (type)
            {
                case "Y":
                    dt = dt.AddYears(interval);
                    year = dt.Year;
                    // Inside each branch, every flag other than "START" takes the end-of-period
                    // date. A flag that is neither START nor END therefore gets the end date with
                    // a midnight time.
                    if (startOrEndFlag == "START")
                    {
                        month = 1;
                        day = 1;
                    }
                    else
                    {
                        month = 12;
                        day = 31;
                    }
                    break;
                case "M":
                    dt = dt.AddMonths(interval);
                    year = dt.Year;
                    month = dt.Month;
                    if (startOrEndFlag == "START")
                        day = 1;
                    else
                        day = DTSTools.GetDayOfMonth(dt);
                    break;
                case "S":
                    // surplus is the month's position in its quarter (1 to 3). For May, surplus=2:
                    // START with interval 0 adds -1 month, giving April 1; END adds 3-2=1 month,
                    // giving June with the day from GetDayOfMonth. Interval 1 gives July 1 as the
                    // START date.
                    int surplus = dt.Month % 3;
                    if (surplus == 0) surplus = 3; //为0的时候，表示当前为3月30日(还是31日)，或6月30日，或9月30日，或12月31日
                    if (startOrEndFlag == "START")
                    {
                        dt = dt.AddMonths(interval * 3 - surplus + 1); //到下一个开始日期（1,4,7,10月1日）
                        day = 1;
                    }
                    else
                    {
                        dt = dt.AddMonths((interval + 1) * 3 - surplus); //到下一个结束日期（3,6,9,12月末月）
                        day = DTSTools.GetDayOfMonth(dt);
                    }
                    year = dt.Year;
                    month = dt.Month;
                    break;
                case "W":
                    // Weeks run Monday to Sunday, with Sunday mapped to 7. On a Wednesday (3) with
                    // interval 0, START adds 0-3+1=-2 days, giving Monday, and END adds 7-3=4
                    // days, giving Sunday.
                    int weekday = Convert.ToInt32(dt.DayOfWeek); //周日为0，周六为6
                    if (weekday == 0) weekday = 7;
                    if (startOrEndFlag == "START")
                    {
                        dt = dt.AddDays(interval * 7 - weekday + 1);
                    }
                    else
                    {
                        dt = dt.AddDays((interval + 1) * 7 - weekday);
                    }
                    year = dt.Year;
                    month = dt.Month;
                    day = dt.Day;
                    break;
                case "D":
                    dt = dt.AddDays(interval);
                    year = dt.Year;
                    month = dt.Month;
                    day = dt.Day;
                    break;
            }
            // The result is built from the separately computed parts, so the time from the
            // original DateTime.Now is discarded. ToString uses the current culture's format.
            result = new DateTime(year, month, day, hour, minute, second);
            return result.ToString();
        }
        #endregion
    }


}
