/*
 * Routes data between Lua virtual machines and registered event listeners for one system, found by
 * a GUID. Listeners register per event ID and condition string in a nested dictionary that also
 * serves as the lock object. Data from the Lua side is turned into SSMessageContainer messages, or
 * passed on as a raw object, and handed to the matching listeners. Those callbacks run on copies
 * taken outside the lock. In-events, function calls, requests for initial data and debug-VM XML
 * messages are pushed onto thread queues whose handlers do the work. Guid must be set first, since
 * setting it creates the queues for the current run mode.
 */
namespace LuaFrameWork
{
    using LuaCLI;
    using Pridedor.Liger.Utils.Queue;
    using LuaFrameWork.SMGui;
    using LuaFrameWork.LocalLuaVM;
    using log4net;
    using StrategyMonitor.Server;
    using StrategyMonitor.SMGui.Utils;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using static SMLibrary.SMGui.Utils.LuaTools;
    using LuaInterface;

    internal class LuaDataDispatcher
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType); 
        /// <summary>
        /// Key passed to BaseForm.GetSystemDataHandler on each use to reach the main form, the run
        /// mode and the Lua VMs; it is set through Guid.
        /// </summary>
        private string m_guid;
        /// <summary>
        /// Becomes true the first time non-null data is sent to either SendDataToListener method
        /// and is not reset by this class, so that path closes the progress bar once.
        /// </summary>
        private bool m_isDataComing;
        /// <summary>
        /// Per-event flags: sending an event whose ID is already a key sets it to true and closes
        /// the progress bar; keys are added only by callers through IsDataComingDic.
        /// </summary>
        private Dictionary<string, bool> m_isDataComingDic = new Dictionary<string, bool>();

        //eventID, requestSeq, listener
        private Dictionary<string, Dictionary<int, LuaListenerData>> m_LuaDataListenerDic = new Dictionary<string, Dictionary<int, LuaListenerData>>();

        /// <summary>
        /// Carries debug-VM XML strings to SubSendDebugLuaVMDataToListener; created by
        /// InitialThreadQueue in DebugPureLuaLocal mode, or on demand by
        /// SendDebugLuaVMDataToListener.
        /// </summary>
        private ThreadQueue<string> m_ThreadQueue;
        /// <summary>
        /// Carries in-events and function calls to SubSendInEvent, which runs them on the pure CLI
        /// Lua VM.
        /// </summary>
        private ThreadQueue<ToLuaVMData> m_ThreadQueue4LuaVM;
        /// <summary>
        /// Carries {eventID, requestID} pairs to SubRequestLuaData; only InitialThreadQueue creates
        /// it, so RequestLuaData needs Guid set in a mode other than DTSServerRunSS.
        /// </summary>
        private ThreadQueue<object[]> m_ThreadQueue4RequestLuaData;
        private RefreshDelegate m_RefreshDelegate;

        /// <summary>
        /// Reused by SubSendDebugLuaVMDataToListener, which reloads it for each message.
        /// </summary>
        private XmlDocument m_xmlDoc = new XmlDocument();

        public LuaDataDispatcher()
        {
        }

        public string Guid
        {
            get
            {
                return m_guid;
            }
            set
            {
                m_guid = value;
                // Setting the GUID also builds the queues for that system's run mode; setting it
                // again keeps the existing queues, because each is created only when null.
                InitialThreadQueue(m_guid);
            }
        }

        public bool IsDataComing
        {
            get
            {
                return m_isDataComing;
            }
            set
            {
                m_isDataComing = value;
            }
        }

        public Dictionary<string, bool> IsDataComingDic
        {
            get
            {
                return m_isDataComingDic;
            }
        }

        /// <summary>
        /// The run mode is read from the main form of the system given by p_guid. The debug XML
        /// queue is created only for DebugPureLuaLocal, while the Lua VM and data-request queues
        /// are created for every mode except DTSServerRunSS.
        /// </summary>
        public void InitialThreadQueue(string p_guid)
        {
            if (BaseForm.GetSystemDataHandler(p_guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DebugPureLuaLocal && m_ThreadQueue == null)
            {
                m_ThreadQueue = new ThreadQueue<string>(SubSendDebugLuaVMDataToListener);
            }
            if (BaseForm.GetSystemDataHandler(p_guid).MainFormInstance.TheServerRunMode != StrategyRunMode.DTSServerRunSS)
            {
                if (m_ThreadQueue4LuaVM == null)
                {
                    m_ThreadQueue4LuaVM = new ThreadQueue<ToLuaVMData>(SubSendInEvent);
                }
                if (m_ThreadQueue4RequestLuaData == null)
                {
                    m_ThreadQueue4RequestLuaData = new ThreadQueue<object[]>(SubRequestLuaData);
                }
            }
        }

        /// <summary>
        /// Request IDs come from CallBackClass, the same source RegistEventListener uses for new
        /// listener entries.
        /// </summary>
        public int GetReuestID()
        {
            return CallBackClass.GetRequestID();
        }

        /// <summary>
        /// 公开方法，发送数据总入口；
        /// 当条件为空时，向监听器发送消息
        /// </summary>
        public bool SendDataToListener(string eventID, string condition, object luaDataSet)
        {
            // The first non-null data marks data as arriving and closes the progress bar, but only
            // when the main form exists, has a window handle and is not disposed.
            if (luaDataSet != null && IsDataComing == false)
            {
                IsDataComing = true;
                if (BaseForm.GetSystemDataHandler(m_guid).MainFormInstance != null &&
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.IsHandleCreated == true &&
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.IsDisposed == false)
                {
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.CloseProcessBarFormDeletgate();
                }
            }
            // These checks run after the progress-bar step, so data for an empty event ID or a
            // missing or disposed form can still set IsDataComing before false is returned.
            if (eventID == string.Empty)
            {
                return false;
            }
            if (BaseForm.GetSystemDataHandler(m_guid).MainFormInstance == null)
            {
                return false;
            }
            if (BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.IsDisposed == true)
            {
                return false;
            }
            // Only event IDs that a caller already placed in IsDataComingDic are flagged; other
            // IDs are not added.
            if (m_isDataComingDic.ContainsKey(eventID))
            {
                m_isDataComingDic[eventID] = true;
                if (BaseForm.GetSystemDataHandler(m_guid).MainFormInstance != null)
                {
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.CloseProcessBarFormDeletgate();
                }
            }
            // Null data is delivered as an empty-string message, so listeners still receive the
            // event.
            if (luaDataSet == null)
            {
                luaDataSet = "";
            }
            // DTSTools.GetMsgFromLuaTable splits a Lua table into one message per entry, and each
            // message is dispatched separately; a table yielding three messages produces three
            // OnSSEventMessage calls per matching listener.
            if (luaDataSet is LuaValue)
            {
                LuaValue lvLuaDataSet = (LuaValue)luaDataSet;
                if (lvLuaDataSet == null)
                {
                    return false;
                }
                Dictionary<int, SSMessageContainer> dicMsg = DTSTools.GetMsgFromLuaTable(eventID, lvLuaDataSet);
                foreach (SSMessageContainer ssMsg in dicMsg.Values)
                {
                    SubSendDataToListener(eventID, condition, ssMsg);
                }
                dicMsg.Clear();
            }
            else
            {
                // Any other value becomes a single message with one field named after the event
                // ID, whose value is the data's ToString text.
                SSMessageContainer ssMsg = new SSMessageContainer();
                ssMsg.EventID = eventID;
                SSMessageContainer.FieldInfo fieldInfo = new SSMessageContainer.FieldInfo();
                fieldInfo.FieldName = eventID;
                fieldInfo.FieldType = 2;
                fieldInfo.FieldValue = luaDataSet.ToString();
                ssMsg.FieldInfoDic[fieldInfo.FieldName] = fieldInfo;
                SubSendDataToListener(eventID, condition, ssMsg);
            }
            // True means the input passed the checks, not that a listener was found;
            // SubSendDataToListener logs and returns when the event has no listeners.
            return true;
        }

        private delegate void RefreshDelegate();

        /// <summary>
        /// For an empty condition, each Control listener of the event is refreshed through
        /// BeginInvoke, which queues Refresh on the control's thread. With a condition, matching
        /// ignores case and Refresh is called directly, so the caller must already be on the
        /// controls' thread.
        /// </summary>
        private void RefreshListener(string eventID, string condition)
        {
            if (m_LuaDataListenerDic.ContainsKey(eventID) == false)
            {
                return;
            }
            Dictionary<int, LuaListenerData> dic = m_LuaDataListenerDic[eventID];
            if (condition == string.Empty)
            {
                RefreshDelegate refreshDelegate = null;

                foreach (LuaListenerData listenerDataObject in dic.Values)
                {
                    foreach (IEventListener listener in listenerDataObject.ListenerList)
                    {
                        if (listener is Control)
                        {
                            refreshDelegate = new RefreshDelegate((listener as Control).Refresh);
                            (listener as Control).BeginInvoke(refreshDelegate);
                        }
                    }
                }
            }
            else
            {
                foreach (LuaListenerData listenerDataObject in dic.Values)
                {
                    if (listenerDataObject.ConditionString.ToLower() == condition.ToLower())
                    {
                        foreach (IEventListener listener in listenerDataObject.ListenerList)
                        {
                            if (listener is Control)
                            {
                                (listener as Control).Refresh();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like SendDataToListener, but passes the object unchanged to
        /// OutEventListener.OnReceiveObjectData, with no message conversion and no ProcCmd; other
        /// listener types are skipped.
        /// </summary>
        public bool SendDataToListenerObject(string eventID, string condition, object luaDataSet)
        {
            if (luaDataSet != null && IsDataComing == false)
            {
                IsDataComing = true;
                if (BaseForm.GetSystemDataHandler(m_guid).MainFormInstance != null &&
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.IsHandleCreated == true &&
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.IsDisposed == false)
                {
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.CloseProcessBarFormDeletgate();
                }
            }
            if (eventID == string.Empty)
            {
                return false;
            }
            if (BaseForm.GetSystemDataHandler(m_guid).MainFormInstance == null)
            {
                return false;
            }
            if (BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.IsDisposed == true)
            {
                return false;
            }
            // Unlike SendDataToListener, this returns false when the event has no registered
            // listeners.
            if (m_LuaDataListenerDic.ContainsKey(eventID) == false)
            {
                return false;
            }
            Dictionary<int, LuaListenerData> dic = m_LuaDataListenerDic[eventID];
            if (condition == string.Empty)
            {
                foreach (LuaListenerData listenerDataObject in dic.Values)
                {
                    foreach (IEventListener listener in listenerDataObject.ListenerList)
                    {
                        if (listener is OutEventListener)
                        {
                            (listener as OutEventListener).OnReceiveObjectData(luaDataSet);
                        }
                    }
                }
            }
            else
            {
                foreach (LuaListenerData listenerDataObject in dic.Values)
                {
                    // Condition matching ignores case, so condition "ABC" matches an entry
                    // registered with "abc".
                    if (listenerDataObject.ConditionString.ToLower() == condition.ToLower())
                    {
                        foreach (IEventListener listener in listenerDataObject.ListenerList)
                        {
                            if (listener is OutEventListener)
                            {
                                (listener as OutEventListener).OnReceiveObjectData(luaDataSet);
                            }
                        }
                    }
                }
            }
            // Returns true even when no entry matched the condition.
            return true;
        }

        /// <summary>
        /// Delivers one message to the listeners of eventID: an empty condition reaches every
        /// entry, otherwise only entries whose condition matches, ignoring case.
        /// </summary>
        private void SubSendDataToListener(string eventID, string condition, SSMessageContainer ssMsg)
        {
            if (CallBackClass.IsNeedLogs)
            {
                log.DebugFormat("Receive event,eventID:{0},content:{1}", eventID, ssMsg.ToString());
            }
            // Entries are copied into fresh LuaListenerData objects under the lock and the
            // callbacks run afterwards. A listener that registers or unregisters inside
            // OnSSEventMessage therefore does not change a collection being enumerated, which
            // would throw InvalidOperationException.
            Dictionary<int, LuaListenerData> dic = new Dictionary<int,LuaListenerData>();
            lock (m_LuaDataListenerDic)
            {
                if (m_LuaDataListenerDic.ContainsKey(eventID) == false)
                {
                    log.InfoFormat("Can not find LuaDataListener,EventID: {0}", eventID);
                    return;
                }
                if (m_LuaDataListenerDic[eventID] == null)
                {
                    log.InfoFormat("Can not find LuaDataListener,EventID: {0}", eventID);
                    return;
                }
                foreach (KeyValuePair<int, LuaListenerData> kvp in m_LuaDataListenerDic[eventID])
                {
                    dic[kvp.Key] = new LuaListenerData();
                    dic[kvp.Key].Copy(kvp.Value);
                }
            }
            if (dic != null && dic.Count > 0)
            {
                if (condition == string.Empty)
                {
                    foreach (LuaListenerData listenerDataObject in dic.Values)
                    {
                        foreach (IEventListener listener in listenerDataObject.ListenerList)
                        {
                            // ProcCmd runs on the field values first; the message still goes to
                            // the listener whatever ProcCmd returns.
                            ProcCmd(ssMsg, listener);
                            listener.OnSSEventMessage(ssMsg);
                        }
                    }
                }
                else
                {
                    foreach (LuaListenerData listenerDataObject in dic.Values)
                    {
                        if (listenerDataObject.ConditionString.ToLower() == condition.ToLower())
                        {
                            foreach (IEventListener listener in listenerDataObject.ListenerList)
                            {
                                ProcCmd(ssMsg, listener);
                                listener.OnSSEventMessage(ssMsg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The queue is created on demand, so debug data is accepted in any run mode; parsing
        /// happens in SubSendDebugLuaVMDataToListener.
        /// </summary>
        public void SendDebugLuaVMDataToListener(string xmlData)
        {
            if (m_ThreadQueue == null)
            {
                m_ThreadQueue = new ThreadQueue<string>(SubSendDebugLuaVMDataToListener);
            }
            m_ThreadQueue.Enqueue(xmlData);
        }

        /// <summary>
        /// Expects a DTSMessageData root whose first child holds the event ID and whose second
        /// child holds the event data. The data type defaults to RowOfLuaTable unless an
        /// EventDataType node supplies one. Every listener of the event receives the data, whatever
        /// its condition string.
        /// </summary>
        public void SubSendDebugLuaVMDataToListener(string xmlData)
        {
            // A null resolver stops LoadXml from fetching external entities or DTDs.
            m_xmlDoc.XmlResolver = null;
            m_xmlDoc.LoadXml(xmlData);
            // The root must be DTSMessageData with at least two children, or this indexing throws.
            string eventData = m_xmlDoc.SelectNodes("DTSMessageData")[0].ChildNodes[1].InnerText;
            string eventID = m_xmlDoc.SelectNodes("DTSMessageData")[0].ChildNodes[0].InnerText;
            if (eventID == string.Empty)
            {
                return;
            }
            string eventDataType = "RowOfLuaTable";

            // The type is looked for first at document level and then under DTSMessageData, and is
            // read from the first child node of the first match.
            XmlNodeList dataTypeNodeList = m_xmlDoc.SelectNodes("EventDataType");
            if (dataTypeNodeList.Count > 0)
            {
                eventDataType = dataTypeNodeList[0].ChildNodes[0].InnerText;
            }
            else
            {
                dataTypeNodeList = m_xmlDoc.SelectNodes("DTSMessageData/EventDataType");
                if (dataTypeNodeList.Count > 0)
                {
                    eventDataType = dataTypeNodeList[0].ChildNodes[0].InnerText;
                }            
            }
            if (CallBackClass.IsNeedLogs)
            {
                log.InfoFormat("EventID:{0},eventDataType,{1}eventData:{2}", eventID, eventDataType, eventData);
            }

            // Like SubSendDataToListener, listeners are copied under the lock and called after it
            // is released.
            List<IEventListener> listeners = new List<IEventListener>();
            lock (m_LuaDataListenerDic)
            {
                if (m_LuaDataListenerDic.ContainsKey(eventID))
                {
                    foreach (LuaListenerData listenerDataObject in m_LuaDataListenerDic[eventID].Values)
                    {
                        listeners.AddRange(listenerDataObject.ListenerList);
                    }
                }
            }
            // Type names are compared ignoring case. RowOfLuaTable data is parsed into an
            // SSMessageContainer and goes through ProcCmd and OnSSEventMessage. luaTableScript
            // data goes as the raw string to OutEventListener listeners only, and any other type
            // is dropped.
            if (eventDataType.ToLower() == "RowOfLuaTable".ToLower())
            {
                SSMessageContainer ssMsg = new SSMessageContainer(eventData);
                ssMsg.EventID = eventID;
                foreach (IEventListener listener in listeners)
                {
                    ProcCmd(ssMsg, listener);
                    listener.OnSSEventMessage(ssMsg);
                }
            }
            else if (eventDataType.ToLower() == "luaTableScript".ToLower())
            {
                foreach (IEventListener listener in listeners)
                {
                    if (listener is OutEventListener)
                    {
                        (listener as OutEventListener).OnReceiveObjectData(eventData);
                    }
                }
            }
        }

        /// <summary>
        /// Passes each field's value text to DTSTools.ProcCmd in dictionary order and returns true
        /// at the first one it handles; returns false if none is handled or the message has no
        /// fields.
        /// </summary>
        private bool ProcCmd(SSMessageContainer ssMsg, IEventListener listener)
        {
            string cmd = string.Empty;
            foreach (string key in ssMsg.FieldInfoDic.Keys)
            {
                cmd = ssMsg.FieldInfoDic[key].FieldValue.ToString();
                bool handled = DTSTools.ProcCmd(ssMsg, cmd);
                if (handled)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Entries under one event are keyed by request ID and share a condition string. The first
        /// entry whose condition equals conditionString exactly (case-sensitive) supplies requestID
        /// and gains the listener if it is absent. Only when no entry matches is a new ID taken.
        /// Example: A registers with "x" and gets ID 5, B with "x" joins ID 5, and B with "y" gets
        /// a fresh ID.
        /// </summary>
        public void RegistEventListener(string eventID, string conditionString, string guid, ref int requestID, IEventListener listener)
        {
            lock (m_LuaDataListenerDic)
            {
                if (m_LuaDataListenerDic.ContainsKey(eventID) == false)
                {
                    m_LuaDataListenerDic[eventID] = new Dictionary<int, LuaListenerData>();
                }
                Dictionary<int, LuaListenerData> dic = m_LuaDataListenerDic[eventID];
                foreach (KeyValuePair<int, LuaListenerData> kvp in dic)
                {
                    LuaListenerData data = kvp.Value;
                    if (data.ConditionString == conditionString && data.ListenerList.Contains(listener))
                    {
                        requestID = kvp.Key;
                        return;
                    }
                    else if (data.ConditionString == conditionString && data.ListenerList.Contains(listener) == false)
                    {
                        requestID = kvp.Key;
                        data.ListenerList.Add(listener);
                        return;
                    }
                }
                // A new entry starts with IsNeedSendRequest true, so the next RequestAllLuaData or
                // RequestLuaData requests its data.
                requestID = CallBackClass.GetRequestID();

                if (dic.ContainsKey(requestID) == false)
                {
                    dic[requestID] = new LuaListenerData();
                    dic[requestID].ConditionString = conditionString;
                }
                // ListenerList has no initializer in LuaListenerData, so a new entry needs its
                // list created here.
                if (dic[requestID].ListenerList == null)
                {
                    dic[requestID].ListenerList = new List<IEventListener>();
                }
                dic[requestID].ListenerList.Add(listener);
            }
        }

        /// <summary>
        /// Snapshots the event entries under the lock. For each listener entry still needing data,
        /// it runs "initalize;" plus the event ID on the pure CLI Lua VM, with {eventID, condition}
        /// as arguments. The snapshot holds the same inner dictionaries, not copies.
        /// </summary>
        public void RequestAllLuaData(string guid)
        {
            string tmpEventID = string.Empty;
            string tmpCondition = string.Empty;
            string[] eventIDAndCondition = new string[2];
            eventIDAndCondition[0] = string.Empty; 
            eventIDAndCondition[1] = string.Empty;
            
            List<KeyValuePair<string, Dictionary<int, LuaListenerData>>> kvpList = new List<KeyValuePair<string, Dictionary<int, LuaListenerData>>>();
            lock (m_LuaDataListenerDic)
            {
                if (m_LuaDataListenerDic != null && m_LuaDataListenerDic.Count > 0)
                {
                    foreach (KeyValuePair<string, Dictionary<int, LuaListenerData>> kvp in m_LuaDataListenerDic)
                    {
                        kvpList.Add(kvp);
                    }
                }
            }
            if (kvpList != null && kvpList.Count > 0)
            {
                foreach (KeyValuePair<string, Dictionary<int, LuaListenerData>> kvp in kvpList)
                {
                    tmpEventID = kvp.Key;
                    eventIDAndCondition[0] = tmpEventID;
                    Dictionary<int, LuaListenerData> dic = kvp.Value;
                    foreach (KeyValuePair<int, LuaListenerData> kvp2 in dic)
                    {
                        if (kvp2.Value.IsNeedSendRequest)
                        {
                            tmpCondition = kvp2.Value.ConditionString;
                            eventIDAndCondition[1] = tmpCondition != null ? tmpCondition.ToString() : string.Empty;
                            // A missing system handler ends the whole pass, leaving later entries
                            // unrequested.
                            if (BaseForm.GetSystemDataHandler(guid) == null)
                            {
                                return;
                            }
                            // Requests are sent only in PureLuaLocal; in other modes the flag
                            // stays true and the entry remains pending.
                            if (BaseForm.GetSystemDataHandler(guid).StrategyRunMode == StrategyRunMode.PureLuaLocal)
                            {
                                BaseForm.GetSystemDataHandler(guid).MainFormInstance.ThePureCLILuaVM.Execute("initalize;" + tmpEventID, eventIDAndCondition);
                                // Clearing the flag keeps the entry from being requested again by
                                // later passes or by SubRequestLuaData.
                                kvp2.Value.IsNeedSendRequest = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the listener from one entry and drops the entry once its list is empty; the
        /// event key stays, possibly with an empty dictionary.
        /// </summary>
        public void UnRegister(string eventID, int requestID, IEventListener listener)
        {
            lock (m_LuaDataListenerDic)
            {
                if (m_LuaDataListenerDic != null && m_LuaDataListenerDic.Count > 0 && m_LuaDataListenerDic.ContainsKey(eventID))
                {
                    Dictionary<int, LuaListenerData> dic = m_LuaDataListenerDic[eventID];
                    if (dic.ContainsKey(requestID) && dic[requestID].ListenerList.Contains(listener))
                    {
                        dic[requestID].ListenerList.Remove(listener);
                        if (dic[requestID].ListenerList.Count == 0)
                        {
                            dic.Remove(requestID);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Removes the listener from every entry of the event. Emptied entries are collected first
        /// and removed after the loop, because removing from a Dictionary while enumerating it
        /// throws.
        /// </summary>
        public void UnRegister(string eventID, IEventListener listener)
        {
            lock (m_LuaDataListenerDic)
            {
                if (m_LuaDataListenerDic != null && m_LuaDataListenerDic.Count > 0 && m_LuaDataListenerDic.ContainsKey(eventID))
                {
                    Dictionary<int, LuaListenerData> dic = m_LuaDataListenerDic[eventID];
                    List<int> needRemovedList = new List<int>();
                    foreach (KeyValuePair<int, LuaListenerData> kvp in dic)
                    {
                        if (kvp.Value.ListenerList.Contains(listener))
                        {
                            dic[kvp.Key].ListenerList.Remove(listener);
                            if (dic[kvp.Key].ListenerList.Count == 0)
                            {
                                needRemovedList.Add(kvp.Key);
                            }
                        }
                    }
                    foreach(int requestID in needRemovedList)
                    {
                        dic.Remove(requestID);
                    }
                }
            }
        }

        /// <summary>
        /// Enqueues only in PureLuaLocal. The pair is packed as {eventID, requestID}, and
        /// SubRequestLuaData casts the elements back in that order.
        /// </summary>
        public void RequestLuaData(string eventID, int requestID)
        {
            log.InfoFormat("RequestLuaData,eventID:{0} requestID:{1}", eventID, requestID);
            if (BaseForm.GetSystemDataHandler(m_guid).StrategyRunMode == StrategyRunMode.PureLuaLocal)
            {
                object[] objs = new object[2];
                objs[0] = eventID;
                objs[1] = requestID;
                m_ThreadQueue4RequestLuaData.Enqueue(objs);
            }
        }

        /// <summary>
        /// Runs the request for one entry only if it exists and still needs data. It passes eventID
        /// as the command and {eventID, condition} as arguments, then clears the flag so the entry
        /// is requested once.
        /// </summary>
        private void SubRequestLuaData(object[] param_objs)
        {
            string eventID = (string)param_objs[0];
            int requestID = (int)param_objs[1];
            string[] eventIDAndCondition = new string[2];
            eventIDAndCondition[0] = string.Empty; 
            eventIDAndCondition[1] = string.Empty;
            Dictionary<int, LuaListenerData> dic = null;
            lock (m_LuaDataListenerDic)
            {
                if (m_LuaDataListenerDic != null && m_LuaDataListenerDic.Count > 0 && m_LuaDataListenerDic.ContainsKey(eventID))
                {
                    dic = m_LuaDataListenerDic[eventID];
                }
            }
            if (dic == null)
            {
                log.InfoFormat("Can not find LuaDataListener,EventID: {0}", eventID);
                return;
            }
            eventIDAndCondition[0] = eventID;
            if (dic.ContainsKey(requestID) && dic[requestID].IsNeedSendRequest)
            {
                eventIDAndCondition[1] = dic[requestID].ConditionString;
                BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.ThePureCLILuaVM.Execute(eventID, eventIDAndCondition);
                dic[requestID].IsNeedSendRequest = false;
            }
        }

        /// <summary>
        /// In PureLuaLocal, the event is queued for the CLI Lua VM. In other modes it goes straight
        /// to the debug VM proxy. A LuaInterface table is first turned into text by the Lua
        /// function "serialize" and sent as LuaTable; any other value is sent as its ToString text,
        /// typed String.
        /// </summary>
        public void SendInEvent(string eventID, object lt)
        {
            if (BaseForm.GetSystemDataHandler(m_guid).StrategyRunMode == StrategyRunMode.PureLuaLocal)
            {
                ForwardInEventToThreadQueue(eventID, lt);
            }
            else
            {
                if (lt is LuaInterface.LuaTable)
                {
                    object[] objs = BaseForm.GetDialogWorkSpace(m_guid).LuaTools.ExecuteFunction("serialize", new object[] { lt });
                    // If serialize returns nothing, no event is sent.
                    if (objs.Length > 0)
                    {
                        SubSendInEvent4DebugLuaVM(eventID, objs[0].ToString(), EventDataType.LuaTable);
                    }
                }
                else
                {
                    SubSendInEvent4DebugLuaVM(eventID, lt.ToString(), EventDataType.String);
                }
            }
        }

        /// <summary>
        /// Only PureLuaLocal is handled: the field dictionary is converted to a LuaCLI table and
        /// queued, and in other modes the call does nothing.
        /// </summary>
        public void SendInEvent(string eventID, Dictionary<string, string> fieldValueDic)
        {
            if (BaseForm.GetSystemDataHandler(m_guid).StrategyRunMode == StrategyRunMode.PureLuaLocal)
            {
                LuaCLI.LuaTable lt = null;
                lt = DTSTools.GetLuaTableFromMsgDic(fieldValueDic);
                ForwardInEventToThreadQueue(eventID, lt);
            }
        }

        /// <summary>
        /// Queued as CommandType.Function, so SubSendInEvent calls functionName with theParams as
        /// the full argument list rather than wrapping a single value.
        /// </summary>
        public void ExecuteLuaFunction(string functionName, params object[] theParams)
        {
            ToLuaVMData toLuaVMData = new ToLuaVMData();
            toLuaVMData.eventID = functionName;
            toLuaVMData.objData4Param = theParams;
            toLuaVMData.commandType = CommandType.Function;
            if (m_ThreadQueue4LuaVM == null)
            {
                m_ThreadQueue4LuaVM = new ThreadQueue<ToLuaVMData>(SubSendInEvent);
            }
            m_ThreadQueue4LuaVM.Enqueue(toLuaVMData);
        }

        /// <summary>
        /// commandType is not assigned, so it keeps the enum's default value, which SubSendInEvent
        /// must see as CommandType.InEvent for the event to run.
        /// </summary>
        private void ForwardInEventToThreadQueue(string eventID, object objData)
        {
            ToLuaVMData toLuaVMData = new ToLuaVMData();
            toLuaVMData.eventID = eventID;
            toLuaVMData.objData = objData;
            if (m_ThreadQueue4LuaVM == null)
            {
                m_ThreadQueue4LuaVM = new ThreadQueue<ToLuaVMData>(SubSendInEvent);
            }
            m_ThreadQueue4LuaVM.Enqueue(toLuaVMData);
        }

        /// <summary>
        /// Handler for m_ThreadQueue4LuaVM. In-events call the Lua function named by eventID with
        /// one argument; function commands pass objData4Param as the arguments.
        /// </summary>
        private void SubSendInEvent(ToLuaVMData toLuaVMData)
        {
            object[] paramList = null;
            try
            {
                if (toLuaVMData.commandType == CommandType.InEvent)
                {
                    if (toLuaVMData.objData is LuaInterface.LuaTable)
                    {
                        LuaValue lv = null;
                        // The LuaInterface table is converted into a LuaCLI value while holding
                        // the system handler's Lock4LuaTools.
                        lock (BaseForm.GetSystemDataHandler(Guid).Lock4LuaTools)
                        {
                            lv = DTSTools.NewCLILuaValueFromLuaInterfaceLt((LuaInterface.LuaTable)toLuaVMData.objData);
                            paramList = new object[] { lv };
                        }
                    }
                    else
                    {
                        paramList = new object[] { toLuaVMData.objData };
                    }
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.ThePureCLILuaVM.ExecuteFunction(toLuaVMData.eventID, paramList);
                }
                else if (toLuaVMData.commandType == CommandType.Function)
                {
                    BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.ThePureCLILuaVM.ExecuteFunction(toLuaVMData.eventID, toLuaVMData.objData4Param);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed call does not propagate out of
                // the queue handler.
                log.Error(ex);
            }
        }

        private void SubSendInEvent4DebugLuaVM(string eventID, string lt, EventDataType eventDataType)
        {
            BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.TheDebugLuaVMProxy.SendInEventWithDataType(eventID, lt, eventDataType);
        }

        /// <summary>
        /// Disposes each queue and sets it to null. Afterwards ExecuteLuaFunction,
        /// ForwardInEventToThreadQueue and SendDebugLuaVMDataToListener recreate their queues on
        /// demand, while RequestLuaData needs InitialThreadQueue to run again.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_ThreadQueue != null)
                {
                    m_ThreadQueue.Dispose();
                    m_ThreadQueue = null;
                }
                if (m_ThreadQueue4LuaVM != null)
                {
                    m_ThreadQueue4LuaVM.Dispose();
                    m_ThreadQueue4LuaVM = null;
                }
                if (m_ThreadQueue4RequestLuaData != null)
                {
                    m_ThreadQueue4RequestLuaData.Dispose();
                    m_ThreadQueue4RequestLuaData = null;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
   }
}
