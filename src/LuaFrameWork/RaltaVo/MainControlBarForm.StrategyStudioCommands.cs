/*
 * Handles the control bar's exchange with a separate strategy-studio window, along with the
 * account checks and shutdown steps around it. Messages to that window are built as DTSMessageData
 * XML strings and passed to MethodFormCppDll.SendMessageToOtherProcess; the handle-less overload
 * first updates login flags and then forwards to the handle-taking one. The account checks call
 * CallLoginSSDllHelper with a "CheckUserAccount" command. The older checks also fill
 * CallBackClass.InvestorsLoginCheckedList from the delimited reply. Close and save requests from
 * the studio save layout, close strategy windows and stop strategies, with m_isDzhRun deciding
 * which handlers are spared. A polling loop watches CallBackClass.SsStatusDic for the login unit
 * and queues a reconnect dialog onto the UI thread through BeginInvoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using RaltaVo.Dialogs;
using RaltaVo.Dialogs.GlobalConfig;
using RaltaVo.Dialogs.CommonStrategy;
using DataAccess;
using VELRITOR;
using VELRITOR.Dialogs;
using LuaEditor;
using log4net;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using System.Threading;
using DebugMonitor.DMGui;
using TestMonitor.TMGui;


namespace RaltaVo
{
    /// <summary>
    /// 主控面板
    /// </summary>
    public partial class MainControlBarForm : Form, IEventListener
    {

        /// <summary>
        /// Builds one DTSMessageData XML message and sends it to the given window handle. It
        /// returns without sending if that handle no longer refers to a window, or if the form is
        /// null, disposed or has no handle yet. The form checks come first because form.Handle is
        /// read into the message further down.
        /// </summary>
        private void SentMessage2BRIVIFENMainForm(IntPtr otherThreadHandle,Form form,string eventName,string strategyguid,string strategyVersion)
        {
            if (!IsWindow(otherThreadHandle))
            {
                return;
            }
            if (form == null)
            {
                return;
            }
            if (form.IsDisposed)
            {
                return;
            }
            if (!form.IsHandleCreated)
            {
                return;
            }
            StringBuilder strSend = new StringBuilder();
            // The XML declaration's encoding follows the system ANSI code page: 936 gives GB2312,
            // 932 gives Shift-JIS, and any other code page gets a declaration with no encoding
            // attribute.
            if (Encoding.Default.CodePage == 936)
            {
                strSend.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            }
            else if (Encoding.Default.CodePage == 932)
            {
                strSend.Append("<?xml version=\"1.0\" encoding=\"Shift-JIS\"?>");
            }
            else
            {
                strSend.Append("<?xml version=\"1.0\"?>");
            }

            //strategyguid是需要保存的布局中的策略的guid
            strSend.Append("<DTSMessageData DataType=\"Layout\">");
            strSend.AppendFormat("<Event>{0}</Event>", eventName);
            // DTSMainHandle is left out once this control bar is disposed; every other element is
            // still written.
            if (!IsDisposed)
            {
                strSend.AppendFormat("<DTSMainHandle>{0}</DTSMainHandle>", CallBackClass.MainControlFormHanlde);  
            }
            strSend.AppendFormat("<SMFormHandle>{0}</SMFormHandle><StrategyGUID>{1}</StrategyGUID><CompanyCode>{2}</CompanyCode>",form.Handle,strategyguid,m_companyCode);
            strSend.AppendFormat("<DTSSystem>{0}</DTSSystem>", CallBackClass.VELRITORConfigDirectory);

            // ClientMode comes from the form's own CommonSystemDataHandler when the form is a
            // MainForm, and otherwise from the global CallBackClass.ClientMode; either way the
            // enum is written as its integer value.
            if (form is MainForm)
            {
                strSend.AppendFormat("<ClientMode>{0}</ClientMode>", (int)((form as MainForm).GetSystemDataHandler() as CommonSystemDataHandler)
                    .ClientMode);
            }
            else
            {
                strSend.AppendFormat("<ClientMode>{0}</ClientMode>", (int)CallBackClass.ClientMode);
            }
            string encryptedPassword = null;
            // Only events whose lower-cased name contains "login_success", such as
            // "Login_success,<system id>", carry the AES-encrypted login password and a UserType
            // element.
            if (eventName.ToLower().Contains("login_success"))
            {
                encryptedPassword = AESHelper.Encrypt(CallBackClass.LoginPassword);
                strSend.AppendFormat("<LoginPassword>{0}</LoginPassword>", encryptedPassword);

                // LoginRequestType "1" maps to Investor and "0" maps to DTS; any other value, null
                // included, maps to None.
                if (CommonClass.LoginRequestType=="1")
                {
                    strSend.Append("<UserType>Investor</UserType>");
                }
                else if (CommonClass.LoginRequestType == "0")
                {
                    strSend.Append("<UserType>DTS</UserType>");
                }
                else
                {
                    strSend.Append("<UserType>None</UserType>");
                }

            }
            strSend.AppendFormat("<StartType>{0}</StartType>",CallBackClass.StartType);
            strSend.AppendFormat("<DTSUserID>{0}</DTSUserID>", CallBackClass.OwnerID);
            strSend.AppendFormat("<StrategyVersion>{0}</StrategyVersion>", strategyVersion);
            strSend.Append("</DTSMessageData>");
            // The logged copy has the encrypted password text replaced by "******", while the
            // string actually sent still contains it.
            string logText = string.IsNullOrEmpty(encryptedPassword) ? strSend.ToString() : strSend.ToString().Replace(encryptedPassword, "******");
            log.InfoFormat(@"Send message to otherThreadHandle handle :{0} strSend :{1}", otherThreadHandle, logText);
            MethodFormCppDll.SendMessageToOtherProcess(otherThreadHandle, strSend.ToString());
            log.Info("finish sendMessage");
        }
        /// <summary>
        /// Updates login state for login events, then sends to
        /// CallBackClass.StrategyStudioMainFormHandle. A "login_faild" event marks login as failed;
        /// a "login_success" event may record the environment key. Any other event passes straight
        /// through.
        /// </summary>
        private void SentMessage2BRIVIFENMainForm(Form form, string eventName, string strategyguid,
            string strategyVersion)
        {
            if (eventName.ToLower().Contains("login_faild"))
            {
               
                // Outside execution mode "1", the studio-logging flag is cleared when the
                // agreement is shown or the accounts type is "1"; in mode "1" the flag is left as
                // it is.
                if(m_executionMode!="1")
                {
                    if (m_isShowAgreement == "1" || m_loginAccountsType == "1")
                    {
                        m_isStrategyStudioLogging = false;
                    }
                }
                m_isLoginSuccess = false;
               
            }
            else if (eventName.ToLower().Contains("login_success"))
            {
                if (m_executionMode != "1") //控制台是手动登陆，不发给策略平台，但是需要记录默认的guid和version
                {
                    if (m_isShowAgreement == "1" || m_loginAccountsType == "1")
                    {
                        m_isStrategyStudioLogging = false;
                    }
                }
                

                // When the DTS user ID was empty, the key is built from company code and owner ID,
                // then written out by WriteVELRITOREnvironmentHandle. For example, company "C1"
                // and owner "u01" give "C1_u01".
                if (m_DTSUserIDIsEmpty)
                {
                    m_environmentKey = m_companyCode + "_" + CallBackClass.OwnerID;
                    WriteVELRITOREnvironmentHandle();
                }
                
            }
            SentMessage2BRIVIFENMainForm(CallBackClass.StrategyStudioMainFormHandle,form, eventName,strategyguid,strategyVersion);
        }
        
        /// <summary>
        /// Re-sends the login-success event with this control bar as the form and the system ID
        /// appended to the event name. It calls the handle-taking overload directly, so
        /// m_isLoginSuccess and the studio-logging flag are not changed here.
        /// </summary>
        public void SendBRIVIFENLoginSuccess2StrategyStudio()
        {
            if (!IsWindow(CallBackClass.StrategyStudioMainFormHandle)) //母体已关闭
            {
                return;
            }
            SentMessage2BRIVIFENMainForm(CallBackClass.StrategyStudioMainFormHandle, this, "Login_success," + m_dtsSystemID,
                m_StrategyGUID, m_strategyVersion);
        }

        /// <summary>
        /// Creates the web TM window on first use and sizes it to fill the primary screen's working
        /// area below the control bar. It is placed at y = Height, with a height equal to the
        /// working-area height minus the bar height. For example, a 1040 px working area and a 40
        /// px bar give a 1000 px window at y 40. Later clicks show and activate the same instance.
        /// </summary>
        private void ToolStripMenuItem_WebTM_Click(object sender, EventArgs e)
        {
            if (m_webTMDialog == null)
            {
                m_webTMDialog = new WebTMForm();
                m_webTMDialog.WindowState = FormWindowState.Normal;
                m_webTMDialog.StartPosition = FormStartPosition.Manual;
                m_webTMDialog.ShowInTaskbar = true;
                m_webTMDialog.Show();
                m_webTMDialog.Location = new Point(0, Height);
                m_webTMDialog.Width = Screen.PrimaryScreen.WorkingArea.Width;
                m_webTMDialog.Height = Screen.PrimaryScreen.WorkingArea.Height - Height;
                m_webTMDialog.Activate();
            }
            else
            {
                m_webTMDialog.Show();
                m_webTMDialog.Activate();
            }
          
        }


        private string GetConnectServerString()
        {
            // Assembles the connection arguments as " -flag value" pairs joined by plain
            // concatenation, each pair starting with a space. Values are inserted as they are,
            // without quoting.
            string strPara = " -u " + CallBackClass.OwnerID + " -i " + CallBackClass.HostIp + " -hostiplist " + CallBackClass.HostIpList + " -t " +
                             CallBackClass.HostPort + " -sslport " + CallBackClass.SSLPort + " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT +
                             " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT + " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT + " -LoginType " +
                             m_loginType + " -hostname " + CallBackClass.HostName + " -LoginType " + m_loginType +
                             " -needLogin " + CallBackClass.NeedLogin + " -LoginAccountsType " + m_loginAccountsType +
                             " -IsShowAgreement " +m_isShowAgreement + " -loginurl "+m_loginURL +" -WEBSERVICESURL "+CallBackClass.WebServiceURL;
            // A middleware type of "OPENMAMA" gives " -MiddleWareType O"; any other value,
            // including null, gives T.
            if (m_middleWareType == "OPENMAMA")
            {
                strPara += " -MiddleWareType O";
            }
            else
            {
                strPara += " -MiddleWareType T";
            }
            return strPara;
        }
        private void ToolStripMenuItemLock_Click(object sender, EventArgs e)
        {
            // Locking happens only while the screen is currently unlocked, so clicking again while
            // locked does nothing.
            if (CallBackClass.ScreenIsUnLocked)
            {
                LockScrean();
            }
        }

        //上传日志文件
        private void ToolStripMenuItemUploadLogs_Click(object sender, EventArgs e)
        {
            // The upload dialog is modal, so this handler returns only after the dialog is closed.
            UploadLogDialog upDialog = new UploadLogDialog();
            upDialog.ShowDialog();
        }

        //私有账户的校验
        private bool ChckSXAccount()
        {
            // Runs the private-account checks in order: first the dynamic-code dialog, then the
            // agreement dialog, then the optional investor check. The dynamic-code dialog appears
            // only when dynamic codes are required and the USB key state is "2". Cancelling either
            // dialog sets isLoginCanceled, closes this form and returns false.
            if(CallBackClass.IsUseDynamicCode=="1")//动态口令是否需要
            {
                if (CallBackClass.UsbKeyState == "2")//已经接入
                {
                    var dynaDialog = new DynamicCodeDialog();
                    if (dynaDialog.ShowDialog() == DialogResult.Cancel)
                    {
                        isLoginCanceled = true;
                        Close();
                        return false;
                    }
                }
            }
            AgreementDialog agreementDialog = new AgreementDialog();
            if (agreementDialog.ShowDialog() == DialogResult.Cancel)
            {
                isLoginCanceled = true;
                Close();
                return false;
            }

            // The investor check runs when investor password checking is "1" or loginState is "0".
            // A loginState of "0" asks the helper for "Init" mode; any other state uses "Edit".
            if(CallBackClass.IsCheckInvestorPassword == "1" || loginState=="0")//是否需要登陆投资子账户
            {
                string r = loginState == "0" ? "Init" : "Edit";
                object[] args = new object[] { r,this };
                object result = null;
                // A false return from the helper is treated as a user cancel: the form closes and
                // false is returned, but isLoginCanceled is not set.
                bool isSuccessFul = CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("CheckUserAccount", args, ref result);
                if(isSuccessFul)
                {
                    // A successful call that yields a non-string result skips parsing and reaches
                    // the final return true.
                    if (result is string)
                    {
                        // The reply has the form flag|accounts, where accounts are ';'-separated
                        // entries of "key:account,key:password". For example,
                        // "true|a:1001,p:x;a:1002,p:y" stores passwords x and y for accounts 1001
                        // and 1002, and the check passes.
                        string[] info = (result as string).Split('|');
                        if(info.Length >= 2)//投资帐号数量
                        {
                            investorAccounts = info[1];

                            //分割投资帐户信息
                            string[] investors = investorAccounts.Split(';');
                            foreach (string act in investors)
                            {
                                string[] info2 = act.Split(',');
                                // Entries that do not split into exactly two comma parts are
                                // skipped. Each part must contain a ':'; the segment after the
                                // first ':' (up to any next ':') is taken.
                                if (info2.Length == 2)//投资帐号和密码
                                {
                                    string account = info2[0].Split(':')[1];
                                    if (!string.IsNullOrEmpty(account))
                                    {
                                        // An existing InvestorInfo entry is kept and only its
                                        // Password is overwritten, so an account repeated in the
                                        // reply ends up with its last password.
                                        if (!CallBackClass.InvestorsLoginCheckedList.ContainsKey(account))
                                            CallBackClass.InvestorsLoginCheckedList[account] = new InvestorInfo();
                                        CallBackClass.InvestorsLoginCheckedList[account].Password = info2[1].Split(':')[1];
                                    }
                                }
                            }
                        }
                        // The flag is read after the list is filled, so passwords are stored even
                        // when the check then fails.
                        if (info[0] == "false")
                        {
                            isLoginCanceled = true;
                            Close();
                            return false;
                        }
                        return true;
                    }
                }
                else
                {
                    Close();//用户取消
                    return false;
                }
            }
            return true;
        }


        //策略平台账户的校验
        private bool ChckPAAccount()
        {
            string otherInvestorEditType = "Edit"; //初始值，没有用到，只是用于普通情况下验证子账户
            // Parses the reply the same way as the private-account check, with three differences.
            // It runs only when investor password checking is "1" and GetInvestorListCount is
            // above zero, and it always uses "Edit" mode. It also shows no dynamic-code or
            // agreement dialog. With no investors it returns true at once.
            if (CallBackClass.IsCheckInvestorPassword == "1")
            {
                int investorCount = GetInvestorListCount();
                if (investorCount > 0)
                {
                    object[] args = new object[] { otherInvestorEditType, this };
                    object result = null;
                    bool isSuccessFul = CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("CheckUserAccount", args, ref result);
                    if (isSuccessFul)
                    {
                        if (result is string)
                        {
                            string[] info = (result as string).Split('|');
                            if (info.Length >= 2)//投资帐号数量
                            {
                                investorAccounts = info[1];
                                //分割投资帐户信息
                                string[] investors = investorAccounts.Split(';');
                                foreach (string act in investors)
                                {
                                    string[] info2 = act.Split(',');
                                    if (info2.Length == 2)//投资帐号和密码
                                    {
                                        string account = info2[0].Split(':')[1];
                                        if (!string.IsNullOrEmpty(account))
                                        {
                                            if (!CallBackClass.InvestorsLoginCheckedList.ContainsKey(account))
                                                CallBackClass.InvestorsLoginCheckedList[account] = new InvestorInfo();
                                            CallBackClass.InvestorsLoginCheckedList[account].Password = info2[1].Split(':')[1];
                                        }
                                    }
                                }
                            }
                            if (info[0] == "false")
                            {
                                isLoginCanceled = true;
                                Close();
                                return false;
                            }
                            return true;
                        }
                    }
                    else
                    {
                        Close();//用户取消
                        return false;
                    }
                }
            }
            return true;
        }


        //策略平台账户的校验
        private bool ChckAccount_New()
        {
            string otherInvestorEditType = "Edit"; //仅用于检测投资子账户
            // Runs only when investor password checking is "1" and other investors are being
            // logged in; otherwise it returns true. In the IDC environment, a confirmation dialog
            // takes the place of the helper call.
            if (CallBackClass.IsCheckInvestorPassword == "1" && CallBackClass.IsLoginOtherInvestor)
            {
                if (m_IsIDCSEnvironmet)
                {
                    IDCConfirmInvestorDialog idcConfirmInvestorDialog = new IDCConfirmInvestorDialog(this);
                    if (idcConfirmInvestorDialog.ShowDialog() == DialogResult.OK)
                    {
                        // On OK, login is marked successful and announced to the studio before the
                        // investor list is sent and refreshed. Confirmation then continues on a
                        // background thread running DTSTools.SubThreadConfirmInvestor, which does
                        // not keep the process alive on exit.
                        m_isLoginSuccess = true;
                        SentMessage2BRIVIFENMainForm(this, "Login_success," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);
                        SendStrategyStudioInvestors("");

                        UpdateCheckedInvestorList();
                        Thread thread = new Thread(DTSTools.SubThreadConfirmInvestor);
                        thread.IsBackground = true;
                        thread.Start();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Without a web service URL the check fails. With one, the
                    // "CheckUserAccount_New" command also receives the URL, owner ID and owner
                    // type.
                    if (m_WebServiceURL == "")
                    {
                        return false;
                    }
                    else
                    {
                        log.InfoFormat("MainControlBarForm CallBackClass.OwnerType : {0},m_WebServiceURL:{1}", CallBackClass.OwnerType, m_WebServiceURL);
                        object[] args = new object[] { otherInvestorEditType, this, m_WebServiceURL, CallBackClass.OwnerID ,CallBackClass.OwnerType};
                        object result = null;
                        bool isSuccessFul = CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("CheckUserAccount_New", args, ref result);
                        if (isSuccessFul)
                        {
                            if (result is string)
                            {
                                // The checked list is refreshed and the background confirmation
                                // started before the reply flag is read, so both happen even when
                                // the flag is "false". Unlike the older checks, the account list
                                // in the reply is not parsed here.
                                UpdateCheckedInvestorList();
                                Thread thread = new Thread(DTSTools.SubThreadConfirmInvestor);
                                thread.IsBackground = true;
                                thread.Start();
                                string[] info = (result as string).Split('|');
                               
                                if (info[0] == "false")
                                {
                                    isLoginCanceled = true;
                                    Close();
                                    return false;
                                }
                                return true;
                            }
                        }
                        else
                        {
                            return false; //用户取消
                        }
                    }
                       
                }
            }
            return true;
        }


        private void GetLoginMode()
        {
            // Reads ClientConfig.xml from the startup folder and takes the text of the first
            // SOHS/DTSLoginMode element; with no such element, DTSLoginMode keeps its current
            // value. Setting XmlResolver to null stops external resources from being resolved
            // during Load.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList nodeList = doc.SelectNodes("SOHS/DTSLoginMode");
            if (nodeList.Count > 0)
            {
                CallBackClass.DTSLoginMode = nodeList[0].InnerText;
            }
        }

        /// <summary>
        /// 检查LoginSS单元是否正常
        /// </summary>
        private void CheckLoginSSState()
        {
            // The key identifies the login unit by the portfolio, strategy and version IDs held in
            // CallBackClass. PSV is used as a value type here, so all three fields are assigned
            // before it is used as a dictionary key.
            CallBackClass.PSV key;


            key.portfolioID = CallBackClass.Loginss_PortfolioID;
            key.strategyID = CallBackClass.Loginss_StrategyID;
            key.versionID = CallBackClass.Loginss_VersionID;

            // Polls once per second and returns only when m_IsTickOutUser is set, so calling this
            // on the UI thread would block the form.
            while (true)
            {
                Thread.Sleep(1000);

                if (m_IsTickOutUser)
                {
                    return;                
                }

                // Reads happen under a lock on SsStatusDic. If the key is missing, a query is
                // issued on every round. If the previous status was 1 and the current one is not,
                // the reconnect dialog is queued onto the UI thread, but only while this form is
                // alive and has a handle.
                lock (CallBackClass.SsStatusDic)
                {
                    if (!CallBackClass.SsStatusDic.ContainsKey(key))
                    {
                        CallBackClass.ControlSS(SSEnum.Query, key.portfolioID, key.strategyID, key.versionID);
                    }
                    else if (CallBackClass.SsStatusDic[key].LastSSStatus == 1
                        && CallBackClass.SsStatusDic[key].SsStatus != 1
                        && !IsDisposed && IsHandleCreated)
                    {
                         BeginInvoke(new VoidHandler(ShowConnectLoginSSDialog));
                    }
                }
            }
        }
        private void ShowConnectLoginSSDialog()
        {
            // The field is set before the modal ShowDialog runs, so further queued requests from
            // the polling loop find a live dialog and do nothing, and only one reconnect dialog
            // shows. OK clears the field so a later drop can show the dialog again; any other
            // result exits through buttonExit_Click.
            if ((m_ConnectLoginSSDialog == null || m_ConnectLoginSSDialog.IsDisposed) )
            {
                m_ConnectLoginSSDialog = new ConnectLoginSSDialog();
                if (m_ConnectLoginSSDialog.ShowDialog() == DialogResult.OK)
                {
                    m_ConnectLoginSSDialog.Close();
                    m_ConnectLoginSSDialog = null;
                }
                else
                {
                    buttonExit_Click(null, null);
                }
               
            }

            
        }

        //是否关闭MainControlBar
        internal void CloseMeByStrategyStudio(string parameter, ActionSource closeActionSource)
        {
            // When the studio itself asked for the close, its handle is reset to zero and cached
            // parameters are dropped. IsWindow fails on the zero handle, so later sends to the
            // studio return early.
            if (closeActionSource == ActionSource.ByStrategyStudio)
            {
                CallBackClass.StrategyStudioMainFormHandle = IntPtr.Zero;
                lock (m_CacheParametersList)
                {
                    m_CacheParametersList.Clear();
                }
            }

            // The parameter reads "saveLayout,stopSS"; for example, "1,0" saves layout without
            // stopping strategies. Any other number of items leaves both flags unchanged.
            string[] items = parameter.Split(',');
            if (items.Length == 2)
            {
                m_isNeedSaveLayout = items[0] == "1";
                m_isNeedStopSS = items[1] == "1";
            }

            // With m_isDzhRun "1" or "2", the work is deferred to the UI thread through
            // BeginInvoke and this form stays open. Otherwise, layout is saved, StopSm gets null
            // and the form closes here.
            if (m_isDzhRun == "1" || m_isDzhRun == "2")
            {
                BeginInvoke(new CloseMeByStrategyStudio_Sub_Delegate(CloseMeByStrategyStudio_Sub), closeActionSource);
                return;
            }
            SaveLayout();
            StopSm(null);
            Close();
        }

        public void CloseSMByStrategyStudio(params string[] parameter)
        {
            // Takes the same "1"/"0" flags as an array. SaveLayoutByStrategyStudio is always
            // queued, while the stop step runs immediately when PSV password checking is "1" and
            // is otherwise queued first. Either way, stopping precedes saving. Both delegates are
            // cached in fields and created only once.
            if (parameter != null && parameter.Length == 2)
            {
                m_isNeedSaveLayout = parameter[0] == "1";
                m_isNeedStopSS = parameter[1] == "1";
            }

            if (CallBackClass.IsCheckPSVPassword == "1")
            {
                StopSSByStrategyStudio();
            }
            else
            {
                if (m_StopSMByStrategyStudioDel == null)
                {
                    m_StopSMByStrategyStudioDel = StopSSByStrategyStudio;
                }
                BeginInvoke(m_StopSMByStrategyStudioDel);
            }
            if (m_SaveLayoutByStrategyStudioDel == null)
            {
                m_SaveLayoutByStrategyStudioDel = SaveLayoutByStrategyStudio;
            }
            BeginInvoke(m_SaveLayoutByStrategyStudioDel);
        }

        public void SaveLayoutByStrategyStudio()
        {
            SaveLayout();
            // With m_isDzhRun "1" or "2", only windows whose handler is not a Dzh strategy and not
            // named "ClientSubmitTools" are closed, and the control bar stays open; otherwise the
            // control bar itself closes. In both cases the studio handle and cached parameters are
            // cleared afterwards.
            if (m_isDzhRun == "1" || m_isDzhRun == "2")
            {
                Dictionary<IntPtr, MainForm> smList = new Dictionary<IntPtr, MainForm>();
                foreach (SystemDataHanlder sd in BaseForm.DicSystemDataHanlder.Values)
                {
                    if ((sd as CommonSystemDataHandler).IsDzhSm == "1" ||
                        (sd as CommonSystemDataHandler).IsDzhSm == "2")
                    {
                        continue;
                    }
                    if (sd.StrategyName != null && sd.StrategyName=="ClientSubmitTools") //策略名为CST工具的不关闭。
                    {
                        continue;
                    }
                    // Strategy windows are keyed by their window handle.
                    smList.Add((IntPtr)sd.MainFormInstance.Handle, sd.MainFormInstance);
                }
                CloseOpenedWindowByStrategyStudio(smList);
            }
            else
            {

                Close();

            }
            CallBackClass.StrategyStudioMainFormHandle = IntPtr.Zero;
            lock (m_CacheParametersList)
            {
                m_CacheParametersList.Clear();
            }
        }

        public void StopSSByStrategyStudio()
        {
            // With m_isDzhRun "1" or "2", collects the portfolio, strategy and version keys of
            // exactly the handlers that SaveLayoutByStrategyStudio leaves open and passes them to
            // StopSm; otherwise StopSm gets null.
            if (m_isDzhRun == "1" || m_isDzhRun == "2")
            {
                List<CallBackClass.PSV> ssList = new List<CallBackClass.PSV>();
                foreach (SystemDataHanlder sd in BaseForm.DicSystemDataHanlder.Values)
                {
                    if ((sd as CommonSystemDataHandler).IsDzhSm == "1" ||
                        (sd as CommonSystemDataHandler).IsDzhSm == "2"
                        || (sd.StrategyName != null && sd.StrategyName == "ClientSubmitTools"))
                    {
                        CallBackClass.PSV key;
                        key.portfolioID = (sd as CommonSystemDataHandler).PortfolioID;
                        key.strategyID = (sd as CommonSystemDataHandler).StrategyID;
                        key.versionID = (sd as CommonSystemDataHandler).VersionID;
                        ssList.Add(key);
                    }
                }
                StopSm(ssList);
            }
            else
            {
                StopSm(null);
            }
        }

        private void CloseMeByStrategyStudio_Sub(ActionSource closeActionSource)
        {
            // Runs on the UI thread through BeginInvoke and splits the handlers. Dzh ones (IsDzhSm
            // "1" or "2") go into the key list for StopSm. All other windows are collected for
            // closing, and they are closed only when the studio started the close. Unlike
            // SaveLayoutByStrategyStudio, "ClientSubmitTools" windows are not spared here.
            SaveLayout();
            List<CallBackClass.PSV> ssList = new List<CallBackClass.PSV>();
            Dictionary<IntPtr, MainForm> smList = new Dictionary<IntPtr, MainForm>();
            foreach (SystemDataHanlder sd in BaseForm.DicSystemDataHanlder.Values)
            {
                if ((sd as CommonSystemDataHandler).IsDzhSm == "1" ||
                    (sd as CommonSystemDataHandler).IsDzhSm == "2")
                {
                    CallBackClass.PSV key;
                    key.portfolioID = (sd as CommonSystemDataHandler).PortfolioID;
                    key.strategyID = (sd as CommonSystemDataHandler).StrategyID;
                    key.versionID = (sd as CommonSystemDataHandler).VersionID;
                    ssList.Add(key);
                } 
                else
                {
                     smList.Add((IntPtr)sd.MainFormInstance.Handle, sd.MainFormInstance);
                }
            }
            if (closeActionSource == ActionSource.ByStrategyStudio)
            {
                CloseOpenedWindowByStrategyStudio(smList);
            }
            StopSm(ssList);
        }

        ///关闭策略平台打开的各个窗体
        private void CloseOpenedWindowByStrategyStudio(Dictionary<IntPtr, MainForm> removeSMList)
        {
            // Each strategy window has isNeedShowDialog cleared before Close. The Lua editor,
            // version dialogs, DM windows and TM windows are then closed, each list under its own
            // lock, skipping null or disposed entries and emptying each list afterwards.
            foreach (KeyValuePair<IntPtr, MainForm> item1 in removeSMList)
            {
                MainForm bFrm = removeSMList[item1.Key];
                bFrm.isNeedShowDialog = false;
                bFrm.Close();

            }
            if ((luaMainForm != null) && (!luaMainForm.IsDisposed))
            {
                luaMainForm.Close();
            }
            lock (m_ChangePSVVersionDialogList)
            {
                foreach (ChangePSVVersionDialog frm in m_ChangePSVVersionDialogList)
                {
                    if ((frm != null) && (!frm.IsDisposed))
                    {
                        frm.Close();
                    }
                }
                m_ChangePSVVersionDialogList.Clear();
            }

            //关闭dm和tm窗口
            lock (m_dmHandlerList)
            {
                foreach (Form frm in m_dmHandlerList.Values)
                {
                    if ((frm != null) && (!frm.IsDisposed))
                    {
                        frm.Close();
                    }
                }
                m_dmHandlerList.Clear();
            }
            lock (m_tmHandlerList)
            {
                foreach (Form frm in m_tmHandlerList.Values)
                {
                    if ((frm != null) && (!frm.IsDisposed))
                    {
                        frm.Close();
                    }
                }
                m_tmHandlerList.Clear();
            }
        }
        private void SaveLayout()
        {
            // Does nothing unless m_isNeedSaveLayout is set. m_layoutList is cleared first so that
            // GetSubFormLayout and GetControlBarLayout refill it with this round's XML fragments
            // only.
            if (m_isNeedSaveLayout)
            {
                m_layoutList.Clear();
                GetSubFormLayout();
                GetControlBarLayout();
                SendLayoutInfo2StrategyStudio();
            }
        }
        private void SendLayoutInfo2StrategyStudio()
        {
            // Sorts each layout fragment by its content. Fragments without a root Form named "SM"
            // go to the normal list. SM fragments are sorted by their Form/ClientMode text: 2, 10
            // and 9 each get their own list, and any other value goes to the normal list.
            ArrayList normalLayoutInfoList = new ArrayList();
            ArrayList HKXHLayoutInfoList = new ArrayList();
            ArrayList HKBCLayoutInfoList = new ArrayList();
            ArrayList HKDXLayoutInfoList = new ArrayList();
            
            StringBuilder sbLayoutInfo = new StringBuilder();
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            XmlNode node = null;
            foreach (string s in m_layoutList)
            {
                // One XmlDocument is reused, and LoadXml replaces its contents for each fragment.
                xdoc.LoadXml(s);
                node = xdoc.SelectSingleNode(string.Format("Form[@name='SM']"));
                if (node == null)
                {
                    normalLayoutInfoList.Add(s);
                    continue;
                }
                node = xdoc.SelectSingleNode(string.Format("Form/ClientMode"));
                if (node.InnerText.ToString() == 2.ToString())
                {
                    HKXHLayoutInfoList.Add(s);
                }
                else if(node.InnerText.ToString()==10.ToString())
                {
                    HKBCLayoutInfoList.Add(s);
                }
                else if (node.InnerText.ToString() == 9.ToString())
                {
                    HKDXLayoutInfoList.Add(s);
                }
                else
                {
                    normalLayoutInfoList.Add(s);
                }
                
            }
            // Normal fragments are wrapped in a single Layout element with a UTF-8 declaration.
            // With none, sbLayoutInfo stays empty, and that empty string is still what gets
            // uploaded below.
            if (normalLayoutInfoList.Count > 0)
            {
                sbLayoutInfo.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sbLayoutInfo.AppendLine("<Layout>");
                foreach (string s in normalLayoutInfoList)
                {
                    sbLayoutInfo.Append(s);
                }
                sbLayoutInfo.AppendLine("</Layout>");
            }

         

            // Each client-mode group becomes one local layout string passed to SaveLocalLayout, in
            // the order 2, 10, 9.
            string strLocalLayout;
            if (HKXHLayoutInfoList.Count > 0)
            {
                strLocalLayout = GetLocalStrategyStudioLayout(2.ToString(), HKXHLayoutInfoList);
                SaveLocalLayout(strLocalLayout);
            }
            if (HKBCLayoutInfoList.Count > 0)
            {
                strLocalLayout = GetLocalStrategyStudioLayout(10.ToString(), HKBCLayoutInfoList);
                SaveLocalLayout(strLocalLayout);
            }
            if (HKDXLayoutInfoList.Count > 0)
            {
                strLocalLayout = GetLocalStrategyStudioLayout(9.ToString(), HKDXLayoutInfoList);
                SaveLocalLayout(strLocalLayout);
            }

            // The upload happens only when a web service URL is set. Failures are logged and not
            // rethrown, so the close sequence continues.
            if (m_WebServiceURL != "")
            {
                try
                {
                    bool saveResult = WebServiceHelper.GetInstance().SaveFormLayout(CallBackClass.VELRITORConfigDirectory,
                        CallBackClass.OwnerID, sbLayoutInfo.ToString());
                    log.InfoFormat("save layout webserviceurl:{0} ipport:{1} userid:{2} layout:{3} result :{4}", m_WebServiceURL, CallBackClass.VELRITORConfigDirectory, CallBackClass.OwnerID, sbLayoutInfo.ToString(), saveResult);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }
        private string GetLocalStrategyStudioLayout(string clientMode, ArrayList layoutInfoList)
        {
            // Builds " -OpenSM \"A;B\"" from the parameters of each fragment, AES-encrypts that
            // text and fills LOCALSTRATEGYLAYOUT with client mode, encrypted text, company code
            // and system ID. For example, two fragments yielding A and B give  -OpenSM "A;B". A
            // fragment without Form/Tab contributes an empty entry between semicolons.
            StringBuilder sbCommandLine = new StringBuilder();
            XmlDocument xdoc = new XmlDocument();
            sbCommandLine.Append(" -OpenSM \"");
            foreach (string s in layoutInfoList)
            {
                sbCommandLine.Append(GetLocalStrategyPara(clientMode, s));
                sbCommandLine.Append(";");
            }
            // Only the trailing ';' added after the last entry is removed here.
            if (sbCommandLine.ToString().Substring(sbCommandLine.Length - 1, 1) == ";")
            {
                sbCommandLine.Remove(sbCommandLine.Length - 1, 1);
            }
            sbCommandLine.Append("\"");
            string dtsmessageData = AESHelper.Encrypt(sbCommandLine.ToString());
            // The logged parameter is the text before encryption.
            log.InfoFormat("local layout parameter:{0}",sbCommandLine.ToString());
            return string.Format(LOCALSTRATEGYLAYOUT, clientMode, dtsmessageData, m_companyCode, m_dtsSystemID);
        }

        
        private string GetLocalStrategyPara(string clientMode,string xmlStr)
        {
            // Flattens one SM fragment into a single comma-separated record. The fields are:
            // client mode, strategy GUID, name, user version, XML and Lua file names, run mode,
            // three ID fields, X, Y, W, H, encryption flag and Visible, optionally followed by
            // Encode. It returns "" when Form/Tab is missing. Every child element read below must
            // be present.
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.LoadXml(xmlStr);
            XmlNode node;
            node = xdoc.SelectSingleNode(string.Format("Form/Tab"));
            if (node == null)
            {
                return "";
            }
            StringBuilder sbCommandLine = new StringBuilder();
            sbCommandLine.AppendFormat("{0},", clientMode);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("StrategyGUID")).InnerText);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("StrategyName")).InnerText);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("StrategyUserVersion")).InnerText);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("XmlFileName")).InnerText);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("LuaFileName")).InnerText);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("StrategyRunMode")).InnerText);
            
            // For client mode "10", the three ID fields are written empty as ",,," in place of
            // PID, SID and VID, so the record keeps the same field count and position fields stay
            // aligned.
            if (clientMode == 10.ToString())
            {
                sbCommandLine.AppendFormat(",,,", node.SelectSingleNode(string.Format("PID")).InnerText);
            }
            else
            {
                sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("PID")).InnerText);
                sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("SID")).InnerText);
                sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("VID")).InnerText);
            }
            
            node = xdoc.SelectSingleNode(string.Format("Form"));
            if (node == null)
            {
                return "";
            }
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("X")).InnerText);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("Y")).InnerText);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("W")).InnerText);
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("H")).InnerText);
            // Form/Tab is selected again because node was pointed at Form to read the position
            // fields.
            node = xdoc.SelectSingleNode(string.Format("Form/Tab"));
            sbCommandLine.AppendFormat("{0},", node.SelectSingleNode(string.Format("LuaFileIsEncrypted")).InnerText);
            sbCommandLine.AppendFormat("{0}", node.SelectSingleNode(string.Format("Visible")).InnerText);

            // Encode follows an empty field, so the record ends "...,Visible,,Encode"; without
            // Encode it ends at Visible with no trailing comma.
            if (node.SelectSingleNode(string.Format("Encode")) != null)
            {
                sbCommandLine.AppendFormat(",,{0}", node.SelectSingleNode(string.Format("Encode")).InnerText);
            }
            return sbCommandLine.ToString();

        }
    }
}
