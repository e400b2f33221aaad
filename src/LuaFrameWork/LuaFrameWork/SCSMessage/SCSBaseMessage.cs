/*
 * Adds request header fields and the send, receive and wait steps to the base message. The
 * expected order is InitMsg, then SendMsg, then GetResponse. InitMsg subscribes and gets a native
 * handle. SendMsg stamps IDs, date and time into that handle, files the object in
 * CallBackClass.SCSMsgList under its RequestNO and in SCSMsgList_ByEventID under
 * ResponseMessgageID, and sends it. GetResponse then polls that entry until its IsCallBacked flag
 * turns true or the timeout runs out. GetMsg reads the reply's header fields and Details from the
 * handle. Both shared lists are static state in CallBackClass, each locked on itself around every
 * access here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Threading;
using log4net;
using LuaFrameWork.SystemFile;
using StrategyMonitor.Server;
using LuaEditor.Messages;
namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// 实时消息类，模仿DTSServer进行重构.
    /// </summary>
    public class SCSBaseMessage : BaseMessage_new
    {
        /// <summary>
        /// Hides the base class logger of the same name, so log calls in this class are tagged with
        /// SCSBaseMessage.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region 自定义的扩展字段
        /// <summary>
        /// Despite the similar name, this differs from m_clientMessageID: it comes from
        /// CommonMessages.GetClientMessage, while SendMsg writes m_clientMessageID, drawn from the
        /// base counter, into the message.
        /// </summary>
        private string m_ClientMessageID = string.Empty;
        public string ClientMessageID
        {
            get { return m_ClientMessageID; }
            set { m_ClientMessageID = value; }
        }
        /// <summary>
        /// Stamped by SendMsg before sending and overwritten by GetMsg from the reply.
        /// </summary>
        private string m_publishDate = string.Empty;
        private string m_publishTime = string.Empty;
        /// <summary>
        /// GetMsg replaces the sent value with the reply's OrigClientMessageID field.
        /// </summary>
        private string m_clientMessageID = string.Empty;

        #region 2010-7-14去掉相关字段的私有化。添加公共属性。
        private string m_userID = "";
        /// <summary>
        /// UserID, PortfolioID, CodeID, VersionID, PublicType and ReserveString each appear in the
        /// SendMsg log line only when not empty; CodeID is labelled StragegyID there.
        /// </summary>
        public string UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        /// <summary>
        /// SendMsg uses this as the key in CallBackClass.SCSMsgList_ByEventID.
        /// </summary>
        private string m_ResponseMessgageID = "";
        public string ResponseMessgageID
        {
            get { return m_ResponseMessgageID; }
            set { m_ResponseMessgageID = value; }
        }


        private string m_portfolioID = "";
        public string PortfolioID
        {
            get { return m_portfolioID; }
            set { m_portfolioID = value; }
        }
        private string m_portfolioCode = "";
        public string PortfolioCode
        {
            get { return m_portfolioCode; }
            set { m_portfolioCode = value; }
        }


        private string m_codeID = "";
        public string CodeID
        {
            get { return m_codeID; }
            set { m_codeID = value; }
        }
        private string m_codeType = "";
        public string CodeType
        {
            get { return m_codeType; }
            set { m_codeType = value; }
        }


        private string m_versionID = "";
        public string VersionID
        {
            get { return m_versionID; }
            set { m_versionID = value; }
        }
        #endregion

        /// <summary>
        /// Filled by GetMsg from the reply, or set by GetResponse on timeout.
        /// </summary>
        private string m_responseType = string.Empty;
        private string m_rejectReason = string.Empty;
        private string m_details = string.Empty;
        private string m_publicType = string.Empty;
        //添加保命串2010-9-1
        private string m_reserveString = string.Empty;
        public string ResponseType
        {
            get { return m_responseType; }
            set { m_responseType = value; }
        }
        public string RejectReason
        {
            get { return m_rejectReason; }
            set { m_rejectReason = value; }
        }
        public string Details
        {
            get { return m_details; }
            set { m_details = value; }
        }
        public string PublicType
        {
            get { return m_publicType; }
            set { m_publicType = value; }
        }
        /// <summary>
        /// GetMsg reads this from the pending request to choose a decoder. For example, 3_abc
        /// wrapped in double quotes loses its quotes and splits into "3" and "abc", and the first
        /// part "3" selects GetCharFieldByDefaultEncoder for Details.
        /// </summary>
        public string ReserveString
        {
            get { return m_reserveString; }
            set { m_reserveString = value; }
        }
        #endregion

        #region 消息私有的方法
        //注册结果队列的订阅者
        public bool InitMsg()
        {
            // Subscribes to this message type by its class name. Since SendMsg writes into
            // ResultHandle, InitMsg must be called before it.
            ResultHandle = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, "*", this.GetType().Name, "*");
            // A false return leaves ResultHandle at -1 for the caller to see.
            if (ResultHandle == -1)
            {
                log.InfoFormat("SendMsg:{0} call subscribeEvent faild !", this.GetType().Name);
                return false;
            }
            return true;
        }

        //发送实时消息
        public override void SendMsg()
        {
            // Any exception is logged and rethrown, unlike GetMsg, which only logs.
            try
            {
                // A preset ClientMessageID is kept. Only an empty one is generated.
                if (ClientMessageID == string.Empty)
                {
                    ClientMessageID = CommonMessages.GetClientMessage();
                }
                // Each call draws a fresh RequestNO, so sending the same object again files it
                // under a new key.
                RequestNO = GetSCSRequestID();

                // These three values go into the fixed-width fields below: the eight-digit date,
                // the ten-digit time, and the client message ID in 20 characters.
                m_clientMessageID = GetClientMessage();
                m_publishDate = GetPublishDate();
                m_publishTime = GetPublishTime();
                
                //对基类的固定字段进行设置
                MethodFormCppDll.setCharField(ResultHandle, "MessageType", MessageType, 3);
                MethodFormCppDll.setCharField(ResultHandle, "PublishDate", m_publishDate, 8);
                MethodFormCppDll.setCharField(ResultHandle, "PublishTime", m_publishTime, 10);
                MethodFormCppDll.setCharField(ResultHandle, "ClientMessageID", m_clientMessageID, 20);



                //将发送的请求本地保留一份。等待异步回调机制的回调。
                lock (CallBackClass.SCSMsgList)
                {
                    // The entry is filed before the send so that a reply coming back quickly
                    // already finds it; the flag is reset because the object may have been sent
                    // before.
                    CallBackClass.SCSMsgList[RequestNO] = this;
                    CallBackClass.SCSMsgList[RequestNO].IsCallBacked = false;
                }
                lock (CallBackClass.SCSMsgList_ByEventID)
                {
                    // Keyed by reply type, so a second pending request of the same type replaces
                    // the first one here.
                    CallBackClass.SCSMsgList_ByEventID[m_ResponseMessgageID] = this;
                    CallBackClass.SCSMsgList_ByEventID[m_ResponseMessgageID].IsCallBacked = false;
                }
                // The send result is not checked. A failed send only shows up as a GetResponse
                // timeout.
                int intResult = MethodFormCppDll.sendEventWithRequestID(ResultHandle, CallBackClass.ClientSession, RequestNO);

                // For a class named G03 with only UserID u1 set and RequestNO 7, the line reads
                // Send Message:[G03]UserID:[u1]RequestNO:[7].
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Send Message:[{0}]", this.GetType().Name);
                if (UserID != "")
                    sb.AppendFormat("UserID:[{0}]", UserID);
                if (PortfolioID != "")
                    sb.AppendFormat("PortfolioID:[{0}]", PortfolioID);
                if (CodeID != "")
                    sb.AppendFormat("StragegyID:[{0}]", CodeID);
                if (VersionID != "")
                    sb.AppendFormat("VersionID:[{0}]", VersionID);
                if (PublicType != "")
                    sb.AppendFormat("PublicType:[{0}]", PublicType);
                if (ReserveString != "")
                    sb.AppendFormat("ReserveString:[{0}]", ReserveString);

                sb.AppendFormat("RequestNO:[{0}]", RequestNO);
                log.Info(sb.ToString());
            }
            catch (Exception err)
            {
                log.Error(err);
                throw;
            }
        }

        //接收实际消息
        public override void GetMsg()
        {
            try
            {
                // Header fields are read in order; if one throws, the catch below leaves the later
                // fields with their old values.
                MessageType = GetCharField("MessageType");
                m_publishDate = GetCharField("PublishDate");
                m_publishTime = GetCharField("PublishTime");
                m_clientMessageID = GetCharField("OrigClientMessageID");

                m_responseType = GetCharField("ResponseType");
                m_rejectReason = GetCharField("RejectReason");
                //G52,G54,G56为最终服务器请求消息的回复
                if (this is G51 || this is G53 || this is G55)
                {
                    //判断是否是测试服务器分组
                    String test_server = "";
                    // Looks up the pending request by this object's RequestNO; when none is filed,
                    // test_server stays empty, Split gives one empty part, and the plain reader is
                    // used.
                    lock (CallBackClass.SCSMsgList)
                    {
                        if (CallBackClass.SCSMsgList.ContainsKey(RequestNO))
                        {
                            test_server = CallBackClass.SCSMsgList[RequestNO].ReserveString;
                        }
                    }
                    test_server = test_server.Replace("\"", "");
                    String[] serverNames = test_server.Split('_');
                    if (serverNames.Length > 0 && serverNames[0] == "3")
                    {
                        m_details = this.GetCharFieldByDefaultEncoder("Details");
                    }
                    else
                    {
                        m_details = this.GetCharField("Details");
                    }
                }
                else
                {
                    //NO BUSINESS:正常消息
                    m_details = this.GetCharField("Details");
                }
                // Only responses other than "1" are logged.
                if (ResponseType != "1")
                {
                    log.InfoFormat(" GetMsg MessageType:[{0}]ResponseType:[{1}]RejectReason:[{2}]Details:{3}RequestNO:[{4}]",
                        MessageType, m_responseType, m_rejectReason, m_details, RequestNO);
                }
            }
            catch (Exception err)
            {
                // The error is swallowed, so callers get the object with whatever fields were read
                // before the failure.
                log.Error(err);
            }
        }

        //获取异步回调的结果
        public SCSBaseMessage GetResponse()
        {
            // Blocks the calling thread, checking every 100 ms; the timeout from
            // CallBackClass.GetOverTimeSecond is re-read on each pass.
            DateTime beginTime = DateTime.Now;
            do
            {
                lock (CallBackClass.SCSMsgList)
                {
                    // Throws KeyNotFoundException if the entry was never filed or has already been
                    // removed, e.g. by a second call.
                    if (CallBackClass.SCSMsgList[RequestNO].IsCallBacked)
                    {
                        SCSBaseMessage result = CallBackClass.SCSMsgList[RequestNO];
                        // The entry is removed so that the list keeps only requests still waiting.
                        CallBackClass.SCSMsgList.Remove(RequestNO);
                        return result;
                    }
                }
                Thread.Sleep(100);
            } while ((DateTime.Now - beginTime).TotalSeconds < CallBackClass.GetOverTimeSecond());
          
            // Reached only when the loop ran out of time without seeing the flag set.
            log.DebugFormat("服务器操作超时!无法取得{0}的回调!", MessageType);
            lock (CallBackClass.SCSMsgList)
            {
                // Same lookup as in the loop, so a missing entry throws here as well; otherwise
                // the stored request object is returned marked as a timeout.
                SCSBaseMessage result = CallBackClass.SCSMsgList[RequestNO];
                CallBackClass.SCSMsgList.Remove(RequestNO);
                // A timeout is reported as ResponseType "2", with the reason copied into Details.
                result.ResponseType = "2";
                result.RejectReason = String.Format("服务器操作超时!无法取得{0}的回调!", MessageType);
                result.Details = result.RejectReason;
                return result;
            }
        }
        #endregion
    }

}
