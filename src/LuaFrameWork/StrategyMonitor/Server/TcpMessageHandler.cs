using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using log4net;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using SMTcpServer;
using SMTcpServer.Server;

namespace StrategyMonitor.Server
{
    /// <summary>
    /// The monitor window's side of the TCP server (SMTcpServer): a client's subscription to an
    /// out-event becomes a subscription of the window's dispatcher, and each out-event that comes
    /// back is replied to the client under its query ID; a client's in-event is sent to the
    /// strategy. One handler, of the window whose guid it holds, listens at a time.
    /// </summary>
    public class TcpMessageHandler : ITcpMessageListener, IEventListener
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string guid;
        /// <summary>
        /// request ID of the dispatcher's subscription -> the client's query ID, and back
        /// </summary>
        private Dictionary<int, int> queryIDDic = new Dictionary<int, int>();
        private Dictionary<int, SubscriptionInfo> subscriptionDic = new Dictionary<int, SubscriptionInfo>();

        public TcpMessageHandler(string guid)
        {
            this.guid = guid;
            MessageHandler.GetInstance().AddListener(this);
        }

        public string Guid
        {
            get { return guid; }
        }

        /// <summary>
        /// Listens again after the server was shut down and started anew.
        /// </summary>
        public void ReStart()
        {
            MessageHandler.GetInstance().AddListener(this);
        }

        /// <summary>
        /// Cancels every subscription made for the clients and stops listening.
        /// </summary>
        public void ShutDown()
        {
            List<int> queryIDs;
            lock (queryIDDic)
            {
                queryIDs = new List<int>(subscriptionDic.Keys);
            }
            foreach (int queryID in queryIDs)
            {
                OnCancelOutEvent(queryID);
            }
            MessageHandler.GetInstance().RemoveListener(this);
            MessageHandler.GetInstance().Reset();
        }

        private bool IsServerRun
        {
            get { return BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS; }
        }

        public void OnOutEvent(SubscriptionInfo subscriptionInfo)
        {
            List<string> fieldNameList = new List<string>();
            foreach (string field in subscriptionInfo.Fields)
            {
                if (field.Length > 0)
                {
                    fieldNameList.Add(field);
                }
            }
            int requestID = int.MinValue;
            if (IsServerRun)
            {
                BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(subscriptionInfo.PortfolioID, subscriptionInfo.StrategyID,
                    subscriptionInfo.VersionID, subscriptionInfo.EventID, string.Empty, guid, ref requestID, fieldNameList, this, true, null);
            }
            else
            {
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(subscriptionInfo.EventID, string.Empty, guid, ref requestID, this);
            }
            lock (queryIDDic)
            {
                queryIDDic[requestID] = subscriptionInfo.QueryID;
                subscriptionDic[subscriptionInfo.QueryID] = subscriptionInfo;
            }
            if (IsServerRun)
            {
                OutEventDispatcher.RegistSSInfo info = new OutEventDispatcher.RegistSSInfo();
                info.portfolioID = subscriptionInfo.PortfolioID;
                info.strategyID = subscriptionInfo.StrategyID;
                info.versionID = subscriptionInfo.VersionID;
                info.eventID = subscriptionInfo.EventID;
                BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(info, guid);
            }
            else
            {
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(subscriptionInfo.EventID, requestID);
            }
        }

        /// <summary>
        /// Sends the client's fields as the strategy's in-event, typed as the event library types
        /// them (0 int, 1 double, 2 and 3 text); false, and no event, when a value does not parse
        /// as its type.
        /// </summary>
        public bool OnInEvent(SubscriptionInfo subscriptionInfo)
        {
            try
            {
                ControlSSInstance.ControlSSBean bean = new ControlSSInstance.ControlSSBean();
                bean.InEventPortfolioID = subscriptionInfo.PortfolioID;
                bean.InEventStrategyID = subscriptionInfo.StrategyID;
                bean.InEventVersionID = subscriptionInfo.VersionID;
                bean.InEventEventID = subscriptionInfo.EventID;
                Dictionary<string, string> fieldValueDic = new Dictionary<string, string>();
                foreach (FieldInformation field in subscriptionInfo.FieldInformationDic.Values)
                {
                    string value = Convert.ToString(field.FieldValue);
                    switch (field.FieldType)
                    {
                        case 0:
                            bean.InEventIntDic[field.FieldName] = int.Parse(value, CultureInfo.InvariantCulture);
                            break;
                        case 1:
                            bean.InEventDoubleDic[field.FieldName] = double.Parse(value, CultureInfo.InvariantCulture);
                            break;
                        case 2:
                        case 3:
                            bean.InEventCharDic[field.FieldName] = value;
                            break;
                        default:
                            return false;
                    }
                    fieldValueDic[field.FieldName] = value;
                }
                if (IsServerRun)
                {
                    return ControlSSInstance.GetInstance().DealInEvent(bean) >= 0;
                }
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(subscriptionInfo.EventID, fieldValueDic);
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        public void OnCancelOutEvent(int queryID)
        {
            SubscriptionInfo subscriptionInfo;
            int requestID = int.MinValue;
            lock (queryIDDic)
            {
                if (!subscriptionDic.TryGetValue(queryID, out subscriptionInfo))
                {
                    return;
                }
                subscriptionDic.Remove(queryID);
                foreach (KeyValuePair<int, int> pair in queryIDDic)
                {
                    if (pair.Value == queryID)
                    {
                        requestID = pair.Key;
                    }
                }
                queryIDDic.Remove(requestID);
            }
            if (IsServerRun)
            {
                BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RemoveListener(requestID, this);
            }
            else
            {
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(subscriptionInfo.EventID, requestID, this);
            }
        }

        /// <summary>
        /// An out-event of a subscription: its fields go to the client that asked for them.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            List<int> queryIDs = new List<int>();
            lock (queryIDDic)
            {
                foreach (KeyValuePair<int, int> pair in queryIDDic)
                {
                    // A local strategy's messages carry the broadcast request ID 0: they answer
                    // every subscription to their event.
                    if (ssMsgContainer.RequestID == pair.Key
                        || (ssMsgContainer.RequestID == 0 && subscriptionDic[pair.Value].EventID == ssMsgContainer.EventID))
                    {
                        queryIDs.Add(pair.Value);
                    }
                }
            }
            Dictionary<string, FieldInformation> fieldInfoDic = new Dictionary<string, FieldInformation>();
            foreach (SSMessageContainer.FieldInfo field in ssMsgContainer.FieldInfoDic.Values)
            {
                FieldInformation fieldInformation = new FieldInformation();
                fieldInformation.FieldName = field.FieldName;
                fieldInformation.FieldType = field.FieldType;
                fieldInformation.FieldValue = field.FieldValue;
                fieldInfoDic[field.FieldName] = fieldInformation;
            }
            foreach (int queryID in queryIDs)
            {
                MessageHandler.GetInstance().ReplyOutEvent(queryID, fieldInfoDic);
            }
        }

        public void OnEventMessage(IEventMessage msg)
        {
        }
    }
}
