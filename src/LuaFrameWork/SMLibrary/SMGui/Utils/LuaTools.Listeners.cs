/*
 * Forwards decision, event and status messages from the strategy back end into the Lua script of
 * one dialog workspace, located through a stored guid. TMessageListener drains queued T-type
 * decision replies and passes each one to the Lua function OnTMessageReceived as a string
 * dictionary. OutEventListener subscribes to an event for a portfolio, strategy and version, or
 * through a local data dispatcher, and keeps the request ID that the dispatcher hands back. Its
 * incoming messages and script objects are queued on the caller's thread and drained on the form's
 * UI thread by BeginInvoke, which then runs the Lua callback. SSStatusListener adds or removes
 * itself in a shared, keyed list of status listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using LuaFrameWork.SMGui;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui.Common;
using SMLibrary;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using LuaInterface;
using log4net;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui.Utils;

namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        #region 挂载决策操作接口类
        public partial class TMessageListener : IEventListener, IDisplayGUIData
        {
            // 声明一个指向方法的代理
            private delegate void TMessageDelegate();
            // Get Guid
            private string guid_Event = "";//

            // 决策请求使用的会话ID 2012-3-17
            private Dictionary<IntPtr, Dictionary<string, string>> sessionDic = new Dictionary<IntPtr, Dictionary<string, string>>();

            // 消息队列
            private volatile Queue<IEventMessage> m_TMessageQueue = new Queue<IEventMessage>();

            #region 事件派发接口

            // 接受T消息，回调 OnTMessageReceived(table)
            private void DealWithTMessage()
            {
                // The lock is held for the whole drain, including the Lua calls, so any thread
                // enqueuing on this queue waits until every pending message has been handled.
                lock (m_TMessageQueue)
                {
                    while (m_TMessageQueue.Count > 0)
                    {
                        IEventMessage msg = m_TMessageQueue.Dequeue();
                        if (msg != null)
                        {
                            #region 处理决策消息

                            //只处理决策结果信息

                            if (msg is LuaFrameWork.SSMessage.SSBaseMessage)
                            {
                                // Only SSBaseMessage instances go further; any other message type
                                // is dequeued and dropped without a log entry.
                                LuaFrameWork.SSMessage.SSBaseMessage baseMsg = msg as LuaFrameWork.SSMessage.SSBaseMessage;
                                try
                                {
                                    // The type checks are separate ifs rather than else-ifs, so
                                    // each message runs through all four tests; any other
                                    // MessageType reaches none of them and produces no callback.
                                    if (baseMsg.MessageType == "T02")
                                    {
                                        // A T02 message is read as a T01 object; if the runtime
                                        // type does not match, notify is null, and the first field
                                        // access throws into the catch below, which logs the
                                        // failure.
                                        LuaFrameWork.SSMessage.T01 notify = msg as LuaFrameWork.SSMessage.T01;
                                        Dictionary<string, string> msgResult = new Dictionary<string, string>();

                                        SMExceptionLog.LogAccordingByConfig(string.Format("OnTMessageReceived MessageType :{0}", "T02"));

                                        msgResult["ResultHandle"] = notify.ResultHandle.ToString();
                                        msgResult["MessageType"] = notify.MessageType;
                                        msgResult["PublishDate"] = notify.PublishDate;
                                        msgResult["PublishTime"] = notify.PublishTime;
                                        msgResult["OrigClientMessageID"] = notify.OrigClientMessageID;
                                        msgResult["ResponseType"] = notify.ResponseType;
                                        msgResult["RejectReason"] = notify.RejectReason;
                                        msgResult["Detail"] = notify.Detail;
                                        msgResult["ReserveString"] = notify.ReserveString;
                                        // The session handle is turned into a string so the Lua
                                        // side can match it with the session it opened.
                                        msgResult["SsSessionID"] = notify.SsSession.ToString();

                                        // The portfolio, strategy and version keys are set only
                                        // when sessionDic holds this session, so the Lua callback
                                        // must cope with a table that lacks them.
                                        if (sessionDic.ContainsKey(notify.SsSession))
                                        {
                                            msgResult["PortfolioID"] = sessionDic[notify.SsSession]["p"];
                                            msgResult["StrategyID"] = sessionDic[notify.SsSession]["v"];
                                            msgResult["VersionID"] = sessionDic[notify.SsSession]["s"];
                                        }

                                        // Unlike the T04, T06 and T10 branches, this call is made
                                        // without taking Lock4LuaTools.
                                        BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.ExecuteFunction("OnTMessageReceived", new object[] { msgResult });
                                    }
                                    // The T04 reply carries its own strategy, version and
                                    // portfolio IDs, so this branch does not consult sessionDic.
                                    if (baseMsg.MessageType == "T04")
                                    {
                                        LuaFrameWork.SSMessage.T03 notify = msg as LuaFrameWork.SSMessage.T03;//调用接口时决策会话中断后的通知事件
                                        Dictionary<string, string> msgResult = new Dictionary<string, string>();

                                        SMExceptionLog.LogAccordingByConfig(string.Format("OnTMessageReceived MessageType :{0}", "T04"));

                                        msgResult["ResultHandle"] = notify.ResultHandle.ToString();
                                        msgResult["MessageType"] = notify.MessageType;
                                        msgResult["PublishDate"] = notify.PublishDate;
                                        msgResult["PublishTime"] = notify.PublishTime;
                                        msgResult["OrigClientMessageID"] = notify.OrigClientMessageID;
                                        msgResult["StrategyServerID"] = notify.SSStrategyID;
                                        msgResult["VersionID"] = notify.SSVersionID;
                                        msgResult["PortfolioID"] = notify.SSPortfolioID;
                                        msgResult["PriceDateTime"] = notify.PriceDateTime;
                                        msgResult["Status"] = notify.Status;
                                        msgResult["ReserveString"] = notify.ReserveString;
                                        msgResult["SsSessionID"] = notify.SsSession.ToString();

                                        // Lock4LuaTools, taken from the workspace's system data
                                        // handler, keeps this call from running at the same time
                                        // as other Lua work that locks the same object.
                                        lock (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid_Event).Lock4LuaTools)
                                        {
                                            BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.ExecuteFunction("OnTMessageReceived", new object[] { msgResult });
                                        }
                                    }
                                    // T06 carries a DataType and Data pair and, like T02, looks up
                                    // the session's portfolio, strategy and version in sessionDic.
                                    if (baseMsg.MessageType == "T06")
                                    {
                                        LuaFrameWork.SSMessage.T05 notify = msg as LuaFrameWork.SSMessage.T05;
                                        Dictionary<string, string> msgResult = new Dictionary<string, string>();

                                        SMExceptionLog.LogAccordingByConfig(string.Format("OnTMessageReceived MessageType :{0}", "T06"));

                                        msgResult["ResultHandle"] = notify.ResultHandle.ToString();
                                        msgResult["MessageType"] = notify.MessageType;
                                        msgResult["PublishDate"] = notify.PublishDate;
                                        msgResult["PublishTime"] = notify.PublishTime;
                                        msgResult["OrigClientMessageID"] = notify.OrigClientMessageID;
                                        msgResult["DataType"] = notify.DataType;
                                        msgResult["Data"] = notify.Data;
                                        msgResult["ReserveString"] = notify.ReserveString;
                                        msgResult["SsSessionID"] = notify.SsSession.ToString();

                                        if (sessionDic.ContainsKey(notify.SsSession))
                                        {
                                            msgResult["PortfolioID"] = sessionDic[notify.SsSession]["p"];
                                            msgResult["StrategyID"] = sessionDic[notify.SsSession]["v"];
                                            msgResult["VersionID"] = sessionDic[notify.SsSession]["s"];
                                        }

                                        lock (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid_Event).Lock4LuaTools)
                                        {
                                            BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.ExecuteFunction("OnTMessageReceived", new object[] { msgResult });
                                        }
                                    }
                                    // T10 passes Error and FailFileNameList on to the script in
                                    // addition to the common header fields.
                                    if (baseMsg.MessageType == "T10")
                                    {
                                        LuaFrameWork.SSMessage.T09 notify = msg as LuaFrameWork.SSMessage.T09;
                                        Dictionary<string, string> msgResult = new Dictionary<string, string>();

                                        SMExceptionLog.LogAccordingByConfig(string.Format("OnTMessageReceived MessageType :{0}", "T10"));

                                        msgResult["ResultHandle"] = notify.ResultHandle.ToString();
                                        msgResult["MessageType"] = notify.MessageType;
                                        msgResult["PublishDate"] = notify.PublishDate;
                                        msgResult["PublishTime"] = notify.PublishTime;
                                        msgResult["OrigClientMessageID"] = notify.OrigClientMessageID;
                                        msgResult["Error"] = notify.Error;
                                        msgResult["FailFileNameList"] = notify.FailFileNameList;
                                        msgResult["ReserveString"] = notify.ReserveString;
                                        msgResult["SsSessionID"] = notify.SsSession.ToString();

                                        if (sessionDic.ContainsKey(notify.SsSession))
                                        {
                                            msgResult["PortfolioID"] = sessionDic[notify.SsSession]["p"];
                                            msgResult["StrategyID"] = sessionDic[notify.SsSession]["v"];
                                            msgResult["VersionID"] = sessionDic[notify.SsSession]["s"];
                                        }

                                        lock (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid_Event).Lock4LuaTools)
                                        {
                                            BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.ExecuteFunction("OnTMessageReceived", new object[] { msgResult });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure in any branch is logged here and the loop
                                    // continues with the next queued message, so one bad message
                                    // does not stall the queue.
                                    SMExceptionLog.LogAccordingByConfig(string.Format("LuaTools.Lua.GetFunction :{0}", "OnTMessageReceived"));
                                    SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                                }
                            }

                            #endregion
                        }
                    }
                }
            }
            #endregion
            #region IEventListener 成员
            /// <summary>
            /// The body is empty, so SendDataToDisplay on this listener has no effect.
            /// </summary>
            public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
            {
            }
            #endregion
            #region IDisplayGUIData 成员
            public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
            {
                OnSSEventMessage(ssMsgContainer);
            }
            #endregion
        }

        /// <summary>
        /// Subscribes to one event for a portfolio, strategy and version, or through the
        /// workspace's local LuaDataDispatcher, and calls a named Lua function whenever matching
        /// data arrives; registration happens in the constructor.
        /// </summary>
        public class OutEventListener : IEventListener, IDisplayGUIData
        {
            // 声明一个指向方法的代理
            private delegate void SSEventMessageDelegate();

            #region 事件派发接口
            private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            private string callBackFunctionName = string.Empty;
            /// <summary>
            /// Stored as it was passed in so that RefreshOutEvent can register again with the same
            /// field list; it may be null, a LuaTable or some other value.
            /// </summary>
            private object m_fieldList;
            // Get Guid
            private string guid_Event = string.Empty;

            /// <summary>
            /// Set by reference inside the dispatchers' RegistEventListener calls; until a
            /// registration succeeds it stays at int.MinValue, so only messages with RequestID 0
            /// pass the filter in DealWithSSEventMessage.
            /// </summary>
            private int m_requestID = int.MinValue;
            private string m_portfolioID = string.Empty;
            private string m_strategyID = string.Empty;
            private string m_versionID = string.Empty;
            private string m_eventID = string.Empty;

            /// <summary>
            /// Filled by OnSSEventMessage on any thread and drained on the UI thread; every access
            /// takes a lock on the queue object.
            /// </summary>
            private volatile Queue<SSMessageContainer> m_SSMessageQueue = new Queue<SSMessageContainer>();
            /// <summary>
            /// Holds Lua script text, or objects whose ToString gives script text, that
            /// DealWithObjectData runs in the VM.
            /// </summary>
            private volatile Queue<object> m_SSObjectQueue = new Queue<object>();

            /// <summary>
            /// Both delegates are created on first use and then reused for every later BeginInvoke.
            /// </summary>
            private SSEventMessageDelegate m_SSEventMessageDelegate;
            private SSEventMessageDelegate m_SSObjectDataDelegate;
            // LogicEventID - LuaCallBack
            private Dictionary<string, string> m_LogicEventIDDic = new Dictionary<string, string>();
            // 打开记录Lua返回的Table供后面释放的LuaObj 容器
            private Dictionary<string, List<LuaBase>> m_toDisposeLuaObj = new Dictionary<string, List<LuaBase>>();

            /// <summary>
            /// A single dictionary reused across Object messages: keys are overwritten but never
            /// removed, so a field sent once stays visible to the callback in later calls.
            /// </summary>
            private Dictionary<string, string> lt4Arg;

            /// <summary>
            /// The stored IDs are the raw arguments; any resolution done during registration, such
            /// as replacing an empty strategy with the workspace defaults, is not written back into
            /// these fields.
            /// </summary>
            public OutEventListener(string portfolioID, string strategyID, string versionID, string eventID, object fieldList, string condition, string guid, string cbFunctionName)
            {
                m_portfolioID = portfolioID;
                m_strategyID = strategyID;
                m_versionID = versionID;
                m_eventID = eventID;
                m_fieldList = fieldList;

                guid_Event = guid;
                callBackFunctionName = cbFunctionName;
                // Registration runs during construction, so m_requestID may already be set by the
                // time the constructor returns.
                RegistOutEvent(portfolioID, strategyID, versionID, eventID, fieldList, condition, guid);
            }

            public int RequestID
            {
                get { return m_requestID; }
            }

            public string PortfolioID
            {
                get { return m_portfolioID; }
            }

            public string StrategyID
            {
                get { return m_strategyID; }
            }

            public string VersionID
            {
                get { return m_versionID; }
            }

            public string EventID
            {
                get { return m_eventID; }
            }


            // 获取当前工作空间里挂载Lua脚本的虚拟机
            public Lua GetLuaVM()
            {
                // Throws if the workspace for the guid no longer exists, since the lookup result
                // is used without a null check.
                return BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.GetLuaVM();
            }

            /// <summary>
            /// Registers again using the IDs and field list saved by the constructor, changing only
            /// the filter condition.
            /// </summary>
            public void RefreshOutEvent(string condition)
            {
                RegistOutEvent(
                    m_portfolioID, m_strategyID, m_versionID,
                    m_eventID, m_fieldList, condition, guid_Event);
            }

            public void OnEventMessage(IEventMessage msg)
            {
            }

            /// <summary>
            /// Producer side: the container is queued first and a drain of the queue is posted to
            /// the form's UI thread afterwards.
            /// </summary>
            public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
            {
                if (m_SSEventMessageDelegate == null)
                {
                    m_SSEventMessageDelegate = new SSEventMessageDelegate(DealWithSSEventMessage);
                }

                lock (m_SSMessageQueue)
                {
                    m_SSMessageQueue.Enqueue(ssMsgContainer);
                }

                // If the workspace or its form is gone, the message stays queued and is handled
                // only when a later call manages to post a drain.
                if (BaseForm.GetDialogWorkSpace(guid_Event) == null || BaseForm.GetDialogWorkSpace(guid_Event).FormInstance == null)
                {
                    return;
                }

                // BeginInvoke needs a window handle; before the handle exists the message waits in
                // the queue for a later post. One post drains the whole queue, so later posts may
                // find it empty.
                if (BaseForm.GetDialogWorkSpace(guid_Event).FormInstance.IsHandleCreated)
                {
                    BaseForm.GetDialogWorkSpace(guid_Event).FormInstance.BeginInvoke(m_SSEventMessageDelegate);
                }
            }

            /// <summary>
            /// Same queue-then-post pattern as OnSSEventMessage, but for script objects handled by
            /// DealWithObjectData.
            /// </summary>
            public void OnReceiveObjectData(object obj)
            {
                if (m_SSObjectDataDelegate == null)
                {
                    m_SSObjectDataDelegate = DealWithObjectData;
                }

                lock (m_SSObjectQueue)
                {
                    m_SSObjectQueue.Enqueue(obj);
                }

                if (BaseForm.GetDialogWorkSpace(guid_Event) == null || BaseForm.GetDialogWorkSpace(guid_Event).FormInstance == null)
                    return;

                if (BaseForm.GetDialogWorkSpace(guid_Event).FormInstance.IsHandleCreated)
                {
                    BaseForm.GetDialogWorkSpace(guid_Event).FormInstance.BeginInvoke(m_SSObjectDataDelegate);
                }
            }


            /// <summary>
            /// Maps a logic event ID to the Lua function that SubDealWithSSEventMessage calls;
            /// registering the same ID again replaces the earlier function name.
            /// </summary>
            public void SetLogicEventIDAndLuaCallBack(string eventID, string luaCallBackFunction)
            {
                lock (m_lock4LogicEventIDDic)
                {
                    m_LogicEventIDDic[eventID] = luaCallBackFunction;
                }
            }
            /// <summary>
            /// Guards m_LogicEventIDDic, which this method writes and which the UI-thread handler
            /// reads.
            /// </summary>
            private object m_lock4LogicEventIDDic = new object();
            #region 处理事件
            private void DealWithSSEventMessage()
            {
                // Copying into a local queue releases the lock before any Lua code runs, so
                // producers are not blocked while callbacks execute.
                Queue<SSMessageContainer> queueTemp = new Queue<SSMessageContainer>();
                lock (m_SSMessageQueue)
                {
                    while (m_SSMessageQueue.Count > 0)
                    {
                        SSMessageContainer ssMsg = m_SSMessageQueue.Dequeue();
                        queueTemp.Enqueue(ssMsg);
                    }
                }

                while (queueTemp.Count > 0)
                {
                    
                    SSMessageContainer ssMsgContainer = queueTemp.Dequeue();

                    // In DTSServerRunSS mode a message for this request also needs an entry in
                    // CallBackClass.EventFieldInfoDic; for example, with m_requestID 7, a message
                    // with RequestID 7 is dropped unless the dictionary holds key 7.
                    if (BaseForm.GetDialogWorkSpace(guid_Event).FormInstance.GetSystemDataHandler().StrategyRunMode == StrategyRunMode.DTSServerRunSS)
                    {
                        // RequestID 0 passes in both modes, so such a message reaches every
                        // listener whose drain runs.
                        if ((m_requestID == ssMsgContainer.RequestID && CallBackClass.EventFieldInfoDic.ContainsKey(m_requestID)) || ssMsgContainer.RequestID == 0)
                        {
                            SubDealWithSSEventMessage(ssMsgContainer);
                        }
                    }
                    else
                    {
                        if (m_requestID == ssMsgContainer.RequestID || ssMsgContainer.RequestID == 0)
                        {
                            SubDealWithSSEventMessage(ssMsgContainer);
                        }
                    }
                }

            }



            /// <summary>
            /// Runs each queued script in the workspace Lua VM and passes its first return value to
            /// callBackFunctionName, keeping the returned objects for later disposal.
            /// </summary>
            private void DealWithObjectData()
            {
                List<object[]> listDisposable = new List<object[]>();
                // Unlike DealWithSSEventMessage, this lock is held while scripts and callbacks
                // run.
                lock (m_SSObjectQueue)
                {
                    while (m_SSObjectQueue.Count > 0)
                    {
                        object queuedScript = m_SSObjectQueue.Dequeue();

                        try
                        {
                            if (BaseForm.GetDialogWorkSpace(guid_Event) != null && BaseForm.GetDialogWorkSpace(guid_Event).LuaTools != null)
                            {
                                Lua luavm = BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.GetLuaVM();
                                object[] results = null;
                                // DoString runs under Lock4LuaTools; the callback below is called
                                // outside that lock.
                                lock (BaseForm.GetSystemDataHandler(guid_Event).Lock4LuaTools)
                                {
                                    results = luavm.DoString(queuedScript.ToString());
                                }
                                // This return leaves the whole method, so items still in the queue
                                // wait for the next posted call.
                                if (results == null || results.Length <= 0)
                                { log.ErrorFormat("无法反序列化LuaTable,{0}", queuedScript.ToString()); return; }
                                SMExceptionLog.LogAccordingByConfig(string.Format("LuaTools.Lua.GetFunction :{0}", callBackFunctionName));
                                BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.ExecuteFunction(callBackFunctionName, new object[] { results[0] });
                                SMExceptionLog.LogAccordingByConfig(string.Format("LuaFunction :{0} complete", callBackFunctionName));
                                // Results are kept until the loop ends, so the tables handed to
                                // the callback stay alive while it runs.
                                listDisposable.Add(results);
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                            SMExceptionLog.LogAccordingByConfig(string.Format("LuaTools.Lua.GetFunction :{0}", callBackFunctionName));
                            SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                        }
                    }
                }

                if (listDisposable.Count > 0)
                {
                    foreach (object[] obj in listDisposable)
                    {
                        // Each result array is passed to the LuaObjDisposer singleton together
                        // with the workspace's LuaTools after all callbacks have returned.
                        LuaObjDisposer.GetInstance().TempSaveDisposedLuaTable(BaseForm.GetDialogWorkSpace(guid_Event).LuaTools, obj);
                    }
                    listDisposable.Clear();
                }
            }


            // 往虚拟机里传输消息，返回调用脚本的对象函数得到的数据，方便后面做释放操作
            private void SubDealWithSSEventMessage(SSMessageContainer ssMsgContainer)
            {
                // The VM is fetched before the null check below, so a missing workspace throws
                // here instead of being skipped.
                Lua luavm = BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.GetLuaVM();
                // Object messages pass their field values to callBackFunctionName as a
                // name-to-string dictionary; all other types are treated as logic events carrying
                // a script in their Data field.
                if (ssMsgContainer.EventMsgType == EEventMsgType.Object)
                {
                    // Created on the first Object message and then reused; see the field comment
                    // for how keys carry over.
                    if (lt4Arg == null)
                    {
                        lt4Arg = new Dictionary<string, string>();
                    }
                    foreach (SSMessageContainer.FieldInfo item in ssMsgContainer.FieldInfoDic.Values)
                    {
                        // Each FieldValue is turned into a string, so the Lua side receives only
                        // strings whatever the original field type.
                        lt4Arg[item.FieldName] = item.FieldValue.ToString();
                    }
                    try
                    {
                        if (BaseForm.GetDialogWorkSpace(guid_Event) != null && BaseForm.GetDialogWorkSpace(guid_Event).LuaTools != null)
                        {
                            SMExceptionLog.LogAccordingByConfig(string.Format("LuaTools.Lua.GetFunction :{0}", callBackFunctionName));
                            BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.ExecuteFunction(callBackFunctionName, new object[] { lt4Arg });
                            SMExceptionLog.LogAccordingByConfig(string.Format("LuaFunction :{0} complete", callBackFunctionName));
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        SMExceptionLog.LogAccordingByConfig(string.Format("LuaTools.Lua.GetFunction :{0}", callBackFunctionName));
                        SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                    }
                }
                else
                {
                    //LogicEvent
                    if (!ssMsgContainer.FieldInfoDic.ContainsKey("Data"))
                    {
                        // Messages without a Data field are ignored without logging.
                        return;
                    }
                    // EventID is read without a ContainsKey check, so a message with Data but no
                    // EventID throws at this line.
                    string logicEventID = ssMsgContainer.FieldInfoDic["EventID"].FieldValue.ToString();
                    string eventFuncName = string.Empty;
                    // An event ID that was never set through SetLogicEventIDAndLuaCallBack is
                    // logged and dropped.
                    lock (m_lock4LogicEventIDDic)
                    {
                        if (!m_LogicEventIDDic.ContainsKey(logicEventID))
                        { 
                            log.ErrorFormat("没有找到 注册的 eventID:{0}", logicEventID);
                            return; 
                        }
                        eventFuncName = m_LogicEventIDDic[logicEventID];
                    }

                    string msg = ssMsgContainer.FieldInfoDic["Data"].FieldValue.ToString();
                    object[] results = null;
                    try
                    {
                        // The Data text is run as Lua under Lock4LuaTools; a script error is
                        // logged and the message is dropped.
                        lock (BaseForm.GetSystemDataHandler(guid_Event).Lock4LuaTools)
                        {
                            results = luavm.DoString(msg);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                        return;
                    }
                    // A null result counts as a failure, while an empty array still invokes the
                    // callback, but with no arguments.
                    if (results == null)
                    { log.ErrorFormat("无法反序列化LuaTable,{0}", msg); return; }
                    // Only the first returned value is passed; for example, a script returning two
                    // tables calls the function with just the first table.
                    if (results.Length > 0)
                    {
                        BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.ExecuteFunction(eventFuncName, new object[] { results[0] });
                    }
                    else
                    {
                        BaseForm.GetDialogWorkSpace(guid_Event).LuaTools.ExecuteFunction(eventFuncName, null);
                    }
                }
            }
             

            #endregion

            #endregion

            // 向业务引擎系统注册事件订阅
            public void RegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, object fieldList, string condition, string guid)
            {
                // A guid with no workspace means nothing is registered and m_requestID keeps its
                // previous value.
                if (BaseForm.GetDialogWorkSpace(guid) == null)
                {
                    return;
                }
                // The run mode is read from the main form here, while DealWithSSEventMessage reads
                // it from the workspace form's system data handler.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                {
                    // An empty strategy ID in server mode means the workspace's own strategy,
                    // except for L2C strategies, where the user must name one.
                    if (strategyID == "")
                    {
                        if (BaseForm.GetSystemDataHandler(guid).IsL2CStrategy())
                        {
                            LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("必须输入StrategyID！");
                            return;
                        }
                        // The workspace defaults replace all three IDs, including any portfolio or
                        // version the caller passed.
                        portfolioID = BaseForm.GetSystemDataHandler(guid).PortfolioID;
                        strategyID = BaseForm.GetSystemDataHandler(guid).StrategyID;
                        versionID = BaseForm.GetSystemDataHandler(guid).VersionID;
                    }

                    SubRegistOutEvent(portfolioID, strategyID, versionID, eventID, fieldList, condition, guid);
                }
                else
                {
                    if (strategyID == "")  // 本地工作空间使用
                    {
                        // The old registration is removed before registering again, so
                        // RefreshOutEvent does not leave duplicate subscriptions; on the first
                        // call m_requestID is still int.MinValue.
                        BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(eventID, m_requestID, this);
                        // The dispatcher writes the new request ID into m_requestID, and
                        // RequestLuaData then asks for data under that ID.
                        BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, condition, guid, ref m_requestID, this);
                        BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(eventID, m_requestID);
                    }
                    else
                    {
                        // Strategy IDs starting with "$" are workspace placeholders that only
                        // server mode resolves; locally the call is logged and nothing is
                        // registered. This line is reached only with a non-empty ID, because the
                        // empty case is handled above.
                        if (strategyID.Substring(0, 1) == "$")  // 本地工作空间使用
                        {
                            //提示用户脚本运行在本地不支持 $参数
                            log.InfoFormat("本地执行时，RegistOutEvent的参数 $PortfolioID,$StrategyID,$VersionID无意义！");
                            return;
                        }

                        // A literal strategy ID in local mode subscribes through the same
                        // server-side path as server mode.
                        SubRegistOutEvent(portfolioID, strategyID, versionID, eventID, fieldList, condition, guid);
                    }
                }
            }

            private void SubRegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, object fieldList, string condition, string guid)
            {
                log.InfoFormat("SubRegistOutEvent pid: {0}, sid: {1}, vid: {2}, eventid:{3}", portfolioID, strategyID, versionID, eventID);
                // 获取 PortfolioID StrategyID VersionID
                portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID);
                // The system data handler maps each ID, so a placeholder argument can become a
                // concrete value before the lookups below.
                strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID);
                versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID);
                log.InfoFormat("SubRegistOutEvent2 pid: {0}, sid: {1}, vid: {2}", portfolioID, strategyID, versionID);


                // 通过数据库查询策略属性
                if (portfolioID == "" || versionID == "")
                {
                    // When the portfolio or version is still empty, both are filled from a
                    // database lookup; the strategy ID is left as resolved above.
                    string userId = BaseForm.GetSystemDataHandler(guid).UserID;
                    CallBackClass.PSV psv = DTSTools.GetPSVInfoFromDB(userId, portfolioID, strategyID, versionID);
                    log.InfoFormat("SubRegistOutEvent3  pid: {0}, sid: {1}, vid: {2}", psv.portfolioID, psv.strategyID, psv.versionID);

                    // If the lookup also yields an empty portfolio or version, the method returns
                    // without subscribing.
                    if (psv.portfolioID == "" || psv.versionID == "")
                    {
                        return;
                    }
                    // 后取到的值取代空值串
                    portfolioID = psv.portfolioID;
                    versionID = psv.versionID;
                }

                //根据事件ID和策略版本ID查找监控字段
                List<string> fieldList4Strategy = null;
                // This event ID always subscribes to exactly EventID and Data, the two fields that
                // the logic-event branch of SubDealWithSSEventMessage reads.
                if (eventID == "_LuaOutputEventScript")
                {
                    // 对特殊事件ID进行硬编码,特殊处理(目前只需要这两个字段)
                    fieldList4Strategy = new List<string> { "EventID", "Data" };
                }
                else if (fieldList == null || fieldList.ToString() == "")
                {
                    // With no explicit list, the monitored fields for this strategy version and
                    // event come from the database.
                    fieldList4Strategy = DTSTools.GetEventFieldFromDB(strategyID, versionID, eventID);
                }
                else
                {
                    fieldList4Strategy = new List<string>();
                    // A non-empty fieldList that is not a LuaTable leaves the field list empty.
                    if (fieldList != null && fieldList is LuaTable)
                    {
                        LuaTable lt = fieldList as LuaTable;
                        foreach (object field in lt.Values)
                        {
                            // A nil table value becomes an empty field name instead of being
                            // skipped, so the list keeps one entry per table value.
                            string fieldName = field != null ? field.ToString() : string.Empty;
                            fieldList4Strategy.Add(fieldName);
                        }
                    }
                }
                // 保存事件订阅信息
                log.DebugFormat("In SubRegistOutEvent, p:{0},s:{1},v:{2},eventID:{3}", portfolioID, strategyID, versionID, eventID);
                // Starts the portfolio, strategy and version through DTSTools before subscribing;
                // note it uses guid_Event, not the guid argument.
                DTSTools.StartPSVIfStoppedOrNoStatus(portfolioID, strategyID, versionID, guid_Event);

                // Registration writes the new request ID into m_requestID by reference, which
                // DealWithSSEventMessage then uses to filter incoming messages.
                BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, condition, guid, ref m_requestID, fieldList4Strategy, this, false, null);
                // After registering, the dispatcher is asked through QuerySS about the same four
                // IDs.
                OutEventDispatcher.RegistSSInfo registInfo = new OutEventDispatcher.RegistSSInfo();
                registInfo.portfolioID = portfolioID;
                registInfo.strategyID = strategyID;
                registInfo.versionID = versionID;
                registInfo.eventID = eventID;
                BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registInfo, guid);
            }
            #region IDisplayGUIData 成员
            /// <summary>
            /// Lets a display source push data in; the message goes through the same queue and
            /// UI-thread drain as OnSSEventMessage.
            /// </summary>
            public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
            {
                OnSSEventMessage(ssMsgContainer);
            }
            #endregion
        }

        public partial class SSStatusListener : ISSStatusListener
        {
            /// <summary>
            /// Not assigned by any code shown here.
            /// </summary>
            private SSStatusDelegate m_SSStatusDelegate;
            private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            #region 事件派发接口
            // Get Guid
            private string guid_Status = string.Empty;
            // 回调函数名
            private string callBackFunctionName = string.Empty;
            // 策略所有者ID
            private string m_portfolioID = string.Empty;
            // 策略ID
            private string m_strategyID = string.Empty;

            /// <summary>
            /// Holds StatusInfo items for this listener.
            /// </summary>
            private volatile Queue<StatusInfo> m_StatusInfoQueue = new Queue<StatusInfo>();

            /// <summary>
            /// Only stores its arguments; the listener receives nothing until AddListener places it
            /// under a key.
            /// </summary>
            public SSStatusListener(string portfolioID, string strategyID, string cbFunctionName, string guid)
            {
                    guid_Status = guid;   
                    m_portfolioID = portfolioID;
                    m_strategyID = strategyID;
                    callBackFunctionName = cbFunctionName;

            }

            // 从CallBackClass.SsStatusListenerDic取出Key对应的表，并把本SSStatusListener挂到该表中
            public void AddListener(string key)
            {
                // The shared dictionary is also the lock object, so every add and remove on it
                // goes through this monitor.
                lock (CallBackClass.SsStatusListenerDic)
                {
                    if (!CallBackClass.SsStatusListenerDic.ContainsKey(key))
                    {
                        CallBackClass.SsStatusListenerDic[key] = new List<ISSStatusListener>();
                    }

                    // Containment is checked first, so calling AddListener twice with one key
                    // leaves a single entry.
                    if (!CallBackClass.SsStatusListenerDic[key].Contains(this))
                    {
                        CallBackClass.SsStatusListenerDic[key].Add(this);
                    }
                }
            }

            /// <summary>
            /// Removing from a key that was never added does nothing.
            /// </summary>
            public void RemoveListener(string key)
            {
                lock (CallBackClass.SsStatusListenerDic)
                {
                    if (CallBackClass.SsStatusListenerDic.ContainsKey(key))
                    {
                        CallBackClass.SsStatusListenerDic[key].Remove(this);
                        // A key whose list becomes empty is deleted, so the dictionary holds only
                        // keys with at least one listener.
                        if (CallBackClass.SsStatusListenerDic[key].Count == 0)
                        {
                            CallBackClass.SsStatusListenerDic.Remove(key);
                        }
                    }
                }
            }

            public string PortfolioID
            {
                get { return m_portfolioID; }
            }

            public string StrategyID
            {
                get { return m_strategyID; }
            }


            #endregion
        }
        #endregion
    }
}
