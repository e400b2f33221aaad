/*
 * Monitors one back-test session, chosen by a guid, in a Windows Forms window. The session's state
 * lives in the TMSystemDataHandler registered for that guid, and CallBackClass delivers connection
 * events and the T02, T04, T06 and T10 replies to the form. A background thread started by the
 * constructor connects to SCS when needed and waits for the connection. It then starts two timers:
 * one re-queries SS while its status is 2, the other polls test status through MessageTools.
 * Replies arrive on other threads through OnEventMessage and are marshalled to the UI thread with
 * BeginInvoke, where UpdateMessage hands them to handlers. Those handlers update the status label,
 * progress bar and log list, write the downloaded order, execution and position files, and open
 * the report once all three have arrived.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

using log4net;


using StrategyMonitor.Server;
using TestMonitor.Server;
using TestMonitor.Server.Message;
using LuaFrameWork;
using LuaFrameWork.TMControl;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SSMessage;
using LuaFrameWork.SMGui;
using TestMonitor.Utils;

namespace TestMonitor.TMGui
{
    /// <summary>
    /// Implements IEventListener so CallBackClass can pass it events; OnEventMessage does the work
    /// and OnSSEventMessage has an empty body.
    /// </summary>
    public class TestMonitorFrm : Form, IEventListener
    {
        /// <summary>
        /// Logger named after this class; every writeLog* call and most status changes also go
        /// here.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Win32 ShellExecute from shell32, used to open the report path with its associated
        /// program; dealTestDataFileRsp treats a result below 32 as a failure to open.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);

        /// <summary>
        /// Signature used with BeginInvoke for the string-taking UI setters showLogInfo,
        /// showTestStatus and closeForm.
        /// </summary>
        private delegate void StringDelegate(string logInfo);

        /// <summary>
        /// Runs ProcessInit; as a background thread it does not keep the process alive if it is
        /// still waiting for SCS when the application exits.
        /// </summary>
        private Thread processInitThread = null;
        /// <summary>
        /// Created by ProcessInit with due time 0 and a 2500 ms period; the field keeps a reference
        /// to the timer so it keeps firing.
        /// </summary>
        private System.Threading.Timer checkSSStatusTimer = null;
        /// <summary>
        /// Created by ProcessInit with due time 0 and a period of backTestInterval milliseconds; it
        /// runs CheckSSTestStatus on a thread-pool thread.
        /// </summary>
        private System.Threading.Timer checkSSTestStatusTimer = null;

        //锁
        private object thisLock = new object();
        /// <summary>
        /// Period in milliseconds of the test-status poll; it stays 1 unless TMConfig's
        /// TimerInterval parses as an integer in the constructor.
        /// </summary>
        private int backTestInterval = 1;
        /// <summary>
        /// Labels for the status codes "00", "01" and "02"; TEST_STATUS_OTHER is shown for "-1" and
        /// at startup.
        /// </summary>
        private const string TEST_STATUS_00 = "行情回放未启动";
        private const string TEST_STATUS_01 = "行情回放中";
        private const string TEST_STATUS_02 = "行情回放结束";
        private const string TEST_STATUS_OTHER = "未知状态";
        /// <summary>
        /// Sends the T03 status query and the T05 data-file requests for this guid's session.
        /// </summary>
        private MessageTools msgTools;
        /// <summary>
        /// Per-session state (ids, SS status, back-test status and bean, window handle), read and
        /// written from the UI thread and from timer threads alike.
        /// </summary>
        private TMSystemDataHandler sdh;
        private string guid;
        /// <summary>
        /// Each flag is set once its data file (type 0, 1 or 2) has been written;
        /// createReportTSMI_Click clears all three, and the report opens when all are true.
        /// </summary>
        private bool isRcvOrder = false;
        private bool isRcvExec = false;
        private bool isRcvPos = false;

        /// <summary>
        /// The standalone start (Program.Main): its one session, filled from the switches.
        /// </summary>
        public TestMonitorFrm() : this(SystemConfig.GetInstance().Guid)
        {
        }

        /// <summary>
        /// A monitor for the session registered under guid in TestMonitorHandler.
        /// </summary>
        public TestMonitorFrm(string guid)
        {
            // The guid also keys MessageTools, so requests and the handler refer to the same
            // session.
            this.guid = guid;
            this.sdh = TestMonitorHandler.GetInstance().GetSystemDataHandler(guid);
            this.msgTools = new MessageTools(guid);
            // InitializeComponent must run before any control field below is touched.
            InitializeComponent();
            listBox1.Text = "";
            testStatusLbl.Text = "";
            progressBar1.Value = 0;

            // 显示增加：用户名、组合ID、策略ID、版本ID
            string appTitle = "回测监视";
            
            // UserName and PortfolioID are left out of the title when empty, StrategyID and
            // VersionID only when null; with user a, portfolio P1, strategy S and version V the
            // title is 回测监视 [a] [PortfolioID:P1][StrategyID:S][VersionID:V].
            if (sdh.UserName != "")
            {
                appTitle = appTitle + " [" + sdh.UserName + "]";
            }
            if (sdh.PortfolioID != "")
            {
                appTitle = appTitle + " [PortfolioID:" + sdh.PortfolioID + "]";
            }
            if (sdh.StrategyID != null)
            {
                appTitle = appTitle + "[StrategyID:" + sdh.StrategyID + "]";
            }
            if (sdh.VersionID != null)
            {
                appTitle = appTitle + "[VersionID:" + sdh.VersionID + "]";
            }
            this.Text = appTitle;
            testStatusLbl.Text = "【测试服务状态】：" +  TEST_STATUS_OTHER;

            // Starts CallBackClass's dispatch only if it is not running yet, so several monitors
            // in one process share one dispatcher.
            initUpdateMessageThread();
            log.Debug("Initialized CallBackClass.");

            //设定回测状态监控周期
            try
            {
                // A missing or non-numeric setting throws inside the try, and the empty catch
                // keeps the 1 ms default.
                backTestInterval = int.Parse(TMConfig.GetInstance().TimerInterval);
            }
            catch { }

            // showProgressBar does nothing while progressBar1 has no handle.
            showProgressBar(0);

            //有SS消息
            sdh.MainFormHandler = this.Handle;

            // All listeners are registered before the init thread starts, so replies to the
            // requests it sends can already be delivered to this form.
            CallBackClass.AddListener(EventIDEnum.SCS_DISCONNECTED, this);
            CallBackClass.AddListener(EventIDEnum.SCS_CONNECTED, this);
            CallBackClass.AddListener(EventIDEnum.SS_CONNECTED, this);
            CallBackClass.AddListener(EventIDEnum.SS_DISCONNECTED, this);
            // the replies to T01, T03, T05 and T09
            CallBackClass.AddListener("T02", this);
            CallBackClass.AddListener("T04", this);
            CallBackClass.AddListener("T06", this);
            CallBackClass.AddListener("T10", this);

            // The thread is started last, after the handle and listeners exist, because
            // ProcessInit may Invoke on this form.
            processInitThread = new Thread(new ThreadStart(ProcessInit));
            processInitThread.IsBackground = true;
            processInitThread.Start();
        }

        public string Guid
        {
            get { return guid; }
        }

        /// <summary>
        /// This window's place and strategy in the control bar's saved layout, as the debug
        /// monitor writes its own under "DM".
        /// </summary>
        public string GetFormLayout()
        {
            // The XML is built by concatenation and only StrategyName is escaped; at (10,20),
            // 800x500, with ids P, S, V and name A&B it gives <Form
            // name="TM"><X>10</X><Y>20</Y><W>800</W><H>500</H><Tab><PID>P</PID><SID>S</SID><VID>V</VID><StrategyName>A&amp;B</StrategyName></Tab></Form>.
            StringBuilder sb = new StringBuilder("<Form name=\"TM\">");
            sb.Append("<X>" + Location.X + "</X><Y>" + Location.Y + "</Y>");
            sb.Append("<W>" + Width + "</W><H>" + Height + "</H>");
            sb.Append("<Tab><PID>" + sdh.PortfolioID + "</PID><SID>" + sdh.StrategyID + "</SID><VID>" + sdh.VersionID + "</VID>");
            sb.Append("<StrategyName>" + System.Security.SecurityElement.Escape(sdh.StrategyName) + "</StrategyName></Tab>");
            sb.Append("</Form>");
            return sb.ToString();
        }

        /// <summary>
        /// Callable from any thread: it logs at Info, then queues the timestamped "APP:" line onto
        /// the UI thread with BeginInvoke; before listBox1 has a handle the line reaches the log
        /// only.
        /// </summary>
        public void writeLogApp(string logApp)
        {
            log.Info(logApp);
            if (listBox1.IsHandleCreated)
            {
                string logInfo = "APP: [" + DateTime.Now.ToString() + "]:" + logApp ;
                listBox1.BeginInvoke(new StringDelegate(showLogInfo), new object[] { logInfo });
            }
        }

        /// <summary>
        /// Same path as writeLogApp, with the "Err:" prefix and Error level.
        /// </summary>
        public void writeLogErr(string logErr)
        {
            log.Error(logErr);
            if (listBox1.IsHandleCreated)
            {
                string logInfo = "Err: [" + DateTime.Now.ToString() + "]:" + logErr ;
                listBox1.BeginInvoke(new StringDelegate(showLogInfo), new object[] { logInfo });
            }
        }

        /// <summary>
        /// Adds the text to the list as given, with no prefix or timestamp; the log level used is
        /// Error.
        /// </summary>
        public void writeLogInfo(string logInfo)
        {
            log.Error(logInfo);
            if (listBox1.IsHandleCreated)
            {
                string logAllInfo = logInfo;
                listBox1.BeginInvoke(new StringDelegate(showLogInfo), new object[] { logAllInfo });
            }
        }

        /// <summary>
        /// Reached on the UI thread through the BeginInvoke calls of the writeLog methods.
        /// </summary>
        public void showLogInfo(string strInfo)
        {
            listBox1.Items.Add(strInfo);
        }

        /// <summary>
        /// Queued by InitSCS when a configuration file is missing; the message box blocks until
        /// dismissed, then the form closes.
        /// </summary>
        public void closeForm(string logInfo)
        {
            MessageBox.Show(this, logInfo);
            this.Close();
        }

        /// <summary>
        /// Codes "00", "01", "02" and "-1" become their labels, and any other text is appended as
        /// it is, which is how callers show free-form status such as the price time; "01" shows
        /// 【测试服务状态】：行情回放中.
        /// </summary>
        public void writeTestStatus(string tsCode)
        {
            string testStatus = "【测试服务状态】：";
            if (tsCode == "00")
            {
                testStatus += TEST_STATUS_00;
            }
            else if (tsCode == "01")
            {
                testStatus += TEST_STATUS_01;
            }
            else if (tsCode == "02")
            {
                testStatus += TEST_STATUS_02;
            }
            else if (tsCode == "-1")
            {
                testStatus += TEST_STATUS_OTHER;
                
            }
            else
            {
                testStatus += tsCode;
            }

            log.Info(testStatus);
            if (testStatusLbl.IsHandleCreated)
            {
                testStatusLbl.BeginInvoke(new StringDelegate(showTestStatus), new object[] { testStatus });
            }
        }

        /// <summary>
        /// Replaces the whole label text, without the 【测试服务状态】 prefix that writeTestStatus adds.
        /// </summary>
        public void writeTestStatusInfo(string tsStr)
        {
            if (testStatusLbl.IsHandleCreated)
            {
                testStatusLbl.BeginInvoke(new StringDelegate(showTestStatus), new object[] { tsStr });
            }
        }
        public void showTestStatus(string tsStr)
        {
            testStatusLbl.Text = tsStr;
        }

        #region
        //开始初始化UI业务线程
        private void initUpdateMessageThread()
        {
            // Initialize(100) runs only on the first monitor; later ones reuse the running
            // dispatcher.
            if (!CallBackClass.IsInitialize())
            {
                CallBackClass.Initialize(100);
            }
        }

        /// <summary>
        /// Runs on processInitThread: it sends an SS query at once. If SCS is not yet connected, it
        /// opens the library, waits for the connection and then runs the 1032 step on the UI
        /// thread. Only after that does it start the two timers.
        /// </summary>
        private void ProcessInit()
        {

            string portfolioID = sdh.PortfolioID;
            string strategyID = sdh.StrategyID;
            string versionID = sdh.VersionID;

            writeLogApp("连接SCS服务器成功");

            // The query is sent before the connection check, so when SCS is already connected the
            // SS reply can arrive without any wait here.
            CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID);

            if (!CallBackClass.IsConnectSCS)
            {
                //检查SCS配置文件，等待一次连接
                InitSCS();

                lock (thisLock)
                {
                    // The wait blocks this background thread until SCS connects: DefWndProc
                    // pulses on message 1032, and the session flag is looked at twice a second.
                    // If InitSCS returned early because a file was missing, SCS never connects,
                    // and the timers below are never created.
                    while (!CallBackClass.IsConnectSCS)
                    {
                        Monitor.Wait(thisLock, 500);
                    }
                }
                // The library tells the connection only through its callback, so the form takes
                // the step of message 1032 itself: event types loaded, the SS asked for.
                Invoke(new ThreadStart(() => { System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(Handle, 1032, IntPtr.Zero, IntPtr.Zero); DefWndProc(ref m); }));
            }
            
            // Both timers start with due time 0, so each fires at once on a thread-pool thread and
            // keeps firing until the process ends.
            checkSSStatusTimer = new System.Threading.Timer(new TimerCallback(CheckSSStatus), null, 0, 2500);

            //创建回测状态监视
            //检测SS是否在运行，
            //检测回测状态
            this.checkSSTestStatusTimer = new System.Threading.Timer(new TimerCallback(CheckSSTestStatus), null, 0, backTestInterval);

        }

        //检查SCS相关配置文件
        private void InitSCS()
        {
            // int.Parse throws FormatException on a non-numeric HostPort, before either file is
            // checked.
            String hostIp = sdh.HostIP;
            int port = int.Parse(sdh.HostPort);

            #region SCS配置文件错误
            // Each file is looked for first under the application folder, then as the configured
            // path alone; an absolute setting makes both lookups the same path, as Path.Combine
            // returns an absolute second argument unchanged.
            string dbEventTypeFile = System.IO.Path.Combine(Application.StartupPath, TMConfig.GetInstance().DbEventType);

            if (!File.Exists(dbEventTypeFile))
            {
                dbEventTypeFile = TMConfig.GetInstance().DbEventType;
            }

            if (!File.Exists(dbEventTypeFile))
            {
                this.log.Error("找不到DBEventTypeFile对应的文件！不能连接服务器！");
                // Closing the form is queued only when it has a handle; otherwise the missing file
                // is only logged and the init thread goes on to its wait.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new StringDelegate(closeForm), new object[] { "找不到DBEventTypeFile对应的文件！不能连接服务器！" });
                }
                return;
            }
            #endregion

            #region 客户端配置文件出错
            string eventClientFile = System.IO.Path.Combine(Application.StartupPath, TMConfig.GetInstance().ClientConfig);

            if (!File.Exists(eventClientFile))
            {
                eventClientFile = TMConfig.GetInstance().ClientConfig;
            }


            if (!File.Exists(eventClientFile))
            {
                this.log.Error("找不到EventClientFile对应的文件！不能连接服务器！");
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new StringDelegate(closeForm), new object[] { "找不到EventClientFile对应的文件！不能连接服务器！" });
                }
                return;
            }

            writeLogApp("加载数据，请稍候\u001D"+".....");
            // The standalone start has no control bar that opened the event library, so it is
            // opened here on the two files just checked, with the callbacks that fill CallBackClass.
            MethodFormCppDll.setSSCallbacks(CallBackClass.SSStatusCallbackProc, CallBackClass.SSEventCallbackProc, CallBackClass.SCSEventCallbackProc);
            // The data folder passed to the library is always DB under the application folder.
            MethodFormCppDll.initialize(sdh.MainFormHandler, eventClientFile, dbEventTypeFile, Path.Combine(Application.StartupPath, "DB"), CallBackClass.SCSCallBack, CallBackClass.RequestCallBack, CallBackClass.ControlSSCallBack);
            // Asks the library to connect to the session's host and port; the result comes later
            // through the callbacks, which the wait in ProcessInit watches through IsConnectSCS.
            MethodFormCppDll.controlGUISCS(1, hostIp, port);

            #endregion

        }

        //检测SS状态
        private void CheckSSStatus(object state)
        {
            // Runs every 2500 ms on a pool thread. Only SsStatus 2 acts: it logs the failure and
            // sends another SS query, so a failed SS is re-queried on each tick until its status
            // changes.
            string portfolioID = sdh.PortfolioID;
            string strategyID = sdh.StrategyID;
            string versionID = sdh.VersionID;

            if (sdh.SsStatus == 2)
            {
                writeLogApp("连接SS失败");
                //检测一次
                CallBackClass.ControlSS(SSEnum.Query, sdh.PortfolioID, sdh.StrategyID, sdh.VersionID);
            }
        }

        /// <summary>
        /// 检测回测状态，未连接时UI显示未知状态
        /// </summary>
        /// <param name="state"></param>
        private void CheckSSTestStatus(object state)
        {
            // The T03 query goes out only when SCS is connected and SsStatus is 1; otherwise every
            // tick sets the label to unknown and resets the bar to 0.
            if (CallBackClass.IsConnectSCS)
            {
                if (sdh.SsStatus == 1)
                {
                    // The reply comes back as T04 and reaches dealQueryTestStatusRsp through
                    // OnEventMessage.
                    msgTools.SendQueryTestStatusReq(this);
                }
                else
                {
                    writeTestStatus("-1");
                    showProgressBar(0);
                }
            }
            else
            {
                writeTestStatus("-1");
                showProgressBar(0);
            }
        }
        #endregion

        /// <summary>
        /// 处理Windows消息
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            // Messages handled in the cases below still fall through to base.DefWndProc
            // afterwards.
            switch (m.Msg)
            {
                // On 1032, once connected: load the event types for this strategy and version,
                // wake the wait in ProcessInit, and query SS. ProcessInit also runs this case
                // itself through Invoke after its wait.
                case 1032:
                    if (CallBackClass.IsConnectSCS)
                    {
                        MethodFormCppDll.loadEventTypeFromDBWithID(CallBackClass.ClientSession, sdh.StrategyID,sdh.VersionID);// 数据库的EventType

                        writeLogApp("连接SCS服务器成功");
                        // Pulse requires the lock to be held; it ends the wait in ProcessInit
                        // sooner than its 500 ms timeout.
                        lock (thisLock)
                        {
                            Monitor.Pulse(thisLock);
                        }

                        string portfolioID = sdh.PortfolioID;
                        string strategyID = sdh.StrategyID;
                        string versionID = sdh.VersionID;

                        CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID);
                    }
                    break;
                case 1026://WIN_SYSC_SS

                    // Runs on the UI thread, so the list is written directly rather than through
                    // BeginInvoke; nothing is shown unless SsStatus is 1.
                    if (sdh.SsStatus == 1)
                    {
                        log.Info("连接SS成功");
                        if (listBox1.IsHandleCreated)
                        {
                            string logInfo = "APP: [" + DateTime.Now.ToString() + "]:连接SS成功";
                            listBox1.Items.Add(logInfo);
                        }
                    }
                    break;
            }
            base.DefWndProc(ref m);
        }
        #region 基类事件处理：IEventListener接口

        /// <summary>
        /// Called from CallBackClass for the registered ids; null messages, and messages that
        /// arrive before the form has a handle, are dropped.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
            if (msg != null)
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new BackTestDelegate(UpdateMessage), new object[] { msg });
                }
            }
        }

        /// <summary>
        /// 更新界面上的消息显示
        /// </summary>
        /// <param name="msg"></param>
        private delegate void BackTestDelegate(IEventMessage msg);

        #endregion

        //更新界面上的消息显示
        private void UpdateMessage(IEventMessage msg)
        {
            // Dispatches on the MessageType string alone. Each branch casts with as to the type
            // its handler takes, and every handler returns at once when the cast gives null.
            if (msg != null)
            {
                if (msg is BaseMessage_new)
                {
                    BaseMessage_new _message = msg as BaseMessage_new;

                    if (_message.MessageType == "T02") //回测启动
                    {
                        T01 rm = msg as T01;
                        dealStartBackTestRsp(rm);
                    }
                    else if (_message.MessageType == "T04")  //测试状态查询响应
                    {
                        T03 rm = msg as T03;
                        Console.WriteLine(rm.OrigClientMessageID);
                        dealQueryTestStatusRsp(rm);
                    }
                    else if (_message.MessageType == "T06") //测试数据文件响应
                    {
                        T05 rm = msg as T05;
                        dealTestDataFileRsp(rm);
                    }
                    else if (_message.MessageType == "T10") //数据同步
                    {
                        T09 rm = msg as T09;
                        dealSycnDataFileRsp(rm);
                    }
                }
            }
        }

        #region 具体处理每种类型消息的函数
        /// <summary>
        /// 处理T02响应
        /// </summary>
        /// <param name="msg"></param>
        private void dealStartBackTestRsp(T01 msg)
        {
            // ResponseType "0" is logged as a successful start; any other value logs RejectReason.
            if (msg == null)
            {
                return;
            }
            if (msg.ResponseType == "0")
            {
                writeLogApp("启动测试成功!");
            }
            else
            {
                writeLogApp("启动测试失败：" + msg.RejectReason);
            }
        }

        /// <summary>
        /// 处理T04响应
        /// </summary>
        /// <param name="msg"></param>
        private void dealQueryTestStatusRsp(T03 msg)
        {
            // Every non-null reply ends with sdh.BackTestStatus set to its Status, so each branch
            // compares against the status of the previous poll.
            if (msg == null)
            {
                return;
            }
            if (msg.Status == "00")
            {
                writeTestStatus(msg.Status);
            }
            else if (msg.Status == "01")
            {
                //正在回放中 
                if (sdh.BackTestStatus != "01")
                {
                    if (!sdh.IsLocalBackTest)
                    {
                        writeTestStatus("无法监控回测进度，请等待回测结束或重启策略及回测");
                        sdh.BackTestStatus = msg.Status;
                        return;
                    }
                    else
                    {
                        // Progress needs a price time of at least 8 characters and start and end
                        // dates of at least 8 characters in the bean; otherwise the cannot-monitor
                        // text goes to the list and the label on each poll.
                        if (msg.PriceDateTime.Length < 8
                            || sdh.BackTestBean == null
                            || sdh.BackTestBean.StartDate == null
                            || sdh.BackTestBean.StartDate.Trim().Length < 8
                            || sdh.BackTestBean.EndDate == null
                            || sdh.BackTestBean.EndDate.Trim().Length < 8)
                        {
                            if (testStatusLbl.IsHandleCreated)
                            {
                                writeLogInfo("无法监控回测进度，请等待回测结束或重启策略及回测");
                                writeTestStatusInfo("无法监控回测进度，请等待回测结束或重启策略及回测");
                            }
                        }
                        else
                        {
                            //显示行情时间
                            showPriceDateTime(msg.PriceDateTime);


                            //计算进度
                            calculateProgress(msg.PriceDateTime);
                        }
                    }
                }
                else
                {
                    // Later "01" replies for a remote test return silently; a local test gets the
                    // same progress update as above.
                    if (!sdh.IsLocalBackTest)
                    {
                        return;
                    }
                    else
                    {
                        if (msg.PriceDateTime.Length < 8
                           || sdh.BackTestBean == null
                           || sdh.BackTestBean.StartDate == null
                           || sdh.BackTestBean.StartDate.Trim().Length < 8
                           || sdh.BackTestBean.EndDate == null
                           || sdh.BackTestBean.EndDate.Trim().Length < 8)
                        {
                            if (testStatusLbl.IsHandleCreated)
                            {
                                writeLogInfo("无法监控回测进度，请等待回测结束或重启策略及回测");
                                writeTestStatusInfo("无法监控回测进度，请等待回测结束或重启策略及回测");
                            }
                        }
                        else
                        {
                            //显示行情时间
                            showPriceDateTime(msg.PriceDateTime);

                            //描述：计算进度
                            calculateProgress(msg.PriceDateTime);
                        }
                    }
                }
            }
            else if (msg.Status == "02")
            {
                //测试结束
                if (sdh.BackTestStatus == "01")
                {
                    // The end is reported only on the change from "01", so repeated "02" polls
                    // stay quiet; the bar jumps to 100 only for a local test.
                    writeLogApp("回测结束");
                    // Passes the label text itself, which writeTestStatus appends as it is.
                    writeTestStatus(TEST_STATUS_02);

                    if (sdh.IsLocalBackTest)
                    {
                        showProgressBar(100);
                    }

                }
                // IsLocalBackTest is cleared on every "02", so progress tracking stops until it is
                // set again.
                sdh.IsLocalBackTest = false;
            }

            sdh.BackTestStatus = msg.Status;
        }
        private void showPriceDateTime(String priceDateTime)
        {
            // A missing or short price time shows sdh.BackTestStatus, which still holds the
            // previous poll's status because the new one is stored only after this call.
            if (priceDateTime == null)//20081111 09:15:56
            {
                writeTestStatus(sdh.BackTestStatus);
                //上次的状态
            }
            else if (priceDateTime.Trim().Length < 15)
            {
                writeTestStatus(sdh.BackTestStatus);
                //上次的状态
            }
            else
            {
                // Characters 0-3, 4-5 and 6-7 give year, month and day, and 9-10, 11-12 and 13-14
                // give hour, minute and second, with character 8 skipped; the result follows
                // TEST_STATUS_01 on the label.
                priceDateTime = priceDateTime.Trim();
                String priceSecTime = priceDateTime.Substring(0, 4) + "年"
                                    + priceDateTime.Substring(4, 2) + "月"
                                     + priceDateTime.Substring(6, 2) + "日"
                                     + " " + priceDateTime.Substring(9, 2) + "点"
                                     + priceDateTime.Substring(11, 2) + "分"
                                     + priceDateTime.Substring(13, 2) + "秒";
                priceSecTime = TEST_STATUS_01 + "   【行情时间】： " + priceSecTime;
                writeTestStatus(priceSecTime);
                //show行情时间
            }
        }

        private void calculateProgress(String priceDateTime)
        {
            // Progress is the seconds elapsed since midnight of the start date, divided by the
            // seconds up to midnight after the end date; with start and end on the same day the
            // span is 86400 s, and a price time of 06:00 that day is 21600 s, which gives 25.
            string curDateTimeStr = priceDateTime.Trim();
            if (curDateTimeStr == null || curDateTimeStr.Length < 8)
            {
                return;
            }
            if (sdh.BackTestBean == null)
            {
                return;
            }
            //开始日期
            string startDateStr = sdh.BackTestBean.StartDate.Trim();
            //结束日期
            string endDateStr = sdh.BackTestBean.EndDate.Trim();

            if (startDateStr == null
               || startDateStr.Length < 8)
            {
                return;
            }
            if (endDateStr == null
               || endDateStr.Length < 8)
            {
                return;
            }
            // The first 8 characters must parse as yyyyMMdd, or ParseExact throws; the time is
            // added only when the value has at least 15 characters, otherwise midnight is used.
            DateTime curTime = DateTime.ParseExact(curDateTimeStr.Substring(0, 8), "yyyyMMdd", null);
            if (curDateTimeStr.Length >= 15)
            {
                curTime = curTime.AddHours(double.Parse(curDateTimeStr.Substring(9, 2)));
                curTime = curTime.AddMinutes(double.Parse(curDateTimeStr.Substring(11, 2)));
                curTime = curTime.AddSeconds(double.Parse(curDateTimeStr.Substring(13, 2)));
            }
            DateTime strategyBeginTime = DateTime.ParseExact(startDateStr, "yyyyMMdd", null);
            DateTime strategyEndTime = DateTime.ParseExact(endDateStr, "yyyyMMdd", null);
            // One day is added so that the whole end date counts inside the span.
            strategyEndTime = strategyEndTime.AddDays(1);
            TimeSpan strategyIntervalTime = strategyEndTime - strategyBeginTime;
            double intervalTtimeSec = strategyIntervalTime.TotalSeconds;

            TimeSpan curTime2StartTime = curTime - strategyBeginTime;
            double point = curTime2StartTime.TotalSeconds;
            int days = curTime2StartTime.Days + 1;


            //计算进度值
            double dtmp = ((double)point / (double)intervalTtimeSec) * 100;
            // A price time before StartDate or past EndDate is held at 0 or 100, the bar's range.
            int iTmp = Convert.ToInt32(Math.Max(0, Math.Min(100, dtmp)));
            showProgressBar(iTmp);
        }

        /// <summary>
        /// Safe to call from any thread; callers pass only 0, 100 or the clamped percentage, all
        /// inside the bar's default 0-100 range.
        /// </summary>
        public void showProgressBar(int progressValue)
        {
            if (progressBar1.IsHandleCreated)
            {
                progressBar1.BeginInvoke(new intDelegate(setProgressBar), new object[] { progressValue });
            }
        }

        private delegate void intDelegate(int value);
        /// <summary>
        /// Runs on the UI thread through the BeginInvoke in showProgressBar.
        /// </summary>
        private void setProgressBar(int progressValue)
        {

            progressBar1.Value = progressValue;
        }

        /// <summary>
        /// 处理T06消息
        /// </summary>
        /// <param name="msg"></param>
        private void dealTestDataFileRsp(T05 msg)
        {
            // ReserveString must be exactly 17 characters, because it becomes part of the file
            // name; other lengths drop the data.
            if (msg == null)
            {
                return;
            }
            string data = msg.DataType;
            string fileData = msg.Data;
            string reserverStr = msg.ReserveString;
            if (reserverStr == null
                || reserverStr.Length != 17)
            {
                writeLogApp("无效的数据时间段,数据被忽略！");
                return;
            }

            string desPath = "";
            // DataType "0", "1" and "2" pick order, execution and position: the folder comes from
            // TMConfig, and the file name is submit, exec or pos followed by portfolio, strategy,
            // version, ReserveString and .dat.
            if (data == "0")
            {
                string testNewOrder = CreateDirectoryA(TMConfig.GetInstance().TestNewOrder);
                // A folder that can't be created ends handling here; CreateDirectoryA has already
                // logged why.
                if (testNewOrder == null)
                {
                    return;
                }
                desPath = testNewOrder + @"\submit." + sdh.PortfolioID + "." + sdh.StrategyID + "." + sdh.VersionID + "." + reserverStr + ".dat";
                writeLogApp("下载并写入下单数据文件");
            }
            else if (data == "1")
            {
                string testExecution = CreateDirectoryA(TMConfig.GetInstance().TestExecution);
                if (testExecution == null)
                {
                    return;
                }
                desPath = testExecution + @"\exec." + sdh.PortfolioID + "." + sdh.StrategyID + "." + sdh.VersionID + "." + reserverStr + ".dat";
                writeLogApp("下载并写入成交数据文件");
            }
            else if (data == "2")
            {
                string testPosition = CreateDirectoryA(TMConfig.GetInstance().TestPosition);
                if (testPosition == null)
                {
                    return;
                }
                desPath = testPosition + @"\pos." + sdh.PortfolioID + "." + sdh.StrategyID + "." + sdh.VersionID + "." + reserverStr + ".dat";
                writeLogApp("下载并写入持仓数据文件");
            }
            else
            {
                writeLogApp("未知类型数据");
                return;
            }
            // The type's flag is set only after its file is written; writeToFile replaces any
            // earlier file of the same name.
            writeToFile(desPath, fileData);

            if (data == "0")
            {
                isRcvOrder = true;
            }
            else if (data == "1")
            {
                isRcvExec = true;
            }
            else if (data == "2")
            {
                isRcvPos = true;
            }
            else
            {
                writeLogApp("未知类型数据");
                return;
            }


            // Once all three flags are set the report opens; they stay set, so every later file
            // opens it again until createReportTSMI_Click clears them.
            if (isRcvOrder == true && isRcvExec == true && isRcvPos == true)
            {
                writeLogApp("数据接收完毕");
                writeLogApp("开始分析日志 ...");
                writeLogApp("分析日志完成");
                string reportPath = TMConfig.GetInstance().TestReport;
                writeLogApp("打开报表:" + reportPath + ".....");

                // Opens TestReport with the shell's Open verb and show command 1, passing the
                // report path as the file to open.
                int result = ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(reportPath), new StringBuilder(""), new StringBuilder(""), 1);
                if (result < 32)
                {
                    writeLogApp("报表路径错误！ report=" + reportPath);
                }
            }
        }

        /// <summary>
        /// 创建指定的路径Dir
        /// </summary>
        /// <param name="cPath"></param>
        /// <returns></returns>
        private string CreateDirectoryA(string cPath)
        {

            // Returns the first folder that exists, trying StartupPath plus cPath, then cPath
            // alone. If neither exists it tries to create the first, then cPath, and returns null
            // only if both creations throw.
            string testNewOrder = System.IO.Path.Combine(Application.StartupPath, cPath);
            if (!Directory.Exists(testNewOrder))
            {
                testNewOrder = cPath;
            }
            if (!Directory.Exists(testNewOrder))
            {
                testNewOrder = System.IO.Path.Combine(Application.StartupPath, cPath);
                try
                {
                    Directory.CreateDirectory(testNewOrder);
                }
                catch (Exception e1)
                {
                    log.Error("无法创建指定的路径 e1== " + e1.Message);
                    try
                    {
                        testNewOrder = cPath;
                        Directory.CreateDirectory(testNewOrder);
                    }
                    catch (Exception e2)
                    {
                        log.Error("无法创建指定的路径 e2== " + e2.Message);
                        writeLogApp("无法创建指定的路径");
                        return null;
                    }
                }
            }
            return testNewOrder;
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="data"></param>
        private void writeToFile(String filePath, String data)
        {
            // An existing file is made Normal first when it carries ReadOnly, so that Delete
            // succeeds; File.WriteAllText then writes the text in its default UTF-8.
            FileInfo fi = new FileInfo(filePath);
            if (fi.Exists)
            {

                if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    fi.Attributes = FileAttributes.Normal;
                File.Delete(filePath);
            }
            File.WriteAllText(filePath, data);
        }

        /// <summary>
        /// 处理T10消息
        /// </summary>
        /// <param name="msg"></param>
        private void dealSycnDataFileRsp(T09 msg)
        {
            if (msg == null)
            {
                return;
            }
            // Error "0" is logged as success; any other value logs the failure and then
            // FailFileNameList through writeLogInfo.
            if (msg.Error == "0")
            {
                writeLogApp("同步数据成功");
            }
            else
            {
                writeLogApp("同步数据失败");
                string failFiles = "失败文件列表："  + msg.FailFileNameList;
                writeLogInfo(failFiles);
            }
        }
        #endregion

        /// <summary>
        /// Empty, so SS event messages passed to this form have no effect.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
        }


        #region
        //Function 菜单
        //清除打印
        private void clearPrintTSMI_Click(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
        }
        //退出
        private void existTSMI_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //取消
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // cancelBtn is the form's CancelButton, so Escape closes the form the same way.
            this.Close();
        }

        /// <summary>
        ///帮助菜单中的回测帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void testHelpTSMI_Click(object sender, EventArgs e)
        {
            // HelpPath is appended to StartupPath with no separator added, so it has to begin with
            // one; any failure to start it shows the message box.
            try
            {
                //启动帮助文件
                Process.Start(Application.StartupPath + sdh.HelpPath);
            }
            catch
            {
                //提示找不到HELP文件
                MessageBox.Show(this, "不能启动相关的应用程序", "回测监视", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 关于对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutTSMI_Click(object sender, EventArgs e)
        {
            AboutDialog ad = new AboutDialog();
            ad.ShowDialog(this);
        }
        /// <summary>
        /// 配置菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void configTSMI_Click(object sender, EventArgs e)
        {
            TMConfigFrm tmForm = new TMConfigFrm();
            tmForm.ShowDialog(this);
        }

        /// <summary>
        /// SCS已经启动
        /// 打开启动测试窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startTestTSMI_Click(object sender, EventArgs e)
        {
            // The checks run in order: SCS connected, no test already running (BackTestStatus
            // "01"), SsStatus 1; StartTestFrm receives this form as its owner.
            if (!CallBackClass.IsConnectSCS)
            {
                listBox1.Items.Add("初始化未成功，测试不能启动！");
                return;
            }
            if (sdh.BackTestStatus == "01")
            {
                this.log.Error("SendStartBackTestReq" + "==" + "测试已经开始，请等待！");
                writeLogApp("测试已经开始，请等待！");
                return;
            }
            if (sdh.SsStatus == 1)
            {
                StartTestFrm frm = new StartTestFrm(this);
                frm.ShowDialog(this);
            }
            else
            {
                writeLogApp("连接SS失败，测试不能启动！");
            }
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createReportTSMI_Click(object sender, EventArgs e)
        {
            // Clears the three flags and sends the three T05 requests; only the last send's result
            // decides whether "请求数据中..." is logged.
            if (!CallBackClass.IsConnectSCS)
            {
                writeLogApp("初始化未成功，不能请求数据！");
                return;
            }
            if (sdh.SsStatus == 1)
            {
                //发送测试相关数据请求

                isRcvOrder = false;
                isRcvExec = false;
                isRcvPos = false;

                bool result = msgTools.SendTestDataFileReq(this, "0");//发下单数据请求
                result = msgTools.SendTestDataFileReq(this, "1");//发成交数据请求
                result = msgTools.SendTestDataFileReq(this, "2");//发持仓数据请求
                if (result)
                {
                    writeLogApp("请求数据中...");
                }
            }
            else
            {
                writeLogApp("连接SS失败，不能请求数据！");
            }
        }

        /// <summary>
        /// 数据文件同步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataSysTSMI_Click(object sender, EventArgs e)
        {
            // Same gate as the report: SCS connected and SsStatus 1, then DataSyncFrm opens
            // modally with this form.
            if (!CallBackClass.IsConnectSCS)
            {
                writeLogApp("初始化未成功，不能同步数据！");
                return;
            }
            if (sdh.SsStatus == 1)
            {
                DataSyncFrm frm = new DataSyncFrm(this);
                frm.ShowDialog(this);
            }
            else
            {
                writeLogApp("连接SS失败，不能同步数据！");
            }
        }
        #endregion

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer code: disposes the components container when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the menu docks at the top, panel2 with the progress row and status label docks
        /// at the bottom, and the log list fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestMonitorFrm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.FunctionTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.clearPrintTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.existTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.operateTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.startTestTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.createReportTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.dataSysTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.configTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.helpTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.testHelpTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.testStatusLbl = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(892, 396);
            this.panel1.TabIndex = 1;
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(892, 388);
            this.listBox1.TabIndex = 0;
            // 
            // FunctionTSMI
            // 
            this.FunctionTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearPrintTSMI,
            this.existTSMI});
            this.FunctionTSMI.Name = "FunctionTSMI";
            this.FunctionTSMI.Size = new System.Drawing.Size(49, 20);
            this.FunctionTSMI.Text = "功能&F";
            // 
            // clearPrintTSMI
            // 
            this.clearPrintTSMI.Name = "clearPrintTSMI";
            this.clearPrintTSMI.Size = new System.Drawing.Size(129, 22);
            this.clearPrintTSMI.Text = "清除打印&C";
            this.clearPrintTSMI.Click += new System.EventHandler(this.clearPrintTSMI_Click);
            // 
            // existTSMI
            // 
            this.existTSMI.Name = "existTSMI";
            this.existTSMI.Size = new System.Drawing.Size(129, 22);
            this.existTSMI.Text = "退出&E";
            this.existTSMI.Click += new System.EventHandler(this.existTSMI_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FunctionTSMI,
            this.operateTSMI,
            this.configTSMI,
            this.helpTSMI});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(892, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // operateTSMI
            // 
            this.operateTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startTestTSMI,
            this.createReportTSMI,
            this.dataSysTSMI});
            this.operateTSMI.Name = "operateTSMI";
            this.operateTSMI.Size = new System.Drawing.Size(49, 20);
            this.operateTSMI.Text = "操作&0";
            // 
            // startTestTSMI
            // 
            this.startTestTSMI.Name = "startTestTSMI";
            this.startTestTSMI.Size = new System.Drawing.Size(153, 22);
            this.startTestTSMI.Text = "启动回测&S";
            this.startTestTSMI.Click += new System.EventHandler(this.startTestTSMI_Click);
            // 
            // createReportTSMI
            // 
            this.createReportTSMI.Name = "createReportTSMI";
            this.createReportTSMI.Size = new System.Drawing.Size(153, 22);
            this.createReportTSMI.Text = "生成回测报告&R";
            this.createReportTSMI.Click += new System.EventHandler(this.createReportTSMI_Click);
            // 
            // dataSysTSMI
            // 
            this.dataSysTSMI.Name = "dataSysTSMI";
            this.dataSysTSMI.Size = new System.Drawing.Size(153, 22);
            this.dataSysTSMI.Text = "数据同步&D";
            this.dataSysTSMI.Click += new System.EventHandler(this.dataSysTSMI_Click);
            // 
            // configTSMI
            // 
            this.configTSMI.Name = "configTSMI";
            this.configTSMI.Size = new System.Drawing.Size(50, 20);
            this.configTSMI.Text = "配置&C";
            this.configTSMI.Click += new System.EventHandler(this.configTSMI_Click);
            // 
            // helpTSMI
            // 
            this.helpTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testHelpTSMI,
            this.aboutTSMI});
            this.helpTSMI.Name = "helpTSMI";
            this.helpTSMI.Size = new System.Drawing.Size(50, 20);
            this.helpTSMI.Text = "帮助&H";
            // 
            // testHelpTSMI
            // 
            this.testHelpTSMI.Name = "testHelpTSMI";
            this.testHelpTSMI.Size = new System.Drawing.Size(130, 22);
            this.testHelpTSMI.Text = "回测帮助&M";
            this.testHelpTSMI.Click += new System.EventHandler(this.testHelpTSMI_Click);
            // 
            // aboutTSMI
            // 
            this.aboutTSMI.Name = "aboutTSMI";
            this.aboutTSMI.Size = new System.Drawing.Size(130, 22);
            this.aboutTSMI.Text = "关于&A";
            this.aboutTSMI.Click += new System.EventHandler(this.aboutTSMI_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 420);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(892, 53);
            this.panel2.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.testStatusLbl);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 28);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(892, 25);
            this.panel4.TabIndex = 2;
            // 
            // testStatusLbl
            // 
            this.testStatusLbl.AutoSize = true;
            this.testStatusLbl.Location = new System.Drawing.Point(5, 5);
            this.testStatusLbl.Name = "testStatusLbl";
            this.testStatusLbl.Size = new System.Drawing.Size(101, 12);
            this.testStatusLbl.TabIndex = 0;
            this.testStatusLbl.Text = "【测试服务状态】";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.progressBar1);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(892, 28);
            this.panel3.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(76, 5);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(815, 14);
            this.progressBar1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "测试进度：";
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(706, 0);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 6;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // TestMonitorFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(892, 473);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cancelBtn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "TestMonitorFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "回测监视";
            this.panel1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The log list that showLogInfo appends to and clearPrintTSMI_Click empties.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ToolStripMenuItem FunctionTSMI;
        private System.Windows.Forms.ToolStripMenuItem clearPrintTSMI;
        private System.Windows.Forms.ToolStripMenuItem existTSMI;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Written only through showTestStatus on the UI thread.
        /// </summary>
        private System.Windows.Forms.Label testStatusLbl;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Set only through setProgressBar on the UI thread.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem operateTSMI;
        private System.Windows.Forms.ToolStripMenuItem startTestTSMI;
        private System.Windows.Forms.ToolStripMenuItem createReportTSMI;
        private System.Windows.Forms.ToolStripMenuItem dataSysTSMI;
        private System.Windows.Forms.ToolStripMenuItem configTSMI;
        private System.Windows.Forms.ToolStripMenuItem helpTSMI;
        private System.Windows.Forms.ToolStripMenuItem testHelpTSMI;
        private System.Windows.Forms.ToolStripMenuItem aboutTSMI;
        private System.Windows.Forms.Button cancelBtn;
    }
}
