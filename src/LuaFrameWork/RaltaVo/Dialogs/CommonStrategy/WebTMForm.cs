/*
 * Hosts a web page in an embedded browser and lets that page's script start the strategy monitor,
 * debug monitor and test monitor tools. The page address is picked from a comma-separated list in
 * CallBackClass.WebTMURL by sending HEAD requests on thread-pool threads, and the first address
 * that answers 200 OK is loaded on the UI thread. A 30-second timer re-probes the list and reloads
 * the page when a round succeeds after a round in which every probe failed. m_lockobj keeps the
 * probes from running at the same time, and m_NetworkIsConnected carries the last timer result
 * from one round to the next. The form also keeps a locked screen from being restored until it is
 * unlocked, and it sends a WM_COPYDATA notice to the main control window when it closes.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

using log4net;

using DataAccess.Data;
using DebugMonitor;
using RaltaVo.Common;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.CustomerControls;
using SMLibrary;
using TestMonitor;

#endregion

namespace RaltaVo.Dialogs.CommonStrategy
{
	/// <summary>
	/// ComVisible is required because the form is assigned as the browser's ObjectForScripting,
	/// which exposes its public Start* methods to page script through window.external.
	/// </summary>
	[ComVisible(true)]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class WebTMForm : BaseParentForm
    {
         	protected readonly ILog log = log4net.LogManager.GetLogger(
			System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Message id used in CommonStrategyForm_FormClosed to pass a string to the main control
        /// window.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Sent to a minimized window when it is about to be restored; it is intercepted in
        /// DefWndProc.
        /// </summary>
        private const int WM_QUERYOPEN = 0x0013;

        /// <summary>
        /// Posted to the main control window after a successful unlock in DefWndProc.
        /// </summary>
        private const int WM_SCREEN_UNLOCKED = 0x008E;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.WebBrowser webBrowserStrategy;

        private System.Windows.Forms.StatusStrip statusStrip1;

        private LoadingCircleToolStripMenuItem loadingCircleToolStripMenuItem1;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;

        private ButtonToolStripItem buttonToolStripItem1;

        /// <summary>
        /// Held by both CheckURL and CheckURL4Timer, so an initial or reconnect probe and a timer
        /// probe run one after the other.
        /// </summary>
        private object m_lockobj = new object();

        /// <summary>
        /// Created once in WebTMForm_Load. A System.Timers.Timer without a SynchronizingObject
        /// raises Elapsed on a thread-pool thread.
        /// </summary>
        private System.Timers.Timer m_timer;

        /// <summary>
        /// Stays false until the first DocumentCompleted and is then set true, so the
        /// login-initialisation scripts run only for that first completed document.
        /// </summary>
        private bool m_idLogined = false;

        /// <summary>
        /// Starts out true, so a successful probe in the first timer round does not reload the
        /// page; only a success after a failed round does.
        /// </summary>
        private bool m_NetworkIsConnected = true;
               
		public WebTMForm()
        {
			InitializeComponent();

            CommonClass.SetFormIcon(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.loadingCircleToolStripMenuItem1 = new LoadingCircleToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonToolStripItem1 = new ButtonToolStripItem();
            this.webBrowserStrategy = new System.Windows.Forms.WebBrowser();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadingCircleToolStripMenuItem1,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.buttonToolStripItem1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 256);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(620, 29);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // loadingCircleToolStripMenuItem1
            // 
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.AccessibleName = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = System.Drawing.Color.DarkGreen;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 6;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Location = new System.Drawing.Point(1, 2);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 9;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 7;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 100;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Size = new System.Drawing.Size(22, 27);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 4;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.StylePreset = LoadingCircle.StylePresets.Firefox;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.TabIndex = 1;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Text = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Size = new System.Drawing.Size(22, 27);
            this.loadingCircleToolStripMenuItem1.Text = "loadingCircleToolStripMenuItem1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(59, 24);
            this.toolStripStatusLabel1.Text = "加载中...";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(11, 24);
            this.toolStripStatusLabel2.Text = "|";
            // 
            // buttonToolStripItem1
            // 
            this.buttonToolStripItem1.LoadingButton.AccessibleName = "buttonToolStripItem1";
            this.buttonToolStripItem1.LoadingButton.Location = new System.Drawing.Point(93, 2);
            this.buttonToolStripItem1.LoadingButton.Name = "buttonToolStripItem1";
            this.buttonToolStripItem1.LoadingButton.Size = new System.Drawing.Size(90, 27);
            this.buttonToolStripItem1.LoadingButton.TabIndex = 2;
            this.buttonToolStripItem1.LoadingButton.Text = "重新连接";
            this.buttonToolStripItem1.Name = "buttonToolStripItem1";
            this.buttonToolStripItem1.Size = new System.Drawing.Size(90, 27);
            this.buttonToolStripItem1.Text = "重新连接";
            this.buttonToolStripItem1.ToolTipText = "重新连接网页";
            this.buttonToolStripItem1.Click += new System.EventHandler(this.toolStripSplitButtonReconnect_Click);
            // 
            // webBrowserStrategy
            // 
            this.webBrowserStrategy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserStrategy.Location = new System.Drawing.Point(0, 0);
            this.webBrowserStrategy.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserStrategy.Name = "webBrowserStrategy";
            this.webBrowserStrategy.Size = new System.Drawing.Size(620, 256);
            this.webBrowserStrategy.TabIndex = 0;
            // 
            // WebTMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 285);
            this.Controls.Add(this.webBrowserStrategy);
            this.Controls.Add(this.statusStrip1);
            this.Name = "WebTMForm";
            this.Text = "常用策略";
            this.Load += new System.EventHandler(this.WebTMForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CommonStrategyForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommonStrategyForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void WebTMForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            log.InfoFormat("form load 回测策略[当前用户号:{0};当前用户名:{1}] URL:{2}", CallBackClass.OwnerID, CallBackClass.OwnerName, CallBackClass.WebTMURL);

            this.Text = String.Format("回测策略[当前用户号:{0};当前用户名:{1}]", CallBackClass.OwnerID, CallBackClass.OwnerName);

           // Probing runs on the thread pool so that Load does not wait on network attempts of up
           // to 3 seconds per URL.
           BindWebBrowserURL();
           
            // The timer is created only once; CommonStrategyForm_FormClosing disables it and
            // clears the field.
            if (m_timer == null)
            {
                m_timer = new System.Timers.Timer();
                m_timer.Elapsed += new System.Timers.ElapsedEventHandler(m_timer_Elapsed);
                // 30000 ms gives one probe round every 30 seconds.
                m_timer.Interval = 30000;
                m_timer.Enabled = true;
            }
        }

        void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            BindWebBrowserURL4Timer();
        }

        private void BindWebBrowserURL()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(SubThreadCheckURL), null);
        }

        private void BindWebBrowserURL4Timer()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(SubThreadCheckURL4Timer), null);
        }
       
        private void SubThreadCheckURL(object obj)
        {
            // When the URL list is an empty string, nothing is probed and the browser stays blank.
            if (CallBackClass.WebTMURL != "")
            {
                CheckURL();
                // BeginInvoke needs a live window handle, so the Focus call is queued to the UI
                // thread only while the form exists and is not disposed.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate { webBrowserStrategy.Focus(); }));
                }
            }
        }

        private void SubThreadCheckURL4Timer(object obj)
        {
            if (CallBackClass.WebTMURL != "")
            {
                CheckURL4Timer();
            }
        }
        
        private void CheckURL()
        {
            lock (m_lockobj)
            {
                string[] strUrlArray = CallBackClass.WebTMURL.Split(',');
                string strValidUrl = "";
                foreach (string url in strUrlArray)
                {
                    try
                    {
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                        // HEAD returns only the status and headers; the 3000 ms timeout limits
                        // each attempt.
                        request.Method = "HEAD";
                        request.Timeout = 3000;

                        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                        {
                            // A success status other than 200 is neither accepted nor logged, and
                            // the loop moves on to the next URL.
                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                strValidUrl = url;
                                break;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure, such as a malformed URL, a timeout or an error status
                        // raised as a WebException, is logged, and the next URL is tried.
                        log.InfoFormat("URL:'{0}' is not available !", url);
                    }
                }

                // When no URL answers, the browser keeps whatever it was showing.
                if (strValidUrl != "" && this.IsHandleCreated && !this.IsDisposed)
                {
                    // SetOftenUsedStrategyURL touches the WebBrowser control, so it is marshalled
                    // to the UI thread.
                    this.BeginInvoke(new StringParameterHandler(SetOftenUsedStrategyURL), new object[] { strValidUrl });
                }
            }
        }

        private void CheckURL4Timer()
        {
            bool bHaveURLValid = false;

            lock (m_lockobj)
            {
                string[] strUrlArray = CallBackClass.WebTMURL.Split(',');

                // Unlike CheckURL, this loop does not stop at the first success, so every URL is
                // probed in each round.
                foreach (string url in strUrlArray)
                {
                    try
                    {
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                        request.Method = "HEAD";
                        request.Timeout = 3000;

                        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                        {
                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                bHaveURLValid = true;

                                // The flag is set true before the reload is queued, so later OK
                                // answers in the same round queue nothing more. Trace: in round 1
                                // every probe fails and the flag becomes false; in round 2 the
                                // first OK sets it true and queues a reload, and a second OK sees
                                // true and does nothing.
                                if (!IsJustNowNetworkConnected() && this.IsHandleCreated && !this.IsDisposed)
                                {
                                    SaveNetworkConnectedInfo();
                                    // BindWebBrowserURL queues CheckURL on the pool, and that
                                    // probe waits on m_lockobj until this round releases it.
                                    this.BeginInvoke(new VoidParameterHandler(BindWebBrowserURL), null);
                                }
                                
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        log.InfoFormat("URL:'{0}' is not available !", url);
                    }
                }

                // A round with no 200 OK answer marks the network as disconnected, which arms the
                // reload for the next successful round.
                if (!bHaveURLValid)
                {
                    SaveNetworkDisConnectedInfo();
                }

            }

        }

        private void SaveNetworkDisConnectedInfo()
        {
            this.m_NetworkIsConnected = false;
        }

        private void SaveNetworkConnectedInfo()
        {
            this.m_NetworkIsConnected = true;
        }

        /// <summary>
        /// Reports the state recorded by the previous timer round, which is true before any round
        /// has run.
        /// </summary>
        private bool IsJustNowNetworkConnected()
        {
            return this.m_NetworkIsConnected;
        }

        /// <summary>
        /// These delegate types let BeginInvoke run SetOftenUsedStrategyURL and BindWebBrowserURL
        /// on the UI thread.
        /// </summary>
        private delegate void StringParameterHandler(string url);

        private delegate void VoidParameterHandler();

        /// <summary>
        /// Setting Url starts navigation. Assigning this form as ObjectForScripting lets page
        /// script call the public Start* methods, and ScriptErrorsSuppressed hides the browser's
        /// script error dialogs.
        /// </summary>
        private void SetOftenUsedStrategyURL(string url)
        {
            this.webBrowserStrategy.Url = new System.Uri(url);
            this.webBrowserStrategy.AllowWebBrowserDrop = false;
            this.webBrowserStrategy.ObjectForScripting = this;
            this.webBrowserStrategy.ScriptErrorsSuppressed = true;
            this.webBrowserStrategy.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowserStrategy_DocumentCompleted);
            this.webBrowserStrategy.Navigating +=new WebBrowserNavigatingEventHandler(webBrowserStrategy_Navigating);
            this.webBrowserStrategy.Navigated += new WebBrowserNavigatedEventHandler(webBrowserStrategy_Navigated);
        }

        /// <summary>
        /// Navigated stops and hides the spinner and shows the loaded URL as finished.
        /// </summary>
        private void webBrowserStrategy_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            this.loadingCircleToolStripMenuItem1.Visible = false;
            this.toolStripStatusLabel1.Text = e.Url.ToString() + "加载完毕";
        }

        /// <summary>
        /// Navigating starts and shows the spinner with the target URL.
        /// </summary>
        void webBrowserStrategy_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = true;
            this.loadingCircleToolStripMenuItem1.Visible = true;
            this.toolStripStatusLabel1.Text = e.Url.ToString() + "加载中...";
        }

        /// <summary>
        /// On the first completed document, the page's SetLoginDivStatus(false) and InitInfo(owner
        /// id, "", owner name) are called and the spinner is left running. Each later completion
        /// stops the spinner and hides the login element again if it is still visible.
        /// </summary>
        void webBrowserStrategy_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //加载完画面中User Control,设置Org和Web Url及User ID
            //=============================================
            if (!m_idLogined)
            {
                m_idLogined = true;
                webBrowserStrategy.Document.InvokeScript("SetLoginDivStatus", new object[] { false });
                webBrowserStrategy.Document.InvokeScript("InitInfo", new string[] { CallBackClass.OwnerID, "", CallBackClass.OwnerName });
                this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = true;
                this.loadingCircleToolStripMenuItem1.Visible = true;
                this.toolStripStatusLabel1.Text = e.Url.ToString() + "加载中...";
                this.statusStrip1.Refresh();
            }
            else
            {
                this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
                this.loadingCircleToolStripMenuItem1.Visible = false;
                this.toolStripStatusLabel1.Text = e.Url.ToString() + "加载完毕";
                this.statusStrip1.Refresh();

                // When the page has no element with id "login", nothing more is done.
                HtmlElement loginDiv = webBrowserStrategy.Document.All["login"];
                if (loginDiv == null)
                {
                    return;
                }
                // The match ignores case but needs the exact spacing. Style "DISPLAY: NONE"
                // matches, so no call is made. Style "display:none" or a null style does not
                // match, so SetLoginDivStatus(false) is called.
                if ((loginDiv.Style ?? "").ToLower().IndexOf("DISPLAY: none".ToLower()) < 0)
                {
                    webBrowserStrategy.Document.InvokeScript("SetLoginDivStatus", new object[] { false });
                }
            }
            //=============================================
        }

        /// <summary>
        /// After the timer is disabled, an Elapsed call that is already queued can still run; the
        /// IsHandleCreated and IsDisposed checks keep its BeginInvoke off a closed form.
        /// </summary>
        private void CommonStrategyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_timer.Enabled = false;
            m_timer = null;
            log.Info("form close");
        }

        /// <summary>
        /// Returns silently if any argument is null or empty. Otherwise it builds a space-separated
        /// option string and hands it to the strategy monitor.
        /// </summary>
        public void StartSM(string portfolioID, string portfolioCode, string strategyID, string strategyName, string versionID, string publishType)
        {
            if (string.IsNullOrEmpty(portfolioID)
                || string.IsNullOrEmpty(portfolioCode)
                || string.IsNullOrEmpty(strategyID)
                || string.IsNullOrEmpty(strategyName)
                || string.IsNullOrEmpty(versionID)
                || string.IsNullOrEmpty(publishType))
            {
                return;
            }

            string strCustomerID = CallBackClass.OwnerID;
            string strRouteInfo = LuaFrameWork.CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            // Spaces are replaced with '◎' so each value stays a single space-delimited token; for
            // example, the name "My Strategy" becomes "My◎Strategy".
            strRouteInfo = strRouteInfo.Replace(' ', '◎');

            // The -v value joins the version and publish type with an underscore, so versionID "3"
            // and publishType "1" give "3_1".
            string strMsg = "-p " + portfolioID + " -s " + strategyID + " -v " + versionID + "_" + publishType
                    + " -u " + strCustomerID + " -n " + strategyName.Replace(' ', '◎') + " -a " + CallBackClass.MainControlFormHanlde.ToString() + " -i "
                    + CallBackClass.HostIp + " -t " + CallBackClass.HostPort + " -b " + CallBackClass.OwnerName.Replace(' ', '◎') + " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT
                    + " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT + " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT
                    + " -ut " + CallBackClass.OwnerType + " -m " + portfolioCode
                    + " -sslport " + CallBackClass.SSLPort
                    + " -LoginSeq " + CallBackClass.LoginSequence
                    + " -LoginRoute " + strRouteInfo
                    + " -LoginSSP " + CallBackClass.Loginss_PortfolioID
                    + " -LoginSSS " + CallBackClass.Loginss_StrategyID
                    + " -LoginSSV " + CallBackClass.Loginss_VersionID;

            log.InfoFormat("open sm ,parameter:{0}", strMsg);
            StrategyMonitorHandler.GetInstance().RunStrategyMonitor(strMsg);
        }

        /// <summary>
        /// Asks the strategy service to start the strategy, then waits on the calling thread until
        /// its status reaches 1 before opening the monitor. If the wait times out, a warning is
        /// shown and StartSM is not called.
        /// </summary>
        public void StartOpenSM(string portfolioID, string portfolioCode, string strategyID, string strategyName, string versionID, string publishType)
        {
            String strCustomerID = CallBackClass.OwnerID;

            //=============================================
            CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, versionID + "_" + publishType, strCustomerID);
            //=============================================
            //--begin--================== 跟策略服务同步状态

            CallBackClass.PSV psv = new CallBackClass.PSV();
            // The key must match the one the status updates use, including the
            // "version_publishType" form of versionID.
            psv.portfolioID = portfolioID;
            psv.strategyID = strategyID;
            psv.versionID = versionID + "_" + publishType;

            int status = 0;
            DateTime time = DateTime.Now;
            while (status != 1)
            {
                // SsStatusDic is read under its own lock because other code writes to it.
                lock (CallBackClass.SsStatusDic)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        try
                        {
                            status = CallBackClass.SsStatusDic[psv].SsStatus;
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                            // A read error is logged and counted as "not started yet", so polling
                            // continues.
                            status = 0;
                        }
                    }
                }

                // Polls every 100 ms. The elapsed time is checked after each sleep against the
                // limit from CommonData.GetOverTimeSecond().
                System.Threading.Thread.Sleep(100);
                TimeSpan span = DateTime.Now - time;
                if (span.TotalSeconds >= DataAccess.Data.CommonData.GetOverTimeSecond())
                {
                    MessageBox.Show(String.Format("启动策略'{0}'超时，无法启动并打开监视！", strategyName), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            //--end--==================
            StartSM(portfolioID, portfolioCode, strategyID, strategyName, versionID, publishType);

        }

        /// <summary>
        /// Returns silently if any argument is empty. Otherwise it looks up whether the strategy is
        /// charged and passes that, with -Encrypt 1, to the debug monitor.
        /// </summary>
        public void StartDM(string portfolioID, string portfolioCode, string strategyID, string strategyName, string versionID, string publishType)
        {
            if (string.IsNullOrEmpty(portfolioID)
               || string.IsNullOrEmpty(portfolioCode)
               || string.IsNullOrEmpty(strategyID)
               || string.IsNullOrEmpty(strategyName)
               || string.IsNullOrEmpty(versionID)
               || string.IsNullOrEmpty(publishType))
            {
                return;
            }

            String strCustomerID = CallBackClass.OwnerID;

            //查询该策略是否收费,如果不收费,传给策略程序,不检验权限(如果策略为收费对应版本为空)
            //===============================================================================
            DTSStrategyListTableAccess dsclt = new DTSStrategyListTableAccess();
            // Doubling single quotes keeps the id inside the SQL literal, so "a'b" becomes 'a''b'.
            string strSelectSql = string.Format(" SELECT ChargeDescription, PublicVersionID,IsCharge,StrategyID FROM DTSStrategyListTable WHERE StrategyID  = '{0}'", strategyID.Replace("'", "''"));
            DataTable dt = dsclt.QueryTableSyncDBData(CallBackClass.ClientSession, strSelectSql);
            string isCharge = "0";//0:不收费,1收费
            // If there is no matching row, isCharge stays "0"; otherwise the first row's trimmed
            // IsCharge value is used.
            if (dt.Rows.Count > 0)
            {
                isCharge = dt.Rows[0]["IsCharge"].ToString().Trim();
            }
            //===============================================================================

            string strMsg = " -p " + portfolioID + " -s " + strategyID + " -v " + versionID + "_" + publishType
                    + " -u " + strCustomerID + " -n " + strategyName.Replace(' ', '◎') + " -a " + CallBackClass.MainControlFormHanlde.ToString() + " -i "
                    + CallBackClass.HostIp + " -t " + CallBackClass.HostPort + " -b " + CallBackClass.OwnerName.Replace(' ', '◎') + " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT
                    + " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT + " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT + " -Encrypt 1 -IsCharge " + isCharge;//如为1则加密

            log.InfoFormat("open dm ,parameter:{0}", strMsg);
            DebugMonitorHandler.GetInstance().ShowMainForm(strMsg);            
        }

        /// <summary>
        /// Builds options like StartSM but without -n or the login options, adds -Encrypt 1, and
        /// opens the test monitor.
        /// </summary>
        public void StartTM(string portfolioID, string portfolioCode, string strategyID, string strategyName, string versionID, string publishType)
        {
            if (string.IsNullOrEmpty(portfolioID)
               || string.IsNullOrEmpty(portfolioCode)
               || string.IsNullOrEmpty(strategyID)
               || string.IsNullOrEmpty(strategyName)
               || string.IsNullOrEmpty(versionID)
               || string.IsNullOrEmpty(publishType))
            {
                return;
            }

            String strCustomerID = CallBackClass.OwnerID;

            string strMsg = "-p " + portfolioID + " -s " + strategyID + " -v " + versionID + "_" + publishType
                    + " -u " + strCustomerID + " -a " + CallBackClass.MainControlFormHanlde.ToString() + " -i "
                    + CallBackClass.HostIp + " -t " + CallBackClass.HostPort + " -b " + CallBackClass.OwnerName.Replace(' ', '◎') + " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT
                    + " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT + " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT
                    + " -ut " + CallBackClass.OwnerType + " -m " + portfolioCode + " -Encrypt 1 ";

            log.InfoFormat("open dm ,parameter:{0}", strMsg);
            TestMonitorHandler.GetInstance().ShowMainForm(strMsg);
        }

        /// <summary>
        /// While the screen is locked, restoring the window needs a successful unlock dialog. If
        /// the dialog is cancelled, base handling is skipped and m.Result stays zero, which tells
        /// Windows to keep the window minimized.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            int msg = m.Msg;
            switch (msg)
            {
                case WM_QUERYOPEN:
                    {                        
                        if (!LuaFrameWork.CallBackClass.ScreenIsUnLocked)
                        {
                            if (LuaFrameWork.CallBackClass.ShowUnlockForm() == DialogResult.OK)
                            {
                                LuaFrameWork.CallBackClass.ScreenIsUnLocked = true;
                                base.DefWndProc(ref m);
                                // The main control window is told about the unlock only after
                                // default processing has let the restore go ahead.
                                LuaFrameWork.SystemFile.MethodFormCppDll.PostMessage(LuaFrameWork.CallBackClass.MainControlFormHanlde, WM_SCREEN_UNLOCKED, 0, 0);
                            }
                        }
                        else
                        {
                            base.DefWndProc(ref m);
                        }
                    }
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;                
            }
        }

        private void CommonStrategyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("form close");

            // For a window handle of 132456, the message is "132456,Close WebTMForm", which is 22
            // characters.
            string mg = this.Handle.ToString() + ",Close WebTMForm";
            IntPtr lpData = Marshal.StringToHGlobalUni(mg);
            MethodFormCppDll.COPYDATASTRUCT cds = new MethodFormCppDll.COPYDATASTRUCT();
            cds.dwData = (IntPtr)60;
            // The byte count is UTF-16 length times 2, 44 bytes in that example, with no
            // terminator counted. The value 60 in dwData tags the message for the receiver.
            cds.cbData = mg.Length * 2;
            cds.lpData = lpData;
            MethodFormCppDll.SendMessage(CallBackClass.MainControlFormHanlde, WM_COPYDATA, 0, ref cds);
            // SendMessage returns only after the receiver has handled the message, so the buffer
            // can be freed right away.
            Marshal.FreeHGlobal(lpData);
        }

        /// <summary>
        /// The reconnect button reruns the same probe as form load.
        /// </summary>
        private void toolStripSplitButtonReconnect_Click(object sender, EventArgs e)
        {
            BindWebBrowserURL();
        }
    }
}
