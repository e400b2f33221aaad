/*
 * Shows a small password dialog that unlocks the screen and keeps its OK button tied to server
 * connection state. When CallBackClass.IsuserLB is 1, OK sends the request through the login
 * helper and the reply reaches UnlockForm through SendDataToDisplay or OnSSEventMessage. Otherwise
 * OK checks the password against the owner's row in the user table. On success, DialogResult
 * becomes OK and CallBackClass.ScreenIsUnLocked is set. Load starts a background thread that
 * queues RefreshTitle each second, and FormClosing aborts that thread and closes any open
 * on-screen keyboard.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using LuaFrameWork.Server;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using System.Threading;

namespace DebugMonitor.DMGui
{
    public partial class UnLockFormDialog : BaseParentForm, IEventListener,IDisplayGUIData
    {
        private StrategyMonitor.SMGui.CustomerControls.UserTableAccess access
            = new StrategyMonitor.SMGui.CustomerControls.UserTableAccess();

        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Key of portfolio, strategy and version IDs, filled in Load; RefreshTitle uses it to
        /// index CallBackClass.SsStatusDic and in ControlSS calls.
        /// </summary>
        private LuaFrameWork.CallBackClass.PSV loginsspsv = new LuaFrameWork.CallBackClass.PSV();

        /// <summary>
        /// Null until the keyboard button is first clicked, and recreated once a closed one is
        /// disposed.
        /// </summary>
        private VirtualKeyBoardDialog keyboardDialog;

        private Thread m_subThreadCheckSCSState;

        private string guid = string.Empty;
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public UnLockFormDialog(string guid)
        {
            this.guid = guid;
            InitializeComponent();
        }

        public UnLockFormDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Message 0x040f is handed to SendVirtualKey. Every message, that one included, still goes
        /// to the base handler.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            int msg = m.Msg;
            switch (msg)
            {
                case 0x040f:
                    this.SendVirtualKey(m);
                    break;
            }
            base.DefWndProc(ref m);
        }

        private void SendVirtualKey(Message m)
        {
            string strKey = string.Empty;
            try
            {
                MethodFormCppDll.COPYDATASTRUCT mystr = new MethodFormCppDll.COPYDATASTRUCT();
                Type mytype = mystr.GetType();

                // LParam must point to a COPYDATASTRUCT. cbData counts bytes of UTF-16 text, so it
                // is halved to get characters: cbData 6 gives 3 characters.
                mystr = (MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, mytype);
                if (mystr.cbData > 0)
                {
                    int charNum = mystr.cbData / 2;
                    strKey = Marshal.PtrToStringUni(mystr.lpData).Substring(0, charNum);
                }
                // Focus moves to the password box first so SendKeys types into it; with cbData 0
                // an empty string is sent. SendKeys reads characters such as +, ^, %, ~ and braces
                // as key codes, not literal text.
                this.textBoxPwd.Focus();
                SendKeys.Send(strKey);

                Console.WriteLine("unlock form send key = {0}", strKey);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any open keyboard is closed first. With IsuserLB equal to 1 the result arrives later in
        /// UnlockForm; otherwise the check runs locally at once.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (keyboardDialog != null)
            {
                keyboardDialog.Close();
            }
            //如果启用了LB
            if (LuaFrameWork.CallBackClass.IsuserLB == 1)
            {
                SendScreenUnlockMessage();

                return;
            }

            UnlockForm_old();
        }

        /// <summary>
        /// When no row matches OwnerID it returns with no message and the dialog stays open.
        /// Otherwise the trimmed input is encrypted and compared, ignoring case, with the first
        /// row's trimmed Password.
        /// </summary>
        private void UnlockForm_old()
        {
            //获取具有User表的记录
            DataTable dt = access.QueryTableSyncDBData(
                 LuaFrameWork.CallBackClass.ClientSession, string.Format("UserID='{0}'", ("" + LuaFrameWork.CallBackClass.OwnerID).Replace("'", "''")));
            if (dt.Rows.Count == 0)
            {
                return;
            }
            string pwd = this.textBoxPwd.Text.Trim();
            pwd = LuaFrameWork.CommonClass.EncryptPassward(pwd);
            if (dt.Rows[0]["Password"].ToString().Trim().ToUpper() != pwd.ToUpper())
            {
                BaseMessageBox.Show("密码错误,请重试!", LuaFrameWork.CommonClass.DtsMsgTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxPwd.Text = "";
                return;
            }
            // Setting DialogResult closes the dialog when it was shown modally.
            this.DialogResult = DialogResult.OK;
            LuaFrameWork.CallBackClass.ScreenIsUnLocked = true;
        }

        private void SendScreenUnlockMessage()
        {
            LuaFrameWork.SystemFile.CallLoginSSDllHelper.GetInstance().
                CallLoginSSHelperSendMsg("SendScreenUnlockMessage", this);
        }

        /// <summary>
        /// The Status field must be present, and only "0" counts as success. In both outcomes, any
        /// EventFieldInfoDic entry for RequestID gets IsNeedContinue set while the dictionary is
        /// locked.
        /// </summary>
        public void UnlockForm(SSMessageContainer ssMsgContainer)
        {
            log.InfoFormat("UnlockForm ,CurrentVersion:{0} ReplyStatus:{1} RequestID:{2}",
                LuaFrameWork.CommonClass.CurrentVersion,
                ssMsgContainer.FieldInfoDic["Status"].FieldValue.ToString(),
                ssMsgContainer.RequestID);

            //如果是解锁成功
            if (ssMsgContainer.FieldInfoDic["Status"].FieldValue.ToString() == "0")
            {
                lock (LuaFrameWork.CallBackClass.EventFieldInfoDic)
                {
                    if (LuaFrameWork.CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        LuaFrameWork.CallBackClass.EventFieldInfoDic[ssMsgContainer.RequestID].IsNeedContinue = true;
                    }
                }
                this.DialogResult = DialogResult.OK;
                LuaFrameWork.CallBackClass.ScreenIsUnLocked = true;
            }
            //解锁密码错误
            else
            {
                lock (LuaFrameWork.CallBackClass.EventFieldInfoDic)
                {
                    if (LuaFrameWork.CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        LuaFrameWork.CallBackClass.EventFieldInfoDic[ssMsgContainer.RequestID].IsNeedContinue = true;
                    }
                }

                BaseMessageBox.Show("密码错误,请重试!", LuaFrameWork.CommonClass.DtsMsgTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxPwd.Text = "";
            }
        }

        private void UnLockFormDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            loginsspsv.portfolioID = LuaFrameWork.CallBackClass.Loginss_PortfolioID;
            loginsspsv.strategyID = LuaFrameWork.CallBackClass.Loginss_StrategyID;
            loginsspsv.versionID = LuaFrameWork.CallBackClass.Loginss_VersionID;

            Screen sc = Screen.PrimaryScreen;
            // The left edge goes to the horizontal middle of the primary working area and the
            // bottom edge to its bottom: for a 1920 by 1040 area and Height 100 this gives (960,
            // 940). This relies on the designer's Manual StartPosition.
            this.Location = new System.Drawing.Point(sc.WorkingArea.Width / 2, sc.WorkingArea.Height - this.Height);

            this.textBoxPwd.Select();

            // Runs once now so the buttons reflect the connection before the poller's first
            // one-second tick.
            RefreshTitle();

            m_subThreadCheckSCSState = new Thread(new ThreadStart(CheckSCSState));
            m_subThreadCheckSCSState.IsBackground = true;
            m_subThreadCheckSCSState.Start();
        }

        /// <summary>
        /// 检查连接是否断开
        /// </summary>
        private void CheckSCSState()
        {
            // Each second the loop stops once the form is disposed or has no handle. Otherwise it
            // queues RefreshTitle on the UI thread with BeginInvoke, because RefreshTitle touches
            // controls.
            while (true)
            {
                Thread.Sleep(1000);
                if (this.IsDisposed || !this.IsHandleCreated)
                {
                    break;
                }
                if (!this.IsHandleCreated)
                {
                    continue;
                }
                if (!this.IsDisposed)
                {
                    this.BeginInvoke(new VoidHandler(RefreshTitle));
                }

            }
        }

        private delegate void VoidHandler();
        /// <summary>
        /// 刷新标题
        /// </summary>
        private void RefreshTitle()
        {
            // If any of the three connection flags is false, the dialog shows the disconnected
            // title and the exit button and disables OK.
            if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS || !CallBackClass.IsConnectSSL)
            {
                this.Text = "解锁(服务器连接断开...)";
                this.buttonExist.Visible = true;
                this.buttonOK.Enabled = false;
                return;
            }

            // With IsuserLB equal to 1 the strategy service status is also required. One lock
            // covers both the lookup and the insert of a blank SSInfo, and that insert sends a
            // ForciblyQuery.
            if (LuaFrameWork.CallBackClass.IsuserLB == 1)
            {
                StrategyMonitor.SMGui.SSInfo ssinfo = null;
                lock (CallBackClass.SsStatusDic)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(loginsspsv))
                    {
                        ssinfo = CallBackClass.SsStatusDic[loginsspsv];
                    }

                    if (ssinfo == null)
                    {
                        ssinfo = new StrategyMonitor.SMGui.SSInfo();
                        CallBackClass.SsStatusDic[loginsspsv] = ssinfo;
                        CallBackClass.ControlSS(LuaFrameWork.SSEnum.ForciblyQuery, loginsspsv.portfolioID, loginsspsv.strategyID, loginsspsv.versionID);
                    }

                    //如果SCS已经连接，并且策略服务还没有启动 并且应用LBControlSS
                    if (CallBackClass.IsConnectSCS && ssinfo.SsStatus != 1 && LuaFrameWork.CallBackClass.IsuserLB == 1)
                    {
                        // While SCS is connected but SsStatus is not 1, every tick sends
                        // ForciblyQuery again and keeps OK disabled. OK is enabled only once the
                        // status becomes 1.
                        CallBackClass.ControlSS(LuaFrameWork.SSEnum.ForciblyQuery,
                            loginsspsv.portfolioID,
                            loginsspsv.strategyID,
                            loginsspsv.versionID);
                        this.Text = "解锁(服务器连接断开...)";
                        this.buttonExist.Visible = true;
                        this.buttonOK.Enabled = false;
                        return;
                    }
                }
            }
            this.Text = "解锁";
            this.buttonOK.Enabled = true;
        }

        /// <summary>
        /// Acts as a toggle: a click while a keyboard is open closes it, which disposes that
        /// modeless form, so the next click builds a new one. The new keyboard receives this
        /// window's handle and form, is set topmost and is shown owned by this dialog.
        /// </summary>
        private void buttonVirtualKeyBoard_Click(object sender, EventArgs e)
        {
            if (keyboardDialog == null || keyboardDialog.IsDisposed)
            {
                keyboardDialog = new VirtualKeyBoardDialog();
            }
            else
            {
                keyboardDialog.Close();
                return;
            }
            keyboardDialog.KeyBoardMainFormHander = this.Handle;
            keyboardDialog.paratForm = this;
            keyboardDialog.TopMost = true;

            keyboardDialog.Show(this);
        }

        private void textBoxPwd_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void UnLockFormDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");

            if (this.m_subThreadCheckSCSState != null && this.m_subThreadCheckSCSState.IsAlive)
            {
                m_subThreadCheckSCSState.Abort();
            }
            if (keyboardDialog != null)
            {
                keyboardDialog.Close();
            }
        }

        /// <summary>
        /// Posts message 1285 with zero parameters to the main control form and returns without
        /// waiting; this dialog does not close itself here.
        /// </summary>
        private void buttonExist_Click(object sender, EventArgs e)
        {
            MethodFormCppDll.PostMessage(LuaFrameWork.CallBackClass.MainControlFormHanlde,
                1285, 0, 0);
        }

        #region IEventListener Members

        public void OnEventMessage(IEventMessage msg)
        {

        }

        #endregion

        #region IDisplayGUIData 成员

        /// <summary>
        /// Only events with EventID "SendUnlockEvent" reach UnlockForm; others are ignored.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (ssMsgContainer.EventID == "SendUnlockEvent")
            {
                UnlockForm(ssMsgContainer);
            }
        }

        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            OnSSEventMessage(ssMsgContainer);
        }

        #endregion
    }
}
