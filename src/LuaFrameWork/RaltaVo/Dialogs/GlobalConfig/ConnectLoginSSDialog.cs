/*
 * Shows a wait dialog while a thread-pool thread polls, every 3 seconds, the shared connection
 * flags and server status dictionary in CallBackClass. It keeps asking for a status update of the
 * login PSV until that entry reads 1, then asks the login helper to send a reconnect message. When
 * OnSSEventMessage later receives a ReconnectEvent, the login sequence is stored, a login history
 * row is written under a new session GUID, and the dialog result becomes OK. Closing without that
 * OK asks the user whether to exit the system, and once a close goes ahead, m_closed stops the
 * polling thread at its next wake.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DataAccess.Data;

using LuaFrameWork.SystemFile;
using LuaFrameWork;
using log4net;
using StrategyMonitor.SMGui;
using StrategyMonitor.Server;

namespace RaltaVo.Dialogs.GlobalConfig
{
    /// <summary>
    /// Waits for the login server connection and sends the reconnect request.
    /// </summary>
    public class ConnectLoginSSDialog : BaseDialog, StrategyMonitor.Server.IEventListener
    {
        private static readonly ILog q = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set true only by OnLoginSSReconnectEvent; FormClosing reads it to choose between the
        /// exit prompt and an OK result.
        /// </summary>
        private bool m_dialogResultIsOK;
        /// <summary>
        /// Volatile because FormClosing writes it on the UI thread while the polling thread reads
        /// it.
        /// </summary>
        private volatile bool m_closed;
        public ConnectLoginSSDialog()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        void ConnectLoginSSDialog_Load(object sender, EventArgs e)
        {
            q.Info("form load");
            // Reset on every load so a reused instance starts polling again and waits for a new
            // reconnect reply.
            m_dialogResultIsOK = false;
            m_closed = false;
            ThreadPool.QueueUserWorkItem(this.SubThreadCheckConnectLoginSS);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the UI is only touched through BeginInvoke and only
        /// while the handle exists and the form is not disposed. It loops until the form closes, or
        /// until all three links are up and the status entry for the login PSV reads 1, and only in
        /// the latter case sends the reconnect request.
        /// </summary>
        private void SubThreadCheckConnectLoginSS(object obj)
        {
            // Key for the login server's entry in SsStatusDic, built from the login portfolio,
            // strategy and version IDs.
            CallBackClass.PSV serverPSV = new CallBackClass.PSV();
            serverPSV.portfolioID = CallBackClass.Loginss_PortfolioID;
            serverPSV.strategyID = CallBackClass.Loginss_StrategyID;
            serverPSV.versionID = CallBackClass.Loginss_VersionID;

            // BeginInvoke needs a created handle, so UI updates from this thread are skipped when
            // there is none.
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(new RefreshMsgHandler(RefreshMsg), new object[] { "正在连接后台服务器，请稍等..." });

            while (true)
            {
                // The sleep comes before every check, so even a fully connected state waits at
                // least 3 seconds before anything is sent.
                Thread.Sleep(3000); 	//休息3秒
                // A close is noticed here, up to 3 seconds after it happens; returning skips the
                // reconnect request.
                if (m_closed || this.IsDisposed)
                    return;
                // All three flags must be true; if any is false the loop just sleeps and checks
                // again.
                if (CallBackClass.IsConnectState)
                {
                    if (CallBackClass.IsConnectSCS)
                    {
                        if (CallBackClass.IsConnectSSL)
                        {
                            if (this.IsHandleCreated && !this.IsDisposed)
                                this.BeginInvoke(new RefreshMsgHandler(RefreshMsg), new object[] { "正在连接登录服务器，请稍等..." });
                            lock (CallBackClass.SsStatusDic)
                            {
                                // A missing entry and any status other than 1 are handled alike.
                                // The check reads the dictionary under a lock on it.
                                if (!CallBackClass.SsStatusDic.ContainsKey(serverPSV) || CallBackClass.SsStatusDic[serverPSV].SsStatus != 1)
                                {
                                    // Asks for a fresh status of the login PSV, then continue
                                    // sleeps and rechecks; the dictionary entry is read again on
                                    // the next pass.
                                    CallBackClass.ControlSS(0, serverPSV.portfolioID, serverPSV.strategyID, serverPSV.versionID, CallBackClass.Loginss_UserID); 	//更新SS状态
                                    continue;
                                }
                            }
                            // Reached only when all flags are up and the entry reads 1.
                            break;
                        }
                    }
                }
            }
            // Reached only through the break above and runs on the pool thread, not the UI thread.
            SendReconnectLoginSSMsg();
        }

        private delegate void RefreshMsgHandler(string msg);
        private void RefreshMsg(string msg)
        {
            // The login-server message is posted on every 3-second pass, so repeats are dropped
            // here to avoid logging it again each time.
            if (label1.Text == msg)
                return;
            q.Info(msg);
            label1.Text = msg;
        }

        /// <summary>
        /// 发送重连登录服务器消息
        /// </summary>
        private void SendReconnectLoginSSMsg()
        {
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendReconnectLoginSSMsg", this);
        }

        private static string SqlQuote(object value)
        {
            // Doubles single quotes for the SQL literal, e.g. O'Brien becomes O''Brien; a null
            // value becomes an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        private void InsertLoginHistory()
        {
            DTSLoginHistoryTableAccess _DTSLoginHistoryTableAccess = new DTSLoginHistoryTableAccess();

            //获取布署路径及计算机名
            string routeinfo = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            // Quotes in the route info are removed rather than doubled, so a'b is stored as ab.
            routeinfo = routeinfo.Replace("'", "");

            string sqlInsert;
            Guid guid = Guid.NewGuid();
            // Each call makes a new session GUID and stores it globally before it goes into the
            // row.
            CallBackClass.SessionGUID = guid.ToString();
            // LoginTime and CreateTime come from the database's getdate(), LogoutTime starts as an
            // empty string, and ReserveString takes LoginSequence, which must already be set.
            sqlInsert = string.Format("insert into DTSLoginHistoryTable (UserID,ClientIPAddress,RouteInfo,SessionGUID,LoginTime,LogoutTime, CreateTime,ReserveString) values('{0}','{1}','{2}','{3}',getdate(),'',getdate(),'{4}')",
                                       SqlQuote(CallBackClass.OwnerID), SqlQuote(CallBackClass.LoginLocalIP), routeinfo, SqlQuote(CallBackClass.SessionGUID), SqlQuote(CallBackClass.LoginSequence));
            _DTSLoginHistoryTableAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, sqlInsert, "1");
        }

        public void OnEventMessage(StrategyMonitor.Server.IEventMessage msg)
        {

        }

        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            // Any other event ID is ignored.
            if (ssMsgContainer.EventID == "ReconnectEvent")
            {
                this.OnLoginSSReconnectEvent(ssMsgContainer);
            }
        }

        void buttonExist_Click(object sender, EventArgs e)
        {
            // Close runs FormClosing, so without an OK result the user is asked whether to exit.
            this.Close();
        }

        private void ConnectLoginSSDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            q.InfoFormat("m_dialogResultIsOK :{0}", m_dialogResultIsOK);
            if (!m_dialogResultIsOK)
            {
                if (MessageBox.Show("您要退出系统吗?", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.No)
                {
                    // Answering No keeps the dialog open and the polling thread running.
                    e.Cancel = true;
                }
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
            // m_closed is set only when the close goes ahead, so a cancelled close does not stop
            // the polling.
            if (!e.Cancel)
                m_closed = true;
        }

        /// <summary>
        /// 登录登出(服务端)IPC响应
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        public void OnLoginSSReconnectEvent(SSMessageContainer ssMsgContainer)
        {
            // Must come before InsertLoginHistory, which writes LoginSequence into the history
            // row.
            CallBackClass.LoginSequence = ssMsgContainer.FieldInfoDic["LoginSequence"].FieldValue.ToString();
            InsertLoginHistory();

            // Set before DialogResult so the FormClosing that follows sees true and skips the exit
            // prompt.
            m_dialogResultIsOK = true;
            // For a form shown with ShowDialog, setting DialogResult closes it, which runs
            // FormClosing.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region "windows form designer generated code"
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectLoginSSDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.buttonExist = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonExist
            // 
            resources.ApplyResources(this.buttonExist, "buttonExist");
            this.buttonExist.BackgroundImage = null;
            this.buttonExist.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExist.Name = "buttonExist";
            this.buttonExist.UseVisualStyleBackColor = true;
            this.buttonExist.Click += new System.EventHandler(this.buttonExist_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Image = global::VELRITOR.Properties.Resources.process;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ConnectLoginSSDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonExist);
            this.Controls.Add(this.label1);
            this.Name = "ConnectLoginSSDialog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ConnectLoginSSDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectLoginSSDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonExist;
        private PictureBox pictureBox1;
    }
}
