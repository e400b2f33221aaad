/*
 * Subscribes to an outside event for one portfolio, strategy, version and event, and passes each
 * incoming message to a named callback in a Lua VM. Each constructor stores the identifiers and
 * one of two VM kinds, then registers at once with the event dispatcher of the workspace found by
 * the guid. RefreshOutEvent registers again with a new condition. Incoming messages reach
 * OnSSEventMessage, which turns the message fields into a Lua value for that VM kind and calls the
 * callback, logging any failure instead of throwing.
 */
using System;
using System.Collections.Generic;
using StrategyMonitor.Server;
using System.Reflection;
using StrategyMonitor.SMGui.Utils;
using LuaInterface;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;


namespace LuaFrameWork.LocalLuaVM
{
    public class OutEventListener4PureLua : IEventListener
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Stays int.MinValue until the dispatcher writes a value through the ref argument in
        /// RegistOutEvent.
        /// </summary>
        private int m_requestID = int.MinValue;
        private string m_portfolioID = string.Empty;
        private string m_strategyID = string.Empty;
        private string m_versionID = string.Empty;
        private string m_eventID = string.Empty;
        /// <summary>
        /// Each constructor sets only one of these two VM fields, and DealWithSSEventMessage picks
        /// its path by which one is null.
        /// </summary>
        private PureLuaVM m_LuaVM = null;
        private PureCLILuaVM m_CLILuaVM = null;
        private string m_CallBackFunction = string.Empty;

        private string m_guid = string.Empty;
        private object m_objLock = new object();

        public int RequestID { get { return m_requestID; } }
        public string PortfolioID { get { return m_portfolioID; } }
        public string StrategyID { get { return m_strategyID; } }
        public string VersionID { get { return m_versionID; } }
        public string EventID { get { return m_eventID; } }

        public OutEventListener4PureLua(string portfolioID, string strategyID, string versionID, string eventID, string condition, string callBackFunction, PureLuaVM luaVM,string guid)
        {
            m_portfolioID = portfolioID;
            m_strategyID = strategyID;
            m_versionID = versionID;
            m_eventID = eventID;
            m_guid = guid;

            m_LuaVM = luaVM;
            m_CallBackFunction = callBackFunction;
            RegistOutEvent(portfolioID, strategyID, versionID, eventID, condition, m_guid);
        }

        public OutEventListener4PureLua(string portfolioID, string strategyID, string versionID, string eventID, string condition, string callBackFunction, PureCLILuaVM luaVM, string guid)
        {
            m_portfolioID = portfolioID;
            m_strategyID = strategyID;
            m_versionID = versionID;
            m_eventID = eventID;
            m_guid = guid;

            m_CLILuaVM = luaVM;
            m_CallBackFunction = callBackFunction;
            RegistOutEvent(portfolioID, strategyID, versionID, eventID, condition, m_guid);
        }

        ~OutEventListener4PureLua()
        {

        }

        //刷新条件单
        public void RefreshOutEvent(string condition)
        {
            // Reuses the identifiers given to the constructor, not the mapped ones, because
            // RegistOutEvent maps only its local parameters and never writes the fields.
            RegistOutEvent(m_portfolioID, m_strategyID, m_versionID, m_eventID, condition, m_guid);
        }

        public void OnEventMessage(IEventMessage msg)
        {
        }

        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // Exceptions from the PureLuaVM path are caught only here, since that path has no
                // catch of its own.
                DealWithSSEventMessage(ssMsgContainer);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void DealWithSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (m_CLILuaVM == null)
            {
                //PureLuaVM的监听：将Message转化为它的LuaTable后执行CallBackFunction
                lock (m_LuaVM.GetLockObj())
                {
                    // Starts from an empty table built for this VM, then copies fields in, so a
                    // message with no fields still gives the callback a table.
                    LuaTable lt = DTSTools.GetLuaTableFromMsgDic(m_LuaVM.LuaVM, new Dictionary<string, string>());
                    foreach (SSMessageContainer.FieldInfo fieldInfo in ssMsgContainer.FieldInfoDic.Values)
                    {
                        // DBNull fields are left out, so they show up in Lua as missing keys
                        // rather than as a value.
                        if (!(fieldInfo.FieldValue is DBNull))
                        {
                            lt[fieldInfo.FieldName] = fieldInfo.FieldValue;
                        }
                    }
                    m_LuaVM.ExecuteFunction(m_CallBackFunction, lt);
                }
                return;
            }
            //将传过来的Message转化为CLILuaValue类型
            LuaCLI.LuaValue luaValue = null;
            // The VM lock covers only the conversion of the message; the callback below runs
            // outside it.
            lock (m_CLILuaVM.m_Lock4ExecuteFunction)
            {
                luaValue = DTSTools.NewCLILuaValueFromSSMsg(ssMsgContainer);
            }
            try
            {
                //执行CallBackFunction
                m_CLILuaVM.ExecuteFunction(m_CallBackFunction, new object[] { luaValue });
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Logs the callback name with the failure, so an error can be traced to the Lua
                // function it came from.
                SMExceptionLog.LogAccordingByConfig("LuaTools.Lua.GetFunction :" + m_CallBackFunction);
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// 添加监听
        /// </summary>
        public void RegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string guid)
        {
            try
            {
                // With no workspace for this guid, nothing is registered and no error is raised.
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    // The given IDs are mapped through the workspace's data handler before they
                    // are used in the database lookup and in the registration.
                    portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID);
                    strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID);
                    versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID);
                    List<string> fieldResult = new List<string>();
                    //为SS预查询设置条件
                    fieldResult = DTSTools.GetEventFieldFromDB(strategyID, versionID, eventID);
                    // Passes the event fields read from the database for the pre-query, and hands
                    // over m_requestID by reference so the dispatcher can set it.
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, condition, guid, ref m_requestID, fieldResult, this, false, null);
                    OutEventDispatcher.RegistSSInfo registInfo = new OutEventDispatcher.RegistSSInfo();
                    registInfo.portfolioID = portfolioID;
                    registInfo.strategyID = strategyID;
                    registInfo.versionID = versionID;
                    registInfo.eventID = eventID;
                    // After the listener is registered, asks the dispatcher for an SS query on the
                    // same mapped identifiers.
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registInfo, guid);
                }
            }
            catch (Exception ex)
            {
                // Registration failures are logged only at debug level and never reach the
                // constructor's caller.
                log.Debug(ex);
            }
        }
    }
}
