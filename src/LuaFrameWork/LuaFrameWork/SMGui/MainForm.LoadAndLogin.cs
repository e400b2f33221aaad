/*
 * Handles the main form's startup: on Load it applies visibility and config settings, passes its
 * window handle to the parent window, sets default geometry, restarts the strategy service if
 * needed and queues UI setup. ProcessInit is the blocking startup sequence. It waits for the SCS
 * connection, optionally runs the login check (registerSS, then a wait of up to 45 seconds on
 * loginLock), queries strategy status through QuerySS, polls CallBackClass.SsStatusDic until the
 * status is 1, and then sends the G37 request from TryInitForm. Status entries shared in
 * CallBackClass.SsStatusDic are read and written under a lock on that dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using System.Drawing;
using System.Data.SqlClient;
using log4net;
using LuaFrameWork.Server;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Common;
using DonetStock;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// 这是一个主窗口，继承了XmlHandlerBaseForm类，并实现了服务器推送消息接口
    /// </summary>
    /// 
    public partial class MainForm : XmlHandlerBaseForm, IEventListener, IDisplayGUIData
    {
        /// <summary>
        /// 窗口初始化事件
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");


            // Either condition alone hides the form: IsDzhSm "2" together with
            // DzhSendOrderStrategyVisible "0", or StrategyVisible "0".
            if ((systemDataHandler.IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0") || (systemDataHandler.StrategyVisible == "0"))
            {
                
                HideMainForm();
            }
            // The mouse hook is installed only when this setting is true, so
            // main_MouseMoveHookEvent fires only in that mode.
            needLoginBeforeResume = ConfigFileHandler.GetInstance().NeedLoginBeforeResume();
            if (needLoginBeforeResume)
            {
                actHook = new MouseActivityHook();
                actHook.OnMouseActivity += new MouseEventHandler(main_MouseMoveHookEvent);
            }
            investorIDPwdSettingTSMI.Visible = ConfigFileHandler.GetInstance().isNeedInvestorForm();
            setMenuVisible();

            //将自己窗口的句柄发给DTSClient，这样DTSClient程序就启动SM客户端程序了
            log.Debug("notify DTSClient to start sm.");
            // Reading Handle makes sure the window handle exists; the handle goes to the parent as
            // decimal text.
            IntPtr thisHandle = this.Handle;
            string str = thisHandle.ToString();

            // The text is copied into unmanaged memory as UTF-16, so cbData is two bytes per
            // character with no terminator. For example, handle 1312 becomes "1312" and cbData is
            // 8.
            IntPtr intPtr = Marshal.StringToHGlobalUni(str);
            MethodFormCppDll.COPYDATASTRUCT copyData = new MethodFormCppDll.COPYDATASTRUCT();
            copyData.dwData = (IntPtr)0;
            copyData.cbData = str.Length * 2;
            copyData.lpData = intPtr;
            log.Debug("dwData:" + copyData.dwData + " cbData:" + copyData.cbData + " lpData:" + str + " ph: " + systemDataHandler.ParentHandle);

            // The buffer is freed as soon as SendMessage returns, so the receiver must read lpData
            // during the call.
            MethodFormCppDll.SendMessage(systemDataHandler.ParentHandle, (int)MethodFormCppDll.position.StartLoadSm, 0, ref copyData);
            Marshal.FreeHGlobal(intPtr);
            

            // Only when the saved location is exactly -32000,-32000 and the size is -1,-1 does the
            // form take its screen's working area at the origin and start minimized. Any other
            // saved values are left untouched.
            if (systemDataHandler.LocationX == -32000 && systemDataHandler.LocationY == -32000 &&
                systemDataHandler.Width == -1 && systemDataHandler.Height == -1)
            {
                this.Location = new Point(0, 0);
                this.Size = new Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);
                this.WindowState = FormWindowState.Minimized;
            }
            SetConnectionStates();

            // IntitalUI4PureLua is posted with BeginInvoke, so it runs only after this Load
            // handler returns and the message loop picks it up.
            StartSSIfStopped();
            this.BeginInvoke(new VoidHandle(IntitalUI4PureLua));
            InitStatusBarToolTip();
        }

        /// <summary>
        /// Does nothing in either pure-Lua local run mode. Otherwise it restarts the strategy
        /// service only when a status entry for this portfolio, strategy and version already exists
        /// and its SsStatus is not 1. With no entry, nothing happens.
        /// </summary>
        private void StartSSIfStopped()
        {
            if ((systemDataHandler.StrategyRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.PureLuaLocal) ||
                    (systemDataHandler.StrategyRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DebugPureLuaLocal))
            {
                return;
            }
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = systemDataHandler.GetPortfolioID(wsPortfolioID);
            psv.strategyID = systemDataHandler.GetStrategyID(wsStrategyID);
            psv.versionID = systemDataHandler.GetVersionID(wsVersionID);
            int SsStatus = 0;
            // The PSV key is built from the same three Get*ID calls that QuerySS uses, so both
            // look up the same dictionary entry.
            if (CallBackClass.SsStatusDic.ContainsKey(psv))
            {
                SsStatus = CallBackClass.SsStatusDic[psv].SsStatus;
                if (SsStatus != 1)
                {
                    //异常退出，SS已停，但状态未改变，此时自动启动SS
                    startSSMenuItem_Click(this,null);
                }
            }

        }

        /// <summary>
        /// Attaches the same three hover, enter and leave handlers to twelve status labels, six
        /// order labels and six ssl labels. The handlers must tell the labels apart through sender.
        /// </summary>
        private void InitStatusBarToolTip()
        {
            this.toolStripStatusSZorder.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusSZorder.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusSZorder.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);

            this.toolStripStatusShengZorder.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusShengZorder.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusShengZorder.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);

            this.toolStripStatusZhongJorder.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusZhongJorder.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusZhongJorder.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);

            this.toolStripStatusSQorder.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusSQorder.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusSQorder.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);

            this.toolStripStatusZSorder.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusZSorder.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusZSorder.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);

            this.toolStripStatusDSorder.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusDSorder.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusDSorder.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);

            // toolStripStatusSZssl
            this.toolStripStatusSZssl.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusSZssl.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusSZssl.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);
            // toolStripStatusShengZssl
            this.toolStripStatusShengZssl.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusShengZssl.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusShengZssl.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);
            // toolStripStatusZhongJssl
            this.toolStripStatusZhongJssl.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusZhongJssl.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusZhongJssl.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);
            // toolStripStatusSQssl
            this.toolStripStatusSQssl.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusSQssl.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusSQssl.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);
            // toolStripStatusZSssl
            this.toolStripStatusZSssl.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusZSssl.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusZSssl.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);
            // toolStripStatusDSssl
            this.toolStripStatusDSssl.MouseHover += new System.EventHandler(this.statusStrip_MouseHover);
            this.toolStripStatusDSssl.MouseEnter += new System.EventHandler(this.statusStrip_MouseEnter);
            this.toolStripStatusDSssl.MouseLeave += new System.EventHandler(this.statusStrip_MouseLeave);

        }



        /// <summary>
        /// Runs on every hooked mouse event and sends the parent window a MouseMove message with
        /// dwData 5. No unmanaged buffer is allocated here, so nothing needs freeing.
        /// </summary>
        public void main_MouseMoveHookEvent(object sender, MouseEventArgs e)
        {
            string str = this.Handle.ToString();
            IntPtr thisHandle = systemDataHandler.ParentHandle;

            MethodFormCppDll.COPYDATASTRUCT copyData = new MethodFormCppDll.COPYDATASTRUCT();
            copyData.dwData = (IntPtr)5;
            copyData.cbData = str.Length * 2;
            copyData.lpData = thisHandle;

            MethodFormCppDll.SendMessage(thisHandle, (int)MethodFormCppDll.position.MouseMove, 0, ref copyData);
        }
        /// <summary>
        /// 锁定屏幕
        /// </summary>
        private void LockScrean()
        {
            // Modal message boxes owned by this window are closed before it is minimized, and then
            // isFormLocked records the locked state.
            CommonClass.CloseModelMessageBox(this.Handle);
            this.WindowState = FormWindowState.Minimized;
            isFormLocked = true;
        }


        #region
        /// <summary>
        /// 开进程线程
        /// </summary>
        private void ProcessInit()
        {
            // When SCS is not connected, the calling thread blocks on SCSLock with no timeout
            // until it is signalled.
            if (!CallBackClass.IsConnectSCS)
            {
                BaseForm.SCSLock.WaitOne();
            }

            // The login check runs only when this form uses login (isLoginSS) and the
            // IsSMCheckLoginSS setting is "1".
            if (isLoginSS && CallBackClass.IsSMCheckLoginSS == "1")
            {
                // If any of the three login IDs is null or empty, the whole sequence stops here.
                // No status query or form initialisation follows.
                if (CallBackClass.Loginss_PortfolioID == null || CallBackClass.Loginss_PortfolioID.Length == 0 ||
                    CallBackClass.Loginss_StrategyID == null || CallBackClass.Loginss_StrategyID.Length == 0 ||
                    CallBackClass.Loginss_VersionID == null || CallBackClass.Loginss_VersionID.Length == 0)
                {
                    log.InfoFormat("LoginSS PSV拿不到！");
                    return;
                }
                // isValid is reset before the request so a stale true cannot pass the check below.
                // Whatever reports the login result must set isValid before pulsing loginLock.
                isValid = false;
                registerSS();
                // Monitor.Wait releases loginLock while waiting and returns on a Pulse or after 45
                // seconds, whichever comes first.
                var mSecondsToCompletion = new TimeSpan(0, 0, 45);
                Monitor.Enter(loginLock);
                try
                {
                    Monitor.Wait(loginLock, mSecondsToCompletion);
                }
                finally
                {
                    Monitor.Exit(loginLock);
                }

                // There are three outcomes. Invalid with a dialog wanted posts closeForm to the UI
                // thread. Invalid without a dialog returns silently. Valid falls through to the
                // status query.
                if (!isValid && isNeedShowDialog)
                {
                    if (!this.IsDisposed)
                    {
                        this.BeginInvoke(new CloseFormDelegate(closeForm));
                    }
                    return;
                }
                else if (!isValid && !isNeedShowDialog)
                {
                    return;
                }

            }

            //查询SS
            QuerySS();

            // The status is polled every 100 ms for up to 350 rounds, roughly 35 seconds. If the
            // service never reports 1, the failure is logged and the form is not initialised.
            if (systemDataHandler.SsStatus != 1)
            {
                CallBackClass.PSV psv = new CallBackClass.PSV();
                psv.portfolioID = systemDataHandler.PortfolioID;
                psv.strategyID = systemDataHandler.StrategyID;
                psv.versionID = systemDataHandler.VersionID;
                int count = 0;
                while (systemDataHandler.SsStatus != 1)
                {
                    // The lock matches the one QuerySS holds, so the status entry is not read
                    // while QuerySS is adding or updating it.
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            systemDataHandler.SsStatus = CallBackClass.SsStatusDic[psv].SsStatus;
                        }
                    }
                    // The sleep happens outside the lock, so other threads can update the status
                    // entry between polls.
                    Thread.Sleep(100);
                    count++;
                    if (count >= 350)
                    {
                        log.InfoFormat("start strategy faild ! pid:{0} sid:{1} vid:{2}", psv.portfolioID, psv.strategyID, psv.versionID);
                        return;
                    }
                }
            }

            // The order matters: the progress bar is shown first, the G37 request is sent, and
            // then the progress bar is closed.
            ShowProgressBar();
            //查询完SS,尝试初始化Form
            TryInitForm();
            CloseProcessBarFormDeletgate();

        }

        private void ShowProgressBar()
        {
            // The progress bar appears only in BackgroundRunVM mode, and only when the cached XML
            // is missing. For example, GUID "abc" and user version "3" give "abc_3.xml".
            if (systemDataHandler.ClientMode == ClientMode.BackgroundRunVM)
            {
                string xmlName = systemDataHandler.StrategyGUID + "_" + systemDataHandler.StrategyUserVersion + ".xml";

                // The path pieces are joined with no separator, so XML_LUA_CACHE_PATH must end
                // with one for File.Exists to find the file.
                string savePath = Application.StartupPath + XML_LUA_CACHE_PATH;
                if (!File.Exists(savePath + xmlName))
                {
                    //tryInit期间显示进度条窗口
                    ShowProgressBarFormDel("VM后台策略从后台取xml中···", 0);
                }
            }
        }


        #endregion


        private void closeForm()
        {
            // In preview mode nothing is shown and CloseFormFlag is left unchanged.
            if (!BaseForm.Preview_Flag)
            {
                // The timeout message shows only while isNeedShowDialog is true, and then the flag
                // is cleared. A later call therefore shows the "not passed" message instead.
                if (!isValid && isNeedShowDialog)
                {
                    BaseMessageBox.Show(this, "验证超时，请重新登录客户端或联系管理员！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    isNeedShowDialog = false;
                }
                else
                {
                    BaseMessageBox.Show(this, "验证不通过，请重新登录客户端！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // CloseFormFlag is set only after the user dismisses the message box.
                CloseFormFlag = true;
            }
           
        }

        #region loginSS验证

        private void registerSS()
        {
            // A login request is sent only if a system data handler is registered for this form's
            // Guid.
            if (BaseForm.GetSystemDataHandler(this.Guid) != null)
            {
                // A fresh request ID is kept in loginSSReqeustID so the reply can be matched to
                // this request. It is passed along with this form and its LoginSequence.
                loginSSReqeustID = CallBackClass.GetRequestID();
                CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendSMRequestReplyEvent", new object[] {this, systemDataHandler.LoginSequence, loginSSReqeustID});
            }
        }

        public void DealInEvent()
        {
            // The event payload carries only LoginSequence. The portfolio, strategy and version
            // come from CallBackClass's login values, not from systemDataHandler.
            Dictionary<string, string> _dict1 = new Dictionary<string, string>();
            _dict1["LoginSequence"] = systemDataHandler.LoginSequence;
            log.Debug("sendEvent portfolioID: " + CallBackClass.Loginss_PortfolioID
                         + " StrategyID: " + CallBackClass.Loginss_StrategyID
                         + " VersionID: " + CallBackClass.Loginss_VersionID
                         + " EventID: OpenSMEvent" + " LoginSequence: " + systemDataHandler.LoginSequence);

            const string eventId = "OpenSMEvent";
            // In DTSServerRunSS mode OpenSMEvent goes through DTSTools, keyed by the login IDs and
            // this form's Guid. In every other mode it goes through the workspace's local
            // LuaDataDispatcher.
            if (BaseForm.GetSystemDataHandler(this.Guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                DTSTools.DealInEvent(CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID, eventId, _dict1, this.Guid);
            }
            else
            {
                BaseForm.GetDialogWorkSpace(this.Guid).LuaDataDispatcher.SendInEvent(eventId, _dict1);
            }
        }

        #endregion
        #region
        /// <summary>
        /// 根据策略返回信息，初始化Lua编写窗口或各种输出栏
        /// </summary>
        private void TryInitForm()
        {
            LuaFrameWork.SCSMessage.G37 msgSend = new LuaFrameWork.SCSMessage.G37();
            
            // The request is filled from systemDataHandler's IDs, with StrategyID used as CodeID.
            msgSend.MessageType = "G37";
            msgSend.UserID = systemDataHandler.UserID;
            msgSend.PortfolioID = systemDataHandler.PortfolioID;
            msgSend.CodeID = systemDataHandler.StrategyID;
            msgSend.VersionID = systemDataHandler.VersionID;
            msgSend.ReserveString = string.Empty;

            //新的ClientMessageID
            msgSend.ClientMessageID = LuaEditor.Messages.CommonMessages.GetClientMessage();
            // The ID is added to MessageIDList only if it is not already there, so the list holds
            // no duplicates.
            if (!systemDataHandler.MessageIDList.Contains(msgSend.ClientMessageID))
                systemDataHandler.MessageIDList.Add(msgSend.ClientMessageID);
            msgSend.SendMsg();
            // tryInitFormMsgID keeps this request's ID, so a reply can be recognised as the answer
            // to TryInitForm.
            tryInitFormMsgID = msgSend.ClientMessageID;
        }

        /// <summary>
        /// 查询策略的启动状态
        /// </summary>
        private void QuerySS()
        {
            // The whole body runs only when a handler is registered for this Guid, and all of it
            // holds the SsStatusDic lock.
            if (BaseForm.GetSystemDataHandler(this.Guid) != null)
            {
                lock (CallBackClass.SsStatusDic)
                {
                    string portfolioID = systemDataHandler.GetPortfolioID(wsPortfolioID);
                    string strategyID = systemDataHandler.GetStrategyID(wsStrategyID);
                    string versionID = systemDataHandler.GetVersionID(wsVersionID);
                    CallBackClass.PSV psv = new CallBackClass.PSV();
                    psv.portfolioID = portfolioID;
                    psv.strategyID = strategyID;
                    psv.versionID = versionID;
                    // Each call records one open of this portfolio, strategy and version. It
                    // appends a BeepBean with a new open index to the key's list, creating the
                    // list on first use, and keeps the index in openIndex.
                    if (BaseForm.GetInstance().WsPSVList.ContainsKey(psv))
                    {
                        BaseForm.BeepBean be = new BaseForm.BeepBean();
                        be.No = BaseForm.GetInstance().GetOpenNoIndex();
                        openIndex = be.No;
                        BaseForm.GetInstance().WsPSVList[psv].Add(be);
                    }
                    else
                    {
                        List<BaseForm.BeepBean> bleep = new List<BaseForm.BeepBean>();
                        BaseForm.BeepBean be = new BaseForm.BeepBean();
                        be.No = BaseForm.GetInstance().GetOpenNoIndex();
                        openIndex = be.No;
                        bleep.Add(be);
                        BaseForm.GetInstance().WsPSVList[psv] = bleep;
                    }
                    // On the first query for a key, an empty SSInfo is stored before the Query
                    // request is sent. A later QuerySS for the same key therefore takes the cached
                    // branch instead of sending another query.
                    if (!CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        SSInfo info = new SSInfo();
                        CallBackClass.SsStatusDic[psv] = info;
                        CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, this.Guid);
                    }
                    else
                    {
                        // On the cached path the stored status is copied to systemDataHandler and
                        // the status light is refreshed.
                        systemDataHandler.SsStatus = CallBackClass.SsStatusDic[psv].SsStatus;
                        ControlSSStatusLightDelegate();

                        // The investor ID is registered with the cached session only when the
                        // service is running (status 1) and the investor form is enabled.
                        if (systemDataHandler.SsStatus == 1 && ConfigFileHandler.GetInstance().isNeedInvestorForm())
                        {
                            systemDataHandler.InvestorIDForm.registerInvesterID(portfolioID, strategyID, versionID, this.Guid, CallBackClass.SsStatusDic[psv].SsSession);
                        }
                    }
                }

            }
        }

        public void ClearAllControls(Control parentControl)
        {
            // The children are copied to an array first because disposing a control removes it
            // from its parent's Controls collection. Enumerating that collection directly while
            // disposing would change it mid-loop.
            Control[] children = new Control[parentControl.Controls.Count];
            parentControl.Controls.CopyTo(children, 0);
            foreach (Control c in children)
            {
                if (!c.IsDisposed)
                {
                    // Recursion goes depth first, so each control's descendants are disposed
                    // before the control itself. parentControl itself is never disposed.
                    ClearAllControls(c);
                    c.Dispose();
                }
            }
        }
        #endregion
    }
}
