/*
 * Sends a request over a given native client pointer and performs the send itself instead of
 * calling base.SendMsg. A private InitMsg subscribes on Client. SendMsg then fills the routing and
 * login fields plus the message header, registers the instance in CallBackClass.SCSMsgList under a
 * fresh RequestNO, calls sendEvent and expects a G54 reply. GetMsg only delegates to the base
 * reply handling. Client must be set before SendMsg, because both the subscription and the send
 * use it. Failures are logged rather than thrown.
 */
using System;
using System.Text;
using LuaFrameWork.SystemFile;
using LuaEditor.Messages;

namespace LuaFrameWork.SCSMessage
{
    public class G59 : SCSBaseMessage
    {
        /// <summary>
        /// 路由信息
        /// </summary>
        public string RouteInfo
        {
            get { return m_routeInfo; }
            set { m_routeInfo = value; }
        }
        /// <summary>
        /// 登录流水号
        /// </summary>
        public string LoginSequence
        {
            get { return m_loginSequence; }
            set { m_loginSequence = value; }
        }
        /// <summary>
        /// 用户客户端指针
        /// </summary>
        public IntPtr Client
        {
            get { return m_client; }
            set { m_client = value; }
        }

        public override void SendMsg()
        {
            try
            {
                if (!InitMsg())
                    return;
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "RouteInfo", RouteInfo, RouteInfo.Length);
                MethodFormCppDll.setCharField(ResultHandle, "LoginSequence", LoginSequence, LoginSequence.Length);
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                
                ResponseMessgageID = "G54";
                //发送消息，记录应答消息特征字段
                if (ClientMessageID == String.Empty)
                    ClientMessageID = CommonMessages.GetClientMessage();
                //******获取编码*****
                RequestNO = BaseMessage_new.GetSCSRequestID();
                ClientMessageID = BaseMessage_new.GetClientMessage();

                // Header fields are written with fixed lengths (3, 8, 10 and 20) instead of the
                // strings' own lengths.
                MethodFormCppDll.setCharField(ResultHandle, "MessageType", MessageType, 3);
                MethodFormCppDll.setCharField(ResultHandle, "PublishDate", BaseMessage_new.GetPublishDate(), 8);
                MethodFormCppDll.setCharField(ResultHandle, "PublishTime", BaseMessage_new.GetPublishTime(), 10);
                MethodFormCppDll.setCharField(ResultHandle, "ClientMessageID", ClientMessageID, 20);
                // The instance is registered under RequestNO, with IsCallBacked reset to false,
                // before sendEvent runs, so the entry already exists when the request goes out.
                // The lock serializes access to the shared list.
                lock (CallBackClass.SCSMsgList)
                {
                    CallBackClass.SCSMsgList[RequestNO] = this;
                    CallBackClass.SCSMsgList[RequestNO].IsCallBacked = false;
                }
                MethodFormCppDll.sendEvent(ResultHandle, Client);
                // The log line lists only the non-empty inherited identity fields, then always
                // RequestNO. For example, UserID "u1" with every other field empty gives Send
                // Message:[G59]UserID:[u1] followed by RequestNO:[...].
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendFormat("Send Message:[{0}]", this.GetType().Name);
                if (UserID != "")
                    strBuilder.AppendFormat("UserID:[{0}]", UserID);
                if (PortfolioID != "")
                    strBuilder.AppendFormat("PortfolioID:[{0}]", PortfolioID);
                if (CodeID != "")
                    strBuilder.AppendFormat("StragegyID:[{0}]", CodeID);
                if (VersionID != "")
                    strBuilder.AppendFormat("VersionID:[{0}]", VersionID);
                if (PublicType != "")
                    strBuilder.AppendFormat("PublicType:[{0}]", PublicType);
                if (ReserveString != "")
                    strBuilder.AppendFormat("ReserveString:[{0}]", ReserveString);
                strBuilder.AppendFormat("RequestNO:[{0}]", RequestNO);
                
                log.Info(strBuilder.ToString());
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public override void GetMsg()
        {
            try
            {
                base.GetMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Subscribes on the Client pointer with "*" in the first and last filter positions and
        /// this type's name as the event. A handle of -1 means the subscription failed, and SendMsg
        /// then stops before setting any field.
        /// </summary>
        private bool InitMsg()
        {
            ResultHandle = MethodFormCppDll.subscribeEvent(Client, "*", this.GetType().Name, "*");
            if (ResultHandle == -1)
            {
                log.InfoFormat("SendMsg:{0} call subscribeEvent faild !", this.GetType().Name);
                return false;
            }

            return true;
        }
        
        private string m_routeInfo = string.Empty;
        private string m_loginSequence = string.Empty;
        private IntPtr m_client = IntPtr.Zero;
    }
}
