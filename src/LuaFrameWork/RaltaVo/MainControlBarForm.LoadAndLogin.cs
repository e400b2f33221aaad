/*
 * Runs the startup and login sequence of the hidden control bar form and records facts about the
 * session. The Load handler hides the form and shares its window handle. It starts background
 * threads and, unless the form runs as the SM control bar, connects or shows a login dialog
 * through Login, then runs CheckInvestorID for the version, agreement and account checks. A
 * polling thread waits for the connection flags on CallBackClass, then loads global variables and
 * event types before validating the user. State is shared mostly through static CallBackClass
 * fields, which LoadClientConfig fills from ClientConfig.xml and later steps read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Net.Sockets;
using System.Xml;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Threading;

using LuaFrameWork;
using LuaFrameWork.SMGui.Utils;
using DataAccess.Data;

using VELRITOR.Common;
using log4net;
using RaltaVo.Common;

namespace RaltaVo
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    public partial class MainControlBarForm : Form, StrategyMonitor.Server.IEventListener
    {
        /// <summary>
        /// Writes the logout time into the login history row of the current session, matched by
        /// user ID, client IP and session GUID. It does nothing without an SCS connection, and
        /// writes only when the current version is one of the two checked here; Login can switch
        /// the version to the second of them.
        /// </summary>
        private void UpdateLogoutTime()
        {
            if (CallBackClass.IsConnectSCS == false)
            {
                return;
            }

            //记录退出时间\
            if ((CommonClass.CurrentVersion == QuaveTro.ENinvesting) || (CommonClass.CurrentVersion == QuaveTro.QUALANOR))
            {
                DTSLoginHistoryTableAccess DTSLoginHistoryTable = new DTSLoginHistoryTableAccess();
                // The logout time is the text of the server-time box, not the local clock. Every
                // value goes through EscapeSqlLiteral because it is spliced into the statement as
                // a quoted literal.
                string sql = string.Format("update DTSLoginHistoryTable set LogoutTime='{0}' where UserID='{1}' and ClientIPAddress='{2}' and SessionGUID ='{3}'",
                                            EscapeSqlLiteral(textBoxServerTime.Text), EscapeSqlLiteral(CallBackClass.OwnerID),
                                            EscapeSqlLiteral(Convert.ToString(CallBackClass.LoginLocalIP)), EscapeSqlLiteral(Convert.ToString(CallBackClass.SessionGUID)));
                DTSLoginHistoryTable.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, sql, "2");
            }
            
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL or DataTable filter
        /// literal; for example O'Neil becomes O''Neil. A null value yields an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value == null) ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Shows a status text in the progress window and starts that window's thread on first use.
        /// Errors are only logged, so a failing progress window does not stop the caller's loading
        /// step.
        /// </summary>
        private void SetProgressText(string text)
        {
            try
            {
                if (m_TShowProgressBarThread == null)
                {
                    // The progress window gets its own STA thread, which WinForms needs for UI,
                    // and the thread is a background thread so it does not keep the process alive
                    // on exit.
                    m_TShowProgressBarThread = new Thread(ShowProgressBar);
                    m_TShowProgressBarThread.SetApartmentState(ApartmentState.STA);
                    m_TShowProgressBarThread.IsBackground = true;
                    m_TShowProgressBarThread.Start();
                }

                // Waits for the progress window's handle to exist, at most 12 tries of 80 ms,
                // about 960 ms. If it still has no handle, the text is dropped without error.
                for (int i = 0; !progressForm.IsHandleCreated && (i < 12); ++i)
                {
                    Thread.Sleep(80);
                }

                if (progressForm.IsHandleCreated && !this.IsDisposed)
                {
                    progressForm.SetProgressText(text);
                    // Brings the progress window to the top so the new text is visible while the
                    // control bar itself stays hidden.
                    this.BringFormTop(m_progressFormHandle);
                }
            }
            catch (Exception err)
            {
                log.Error(err);
            }
        }

        private void InitEvenLib()
        {
            // Hands the form's window handle and the middleware type to the single shared
            // ConnectLoginTools instance.
            ConnectLoginTools.GetInstance().InitEvenLib(Handle, m_middleWareType);
        }

        /// <summary>
        /// Configures log4net once per process. If m_log is already set the call returns at once,
        /// so repeated calls do not add a second appender.
        /// </summary>
        public static void InitializeLog()
        {
            if (m_log != null)
            {
                return;
            }

            log4net.Appender.RollingFileAppender rollingAppender = new log4net.Appender.RollingFileAppender();
            // Each entry carries the date, thread, level padded to five characters, logger name,
            // source line and message. The header and footer lines mark where each logging session
            // starts and ends in the file.
            log4net.Layout.PatternLayout pl = new log4net.Layout.PatternLayout(@"%d [%t] %-5p %c (%L) - %m%n");
            pl.Header = "\r\n" + "----------------------header--------------------------" + "\r\n";
            pl.Footer = "\r\n" + "----------------------footer--------------------------" + "\r\n";

            rollingAppender.Layout = pl;
            // Gives daily files such as VELRITOR.20240131.log in the Logs folder. Composite rolling
            // also starts a new file every 20 MB within the same day.
            rollingAppender.File = CallBackClass.GetDBDirectory() + @"\Logs\VELRITOR";
            rollingAppender.StaticLogFileName = false;
            rollingAppender.DatePattern = "'.'yyyyMMdd'.log'";
            rollingAppender.RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Composite;
            // A value of -1 keeps every rolled file, so log4net itself never deletes old logs.
            rollingAppender.MaxSizeRollBackups = -1;//最大备份数
            rollingAppender.MaximumFileSize = "20MB";
            rollingAppender.AppendToFile = true;    //true追加文件，false覆盖文件
            rollingAppender.Threshold = log4net.Core.Level.All;
            // log4net applies the appender's properties only when ActivateOptions runs, so it must
            // come after all the settings above.
            rollingAppender.ActivateOptions();

            // Attaches the appender to the root logger, so every logger in the process writes to
            // this file.
            log4net.Config.BasicConfigurator.Configure(rollingAppender);

            m_log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            m_log.Debug("Application started");
            StringBuilder logDetail = new StringBuilder();
            string strClientConfig = "";
            // The whole ClientConfig.xml is copied into the first info entry. If the file is
            // missing, the StreamReader throws and the exception leaves this method after the
            // appender is already configured.
            using (StreamReader sr = new StreamReader(Application.StartupPath + @"\" + "ClientConfig.xml"))
            {
                strClientConfig = sr.ReadToEnd();
            }
            logDetail.Append("ClientConfig:");
            logDetail.Append(strClientConfig);

            logDetail.AppendLine("Client BuildTime");
            logDetail.AppendLine(GetApplicationBuildTime());
            m_log.Info(logDetail.ToString());
        }

        private static string GetApplicationBuildTime()
        {
            String strDateTime;
            String LastWriteTime;

            DateTime startTime = DateTime.Now;
            strDateTime = startTime.ToString("yyyy/MM/dd HH:mm:ss");

            // The build time shown is the last-write time of VELRITOR.exe next to the executable, not
            // a value stored in the assembly.
            LastWriteTime = System.IO.File.GetLastWriteTime(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\VELRITOR.exe").ToString("yyyy/MM/dd HH:mm:ss");

            // The result reads the fixed version prefix, the assembly version, the executable's
            // last-write time in parentheses, then "Start at:" with the time of this call, which
            // InitializeLog uses as the start time.
            return string.Format("SMCOM Version {0}({1}),Start at:{2}", Assembly.GetExecutingAssembly().GetName().Version.ToString(), LastWriteTime, strDateTime);
        }

        /// <summary>
        /// Reads optional settings from ClientConfig.xml into static CallBackClass fields. Each
        /// element is applied only when it is present, so a missing element leaves the earlier
        /// value in place. Numeric values are applied only when int.TryParse succeeds.
        /// </summary>
        private void LoadClientConfig()
        {
            // targetValue is reused as the out parameter of every TryParse below; its value
            // matters only where a parse succeeded.
            int targetValue = 1;

            XmlDocument SOHSDoc = new XmlDocument();
            SOHSDoc.Load(Application.StartupPath + @"\" + "ClientConfig.xml");

            XmlNodeList ISUSELBNodes = SOHSDoc.SelectNodes("SOHS/ISUSELB");
            if (ISUSELBNodes.Count > 0)
            {
                if (int.TryParse(ISUSELBNodes[0].InnerText, out targetValue))
                {
                    CallBackClass.IsuserLB = targetValue;
                    // A load-balancing value of 1 also calls into the native DLL at once.
                    // LoadEventTypeFromDB later uses the values 1 and 2 to choose how the user is
                    // validated.
                    if (CallBackClass.IsuserLB == 1)
                    {
                        LuaFrameWork.SystemFile.MethodFormCppDll.clrCalpHostPort();
                    }
                }
            }

            XmlNodeList ISCHECKROUTENodes = SOHSDoc.SelectNodes("SOHS/ISCHECKROUTE");
            if (ISCHECKROUTENodes.Count > 0)
            {
                // Only the exact text "1" turns route checking on. Any other text, including "1"
                // with surrounding spaces, turns it off.
                if (ISCHECKROUTENodes[0].InnerText == "1")
                {
                    CallBackClass.IsCheckRoute = true;
                }
                else
                {
                    CallBackClass.IsCheckRoute = false;
                }
            }

            //LOCKSCREEN
            XmlNodeList LOCKSCREENNodes = SOHSDoc.SelectNodes("SOHS/LOCKSCREEN");
            if ((LOCKSCREENNodes != null) && (LOCKSCREENNodes.Count > 0))
            {
                int timemin = 1;//默认自动锁定时间1分钟。
                // The minute attribute must exist, or reading its Value throws. If the attribute
                // does not parse, TryParse leaves timemin at 0, and the next step raises it to 1.
                Int32.TryParse(LOCKSCREENNodes[0].Attributes["minute"].Value.ToString(),out timemin);
                //至少1分钟
                if (timemin < 1)
                {
                    timemin = 1;
                }
                // The lock time is stored in seconds, both as the running value and as its
                // maximum. For example, minute="5" gives 300, and minute="abc" gives 60.
                CallBackClass.HideFormTime = timemin * 60;
                CallBackClass.HideFormMaxTime = timemin * 60;
            }

            //受控终端的录入模式
            XmlNodeList ISMANAGERMODEList = SOHSDoc.SelectNodes("SOHS/ISMANAGERMODE");
            if (ISMANAGERMODEList.Count >0)
            {
                CallBackClass.ISMANAGERMODE = ISMANAGERMODEList[0].InnerText;
            }

            //订阅节点设置
            XmlNodeList subVerionXmlNodelist = SOHSDoc.SelectNodes("SOHS/SUBVERIONXMLNODE");
            if (subVerionXmlNodelist.Count > 0)
            {
                // Joins two attributes into a path, so NODENAME="A" and SUBNODENAME="B" give
                // "A/B". Both attributes must be present.
                CallBackClass.SubverionXMLNode = string.Format("{0}/{1}",subVerionXmlNodelist[0].Attributes["NODENAME"].Value.ToString(), subVerionXmlNodelist[0].Attributes["SUBNODENAME"].Value.ToString());
            }

            //是否为编辑模式
            XmlNodeList ISEDITMODE = SOHSDoc.SelectNodes("SOHS/ISEDITMODE");
            if (ISEDITMODE.Count > 0)
            {
                // Edit mode can only be switched on here; any value other than "1" leaves the
                // current setting unchanged.
                if (ISEDITMODE[0].InnerXml == "1")
                {
                    CallBackClass.ISEDITMODE = 1;
                }
            }

            //用户界面的布局文件扫描时间
            XmlNodeList CONTROLSSINTERVAL = SOHSDoc.SelectNodes("SOHS/CONTROLSS_INTERVAL");
            if (CONTROLSSINTERVAL.Count > 0)
            {
                // The numeric settings read InnerXml, which equals the text for plain content. So
                // "30" becomes 30, while "abc" leaves the current value.
                if (int.TryParse(CONTROLSSINTERVAL[0].InnerXml, out targetValue))
                {
                    CallBackClass.CONTROLSS_INTERVAL = targetValue;
                }
            }

            //重登服务器失败时，间隔时间
            XmlNodeList RECONNECTINTERVAL = SOHSDoc.SelectNodes("SOHS/RECONNECT_INTERVAL");
            if (RECONNECTINTERVAL.Count > 0)
            {
                if (int.TryParse(RECONNECTINTERVAL[0].InnerXml, out targetValue))
                {
                    CallBackClass.RECONNECT_INTERVAL = targetValue;
                }
            }

            //控制SS分针执行时间
            XmlNodeList CONTROLSSINTERVALSS = SOHSDoc.SelectNodes("SOHS/CONTROL_SS_INTERVAL");
            if (CONTROLSSINTERVALSS.Count > 0)
            {
                if (int.TryParse(CONTROLSSINTERVALSS[0].InnerXml, out targetValue))
                {
                    CallBackClass.CONTROL_SS_INTERVAL = targetValue;
                }
            }

            //控制SS最大全局变量数
            XmlNodeList CONTROLSSINTERVALSSMAXCOUNT = SOHSDoc.SelectNodes("SOHS/CONTROL_SS_MAX_COUNT");
            if (CONTROLSSINTERVALSSMAXCOUNT.Count > 0)
            {
                if (int.TryParse(CONTROLSSINTERVALSSMAXCOUNT[0].InnerXml, out targetValue))
                {
                    CallBackClass.CONTROL_SS_MAX_COUNT = targetValue;
                }
            }

            //是否使用动态授权码
            XmlNodeList XMLISUSEDYNAMICCODE = SOHSDoc.SelectNodes("SOHS/AUTHCONFIG/ISUSEDYNAMICCODE");
            if (XMLISUSEDYNAMICCODE.Count > 0)
            {
                // The value is stored as the raw inner text, without parsing.
                CallBackClass.IsUseDynamicCode = XMLISUSEDYNAMICCODE[0].InnerXml;
            }

            //是否需要接口日志
            XmlNode IsNeedLogs = SOHSDoc.SelectSingleNode("SOHS/NeedLogs");
            if (null != IsNeedLogs)
            {
                // Any text other than "1" turns off the step timings recorded by WriteLog.
                CallBackClass.IsNeedLogs = IsNeedLogs.InnerText == "1" ? true : false;
            }

            //sm初始界面
            XmlNode nodeSMInitScreen = SOHSDoc.SelectSingleNode("SOHS/SMINITSCREENINDEX");
            // The index of the first SM screen is applied only when the text is an integer.
            if (null != nodeSMInitScreen)
            {
                if (int.TryParse(nodeSMInitScreen.InnerText, out targetValue))
                {
                    CallBackClass.SMInitScreenIndex = targetValue;
                }
            }
        }

        /// <summary>
        /// Polls every 30 ms until the event-type load has been queued. It queues
        /// LoadEventTypeFromDB only once the general, SCS and SSL connections all report up. The
        /// loop also ends without loading when the login type is "1" and NeedLogin is anything but
        /// "0".
        /// </summary>
        private void SubThreadLoadEventTypeFromDB()
        {
            while ((isLoadEventTypeCussess == false) && (!((m_loginType == "1") && (CallBackClass.NeedLogin != "0"))))
            {
                if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL && (isLoadEventTypeCussess == false))
                {
                    ThreadPool.QueueUserWorkItem(LoadEventTypeFromDB);
                    // The flag is set right after queueing so that the loop ends and the work item
                    // is queued only once, even though it runs on a pool thread.
                    isLoadEventTypeCussess = true;
                }

                Thread.Sleep(30);
            }
        }

        private void LoadEventTypeFromDB(object obj)
        {
            // Loads only when no login dialog is required (NeedLogin is not "1") or in execution
            // mode "1"; otherwise only the closing timing entry is written.
            if ((CallBackClass.NeedLogin != "1" ) || (m_executionMode == "1"))
            {
                isLoadEventTypeCussess = true;
                WriteLog("LoadEventTypeFromDB开始");
                SetProgressText("正在加载系统数据...");
                SetNewTextBox("正在加载数据库中的Event信息...");
                log.Info("正在加载数据库中的Event信息...");
                // Global variables are loaded and applied before the native event-type load. The
                // native call's result code is logged, and loading continues whatever that code
                // is.
                GlobalVariableHelper.GetGlobalVariableData();
                InitialByGlobalVarMethod();
                int result = LuaFrameWork.SystemFile.MethodFormCppDll.loadEventTypeFromDB(CallBackClass.ClientSession);
                log.InfoFormat("MethodFormCppDll.loadEventTypeFromDB : {0}", result);
                CallBackClass.IsLoadEventTypeFromDB = true;
                WriteLog("LoadEventTypeFromDB结束");
                SetProgressText("正在验证用户信息...");
                SetNewTextBox("正在验证用户信息...");
                log.Info("正在验证用户信息...");
                // Validation then depends on the load-balancing mode. Mode 1 clears the LoginSS
                // session and sends a login message, mode 2 validates directly without the
                // balancer, and any other value skips validation here.
                CallBackClass.CheckUserIsExist = "1";

                if (CallBackClass.IsuserLB == 1)
                {
                    CallBackClass.LoginSS_Session = IntPtr.Zero;
                    log.Info("登录LoginSS服务器...");
                    SendLoginMessage();
                }
                else if (CallBackClass.IsuserLB == 2)
                {
                    string strIPPort = "";
                    ValidateUser_NotUseLB(ref strIPPort);
                }
            }
            WriteLog("登录完成");
        }

        /// <summary>
        /// Records when a named loading step happened, keyed by name, so a repeated name keeps only
        /// its latest time. Nothing is recorded when logs are off.
        /// </summary>
        private void WriteLog(string eventName)
        {
            if (CallBackClass.IsNeedLogs == false)
            {
                return;
            }

            // The dictionary is locked because steps are recorded both from the UI thread and from
            // pool threads such as the one running LoadEventTypeFromDB.
            lock (m_loadProcess)
            {
                m_loadProcess[eventName] = DateTime.Now;
            }
        }

        /// <summary>
        /// Writes every recorded step to the log. The total duration is logged only when steps
        /// named "begin" and "end" both exist; for example, begin at 10:00:00 and end at 10:00:12
        /// logs 12 seconds.
        /// </summary>
        private	void WriteLog()
        {
            if (CallBackClass.IsNeedLogs == false)
            {
                return;
            }

            lock (m_loadProcess)
            {
                foreach(KeyValuePair<string, DateTime> item in m_loadProcess)
                {
                    log.InfoFormat("发生事件:{0} 时间 :{1}", item.Key, item.Value.ToString());
                }

                if (m_loadProcess.ContainsKey("end") && m_loadProcess.ContainsKey("begin"))
                {
                    log.InfoFormat("总共耗时:{0} 秒", (m_loadProcess["end"] - m_loadProcess["begin"]).TotalSeconds);                    
                }
            }
        }

        /// <summary>
        /// Restarts every strategy placed on an SM form in the saved layout. For each form it reads
        /// the portfolio and strategy IDs from Tab/PID and Tab/SID and finds the matching row to
        /// get its version. It then stops and starts the strategy with that version. A form without
        /// a matching row is skipped, while a form lacking PID or SID makes SelectSingleNode return
        /// null, and reading InnerText then throws.
        /// </summary>
        private void ControlSSLayoutSM()
        {
            if (string.IsNullOrEmpty(m_StrLayout))
            {
                return;
            }

            XmlDocument XMLDoc_PublicLayout = new XmlDocument();
            XMLDoc_PublicLayout.LoadXml(m_StrLayout);
            XmlNodeList XMLPublicLayoutNodes = XMLDoc_PublicLayout.SelectNodes(@"Layout/Form[@name='SM']");

            string strPortfolioID;
            string strStrategyID;
            string svnVersion;
           
            foreach (XmlNode XMLPublicNode in XMLPublicLayoutNodes)
            {
                strPortfolioID = XMLPublicNode.SelectSingleNode("Tab/PID").InnerText;
                strStrategyID = XMLPublicNode.SelectSingleNode("Tab/SID").InnerText;
                svnVersion = "";

                //根据策略获取VersionID
                LoadPortfolioStrategyTable();
                // LoadPortfolioStrategyTable is called on every pass, before each lookup. Both IDs
                // are quote-doubled because they sit inside the filter's quoted literals.
                DataRow[] rows = m_UserPortfolioStrategyTable.Select(string.Format("PortfolioID='{0}' AND StrategyID='{1}'", EscapeSqlLiteral(strPortfolioID), EscapeSqlLiteral(strStrategyID)));
                if (rows.Length > 0)
                {
                    // Only the first matching row is used, and its version is trimmed.
                    svnVersion = rows[0]["SVNVersion"].ToString().Trim();
                    //先停止
                    StrategyControl(0, strPortfolioID, strStrategyID, svnVersion);
                    // The 100 ms pause separates the stop command from the start command for the
                    // same strategy.
                    Thread.Sleep(100);
                    //再启动
                    StrategyControl(1, strPortfolioID, strStrategyID, svnVersion);
                }

            }
        }


        /// <summary>
        /// Fills the layout combo box with the current user's saved layouts, showing LayoutName and
        /// using LayoutID as the value. If the query returns null, the combo keeps its previous
        /// data.
        /// </summary>
        private void BindingLayout()
        {
            DTSUserLayoutTableAccess UserLayoutTable = new DTSUserLayoutTableAccess();


            DataTable LayoutTable = UserLayoutTable.CommonQueryGetLayoutStyleData(CallBackClass.ClientSession, string.Format("Select UserID,LayoutID,LayoutName from DTSUserLayoutStyleTable where UserID = '{0}'", EscapeSqlLiteral(CallBackClass.OwnerID.Trim())));
            if (LayoutTable != null)
            {
                comboBoxLayout.DataSource = LayoutTable;
                comboBoxLayout.DisplayMember = "LayoutName";
                comboBoxLayout.ValueMember = "LayoutID";
            }

        }

        public void OnEventMessage(StrategyMonitor.Server.IEventMessage msg)
        {
        }

        /// <summary>
        /// Routes server messages by event ID. Request replies go to user validation, kick-outs go
        /// to UserKickOut, and investor replies update the checked investors; other IDs are
        /// ignored.
        /// </summary>
        public void OnSSEventMessage(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            if (ssMsgContainer.EventID == "RequestReplyEvent")
            {
                ValidateUser(ssMsgContainer);
            }
            else if (ssMsgContainer.EventID == "UserKickOut")
            {
                log.Info("UserKickOut");
                UserKickOut(ssMsgContainer);
            }
            else if (ssMsgContainer.EventID == "RequestInvestorReplyEvent")
            {
                // The ValidatedInvestor field must be present. An empty or whitespace-only list
                // leaves the stored investors unchanged and sends nothing to the strategy studio.
                string strValidatedInvestors = ssMsgContainer.FieldInfoDic["ValidatedInvestor"].FieldValue.ToString().Trim();
                if (!string.IsNullOrEmpty(strValidatedInvestors))
                {
                    m_CheckedInvestorIDs = strValidatedInvestors;
                    this.SendStrategyStudioInvestors(strValidatedInvestors);
                }
            }
        }

        /// <summary>
        /// Runs the startup sequence. The form is hidden at once and its handle is shared with the
        /// IPC handler and CallBackClass. In SM control bar mode it only opens SM and returns,
        /// skipping connection, login and the background threads below. Otherwise it decides
        /// whether a login dialog is needed, logs in or connects, and starts the heartbeat,
        /// reconnect and server-time threads. Finally it opens each dialog whose start parameter is
        /// non-empty.
        /// </summary>
        private void MainControlBarForm_Load(object sender, EventArgs e)
        {
            // The message filter call is made only on OS major versions above 5.
            if (Environment.OSVersion.Version.Major > 5)
            {
                ChangeWindowMessageFilter(74, 1);
            }

            // Placed from the saved layout before it is minimized: a minimized form's bounds are
            // its restore bounds (Mono keeps them only while the form is in its normal state).
            GetFormLayout();
            SetControlBarLocation();

            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            this.Visible = false;

            SendMsg2UpgradeForm(CallBackClass.StrategyStudioMainFormHandle);

            LuaFrameWork.SMGui.Utils.IPCMsgHandler.GetInstance().SetControlBarForm(Handle, m_dtsSystemID, m_companyCode);

            CallBackClass.MainControlFormHanlde = Handle;
            CallBackClass.MainControlWindowsFormHandle = Handle;
            WriteVELRITOREnvironmentHandle();

            //启动线程检测父进程是否退出
            if (m_subThreadCheckParentProcess == null)
            {
                // The null check keeps this thread to a single instance.
                m_subThreadCheckParentProcess = new Thread(CheckParentProcess);
                m_subThreadCheckParentProcess.IsBackground = true;
                m_subThreadCheckParentProcess.Start();
            }


            //KV系统对接			
            if (CallBackClass.HostName != "")
            {
                ThreadPool.QueueUserWorkItem(InitKVChannel);
            }
            ThreadPool.QueueUserWorkItem(CheckDZHProcess);

            // The idle-lock thread and the Ctrl+L hotkey exist only when a company code is set and
            // the form is not in execution mode "1".
            if (!string.IsNullOrEmpty(CallBackClass.CompalyCode) && (m_executionMode != "1"))
            {
                subThreadCheckHideFormTime = new Thread(HideFormCallBack);
                subThreadCheckHideFormTime.IsBackground = true;
                subThreadCheckHideFormTime.Start();

                // 锁屏快捷新
                LuaFrameWork.SystemFile.HotkeyHelper hotkeyHelper = new LuaFrameWork.SystemFile.HotkeyHelper(this.Handle);
                // The returned hotkey code is kept in m_hotkeyCode, and presses are delivered to
                // OnHotkey.
                m_hotkeyCode = hotkeyHelper.RegisterHotkey(Keys.L, LuaFrameWork.SystemFile.HotkeyHelper.KeyFlags.MOD_CONTROL);
                hotkeyHelper.OnHotkey += new LuaFrameWork.SystemFile.HotkeyHelper.HotkeyEventHandler(OnHotkey);
            }

            //单进程的打开策略
            if (CallBackClass.ClientMode == ClientMode.ClientMode_SM_ControlBar)
            {
                // In this mode the form opens SM only when a parameter is given, and always
                // returns here.
                if (m_smparameter != "")
                {
                    SubThreadOpenSM(m_smparameter);
                }
                return;
            }
            WriteLog("MainControlBarForm_Load加载窗体");
            menuStrip1.Enabled = false;
            textBoxServerTime.Tag = DateTime.Now;

            ThreadUpdateDBData();

            if (!CallBackClass.DTSUserIDEmpty)
            {
                Thread threadSubmit = new Thread(SubThreadStartClientSubmitTools);
                threadSubmit.IsBackground = true;
                threadSubmit.Start();
            }

            // Connection and login run only when CallBackClass is not yet initialized.
            if (!CallBackClass.IsInitialize())
            {
                initUpdateMessageThread();          // 启动[保证守护线程]

                InitEvenLib();

                //开启登录界面
                if (m_InvestorForm == "1")
                {
                    // NeedLogin is decided in two steps. An investor form sets it to "0", but an
                    // investor form with an empty DTS user ID sets it back to "1" so the login
                    // dialog is shown. Without an investor form, the earlier value stays.
                    CallBackClass.NeedLogin = "0";
                }

                if (m_DTSUserIDIsEmpty && (m_InvestorForm == "1"))
                {
                    CallBackClass.NeedLogin = "1";
                }

                if ((CallBackClass.NeedLogin == "1") && (m_executionMode != "1"))
                {
                    this.m_isStrategyStudioLogging = true;
                    // Login is asked to close the form on failure and not to send a KV reply.
                    // CheckInvestorID runs only if login succeeded.
                    m_isLoginSuccess = Login(false, true);
                    if (m_isLoginSuccess)
                    {
                        CheckInvestorID();
                        // The dialog connected while the bar was hidden in its Load: the bar takes
                        // the connection and link states once it is shown.
                        BeginInvoke(new VoidHandler(SetConnectionStates));
                    }
                    this.WindowState = FormWindowState.Minimized;
                    this.ShowInTaskbar = false;
                    this.Visible = false;
                    CallBackClass.StrategyStudioLoginStatus = true;
                    SentMessage2BRIVIFENMainForm(this, "Login_success," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);
                    this.m_isStrategyStudioLogging = false;
                }

                // Connects only when no client session exists and no connection has been started.
                // The strategy studio logging flag is set first when m_isShowAgreement or
                // m_loginAccountsType is "1" outside execution mode. Of the two progress texts,
                // the second replaces the first.
                if ((CallBackClass.ClientSession == IntPtr.Zero) && !m_ConnectFlag)
                {
                    if (m_executionMode != "1")
                    {
                        if (m_isShowAgreement == "1" || m_loginAccountsType == "1")
                        {
                            this.m_isStrategyStudioLogging = true;
                        }
                    }
                    SetProgressText("正在初始化系统...");
                    SetProgressText("正在连接服务器...");
                    Connect();
                }
            }

            // 历史研究员信息请求启动线程
            Thread threadGetInvestorsBean = new Thread(RequestInvestorsBean);
            threadGetInvestorsBean.IsBackground = true;
            threadGetInvestorsBean.Start();

            // 心跳
            m_sutTheadSendActiveMsg = new Thread(SendActiveMsg);
            m_sutTheadSendActiveMsg.IsBackground = true;
            m_sutTheadSendActiveMsg.Start();

            // 开线程用于SCS
            if (m_subThreadReConnectSCS == null)
            {
                // Started once, guarded by the null check, unlike the server-time thread below,
                // which is created on every Load.
                m_subThreadReConnectSCS = new Thread(GetReConnectSCS);
                m_subThreadReConnectSCS.IsBackground = true;
                m_subThreadReConnectSCS.Start();
            }

            threadServerTime = new Thread(UpdateServetTime);
            threadServerTime.IsBackground = true;
            threadServerTime.Start();

            if (CallBackClass.ClientMode == ClientMode.ClientMode_StrategyStudio)
            {
                SentMessage2BRIVIFENMainForm(this, "Open", m_StrategyGUID, m_strategyVersion);
            }

            ThreadPool.QueueUserWorkItem(DeleteLogs);

            //OPEN SM
            if (m_smparameter != "")
            {
                // Each non-empty start parameter opens its window or dialog, in the fixed order
                // below, and several can be given together.
                OpenSMWithParameters(m_smparameter);
            }
            if (m_luaparameter != "")
            {
                OpenLuaWithParameters(m_luaparameter);
            }
            if (m_tmparameter != "")
            {
                OpenTMWithParameters(m_tmparameter);
            }
            if (m_dmparameter != "")
            {
                OpenDMWithParameters(m_dmparameter);
            }
            if (m_upgradePSVparameter != "")
            {

                OpenUpgradePSVDialog(m_upgradePSVparameter);
            }
            if (m_autopublishParameter != "")
            {
                OpenAutoPublishDialog(m_autopublishParameter);
            }

            if (m_assignStrategyParameter != "")
            {
                OpenAssignStrategyDialog(m_assignStrategyParameter);
            }

            if (m_setCalendarParameter != "")
            {
                OpenCalendarManagerDialog(m_setCalendarParameter);
            }

            if (m_setGlobalVariableParameter != "")
            {
                OpenGlobalManagerDialog(m_setGlobalVariableParameter);
            }

            if (m_setFeatureListParameter != "")
            {
                OpenFeatureListManagerDialog(m_setFeatureListParameter);
            }

            if (m_setSMOCXLicenceParameter != "")
            {
                OpenSMOCXLicenceManagerDialog(m_setSMOCXLicenceParameter);
            }
            if (m_setDestinationParameter != "")
            {
                OpenDestinationManagerDialog(m_setDestinationParameter);
            }
            if (m_setWorkStationParameter != "")
            {
                OpenWorkStationManagerDialog(m_setWorkStationParameter);
            }
            if (m_setClientLogParameter != "")
            {
                OpenClientLogManagerDialog(m_setClientLogParameter);
            }
            if (m_setUserSettingParameter != "")
            {
                OpenUserSettingDialog(m_setUserSettingParameter);
            }
           
            WriteLog("MainControlBarForm_Load加载结束");
            // The handle is logged only while it exists, because reading Handle on a form without
            // one would create it.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                log.InfoFormat("VELRITOR MainFormHandle :{0}", this.Handle);
            }

            // The other main form is told about the opening only when its handle is known.
            if (CallBackClass.BRIVIFENMainFormHandle != IntPtr.Zero)
            {
                SentMessage2BRIVIFENMainForm(CallBackClass.BRIVIFENMainFormHandle, this, "open", "", "");
            }

        }


        #region Login
        /// <summary>
        /// Description: Display login dialog and process login result
        /// 登录账户，主要用于重新登录账户
        /// </summary>
        /// <returns> bool </returns>
        private bool Login(bool isNeedSendLoginResult, bool isNeedCloseCurrentProcess)
        {
            // The login type chooses the dialog: "1" shows the client dialog, and any other value
            // shows the web dialog at m_loginURL. On a result other than OK, both report failure,
            // set m_isLoginSuccess to false and then either send a "0" KV login reply
            // (isNeedSendLoginResult) or close the form (isNeedCloseCurrentProcess). A history row
            // is inserted only on OK.
            if (m_loginType == "1")
            {
                if (m_companyCode.ToUpper().Contains("QUALANOR"))
                {
                    // Switching CurrentVersion here also makes UpdateLogoutTime write the logout
                    // time for this session.
                    CommonClass.CurrentVersion = QuaveTro.QUALANOR;
                }
                RaltaVo.Dialogs.LoginDialog_Client frm_Login = new RaltaVo.Dialogs.LoginDialog_Client();
                frm_Login.ParentHandle = this.Handle;
                frm_Login.textBoxUserID.Text = CallBackClass.OwnerID;
                frm_Login.ControlBarForm = this;

                log.InfoFormat("LoginUserID:{0}", CallBackClass.OwnerID);
                if (!string.IsNullOrEmpty(CallBackClass.OwnerID))
                {
                    // A known owner ID is shown in the dialog and cannot be edited.
                    frm_Login.textBoxUserID.Enabled = false;
                }

                SentMessage2BRIVIFENMainForm(this, "Open", m_StrategyGUID, m_strategyVersion);
                if (frm_Login.ShowDialog(this) != DialogResult.OK)
                {
                    SentMessage2BRIVIFENMainForm(this, "Login_faild," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);
                       m_isLoginSuccess = false;
                       
                       // The KV reply takes precedence: when it is chosen, the form is not closed
                       // even if isNeedCloseCurrentProcess is true.
                       if (isNeedSendLoginResult)
                    {
                        if (m_DTSSysKVMsgHandler != null)
                        {
                            m_DTSSysKVMsgHandler.SendLoginReply("0");
                        }
                        return false;
                    }
                    else if (isNeedCloseCurrentProcess)
                    {
                        this.Close();
                    }

                    return false;
                }

                this.InsertLoginHistory();
            }
            else
            {
                RaltaVo.Dialogs.LoginDialog_Web frm_Login = new RaltaVo.Dialogs.LoginDialog_Web(m_loginURL);
                frm_Login.ControlBarForm = this;
                frm_Login.IsBRIVIFENCheckAccount = isNeedSendLoginResult;
                SentMessage2BRIVIFENMainForm(this, "Open", m_StrategyGUID, m_strategyVersion);
                if (frm_Login.ShowDialog(this) != DialogResult.OK)
                {
                    SentMessage2BRIVIFENMainForm(this, "Login_faild," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);
                    m_isLoginSuccess = false;
                    
                    if (isNeedSendLoginResult)
                    {
                        if (m_DTSSysKVMsgHandler != null)
                        {
                            m_DTSSysKVMsgHandler.SendLoginReply("0");
                        }

                        return false;
                    }
                    else if (isNeedCloseCurrentProcess)
                    {
                        this.Close();
                    }

                    return false;
                }

                this.InsertLoginHistory();
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Runs the post-login checks. m_checkflag is set only after the version and agreement
        /// checks pass, so a failure there closes the form, and a later call would run those checks
        /// again. It then decides whether an investor account must be checked and runs the account
        /// check chosen by company code. Finally it shows the last login info, requests investors
        /// and marks the user state as logged in.
        /// </summary>
        internal void CheckInvestorID()
        {
            if (m_checkflag || (m_executionMode == "1"))
            {
                return;
            }

            ProgressBarClose();

            if (!CheckStrategyStudioVersion())
            {
                m_isLoginSuccess = false;
                this.Close();
                return;
            }

            if (!ShowAgreement())
            {
                m_isLoginSuccess = false;
                this.Close();
                return;
            }

            // An investor login is needed for account type "1" when NeedLogin is "2", or when
            // NeedLogin is "0" and no investor check has happened yet. Otherwise the earlier
            // IsLoginOtherInvestor value stands.
            if ((CallBackClass.NeedLogin == "0") && (m_loginAccountsType == "1"))
            {
                if (!CallBackClass.HasCheckLoginInvestor)
                {
                    CallBackClass.IsLoginOtherInvestor = true;
                }
            }
            else if ((CallBackClass.NeedLogin == "2") && (m_loginAccountsType == "1"))
            {
                CallBackClass.IsLoginOtherInvestor = true;
            }

            // The flag is set before the account check, so a failed account check closes the form
            // and later calls skip all checks.
            m_checkflag = true;
            SentMessage2BRIVIFENMainForm(this, "Open", m_StrategyGUID, m_strategyVersion);

            if (CallBackClass.IsLoginOtherInvestor)
            {
                CallBackClass.IsFirstLoginInvestors = true;

                // The account check used depends on the company code. SYLEREL and QUALANOR each
                // have their own check, and all other codes use the generic check.
                string upperCompanyCode = m_companyCode.ToUpper();
                if (upperCompanyCode.Contains("SYLEREL"))
                {
                    m_isCheckAccountSuccess = ChckSXAccount();
                }
                else if (upperCompanyCode.Contains("QUALANOR"))
                {
                    m_isCheckAccountSuccess = ChckPAAccount();
                }
                else
                {
                    m_isCheckAccountSuccess = ChckAccount_New();
                }

                // A failed account check reports failure to the other main form and closes the
                // control bar.
                if (!m_isCheckAccountSuccess)
                {
                    SentMessage2BRIVIFENMainForm(this, "Login_faild," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);
                    m_isLoginSuccess = false;
                    this.Close();
                    return;
                }
            }
            else
            {
                m_isCheckAccountSuccess = true;
            }

            // With load-balancing mode 1, the last login info is requested through one thread,
            // created only once. Otherwise, or if that thread already exists, a highest-priority
            // thread shows the info directly with a null argument.
            if ((CallBackClass.IsuserLB == 1) && (getLoginInfoThread == null))
            {
                getLoginInfoThread = new Thread(SendInEventGetLastLoginInfo);
                getLoginInfoThread.IsBackground = true;
                getLoginInfoThread.Start();
            }
            else
            {
                Thread threadShowLastLoginInfo = new Thread(new ParameterizedThreadStart(ShowLastLoginInfo));
                threadShowLastLoginInfo.IsBackground = true;
                threadShowLastLoginInfo.Priority = ThreadPriority.Highest;
                threadShowLastLoginInfo.Start(null);
            }

            // Investors are requested and checked only if they were not already sent to the
            // strategy studio.
            if (!m_IsSendStrategyInvestor)
            {
                if (!m_RequestInvestorsBean)
                {
                    RequestInvestorsBean();
                }
                SendCheckInvestorsMessage();
            }

            SetUserStateTable();
            // m_isLoginSuccess becomes true only at the very end, after the user state is written.
            m_isLoginSuccess = true;
        }

        /// <summary>
        /// Marks the current user as logged in with a valid password and resets the failure count
        /// to 0.
        /// </summary>
        private void SetUserStateTable()
        {
            UserStateTableAccess userStateTable = new UserStateTableAccess();
            string sql = string.Format("update UserStateTable  set PasswordState=1 , LoginState=1, FaildCount =0 where UserID ='{0}'", EscapeSqlLiteral(CallBackClass.OwnerID));
            userStateTable.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, sql, "2");
        }

        /// <summary>
        /// Returns whether login may continue after the agreement step. For the other company codes
        /// it makes sure the agreement file exists, then shows it; Cancel marks the login as
        /// cancelled and reports failure.
        /// </summary>
        internal bool ShowAgreement()
        {

            // A value of "0" turns the agreement off. SYLEREL companies also skip it and always
            // return true.
            if (m_isShowAgreement == "0")
            {
                return true;
            }

            if (!m_companyCode.ToUpper().Contains("SYLEREL"))
            {
                // The file is placed under the startup folder, in a folder named after the company
                // code followed by "_DownLoadData".
                string agreementFileName = Application.StartupPath + @"\" + CallBackClass.CompalyCode + "_DownLoadData\\" + "Agreement.mht";

                // When a new copy is needed, a non-empty download replaces the file, and an empty
                // or missing download writes the built-in agreement instead. When no download is
                // needed, the built-in copy is written only if no file exists yet.
                bool success = IsNeedDownLoadFile("Agreement.mht", "Agreement.mht");
                if (success)
                {
                    byte[] result = null;
                    result = GetFileContentFromWebService("Agreement.mht");
                    if ((result != null) && (result.Length > 0))
                    {
                        if (System.IO.File.Exists(agreementFileName))
                        {
                            System.IO.File.Delete(agreementFileName);
                        }

                        using (System.IO.FileStream fs = new System.IO.FileStream(agreementFileName, System.IO.FileMode.Create))
                        {
                            fs.Write(result, 0, result.Length);
                            fs.Flush();
                        }
                    }
                    else
                    {
                        using (System.IO.FileStream fs = new System.IO.FileStream(agreementFileName, System.IO.FileMode.Create))
                        {
                            fs.Write(global::VELRITOR.Properties.Resources.DTS_Agreement, 0, global::VELRITOR.Properties.Resources.DTS_Agreement.Length);
                            fs.Flush();
                        }
                    }
                }
                else if (!System.IO.File.Exists(agreementFileName))
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(agreementFileName, System.IO.FileMode.Create))
                    {
                        fs.Write(global::VELRITOR.Properties.Resources.DTS_Agreement, 0, global::VELRITOR.Properties.Resources.DTS_Agreement.Length);
                        fs.Flush();
                    }
                }

                RaltaVo.Dialogs.AgreementDialog frm = new RaltaVo.Dialogs.AgreementDialog();
                frm.AgreementType = m_companyCode;

                // Only Cancel counts as refusal; any other dialog result lets login continue.
                if (DialogResult.Cancel == frm.ShowDialog())
                {
                    isLoginCanceled = true;
                    SentMessage2BRIVIFENMainForm(this, "Login_faild," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);
                    m_isLoginSuccess = false;
                    return false;
                }
            }

            return true;
        }

    }
}
