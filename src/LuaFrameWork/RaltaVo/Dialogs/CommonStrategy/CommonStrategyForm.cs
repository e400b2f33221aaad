/*
 * Hosts the strategy web page in a WebBrowser and lets its script open the strategy monitor,
 * debugger and tester. On load, a thread-pool worker sends a HEAD request to each comma-separated
 * address in CallBackClass.OftenUsedStrategyURL and posts the first reachable one to the UI
 * thread, which navigates and hooks the browser events. A 30-second timer repeats the probe and
 * rebinds only when reachability returns after a failed tick; both probes serialize on m_lockobj.
 * The public methods called from page script first check that the page comes from a configured
 * address. Closing reports to the main control window via WM_COPYDATA.
 */
using System;
using System.Windows.Forms;
using LuaFrameWork;
using System.Reflection;
using RaltaVo.Common;
using DataAccess.Data;
using System.Threading;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui.Common;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Permissions;
using System.Net;
using System.Drawing;


namespace RaltaVo.Dialogs.CommonStrategy
{
    /// <summary>
    /// 常用策略主窗体
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class CommonStrategyForm : BaseParentForm
    {
        /// <summary>
        /// WM_COPYDATA消息号
        /// </summary>
        private const int WM_COPYDATA = 74;

        /// <summary>
        /// Log4Net日志实例
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 是否登录
        /// </summary>
        private bool m_idLogined;

        /// <summary>
        /// Timer对象
        /// </summary>
        private System.Timers.Timer m_timer;

        /// <summary>
        /// 网络连接标记
        /// </summary>
        private bool m_NetworkIsConnected = true;

        /// <summary>
        /// 多线程处理下载同步锁
        /// </summary>
        private object m_lockobj = new object();

        /// <summary>
        /// These delegates are used with BeginInvoke to run SetOftenUsedStrategyURL, UIThreadShowSM
        /// and BindWebBrowserURL on the UI thread from worker threads.
        /// </summary>
        private delegate void StringParameterHandler(string url);

        private delegate void UIThreadShowSMHander(string parameters);

        private delegate void VoidParameterHandler();

        /// <summary>
        /// 构造函数
        /// </summary>
        public CommonStrategyForm()
        {
            InitializeComponent();
            // The icon is set after InitializeComponent because the designer code assigns Icon =
            // null, which would otherwise overwrite it.
            CommonClass.SetFormIcon(this);
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void CommonStrategyForm_Load(object sender, EventArgs e)
        {
            log.InfoFormat("form load 常用策略[当前用户号:{0};当前用户名:{1}] URL:{2}", CallBackClass.OwnerID, CallBackClass.OwnerName, CallBackClass.OftenUsedStrategyURL);
            this.Text = string.Format("常用策略[当前用户号:{0};当前用户名:{1}]", CallBackClass.OwnerID, CallBackClass.OwnerName);

            //绑定WebBrowser
            BindWebBrowserURL();

            // The null check keeps repeated Load events from stacking timers; FormClosing disables
            // the timer and sets the field back to null.
            if (m_timer == null)
            {
                m_timer = new System.Timers.Timer();
                // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread,
                // so the handler touches no controls and only queues another probe.
                m_timer.Elapsed += new System.Timers.ElapsedEventHandler(m_timer_Elapsed);
                // The first probe already ran through BindWebBrowserURL above; the timer only adds
                // the periodic re-checks.
                m_timer.Interval = 30000; //30秒检测
                m_timer.Enabled = true;
            }
        }

        /// <summary>
        /// Timer检测服务器是否正常访问，待服务器正常时再绑定WebBrowser
        /// </summary>
        private void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            BindWebBrowserURL4Timer();
        }

        /// <summary>
        /// 绑定WebBrowser 为了性能建立子线程处理
        /// </summary>
        private void BindWebBrowserURL()
        {
            // The HEAD requests can block for seconds per address, so they run on the thread pool
            // to keep the UI responsive; the reconnect button and the timer's rebind path also
            // come through here.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(SubThreadCheckURL), null);
        }

        /// <summary>
        /// Timer专用绑定WebBrowser 为了性能建立子线程处理
        /// </summary>
        private void BindWebBrowserURL4Timer()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(SubThreadCheckURL4Timer), null);
        }

        /// <summary>
        /// 处理函数
        /// </summary>
        private void SubThreadCheckURL(Object obj)
        {
            // With an empty address list no probe is made and the browser keeps whatever it shows,
            // with no message.
            if (CallBackClass.OftenUsedStrategyURL != "")
            {
                CheckURL();
            }
        }

        /// <summary>
        /// Timer处理函数
        /// </summary>
        private void SubThreadCheckURL4Timer(Object obj)
        {
            // The timer path also skips the probe when the address list is empty, so the connected
            // flag keeps its last value.
            if (CallBackClass.OftenUsedStrategyURL != "")
            {
                CheckURL4Timer();
            }
        }

        /// <summary>
        /// 一个个的检测URL访问，直到有可能的URL
        /// </summary>
        private void CheckURL()
        {
            // m_lockobj keeps this probe and the timer probe from running at the same time; a
            // probe queued while another holds the lock waits for it.
            lock (m_lockobj)
            {
                // Example: "A,B" yields two entries; if A times out and B answers 200, B is
                // loaded. Entries are passed to WebRequest.Create as they stand.
                string[] URL = CallBackClass.OftenUsedStrategyURL.Split(',');
                string canUseURL = "";
                foreach (var oneURL in URL)
                {
                    try
                    {
                        HttpWebRequest IsExistReq = (HttpWebRequest)WebRequest.Create(oneURL);
                        // HEAD asks only for headers, so reachability is checked without
                        // downloading the page body.
                        IsExistReq.Method = "HEAD";
                        // Timeout is in milliseconds; the worst-case wait grows by about 3 s for
                        // each unreachable address, all while the lock is held.
                        IsExistReq.Timeout = 3000;//3s
                        using (HttpWebResponse IsExistRes = (HttpWebResponse)IsExistReq.GetResponse())
                        {
                            // Only status 200 counts; GetResponse throws a WebException for error
                            // statuses, which lands in the catch below and moves on to the next
                            // address.
                            if (IsExistRes.StatusCode == HttpStatusCode.OK)
                            {
                                canUseURL = oneURL;
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure, including malformed addresses, timeouts and error statuses,
                        // is logged and the loop continues with the next entry.
                        log.InfoFormat("URL:'{0}' is not available !", oneURL);
                    }
                }
                // If no address answered, nothing is posted and the browser keeps its current
                // page; the timer or the reconnect button can try again.
                if (canUseURL != "")
                {
                    //解析ok
                    if (this.IsHandleCreated & !this.IsDisposed)
                    {
                        // BeginInvoke needs a created handle and a live form; it posts
                        // SetOftenUsedStrategyURL to the UI thread without waiting, since the
                        // WebBrowser must be used from the thread that created it.
                        BeginInvoke(new StringParameterHandler(SetOftenUsedStrategyURL), canUseURL);
                    }
                }
            }
        }

        /// <summary>
        /// Timer一个个的检测URL访问，直到有可能的URL
        /// </summary>
        private void CheckURL4Timer()
        {
            // Unlike CheckURL this loop has no break, so every address is probed on each tick;
            // isConnect records whether any of them returned 200.
            bool isConnect = false;
            lock (m_lockobj)
            {
                string[] URL = CallBackClass.OftenUsedStrategyURL.Split(',');
                foreach (var oneURL in URL)
                {
                    try
                    {
                        HttpWebRequest IsExistReq = (HttpWebRequest)WebRequest.Create(oneURL);
                        IsExistReq.Method = "HEAD";
                        IsExistReq.Timeout = 3000;//3s
                        using (HttpWebResponse IsExistRes = (HttpWebResponse)IsExistReq.GetResponse())
                        {
                            if (IsExistRes.StatusCode == HttpStatusCode.OK)
                            {
                                isConnect = true;
                                // A rebind is posted only on a change from disconnected to
                                // connected; m_NetworkIsConnected starts true, so while the page
                                // stays reachable nothing is rebound. Trace: tick 1 all addresses
                                // fail and the flag becomes false; tick 2 the first address
                                // answers, the flag is false, so it is set true and
                                // BindWebBrowserURL is posted; later OK addresses in the same tick
                                // see true and post nothing.
                                if (!IsJustNowNetworkConnected() & this.IsHandleCreated & !this.IsDisposed)
                                {
                                    SaveNetworkConnectedInfo();
                                    // BindWebBrowserURL only queues CheckURL on the pool; that
                                    // work item waits for m_lockobj, which this loop still holds,
                                    // and then picks the first reachable address itself.
                                    BeginInvoke(new VoidParameterHandler(BindWebBrowserURL));
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        log.InfoFormat("URL:'{0}' is not available !", oneURL);
                    }
                }
                // Marking disconnected only when every address failed is what arms the rebind on
                // the next successful tick.
                if (!isConnect)
                {
                    SaveNetworkDisConnectedInfo();
                }
            }
        }

        /// <summary>
        /// 保存网络断开记录
        /// </summary>
        private void SaveNetworkDisConnectedInfo()
        {
            // These three helpers wrap m_NetworkIsConnected, which is read and written only from
            // CheckURL4Timer while it holds m_lockobj.
            m_NetworkIsConnected = false;
        }

        /// <summary>
        /// 保存网络连接记录
        /// </summary>
        private void SaveNetworkConnectedInfo()
        {
            m_NetworkIsConnected = true;
        }

        /// <summary>
        /// 获取上次网络状态
        /// </summary>
        private bool IsJustNowNetworkConnected()
        {
            return m_NetworkIsConnected;
        }

        /// <summary>
        /// 当前页面是否来自常用策略地址
        /// </summary>
        private bool IsFromStrategyPage()
        {
            // Every script entry point passes through this check, so only a page from one of the
            // configured addresses can start, control, debug or test strategies.
            Uri current = webBrowserStrategy.Url;
            // A browser with no page yet, or an empty address list, rejects every call.
            if (current == null || string.IsNullOrEmpty(CallBackClass.OftenUsedStrategyURL))
            {
                return false;
            }
            foreach (var oneURL in CallBackClass.OftenUsedStrategyURL.Split(','))
            {
                Uri allowed;
                // Only scheme, host and port are compared, ignoring case, path and query; entries
                // that are not absolute URIs after trimming are skipped. Example: an entry with
                // scheme http, host H and port 8080 accepts any page on http, H and 8080, but not
                // the same host on https or on port 80.
                if (Uri.TryCreate(oneURL.Trim(), UriKind.Absolute, out allowed) &&
                    Uri.Compare(current, allowed, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 设置URL
        /// </summary>
        /// <param name="url"></param>
        private void SetOftenUsedStrategyURL(string url)
        {
            // Setting Url starts the navigation; this method runs on the UI thread, posted by
            // CheckURL.
            webBrowserStrategy.Url = new Uri(url);
            webBrowserStrategy.AllowWebBrowserDrop = false; //禁止拖入内容
            // Exposing the form as ObjectForScripting, together with ComVisible(true) on the
            // class, lets page script call StartSM, StartOpenSM, StartDM, StartTM and
            // StrategyControl through window.external.
            webBrowserStrategy.ObjectForScripting = this;
            // Script errors on the page are hidden instead of raising dialogs.
            webBrowserStrategy.ScriptErrorsSuppressed = true;
            webBrowserStrategy.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowserStrategy_DocumentCompleted);
            webBrowserStrategy.Navigating += new WebBrowserNavigatingEventHandler(webBrowserStrategy_Navigating);
            webBrowserStrategy.Navigated += new WebBrowserNavigatedEventHandler(webBrowserStrategy_Navigated);
        }

        /// <summary>
        /// 网页加载完成
        /// </summary>
        private void webBrowserStrategy_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Navigating and Navigated bracket each navigation: Navigating starts and shows the
            // loading circle with the target URL as loading, Navigated stops and hides it and
            // shows the URL as loaded.
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            loadingCircleToolStripMenuItem1.Visible = false;
            toolStripStatusLabel1.Text = e.Url.ToString() + "加载完毕";
        }

        /// <summary>
        /// 网页加载进度状态栏显示变化
        /// </summary>
        private void webBrowserStrategy_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = true;
            loadingCircleToolStripMenuItem1.Visible = true;
            toolStripStatusLabel1.Text = e.Url.ToString() + "加载中...";
        }

        /// <summary>
        /// WebBrowser加载完毕事件
        /// </summary>
        private void webBrowserStrategy_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //传递用户信息自动登录
            if (m_idLogined == false)
            {
                // The first completed document is treated as the login page: the flag is set first
                // so only one completion runs this branch, then page script hides its login panel
                // and receives the owner ID, an empty second value and the owner name through
                // InitInfo.
                m_idLogined = true;
                webBrowserStrategy.Document.InvokeScript("SetLoginDivStatus", new object[] { false });
                webBrowserStrategy.Document.InvokeScript("InitInfo", new string[] { CallBackClass.OwnerID, "", CallBackClass.OwnerName });

                // After the login script the status bar is left in the loading state; the next
                // DocumentCompleted reaches the else branch and clears it.
                loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = true;
                loadingCircleToolStripMenuItem1.Visible = true;
                toolStripStatusLabel1.Text = e.Url.ToString() + "加载中...";
                // Refresh repaints the strip at once rather than waiting for the next paint cycle.
                statusStrip1.Refresh();
            }
            else
            {
                loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
                loadingCircleToolStripMenuItem1.Visible = false;
                toolStripStatusLabel1.Text = e.Url.ToString() + "加载完毕";
                statusStrip1.Refresh();

                //关闭登陆界面
                HtmlElement loginDiv = webBrowserStrategy.Document.All["login"];
                // Pages without an element whose id or name is "login" need no further handling.
                if (loginDiv == null)
                {
                    return;
                }
                // The inline style is lower-cased and searched for "display: none"; if that text
                // is absent, including when Style is null, the panel counts as visible and is
                // hidden through script. The match depends on the exact spacing, so a style of
                // "display:none" also triggers the call.
                if ((loginDiv.Style ?? "").ToLower().IndexOf("DISPLAY: none".ToLower()) < 0)
                {
                    webBrowserStrategy.Document.InvokeScript("SetLoginDivStatus", new object[] { false });
                }
            }
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void CommonStrategyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disabling the timer stops further ticks; the probes also check IsHandleCreated and
            // IsDisposed before posting, and clearing the field lets a later Load create a new
            // timer.
            m_timer.Enabled = false;
            m_timer = null;
            log.Info("form close");
        }

        /// <summary>
        /// 打开监视器
        /// </summary>
        public void StartSM(string portfolioID, string portfolioCode, string strategyID, string strategyName, string versionID, string publishType)
        {
            // Called from page script; returns silently when the page is not from a configured
            // address or when any of the six values is null or empty.
            if (!IsFromStrategyPage())
            {
                return;
            }
            if (string.IsNullOrEmpty(portfolioID) ||
                string.IsNullOrEmpty(portfolioCode) ||
                string.IsNullOrEmpty(strategyID) ||
                string.IsNullOrEmpty(strategyName) ||
                string.IsNullOrEmpty(versionID) ||
                string.IsNullOrEmpty(publishType))
            {
                return;
            }

            //处理防止死锁
            ThreadPool.QueueUserWorkItem(new WaitCallback(SubThreadStartSM), new string[] { portfolioID, portfolioCode, strategyID, strategyName, versionID, publishType });
        }

        /// <summary>
        /// 子线程启动策略监控
        /// </summary>
        private void SubThreadStartSM(object objs)
        {
            //初始化
            string portfolioID = "";
            string portfolioCode = "";
            string strategyID = "";
            string strategyName = "";
            string versionID = "";
            string publishType = "";
            string[] paraArray = objs as string[];
            // StartSM builds this array with exactly six entries in this order; any other length
            // ends the work item silently.
            if (paraArray.Length != 6)
            {
                return;
            }
            portfolioID = paraArray[0];
            portfolioCode = paraArray[1];
            strategyID = paraArray[2];
            strategyName = paraArray[3];
            versionID = paraArray[4];
            publishType = paraArray[5];

            //策略监控窗体记忆功能
            int X = 0;
            int Y = 0;
            // The defaults open the monitor at the top-left of the primary screen's working area,
            // covering all of it, when no usable saved placement exists.
            int Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            int Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            Point lastLocation = new Point();
            Size lastSize = new Size();
            // A saved placement is used only if X and Y both differ from -32000 and width and
            // height both differ from -1; otherwise the defaults above stay.
            GlobalVariableHelper.GetSMLastLocationInfo(portfolioID, strategyID, ref lastLocation, ref lastSize);
            //数据库无对应的组合和策略视为先前记录无效
            //位置、大小先前记录超出范围视为先前记录无效
            if (lastLocation.X != -32000 && lastLocation.Y != -32000 && lastSize.Width != -1 && lastSize.Height != -1)
            {
                X = lastLocation.X;
                Y = lastLocation.Y;
                Width = lastSize.Width;
                Height = lastSize.Height;
            }
            //加载参数并启动策略监控
            string user = CallBackClass.OwnerID;
            string route = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            // Spaces in the route and in the strategy and owner names are replaced with '◎',
            // because the parameter string is split on spaces. The monitor swaps them back.
            route = route.Replace(' ', '◎');
            // Each option is a flag followed by one space-separated value. The version value joins
            // versionID and publishType with '_'; for example versionID 3 and publishType 1 give
            // "-v 3_1", the same key used below for the start command and the status lookup. The
            // last four options pass the placement chosen above.
            string parameters = "-p " + portfolioID +
                             " -s " + strategyID +
                             " -v " + versionID + "_" + publishType +
                             " -u " + user +
                             " -n " + strategyName.Replace(' ', '◎') +
                             " -a " + CallBackClass.MainControlFormHanlde.ToString() +
                             " -i " + CallBackClass.HostIp +
                             " -t " + CallBackClass.HostPort +
                             " -b " + CallBackClass.OwnerName.Replace(' ', '◎') +
                             " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT +
                             " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT +
                             " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT +
                             " -ut " + CallBackClass.OwnerType +
                             " -m " + portfolioCode +
                             " -sslport " + CallBackClass.SSLPort +
                             " -LoginSeq " + CallBackClass.LoginSequence +   // 增加服务器路由
                             " -LoginRoute " + route +
                             " -LoginSSP " + CallBackClass.Loginss_PortfolioID +
                             " -LoginSSS " + CallBackClass.Loginss_StrategyID +
                             " -LoginSSV " + CallBackClass.Loginss_VersionID +
                             // 窗体记忆参数增加
                             " -x " + X +
                             " -y " + Y +
                             " -w " + Width + //宽
                             " -h " + Height; //高
            log.InfoFormat("open sm ,parameter:{0}", parameters);

            //发送启动指令并等待返回结果
            ControlStrategy((int)SSEnum.Start, portfolioID, strategyID, versionID + "_" + publishType);
            // The start command is sent first, then after 100 ms a query asks for the current
            // status; ControlStrategy logs and swallows any exception, so a failed send shows up
            // only as the timeout below.
            Thread.Sleep(100);
            ControlStrategy((int)SSEnum.Query, portfolioID, strategyID, versionID + "_" + publishType);
            // psv is the dictionary key to poll; it carries the same portfolio, strategy and
            // joined version values as the commands just sent.
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = portfolioID;
            psv.strategyID = strategyID;
            psv.versionID = versionID + "_" + publishType;
            int state = 0;
            DateTime newTime = System.DateTime.Now; //设置该命令开始处理的时间为当前时间           
            // Polls every 100 ms, reading the status under a lock on SsStatusDic, until it equals
            // 1 or CommonData.GetOverTimeSecond() seconds pass; with a limit of 5 that is about 50
            // checks. A missing key leaves state unchanged and a failed read resets it to 0.
            while (state != 1)
            {
                lock (CallBackClass.SsStatusDic)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        try
                        {
                            state = CallBackClass.SsStatusDic[psv].SsStatus;
                        }
                        catch (Exception ex)
                        {
                            SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                            state = 0;
                        }
                    }
                }
                Thread.Sleep(100);
                TimeSpan ts = System.DateTime.Now - newTime;
                // On timeout the strategy name is shown in a warning and the monitor is not
                // opened.
                if (ts.TotalSeconds >= CommonData.GetOverTimeSecond()) //如果处理命令超时则退出
                {
                    log.Info("启动策略超时，无法启动并打开监视！");
                    MessageBox.Show(string.Format("启动策略'{0}'超时，无法启动并打开监视！", strategyName), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            if (state != 1)
            {
                MessageBox.Show("无法启动该策略，请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //使用策略监控.dll SMLibrary.dll中的方法展示监控窗体
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // The monitor is created on the UI thread through BeginInvoke, and only while the
                // form still has a live handle; a form closed during the wait opens nothing.
                BeginInvoke(new UIThreadShowSMHander(UIThreadShowSM), parameters);
            }
        }

        private void UIThreadShowSM(string parameters)
        {
            SMLibrary.StrategyMonitorHandler.GetInstance().RunStrategyMonitor(parameters);
        }

        /// <summary>
        ///  开启策略监控界面下的策略启停控制
        /// </summary>
        /// <param name="operateType">0：启动策略命令；1：查询监视状态命令；</param>
        public void StrategyControl(int operateType, string portfolioID, string strategyID, string versionID)
        {
            // Unlike the Start methods, this passes its arguments straight to ControlStrategy once
            // the origin check passes.
            if (!IsFromStrategyPage())
            {
                return;
            }
            ControlStrategy(operateType, portfolioID, strategyID, versionID);
        }

        private void ControlStrategy(int operateType, string portfolioID, string strategyID, string versionID)
        {
            try
            {
                // All three IDs and the owner ID are trimmed before the command is sent.
                ControlSSInstance.GetInstance().ControlSSMethod(operateType, portfolioID.Trim(), strategyID.Trim(), versionID.Trim(), CallBackClass.OwnerID.Trim());
            }
            catch (Exception ebs)
            {
                string errMsg = "\r\nOperatorType:" + operateType + "PortfolioID:" + portfolioID.Trim() + "StrategyID:" + strategyID.Trim() + "VersionID:" + versionID.Trim();
                // Exceptions are only logged at Debug level and not rethrown, so callers cannot
                // tell a failed command from a sent one.
                log.Debug("StrategyControl出现错误，日志将提供详细内容:" + ebs.Message + "/r/n 参数：" + errMsg);
            }
        }

        /// <summary>
        /// 启动监控器
        /// </summary>
        public void StartOpenSM(string portfolioID, string portfolioCode, string strategyID, string strategyName, string versionID, string publishType)
        {
            // Script-facing alias that behaves exactly like StartSM, including the origin and
            // argument checks.
            StartSM(portfolioID, portfolioCode, strategyID, strategyName, versionID, publishType);
        }

        /// <summary>
        /// 启动调试器
        /// </summary>
        public void StartDM(string portfolioID, string portfolioCode, string strategyID, string strategyName, string versionID, string publishType)
        {
            if (!IsFromStrategyPage())
            {
                return;
            }
            if (string.IsNullOrEmpty(portfolioID) ||
                string.IsNullOrEmpty(portfolioCode) ||
                string.IsNullOrEmpty(strategyID) ||
                string.IsNullOrEmpty(strategyName) ||
                string.IsNullOrEmpty(versionID) ||
                string.IsNullOrEmpty(publishType))
            {
                return;
            }


            string user = CallBackClass.OwnerID;//初始化标识

            //查找该策略是否可收费
            DTSStrategyListTableAccess table = new DTSStrategyListTableAccess();
            // Single quotes in strategyID are doubled so the value stays inside the SQL string
            // literal; only IsCharge is read from the result.
            string query = string.Format(" SELECT ChargeDescription, PublicVersionID,IsCharge,StrategyID FROM DTSStrategyListTable WHERE StrategyID  = '{0}'", strategyID.Replace("'", "''"));
            System.Data.DataTable dt = table.QueryTableSyncDBData(CallBackClass.ClientSession, query);

            // Stays "0" when no row matches; if several rows match, the first row's trimmed
            // IsCharge is used.
            string isCharge = "0";

            if (dt.Rows.Count > 0)
            {
                isCharge = dt.Rows[0]["IsCharge"].ToString().Trim();
            }

            // Built like the monitor's options but without placement, route or login options, and
            // with -Encrypt 1 and -IsCharge added; the leading space and the trailing space in
            // "-Encrypt 1 " keep the flags separated.
            string parameters = " -p " + portfolioID +
                                " -s " + strategyID +
                                " -v " + versionID + "_" + publishType +
                                " -u " + user +
                                " -n " + strategyName.Replace(' ', '◎') +
                                " -a " + CallBackClass.MainControlFormHanlde.ToString() +
                                " -i " + CallBackClass.HostIp +
                                " -t " + CallBackClass.HostPort +
                                " -b " + CallBackClass.OwnerName.Replace(' ', '◎') +
                                " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT +
                                " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT +
                                " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT +
                                " -Encrypt 1 " +
                                "-IsCharge " + isCharge;
            log.InfoFormat("open dm ,parameter:{0}", parameters);
            // The debugger is opened directly on the calling thread with no start command or
            // status wait, unlike StartSM.
            DebugMonitor.DebugMonitorHandler.GetInstance().ShowMainForm(parameters);
        }

        /// <summary>
        /// 启动测试器
        /// </summary>
        public void StartTM(string portfolioID, string portfolioCode, string strategyID, string strategyName, string versionID, string publishType)
        {
            if (!IsFromStrategyPage())
            {
                return;
            }
            if (string.IsNullOrEmpty(portfolioID)
               || string.IsNullOrEmpty(portfolioCode)
               || string.IsNullOrEmpty(strategyID)
               || string.IsNullOrEmpty(strategyName)
               || string.IsNullOrEmpty(versionID)
               || string.IsNullOrEmpty(publishType))
            {
                return;
            }
            string user = CallBackClass.OwnerID;
            // The tester gets the monitor's identity options plus -Encrypt 1, but no strategy
            // name, placement or route options.
            string parameters = "-p " + portfolioID +
                             " -s " + strategyID +
                             " -v " + versionID + "_" + publishType +
                             " -u " + user +
                             " -a " + CallBackClass.MainControlFormHanlde.ToString() +
                             " -i " + CallBackClass.HostIp +
                             " -t " + CallBackClass.HostPort +
                             " -b " + CallBackClass.OwnerName.Replace(' ', '◎') +
                             " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT +
                             " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT +
                             " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT +
                             " -ut " + CallBackClass.OwnerType +
                             " -m " + portfolioCode +
                             " -Encrypt 1 ";
            log.InfoFormat("open dm ,parameter:{0}", parameters);
            TestMonitor.TestMonitorHandler.GetInstance().ShowMainForm(parameters);
        }

        protected override void DefWndProc(ref Message m)
        {

            // Intercepts WM_QUERYOPEN, which Windows sends when a minimized window is about to be
            // restored, to require unlocking first while the screen is locked.
            switch (m.Msg)
            {
                case LuaFrameWork.SystemFile.MethodFormCppDll.WM_QUERYOPEN://窗口图标化时 
                    {
                        if (CallBackClass.ScreenIsUnLocked == false)
                        {
                            // Only an OK from the unlock form lets the message reach the default
                            // procedure and posts a notice to the main control window; in both
                            // outcomes the method returns here, so a cancelled unlock never passes
                            // the message on.
                            if (CallBackClass.ShowUnlockForm() == System.Windows.Forms.DialogResult.OK)
                            {
                                CallBackClass.ScreenIsUnLocked = true;
                                base.DefWndProc(ref m);

                                LuaFrameWork.SystemFile.MethodFormCppDll.PostMessage(LuaFrameWork.CallBackClass.MainControlFormHanlde, 142, 0, 0);
                            }
                            return;
                        }
                        // When the screen is already unlocked the message is handled normally.
                        base.DefWndProc(ref m);
                        break;
                    }
                default:
                    {
                        base.DefWndProc(ref m);
                        break;
                    }
            }
        }

        /// <summary>
        /// 常用策略关闭处理事件
        /// </summary>
        private void CommonStrategyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("form close");

            // WM_COPYDATA消息处理——三步：发送方，接收方，做逻辑处理
            // 1.封装WM_COPYDATA消息 
            // 2.发送WM_COPYDATA消息给接收方
            // 3.逻辑处理
            string machineInfo = this.Handle + ",Close CommonStrategyForm";
            // The text is the form's handle followed by ",Close CommonStrategyForm"; for example
            // handle 1234 gives a 29-character string.
            IntPtr ptr;
            // StringToHGlobalUni copies the text as UTF-16 into unmanaged memory with a trailing
            // null, which must be released with FreeHGlobal below.
            ptr = Marshal.StringToHGlobalUni(machineInfo);

            MethodFormCppDll.COPYDATASTRUCT myCopyDataStruct;
            myCopyDataStruct = new MethodFormCppDll.COPYDATASTRUCT();
            myCopyDataStruct.dwData = new IntPtr(59);//数据标识
            // cbData counts only the characters' UTF-16 bytes, not the trailing null: 29
            // characters give 58 bytes.
            myCopyDataStruct.cbData = machineInfo.Length * 2;//发送字符串的大小，以字节为单位，垮进程传输字符串必须使用Unicode编码方式，所以字符长度*2就是字节数
            myCopyDataStruct.lpData = ptr;//发送的字符串

            // The receiver reads the buffer while handling the message, so it is freed only after
            // SendMessage returns.
            MethodFormCppDll.SendMessage(CallBackClass.MainControlFormHanlde, WM_COPYDATA, 0, ref myCopyDataStruct);
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// 点击重新连接控件
        /// </summary>
        private void toolStripSplitButtonReconnect_Click(object sender, EventArgs e)
        {
            // Re-runs the initial probe, which loads the first reachable address again.
            BindWebBrowserURL();
        }
    }
}
