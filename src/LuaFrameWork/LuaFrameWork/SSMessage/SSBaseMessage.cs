/*
 * Holds a message sent to or received from a strategy server through the native MethodFormCppDll
 * calls, keyed by a portfolio, strategy and version triple. On the send side, a subclass such as
 * T09 calls InitMsg_T or InitMsg to wait for a session handle in the shared
 * CallBackClass.SsStatusDic and get an event handle in ResultHandle. It then writes its fields
 * into that event and lets SendMsg send and delete it. On the receive side, GetMsg_T reads the
 * common header fields, and GetSSMsg copies typed values from an event handle into
 * EventFieldInfo_list, using the names listed in EventFieldInfo.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SystemFile;
using log4net;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;

namespace LuaFrameWork.SSMessage
{
    public class SSBaseMessage : BaseMessage_new
    {
        /// <summary>
        /// The field initializer runs in this class's static constructor, so subclasses that use
        /// this logger log under SSBaseMessage's type name.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public string UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }
        public string SSPortfolioID
        {
            get { return m_ssPortfolioID; }
            set { m_ssPortfolioID = value; }
        }

        public string SSStrategyID
        {
            get { return m_ssStrategyID; }
            set { m_ssStrategyID = value; }
        }

        public string SSVersionID
        {
            get { return m_ssVersionID; }
            set { m_ssVersionID = value; }
        }

        public string SSOutEventID
        {
            get { return m_ssOutEventID; }
            set { m_ssOutEventID = value; }
        }

        public string SSInEventID
        {
            get { return m_ssInEventID; }
            set { m_ssInEventID = value; }
        }

        /// <summary>
        /// 报单时候产生的 发送时间
        /// </summary>
        public string PublishDate
        {
            get { return m_publishDate; }
            set { m_publishDate = value; }
        }

        public string PublishTime
        {
            get { return m_publishTime; }
            set { m_publishTime = value; }
        }

        public string ClientMessageID
        {
            get { return m_clientMessageID; }
            set { m_clientMessageID = value; }
        }

        public string OrigClientMessageID
        {
            get { return m_origClientMessageID; }
            set { m_origClientMessageID = value; }
        }

        /// <summary>
        /// The native session pointer is kept out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public IntPtr SsSession
        {
            get { return m_SsSession; }
            set { m_SsSession = value; }
        }

        public SSEventFieldInfo EventFieldInfo
        {
            get { return m_EventFieldInfo; }
            set { m_EventFieldInfo = value; }
        }

        /// <summary>
        /// Empty rather than null, which InitMsg_T relies on when it tests m_UserID == "" to fall
        /// back to the owner ID.
        /// </summary>
        private string m_UserID = "";
        private string m_ssPortfolioID = "";
        private string m_ssStrategyID = "";
        private string m_ssVersionID = "";
        private string m_ssOutEventID = "";
        private string m_ssInEventID = "";
        private string m_publishDate = string.Empty;
        private string m_publishTime = string.Empty;
        private string m_clientMessageID = string.Empty;
        private string m_origClientMessageID = string.Empty;

        /// <summary>
        /// IntPtr.Zero until InitMsg or InitMsg_T stores a session. SendMsg passes this value to
        /// sendEvent as it is.
        /// </summary>
        private IntPtr m_SsSession = IntPtr.Zero;
        /// <summary>
        /// 标识字段
        /// </summary>
        public List<EventFieldInfoItem> EventFieldInfo_list = new List<EventFieldInfoItem>();

        /// <summary>
        /// One received field in string form. FieldType keeps the native type code that GetSSMsg
        /// switched on: 0 for int, 1 for double, 2 or 3 for text.
        /// </summary>
        public struct EventFieldInfoItem
        {
            [XmlAttribute("FieldName")]
            public string FieldName;
            [XmlElement("FieldValue")]
            public string FieldValue;
            [XmlElement("FieldType")]
            public Int32 FieldType;

            public EventFieldInfoItem(string fieldName, string fieldValue, Int32 fieldType)
            {
                FieldName = fieldName;
                FieldValue = fieldValue;
                FieldType = fieldType;
            }
        }

        [XmlIgnore]
        private SSEventFieldInfo m_EventFieldInfo = new SSEventFieldInfo();

        /// <summary>
        /// Resolves the native session for this portfolio/strategy/version, sends the request and
        /// subscribes to the reply event. Returns false when the status entry reports the
        /// strategy server as stopped or gives no session within the wait.
        /// </summary>
        public bool InitMsg()
        {
            IntPtr ssSession = IntPtr.Zero;

            // The triple forms the key into the shared status dictionary, so all messages for the
            // same portfolio, strategy and version share one SSInfo entry.
            CallBackClass.PSV key = new CallBackClass.PSV();
            key.portfolioID = SSPortfolioID;
            key.strategyID = SSStrategyID;
            key.versionID = SSVersionID;

            // The check and the insert run under one lock, so only the first caller for a key
            // creates the entry and sends the Query. Later callers only poll the entry.
            lock (CallBackClass.SsStatusDic)
            {
                if (!CallBackClass.SsStatusDic.ContainsKey(key))
                {
                    SSInfo item = new SSInfo();
                    CallBackClass.SsStatusDic[key] = item;
                    // This method never sets SsSession or SsStatus on the entry. The loop below
                    // waits for them to change after this Query.
                    CallBackClass.ControlSS(SSEnum.Query, key.portfolioID, key.strategyID, key.versionID, UserID);
                }
            }

            // The loop polls every 200 ms, 7 times at most, until a session handle appears; it
            // ends early on SS_STOP, and a server that never answers counts as not started.
            for (int i = 0; ssSession == IntPtr.Zero; i++)
            {
                System.Threading.Thread.Sleep(200);

                SSInfo si = CallBackClass.SsStatusDic[key];
                ssSession = si.SsSession;

                // Worked timing: the check runs after sleeps at i = 0 to 6, so a server that never
                // answers fails after about 7 × 200 ms = 1.4 s. SS_STOP fails on the first poll
                // that sees it.
                if (si.SsStatus == (int)MethodFormCppDll.SSStatus.SS_STOP || (ssSession == IntPtr.Zero && i == 6))
                {
                    log.InfoFormat("SS没有启动！");
                    return false;
                }
            }

            // The polled session handle is used for this request. The one stored in SsSession
            // comes from findSSClient below.
            MethodFormCppDll.reloadEventType(CallBackClass.ClientSession, SSStrategyID, SSOutEventID, SSVersionID);
            MethodFormCppDll.sendRequest(SSOutEventID, SSStrategyID, SSVersionID, "", ssSession, RequestNO);

            // The handle of the subscribed reply event is kept in ResultHandle, which SendMsg
            // later sends and deletes.
            int intHandle = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, SSStrategyID, SSInEventID, SSVersionID);
            //循环改成下面的，因为在send时开辟了一个新的事件去发送内容，本处应该发送事件句柄
            ResultHandle = intHandle;

            ssSession = MethodFormCppDll.findSSClient(SSPortfolioID, SSStrategyID, SSVersionID);
            SsSession = ssSession;
            return true;
        }

        /// <summary>
        /// Waits for a session the same way as InitMsg, but sends no request. It subscribes to an
        /// event named after the runtime class, with "*" for strategy and version, and keeps that
        /// event handle in ResultHandle for the subclass to fill.
        /// </summary>
        public bool InitMsg_T()
        {
            IntPtr ssSession = IntPtr.Zero;

            CallBackClass.PSV key = new CallBackClass.PSV();
            key.portfolioID = SSPortfolioID;
            key.strategyID = SSStrategyID;
            key.versionID = SSVersionID;

            // Runs before the Query below, so that Query carries the owner ID when no user was
            // set.
            if (m_UserID == "")
            {
                m_UserID = CallBackClass.OwnerID;
            }

            lock (CallBackClass.SsStatusDic)
            {
                if (!CallBackClass.SsStatusDic.ContainsKey(key))
                {
                    SSInfo item = new SSInfo();
                    CallBackClass.SsStatusDic[key] = item;
                    CallBackClass.ControlSS(SSEnum.Query, key.portfolioID, key.strategyID, key.versionID, UserID);
                }
            }

            for (int i = 0; ssSession == IntPtr.Zero; i++)
            {
                System.Threading.Thread.Sleep(200);

                SSInfo si = CallBackClass.SsStatusDic[key];
                ssSession = si.SsSession;

                if (si.SsStatus == (int)MethodFormCppDll.SSStatus.SS_STOP || (ssSession == IntPtr.Zero && i == 6))
                {
                    log.InfoFormat("SS没有启动！");
                    return false;
                }
            }

            // The handle from findSSClient replaces the polled one and is what SendMsg sends on.
            ssSession = MethodFormCppDll.findSSClient(key.portfolioID, key.strategyID, key.versionID);
            m_SsSession = ssSession;

            // The event name is the runtime type name, for example "T09", so a subclass's name
            // must match the event type it fills and sends.
            int intHandle = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, "*", GetType().Name, "*");
            //循环改成下面的，因为在send时开辟了一个新的事件去发送内容，本处应该发送事件句柄
            ResultHandle = intHandle;

            return true;
        }

        /// <summary>
        /// Sends the event held in ResultHandle on m_SsSession and then deletes it. A handle can
        /// therefore be sent only once, and each send needs a fresh InitMsg_T or InitMsg. Errors
        /// are only logged, so the caller cannot tell a failed send from a successful one.
        /// </summary>
        public override void SendMsg()
        {
            try
            {
                // RequestNO is set before the send so that it holds the ID of this request.
                RequestNO = GetSSRequestID();
                MethodFormCppDll.sendEvent(ResultHandle, m_SsSession);
                MethodFormCppDll.deleteEvent(ResultHandle);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public override void GetMsg()
        {
        }

        /// <summary>
        /// Reads the common header fields through GetCharField. A failure part way leaves the
        /// fields read before it updated and the rest unchanged.
        /// </summary>
        public void GetMsg_T()
        {
            try
            {
                MessageType = GetCharField("MessageType");
                m_publishDate = GetCharField("PublishDate");
                m_publishTime = GetCharField("PublishTime");
                // ClientMessageID is taken from the OrigClientMessageID field, and the copy below
                // makes both properties hold that same value.
                m_clientMessageID = GetCharField("OrigClientMessageID");
                m_origClientMessageID = m_clientMessageID;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// For each listed field name, the native type code from getFieldAttr picks the getter.
        /// Codes 0, 1, 2 and 3 each add one item. Any other code is skipped without a log entry,
        /// and a null or empty name list adds nothing.
        /// </summary>
        public void GetSSMsg(int evthandle, int requestID)
        {
            try
            {
                var fieldList = m_EventFieldInfo.FieldNameList;
                // RequestNO is set before any field is read, so it is kept even when a field read
                // throws.
                RequestNO = requestID;
                if (fieldList != null && fieldList.Count > 0)
                {
                    foreach (var fieldName in fieldList)
                    {
                        int nFieldType = 0;
                        int size = 0;
                        MethodFormCppDll.getFieldAttr(evthandle, fieldName, ref nFieldType, ref size);
                        SSMessageContainer.FieldInfo fieldInfo = new SSMessageContainer.FieldInfo();
                        switch (nFieldType)
                        {
                            case 0:
                                fieldInfo.FieldName = fieldName;
                                fieldInfo.FieldType = nFieldType;
                                int tp1 = 0;
                                MethodFormCppDll.getIntField(evthandle, fieldName, ref tp1);
                                fieldInfo.FieldValue = tp1;
                                EventFieldInfo_list.Add(new EventFieldInfoItem(fieldName, fieldInfo.FieldValue.ToString(), nFieldType));
                                break;
                            case 1:
                                fieldInfo.FieldName = fieldName;
                                fieldInfo.FieldType = nFieldType;
                                double tp2 = 0.0;
                                MethodFormCppDll.getDoubleField(evthandle, fieldName, ref tp2);
                                fieldInfo.FieldValue = tp2;
                                EventFieldInfo_list.Add(new EventFieldInfoItem(fieldName, fieldInfo.FieldValue.ToString(), nFieldType));
                                break;
                            case 2:
                            case 3:
                                fieldInfo.FieldName = fieldName;
                                fieldInfo.FieldType = nFieldType;
                                // Native text can carry NUL padding, so "ABC\0\0" becomes "ABC".
                                // The size filled in by getFieldAttr is passed on to getCharField.
                                fieldInfo.FieldValue = MethodFormCppDll.getCharField(evthandle, fieldName, ref size).Replace("\0", string.Empty);
                                EventFieldInfo_list.Add(new EventFieldInfoItem(fieldName, fieldInfo.FieldValue.ToString(), nFieldType));
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
