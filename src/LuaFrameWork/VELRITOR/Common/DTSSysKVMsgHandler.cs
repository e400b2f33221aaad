/*
 * Handles the key-value messages exchanged with the DZH side: investor login checks, login
 * replies, investor ID lists, strategy lists and strategy status, and starting strategies in their
 * client modes. State is shared through static CallBackClass fields, through the
 * StrategyNamePSVMapping dictionary of the LinkDTS2DZH singleton, and through m_MainControlBar,
 * which receives UI work via BeginInvoke. DZHCheckAccount ends by calling SendLoginReply.
 * SendLoginReply, or a login reply passed through SendInfo2DZH, starts the strategies that
 * OpenSendOrderSM cached while no login reply had been seen. GetOrderStrategyList sends the
 * strategy list and then the status. The status step starts a background thread that keeps polling
 * strategy status and pushes changes through SendInfo2DZH.
 */
using System;
using StrategyMonitor.Server;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Threading;
using System.Security.Cryptography;
using RaltaVo;
using DataAccess.Data;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork.SystemFile;
using RaltaVo.Dialogs;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Utils;

namespace VELRITOR.Common
{
    /// <summary>
    /// Per-connection handler that holds the login flags and the cached strategy-list text; the
    /// other strategy state lives in CallBackClass and the LinkDTS2DZH mapping.
    /// </summary>
    public class DTSSysKVMsgHandler : IDTSSysKVMsgHandler
    {
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Owner form for the login dialogs and the target of every BeginInvoke here, so UI work
        /// and DZH sends run on its thread.
        /// </summary>
        private MainControlBarForm m_MainControlBar;

        /// <summary>
        /// False until the first SendOrderStrategyList call launches the strategies; later calls
        /// only re-send connection status instead of starting them again.
        /// </summary>
        private bool m_strategysIsOpened = false;

        /// <summary>
        /// Matches the signature of LinkDTS2DZH.OnSendDataToDzh, so SendInfo2DZHAsync can marshal
        /// that call through BeginInvoke.
        /// </summary>
        private delegate void SendDataToDZHDelegate(Dictionary<string, string> msgs);

        private bool m_isDZHCheckAccount = false;
        /// <summary>
        /// Re-entrancy guard for DZHCheckAccount: a call that arrives while one is running returns
        /// at once, and each return path of that method sets it back to false. It is volatile
        /// because the flag is read outside any lock.
        /// </summary>
        public volatile bool m_isCheckingInvestorID = false;
        /// <summary>
        /// Set after the user accepts the agreement once, so later logins through this handler skip
        /// ShowAgreement.
        /// </summary>
        public bool m_AngreementIsShowed = false;

        /// <summary>
        /// Stays false until the first login that reaches the end of DZHCheckAccount. A later
        /// successful login with a non-empty investor ID then also queues an InvestorIDChanged
        /// notice to the running strategies.
        /// </summary>
        private bool m_lightLoginSucess;
        public bool LightLoginSucess { get { return m_lightLoginSucess; } set { m_lightLoginSucess = value; } }

        /// <summary>
        /// Cached strategy-list text built by PrepareStrategyListMsg. Empty means it has not been
        /// built yet; once it is non-empty it is reused as is and sent as the StrategyList value.
        /// </summary>
        private volatile string m_strategyParameterInfo = "";
        /// <summary>
        /// Serialises the check-then-build of m_strategyParameterInfo, so two concurrent callers
        /// cannot both build the list.
        /// </summary>
        private object m_lock4GetSS_Html = new object();

        public DTSSysKVMsgHandler(MainControlBarForm mainControlBar)
        {
            m_MainControlBar = mainControlBar;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal or a
        /// DataTable.Select filter, e.g. A'1 becomes A''1. Null is passed through unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Drives the login service, keyed by the login portfolio, strategy and version IDs,
        /// through Stop and then Start until SsStatusDic reports status 1.
        /// </summary>
        public void CheckLoginSSStatus()
        {
            // If any of the three login IDs is empty, the main bar is asked to load them before
            // the key is built.
            if (CallBackClass.Loginss_PortfolioID == "" || CallBackClass.Loginss_StrategyID == "" || CallBackClass.Loginss_VersionID == "")
            {
                m_MainControlBar.GetLoginSSPSV();
            }
            // Same three IDs that DZHCheckAccount uses to look up the login service in
            // SsStatusDic, so both methods check the same entry.
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = CallBackClass.Loginss_PortfolioID;
            psv.strategyID = CallBackClass.Loginss_StrategyID;
            psv.versionID = CallBackClass.Loginss_VersionID;
            // Sends Stop first. The loop then polls up to 100 times, 100 ms apart (about 10 s). It
            // re-sends Stop after the first two polls and Start after later ones, and stops as
            // soon as the status is 1. A timeout is not reported to the caller.
            CallBackClass.ControlSS(SSEnum.Stop, psv.portfolioID, psv.strategyID, psv.versionID);
            // ret holds the last status seen; it stays -1 while no entry exists for the key.
            int ret = -1;
            int index = 0;
            while (index < 100)
            {
                // SsStatusDic is locked around each read here, as everywhere else in this class.
                lock (CallBackClass.SsStatusDic)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        ret = CallBackClass.SsStatusDic[psv].SsStatus;
                        if (ret == 1) { break; }
                    }
                }
                index++;
                Thread.Sleep(100);
                // Worked sequence: after polls 1 and 2, index is 1 or 2 and Stop is sent again;
                // from index 3 up to 100 each poll sends Start.
                if (index <= 2)
                {
                    CallBackClass.ControlSS(SSEnum.Stop, psv.portfolioID, psv.strategyID, psv.versionID);
                }
                else
                {
                    CallBackClass.ControlSS(SSEnum.Start, psv.portfolioID, psv.strategyID, psv.versionID);
                }
            }
        }

        /// <summary>
        /// Positional parameters are investor ID, password, system ID, investor type and
        /// counterparty code. Missing trailing entries stay "", e.g. a two-element array leaves
        /// systemID "" and so takes the web-dialog branch below.
        /// </summary>
        public void DZHCheckAccount(string[] parameters)
        {
            if (m_isCheckingInvestorID)
            {
                log.Info("m_isCheckingInvestorID == true,return");
                return;
            }
            m_isDZHCheckAccount = true;
            m_isCheckingInvestorID = true;
            string investorID = "";
            string investorPwd = "";
            string systemID = "";
            string investorType = "";
            string counterPartyCode = "";
            if (parameters.Length > 0) { investorID = parameters[0]; }
            if (parameters.Length > 1) { investorPwd = parameters[1]; }
            if (parameters.Length > 2) { systemID = parameters[2]; }
            if (parameters.Length > 3) { investorType = parameters[3]; }
            if (parameters.Length > 4) { counterPartyCode = parameters[4]; }

            // With this constant false, whether the USB key challenge runs depends only on
            // CallBackClass.USBKeyCertify.
            const bool CloseUSBKeyCertify = false;

            if (CallBackClass.USBKeyCertify && CloseUSBKeyCertify == false)
            {
                // Token handle set by et_OpenToken; once the open succeeds, the finally block
                // below releases it.
                IntPtr Token = IntPtr.Zero;

                //定义开发商Token码(一定要保留着, 该变量在第2、3、4步都要用到)
                string DevelopTokenCode = "<DEVELOPER_TOKEN_CODE>";

                int number = 0;
                // The same developer code bytes are passed to both the find and the open steps.
                byte[] bSoPin = Encoding.ASCII.GetBytes(DevelopTokenCode);

                //第2步: 查找该开发商的token是否存在?
                uint dwRes = ET99API.et_FindToken(bSoPin, out number);

                //无此开发商的Token码.
                if (dwRes != 0)
                {
                    // Every failed step sends a "0" login reply, clears the guard so a new check
                    // can start, and logs the token's result text.
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    log.Error(ET99API.ShowResultText(dwRes));
                    return;
                }

                //第3步:打开该开发商的Token
                dwRes = ET99API.et_OpenToken(ref Token, bSoPin, 1);

                if (dwRes != 0)
                {
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    log.Error("打开U盾失败！错误：" + ET99API.ShowResultText(dwRes));
                    return;
                }
                // The returns inside this try still run the finally, so the token is closed on
                // every failure after it was opened.
                try
                {

                //第4步:登录验证PIN码(开发商Pin码保留,该值要与C开发一致)
                string UserPin = "<USER_PIN>";

                //将UserPin字符串转换为字节数组
                byte[] User_Pin = Encoding.ASCII.GetBytes(UserPin);

                // Verifies the user PIN on the opened token; reads and HMAC calls below depend on
                // this step succeeding.
                dwRes = ET99API.et_Verify(Token, 0, User_Pin);

                if (dwRes != 0)
                {
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    log.Error("USER PIN码登录认证失败！错误：" + ET99API.ShowResultText(dwRes));
                    return;
                }

                // Three bytes read from token storage at offset 1 are decoded as ASCII and
                // compared with CallBackClass.OwnerID. A match therefore requires OwnerID to be
                // exactly those three characters.
                byte[] InvestorID = new byte[3];
                byte offset = 1;
                // read investorID
                string UsbInvestorID = String.Empty;
                dwRes = ET99API.et_Read(Token, offset, 3, InvestorID);
                if (dwRes != 0)
                {
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    log.Info("读取DTS账号失败" + ET99API.ShowResultText(dwRes));
                    return;
                }

                UsbInvestorID = Encoding.ASCII.GetString(InvestorID);
                if (UsbInvestorID != CallBackClass.OwnerID)
                {
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    log.Error("U盾认证失败，请检查插入的U盾是否是{0}的U盾！");
                    return;
                }

                string pwd = DTSTools.GetPwdByDTSUserId(CallBackClass.OwnerID);
                // The challenge comes from a cryptographic RNG so that each login check uses a
                // fresh random number.
                byte[] randomBytes = new byte[4];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(randomBytes);
                }
                // Maps the 32-bit value into 1..999999999, which always fits in int. Example:
                // 1000000000 % 999999999 = 1, plus 1 gives 2; 0 gives 1.
                int randomNum = (int)(BitConverter.ToUInt32(randomBytes, 0) % 999999999u) + 1;

                int id = 1;
                // The challenge is hashed as its decimal ASCII text, and that text's length (1 to
                // 9 digits) is the message length passed to both HMAC calls.
                byte[] msg = Encoding.ASCII.GetBytes(randomNum.ToString());
                byte[] Digest = new byte[16];

                // The token computes the HMAC-MD5 of the challenge with its stored key slot 1 and
                // writes the 16-byte result into Digest.
                dwRes = ET99API.et_HMAC_MD5(Token, id, randomNum.ToString().Length, msg, Digest);

                if (dwRes != 0)
                {
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    log.Info("U盾获取摘要失败");
                    return;
                }
                string str = "";
                // Formats the digest as 32 uppercase hex characters so it can be compared as a
                // string with the host-side result.
                for (int i = 0; i < 16; ++i)
                {
                    str += string.Format("{0:X2}", (int)Digest[i]);
                }

                byte[] mac = new byte[32];
                byte[] dd = new byte[16];

                // The host computes the same HMAC-MD5 over the same challenge, using as key the
                // password that DTSTools returns for the owner. Only the first 16 bytes, in dd,
                // are compared.
                byte[] rawKey = System.Text.ASCIIEncoding.ASCII.GetBytes(pwd);
                dwRes = ET99API.MD5_HMAC(msg, (byte)randomNum.ToString().Length, rawKey, (byte)pwd.Length, mac, dd);

                string ss = "";
                for (int i = 0; i < 16; ++i)
                {
                    ss += string.Format("{0:X2}", (int)dd[i]);
                }

                // Differing hex strings mean the token's key and the locally stored password
                // disagree, so the login is refused.
                if (str != ss)
                {
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    log.Info("U盾认证失败}");
                    return;
                }
                }
                finally
                {
                    ET99API.et_CloseToken(Token);
                }
            }

            // Key for the login service's entry in SsStatusDic; the check below requires that
            // entry to exist with status 1.
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = CallBackClass.Loginss_PortfolioID;
            psv.strategyID = CallBackClass.Loginss_StrategyID;
            psv.versionID = CallBackClass.Loginss_VersionID;

            // Set before any reply is sent, so even a failure reply below carries this investor
            // ID; the investor type is cleared for the same reason.
            CallBackClass.LoginInvestorID = investorID;
            CallBackClass.LoginInvestorType = "";
            lock (CallBackClass.SsStatusDic)
            {
                if (!CallBackClass.SsStatusDic.ContainsKey(psv) || CallBackClass.SsStatusDic[psv].SsStatus != 1)
                {
                    // The reply is sent and the message box shown while SsStatusDic is still
                    // locked.
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    if (!CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        log.Info("loginSS 状态未知! ");
                    }
                    else
                    {
                        log.Info("loginSS 未启动! ");
                    }
                    NotModalMessageBox.Show("后台服务停止运行，请稍后再试。", CommonClass.DtsMsgTitle
                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // System ID "1" verifies the account directly through CheckInvestorID. Every other
            // value, including "", opens the web login dialog instead.
            if (systemID == "1")
            {
                // Checked before CheckInvestorID, so it reflects the owner's stored account list
                // as it was before this login. A new ID makes GetInvestorIDList push the refreshed
                // list after success.
                bool isNewInvestorID = IsNewInvestorID(investorID);
                m_MainControlBar.IsCheckAccountSuccess = m_MainControlBar.CheckInvestorID(investorID, investorPwd, investorType, counterPartyCode);
                log.InfoFormat("资金账号认证界面结果:{0}", m_MainControlBar.IsCheckAccountSuccess);
                if (m_MainControlBar.IsCheckAccountSuccess)
                {
                    CallBackClass.LoginInvestorID = investorID;
                    if (isNewInvestorID)
                    {
                        GetInvestorIDList();
                    }
                }
                else
                {
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    return;
                }
            }
            else
            {
                // The dialog URL is the configured login URL with the page name swapped; a URL
                // without "Login.aspx" is used unchanged.
                string delegateUrl = m_MainControlBar.LoginURL.Replace("Login.aspx", "Login_new.aspx");
                LoginDialog_Web loginDialog = new LoginDialog_Web(delegateUrl);
                loginDialog.ControlBarForm = m_MainControlBar;
                loginDialog.Password = investorPwd;
                loginDialog.InputInvestorID = investorID;
                loginDialog.InvestorType = investorType;
                loginDialog.CounterPartyCode = counterPartyCode;
                loginDialog.IsBRIVIFENCheckAccount = true;
                loginDialog.Height = 375;
                // Any dialog result other than OK, such as Cancel or closing the window, counts as
                // a failed login.
                if (loginDialog.ShowDialog(m_MainControlBar) != DialogResult.OK)
                {
                    SendLoginReply("0");
                    m_isCheckingInvestorID = false;
                    return;
                }

                // The dialog reports whether the ID is new; if so, the refreshed investor list is
                // pushed as in the direct branch.
                if (loginDialog.BrivifenLoginInvestorIDIsNew)
                {
                    GetInvestorIDList();
                }
            }

            // When DTS is shutting down, the guard is cleared and no reply is sent.
            if (CallBackClass.DTSIsClosing)
            {
                m_isCheckingInvestorID = false;
                return;
            }

            // The agreement is shown at most once per handler and never in the IDCS environment.
            // Declining it sends reply status "2" rather than "0".
            if (!m_AngreementIsShowed && m_MainControlBar.m_IsIDCSEnvironmet == false)
            {
                if (!m_MainControlBar.ShowAgreement())
                {
                    SendLoginReply("2");
                    m_isCheckingInvestorID = false;
                    return;
                }
                else //自此之后，再次登录将不再出现协议界面
                {
                    m_AngreementIsShowed = true;
                }
            }

            // Both flags are forced true on this path; the web-dialog branch never set
            // IsCheckAccountSuccess itself.
            m_MainControlBar.IsLoginSuccess = true;
            m_MainControlBar.IsCheckAccountSuccess = true;

            // The success reply goes out before the investor-change notice, so DZH sees the new
            // login state first.
            SendLoginReply("1");
            // The notice is queued only when an earlier login already succeeded. On the first
            // success m_lightLoginSucess is still false, so strategies get no change message then.
            if (!string.IsNullOrEmpty(investorID))
            {
                if (m_lightLoginSucess)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.SendChangedInvestorID2Strategy), investorID);
                }
            }
            // Set after the check above, so the first successful login only arms the
            // investor-change notice for later logins.
            m_lightLoginSucess = true;
            m_isCheckingInvestorID = false;

            #region sendLoginSuccess2StrategyStudio
            // Runs after the guard is cleared, so a new DZHCheckAccount may already start while
            // this notification is sent.
            m_MainControlBar.SendBRIVIFENLoginSuccess2StrategyStudio();
            #endregion
        }

        /// <summary>
        /// Thread-pool callback that tells every mapped strategy about the new investor ID;
        /// objInvestorID is the string queued by DZHCheckAccount.
        /// </summary>
        private void SendChangedInvestorID2Strategy(object objInvestorID)
        {
            string investorID = objInvestorID as string;
            Dictionary<string, KVDataInfo> kvmap = new Dictionary<string, KVDataInfo>();
            // The mapping is copied under its lock, and the per-strategy sends then run on the
            // copy without holding the lock.
            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
            {
                kvmap = new Dictionary<string, KVDataInfo>(LinkDTS2DZH.GetInstance().StrategyNamePSVMapping);
            }
            if (kvmap.Count > 0)
            {
                // Example: SystemID "2", investor "123" and a null LoginInvestorType give the
                // param text
                // MessageType=InvestorIDChanged&EnvironmentID=2&InvestorID=123&InvestorType=
                // inside the braces.
                string body = "[\"msg\"]={DZH2DTS}," + "[\"param\"]={"
                              + string.Format("MessageType=InvestorIDChanged&EnvironmentID={0}&InvestorID={1}&InvestorType={2}", CallBackClass.SystemID, investorID, CallBackClass.LoginInvestorType == null ? "" : CallBackClass.LoginInvestorType)
                              + "},[\"result\"]={1}";

                foreach (KVDataInfo kv in kvmap.Values)
                {
                    // Entries without a strategy name cannot be routed by ProcessEventByStrategy,
                    // so they are skipped.
                    if (!string.IsNullOrEmpty(kv.strategyName))
                    {
                        Dictionary<string, string> msg = new Dictionary<string, string>();
                        msg["StrategyName"] = kv.strategyName;
                        msg["MessageType"] = "InvestorIDChanged";
                        LinkDTS2DZH.GetInstance().ProcessEventByStrategy(msg, body, false);
                    }
                }
            }
        }

        /// <summary>
        /// Polls every 100 ms for up to 15 s until the common-service entry exists in the mapping
        /// and is marked initialised. A timeout is only logged; the caller cannot tell the two
        /// outcomes apart.
        /// </summary>
        private void CheckCommonServiceStatus()
        {
            log.InfoFormat("begin Check CommonServer ");
            DateTime startTime = DateTime.Now;
            while ((DateTime.Now - startTime).TotalSeconds <= 15)
            {
                if (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.ContainsKey(LinkDTS2DZH.GetInstance().CommonSname))
                {
                    KVDataInfo kv = null;
                    lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
                    {
                        kv = LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[LinkDTS2DZH.GetInstance().CommonSname];
                    }
                    // kv is read under the lock, but its isInitialed flag is checked after the
                    // lock is released.
                    if (kv.isInitialed)
                    {
                        log.Info("CommonServer isInitialed ! ");
                        return;
                    }
                }
                Thread.Sleep(100);
            }
            log.Info("get CommonServer status timeout !");
        }

        /// <summary>
        /// Reports connection status "1" for the common service without checking it;
        /// SendInfo2DZHAsync calls it before forwarding a successful login reply.
        /// </summary>
        private void SendCommonServiceFakeOkStatus()
        {
            log.InfoFormat("begin SendCommonServiceFakeOkStatus ");
            LinkDTS2DZH.GetInstance().SendKVConnectStatus(LinkDTS2DZH.GetInstance().CommonSname, "1");
        }

        /// <summary>
        /// Builds the LoginReply message from the current CallBackClass login fields. Status "1"
        /// marks the light-trade login as up; "0" and "2" mark it down.
        /// </summary>
        public void SendLoginReply(string loginStatus)
        {
            Dictionary<string, string> msg = new Dictionary<string, string>();
            msg["MessageType"] = "LoginReply";
            msg["EnvironmentID"] = CallBackClass.SystemID;
            msg["InvestorID"] = CallBackClass.LoginInvestorID;
            msg["Status"] = loginStatus;
            msg["InvestorType"] = CallBackClass.LoginInvestorType;
            // Once this is true, OpenSendOrderSM starts strategies directly instead of adding them
            // to CacheStartStrategyList.
            CallBackClass.DZHLoginReply = true;
            if (loginStatus == "1")
            {
                CallBackClass.LightTradeLoginStatus = true;
            }
            else
            {
                CallBackClass.LightTradeLoginStatus = false;
            }
            // The send goes through the thread pool, so the caller, which may be the UI thread in
            // a dialog flow, does not wait for it.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.SendInfo2DZHAsync), new object[] { msg });
            // On the form's thread, each strategy cached by OpenSendOrderSM is started. This runs
            // for failed replies too, since it does not look at loginStatus.
            m_MainControlBar.BeginInvoke(new EventHandler(delegate
            {
                lock (CallBackClass.CacheStartStrategyList)
                {
                    foreach (KVDataInfo sdata in CallBackClass.CacheStartStrategyList)
                    {
                        // Passes the entry's client mode as its integer text for smMode, so
                        // GetPSVInfo picks a loader by that number and the cached dzhRunVELRITOR
                        // overrides the loaded value.
                        bool result = StartAllTypeSM("", sdata.strategyName, ((int)sdata.clientMode).ToString(), sdata.strategyVisible, "", "0", sdata.dzhRunVELRITOR);
                        // A strategy that cannot be resolved is dropped from the mapping, so
                        // status polling and list building no longer see it.
                        if (!result)
                        {
                            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
                            {
                                if (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.ContainsKey(sdata.strategyName))
                                {
                                    LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Remove(sdata.strategyName);
                                }
                            }
                            continue;
                        }
                        // Success reports connection "1" and marks the entry as running and
                        // initialised, which CheckSendOrderStrategyStatusSub then compares
                        // against.
                        LinkDTS2DZH.GetInstance().SendKVConnectStatus(sdata.strategyName, "1");
                        LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sdata.strategyName].status = 1;
                        LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sdata.strategyName].isInitialed = true;
                    }
                }
            }));
        }

        /// <summary>
        /// Synchronous send on the caller's thread. A login reply also gets the same DZHLoginReply,
        /// LightTradeLoginStatus and cached-strategy start handling as SendLoginReply.
        /// </summary>
        public void SendInfo2DZH(Dictionary<string, string> message)
        {
            // Both keys must be present before the type is inspected; messages lacking either are
            // forwarded without the login side effects.
            if (message.ContainsKey("MessageType") && message.ContainsKey("Status"))
            {
                // The type match ignores case here, while SendInfo2DZHAsync matches "LoginReply"
                // exactly.
                if (message["MessageType"].ToLower() == "loginreply")
                {
                    CallBackClass.DZHLoginReply = true;
                    if (message["Status"] == "1")
                    {
                        CallBackClass.LightTradeLoginStatus = true;
                    }
                    else
                    {
                        CallBackClass.LightTradeLoginStatus = false;
                    }
                    m_MainControlBar.BeginInvoke(new EventHandler(delegate
                    {
                        lock (CallBackClass.CacheStartStrategyList)
                        {
                            foreach (KVDataInfo sdata in CallBackClass.CacheStartStrategyList)
                            {
                                bool result = StartAllTypeSM("", sdata.strategyName, ((int)sdata.clientMode).ToString(), sdata.strategyVisible, "", "0", sdata.dzhRunVELRITOR);
                                if (!result)
                                {
                                    lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
                                    {
                                        if (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.ContainsKey(sdata.strategyName))
                                        {
                                            LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Remove(sdata.strategyName);
                                        }
                                    }
                                    continue;
                                }
                                LinkDTS2DZH.GetInstance().SendKVConnectStatus(sdata.strategyName, "1");
                                LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sdata.strategyName].status = 1;
                                LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sdata.strategyName].isInitialed = true;
                            }
                        }
                    }));
                }
            }
            // Every message is forwarded, whether or not it was a login reply.
            LinkDTS2DZH.GetInstance().OnSendDataToDzh(message);
        }

        /// <summary>
        /// Thread-pool entry point; obj must be an object[] whose first element is the message
        /// dictionary.
        /// </summary>
        public void SendInfo2DZHAsync(object obj)
        {
            Dictionary<string, string> message = (obj as object[])[0] as Dictionary<string, string>;
            // Both keys are read by indexer; messages from SendLoginReply always contain them.
            if (message["MessageType"] == "LoginReply" && message["Status"] == "1")
            {
                // A successful login reply is preceded by a status "1" for the common service, so
                // DZH sees that service as connected first.
                SendCommonServiceFakeOkStatus();
            }
            // The send is marshalled to the form's thread only while its handle exists and it is
            // not disposed; otherwise the message is dropped.
            if (m_MainControlBar.IsHandleCreated && !m_MainControlBar.IsDisposed)
            {
                m_MainControlBar.BeginInvoke(new SendDataToDZHDelegate(LinkDTS2DZH.GetInstance().OnSendDataToDzh), new object[] { message });
            }
        }

        /// <summary>
        /// Returns true when the owner's stored investor rows contain no row with this ID.
        /// </summary>
        private bool IsNewInvestorID(string investroID)
        {
            AccountTableAccess account = new AccountTableAccess();
            DataTable dt = account.GetUserInvestorInfoDBData(CallBackClass.ClientSession, string.Format(account.UserInvestorInfoSql, EscapeSqlValue(CallBackClass.OwnerID)));
            // The escaped ID keeps a quote from ending the filter's string early, e.g. A'1 becomes
            // InvestorID='A''1'.
            if (dt.Select(string.Format("InvestorID='{0}'", EscapeSqlValue(investroID))).Length == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends the owner's stored investor IDs, trimmed and joined by ';', as a
        /// UserInvestorIDList message. Example: rows "111 " and "222" give "111;222"; no rows give
        /// "".
        /// </summary>
        public void GetInvestorIDList()
        {
            AccountTableAccess accountTableAccess = new AccountTableAccess();
            DataTable dt = accountTableAccess.GetUserInvestorInfoDBData(CallBackClass.ClientSession,
                 string.Format(accountTableAccess.UserInvestorInfoSql, EscapeSqlValue(CallBackClass.OwnerID)));

            StringBuilder idList = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                if (idList.Length > 0)
                {
                    idList.Append(";");
                }
                idList.Append(dr["InvestorID"].ToString().Trim());
            }

            Dictionary<string, string> msg = new Dictionary<string, string>();
            msg["MessageType"] = "UserInvestorIDList";
            msg["EnvironmentID"] = CallBackClass.SystemID;
            msg["InvestorIDList"] = idList.ToString();

            // Sent through the synchronous path, so it goes out on the caller's thread.
            SendInfo2DZH(msg);
        }

        /// <summary>
        /// The list goes first so DZH knows the strategies before their status messages arrive.
        /// </summary>
        public void GetOrderStrategyList()
        {
            SendOrderStrategyList(CallBackClass.OwnerID);
            SendStrategyStatus(CallBackClass.OwnerID);
        }

        /// <summary>
        /// Reloads the owner's strategy mapping, snapshots it under lock, and launches the
        /// strategies on the first call. Later calls re-send connection status. Then the strategy
        /// list is sent.
        /// </summary>
        private void SendOrderStrategyList(string userID)
        {
            // Must run before the snapshot so the copied mapping matches the current owner.
            LinkDTS2DZH.GetInstance().InitSendOrderStrategyAll(userID);
            List<KVDataInfo> sendOrderList = new List<KVDataInfo>();
            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
            {
                sendOrderList.AddRange(LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Values);
            }
            //打开策略
            if (!m_strategysIsOpened)
            {
                // The flag is set after launching, whether or not any strategy actually started.
                OpenSendOrderSM();
                m_strategysIsOpened = true;
            }
            else
            {
                log.Info("发送闪电交易策略的连接状态");
                foreach (KVDataInfo sdata in sendOrderList)
                {
                    // Local-host strategies are always reported as connected; others report "1" or
                    // "0" from their isInitialed flag.
                    if (sdata.clientMode != ClientMode.LocalHostSM)
                    {
                        LinkDTS2DZH.GetInstance().SendKVConnectStatus(sdata.strategyName, sdata.isInitialed ? "1" : "0");
                    }
                    else
                    {
                        LinkDTS2DZH.GetInstance().SendKVConnectStatus(sdata.strategyName, "1");
                    }
                }
            }

            // Builds the list text only when it is still empty, so a later call sends the text
            // built the first time.
            PrepareStrategyListMsg(sendOrderList);

            //发送策略列表
            Dictionary<string, string> msg = new Dictionary<string, string>();
            // A StrategyList message carrying the cached text from PrepareStrategyListMsg.
            msg["MessageType"] = "StrategyList";
            msg["EnvironmentID"] = CallBackClass.SystemID;
            msg["StrategyList"] = this.m_strategyParameterInfo;
            log.Info(m_strategyParameterInfo);
            SendInfo2DZH(msg);
        }

        /// <summary>
        /// obj must be a List&lt;KVDataInfo&gt;. Each kept entry becomes one record, and records
        /// are joined by ';'.
        /// </summary>
        public void PrepareStrategyListMsg(object obj)
        {
            List<KVDataInfo> sendOrderList = obj as List<KVDataInfo>;
            log.InfoFormat("PrepareStrategyListMsg,sendorderList.count is {0}", sendOrderList.Count);

            lock (this.m_lock4GetSS_Html)
            {
                // Checked and built under the lock, so one caller builds and the others reuse the
                // result.
                if (m_strategyParameterInfo == "")
                {
                    StringBuilder tempStrategyList = new StringBuilder();
                    string html = "";
                    string img = "";
                    string filepath;
                    string localIMGFilepath;
                    foreach (KVDataInfo sdata in sendOrderList)
                    {
                        // The common service and entries not flagged isSend2DZH never appear in
                        // the list.
                        if (sdata.strategyName == LinkDTS2DZH.GetInstance().CommonSname)
                        {
                            continue;
                        }
                        if (!sdata.isSend2DZH)
                        {
                            continue;
                        }
                        // The separator is added only before the second and later kept entries, so
                        // skipped entries leave no empty slots.
                        if (tempStrategyList.Length > 0)
                        {
                            tempStrategyList.Append(";");
                        }
                        // Remote strategies use downloaded, cached parameter files; local-host
                        // ones read the .html and .png files under lua\system in the startup
                        // folder.
                        if (sdata.clientMode != ClientMode.LocalHostSM)
                        {
                            html = GetStrategyParameterHTMLContent("StrategyParamHTML", sdata.strategyName);
                            img = GetStrategyParameterIMG(sdata.strategyName);
                        }
                        else
                        {
                            filepath = string.Format(@"{0}\lua\system\{1}.html", Application.StartupPath, sdata.strategyName);
                            html = ReadLuaSystemHtml(filepath);
                            localIMGFilepath = string.Format(@"{0}\lua\system\{1}.png", Application.StartupPath, sdata.strategyName);
                            img = ReadLocalIMGFile(localIMGFilepath);
                        }
                        // One record per strategy with base64 html and image. Example:
                        // StartegyID:7,StartegyName:abc,StartegyNote:<base64
                        // html>,StartegyParam:<base64 png>,StartegyType:T1. The key spellings are
                        // part of the message text.
                        tempStrategyList.AppendFormat("StartegyID:{0},StartegyName:{1},StartegyNote:{2},StartegyParam:{3},StartegyType:{4}", sdata.strategyID, sdata.strategyName, html, img, sdata.strategyType);
                    }
                    // If every entry was skipped this stays "", and the next call builds the list
                    // again.
                    m_strategyParameterInfo = tempStrategyList.ToString();
                }
                else
                {
                    log.Info("m_strategyParameterInfo is not empty");
                }
            }
            log.Info("finish PrepareStrategyListMsg");
        }

        /// <summary>
        /// Reloads the mapping for userID, then makes sure status polling runs and marks local-host
        /// strategies as connected.
        /// </summary>
        public void SendStrategyStatus(string userID)
        {
            int count = LinkDTS2DZH.GetInstance().InitSendOrderStrategyAll(userID);

            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
            {
                // The count used below is the mapping size read under lock; the value returned by
                // InitSendOrderStrategyAll is overwritten.
                count = LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Count;
            }

            if (count > 0)
            {
                // The poller thread is created once. Later calls instead do one immediate pass
                // that sends the status of every strategy.
                if (m_subThreadCheckStrategyStatus == null)
                {
                    m_subThreadCheckStrategyStatus = new Thread(new ThreadStart(this.CheckSendOrderStrategyStatus));
                    // As a background thread, the endless poll does not keep the process alive on
                    // exit.
                    m_subThreadCheckStrategyStatus.IsBackground = true;
                    m_subThreadCheckStrategyStatus.Start();
                }
                else
                {
                    CheckSendOrderStrategyStatusSub(false);
                }
            }

            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
            {
                foreach (KVDataInfo sdata in LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Values)
                {
                    // Local-host strategies are set to status 1 and initialised and reported as
                    // "1" while the mapping lock is held.
                    if (sdata.clientMode == ClientMode.LocalHostSM)
                    {
                        log.InfoFormat("send kv connect status 1,strategyName:{0}", sdata.strategyName);
                        LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sdata.strategyName].status = 1;
                        LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sdata.strategyName].isInitialed = true;
                        LinkDTS2DZH.GetInstance().SendKVConnectStatus(sdata.strategyName, "1");
                    }
                }
            }
        }

        private delegate void SendStrategyStatusHandle(string strategyID, string strategyName, int status);
        private SendStrategyStatusHandle m_SendStrategyStatusHandle;

        /// <summary>
        /// Sends one GetStrategyStatus message. An empty strategyID falls back to the name, e.g.
        /// ("", "abc", 1) sends StrategyID=abc, StrategyName=abc, Status=1.
        /// </summary>
        private void SendStrategyStatus(string strategyID, string strategyName, int status)
        {
            Dictionary<string, string> msg = new Dictionary<string, string>();
            msg["MessageType"] = "GetStrategyStatus";
            msg["EnvironmentID"] = CallBackClass.SystemID;
            msg["StrategyID"] = (string.IsNullOrEmpty(strategyID) ? strategyName : strategyID);
            msg["StrategyName"] = strategyName;
            msg["Status"] = status.ToString();
            SendInfo2DZH(msg);
        }

        /// <summary>
        /// Poller thread started by SendStrategyStatus(string); null means polling has not started.
        /// </summary>
        private Thread m_subThreadCheckStrategyStatus;
        /// <summary>
        /// The first pass sends every strategy's status. After that, a pass runs about once a
        /// second and sends only changed ones; the loop never ends.
        /// </summary>
        public void CheckSendOrderStrategyStatus()
        {
            CheckSendOrderStrategyStatusSub(false);
            while (true)
            {
                Thread.Sleep(500);
                CheckSendOrderStrategyStatusSub(true);
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Reads each strategy's current status and compares it with the status stored in the
        /// mapping. It sends the status when it changed, or always when sendStatusIfStatusChanged
        /// is false.
        /// </summary>
        private void CheckSendOrderStrategyStatusSub(bool sendStatusIfStatusChanged)
        {
            // One key object reused for every entry; its three IDs are overwritten before each
            // lookup.
            CallBackClass.PSV psv = new CallBackClass.PSV();
            KVDataInfo sdata = new KVDataInfo();
            // Snapshot of the mapping, so entries can be removed elsewhere while this loop runs.
            List<KVDataInfo> sendOrderList = new List<KVDataInfo>();
            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
            {
                sendOrderList.AddRange(LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Values);
            }

            int ssStatus = 0;
            int lastStatus = 0;
            foreach (KVDataInfo sendData in sendOrderList)
            {
                psv.portfolioID = sendData.portfolioID;
                psv.strategyID = sendData.strategyID;
                psv.versionID = sendData.versionID;
                // Local-host strategies report status through the SystemDataHanlder registered
                // under their GUID rather than through SsStatusDic.
                if (sendData.clientMode == ClientMode.LocalHostSM)
                {
                    if (!string.IsNullOrEmpty(sendData.strategyGUID))
                    {
                        SystemDataHanlder sysdatahandler = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(sendData.strategyGUID);
                        if (sysdatahandler != null)
                        {
                            ssStatus = sysdatahandler.SsStatus;
                        }
                    }
                }
                else
                {
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (!CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            // With no status known yet, a Query request is issued and the entry is
                            // skipped this pass; a later pass reads the status once it is in
                            // SsStatusDic.
                            ControlSSInstance.GetInstance().ControlSSMethod((int)SSEnum.Query, sendData.portfolioID, sendData.strategyID, sendData.versionID,CallBackClass.OwnerID);
                            continue;
                        }
                        ssStatus = CallBackClass.SsStatusDic[psv].SsStatus;
                    }
                }
                lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
                {
                    // An entry removed from the mapping since the snapshot is skipped.
                    if (!LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.ContainsKey(sendData.strategyName)) { continue; }
                    lastStatus = LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sendData.strategyName].status;
                }
                bool sendStatus = false;
                // Example in changed-only mode: stored 0 and current 1 sends 1 and stores it; the
                // next pass sees 1 equal to 1 and sends nothing.
                if (sendStatusIfStatusChanged)
                {
                    if (ssStatus == lastStatus)
                    {
                        sendStatus = false;
                    }
                    else
                    {
                        sendStatus = true;
                    }
                }
                else
                {
                    sendStatus = true;
                }
                if (sendStatus)
                {
                    // The new status is stored before sending, so the next pass compares against
                    // what was last sent.
                    lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
                    {
                        if (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.ContainsKey(sendData.strategyName))
                        {
                            sdata = LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sendData.strategyName];
                            sdata.status = ssStatus;
                            LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sendData.strategyName] = sdata;
                        }
                    }
                    // Sending stops while the main form has no handle or is disposed; the stored
                    // status is still updated.
                    if (m_MainControlBar.IsHandleCreated && !m_MainControlBar.IsDisposed)
                    {
                        if (this.m_SendStrategyStatusHandle == null)
                        {
                            this.m_SendStrategyStatusHandle = new SendStrategyStatusHandle(SendStrategyStatus);
                        }
                        // Called directly on the poller thread; SendInfo2DZH forwards on that same
                        // thread.
                        SendStrategyStatus(sendData.strategyID, sendData.strategyName, ssStatus);
                    }
                }
            }
        }

        /// <summary>
        /// Launches every mapped strategy except the common service. Normal and BackgroundRunVM
        /// start straight away. Other modes start only after a DZH login reply; before that they
        /// are cached for SendLoginReply or SendInfo2DZH.
        /// </summary>
        private void OpenSendOrderSM()
        {
            //读取启动闪电交易策略的信息
            List<KVDataInfo> sendOrderList = new List<KVDataInfo>();
            // Snapshot under lock, so starting strategies does not hold the mapping lock.
            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
            {
                sendOrderList.AddRange(LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Values);
            }
            foreach (KVDataInfo sdata in sendOrderList)
            {
                if (sdata.strategyName == LinkDTS2DZH.GetInstance().CommonSname)
                {
                    continue;
                }
                // These two modes go straight to the VM-server launcher without the login-reply
                // check.
                if (sdata.clientMode == ClientMode.Normal || sdata.clientMode == ClientMode.BackgroundRunVM)
                {
                    StartSmallVMStrategy(sdata);
                }
                else
                {
                    if (CallBackClass.DZHLoginReply) //DZH登录成功
                    {
                        bool result = StartAllTypeSM("", sdata.strategyName, ((int)sdata.clientMode).ToString(), sdata.strategyVisible,"","0",sdata.dzhRunVELRITOR);
                        // As in SendLoginReply, a strategy that cannot be resolved is removed from
                        // the mapping.
                        if (!result)
                        {
                            lock (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
                            {
                                if (LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.ContainsKey(sdata.strategyName))
                                {
                                    LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Remove(sdata.strategyName);
                                }
                            }
                            continue;
                        }
                        LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sdata.strategyName].status = 1;
                        LinkDTS2DZH.GetInstance().StrategyNamePSVMapping[sdata.strategyName].isInitialed = true;
                        LinkDTS2DZH.GetInstance().SendKVConnectStatus(sdata.strategyName, "1");
                    }
                    else //将启动策略的信息列表暂存，绑定DZH的OnLoginReplay事件
                    {
                        // Locked because SendLoginReply and SendInfo2DZH iterate this list on the
                        // form's thread.
                        lock (CallBackClass.CacheStartStrategyList)
                        {
                            CallBackClass.CacheStartStrategyList.Add(sdata);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a VM-server strategy; entries without GUID or version are only logged.
        /// </summary>
        private void StartSmallVMStrategy(KVDataInfo kvdata)
        {
            if (string.IsNullOrEmpty(kvdata.strategyGUID) || string.IsNullOrEmpty(kvdata.strategyVersion))
            {
                log.InfoFormat("did not found the vmserver strategy,strategyName '{0}' ", kvdata.strategyName);
                return;
            }
            // The comma layout is positional for OpenSMWithParameters. The leading "11" matches
            // the smMode that GetPSVInfo maps to VmServer. portfolioID fills two slots, and
            // dzhRunVELRITOR defaults to "2".
            string at = "11,{0},{0},{1},{2},,{3},{4},{5},,,,,{6},{7}";
            // Example: portfolio P, strategy S, name N, owner O, GUID G, version V, empty
            // dzhRunVELRITOR and visible "1" give 11,P,P,S,N,,O,G,V,,,,,2,1.
            string sysStr =
                string.Format(at,
                              kvdata.portfolioID, kvdata.strategyID, kvdata.strategyName,
                              CallBackClass.OwnerID, kvdata.strategyGUID, kvdata.strategyVersion, string.IsNullOrEmpty(kvdata.dzhRunVELRITOR) ? "2" : kvdata.dzhRunVELRITOR, kvdata.strategyVisible);
            m_MainControlBar.OpenSMWithParameters(sysStr);
        }

        /// <summary>
        /// Starts an L2C strategy; an entry without a portfolio ID is only logged.
        /// </summary>
        private void StartL2CStrategy(KVDataInfo kvdata)
        {
            if (string.IsNullOrEmpty(kvdata.portfolioID))
            {
                log.InfoFormat("did not found the l2c strategy,strategyName '{0}' ", kvdata.strategyName);
                return;
            }
            // The leading 3 matches the smMode that GetPSVInfo maps to the L2C loader.
            string at = "3,{0},{1},{2},{3},,{4},{5},{6},,,,,{7},{8}";

            // Example: P, code C, S, N, owner O, GUID G, empty version and visible "1" give
            // 3,P,C,S,N,,O,G,,,,,,0,1, with the slot before visibility fixed at "0".
            string sysStr =
                string.Format(at,
                              kvdata.portfolioID, kvdata.portfolioCode, kvdata.strategyID, kvdata.strategyName,
                              CallBackClass.OwnerID, kvdata.strategyGUID, kvdata.strategyVersion, "0", kvdata.strategyVisible);
            m_MainControlBar.OpenSMWithParameters(sysStr);
        }

        /// <summary>
        /// Starts a strategy from local Lua and XML files; both paths must be non-empty, or it is
        /// only logged.
        /// </summary>
        private void VMLocalStrategy(KVDataInfo kvdata, string showCheckInvestorForm)
        {
            if (string.IsNullOrEmpty(kvdata.luafilePath) || string.IsNullOrEmpty(kvdata.xmlfilePath))
            {
                log.InfoFormat("did not found the local strategy,strategyName '{0}' ", kvdata.strategyName);
                return;
            }

            // The first field is the numeric client mode. The empty fields keep the later values
            // at their fixed positions, and dzhRunVELRITOR defaults to "".
            string at = "{0},{1},{2},{3},{4},{5},{6},,,,,,,,{7},{8},{9},{10},{11}";

            // The fixed "1" follows the Lua path, and the encryption flag, visibility,
            // showCheckInvestorForm and isEncode fill the slots before dzhRunVELRITOR.
            string sysStr =
                string.Format(at,
                              (int)kvdata.clientMode, kvdata.strategyGUID, kvdata.strategyName,
                              kvdata.strategyVersion, kvdata.xmlfilePath, kvdata.luafilePath, "1", kvdata.luaFileIsEncrypted, kvdata.strategyVisible, showCheckInvestorForm, kvdata.isEncode, string.IsNullOrEmpty(kvdata.dzhRunVELRITOR) ? "" : kvdata.dzhRunVELRITOR);
            m_MainControlBar.OpenSMWithParameters(sysStr);
        }

        /// <summary>
        /// Returns the strategy's parameter layout as base64 of the XML document's text content,
        /// downloading it when IsNeedDownLoadFile says so and otherwise reading the local cache.
        /// Errors are logged and give "".
        /// </summary>
        private string GetStrategyParameterHTMLContent(string contentType, string strategyName)
        {
            string filename = strategyName + ".html";
            // Cache path: <startup>\<CompalyCode>_DownLoadData\<name>.html, e.g.
            // <startup>\X_DownLoadData\abc.html for company code X.
            string filepath = Application.StartupPath + @"\" + CallBackClass.CompalyCode + "_DownLoadData\\" + filename;

            // The remote file is the <name>_DTSFormLayout.xml layout, stored locally under the
            // .html cache name.
            string remoteFilePath = @"StrategyParamHTML\" + strategyName + "_DTSFormLayout.xml";

            bool needDownload = m_MainControlBar.IsNeedDownLoadFile(remoteFilePath, filename);

            try
            {
                if (needDownload)
                {
                    byte[] bhtmlSSFile = m_MainControlBar.GetFileContentFromWebService(remoteFilePath);
                    // A failed download falls back to the cached copy, so an older layout can
                    // still be sent.
                    if (bhtmlSSFile == null)
                    {
                        return ReadLocalHtmlFile(filepath);
                    }
                    // The existing cache file is removed before the new content is written.
                    if (File.Exists(filepath))
                    {
                        File.Delete(filepath);
                    }
                    // The bytes are decoded as UTF-8 before being written to the cache file.
                    string htmlSS = Encoding.UTF8.GetString(bhtmlSSFile);
                    using (StreamWriter sw = new StreamWriter(filepath))
                    {
                        sw.Write(htmlSS);
                    }
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, the load does not fetch external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.Load(filepath);
                    // InnerText keeps only the text nodes, so the markup is not sent; the result
                    // matches what ReadLocalHtmlFile returns for the same file.
                    byte[] b = Encoding.UTF8.GetBytes(doc.InnerText);
                    return Convert.ToBase64String(b);
                }
                else
                {
                    return this.ReadLocalHtmlFile(filepath);
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return "";
        }

        /// <summary>
        /// Same download-or-cache scheme for the strategy's .png, returned as base64 of the raw
        /// bytes; errors give "".
        /// </summary>
        private String GetStrategyParameterIMG(string strategyName)
        {
            string filename = strategyName + ".png";
            string filepath = Application.StartupPath + @"\" + CallBackClass.CompalyCode + "_DownLoadData\\" + filename;

            // The remote image lives under StrategyParam\, not StrategyParamHTML\.
            string remoteFilePath = @"StrategyParam\" + strategyName + ".png";

            bool needDownload = m_MainControlBar.IsNeedDownLoadFile(remoteFilePath, filename);

            try
            {
                if (needDownload)
                {
                    byte[] bImgSSFile = m_MainControlBar.GetFileContentFromWebService(remoteFilePath);
                    if (bImgSSFile == null)
                    {
                        // A failed download falls back to the cached image.
                        return ReadLocalIMGFile(filepath);
                    }
                    if (File.Exists(filepath))
                    {
                        File.Delete(filepath);
                    }
                    // FileMode.Create writes the downloaded bytes over the cache file.
                    using (FileStream fs = new FileStream(filepath, FileMode.Create))
                    {
                        fs.Write(bImgSSFile, 0, bImgSSFile.Length);
                    }
                    // The downloaded bytes are encoded directly rather than read back from disk.
                    return Convert.ToBase64String(bImgSSFile);
                }
                else
                {
                    return this.ReadLocalIMGFile(filepath);
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return "";
        }

        /// <summary>
        /// Parses a cached layout file as XML and returns base64 of its UTF-8 text content. A
        /// missing file or a parse error gives "".
        /// </summary>
        private string ReadLocalHtmlFile(string localFilepath)
        {
            if (File.Exists(localFilepath))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(localFilepath);
                    byte[] b = Encoding.UTF8.GetBytes(doc.InnerText);
                    return Convert.ToBase64String(b);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return "";
                }
            }
            else
            {
                log.InfoFormat("未找到本地缓存文件:{0}", localFilepath);
                return "";
            }
        }

        /// <summary>
        /// Unlike ReadLocalHtmlFile, this returns the file's raw bytes in base64 without parsing
        /// them.
        /// </summary>
        private string ReadLuaSystemHtml(string localFilepath)
        {
            if (File.Exists(localFilepath))
            {
                try
                {
                    // The file is opened read-only and shared for reading, so other readers can
                    // keep it open at the same time.
                    using (FileStream fs = new FileStream(localFilepath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        Byte[] imageData = new Byte[fs.Length];
                        fs.Read(imageData, 0, imageData.Length);
                        return Convert.ToBase64String(imageData); 
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return "";
                }
            }
            else
            {
                log.InfoFormat("未找到本地缓存文件:{0}", localFilepath);
                return "";
            }

        }

        /// <summary>
        /// Returns a local image file's raw bytes in base64; a missing file or a read error gives
        /// "".
        /// </summary>
        private string ReadLocalIMGFile(string localFilepath)
        {
            if (File.Exists(localFilepath))
            {
                try
                {
                    using (FileStream fs = new FileStream(localFilepath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        Byte[] imageData = new Byte[fs.Length];
                        fs.Read(imageData, 0, imageData.Length);
                        return Convert.ToBase64String(imageData);
                    }

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return "";
                }
            }
            else
            {
                log.InfoFormat("未找到本地缓存文件:{0}", localFilepath);
                return "";
            }

        }

        /// <summary>
        /// Forwarded to the main bar.
        /// </summary>
        public void LockScrean()
        {
            m_MainControlBar.LockScrean();
        }

        /// <summary>
        /// Forwarded to the main bar.
        /// </summary>
        public void ShowUnLockDialog()
        {
            m_MainControlBar.ShowUnLockDialog();
        }

        /// <summary>
        /// Closes through the main bar and tags the request as coming from DZH.
        /// </summary>
        public void CloseMeByStrategyStudio(string parameter)
        {
            m_MainControlBar.CloseMeByStrategyStudio(parameter, ActionSource.DZH);
        }

        /// <summary>
        /// Closing the main form is how DTS exits on DZH's request.
        /// </summary>
        public void ExitDTS()
        {
            log.Info("close DTS by dzh");
            m_MainControlBar.Close();
        }
        /// <summary>
        /// Starts the strategy named by a web setting through the VM-server launcher, using only
        /// the first matching row.
        /// </summary>
        public void StartTaskManager(string investorID)
        {
            // The web service helper is created on first use and pointed at the main bar's
            // configured URL.
            if (m_MainControlBar.WebService == null)
            {
                m_MainControlBar.WebService = WebServiceHelper.GetInstance();
                m_MainControlBar.WebService.Url = m_MainControlBar.WebServiceURL;
            }
            // An empty setting means no strategy is configured, so nothing starts.
            string strategyName = m_MainControlBar.WebService.GetWebSettings("15");

            if (string.IsNullOrEmpty(strategyName))
            {
                log.Info("未找到任务管理器策略的配置项!");
                return;
            }

            DataSet ds = DTSTools.GetUserSmallVMSSByWebServices(new List<string>() { strategyName });

            // A null dataset from the web service ends the call without starting anything.
            if (ds == null)
            {
                return;
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                KVDataInfo sdata = new KVDataInfo();
                sdata.portfolioID = dr["PortfolioID_DTSServer"].ToString().Trim();
                sdata.strategyID = dr["StrategyID_DTSServer"].ToString().Trim();
                sdata.strategyName = dr["StrategyName"].ToString().Trim();
                sdata.strategyGUID = dr["StrategyGUID"].ToString().Trim();
                sdata.strategyVersion = dr["StrategyVersion"].ToString().Trim();
                // "0" is used here instead of StartSmallVMStrategy's "2" fallback for an empty
                // value.
                sdata.dzhRunVELRITOR = "0";

                StartSmallVMStrategy(sdata);
            }
            // The table and dataset are cleared and disposed once the row has been copied.
            ds.Tables[0].Clear(); ds.Tables[0].Dispose();
            ds.Clear(); ds.Dispose();
        }
        /// <summary>
        /// Public entry point to StartAllTypeSM; the empty dzhRunVELRITOR keeps the loaded value,
        /// and the result is not returned.
        /// </summary>
        public void OpenSM(string investorID, string strategyName, string smMode,string strategyVisible, string strategyGUID, string showCheckInvestorForm)
        {
            StartAllTypeSM(investorID, strategyName, smMode,strategyVisible, strategyGUID, showCheckInvestorForm,"");
        }

        /// <summary>
        /// Looks up the owner's L2C strategy by name and keeps the row with the highest version;
        /// returns null when nothing matches.
        /// </summary>
        private KVDataInfo LoadL2CStrategyList(string strategyName)
        {
            ShortcutStrategyAccess shortcutAccessor = new ShortcutStrategyAccess();
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion   ");
            sql.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ");
            sql.Append(" ON A.PortfolioID = B.PortfolioID ");
            sql.Append(" INNER JOIN DTSStrategyListTable D ");
            sql.Append(" ON D.StrategyID = B.StrategyID ");
            // Owner and name are inserted as quoted literals after EscapeSqlValue has doubled
            // their quotes.
            sql.Append(" WHERE B.UserID='{0}' AND D.StrategyName = '{1}' ");

            DataTable dt = null;
            DataRow dr = null;
            dt = shortcutAccessor.CommonQueryTableSyncDBData(CallBackClass.ClientSession, String.Format(sql.ToString(), EscapeSqlValue(CallBackClass.OwnerID), EscapeSqlValue(strategyName)));
            // Several portfolio rows can match one name; GetMaxVersionRow picks one of them.
            dr = GetMaxVersionRow(dt);

            if (dr == null)
            {
                return null;
            }
            KVDataInfo sdata = new KVDataInfo();
            sdata.portfolioID = dr["PortfolioID"].ToString().Trim();
            sdata.strategyID = dr["StrategyID"].ToString().Trim();
            sdata.strategyName = dr["StrategyName"].ToString();
            sdata.versionID = dr["SVNVersion"].ToString().Trim();
            // The GUID is the three IDs concatenated, e.g. portfolio 10, strategy 20 and version
            // 5_1 give 10205_1.
            sdata.strategyGUID = sdata.portfolioID + sdata.strategyID + sdata.versionID;
            sdata.strategyVersion = "";
            sdata.clientMode = ClientMode.BackgroundRunL2C;

            return sdata;
        }

        /// <summary>
        /// Picks the row whose SVNVersion has the largest number before '_'. It returns null for an
        /// empty table.
        /// </summary>
        private DataRow GetMaxVersionRow(DataTable dt)
        {
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            // Starts from the first row, so a table with one row returns it without any parsing.
            DataRow dr = dt.Rows[0];
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                string[] maxSvnversin = dr["SVNVersion"].ToString().Split('_');
                string[] sdataSvnversion = dt.Rows[i]["SVNVersion"].ToString().Split('_');
                int intMax;
                int intSdataSvnversion;
                // Only values that split into exactly two parts, with a numeric first part on both
                // sides, are compared. If the first row is malformed it is never replaced.
                if (maxSvnversin.Length == 2 && sdataSvnversion.Length == 2)
                {
                    if (int.TryParse(maxSvnversin[0], out intMax)
                        && int.TryParse(sdataSvnversion[0], out intSdataSvnversion)
                        )
                    {
                        // Strictly greater, so ties keep the earlier row. Example: 12_a, 15_b,
                        // 15_c gives 15_b.
                        if (intSdataSvnversion > intMax)
                        {
                            dr = dt.Rows[i];
                        }
                    }
                }
            }
            return dr;
        }

        /// <summary>
        /// Loads a VM-server strategy from the web service; only the first row is used, and an
        /// empty result gives null.
        /// </summary>
        private KVDataInfo LoadVmServerStrategyList(List<string> strategylist)
        {
            DataSet ds = DTSTools.GetUserSmallVMSSByWebServices(strategylist);

            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            DataRow dr = ds.Tables[0].Rows[0];
            string strategyName = dr["StrategyName"].ToString();
            KVDataInfo sdata = new KVDataInfo();
            sdata.portfolioID = dr["PortfolioID_DTSServer"].ToString().Trim();
            sdata.strategyID = dr["StrategyID_DTSServer"].ToString().Trim();
            sdata.strategyName = strategyName;
            sdata.versionID = dr["VersionID_DTSServer"].ToString().Trim();
            sdata.strategyGUID = dr["StrategyGUID"].ToString().Trim();
            sdata.strategyVersion = dr["StrategyVersion"].ToString().Trim();
            // The type is the text after the first '|'. Example: abc|T1 gives T1; with no '|',
            // IndexOf returns -1 and the whole name is kept.
            sdata.strategyType = strategyName.Substring(strategyName.IndexOf('|') + 1, strategyName.Length - (strategyName.IndexOf('|') + 1));
            sdata.clientMode =ClientMode.BackgroundRunVM;
            sdata.dzhRunVELRITOR = "0";
            return sdata;
        }

        /// <summary>
        /// Looks up a local strategy by name first and falls back to the GUID when that yields no
        /// name. It returns null when neither lookup finds one.
        /// </summary>
        private KVDataInfo LoadVmLocalStrategyList(ClientMode clientMode,string strategyName,string strategyGUID)
        {
            StrategyNode info;
            if (!string.IsNullOrEmpty(strategyName))
            {
                info = DTSTools.GetStrategyInfoByStrategyNameFirstSystem(strategyName, true, true);
                // A lookup miss shows up as an empty StrategyName rather than null, so the GUID
                // lookup is tried next.
                if(string.IsNullOrEmpty(info.StrategyName))
                {
                    info = DTSTools.GetStrategyInfoByStrategyGuidFirstSystem(strategyGUID, true, true);
                }
            }
            else
            {
                // With no name given, the GUID alone is used.
                info = DTSTools.GetStrategyInfoByStrategyGuidFirstSystem(strategyGUID, true, true);
            }
            if (!string.IsNullOrEmpty(info.StrategyName))
            {
                KVDataInfo sdata = new KVDataInfo();
                sdata.strategyName = info.StrategyName;
                sdata.strategyGUID = info.StrategyGuid;
                sdata.strategyVersion = info.Version;
                sdata.luafilePath = info.LuaFileName;
                sdata.xmlfilePath = info.XmlFileName;
                sdata.clientMode = clientMode;
                // The platform type's integer value is stored as the encryption flag that
                // VMLocalStrategy passes on.
                sdata.luaFileIsEncrypted = (int)info.PlatformInfo.platformType;
                sdata.isEncode = info.IsEncode;
                return sdata;
            }
            return null;
        }

        /// <summary>
        /// Resolves the strategy through GetPSVInfo and starts it with the launcher for its client
        /// mode. False means only that no strategy was found.
        /// </summary>
        public bool StartAllTypeSM(string investorID, string strategyName, string smMode, string strategyVisible,string strategyGUID, string showCheckInvestorForm,string dzhRunVELRITOR)
        {
            KVDataInfo sdata = GetPSVInfo(strategyName, smMode, strategyVisible, strategyGUID);
            if (sdata == null)
            {
                log.InfoFormat("未找到策略名为'{0}'或者策略GUID为'{1}'的策略", strategyName,strategyGUID);
                return false;
            }
            // An empty dzhRunVELRITOR keeps the value loaded with the strategy info.
            if (!string.IsNullOrEmpty(dzhRunVELRITOR))
            {
                // The value passed in overrides the one loaded with the strategy info.
                sdata.dzhRunVELRITOR = dzhRunVELRITOR;
            }
            // Modes without a case here, such as Normal, start nothing yet still return true.
            switch (sdata.clientMode)
            {
                case ClientMode.BackgroundRunL2C:
                    {
                        StartL2CStrategy(sdata);
                        break;
                    }
                case ClientMode.BackgroundRunVM:
                    {
                        StartSmallVMStrategy(sdata);
                        break;
                    }
                case ClientMode.LocalHostSM:
                    {
                        VMLocalStrategy(sdata, showCheckInvestorForm);
                        break;
                    }
                // OTCTradeOnly is accepted and reported as success without starting anything.
                case ClientMode.OTCTradeOnly:
                    {
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Resolves the strategy info for smMode and copies strategyVisible onto it; null means not
        /// found.
        /// </summary>
        private KVDataInfo GetPSVInfo(string strategyName, string smMode, string strategyVisible,string strategyGUID)
        {
            KVDataInfo sdata = null;
            // An empty mode tries local files, then the VM server, then L2C, and the first hit
            // wins. A local strategy therefore shadows a server one with the same name.
            if (smMode == "")
            {
                sdata = LoadVmLocalStrategyList(ClientMode.LocalHostSM,strategyName,strategyGUID);
                if (sdata != null)
                {
                    sdata.strategyVisible = strategyVisible;
                    return sdata;
                }
                sdata = LoadVmServerStrategyList(new List<string>() { strategyName });
                if (sdata != null)
                {
                    sdata.strategyVisible = strategyVisible;
                    return sdata;
                }
                sdata = LoadL2CStrategyList(strategyName);
                if (sdata != null)
                {
                    sdata.strategyVisible = strategyVisible;
                }
                return sdata;
            }
            // "9", "11" and "3" select a single loader.
            switch (smMode)
            {
                case "9":
                    sdata = LoadVmLocalStrategyList(ClientMode.LocalHostSM, strategyName, strategyGUID);
                    break;
                case "11":
                    sdata = LoadVmServerStrategyList(new List<string>() { strategyName });
                    break;
                case "3":
                    sdata = LoadL2CStrategyList(strategyName);
                    break;
                // Any other mode is logged and gives null, so StartAllTypeSM returns false.
                default: log.InfoFormat("smMode '{0}' invalidated !", smMode); break;
            }
            if (sdata != null)
            {
                sdata.strategyVisible = strategyVisible;
            }
            return sdata;
        }
    }
}
