/*
 * Builds requests for a LoginSS strategy, covering login, password change, last-login lookup,
 * screen unlock, certificate issue, reconnect, kick-out watch, SM open and investor checks, and
 * routes the replies back to the forms that asked. Each Send method fills a ControlSSBean, stores
 * its calling form in a field, and registers an SSEventFieldInfo with this helper as receiver
 * under a request ID in CallBackClass.EventFieldInfoDic. It then sends through
 * SendSynRequestMethod. Replies arrive in OnSSEventMessage, which switches on the reply event name
 * and calls a named public method on the stored form by reflection through LoginSSCallBack. A Send
 * method must run before its reply arrives, because the reply goes to whichever form that method
 * stored last.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LuaFrameWork;
using ControlSSBean = LuaFrameWork.ControlSSInstance.ControlSSBean;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using System.Reflection;
using LoginSSHelper.Forms;
using System.Data;
using StrategyMonitor.SMGui;
using log4net;
using System.IO;

#endregion

namespace LoginSSHelper
{
    /// <summary>
    /// Implements IEventListener so that the callback layer can hand it replies. Every registration
    /// below puts this instance into ReceiverFormList, which makes it the listener for that
    /// request.
    /// </summary>
    public class LoginSSHelper : IEventListener
    {
        /// <summary>
        /// MethodBase.GetCurrentMethod().DeclaringType resolves to this class, so log lines are
        /// tagged with LoginSSHelper's type name.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Maps an SM request ID to the form that receives its SMRequestReplyEvent reply.
        /// </summary>
        private Dictionary<int, Form> m_smMainFormDic = new Dictionary<int, Form>();
        /// <summary>
        /// Collects InvestorIDCheck replies until m_accountCount of them have arrived.
        /// </summary>
        private List<SSMessageContainer> m_ssMsgContainerList = new List<SSMessageContainer>();

        /// <summary>
        /// Keys of the form "EventID_Session" whose output events have already been registered,
        /// together with the registered request IDs. Both are guarded by a lock on this list.
        /// </summary>
        private List<string> registedOutEventList_EventID = new List<string>();
        private List<int> registedOutEventList_RequestID = new List<int>();

        #region DPTClient.dll反射相关属性

        ////DPTClient.dll相关对象  
        private Assembly m_DPTClientAssembly = null;

        //LoginSS客户端请求消息ID
        private int m_loginMessageRequestID = 0;

        #region 窗体初始化标志位

        /// <summary>
        /// Each form field is set by the matching Send method and read in OnSSEventMessage. Because
        /// it is assigned with "as Form", an argument that is not a Form stores null, and the
        /// matching reply case is then skipped.
        /// </summary>
        private Form m_LoginDialog = null;
        private Form m_ChangePwdDialog = null;
        /// <summary>
        /// Shared by SendInEventGetLastLoginInfo, SendUserKickOutEvent, CheckUserAccount and
        /// CheckUserAccount_New. Whichever of them ran last decides where LoginInfoEvent and
        /// UserKickOut replies are delivered.
        /// </summary>
        private Form m_MainControlBarForm = null;
        private Form m_UnLockFormDialog = null;
        private Form m_UserManagerForm = null;
        /// <summary>
        /// Set by SendCheckAccountMessage and BRIVIFENLoginByInvestorID, and only when their second
        /// argument is a Form. Otherwise it keeps the form from the previous call.
        /// </summary>
        private Form m_confirmAccountDialog = null;
        private Form m_connectLoginSSDialog = null;

        /// <summary>
        /// Number of InvestorIDCheck replies expected for the current batch. It is the dictionary
        /// size in SendCheckAccountMessage and 1 in BRIVIFENLoginByInvestorID. OnSSEventMessage
        /// compares the collected count against it.
        /// </summary>
        private int m_accountCount = 0;
        #endregion

        #endregion


        #region DPTClient

        /// <summary>
        /// 初始化客户端DLL文件
        /// </summary>
        private void InitDPTClient()
        {
            try
            {
                // Loaded from the current working directory, which may differ from the application
                // directory. A load failure is only logged, and the assembly field stays null.
                m_DPTClientAssembly = Assembly.LoadFrom(System.IO.Directory.GetCurrentDirectory() + "\\DPTClient.exe");
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #endregion

        /// <summary>
        /// Sends the login request (input RequestEvent) with route, password, request type, IDs and
        /// certificate, and registers the reply fields for RequestReplyEvent. The reply reaches the
        /// login form's ValidateUser method through OnSSEventMessage. The request ID is kept in
        /// m_loginMessageRequestID rather than in a local.
        /// </summary>
        public void SendLoginMessage(object loginForm)
        {
            // Stored before the session check. If this call returns early, a later
            // RequestReplyEvent from an earlier login still goes to this form.
            this.m_LoginDialog = loginForm as Form;

            // The same LoginSS portfolio, strategy and version identify both the target strategy
            // and the strategy of its input event.
            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            // InEventEventID names the event that is sent. EventID names the reply event, and that
            // name is the one OnSSEventMessage matches on.
            controlSSBean.InEventEventID = "RequestEvent";
            controlSSBean.EventID = "RequestReplyEvent";

            ////RouteInfo
            string connectionStr = CallBackClass.Login_ConnectionStr;
            // The route is derived from the configured connection string, then prefixed with the
            // login ID below.
            string routeInfo = CommonClass.GetRouteInfo(connectionStr);


            ////请求密码.
            string requestPwd = CallBackClass.LoginPassword;


            string uID = CallBackClass.LoginUserID;

            // Example: user "u1" with route "a;b" gives "LoginId:u1;a;b".
            routeInfo = string.Format("LoginId:{0};{1}", uID, routeInfo);
            log.Debug(routeInfo);
            controlSSBean.InEventCharDic["RouteInfo"] = routeInfo;

            // Passed through unchanged from CallBackClass. This method does not inspect it.
            controlSSBean.InEventCharDic["CheckUserIsExist"] = CallBackClass.CheckUserIsExist;

            //如果加密方式为1,进行加密
            if (CallBackClass.DTSClientEncryptPassword == "1")
            {
                // The password is replaced by its encrypted form only when the flag is exactly the
                // string "1". With any other value, including an empty one, it is sent as read
                // from CallBackClass.LoginPassword.
                requestPwd = CommonClass.EncryptPassward(requestPwd);
            }
            controlSSBean.InEventCharDic["RequestPassword"] = requestPwd;


            // The same request type is sent to the server and also decides which ID fills
            // RequestID below, so the two stay consistent.
            controlSSBean.InEventCharDic["RequestType"] = CommonClass.LoginRequestType;

            // With request type "1" the login is made by investor ID. Otherwise it is made by user
            // ID.
            if (CommonClass.LoginRequestType == "1")
            {
                controlSSBean.InEventCharDic["RequestID"] = CallBackClass.LoginInvestorID;
            }
            else
            {
                controlSSBean.InEventCharDic["RequestID"] = uID;
            }

            // DTSUserID always carries the user ID, even when RequestID carries the investor ID
            // for request type "1".
            controlSSBean.InEventCharDic["DTSUserID"] = uID;
            controlSSBean.InEventCharDic["CounterPartyCode"] = CallBackClass.LoginCounterPartyCode;
            controlSSBean.InEventCharDic["AccountType"] = CallBackClass.LoginAccountType;


            string cert = "";
            // A certificate file named <userID>.crt in the DB directory is sent with the login. If
            // the file is absent, an empty string is sent.
            if (File.Exists(CallBackClass.GetDBDirectory() + "\\" + uID + ".crt"))
            {
                // The path is rebuilt exactly as in the existence check. The using block closes
                // the reader after the whole file has been read as text.
                using (StreamReader reader = new StreamReader(CallBackClass.GetDBDirectory() + "\\" + uID + ".crt"))
                {
                    cert = reader.ReadToEnd();
                }
            }
            controlSSBean.InEventCharDic["Cert"] = cert;

            // Without a LoginSS session nothing is sent or registered, and the login form gets no
            // reply.
            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            // The session handle is attached only after it is known to be non-zero.
            // SendSynRequestMethod also uses it in its registration key.
            controlSSBean.Session = session;
            //发送同步请求
            this.m_loginMessageRequestID = CallBackClass.GetRequestID(controlSSBean.EventID);

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                // The field list tells the callback layer which fields to read out of the reply.
                // The reply is then delivered to this helper's OnSSEventMessage.
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                // The receiver is set before the dictionary entry is added, so the registered
                // entry is complete at the moment it becomes visible under the lock.
                eventFieldInfo.ReceiverFormList.Add(this);
                // The registration records the input event name, RequestEvent, while the reply is
                // matched later by the reply name, RequestReplyEvent.
                eventFieldInfo.EventID = controlSSBean.InEventEventID;


                // Any earlier registration under the same request ID is dropped first, because
                // Dictionary.Add throws on a duplicate key.
                if (CallBackClass.EventFieldInfoDic.ContainsKey(this.m_loginMessageRequestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(this.m_loginMessageRequestID);
                }

                eventFieldInfo.FieldNameList.Add("UserID");
                eventFieldInfo.FieldNameList.Add("UserName");
                eventFieldInfo.FieldNameList.Add("UserType");
                eventFieldInfo.FieldNameList.Add("PasswordState");
                eventFieldInfo.FieldNameList.Add("UsbKeyState");
                eventFieldInfo.FieldNameList.Add("UsbKey");
                eventFieldInfo.FieldNameList.Add("LoginState");
                eventFieldInfo.FieldNameList.Add("LoginSequence");
                eventFieldInfo.FieldNameList.Add("Reason");
                eventFieldInfo.FieldNameList.Add("ReplyStatus");
               
                // The Remove above runs inside the same lock, so this Add cannot meet an existing
                // key, even if two logins race for the same request ID.
                CallBackClass.EventFieldInfoDic.Add(this.m_loginMessageRequestID, eventFieldInfo);
            }

            // Called after the lock is released. The field list is registered before the request
            // goes out, so a fast reply already finds its entry.
            SendSynRequestMethod(controlSSBean, this.m_loginMessageRequestID);
        }


        /// <summary>
        /// Sends a password change (ModifyDTSPasswordEvent) for the owner and registers
        /// PWDChangeStatus for the PWDChangeEvent reply. The reply is delivered to the dialog's
        /// ChangePwdResult method. The passwords come from the dialog's text box fields, read by
        /// reflection.
        /// </summary>
        public void SendChangePassWordMessage(object changePwdDialog)
        {
            this.m_ChangePwdDialog = changePwdDialog as Form;

            //oldPWd
            string oldPWd = LoginSSHelper.GetValueControlProperty(this.m_ChangePwdDialog, "textBoxOldPwd", "Text").ToString();

            //newPWd
            string newPWd1 = LoginSSHelper.GetValueControlProperty(this.m_ChangePwdDialog, "textBoxNewPwd1", "Text").ToString();

            // Both passwords go through the same encryption under the same flag, so the server
            // receives them in matching form.
            if (CallBackClass.DTSClientEncryptPassword == "1")
            {
                oldPWd = CommonClass.EncryptPassward(oldPWd);
                newPWd1 = CommonClass.EncryptPassward(newPWd1);
            }

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "ModifyDTSPasswordEvent";
            controlSSBean.EventID = "PWDChangeEvent";
            // The user is identified by OwnerID and by the login sequence held in CallBackClass,
            // not by the login user ID.
            controlSSBean.InEventCharDic["UserID"] = CallBackClass.OwnerID;
            controlSSBean.InEventCharDic["NewPassword"] = newPWd1;
            controlSSBean.InEventCharDic["OldPassword"] = oldPWd;
            controlSSBean.InEventCharDic["LoginSequence"] = CallBackClass.LoginSequence;
            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;

            //向共享内存SSManager发出请求
            int requestID = CallBackClass.GetRequestID(controlSSBean.EventID);

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.InEventEventID;


                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }

                // The reply is read for this single status field only.
                eventFieldInfo.FieldNameList.Add("PWDChangeStatus");
               
                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            // The request ID comes from GetRequestID for PWDChangeEvent. It is a local here,
            // unlike the login request ID, which is stored in a field.
            SendSynRequestMethod(controlSSBean, requestID);
        }


        /// <summary>
        /// Asks for the owner's last login information (LoginInfoRequest) and registers RouteInfo
        /// and LoginTime for the LoginInfoEvent reply. The reply is delivered to ShowLastLoginInfo
        /// on the main control bar form.
        /// </summary>
        public void SendInEventGetLastLoginInfo(object mainControlBar)
        {
            // Overwrites the form that also receives UserKickOut replies, because both kinds of
            // reply use this field.
            this.m_MainControlBarForm = mainControlBar as Form;

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "LoginInfoRequest";
            controlSSBean.EventID = "LoginInfoEvent";
            controlSSBean.InEventCharDic["UserID"] = CallBackClass.OwnerID;

            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = CallBackClass.Loginss_PortfolioID;
            psv.strategyID = CallBackClass.Loginss_StrategyID;
            psv.versionID = CallBackClass.Loginss_VersionID;

            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;
            int requestID = CallBackClass.GetRequestID(controlSSBean.EventID);

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.InEventEventID;


                // Same replace-then-add step as in the other Send methods. A reused request ID
                // drops the earlier registration.
                if(CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }
                
                eventFieldInfo.FieldNameList.Add("RouteInfo");
                eventFieldInfo.FieldNameList.Add("LoginTime"); ;
                // Two fields are requested, and they are registered under the request ID obtained
                // for LoginInfoEvent.
                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            SendSynRequestMethod(controlSSBean, requestID);
        }


        /// <summary>
        /// Sends a screen unlock request (ScreenUnlockEvent) and registers Status for the
        /// SendUnlockEvent reply, which is delivered to UnlockForm on the dialog. Credentials are
        /// added only for one dialog type.
        /// </summary>
        public void SendScreenUnlockMessage(object unLockFormDialog)
        {
            this.m_UnLockFormDialog = unLockFormDialog as Form;

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "ScreenUnlockEvent";
            controlSSBean.EventID = "SendUnlockEvent";
            // The request type is sent for every dialog type, even those that send no UserID.
            controlSSBean.InEventCharDic["RequestType"] = CommonClass.LoginRequestType;

            // The password is read for every dialog type, but it is sent only inside the type
            // check below. A dialog without a textBoxPwd field makes this ToString throw.
            string strPassword = LoginSSHelper.GetValueControlProperty(this.m_UnLockFormDialog, "textBoxPwd", "Text").ToString();

            // The user ID and password are added only for this dialog type. Other unlock dialogs
            // send just the request type and DTSUserID.
            if (this.m_UnLockFormDialog is DebugMonitor.DMGui.UnLockFormDialog)
            {
                // As at login, request type "1" identifies the user by investor ID. Any other type
                // uses OwnerID.
                if (CommonClass.LoginRequestType == "1")
                {
                    controlSSBean.InEventCharDic["UserID"] = CallBackClass.LoginInvestorID;
                }
                else
                {
                    controlSSBean.InEventCharDic["UserID"] = CallBackClass.OwnerID;
                }

                if (CallBackClass.DTSClientEncryptPassword == "1")
                {
                    strPassword = CommonClass.EncryptPassward(strPassword);
                }
                controlSSBean.InEventCharDic["PWD"] = strPassword;
            }
            // DTSUserID is always OwnerID, whatever the dialog type or request type.
            controlSSBean.InEventCharDic["DTSUserID"] = CallBackClass.OwnerID;

            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;


            //向共享内存SSManager发出请求
            int requestID = CallBackClass.GetRequestID(controlSSBean.EventID);

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.InEventEventID;

                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }
                
                // The reply is read for the single Status field.
                eventFieldInfo.FieldNameList.Add("Status");
               
                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            SendSynRequestMethod(controlSSBean, requestID);
        }

        /// <summary>
        /// Requests a certificate for the given user ID (IssueCertRequest) and registers UserID,
        /// Cert, Result and Reason for the SetCertReply reply. The reply goes to OnSetCertReply on
        /// the user manager form.
        /// </summary>
        public void SendCertMessage(object userManagerForm, string uID)
        {
            this.m_UserManagerForm = userManagerForm as Form;

            string userID = "";
            userID = uID;

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "IssueCertRequest";
            controlSSBean.EventID = "SetCertReply";
            // The user ID comes from the caller rather than from CallBackClass, so a certificate
            // can be requested for a user other than the one logged in.
            controlSSBean.InEventCharDic["UserID"] = userID;

            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;

            //向共享内存SSManager发出请求
            int requestID = CallBackClass.GetRequestID(controlSSBean.EventID);

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.InEventEventID;
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }
               
                eventFieldInfo.FieldNameList.Add("UserID");
                eventFieldInfo.FieldNameList.Add("Cert");
                eventFieldInfo.FieldNameList.Add("Result");
                eventFieldInfo.FieldNameList.Add("Reason");

                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            SendSynRequestMethod(controlSSBean, requestID);
        }

        /// <summary>
        /// Sends a reconnect request with the same route format as the login, and registers UserID
        /// and LoginSequence for the ReconnectEvent reply. The reply is delivered to
        /// OnLoginSSReconnectEvent on the reconnect dialog.
        /// </summary>
        public void SendReconnectLoginSSMsg(object connectLoginSSDialog)
        {
            this.m_connectLoginSSDialog = connectLoginSSDialog as Form;

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "ReconnectRequst";
            controlSSBean.EventID = "ReconnectEvent";

            ////RouteInfo
            string connectionStr = CallBackClass.Login_ConnectionStr;
            string routeInfo = CommonClass.GetRouteInfo(connectionStr);
            // Uses CallBackClass.LoginUserID directly. Example: login user "u1" with route "a;b"
            // gives "LoginId:u1;a;b", the same string that SendLoginMessage builds.
            routeInfo = string.Format("LoginId:{0};{1}", CallBackClass.LoginUserID, routeInfo);
            controlSSBean.InEventCharDic["RouteInfo"] = routeInfo;
            // The UserID field carries OwnerID, while the route carries the login user ID.
            controlSSBean.InEventCharDic["UserID"] = CallBackClass.OwnerID;

            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;


            //向共享内存SSManager发出请求
            int requestID = CallBackClass.GetRequestID(controlSSBean.EventID);

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.InEventEventID;
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }

                eventFieldInfo.FieldNameList.Add("UserID");
                eventFieldInfo.FieldNameList.Add("LoginSequence");

                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            SendSynRequestMethod(controlSSBean, requestID);
        }

        /// <summary>
        /// Sends RefreshUserCashData for the given user with no reply registration. The request
        /// goes out through SendInEvent rather than SendSynRequestMethod, so nothing is recorded in
        /// the registration lists.
        /// </summary>
        public void SendRefreshCacheDataMsg(object parameters)
        {
            string userID = "";
            string refreshUserCashDataFlag = "";

            string[] args = parameters as string[];
            // Only a two-element string array is read, as user ID then flag. Any other length
            // sends empty values. A non-string[] argument makes args null and throws here.
            if(args.Length == 2)
            {
                userID = args[0];
                refreshUserCashDataFlag = args[1];
            }


            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "RefreshUserCashData";
            // No reply event is expected, so nothing is registered and the input event is sent
            // directly.
            controlSSBean.EventID = "";
            // These keys are always set, to empty strings when the argument array did not have
            // exactly two items.
            controlSSBean.InEventCharDic["UserID"] = userID;
            controlSSBean.InEventCharDic["RefreshUserCashDataFlag"] = refreshUserCashDataFlag;
            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;

            // Because EventID is empty and nothing is registered, any reply to this event falls
            // into OnSSEventMessage's default case.
            ControlSSInstance.GetInstance().SendInEvent(controlSSBean);
        }


        /// <summary>
        /// Registers a standing watch for the UserKickOut event with no input event, and gives it
        /// the fields UserID, LoginSequence, KickFlag and KickType. The notice is delivered to the
        /// UserKickOut method of the main control bar form.
        /// </summary>
        public void SendUserKickOutEvent(object mainControlBar)
        {
            this.m_MainControlBarForm = mainControlBar as Form;

            // Only the target strategy is set. None of the InEvent identifiers are filled, because
            // no input event is sent.
            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;

            // Only the output event is set, with no input event, so this request just waits for a
            // kick-out notice. For that reason the registration keys on EventID rather than
            // InEventEventID.
            controlSSBean.EventID = "UserKickOut";

            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;


            //向共享内存SSManager发出请求
            int requestID = CallBackClass.GetRequestID(controlSSBean.EventID);

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.EventID;
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }
               
                // These four fields are read from the notice before it is passed to the form.
                eventFieldInfo.FieldNameList.Add("UserID");
                eventFieldInfo.FieldNameList.Add("LoginSequence");
                eventFieldInfo.FieldNameList.Add("KickFlag");
                eventFieldInfo.FieldNameList.Add("KickType");
                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            // Goes through SendSynRequestMethod like the request-reply methods, so a repeat call
            // with the same session and request ID only resends the input event.
            SendSynRequestMethod(controlSSBean, requestID);
        }

        /// <summary>
        /// Sends UserLogout with the owner ID and login sequence. No reply is registered, and the
        /// request is handed to DealInEvent directly.
        /// </summary>
        public void SendUserLogOutMsg(object mainControlBar)
        {
            //User LogOut消息不要求收到回复

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "UserLogout";
            controlSSBean.EventID = "";
            controlSSBean.InEventCharDic["UserID"] = CallBackClass.OwnerID;
            // The login sequence sent here is the one held in CallBackClass, so it must still be
            // set when logout runs.
            controlSSBean.InEventCharDic["LoginSequence"] = CallBackClass.LoginSequence;
            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;
            int requestID = CallBackClass.GetRequestID();
            // The logout is fired without registering for a reply. The request ID taken here is
            // not used.
            ControlSSInstance.GetInstance().DealInEvent(controlSSBean);
        }

        /// <summary>
        /// Sends InputTradingPassword for one investor with no reply registration. The password is
        /// passed through exactly as received, because this method does not check the encryption
        /// flag.
        /// </summary>
        public void SendInputTradingPassword(object parameters)
        {
         

            // A non-string[] argument makes strArray null and the Length check throws. Any length
            // other than 2 sends empty investor ID and password.
            string[] strArray = parameters as string[];
            string investorID = "";
            string pwd = "";
            if (strArray.Length == 2)
            {
                investorID = strArray[0];
                pwd = strArray[1];
            }

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "InputTradingPassword";
            controlSSBean.EventID = "";
            controlSSBean.InEventCharDic["InvestorID"] = investorID;
            controlSSBean.InEventCharDic["TradingPWD"] = pwd;
            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;
            int requestID = CallBackClass.GetRequestID();
            // Sent with SendInEvent, like SendRefreshCacheDataMsg. No entry is added to
            // EventFieldInfoDic or to the registration lists.
            ControlSSInstance.GetInstance().SendInEvent(controlSSBean);
        }

        /// <summary>
        /// Asks the server to open SM for a login sequence and records which form gets the reply.
        /// Unlike the other Send methods, the request ID comes from the caller, not from
        /// GetRequestID. That ID is both the registration key and the lookup key when
        /// SMRequestReplyEvent arrives.
        /// </summary>
        public void SendSMRequestReplyEvent(object parameters)
        {
            // A non-object[] argument makes param null, and the Length check then throws
            // NullReferenceException.
            object[] param = parameters as object[];
            string loginSeq = "";
            int requestID = 0;

            // Expected order is form, login sequence, request ID. With any other length, requestID
            // stays 0 and no form is recorded.
            if (param.Length == 3)
            {
                loginSeq = param[1].ToString();
                // int.Parse throws if the third element is not an integer string.
                requestID = int.Parse(param[2].ToString());

                // The indexer overwrites any form already recorded for the same ID, so a repeated
                // request ID sends its reply to the newest form. A non-Form first item stores
                // null.
                m_smMainFormDic[requestID] = param[0] as Form;
            }

            // Logged at info level on every call, including when the array was the wrong length
            // and both values are defaults.
            log.InfoFormat("loginSequence:{0},requestID:{1}", loginSeq, requestID);

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "OpenSMEvent";
            controlSSBean.EventID = "SMRequestReplyEvent";
            controlSSBean.InEventCharDic["LoginSequence"] = loginSeq;

            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.InEventEventID;

                // With the default requestID of 0, the registration goes under key 0 and can
                // replace another 0-keyed entry.
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }

                eventFieldInfo.FieldNameList.Add("ReplyStatus");

                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            // Deduplication in SendSynRequestMethod uses the caller's ID. Two forms sending the
            // same ID on the same session share one output registration.
            SendSynRequestMethod(controlSSBean, requestID);
        }

        /// <summary>
        /// Starts a batch check of investor accounts. It clears the reply list, reads the account
        /// dictionary and the dialog from a two-item array, and sends one request per account.
        /// Example: three entries set m_accountCount to 3, and ValidateInvestorID runs once, after
        /// the third InvestorIDCheck reply.
        /// </summary>
        public void SendCheckAccountMessage(object mainControlBar)
        {
            // Clears earlier replies so that the count in OnSSEventMessage starts from zero for
            // this batch.
            this.m_ssMsgContainerList.Clear();

            // A non-object[] argument makes objs null, and the Length check throws.
            object[] objs = mainControlBar as object[];
            Dictionary<string, string> paramList = new Dictionary<string, string>();
            // With any other length, paramList stays empty, m_accountCount becomes 0 and no
            // request is sent.
            if (objs.Length == 2)
            {
                if (objs[0] is Dictionary<string, string>)
                {
                    paramList = objs[0] as Dictionary<string, string>;
                }
                if (objs[1] is Form)
                {
                    this.m_confirmAccountDialog = objs[1] as Form;
                }
            }
            // One InvestorIDCheck request is sent per dictionary entry, keyed by investor ID with
            // the password as the value. An empty dictionary sends nothing, and the dialog is
            // never called back.
            this.m_accountCount = paramList.Count;
            // Requests go out one by one on the calling thread. Replies may start arriving before
            // the loop ends, but the count is set before the loop and so is already final.
            foreach (KeyValuePair<string, string> item in paramList)
            {
                SendCheckAccountMessage_Sub(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Sends one InputTradingPassword request for one investor and registers it for the
        /// InvestorIDCheck reply. The password is encrypted under the usual flag.
        /// </summary>
        private void SendCheckAccountMessage_Sub(string investorId, string pwd)
        {
            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "InputTradingPassword";
            controlSSBean.EventID = "InvestorIDCheck";
            controlSSBean.InEventCharDic["InvestorID"] = investorId;
            if (CallBackClass.DTSClientEncryptPassword == "1")
            {
                pwd = CommonClass.EncryptPassward(pwd);
            }
            controlSSBean.InEventCharDic["TradingPWD"] = pwd;
            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                // An account skipped here gets no reply, so the batch count set in
                // SendCheckAccountMessage is never reached and the dialog is not called.
                return;
            }

            controlSSBean.Session = session;



            //向共享内存SSManager发出请求
            int requestID = CallBackClass.GetRequestID(controlSSBean.EventID);

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.InEventEventID;
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }
               
                // The field list comes from a shared CallBackClass helper, so this method and
                // BRIVIFENLoginByInvestorID register the same fields for InvestorIDCheck.
                CallBackClass.AddField4InvestorIDCheckEvent(eventFieldInfo);
               
                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            SendSynRequestMethod(controlSSBean, requestID);
        }

        /// <summary>
        /// Sends a single investor check that also carries the user ID, account type and
        /// counterparty code from the dictionary. It uses the same InvestorIDCheck reply path as
        /// the batch check, with a batch size of 1.
        /// </summary>
        public void BRIVIFENLoginByInvestorID(object obj)
        {
            // Cleared so that the single reply makes the count exactly 1 and triggers the dialog.
            this.m_ssMsgContainerList.Clear();

            object[] objs = obj as object[];
            Dictionary<string, string> paramList = new Dictionary<string, string>();
            // If the array is not two items long, paramList stays empty and the first dictionary
            // read below throws KeyNotFoundException.
            if (objs.Length == 2)
            {
                if (objs[0] is Dictionary<string, string>)
                {
                    paramList = objs[0] as Dictionary<string, string>;
                }
                if (objs[1] is Form)
                {
                    this.m_confirmAccountDialog = objs[1] as Form;
                }
            }
            // A single request is sent, so a single reply completes the batch.
            this.m_accountCount = 1;

            ControlSSBean controlSSBean = new ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "InputTradingPassword";
            controlSSBean.EventID = "InvestorIDCheck";
            // The dictionary indexer throws KeyNotFoundException if any of these keys is missing.
            controlSSBean.InEventCharDic["InvestorID"] = paramList["InvestorID"];
            string pwd = paramList["TradingPWD"];

            // The trading password is encrypted here, unlike in SendInputTradingPassword, which
            // sends it as received.
            if (CallBackClass.DTSClientEncryptPassword == "1")
            {
                pwd = CommonClass.EncryptPassward(pwd);

            }


            controlSSBean.InEventCharDic["TradingPWD"] = pwd;
            // These three values are sent without change. Each must be present in the dictionary.
            controlSSBean.InEventCharDic["UserID"] = paramList["UserID"];
            controlSSBean.InEventCharDic["AccountType"] = paramList["AccountType"];
            controlSSBean.InEventCharDic["CounterPartyCode"] = paramList["CounterPartyCode"];

            IntPtr session = DTSTools.CheckLoginSSStatus();
            if (session == IntPtr.Zero)
            {
                return;
            }

            controlSSBean.Session = session;



            //向共享内存SSManager发出请求
            int requestID = CallBackClass.GetRequestID("InvestorIDCheck");

            //注册输入输出事件
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.ReceiverFormList.Add(this);
                eventFieldInfo.EventID = controlSSBean.InEventEventID;
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }

                // Same shared field list as the batch check, so ValidateInvestorID receives
                // replies of the same shape from both paths.
                CallBackClass.AddField4InvestorIDCheckEvent(eventFieldInfo);

                CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
            }

            SendSynRequestMethod(controlSSBean, requestID);
        }


        #region 反射Form方法

        private string GetControlValue(Form form, string controlName, string param1)
        {
            // Searches direct children only. It returns "" unless the first match is a TextBox.
            Control[] uploadUserIDFieldControls = form.Controls.Find(controlName, false);
            if (uploadUserIDFieldControls.Length > 0 && uploadUserIDFieldControls[0] is TextBox)
            {
                return (uploadUserIDFieldControls[0] as TextBox).Text;
            }
            return "";
        }

        /// <summary>
        /// 通过类的方法识别名称（FormX.MethodX）反射方法
        /// </summary>
        private void CallFormMethod(Form form, string methodName, object[] members)
        {
            Type aFormType = form.GetType();
            // Only public methods are found. If the method is missing, the call is silently
            // skipped.
            MethodInfo mathInfo = aFormType.GetMethod(methodName);
            if (mathInfo != null)
            {
                // The members array must match the target method's parameters in count and type,
                // or Invoke throws. Nothing in this method catches that exception.
                mathInfo.Invoke(form, members);
            }
        }

        #endregion


        /// <summary>
        /// Shows ConfirmAccountDialog modally on the calling thread and returns the result as a
        /// string. The user ID is taken from the first item only when the array has exactly two
        /// items.
        /// </summary>
        public string CheckUserAccount(object objs)
        {
            object[] paramObjs = objs as object[];
            string uID = "";

            if (paramObjs.Length == 2)
            {
                // A null first item makes ToString throw, even when the array has the right
                // length.
                uID = paramObjs[0].ToString();
            }

            // This reads index 1 even when the array is shorter. A one-element array throws
            // IndexOutOfRangeException here.
            this.m_MainControlBarForm = paramObjs[1] as Form;


            ConfirmAccountDialog dialog = new ConfirmAccountDialog(uID);
            // Only Cancel is treated as refusal. Any other dialog result, such as Abort or None,
            // returns "true|" with the dialog's accounts.
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return "false";
            }
            else
            {
                // The result is "false" on cancel, or "true|" followed by the accounts chosen in
                // the dialog.
                return "true|" + dialog.InvestorAccounts;
            }


        }


        /// <summary>
        /// Positional arguments: type, form, web service object, DTS user ID, user type, investor
        /// ID, password, investor type, counterparty code. Missing trailing items default to empty.
        /// </summary>
        public string CheckUserAccount_New(object objs)
        {
            // A non-object[] argument makes paramObjs null, and the first Length read throws
            // NullReferenceException.
            object[] paramObjs = objs as object[];

            // Example: with nine items, items 0 to 5 are logged, "******" replaces item 6, then
            // items 7 and 8 are logged. A null item makes its ToString throw.
            if (CallBackClass.IsNeedLogs)
            {
                for (int index = 0; index < paramObjs.Length; index++)
                {
                    //密码不写入日志
                    if (index == 6)
                    {
                        log.Debug("******");
                        continue;
                    }
                    log.Debug(paramObjs[index].ToString());
                }
            }

            string type = "";
            object webServiceObj = null;
            string dtsUserID = "";
            string userType = "";
            string investorID = "";
            string password = "";
            string investorType = "";
            string counterPartyCode = "";

            // Each position is read only when the array is long enough. Example: a five-item array
            // fills type, web service object, DTS user ID and user type, and leaves investor ID,
            // password, investor type and counterparty code empty.
            if (paramObjs.Length >= 1)
            {
                type = paramObjs[0].ToString();
            }

            if (paramObjs.Length >= 3)
            {
                // Kept as object here. It is passed to the dialog with "as string", so a
                // non-string value reaches the dialog as null.
                webServiceObj = paramObjs[2];
            }

            if (paramObjs.Length >= 4)
            {
                dtsUserID = paramObjs[3].ToString();
            }

            if (paramObjs.Length >= 5)
            {
                userType = paramObjs[4].ToString();
            }

            if (paramObjs.Length >= 6)
            {
                investorID = paramObjs[5].ToString();
            }

            if (paramObjs.Length >= 7)
            {
                password = paramObjs[6].ToString();
            }

            if (paramObjs.Length >= 8)
            {
                investorType = paramObjs[7].ToString();
            }


            if (paramObjs.Length >= 9)
            {
                counterPartyCode = paramObjs[8].ToString();
            }


            // Index 1 is read without a length check, so at least two items are required. A
            // non-Form item leaves the field null, and the InvokeRequired check below then throws.
            this.m_MainControlBarForm = paramObjs[1] as Form;
            string strResult = "false";
            // The dialog must be created and shown on the form's UI thread. Invoke blocks until
            // the dialog closes, so strResult is already set when it is returned below.
            if (m_MainControlBarForm.InvokeRequired)
            {
                // The lambda's parameters are not used. The EventHandler type only wraps the code
                // that Invoke runs on the form's thread.
                m_MainControlBarForm.Invoke(new EventHandler((e, i) =>
                    {
                        ConfirmInvestorDialog dialog = new ConfirmInvestorDialog(type, webServiceObj as string, dtsUserID, userType);
                        dialog.InputInvestorID = investorID;
                        dialog.InputPassword = password;
                        dialog.InvestorType = investorType;
                        dialog.CounterPartyCode = counterPartyCode;
                        // Only OK is treated as acceptance here, while CheckUserAccount accepts
                        // everything except Cancel.
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // strResult is captured by the closure, so this assignment on the UI
                            // thread is what the caller returns after Invoke completes.
                            strResult = "true|" + dialog.InvestorAccounts;
                            
                        }
                        else
                        {
                            strResult = "false";
                        }
                    }));
            }
            else
            {
                // Same steps as the marshalled branch, run directly because the caller is already
                // on the form's thread.
                ConfirmInvestorDialog dialog = new ConfirmInvestorDialog(type, webServiceObj as string, dtsUserID, userType);
                dialog.InputInvestorID = investorID;
                dialog.InputPassword = password;
                dialog.InvestorType = investorType;
                dialog.CounterPartyCode = counterPartyCode;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    strResult = "true|" + dialog.InvestorAccounts;
                }
                else
                {
                    strResult = "false";
                }
            }
          
            return strResult;
        }

        #region 反射公共方法
        /// <summary>
        /// 获得动态代码容器中，其中类的某一控件的属性的值
        /// 控件
        /// </summary>
        public static object GetValueControlProperty(object ClassInstance, string ControlName, string PropertyName)
        {
            object objProperty = null;

            // Reads a control field, public or private, by name, then reads one property of that
            // control through TypeDescriptor. It returns null if the field or property is missing
            // or the getter throws.
            Type t = ClassInstance.GetType();
            System.Reflection.FieldInfo field =
                t.GetField(ControlName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            // A missing field yields null at once, without touching TypeDescriptor.
            if (field != null)
            {
                // Properties are looked up on the declared field type, not on the runtime type of
                // the stored object.
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(field.FieldType);
                // The search is case-sensitive because ignoreCase is false. "text" would not find
                // the Text property.
                PropertyDescriptor pdControlProperty = pdc.Find(PropertyName, false);
                if (pdControlProperty != null)
                {
                    object oObj = field.GetValue(ClassInstance);

                    try
                    {
                        objProperty = pdControlProperty.GetValue(oObj);

                    }
                    catch (Exception)
                    {
                        
                    }

                  
                }
            }

            return objProperty;
        }



        /// <summary>
        /// Returns null when no instance property of that name exists.
        /// </summary>
        public static PropertyInfo GetPropertyFromClass(object ClassInstance, string fieldName)
        {

            // BindingFlags.Static is not set, so static properties are not found. A null
            // ClassInstance throws before the lookup.
            Type t = ClassInstance.GetType();
            PropertyInfo propertyInfo = t.GetProperty(fieldName,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic |
                 System.Reflection.BindingFlags.Public);


            return propertyInfo;
        }

        public static MethodInfo GetMethodFromClass(object ClassInstance, string methodName)
        {

            // Unlike LoginSSCallBack, this lookup also finds non-public instance methods. An
            // overloaded name makes GetMethod throw AmbiguousMatchException.
            Type t = ClassInstance.GetType();
            MethodInfo methodInfo = t.GetMethod(methodName,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic |
                 System.Reflection.BindingFlags.Public);

            return methodInfo;
        }

        #endregion


        #region IEventListener Members

        /// <summary>
        /// Plain event messages are ignored. This listener acts only on SS replies.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// Dispatches a reply by its EventID, the reply name set by each Send method. The matching
        /// stored form receives the container, or the list for investor checks, through
        /// LoginSSCallBack. The form method runs on the thread that called this method, because
        /// nothing here switches to the form's UI thread.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            switch (ssMsgContainer.EventID)
            {
                // Each reply event is routed to the form last stored by the matching Send method.
                // A newer request of the same kind replaces that target, so a late reply goes to
                // the newer form.
                case "RequestReplyEvent":
                    if (m_LoginDialog != null)
                    {
                        // The form's public ValidateUser method is called with the raw container
                        // as its only argument.
                        LoginSSCallBack(this.m_LoginDialog, "ValidateUser", ssMsgContainer);
                    }
                    break;
                case "SendUnlockEvent":
                    if (m_UnLockFormDialog != null)
                    {
                        LoginSSCallBack(this.m_UnLockFormDialog, "UnlockForm", ssMsgContainer);
                    }
                    break;
                case "LoginInfoEvent":
                    if (m_MainControlBarForm != null)
                    {
                        LoginSSCallBack(this.m_MainControlBarForm, "ShowLastLoginInfo", ssMsgContainer);
                    }
                    break;
                case "PWDChangeEvent":
                    if (m_ChangePwdDialog != null)
                    {
                        LoginSSCallBack(this.m_ChangePwdDialog, "ChangePwdResult", ssMsgContainer);
                    }
                    break;
                case "InvestorIDCheck":
                    // Example: with m_accountCount 2, the first reply makes the count 1 and
                    // nothing happens. The second makes it 2 and the dialog receives both. A stray
                    // third reply makes it 3, so the dialog is not called again.
                    this.m_ssMsgContainerList.Add(ssMsgContainer);
                    // Replies are collected until one has arrived for every account sent. Only
                    // then are all of them handed to the dialog together, as a list. If fewer
                    // replies come back than m_accountCount, the dialog is never called. The list
                    // is cleared only when a new check starts.
                    if (this.m_ssMsgContainerList.Count == this.m_accountCount)
                    {
                        // m_confirmAccountDialog is not null-checked here, unlike the other cases.
                        // LoginSSCallBack catches the resulting exception and logs it.
                        LoginSSCallBack(this.m_confirmAccountDialog, "ValidateInvestorID", this.m_ssMsgContainerList);
                    }

                    break;
                case "UserKickOut":
                    if (this.m_MainControlBarForm != null)
                    {
                        LoginSSCallBack(this.m_MainControlBarForm, "UserKickOut", ssMsgContainer);
                    }

                    break;

                case "ReconnectEvent":
                    if (this.m_connectLoginSSDialog != null)
                    {
                        LoginSSCallBack(this.m_connectLoginSSDialog, "OnLoginSSReconnectEvent", ssMsgContainer);
                    }
                    break;
                case "SetCertReply":
                    if (this.m_UserManagerForm != null)
                    {
                        LoginSSCallBack(this.m_UserManagerForm, "OnSetCertReply", ssMsgContainer);
                    }
                    break;
                case "SMRequestReplyEvent":
                    if (CallBackClass.IsNeedLogs)
                    {
                        // Entries are never removed from m_smMainFormDic, so disposed forms can
                        // stay listed here.
                        foreach (KeyValuePair<int, Form> kvp in m_smMainFormDic)
                        {
                            log.InfoFormat("requestID:{0},form isDisposed:{1}", kvp.Key, kvp.Value.IsDisposed);
                        }
                    }

                    // The reply's RequestID selects the form registered for it by
                    // SendSMRequestReplyEvent. A reply with an unknown ID is dropped.
                    if (m_smMainFormDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        // The form passed may be disposed or null. Either way LoginSSCallBack
                        // catches the error, logs it and returns false.
                        LoginSSCallBack(m_smMainFormDic[ssMsgContainer.RequestID], "OnSSEventMessage", ssMsgContainer);
                    }

                    break;
                default:
                    // Replies to other events, including any for the unregistered logout or
                    // refresh requests, are ignored.
                    break;
            }
        }

        /// <summary>
        /// Invokes a public method of the given name on the form, passing obj as its single
        /// argument. It returns false when no such method exists or the call throws. Exceptions are
        /// logged, never rethrown.
        /// </summary>
        public bool LoginSSCallBack(Form form, string fuciontName, object obj)
        {
            // Every failure path returns false, so callers can test the result instead of handling
            // exceptions.
            try
            {

                // A null form throws NullReferenceException here, and the catch turns it into a
                // logged false.
                Type aFormType = form.GetType();
                // GetMethod with only a name finds public methods only. It throws
                // AmbiguousMatchException when the name is overloaded, and that exception ends up
                // in the catch below.
                MethodInfo methodInfo = aFormType.GetMethod(fuciontName);
                if (methodInfo == null)
                {
                    log.InfoFormat("call LoginSSHelper.dll not found method '{0}'", fuciontName);
                    return false;
                }
                else
                {
                    // An exception thrown by the form method arrives wrapped in
                    // TargetInvocationException. It is logged through the catch, and false is
                    // returned.
                    methodInfo.Invoke(form, new object[] { obj });
                    log.InfoFormat("call LoginSSHelper.dll method '{0}' success", fuciontName);
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sends a request whose reply is expected. The full output registration happens only the
        /// first time a given event, session and request ID combination is seen. All other calls go
        /// out as a plain input event through DealInEvent.
        /// </summary>
        private void SendSynRequestMethod(ControlSSBean controlSSBean, int requestID)
        {
            // Locking on the event-key list guards both lists, so a check and its two Adds happen
            // as one step.
            lock (registedOutEventList_EventID)
            {
                // A full send happens only when this event+session pair or this request ID has not
                // been registered before. Otherwise the output event is already wired to this
                // listener, so only the input event is resent. Both lists grow and are never
                // cleared, so a given event/session/request combination is registered at most once
                // per instance.
                if (!registedOutEventList_EventID.Contains(controlSSBean.EventID + "_" + controlSSBean.Session.ToString()) || !registedOutEventList_RequestID.Contains(requestID))
                {
                    // The full path passes the reply event name, strategy, version, session and
                    // request ID together with the bean, so the output event is wired to the same
                    // request ID that was registered in EventFieldInfoDic.
                    ControlSSInstance.GetInstance().SendSynRequestMethod(controlSSBean.EventID, controlSSBean.StrategyID, controlSSBean.VersionID, "", controlSSBean.Session, requestID, controlSSBean);
                    registedOutEventList_EventID.Add(controlSSBean.EventID + "_" + controlSSBean.Session.ToString());
                    registedOutEventList_RequestID.Add(requestID);
                }
                else
                {
                    // The output event is already wired for this session and ID, so only the input
                    // event goes out, and the reply returns through the existing registration.
                    ControlSSInstance.GetInstance().DealInEvent(controlSSBean);
                }
            }
        }

        #endregion

    }



}
