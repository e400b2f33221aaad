using log4net;
using SMTcpServer.Properties;
using SMTcpServer.Server.Events;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace SMTcpServer.Server
{
    /// <summary>
    /// Decide every new message resolve or not, if need resolve, then decide which
    /// commandcode and what to do.Furthermore, this is a signleton in order to distribtue 
    /// messages to only one place.
    /// </summary>
    public class MessageHandler
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
                                            .DeclaringType);

        #region Static Variables

        private static MessageHandler instance = null;

        /// <summary>
        /// A lock used to make newInstance safe when MessageHandler created.
        /// </summary>
        private static object thisLock = new object();

        #endregion

        #region Commonly Used Variables

        private volatile int queryID = 1;

        /// <summary>
        /// Store all listeners which need to listen message.
        /// </summary>
        private List<ITcpMessageListener> listenerList = new List<ITcpMessageListener>();

        private SubscriptionEventHandler subscriptionMessage;

        private CancelSubscriptionEventHandler cancelSubscriptionMessage;

        private Dictionary<int, ClientSession> requestClientSessionDic = new Dictionary<int, ClientSession>();

        #endregion

        #region Constructors

        /// <summary>
        /// A pravate constructor
        /// </summary>
        private MessageHandler()
        {
        }
        #endregion

        #region Events

        /// <summary>
        /// This event occurred when received a new subscription message.
        /// </summary>
        public event SubscriptionEventHandler SubscriptionMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                subscriptionMessage += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                subscriptionMessage -= value;
            }
        }

        /// <summary>
        /// This event occurred when received a new Cancel Subscription Message.
        /// </summary>
        public event CancelSubscriptionEventHandler CancelSubscriptionMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                cancelSubscriptionMessage += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                cancelSubscriptionMessage -= value;
            }
        }


        #endregion

        #region Properties

        public Dictionary<int, ClientSession> RequestClientSessionDic
        {
            get
            {
                return this.requestClientSessionDic;
            }
            set
            {
                this.requestClientSessionDic = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// To get a QueryID.It always increament 1;
        /// </summary>
        /// <returns></returns>
        private int GetQueryID()
        {
            return queryID++;
        }

        /// <summary>
        /// This is a newInstance for this class according signleton 
        /// </summary>
        /// <returns></returns>
        public static MessageHandler GetInstance()
        {
            lock (thisLock)
            {
                if (instance == null)
                {
                    instance = new MessageHandler();
                }
            }
            return instance;
        }

        /// <summary>
        /// After received a new message, this methods will decide 
        /// whether to going on handle this message.If need,it
        /// will resolve command that application need, otherwise
        /// notice remote peer this protocol it not right.
        /// </summary>
        /// <param name="clientSession">the client where the message come from</param>
        /// <param name="msgInfo"></param>
        public void ResolveMessage(ClientSession clientSession, MessageInfo msgInfo)
        {
            MessageHead head = msgInfo.MessageHead;

            if (!checkProtocolMark(head.ProtocolMark))
            {
                clientSession.ShutDown();
                return;
            }

            if (!checkMessageHead(head))
            {
                return;
            }

            if (needResolveCommand(clientSession, msgInfo))
            {
                ResolveCommandCode(clientSession, msgInfo);
            }
        }

        /// <summary>
        /// Decide one message whether multiple fragment,
        /// if it is, process the fragment.
        /// </summary>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        private bool needResolveCommand(ClientSession clientSession, MessageInfo msgInfo)
        {
            MessageHead head = msgInfo.MessageHead;

            //if fragments is 1, means only one fragment
            if (head.Parameter1 == 1)
            {
                return true;
            }

            //fragment index must lie within the fragment count.
            if (head.Parameter2 >= head.Parameter1)
            {
                return false;
            }

            if (!clientSession.TempMessageDic.ContainsKey(head.Parameter2))
            {
                clientSession.TempMessageDic.Add(head.Parameter2, msgInfo);
            }

            //if fragments are enough, combine messagebody.
            if (clientSession.TempMessageDic.Count >= head.Parameter1)
            {
                for (uint i = 0; i < head.Parameter1; i++)
                {
                    if (!clientSession.TempMessageDic.ContainsKey(i))
                    {
                        return false;
                    }
                }

                string combinedBody = clientSession.TempMessageDic[0].MessageBody;
                for (uint i = 1; i < head.Parameter1; i++)
                {
                    combinedBody += clientSession.TempMessageDic[i].MessageBody;
                }
                msgInfo.MessageBody = combinedBody;
                clientSession.TempMessageDic.Clear();

                return true;
            }

            //if fragments aren not enough, return false.
            return false;
        }

        /// <summary>
        /// according to msgInfo commandcode to resolve and do/deal different
        /// things.
        /// </summary>
        /// <param name="msgInfo"></param>
        private void ResolveCommandCode(ClientSession clientSession, MessageInfo msgInfo)
        {
            switch (msgInfo.MessageHead.CommandCode)
            {
                case (uint)CommandCode.OutEvent:
                    DealOutEvent(clientSession, msgInfo);
                    break;
                case (uint)CommandCode.InEvent:
                    DealInEvent(clientSession, msgInfo);
                    break;
                case (uint)CommandCode.InvalidOutEvent:
                    CancelSubscription(clientSession, msgInfo);
                    break;
                case (uint)CommandCode.ErrorMessage:
                    {
                        log.Error(clientSession.IpPortString + msgInfo.MessageBody);
                        break;
                    }
                case (uint)CommandCode.Heartbeat: 
                    {
                        DealHeartbeat(clientSession, msgInfo);
                        break;
                    }
                default:
                    //can not discern comand
                    SendErrorMessage(clientSession, msgInfo.MessageHead, ErrorMessage.CanNotDiscernCommand);
                    break;
            }
        }

        private void DealHeartbeat(ClientSession clientSession, MessageInfo msgInfo)
        {
            clientSession.DealHeartBeat(msgInfo);
        }

        /// <summary>
        /// To resolve PortFilioID, StrategyID,PortFilioID, VersionID, EventID from message
        /// </summary>
        /// <param name="psveStr"></param>
        /// <returns></returns>
        private SubscriptionInfo getPSVE(string psveStr)
        {
            string[] psve = psveStr.Split('.');
            if (psve.Length != 4)
            {
                return null;
            }

            SubscriptionInfo subscriptionInfo = new SubscriptionInfo();
            subscriptionInfo.QueryID = GetQueryID();
            subscriptionInfo.PortfolioID = psve[0];
            subscriptionInfo.StrategyID = psve[1];
            subscriptionInfo.VersionID = psve[2];
            if (psve[3].EndsWith(":"))
            {
                //filter special case
                psve[3] = psve[3].Remove(psve[3].Length - 1);
            }
            subscriptionInfo.EventID = psve[3];

            return subscriptionInfo;
        }

        /// <summary>
        /// Store messageInfo in client's dictionary both queryNumber and queryID,
        /// and the same queryID in MessageHandler.
        /// </summary>
        /// <param name="msgInfo"></param>
        /// <param name="subscriptionInfo"></param>
        private bool storeRequest(ClientSession clientSession, MessageInfo msgInfo, SubscriptionInfo subscriptionInfo)
        {
            //store queryNumber - queryInfo
            if (!clientSession.MessageInfoDic.ContainsKey(msgInfo.MessageHead.QueryNumber))
            {
                clientSession.MessageInfoDic.Add(msgInfo.MessageHead.QueryNumber, msgInfo);
            }
            else
            {
                clientSession.SendErrorMessage(msgInfo.MessageHead, ErrorMessage.DuplicateQueryNumber);
                return false;
            }

            //store queryID - queryInfo in client and dictionary
            if (!requestClientSessionDic.ContainsKey(subscriptionInfo.QueryID))
            {
                requestClientSessionDic.Add(subscriptionInfo.QueryID, clientSession);
                clientSession.QueryInfoDic.Add(subscriptionInfo.QueryID, msgInfo);
            }
            else
            {
                clientSession.SendErrorMessage(msgInfo.MessageHead, ErrorMessage.DuplicateQueryNumber);
                return false;
            }

            return true;
        }

        private bool checkProtocolMark(byte protocolMark)
        {
            if (protocolMark == (byte)ProtocolMark.TcpMark)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// check header whether is SubscriptionHead.
        /// </summary>
        /// <param name="msgHead"></param>
        private bool checkMessageHead(MessageHead msgHead)
        {
            if (msgHead.Encrypt != (byte)MessageHead.EncryptStatus.NoEncrypt)
            {
                return false;
            }

            if (msgHead.EncryptType != (byte)MessageHead.EncryptTypes.MsgBodyNotEncrypt)
            {
                return false;
            }

            if (msgHead.MessageType != (byte)MessageHead.MessageTypes.Request)
            {
                return false;
            }

            if (msgHead.Version != (uint)MessageHead.ProtocolVersion.V1Double00)
            {
                return false;
            }

            if (msgHead.Parameter1 < 1)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Deal Message


        /// <summary>
        /// Deal OutEvent, fire subscription event.
        /// </summary>
        /// <param name="msgHead"></param>
        /// <param name="msgBody"></param>
        private void DealOutEvent(ClientSession clientSession, MessageInfo msgInfo)
        {
            string msgBody = msgInfo.MessageBody;
            if (msgBody.Length > 0 && msgBody.LastIndexOf('\n') == msgBody.Length-1)
            {
                msgBody = msgBody.Remove(msgBody.Length - 1);
            }
            int newLineIndex = msgBody.IndexOf("\n");
            string psveString = newLineIndex < 0 ? msgBody : msgBody.Substring(0, newLineIndex);
            SubscriptionInfo subscriptionInfo = getPSVE(psveString);

            if (subscriptionInfo == null)
            {
                SendErrorMessage(clientSession, msgInfo.MessageHead, ErrorMessage.CanNotResolvePSVE);
                return;
            }

            string msgEvent = newLineIndex < 0 ? string.Empty : msgBody.Substring(newLineIndex);
            string[] fields = msgEvent.Split('|');
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = fields[i].Trim();
            }
            subscriptionInfo.Fields = fields;
            msgInfo.SubscriptionInfo = subscriptionInfo;
           
            if (!storeRequest(clientSession, msgInfo, subscriptionInfo))
            {
                return;
            }

            foreach (ITcpMessageListener connector in listenerList)
            {
                connector.OnOutEvent(subscriptionInfo);
            }
        }
        
        /// <summary>
        /// Deal InEvent to response other system to enquiry some data.
        /// </summary>
        /// <param name="msgHead"></param>
        /// <param name="msgBody"></param>
        private void DealInEvent(ClientSession clientSession, MessageInfo msgInfo)
        {
            string msgBody = msgInfo.MessageBody;
            if (msgBody.Length > 0 && msgBody.LastIndexOf('\n') == msgBody.Length - 1)
            {
                msgBody = msgBody.Remove(msgBody.Length - 1);
            }
            int newLineIndex = msgBody.IndexOf("\n");
            string pveString = newLineIndex < 0 ? msgBody : msgBody.Substring(0, newLineIndex);
            SubscriptionInfo subscriptionInfo = getPSVE(pveString);

            if (subscriptionInfo == null)
            {
                SendErrorMessage(clientSession, msgInfo.MessageHead, ErrorMessage.CanNotResolvePSVE);
                return;
            }

            subscriptionInfo.FieldInformationDic = new Dictionary<string, FieldInformation>();
            //client will send a field & value, if not, don't need to continue.
            if (msgBody.Contains("\n")
                && msgBody.IndexOf('\n') + 1 < msgBody.Length)
            {
                string msgEvent = msgBody.Substring(msgBody.IndexOf('\n') + 1);
                string[] lines = msgEvent.Split('\n');
                foreach (string msgEventPair in lines)
                {
                    string[] fields = msgEventPair.Split('|');
                    if (fields.Length != 3)
                    {
                        //can not resolve some pair message
                        SendErrorMessage(clientSession, msgInfo.MessageHead, ErrorMessage.CanNotResolveMessage);
                        return;
                    }

                    FieldInformation fieldInformation = new FieldInformation();
                    fieldInformation.FieldName = fields[0].Trim();
                    fieldInformation.FieldValue = fields[1].Trim();
                    int i = -1;
                    int.TryParse(fields[2].Trim(), out i);
                    fieldInformation.FieldType = i;
                    //store them in dictionary
                    if (!subscriptionInfo.FieldInformationDic.ContainsKey(fieldInformation.FieldName))
                    {
                        subscriptionInfo.FieldInformationDic.Add(fieldInformation.FieldName, fieldInformation);
                    }
                    else
                    {
                        SendErrorMessage(clientSession, msgInfo.MessageHead, ErrorMessage.ContainedSameFieldName);
                        return;
                    }
                }
            }

            //fire event, notice listeners, response inEvent.
            bool answered = false; 

            foreach (ITcpMessageListener connector in listenerList)
            {
                answered |= connector.OnInEvent(subscriptionInfo);
            }

            if (answered)
            {
                clientSession.replyInEvent(msgInfo.MessageHead, SubscriptionState.OK);
            }
            else
            {
                clientSession.replyInEvent(msgInfo.MessageHead, SubscriptionState.Error);
            }
        }

        /// <summary>
        /// deal cancel subscription, firstly find queryNumber, because
        /// remote client doesn't know up local queryID.
        /// </summary>
        /// <param name="info"></param>
        private void CancelSubscription(ClientSession clientSession, MessageInfo info)
        {
            MessageHead head = info.MessageHead;
            //get queryID of query number to find that applicaton cancle what subscription.
            //find queryID from MessageInfoDic in History.
            Dictionary<ulong, MessageInfo> messageInfoDic = clientSession.MessageInfoDic;
            if (!messageInfoDic.ContainsKey(head.QueryNumber) || messageInfoDic[head.QueryNumber].SubscriptionInfo == null)
            {
                //Can't find queryId of queryNumber, query number error.
                clientSession.SendErrorMessage(info.MessageHead, ErrorMessage.CanNotMatchingQueryNumber);
                return;
            }

            int queryID = messageInfoDic[head.QueryNumber].SubscriptionInfo.QueryID;
            uint commandCode = messageInfoDic[head.QueryNumber].MessageHead.CommandCode;

            if (commandCode == (uint)CommandCode.OutEvent)
            {
                OnCancelSubscriptionMessage(new CancelSubscriptionEventArgs(queryID));

                //notice other listener to cancel.
                foreach (ITcpMessageListener connector in listenerList)
                {
                    connector.OnCancelOutEvent(queryID);
                }

                messageInfoDic.Remove(head.QueryNumber);
                clientSession.QueryInfoDic.Remove(queryID);
            }
            else
            {
                clientSession.SendErrorMessage(head, ErrorMessage.CanNotDiscernCommand);
            }
        }

        #endregion

        #region Reply Message
        /// <summary>
        /// Cancel the subscription of the queryID, notice listeners and
        /// forget the client session of it.
        /// </summary>
        /// <param name="queryID"></param>
        public void CancelSubscription(int queryID)
        {                        
            foreach (ITcpMessageListener connector in listenerList)
            {
                connector.OnCancelOutEvent(queryID);
            }

            if (requestClientSessionDic.ContainsKey(queryID))
            {
                requestClientSessionDic.Remove(queryID);
            }
        }

        /// <summary>
        /// Reply OutEvent according to queryID between server and application
        /// </summary>
        /// <param name="queryID"></param>
        /// <param name="fieldInfoDic"></param>
        public void ReplyOutEvent(int queryID, Dictionary<string, FieldInformation> fieldInfoDic)
        {
            if (requestClientSessionDic.ContainsKey(queryID))
            {
                ClientSession clientSession = requestClientSessionDic[queryID];
                clientSession.replyOutEvent(queryID, fieldInfoDic);
            }
        }

        /// <summary>
        /// send error message to client.
        /// </summary>
        /// <param name="queryID"></param>
        /// <param name="errorMessage"></param>
        public void ReplyOutEventError(int queryID, string errorMessage)
        {
            if (requestClientSessionDic.ContainsKey(queryID))
            {
                ClientSession clientSession = requestClientSessionDic[queryID];
                clientSession.SendErrorMessage(queryID, errorMessage);
            }
        }
        /// <summary>
        /// send error message to client.
        /// </summary>
        /// <param name="queryID"></param>
        /// <param name="errorMessage"></param>
        public void ReplyOutEventError(int queryID, ErrorMessage errorMessage)
        {
            if (requestClientSessionDic.ContainsKey(queryID))
            {
                ClientSession clientSession = requestClientSessionDic[queryID];
                clientSession.SendErrorMessage(queryID, Properties.Resources.ResourceManager.GetString(errorMessage.ToString()));
            }
        }

        #endregion

        #region Invalid Process

        /// <summary>
        /// When commandcode is invalid, resolve messageHead, and
        /// send it to remote client peer.
        /// </summary>
        /// <param name="clientSession"></param>
        /// <param name="messageHead"></param>
        /// <param name="errorMessage"></param>
        private void SendErrorMessage(ClientSession clientSession, 
            MessageHead messageHead, ErrorMessage errorMessage)
        {
            clientSession.SendErrorMessage(messageHead, errorMessage);
        }

        #endregion

        #region Fire MessageArrived
        /// <summary>
        /// Fire subscription event
        /// </summary>
        /// <param name="e"></param>
        private void OnSubscription(SubscriptionEventArgs e)
        {
            if (subscriptionMessage != null)
                subscriptionMessage(this, e);
        }

        private void OnCancelSubscriptionMessage(CancelSubscriptionEventArgs e)
        {
            if (cancelSubscriptionMessage != null)
                cancelSubscriptionMessage(this, e);
        }
        #endregion

        #region Listener operation

        /// <summary>
        /// Add ITcpMessageListener, which need to listen message
        /// </summary>
        /// <param name="listener"></param>
        public void AddListener(ITcpMessageListener listener)
        {
            if (!listenerList.Contains(listener))
            {
                listenerList.Add(listener);
            }
        }

        public void RemoveListener(ITcpMessageListener listener)
        {
            if (listenerList.Contains(listener))
            {
                listenerList.Remove(listener);
            }

        }
        #endregion

        #region Release

        public void Reset()
        {
            requestClientSessionDic.Clear();
        }
        #endregion
    }
}
