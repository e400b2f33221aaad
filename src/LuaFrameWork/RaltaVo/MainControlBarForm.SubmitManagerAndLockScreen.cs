/*
 * Manages the local order-submission strategy, the parent-process watchdog, log cleanup,
 * investor-list requests and the idle screen lock for the main control bar form. Much of this runs
 * on background loops and timers and hands UI work to the form's thread with BeginInvoke. The
 * methods share form fields such as the execution mode, the once-only flags, the close-attempt
 * counter and the lock state. They also share static state in CallBackClass, including the
 * connection flags, window handles, the event registry and ScreenIsUnLocked. The keyboard and
 * mouse hooks, the idle loop and the hotkey all change ScreenIsUnLocked, which decides whether
 * input counts as activity or as a request to show the unlock window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.Server;

namespace RaltaVo
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    public partial class MainControlBarForm : Form, IEventListener
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; a null object converts to an empty string.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Gives the first row of the cached Submit_Manager query, or null when any of the three
        /// server connections is down or no row exists.
        /// </summary>
        private DataRow GetSubmit_ManagerList()
        {
            if (!CallBackClass.IsConnectSCS || !CallBackClass.IsConnectSSL || !CallBackClass.IsConnectState)
            {
                return null;
            }
            // The table is loaded lazily, and an empty result counts the same as no result, so an
            // empty query is run again on every call until it returns rows.
            if (m_dtSubmitList == null || m_dtSubmitList.Rows.Count == 0)
            {
                LoadSubmit_ManagerList();
            }

            // Only the first matching row is used even if the user has several portfolios holding
            // this strategy.
            if (m_dtSubmitList.Rows.Count > 0)
            {
                return m_dtSubmitList.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// Replaces the cached table with every portfolio-strategy row of the current owner whose
        /// strategy ID is Submit_Manager.
        /// </summary>
        private void LoadSubmit_ManagerList()
        {
            // Portfolios typed VMLua are left out, but a null PortfolioType is kept, because a
            // plain inequality is false for null in SQL.
            string sqlStr = string.Format("SELECT a.UserID,a.PortfolioID,a.StrategyID,a.SVNVersion ,a.PropertyFileName,a.ReserveString From DTSUserPortfolioStrategyTable a inner  join DTSPortfolioTable  b  on a.PortfolioID = b.PortfolioID WHERE a.UserID='{0}' and (b.PortfolioType <> 'VMLua' or b.PortfolioType is null) and a.StrategyID = 'Submit_Manager'", EscapeSqlValue(CallBackClass.OwnerID));
            DataAccess.Data.DTSUserPortfolioStrategyTable uswTable = new DataAccess.Data.DTSUserPortfolioStrategyTable();
            m_dtSubmitList = uswTable.GetCurrentUserPSVList(CallBackClass.ClientSession, sqlStr);
        }

        // 启动提前启动本地交易服务
        private void StartSubmit_Manager()
        {
            // 判断，以前是在螃蟹启动，现在是在螃蟹先启动；螃蟹完全启动后，login_ss才登录.所以可以继续启动
            if (m_executionMode == "1" && (IsWindow(CallBackClass.DZHMainFormHandle) && !IsWindow(CallBackClass.StrategyStudioMainFormHandle)))
            {
                // 等所有用户自定义vmlua策略,这里过滤出DZH的vmlua策略
                if (!m_HasReadVmluaSSList4DZH)
                {
                    // Sets m_HasVmluaSSList4DZH when the local XML list names at least one
                    // strategy; the method guards itself, so the outer check only saves a call.
                    GetVmluaSSList4DZH();
                }
                // 螃蟹启动;如果没有自定义vmlua策略,就不启动本地交易服务；
                // 这样复用之前的实现,满足需求[启用DZH，没有vmlua的自定义策略不启动SubmitManager]
                if (!m_HasVmluaSSList4DZH)
                {
                    // Only reached in mode "1" when the DZH window is alive and the Studio window
                    // is not; with no listed VM Lua strategy the local service is not started at
                    // all.
                    return;
                }
            }
            // 判断SSEngine是否已启动，以便不再启动
            if (m_startedSubmitManager)
            {
                return;
            }
            // The flag is set before the lookup, so a call that finds no Submit_Manager row still
            // stops every later call from trying again.
            m_startedSubmitManager = true;
            DataRow dr = GetSubmit_ManagerList();
            if (dr == null)
            {
                log.InfoFormat("not found submit_manager psv !");
                return;
            }
            log.InfoFormat("start submit_manager strategy pid:{0} sid:{1} svnversion:{2}", dr["PortfolioID"], dr["StrategyID"], dr["SVNVersion"]);
            // Each ID is trimmed before use, since the database columns may carry padding that the
            // start command would otherwise receive.
            CallBackClass.ControlSS(SSEnum.Start, dr["PortfolioID"].ToString().Trim(), dr["StrategyID"].ToString().Trim(), dr["SVNVersion"].ToString().Trim());
        }

        /// <summary>
        /// Starts a single, hidden-after-first ClientSubmitTools VM tool; all parameters are passed
        /// as strings.
        /// </summary>
        private void StartClientSubmitTools()
        {
            log.Info("Start ClientSubmitTools");
            Dictionary<string, string> clientSubmitToolsDic = new Dictionary<string, string>();
            clientSubmitToolsDic["TYPE"] = "VM";
            clientSubmitToolsDic["StrategyName"] = "ClientSubmitTools";
            // Stored as "0" here, and the reader of this key is expected to invert it, so "0"
            // means duplicates are not allowed.
            clientSubmitToolsDic["CanOpenDuplicateSM"] = "0";  // 0 表示不能打开多个，此参数使用时应反转
            clientSubmitToolsDic["StrategyVisible"] = "0"; // 0 表示第一个打开对话框显示，其它对话框不显示
            // BeginInvoke needs a live window handle; if the form has no handle yet or is
            // disposed, the tool is silently not started.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // The start is posted to the form's UI thread, so this method can be called from a
                // background thread and returns before the tool starts.
                this.BeginInvoke(new EventHandler((object e, EventArgs g) =>
                {
                    DTSTools.StartAllTypeSM(clientSubmitToolsDic);
                }));
            }
         }

        /// <summary>
        /// Closes the tool started above; only TYPE and StrategyName are sent, which appear to be
        /// enough to identify it.
        /// </summary>
        private void StopClientSubmitTools()
        {
            log.Info("Close ClientSubmitTools");
            Dictionary<string, string> clientSubmitToolsDic = new Dictionary<string, string>();
            clientSubmitToolsDic["TYPE"] = "VM";
            clientSubmitToolsDic["StrategyName"] = "ClientSubmitTools";
            DTSTools.CloseSM(clientSubmitToolsDic);
        }
        /// <summary>
        /// Reads the DZH VM Lua list file once per process and sets m_HasVmluaSSList4DZH if any
        /// Strategy element has a non-blank StrategyName child.
        /// </summary>
        private void GetVmluaSSList4DZH()
        {
            if (m_HasReadVmluaSSList4DZH)
            {
                return;
            }
            // Marked as read before the file is opened, so a missing file, a malformed file or an
            // exception still counts as read and is never retried.
            m_HasReadVmluaSSList4DZH = true;
            string dir = System.Windows.Forms.Application.StartupPath + @"\lua\system\VmluaSSList4DZH.xml";
            if (!File.Exists(dir))
            {
                return;
            }

            try
            {
                XmlDocument xd = new XmlDocument();
                xd.Load(dir);
                // 读入配置文件
                XmlNodeList xnl = xd.SelectNodes("Strategys/Strategy");
                // The XPath expects a root element named Strategys with Strategy children; any
                // other layout yields no matches and leaves the flag false.
                if (xnl == null)
                {
                    return;
                }
                foreach (XmlNode xn in xnl)
                {
                    LuaFrameWork.LocalLuaVM.KVDataInfo sparam = new LuaFrameWork.LocalLuaVM.KVDataInfo();
                    sparam.strategyName = "";
                    sparam.strategyType = "";
                    sparam.isSend2DZH = false;
                    sparam.strategyVisible = "1";
                    foreach (XmlNode node in xn.ChildNodes)
                    {
                        // Tag names are compared in lower case, so StrategyName, strategyname and
                        // STRATEGYNAME all match.
                        switch (node.Name.ToLower())
                        {
                            case "strategyname":
                                // 策略名，不可重复
                                sparam.strategyName = node.InnerText.Trim();
                                // 找到策略名即可返回，不再循环了
                                if (!string.IsNullOrEmpty(sparam.strategyName))
                                {
                                    // The first non-blank name is enough to decide, so the method
                                    // returns without scanning the remaining strategies.
                                    m_HasVmluaSSList4DZH = true;
                                    return;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Load or parse failures are logged at debug level only and leave
                // m_HasVmluaSSList4DZH false.
                log.Debug(ex);
            }
        }

        // 退出提前启动的交易服务
        private void StopSubmit_Manager()
        {
            // Uses the same cached row as the start path; if the connections are down at stop
            // time, nothing is stopped.
            DataRow dr = GetSubmit_ManagerList();
            if (dr == null)
            {
                return;
            }
            log.InfoFormat("stop submit_manager strategy pid:{0} sid:{1} svnversion:{2}", dr["PortfolioID"], dr["StrategyID"], dr["SVNVersion"]);
            CallBackClass.ControlSS(SSEnum.Stop, dr["PortfolioID"].ToString().Trim(), dr["StrategyID"].ToString().Trim(), dr["SVNVersion"].ToString().Trim());
        }

        /// <summary>
        /// Records this process's launch information for the server-side maintenance tool, saves
        /// the investor list, then opens the IPC link.
        /// </summary>
        private void WriteVELRITOREnvironmentHandle()
        {
            // 追加新的参数
            if (!m_StartArgument.ToLower().Contains("-u ") && !string.IsNullOrEmpty(CallBackClass.OwnerID))
            {
                // Appends the owner ID as a -u argument unless one exists; for example "-m 1" with
                // owner U01 becomes "-m 1 -u U01", and the check is case-insensitive.
                m_StartArgument = m_StartArgument + " -u " + CallBackClass.OwnerID;
            }

            string clientProvider = "StrategyStudio";

            // DZHRun values "1" and "2" both mark DZH as the provider; any other value, including
            // null, keeps StrategyStudio.
            if (CallBackClass.DZHRun == "1" || CallBackClass.DZHRun == "2")
            {
                clientProvider = "DZH";
            }

            // 将登陆信息写入SQLITE数据库，给供PortfolioMaint启动服务端交易
            SQLLiteHelper.GetInstance().InsertVELRITORProcessInfo(m_environmentKey, m_isDzhRun, m_StartArgument, clientProvider);

            DTSTools.SaveInvestorList("");  // 保存投资者

            // Called last, after the process row and investor list are saved, so the IPC side can
            // read them.
            ConnectIPCStudio();
        }

        /// <summary>
        /// Thread or timer callback that sets up the KV channel to DZH and then pushes environment,
        /// server status and investor IDs once all three server connections are up.
        /// </summary>
        private void InitKVChannel(object obj)
        {
            // 此方法为兼容token，locallogin模式
            if (!(LinkDTS2DZH.GetInstance().IsDZHLightTradeMode(m_executionMode)))
            {
                // Only the DZH light-trade mode uses this channel; in other modes the callback
                // returns at once.
                return;
            }
            // The loop ends only through the return below, so this thread keeps polling every half
            // second for as long as the connections stay down.
            while (true)
            {
                log.InfoFormat("DZHDataManager.GetInstance().Root :{0}", DZHDataManager.GetInstance().Root);
                int j = 0;
                // Waits at most 20 × 100 ms, about two seconds, for DZH to report a positive root
                // before giving up on this round.
                while (DZHDataManager.GetInstance().Root <= 0 && j < 20)
                {
                    Thread.Sleep(100); // 推送第一个KV数据过去，即100ms后再创建文件句柄，防止螃蟹资源未创建而创建文件句柄出错
                    j++;
                }
                if (DZHDataManager.GetInstance().Root <= 0)
                {
                    log.Error("can not initial KVChannel! ReConnect");  // 一直未连接成功
                    // After a failed wait the channel is reconnected and the outer loop tries
                    // again, so a DZH that starts late is still picked up.
                    DZHDataManager.GetInstance().ReConnect();
                    Thread.Sleep(100);
                }
                if (DZHDataManager.GetInstance().Root > 0)
                {
                    // The handler and bridge are wired only once per process; later rounds skip
                    // straight to the connection check.
                    if(!m_kvInitalFlag)
                    {
                        LinkDTS2DZH.GetInstance().InitialDZH2DTS();
                        LinkDTS2DZH.GetInstance().ControlBarForm = this;
                        m_DTSSysKVMsgHandler = new VELRITOR.Common.DTSSysKVMsgHandler(this);
                        LinkDTS2DZH.GetInstance().iDTSSysKVMsgHandler = m_DTSSysKVMsgHandler;

                        m_kvInitalFlag = true;
                        LinkDTS2DZH.GetInstance().SendEnvironmentInfo("1");
                    }

                    if(CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                    {
                        // Environment info is sent again here, since the copy sent at init may
                        // have gone out before the servers were connected.
                        LinkDTS2DZH.GetInstance().SendEnvironmentInfo("1");
                        SendServerStatus2DZH();
                        if (m_DTSSysKVMsgHandler != null)
                        {
                            m_DTSSysKVMsgHandler.GetInvestorIDList();
                        }
                        return;
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Timer-style callback that pings the login helper DLL; any exception is logged rather
        /// than allowed to escape the callback thread.
        /// </summary>
        private void CheckDZHProcess(object obj)
        {
            try
            {
                CallLoginSSDllHelper.GetInstance().Nop();
            }
            catch (Exception ex)
            {
                RaltaVo.MainControlBarForm.log.Error(ex);
            }
        }

        /// <summary>
        /// True while the parent window is alive: the DZH main window in mode "1" when its handle
        /// is known, otherwise the Studio main window.
        /// </summary>
        private bool IsParentWindowValid()
        {
            // In mode "1" with a zero DZH handle, control falls to the Studio check instead of
            // treating the zero handle as dead.
            if (m_executionMode == "1" && CallBackClass.DZHMainFormHandle != IntPtr.Zero)
            {
                if (!IsWindow(CallBackClass.DZHMainFormHandle))
                {
                    log.InfoFormat("IsWindow(CallBackClass.DZHMainFormHandle) == false, DZHMainFormHandle : {0}", CallBackClass.DZHMainFormHandle);
                    return false;
                }
            }
            else
            {
                if (!IsWindow(CallBackClass.StrategyStudioMainFormHandle))
                {
                    log.InfoFormat("IsWindow(CallBackClass.StrategyStudioMainFormHandle) == false, StrategyStudioMainFormHandle : {0}", CallBackClass.StrategyStudioMainFormHandle);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 检查父进程是否存在
        /// </summary>
        private void CheckDZHProcess2()
        {
            // Runs the close sequence only when the parent window is gone; the counter is never
            // reset when the parent is valid again.
            if (!IsParentWindowValid())
            {
                // Trace: invalid call 1 moves the counter from 0 to 1, calls 2 to 8 raise it to 8,
                // and call 9 reaches this branch and kills the process.
                if (m_tryCloseVELRITORTimes >= 8)
                {
                    // 超过8秒还没关闭，强制自杀
                    RaltaVo.MainControlBarForm.log.Info("Can not close velritor normally,kill itself");

                    if (m_executionMode == "1")
                    {
                        // In DZH mode, strategies that are not DTS-run are stopped first so they
                        // do not outlive the killed client.
                        ControlSSSM4DZHStrategy(SSEnum.Stop);
                    }
                    Process.GetCurrentProcess().Kill();
                }

                // The do-while(false) runs the body exactly once; the early return inside it skips
                // the counter increment when the parent comes back.
                do
                {
                    // 用于控制第一次尝试关闭进程
                    if (this.IsHandleCreated && !this.IsDisposed && m_tryCloseVELRITORTimes < 1)
                    {
                        DateTime dt = DateTime.Now;
                        // Gives the parent about three seconds, checking every 200 ms, to reappear
                        // before a close starts, which covers a brief window recreation.
                        while ((DateTime.Now - dt).TotalSeconds < 3)
                        {
                            if(IsParentWindowValid())
                            {
                                return;
                            }
                            Thread.Sleep(200);
                        }

                        // 没有需要保存的数据
                        m_isNeedSaveLayout = false;
                        // 退出了，不允许再撤单
                        m_isNeedStopSS = false;

                        if (!CallBackClass.DTSIsClosing)
                        {
                            // Posted to the UI thread; if a close is already running, posting a
                            // second one is skipped.
                            this.BeginInvoke(new VoidHander(CloseThis));
                        }
                    }
                    
                    // Counts every invalid pass, including the first one that posted the close, so
                    // the kill branch acts as the fallback if the normal close hangs.
                    m_tryCloseVELRITORTimes++;

                } while (false);
            }
        }

        /// <summary>
        /// 退出DTSSM程序,如果有DTSSM在关闭时候挂死，导致退出还是无法退出的情况，则原程序强制退出
        /// </summary>
        private void CheckExitThis()
        {
            // 判断是否正在关闭程序
            // 如果关闭程序超过30秒，那么强制结束本程序
            if (CallBackClass.DTSIsClosing)
            {
                // m_ClosingTime is the moment the close began; 30 or more seconds later the
                // process ends itself whatever is still running.
                if ((DateTime.Now - m_ClosingTime).TotalSeconds >= 30)
                {
                    RaltaVo.MainControlBarForm.log.Info("Can not close velritor process normally,kill itself");
                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// 真正关闭的操作
        /// </summary>
        private void CloseThis()
        {
            // The stop prompt is shown only in DZH mode and only after a successful light login;
            // in every other case the form simply closes.
            if (m_executionMode == "1")
            {
                if (m_DTSSysKVMsgHandler != null && m_DTSSysKVMsgHandler.LightLoginSucess)
                {
                    if (MessageBox.Show("是否停止所有DTS服务端交易策略?", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        SendMessageStopStrategyTask();
                    }
                }
            }

            // Runs whatever the user answers, so choosing No keeps server strategies running but
            // still closes the form.
            Close();
        }

        /// <summary>
        /// Sends a status-0 UpdateTaskStatus message to the common strategy through the DZH bridge,
        /// if that strategy is registered.
        /// </summary>
        private void SendMessageStopStrategyTask()
        {
            LuaFrameWork.LocalLuaVM.KVDataInfo kvinfo = null;
            string vid = string.Empty;
            // The mapping is shared with the KV message threads, so lookup and read happen under
            // its lock, and the send happens after the lock is released.
            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)  // 加锁，防止数据kv访问异常
            {
                if (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.ContainsKey(LinkDTS2DZH.GetInstance().CommonSname))
                {
                    // Doubled braces are literal braces, so with system S1, investor I1 and name N
                    // the text is return
                    // {["msg"]={DZH2DTS},["param"]={MessageType=UpdateTaskStatus&EnvironmentID=S1&InvestorID=I1&StrategyName=N&Status=0},["result"]={1}}.
                    vid = string.Format("return {{[\"msg\"]={{DZH2DTS}},[\"param\"]={{MessageType={0}&EnvironmentID={1}&InvestorID={2}&StrategyName={3}&Status=0}},[\"result\"]={{1}}}}",
                        "UpdateTaskStatus", CallBackClass.SystemID, CallBackClass.LoginInvestorID, LinkDTS2DZH.GetInstance().CommonSname);
                    kvinfo = LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[LinkDTS2DZH.GetInstance().CommonSname];
                }
                else
                {
                    RaltaVo.MainControlBarForm.log.InfoFormat("未找到策略名为:'{0}'的策略", LinkDTS2DZH.GetInstance().CommonSname);
                    return;
                }
            }
            LinkDTS2DZH.GetInstance().SendInfo2Strategy(kvinfo, vid);
        }

        /// <summary>
        /// Applies one start or stop operation to every mapped strategy except those whose client
        /// mode is DTSRUN.
        /// </summary>
        private void ControlSSSM4DZHStrategy(SSEnum operatType)
        {
            try
            {
                List<LuaFrameWork.LocalLuaVM.KVDataInfo> list = new List<LuaFrameWork.LocalLuaVM.KVDataInfo>();
                lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
                {
                    // Values are copied to a list under the lock, so the slower ControlSS calls
                    // below run without holding it.
                    list.AddRange(LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Values);
                }
                foreach (LuaFrameWork.LocalLuaVM.KVDataInfo kvdata in list)
                {
                    if (kvdata.clientMode != ClientMode.DTSRUN)
                    {
                        CallBackClass.ControlSS(operatType, kvdata.portfolioID, kvdata.strategyID, kvdata.versionID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and end the loop early; strategies after a failing entry are
                // not processed.
                RaltaVo.MainControlBarForm.log.Error(ex);
            }
        }

        /// <summary>
        /// Timer callback that removes old logs from the data directory, the program directory and
        /// the dp log paths, after the expired-log cleanup.
        /// </summary>
        private void DeleteLogs(object state)
        {
            DeleteExpiredLog();
            string dataPath = CallBackClass.GetDBDirectory();
            string logPath1 = dataPath + @"\Logs";
            DeletePathLogs(logPath1);

            logPath1 = Application.StartupPath + @"\Logs";
            DeletePathLogs(logPath1);

            DeleteDPLogs();
        }

        /// <summary>
        /// Deletes only files named dpReqStrLog*.log (case-insensitive) in each directory listed in
        /// paths, and does not recurse into subfolders.
        /// </summary>
        private void DeleteDPLogs()
        {
            foreach (string path in paths)
            {
                if (Directory.Exists(path))
                {
                    DirectoryInfo dir = new DirectoryInfo(path);
                    FileInfo[] files = dir.GetFiles();
                    foreach (FileInfo finfo in files)
                    {
                        if (finfo.Name.StartsWith("dpReqStrLog", StringComparison.CurrentCultureIgnoreCase)
                            && finfo.Name.EndsWith(".log", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // A file is old when its last write plus seven days is before now; one
                            // written eight days ago qualifies, one written six days ago does not.
                            if (finfo.LastWriteTime.AddDays(7) < DateTime.Now)
                            {
                                try
                                {
                                    // Each delete is tried separately, so a locked file is logged
                                    // and skipped without stopping the rest of the cleanup.
                                    finfo.Delete();
                                }
                                catch (Exception ex)
                                {
                                    log.Info(ex);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the dp cleanup, deletes every top-level file older than seven days whatever its
        /// name; a missing directory is ignored.
        /// </summary>
        private void DeletePathLogs(string logPath)
        {
            if (Directory.Exists(logPath))
            {
                DirectoryInfo dir = new DirectoryInfo(logPath);
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo finfo in files)
                {
                    if (finfo.LastWriteTime.AddDays(7) < DateTime.Now)
                    {
                        try
                        {
                            finfo.Delete();
                        }
                        catch (Exception ex)
                        {
                            log.Info(ex);
                        }
                    }
                }
            }
        }

        #region "校对投资者列表"
        /// <summary>
        /// Sends a single synchronous RequestInvestorEvent to the login service and registers this
        /// form to receive the reply.
        /// </summary>
        private void RequestInvestorsBean()
        {
            // The guard is set only after a successful send, so early returns for missing IDs or
            // no session allow a later retry.
            if (m_RequestInvestorsBean)
            {
                return;
            }

            // 服务没起来，不调用
            if (string.IsNullOrEmpty(CallBackClass.Loginss_PortfolioID) || string.IsNullOrEmpty(CallBackClass.Loginss_StrategyID))
            {
                return;
            }

            ControlSSInstance.ControlSSBean bean = new LuaFrameWork.ControlSSInstance.ControlSSBean();
            bean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            bean.StrategyID = CallBackClass.Loginss_StrategyID;
            bean.VersionID = CallBackClass.Loginss_VersionID;
            // 需要使用此参数判断自己是否接收到了服务端请求出来的数据
            bean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            bean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            bean.InEventVersionID = CallBackClass.Loginss_VersionID;
            bean.InEventEventID = "RequestInvestorEvent";  //向服务端发送的Event名称
            bean.EventID = "RequestInvestorReplyEvent";    // 期待服务端返回的EventID
            bean.InEventCharDic["UserID"] = CallBackClass.OwnerID;
            IntPtr loginssSession = DTSTools.CheckLoginSSStatus();
            // A zero session means the login service is not connected to the server, and nothing
            // is registered or sent.
            if (loginssSession == IntPtr.Zero)
            {
                return;   // 只有在Loginss 连接服务端成功时，才能发送出去
            }
            bean.Session = loginssSession;
            int requestID = CallBackClass.GetRequestID(bean.InEventEventID);
            // Any earlier registration with the same request ID is removed first, because
            // Dictionary.Add throws on a duplicate key.
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo ssevent = new SSEventFieldInfo();
                ssevent.ReceiverFormList.Add(this);
                ssevent.EventID = bean.InEventEventID;
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }
                ssevent.FieldNameList.Add("ValidatedInvestor");   // /可能接收的列表，主要解决日志问题
                CallBackClass.EventFieldInfoDic.Add(requestID, ssevent);
            }
            // 发送连接Event到服务端
            ControlSSInstance.GetInstance().SendSynRequestMethod(bean.EventID, bean.StrategyID, bean.VersionID, "", bean.Session, requestID, bean);

            log.InfoFormat("send RequestInvestorEvent event dtsuserID:{0}", CallBackClass.OwnerID);
            m_RequestInvestorsBean = true;
        }

        /// <summary>
        /// Same request as RequestInvestorsBean, but without the once-only guard and sent as an
        /// asynchronous in-event, so it can be repeated.
        /// </summary>
        private void SendCheckInvestorsMessage()
        {
            // 服务没起来，不调用
            if (string.IsNullOrEmpty(CallBackClass.Loginss_PortfolioID) || string.IsNullOrEmpty(CallBackClass.Loginss_StrategyID))
            {
                return;
            }

            ControlSSInstance.ControlSSBean bean = new LuaFrameWork.ControlSSInstance.ControlSSBean();
            bean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            bean.StrategyID = CallBackClass.Loginss_StrategyID;
            bean.VersionID = CallBackClass.Loginss_VersionID;
            // 需要使用此参数判断自己是否接收到了服务端请求出来的数据
            bean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            bean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            bean.InEventVersionID = CallBackClass.Loginss_VersionID;
            bean.InEventEventID = "RequestInvestorEvent";  //向服务端发送的Event名称
            bean.EventID = "RequestInvestorReplyEvent";    // 期待服务端返回的EventID
            bean.InEventCharDic["UserID"] = CallBackClass.OwnerID;
            IntPtr loginssSession = DTSTools.CheckLoginSSStatus();
            if (loginssSession == IntPtr.Zero)
            {
                return;   // 只有在Loginss 连接服务端成功时，才能发送出去
            }
            bean.Session = loginssSession;
            int requestID = CallBackClass.GetRequestID(bean.InEventEventID);
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo ssevent = new SSEventFieldInfo();
                ssevent.ReceiverFormList.Add(this);
                ssevent.EventID = bean.InEventEventID;
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }
                ssevent.FieldNameList.Add("ValidatedInvestor");   // /可能接收的列表，主要解决日志问题
                CallBackClass.EventFieldInfoDic.Add(requestID, ssevent);
            }
            log.InfoFormat("send RequestInvestorEvent event dtsuserID:{0}", CallBackClass.OwnerID);
            // 发送连接Event到服务端
            ControlSSInstance.GetInstance().SendInEvent(bean);

            // Set only after the event is handed off; the early returns above leave it unchanged.
            m_IsSendStrategyInvestor = true;
        }

        /// <summary>
        /// Builds a CertificatedInvestors XML message from the checked investor keys and sends it
        /// to the Studio main window.
        /// </summary>
        private void SendStrategyStudioInvestors(string strInvestors)
        {
            string strAllLogin = "";
            // 发一次，只发已检查成功
            lock (CallBackClass.InvestorsLoginCheckedList)
            {
                // Keys are joined with a trailing separator, so investors A and B give "A;B;", and
                // blank keys are skipped.
                foreach (var entry in CallBackClass.InvestorsLoginCheckedList)
                {
                    if (!string.IsNullOrEmpty(entry.Key))
                    {
                        strAllLogin += entry.Key + ";";
                    }
                }

            }

            StringBuilder strb = new StringBuilder();
            // The declared XML encoding follows the system ANSI code page so the receiving process
            // decodes the text the same way; other code pages get no encoding attribute.
            if (Encoding.Default.CodePage == 936)
            {
                strb.Append(@"<?xml version=""1.0"" encoding=""GB2312""?>");
            }
            else if (Encoding.Default.CodePage == 932)
            {
                strb.Append(@"<?xml version=""1.0"" encoding=""Shift-JIS""?>");
            }
            else
            {
                strb.Append(@"<?xml version=""1.0""?>");
            }
            strb.Append(@"<DTSMessageData DataType=""CertificatedInvestors"">");
            strb.AppendFormat("<Investors>{0}</Investors>", strAllLogin);
            strb.AppendFormat("<CompanyCode>{0}</CompanyCode>", m_companyCode);
            // Reports 1 if either the Studio login or the light-trade login succeeded.
            strb.AppendFormat("<LoginStatus>{0}</LoginStatus>", (CallBackClass.StrategyStudioLoginStatus || CallBackClass.LightTradeLoginStatus) ? "1" : "0");
            strb.AppendFormat("<ReadDataBase>{0}</ReadDataBase>", (CallBackClass.StrategyStudioUpdateInvestors) ? "1" : "0");
            // 更新投资者数据库数据时发送远程消息 ，但只发送一次
            CallBackClass.StrategyStudioUpdateInvestors = false;
            strb.Append("</DTSMessageData>");
            log.InfoFormat("Send message to otherThreadHandle handle :{0} strSend :{1}", CallBackClass.StrategyStudioMainFormHandle, strb.ToString());
            MethodFormCppDll.SendMessageToOtherProcess(CallBackClass.StrategyStudioMainFormHandle, strb.ToString());
        }
        #endregion


        /// <summary>
        /// 返回封装最后用户输入后经过的毫秒数。
        /// </summary>
        /// <returns></returns>
        private static long GetLastInputTime()
        {
            // Win32 reads cbSize to check the structure version, so it must be set before the
            // call.
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            // On failure 0 is returned, which the idle loop treats as recent input, so the screen
            // is not locked on that pass.
            if (!GetLastInputInfo(ref vLastInputInfo))
                return 0;
            else
                return Environment.TickCount - (long)vLastInputInfo.dwTime;
        }

        /// <summary>
        /// 主界面初始化时启动的一个线程隐藏主界面。
        /// </summary>
        public void HideFormCallBack()
        {
            // Background loop, checking every three seconds, that locks the screen once the user
            // has been idle for HideFormMaxTime seconds; it never exits.
            log.InfoFormat("HideFormCallBack : {0}", CallBackClass.HideFormTime);
            while (true)
            {
                Thread.Sleep(3000);
                if (CallBackClass.ScreenIsUnLocked)
                {
                    // No lock countdown runs before login succeeds, or, when logging in as another
                    // investor, before that investor's account check passes.
                    if (!m_isLoginSuccess)
                    {
                        continue;
                    }
                    if (CallBackClass.IsLoginOtherInvestor)
                    {
                        // 用其它投资者登录，必需投资者账户验时通过后才进行锁屏倒时检测
                        if (!m_isCheckAccountSuccess)
                        {
                            continue;
                        }
                    }

                    // HideFormMaxTime is in seconds; with 300 the lock fires once idle time
                    // reaches 300000 ms.
                    if (CallBackClass.HideFormMaxTime * 1000 <= GetLastInputTime())
                    {
                        // 发送 无活动时间
                        // 调用锁屏方式
                        if (this.IsHandleCreated)
                        {
                            if (!this.IsDisposed)
                            {
                                // Locking touches windows, so it is posted to the UI thread;
                                // LockScrean clears ScreenIsUnLocked, which makes later passes
                                // skip until unlock.
                                this.BeginInvoke(new LockScreanHander(LockScrean));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 锁定屏幕方式
        /// </summary>
        internal void LockScrean()
        {
            // Modal message boxes are closed first so none stays over the locked screen.
            CommonClass.CloseModelMessageBox(this.Handle);
            CallBackClass.ScreenIsUnLocked = false;
            m_screanIsLocked = true;
            //当用户锁屏的时候，并发送锁屏事件给所有注册这个事件的系统
            //锁屏的事件的意思是说在发送锁屏的事件之后不处理事件
            LockScreenHelper.GetInstance().RegisterLockScreenEvent();
        }

        /// <summary>
        /// 解锁
        /// </summary>
        private void UnLockScrean()
        {
            CallBackClass.ScreenIsUnLocked = true;
            // Restores the countdown to its full length so the next idle period starts from the
            // maximum.
            CallBackClass.HideFormTime = CallBackClass.HideFormMaxTime;
            m_screanIsLocked = false;
        }

        /// <summary>
        /// 供系统钩子调用获取系统鼠标是否按下和键盘输入
        /// </summary>
        public void actHook_HookInvoked(object sender, HookEventArgs e)
        {
            // Only records activity while unlocked; with the screen locked, key input does not
            // count toward the idle timer.
            if (((e.wParam == 1) && (e.Message.message == 0x100)) && (CallBackClass.ScreenIsUnLocked))
            {
                m_mouseOrKeyBoardIsActive = true;
            }
        }

        /// <summary>
        /// While unlocked, marks activity; while locked, moves the unlock window to a click on one
        /// of this program's windows.
        /// </summary>
        public void main_MouseMoveHookEvent(object sender, MouseEventArgs e)
        {
            if (CallBackClass.ScreenIsUnLocked)
            {
                m_mouseOrKeyBoardIsActive = true;
                return;
            }
            // With minimized lock in effect the unlock window is not moved at all.
            if (!CallBackClass.IsMinimizedLock)
            {
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle) // 鼠标单击|鼠标右击|鼠标中击
                {
                    IntPtr dtsHandle = new IntPtr(((UserActivityHook)(sender)).Hwnd);
                    // A click counts only on this form, the common strategy dialog, a registered
                    // system main form, or a form owned by one of those.
                    bool found = false; // 注意把多个Form统一起来处理
                    if (dtsHandle == this.Handle)
                    {
                        found = true;
                    }
                    else if (m_commonStrategyDialog != null && (!m_commonStrategyDialog.IsDisposed) && dtsHandle == m_commonStrategyDialog.Handle)
                    {
                        found = true;
                    }
                    else
                    {
                        // 本程序的对话框很多个以上，如果是MDI方式，有可能不止 this.handle 和m_cmc.handle
                        Control ctl = Control.FromHandle(dtsHandle);
                        Form f = null;
                        if (ctl is Form)
                        {
                            f = ctl as Form;
                        }
                        foreach (SystemDataHanlder sdh in BaseForm.DicSystemDataHanlder.Values)
                        {
                            if (sdh.MainFormInstance == null)
                            {
                                continue;
                            }
                            // && binds tighter than ||, so the test is an exact handle match, or
                            // an owned form whose owner is that main form.
                            if (dtsHandle == sdh.MainFormInstance.Handle || f != null &&  f.Owner != null &&  f.Owner.Handle == sdh.MainFormInstance.Handle)
                            {
                                found = true;
                                break;
                            }
                        }

                        // 也有可能是Shown出来的对话框，由于Windows的体制，不使用modal方式显示的都有owner,关键是先判断是否是DTS主窗体，其次要拿到DTSMainform.handle

                    }

                    if (found)
                    {
                        // 移动后发送给解锁窗口
                        Point pt = new Point();
                        GetCursorPos(ref pt);
                        // 检查鼠标是否还在原位置 (避免应用程序发送了虚拟的鼠标移动消息)
                        IntPtr hwnd = WindowFromPoint(pt);
                        if (hwnd == dtsHandle)
                        {
                            CallBackClass.UpdateUnlockFormLocation();
                        }
                    }
                }
            }
        }
          
        /// <summary>
        /// 用于锁屏/解锁界面切换，由热键触发
        /// </summary>
        /// <param name="hotkeyID"></param>
        public void OnHotkey(int hotkeyID)
        {
            log.InfoFormat("lock ! HostkeyId:{0} , Handle:{1}", hotkeyID, this.Handle);
            if (m_hotkeyCode == hotkeyID)
            {
                if (CallBackClass.ScreenIsUnLocked)
                {
                    LockScrean();
                }
            }
        }

        /// <summary>
        /// Counts the owner's investors other than the one currently logged in, using a different
        /// query for each product edition.
        /// </summary>
        private int GetInvestorListCount()
        {
            DataAccess.Data.ClientTableAccess myClient = new DataAccess.Data.ClientTableAccess();
            string strSelect = "";
            if (CommonClass.CurrentVersion == QuaveTro.Standard2008Corporation || CommonClass.CurrentVersion == QuaveTro.Standard2008Member)
            {
                // The two Standard2008 editions read ClientTable directly by DefaultUserID and do
                // not filter on DeleteFlag.
                strSelect = string.Format("Select distinct ClientID,ClientName,InvestorID,Password,HedgeFlag,Currency,DeleteFlag from ClientTable where DefaultUserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID));
                // NOT IN against a single value, or a null InvestorID, keeps clients that have no
                // investor set while excluding the logged-in one.
                strSelect = string.Format("{0} and (InvestorID not in ('{1}') or InvestorID is null)", strSelect, EscapeSqlValue(CallBackClass.LoginInvestorID));
            }
            else
            {
                // Other editions reach clients through accounts and user mapping tables and treat
                // a null, zero or blank DeleteFlag as not deleted.
                strSelect = string.Format("Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag from ClientTable c  inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')", EscapeSqlValue(CallBackClass.OwnerID));
                strSelect = string.Format("{0} and (c.InvestorID not in ('{1}') or c.InvestorID is null)", strSelect, EscapeSqlValue(CallBackClass.LoginInvestorID));
            }

            DataTable dtClient = myClient.CommonQueryTableSyncDBData(CallBackClass.ClientSession, strSelect, "_ClientTable");
            return dtClient.Rows.Count;
        }
    }
}
