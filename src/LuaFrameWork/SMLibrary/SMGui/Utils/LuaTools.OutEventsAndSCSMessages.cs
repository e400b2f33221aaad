/*
 * Lets Lua scripts find WinForms controls and sub-panels, register listeners for out-of-process
 * events, send G-series request messages to the server, send T-series control messages, and start,
 * stop or query strategy instances. G-series requests go through one dispatcher that serializes
 * them on a lock, sends a typed message and waits for its response. It then flattens the reply, or
 * a timeout notice, into a string dictionary. OnSCSMessageReceived copies that dictionary into a
 * Lua table and calls the script's OnSCSMessageReceived function. Out-event listeners are kept in
 * outEventListenerList, keyed by request ID, and other calls such as refresh and unrequest look
 * them up there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using log4net;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SMGui;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaInterface;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;

namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        /// <summary>
        /// 获取目标窗体控件
        /// </summary>
        /// <param name="parentPanel"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private Control getTargetControl(Control parentPanel, string name)
        {
            Control targetControl;

            // A null or empty name matches the starting container itself, so callers can pass an
            // empty name to get the panel they gave.
            if (name == null || name.Length == 0)
            {
                return parentPanel;
            }

            // A CustomPanel that has a popup is searched through its PopupForm instead of its own
            // children.
            if (parentPanel is CustomPanel && (parentPanel as CustomPanel).HasPopup)
            {
                parentPanel = (parentPanel as CustomPanel).PopupForm;
            }

            if (parentPanel != null)
            {
                // This is a depth-first search in Controls order, and the first control whose Name
                // equals name wins. A match at any depth in an earlier child beats a direct child
                // that comes later.
                foreach (Control controlTemp in parentPanel.Controls)
                {
                    if (controlTemp.Name == name)
                    {
                        targetControl = controlTemp;
                        return targetControl;
                    }
                    else if (controlTemp.Controls.Count > 0)
                    {
                        // A null result from a subtree only means that branch had no match, so the
                        // loop moves on to the next sibling.
                        targetControl = getTargetControl(controlTemp, name);

                        if (targetControl == null)
                        {
                            continue;
                        }
                        return targetControl;
                    }
                    else if (controlTemp is DTSTabPage)
                    {
                        // A tab page is only reached here when it has no child controls of its
                        // own. Its content is then looked for in the popup form of the matching
                        // tab.
                        DTSTabPage tabPage = controlTemp as DTSTabPage;

                        // The page's Parent must be a DTSTabControl, and PageIndex selects the
                        // DTSTab entry that owns the popup.
                        DTSTab dtsTab = (tabPage.Parent as DTSTabControl).Tabs[tabPage.PageIndex];

                        // A tab with no popup, or with a disposed popup, has nothing to search and
                        // is skipped.
                        if (dtsTab.popupForm == null || dtsTab.popupForm.IsDisposed)
                        {
                            continue;
                        }
                        else
                        {
                            // Popup controls are checked directly and their subtrees are searched
                            // recursively. A childless control that does not match is passed over.
                            foreach (Control control in dtsTab.popupForm.Controls)
                            {
                                if (control.Name == name)
                                {
                                    targetControl = control;
                                    return targetControl;
                                }
                                else if (control.Controls.Count > 0)
                                {
                                    targetControl = getTargetControl(control, name);

                                    if (targetControl == null)
                                    {
                                        continue;
                                    }
                                    return targetControl;
                                }
                            }
                        }

                    }
                }
                // No control anywhere under the container has the name.
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取子页面对象
        /// </summary>
        /// <param name="workSpaceID"></param>工作空间ID
        /// <param name="subID"></param>子页面ID
        /// <param name="flag"></param>0表示主工作空间，1表示子工作空间
        /// <returns></returns>
        private CustomPanel getSubPanel(string workSpaceID, string subID, int flag)
        {
            // Flag 0 scans every dialog workspace in the system data handler and returns the first
            // sub-panel registered under workSpaceID and subID.
            if (flag == 0)
            {
                foreach (DialogWorkSpace dialogWork in BaseForm.GetSystemDataHandler(guid).DicDialogWorkSpace.Values)
                {
                    if (dialogWork.AllFormSubInfoDic.ContainsKey(workSpaceID) == true)
                    {
                        FormSubInfo subForm = dialogWork.AllFormSubInfoDic[workSpaceID];

                        if (subForm.SubPanelDic.ContainsKey(subID))
                        {
                            return subForm.SubPanelDic[subID];
                        }
                    }
                }
            }
            else if (flag == 1)
            {
                // Flag 1 tries the current dialog workspace first.
                DialogWorkSpace currentWorkSpace = BaseForm.GetDialogWorkSpace(guid);

                // The other workspaces are only scanned when the current workspace lacks
                // workSpaceID altogether. If it has that ID but not subID, the result is null
                // without any further search.
                if (currentWorkSpace.AllFormSubInfoDic.ContainsKey(workSpaceID))
                {
                    FormSubInfo subForm = currentWorkSpace.AllFormSubInfoDic[workSpaceID];

                    if (subForm.SubPanelDic.ContainsKey(subID))
                    {
                        return subForm.SubPanelDic[subID];
                    }
                }
                else
                {
                    // Fallback scan over all workspaces, the same as the flag 0 path.
                    foreach (DialogWorkSpace dialogWork in BaseForm.GetSystemDataHandler(guid).DicDialogWorkSpace.Values)
                    {
                        if (dialogWork.AllFormSubInfoDic.ContainsKey(workSpaceID) == true)
                        {
                            FormSubInfo subForm = dialogWork.AllFormSubInfoDic[workSpaceID];

                            if (subForm.SubPanelDic.ContainsKey(subID))
                            {
                                return subForm.SubPanelDic[subID];
                            }
                        }
                    }
                }
            }

            // Reached when nothing matches or when flag is neither 0 nor 1.
            return null;
        }

        /// <summary>
        /// 获取函数名和参数
        /// </summary>
        /// <param name="scope"></param>
        /// <param name="function"></param>
        /// <param name="args"></param>
        public void GetFunctionAndArgs(string scope, ref string function, ref string[] args)
        {
            string argString = string.Empty;

            // Splits a call string into a name and comma-separated arguments. For example,
            // "Buy(a,b)" gives function "Buy" and args {"a","b"}. The scope must contain "(" and
            // end with ")".
            if (scope.Contains("(") && scope.EndsWith(")") == true)
            {
                // The argument text runs from just after the first "(" to just before the first
                // ")". For "F()" that text is empty, and the split gives one empty string, not an
                // empty array.
                argString = scope.Substring(scope.IndexOf("(") + 1, scope.IndexOf(")") - scope.IndexOf("(") - 1);
                function = scope.Substring(0, scope.IndexOf("("));
                args = argString.Split(',');
            }
            else
            {
                // Without parentheses the whole scope becomes the function name and args keeps
                // whatever the caller passed in.
                function = scope;
            }
        }

        #region 外事件监听

        /// <summary>
        /// lua注册外事件请求，记录注册请求并发出请求
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="fieldList"></param>
        /// <param name="condition"></param>
        /// <param name="cbFuncName"></param>
        /// <returns></returns>
        public int RegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, Object fieldList, string condition, string cbFuncName)
        {
            // Creates or reuses a listener and stores it under its RequestID. The returned ID is
            // what RefreshOutEventByRequestID and UnrequestEvent later use.
            log.InfoFormat("RegistOutEvent , p:{0},s:{1},v:{2},eventID:{3},cbFuncName:{4}", portfolioID, strategyID, versionID, eventID, cbFuncName);

            //创建外事件监听
            OutEventListener listener = CreateOutEventListener(portfolioID, strategyID, versionID, eventID, fieldList, condition, cbFuncName);

            // The dictionary is shared with other listener operations, so writes happen under its
            // lock. A reused shared listener is simply written back under the same key.
            lock (outEventListenerList)
            {
                outEventListenerList[listener.RequestID] = listener;
            }
            log.InfoFormat("RegistOutEvent , RequestID:{0}", listener.RequestID);

            return listener.RequestID;
        }

        /// <summary>
        /// 背景模型界面注册监听
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="fieldList"></param>
        /// <param name="condition"></param>
        /// <param name="cbFuncName"></param>
        /// <returns></returns>
        public int RegistOutEvent4BgVMSS(string portfolioID, string strategyID, string versionID, string eventID, Object fieldList, string condition, string cbFuncName)
        {
            log.InfoFormat("RegistOutEvent4BgVMSS , p:{0},s:{1},v:{2},eventID:{3},cbFuncName:{4}", portfolioID, strategyID, versionID, eventID, cbFuncName);
            // Background-model variant: the listener is shared per portfolio, strategy and
            // version, and a missing strategy ID is refused.
            OutEventListener listener = CreateOutEventListener4BgVMSS(portfolioID, strategyID, versionID, eventID, fieldList, condition, cbFuncName);

            // -1 tells the Lua caller that no listener was registered, for example after an empty
            // strategyID.
            if (listener == null)
            {
                return -1;
            }

            lock (outEventListenerList)
            {
                outEventListenerList[listener.RequestID] = listener;
            }
            log.InfoFormat("RegistOutEvent4BgVMSS , RequestID:{0}", listener.RequestID);

            return listener.RequestID;
        }

        /// <summary>
        /// 创建外事件监听通道
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="fieldList"></param>
        /// <param name="condition"></param>
        /// <param name="cbFuncName"></param>
        /// <returns></returns>
        private OutEventListener CreateOutEventListener(string portfolioID, string strategyID, string versionID, string eventID, Object fieldList, string condition, string cbFuncName)
        {
            OutEventListener listener = null as OutEventListener;

            try
            {
                // In DTSServerRunSS run mode, with an empty strategyID and a strategy that is not
                // L2C, all registrations share one listener with event ID "_LuaOutputEventScript".
                // The real eventID and callback are attached to it as logical entries.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS
                    && strategyID == "" && !BaseForm.GetSystemDataHandler(guid).IsL2CStrategy())
                {
                    // An empty registry means no shared listener can exist yet, so one is created
                    // and the first logical event is attached.
                    if (outEventListenerList.Count == 0)
                    {
                        listener = new OutEventListener(portfolioID, strategyID, versionID, "_LuaOutputEventScript", fieldList, condition, guid, cbFuncName);
                        listener.SetLogicEventIDAndLuaCallBack(eventID, cbFuncName);
                    }
                    else
                    {
                        // The first listener already carrying the shared event ID receives the new
                        // logical event and callback, and no new listener is created.
                        foreach (OutEventListener outEventListenerTemp in outEventListenerList.Values)
                        {
                            if (outEventListenerTemp.EventID == "_LuaOutputEventScript")
                            {
                                outEventListenerTemp.SetLogicEventIDAndLuaCallBack(eventID, cbFuncName);
                                return outEventListenerTemp;
                            }
                        }

                        // The registry holds only non-shared listeners, so the shared one is
                        // created now.
                        listener = new OutEventListener(portfolioID, strategyID, versionID, "_LuaOutputEventScript", fieldList, condition, guid, cbFuncName);
                        listener.SetLogicEventIDAndLuaCallBack(eventID, cbFuncName);
                    }
                }
                else
                {
                    // Any other mode or strategy gets its own listener for the real eventID.
                    listener = new OutEventListener(portfolioID, strategyID, versionID, eventID, fieldList, condition, guid, cbFuncName);
                }
            }
            catch(Exception ex)
            {
                // A failure while building the listener is logged and null is returned.
                log.Error("CreateOutEventListener error", ex);
            }

            return listener;
        }

        /// <summary>
        /// 创建背景模型界面外监听通道
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="fieldList"></param>
        /// <param name="condition"></param>
        /// <param name="cbFuncName"></param>
        /// <returns></returns>
        private OutEventListener CreateOutEventListener4BgVMSS(string portfolioID, string strategyID, string versionID,string eventID, Object fieldList, string condition, string cbFuncName)
        {
            OutEventListener listener = null as OutEventListener;

            // A shared background listener is keyed by the full portfolio, strategy and version
            // triple, so a strategy ID is required.
            if (strategyID != "")
            {
                try
                {
                    // A listener that matches all three IDs and uses the shared event ID is
                    // reused, and the new logical event and callback are added to it.
                    foreach (OutEventListener outEventListenerTemp in outEventListenerList.Values)
                    {
                        if (outEventListenerTemp.PortfolioID == portfolioID
                            && outEventListenerTemp.StrategyID == strategyID
                            && outEventListenerTemp.VersionID == versionID
                            && outEventListenerTemp.EventID == "_LuaOutputEventScript")
                        {
                            outEventListenerTemp.SetLogicEventIDAndLuaCallBack(eventID, cbFuncName);
                            return outEventListenerTemp;
                        }
                    }

                    // The first registration for this triple creates the shared listener.
                    listener = new OutEventListener(portfolioID, strategyID, versionID, "_LuaOutputEventScript", fieldList, condition, guid, cbFuncName);
                    listener.SetLogicEventIDAndLuaCallBack(eventID, cbFuncName);
                }
                catch(Exception ex)
                {
                    log.Error("CreateOutEventListener4BgVMSS error", ex);
                }

                return listener;
            }
            else
            {
                // An empty strategy ID shows a prompt to the user and returns null, which
                // RegistOutEvent4BgVMSS turns into -1.
                BaseMessageBox.Show("请输入策略ID！", "提示");
                return null;
            }
        }

        /// <summary>
        /// 根据外事件ID刷新外事件监听信息
        /// </summary>
        /// <param name="requestID"></param>
        /// <param name="condition"></param>
        public void RefreshOutEventByRequestID(int requestID, string condition)
        {
            // An unknown requestID is ignored. Otherwise the stored listener re-applies its
            // subscription with the new condition.
            if (outEventListenerList.ContainsKey(requestID))
            {
                OutEventListener listener = outEventListenerList[requestID] as OutEventListener;
                listener.RefreshOutEvent(condition);
            }
        }

        /// <summary>
        /// 取消外事件请求
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="requestID"></param>
        public void UnrequestEvent(string portfolioID, string strategyID, string versionID, string eventID, int requestID)
        {
            // Removal is delegated to DTSTools, which gets the listener registry and this
            // instance's guid.
            DTSTools.UnrequestEvent(portfolioID, strategyID, versionID, eventID, requestID, outEventListenerList, guid);
        }

        #endregion

        #region 发送SCS消息

        /// <summary>
        /// lua发送SCS消息
        /// </summary>
        /// <param name="parameters"></param>
        public void SendSCSMessage(object parameters)
        {
           
            // Runs on the calling thread; no new thread is started here.
            SubThreadSendSCSMessage(parameters);
            
        }


        private void SubThreadSendSCSMessage(object parameters)
        {
            // m_lockObj serializes G-series requests, so only one send-and-dispatch sequence runs
            // at a time through this path.
            lock (m_lockObj)
            {
                try
                {
                    // A parameters value that is not a LuaTable leaves lTable null, and the
                    // resulting exception is caught and logged below.
                    LuaTable lTable = parameters as LuaTable;
                    log.InfoFormat("SendSCSMessage MessageType:{0}", lTable["MessageType"] == null ? "" : lTable["MessageType"].ToString());
                    // Matching is case-insensitive because MessageType is upper-cased. For
                    // example, "g41" goes to SendG41Message. A missing MessageType becomes "" and
                    // falls through to the default case.
                    switch (lTable["MessageType"] == null ? "" : lTable["MessageType"].ToString().ToUpper())
                    {
                        case "G41":
                            {
                                SendG41Message(lTable);
                                break;
                            }
                        case "G43":
                            {
                                SendG43Message(lTable);
                                break;
                            }
                        case "G37":
                            {
                                SendG37Message(lTable);
                                break;
                            }
                        case "G19":
                            {
                                SendG19Message(lTable);
                                break;
                            }
                        case "G21":
                            {
                                SendG21Message(lTable);
                                break;
                            }
                        case "G39":
                            {
                                SendG39Message(lTable);
                                break;
                            }
                        // Unsupported types are only logged, and the Lua OnSCSMessageReceived
                        // callback is not called for them.
                        default:
                            {
                                log.InfoFormat("LuaTools SendSCSMessageType:{0} has not processed !", lTable["MessageType"] == null ? "" : lTable["MessageType"].ToString().ToUpper());
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during sending or dispatch is logged and not passed back to
                    // Lua.
                    log.Error(ex);
                }
            }
        }
        /// <summary>
        /// 发送G41消息
        /// </summary>
        /// <param name="parameters"></param>
        private void SendG41Message(LuaTable parameters)
        {
            // Each G sender follows the same pattern. It fills the request from the Lua table,
            // with a missing key becoming "", then sends and waits for the response. On a null
            // response it reports Success "1" with the paired reply type; otherwise it reports
            // Success "0" with the reply fields. Lua gets OnSCSMessageReceived once on either
            // path.
            Dictionary<string, string> msgFildList = new Dictionary<string, string>();
            // Key for the shared SSParameters table. For example, P1, S1 and V1 give "P1#S1#V1",
            // and all three missing give "##".
            string psv = (parameters["PortfolioID"] == null ? "" : parameters["PortfolioID"].ToString())
                        + "#" + (parameters["StrategyID"] == null ? "" : parameters["StrategyID"].ToString())
                        + "#" + (parameters["VersionID"] == null ? "" : parameters["VersionID"].ToString());

            // A null placeholder is added under the key before the request is sent, and an
            // existing entry is kept. The reply fields are later read from this entry.
            lock (CallBackClass.SSParameters)
            {
                if (!CallBackClass.SSParameters.ContainsKey(psv))
                {
                    CallBackClass.SSParameters.Add(psv, null);
                }
            }

            G41 g41Msg = new G41();
            g41Msg.MessageType = "G41";
            g41Msg.PortfolioID = parameters["PortfolioID"] == null ? "" : parameters["PortfolioID"].ToString();
            g41Msg.CodeID = parameters["StrategyID"] == null ? "" : parameters["StrategyID"].ToString();
            g41Msg.VersionID = parameters["VersionID"] == null ? "" : parameters["VersionID"].ToString();
            g41Msg.UserID = parameters["UserID"] == null ? "" : parameters["UserID"].ToString();
            
            // A null GetResponse result is handled as the server having timed out.
            g41Msg.SendMsg();
            g41Msg = (g41Msg.GetResponse() as G41);

            if (g41Msg == null)
            {
                msgFildList.Add("MessageType", "G42");
                msgFildList.Add("Success", "1");
                msgFildList.Add("Details", "服务器操作超时！");

                //处理完成后触发事件
                OnSCSMessageReceived(msgFildList);

                return;
            }
            
            // Unlike the other senders, the G41 reply fields come from
            // CallBackClass.SSParameters[psv], not from the response object returned above.
            msgFildList.Add("Success", "0");
            msgFildList.Add("MessageType", CallBackClass.SSParameters[psv].MessageType);
            msgFildList.Add("PortfolioID", CallBackClass.SSParameters[psv].PortfolioID);
            msgFildList.Add("StrategyID", CallBackClass.SSParameters[psv].CodeID);
            msgFildList.Add("VersionID", CallBackClass.SSParameters[psv].VersionID);
            msgFildList.Add("ResponseType", CallBackClass.SSParameters[psv].ResponseType);
            msgFildList.Add("RejectReason", CallBackClass.SSParameters[psv].RejectReason);
            msgFildList.Add("Details", CallBackClass.SSParameters[psv].Details);

            //处理完成后触发事件
            OnSCSMessageReceived(msgFildList);
        }

        /// <summary>
        /// 发送G43消息
        /// </summary>
        /// <param name="parameters"></param>
        private void SendG43Message(LuaTable parameters)
        {
            Dictionary<string, string> msgFildList = new Dictionary<string, string>();

            // Same pattern as G41, with Details also sent, and the reply fields read directly from
            // the response message.
            G43 g43Msg = new G43();
            g43Msg.MessageType = "G43";
            g43Msg.PortfolioID = parameters["PortfolioID"] == null ? "" : parameters["PortfolioID"].ToString();
            g43Msg.CodeID = parameters["StrategyID"] == null ? "" : parameters["StrategyID"].ToString();
            g43Msg.VersionID = parameters["VersionID"] == null ? "" : parameters["VersionID"].ToString();
            g43Msg.Details = parameters["Details"] == null ? "" : parameters["Details"].ToString();
            g43Msg.UserID = parameters["UserID"] == null ? "" : parameters["UserID"].ToString();

            g43Msg.SendMsg();
            g43Msg = (g43Msg.GetResponse() as G43);

            // G44 is the reply type reported to Lua when no G43 response arrives.
            if (g43Msg == null)
            {
                msgFildList.Add("MessageType", "G44");
                msgFildList.Add("Success", "1");
                msgFildList.Add("Details", "服务器操作超时！无法获取启动参数信息");

                //处理完成后触发事件
                OnSCSMessageReceived(msgFildList);

                return;
            }

            msgFildList.Add("Success", "0");
            msgFildList.Add("MessageType", g43Msg.MessageType);
            msgFildList.Add("ResponseType", g43Msg.ResponseType);
            msgFildList.Add("RejectReason", g43Msg.RejectReason);
            msgFildList.Add("Details", g43Msg.Details);
            msgFildList.Add("PortfolioID", g43Msg.PortfolioID);
            msgFildList.Add("StrategyID", g43Msg.CodeID);
            msgFildList.Add("VersionID", g43Msg.VersionID);

            //处理完成后触发事件
            OnSCSMessageReceived(msgFildList);
        }

        /// <summary>
        /// 发送G37消息
        /// </summary>
        /// <param name="parameters"></param>
        private void SendG37Message(LuaTable parameters)
        {
            Dictionary<string, string> msgFildList = new Dictionary<string, string>();

            // The G37 timeout is also written to the log, and a successful reply additionally
            // carries CurSVNVersion.
            G37 g370M = new G37();
            g370M.MessageType = "G37";
            g370M.PortfolioID = parameters["PortfolioID"] == null ? "" : parameters["PortfolioID"].ToString();
            g370M.CodeID = parameters["StrategyID"] == null ? "" : parameters["StrategyID"].ToString();
            g370M.VersionID = parameters["VersionID"] == null ? "" : parameters["VersionID"].ToString();
            g370M.UserID = parameters["UserID"] == null ? "" : parameters["UserID"].ToString();

            g370M.SendMsg();
            g370M = (g370M.GetResponse() as G37);
            if (g370M == null)
            {

                log.Info("服务器操作超时！");

                msgFildList.Add("MessageType", "G38");
                msgFildList.Add("Success", "1");
                msgFildList.Add("Details", "服务器操作超时！");

                //处理完成后触发事件
                OnSCSMessageReceived(msgFildList);

                return;
            }

            msgFildList.Add("Success", "0");
            msgFildList.Add("MessageType", g370M.MessageType);
            msgFildList.Add("ResponseType", g370M.ResponseType);
            msgFildList.Add("RejectReason", g370M.RejectReason);
            msgFildList.Add("Details", g370M.Details);
            msgFildList.Add("PortfolioID", g370M.PortfolioID);
            msgFildList.Add("StrategyID", g370M.CodeID);
            // VersionID is trimmed before it is handed to Lua.
            msgFildList.Add("VersionID", g370M.VersionID.Trim());
            msgFildList.Add("CurSVNVersion", g370M.CurSVNVersion);

            //处理完成后触发事件
            OnSCSMessageReceived(msgFildList);
        }

        /// <summary>
        /// 发送G19 消息
        /// </summary>
        /// <param name="parameters"></param>
        private void SendG19Message(LuaTable parameters)
        {
            Dictionary<string, string> msgFildList = new Dictionary<string, string>();

            // G19 sends the Lua CurSVNVersion value as PropertyVersionID next to the normal
            // triple.
            G19 g19Msg = new G19();
            g19Msg.MessageType = "G19";
            g19Msg.PortfolioID = parameters["PortfolioID"] == null ? "" : parameters["PortfolioID"].ToString();
            g19Msg.CodeID = parameters["StrategyID"] == null ? "" : parameters["StrategyID"].ToString();
            g19Msg.VersionID = parameters["VersionID"] == null ? "" : parameters["VersionID"].ToString();
            g19Msg.UserID = parameters["UserID"] == null ? "" : parameters["UserID"].ToString();
            // A missing CurSVNVersion is sent as an empty PropertyVersionID.
            g19Msg.PropertyVersionID = parameters["CurSVNVersion"] == null ? "" : parameters["CurSVNVersion"].ToString();

            g19Msg.SendMsg();
            g19Msg = (g19Msg.GetResponse() as G19);
            if (g19Msg == null)
            {
                log.InfoFormat("服务器操作超时！");

                msgFildList.Add("MessageType", "G20");
                msgFildList.Add("Success", "1");
                msgFildList.Add("Details", "服务器操作超时！");

                //处理完成后触发事件
                OnSCSMessageReceived(msgFildList);

                return;
            }

            msgFildList.Add("Success", "0");
            // The reply type is fixed to "G20" and is not taken from the response object.
            msgFildList.Add("MessageType", "G20");
            msgFildList.Add("ResponseType", g19Msg.ResponseType);
            msgFildList.Add("RejectReason", g19Msg.RejectReason);
            msgFildList.Add("Details", g19Msg.Details);
            msgFildList.Add("UserID", g19Msg.UserID);
            msgFildList.Add("PortfolioID", g19Msg.PortfolioID);
            msgFildList.Add("StrategyID", g19Msg.CodeID);
            // The mapping back is crossed: CurSVNVersion gets the message's VersionID, and
            // VersionID gets its PropertyVersionID. Lua scripts read the keys with this meaning.
            msgFildList.Add("CurSVNVersion", g19Msg.VersionID);
            msgFildList.Add("VersionID", g19Msg.PropertyVersionID);
            msgFildList.Add("ReserveString", g19Msg.ReserveString);

            //处理完成后触发事件
            OnSCSMessageReceived(msgFildList);
        }

        /// <summary>
        /// 发送G21消息
        /// </summary>
        /// <param name="parameters"></param>
        private void SendG21Message(LuaTable parameters)
        {
            Dictionary<string, string> msgFildList = new Dictionary<string, string>();

            // G21 also sends Description and Details. On timeout the log records the strategy and
            // version IDs from the Lua table.
            G21 g21Msg = new G21();
            g21Msg.MessageType = "G21";
            g21Msg.PortfolioID = parameters["PortfolioID"] == null ? "" : parameters["PortfolioID"].ToString();
            g21Msg.CodeID = parameters["StrategyID"] == null ? "" : parameters["StrategyID"].ToString();
            g21Msg.VersionID = parameters["VersionID"] == null ? "" : parameters["VersionID"].ToString();
            g21Msg.Description = parameters["Description"] == null ? "" : parameters["Description"].ToString();
            g21Msg.UserID = parameters["UserID"] == null ? "" : parameters["UserID"].ToString();
            g21Msg.Details = parameters["Details"] == null ? "" : parameters["Details"].ToString();

            g21Msg.SendMsg();
            g21Msg = (g21Msg.GetResponse() as G21);
            if (g21Msg == null)
            {
                // The raw Lua values are logged, so missing keys show as empty format arguments.
                log.InfoFormat("服务器操作超时！重新绑定策略XML失败！strategyID :{0} versionID:{1}", parameters["StrategyID"], parameters["VersionID"]);

                msgFildList.Add("MessageType", "G22");
                msgFildList.Add("Success", "1");
                msgFildList.Add("Details", "服务器操作超时！");

                //处理完成后触发事件
                OnSCSMessageReceived(msgFildList);

                return;
            }

            msgFildList.Add("Success", "0");
            msgFildList.Add("MessageType", g21Msg.MessageType);
            msgFildList.Add("ResponseType", g21Msg.ResponseType);
            msgFildList.Add("RejectReason", g21Msg.RejectReason);
            msgFildList.Add("Details", g21Msg.Details);
            msgFildList.Add("PortfolioID", g21Msg.PortfolioID);
            msgFildList.Add("StrategyID", g21Msg.CodeID);
            msgFildList.Add("VersionID", g21Msg.VersionID);

            //处理完成后触发事件
            OnSCSMessageReceived(msgFildList);
        }

        /// <summary>
        /// 发送G39 消息
        /// </summary>
        /// <param name="parameters"></param>
        private void SendG39Message(LuaTable parameters)
        {
            Dictionary<string, string> msgFildList = new Dictionary<string, string>();

            // G39 carries only the user ID and the triple. UserID is echoed back in a successful
            // reply.
            G39 g39Msg = new G39();
            g39Msg.MessageType = "G39";
            g39Msg.UserID = parameters["UserID"] == null ? "" : parameters["UserID"].ToString();
            g39Msg.PortfolioID = parameters["PortfolioID"] == null ? "" : parameters["PortfolioID"].ToString();
            g39Msg.CodeID = parameters["StrategyID"] == null ? "" : parameters["StrategyID"].ToString();
            g39Msg.VersionID = parameters["VersionID"] == null ? "" : parameters["VersionID"].ToString();

            g39Msg.SendMsg();
            g39Msg = (g39Msg.GetResponse() as G39);
            if (g39Msg == null)
            {
                log.InfoFormat("服务器操作超时！strategyID :{0} versionID:{1}", parameters["StrategyID"], parameters["VersionID"]);

                msgFildList.Add("MessageType", "G40");
                msgFildList.Add("Success", "1");
                msgFildList.Add("Details", "服务器操作超时！");

                //处理完成后触发事件
                OnSCSMessageReceived(msgFildList);

                return;
            }
            
            msgFildList.Add("Success", "0");
            msgFildList.Add("MessageType", g39Msg.MessageType);
            msgFildList.Add("ResponseType", g39Msg.ResponseType);
            msgFildList.Add("RejectReason", g39Msg.RejectReason);
            msgFildList.Add("Details", g39Msg.Details);
            msgFildList.Add("UserID", g39Msg.UserID);
            msgFildList.Add("PortfolioID", g39Msg.PortfolioID);
            msgFildList.Add("StrategyID", g39Msg.CodeID);
            msgFildList.Add("VersionID", g39Msg.VersionID);

            //处理完成后触发事件
            OnSCSMessageReceived(msgFildList);
        }

        /// <summary>
        /// 接收SCS消息
        /// </summary>
        /// <param name="msgFildList"></param>
        private void OnSCSMessageReceived(Dictionary<string, string> msgFildList)
        {
            // Converts the flattened reply into a Lua table and calls the script handler.
            LuaTable table = null as LuaTable;

            // The system-wide Lua tools lock covers creating and filling the global table, so no
            // script reads SCSMessageTable while it is only partly filled.
            lock (BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                //锁，防止lua脚本中获取不到数据
                lua.NewTable("SCSMessageTable");
                // NewTable replaces any earlier global SCSMessageTable, so each reply starts from
                // an empty table.
                table = lua.GetTable("SCSMessageTable");
                // Every sender adds MessageType on both its timeout and success paths, so this
                // lookup finds the key.
                log.InfoFormat("OnSCSMessageReceived MessageType :{0}", msgFildList["MessageType"] == null ? "" : msgFildList["MessageType"].ToString());

                foreach (KeyValuePair<string, string> keyAndValue in msgFildList)
                {
                    table[keyAndValue.Key] = keyAndValue.Value;
                }
            }

            // The Lua function runs after the lock is released and gets the same table as its only
            // argument.
            ExecuteFunction("OnSCSMessageReceived", new Object[] { table });
        }
        #endregion


        /// <summary>
        /// 获取SS服务器过期时间
        /// </summary>
        /// <returns></returns>
        public int GetOverTimeSecond()
        {
            // Zero means the value has not been loaded yet. A configured value of 0 therefore
            // re-reads the file on every call.
            if (m_OverTimeSecond == 0)
            {
                GetOverTimeSecondFromConfig();
            }
            return m_OverTimeSecond;
        }

        /// <summary>
        /// 从配置文件中获取服务器SS的过期时间
        /// </summary>
        private void GetOverTimeSecondFromConfig()
        {
            try
            {
                // The file ClientConfig.xml in the application startup folder holds the value.
                string path = Application.StartupPath + "\\ClientConfig.xml";

                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.Load(path);

                // The text of SOHS/Options/second must parse as an int, or int.Parse throws.
                m_OverTimeSecond = int.Parse(xmlDoc.SelectSingleNode("SOHS/Options/second").InnerText);
            }
            catch (Exception ex)
            {
                //记录DTS客户端应用层日志
                SMExceptionLog.RecordDTSClientExceptionLog("CommonData", ex);
                // Load and parse failures are recorded in the client exception log and then
                // rethrown to the caller.
                throw;
            }
        }
        /// <summary>
        /// 向SS发送消息，控制内存轧差推送
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool SendTMessage(string portfolioID, string strategyID, string versionID, string eventID, LuaTable param)
        {
            // The shared tmsgListener is subscribed to T02, T04, T06 and T10 on the first call
            // only, and isFirstRegist keeps this from repeating.
            if (isFirstRegist)
            {
                CallBackClass.AddListener("T02", tmsgListener);
                CallBackClass.AddListener("T04", tmsgListener);
                CallBackClass.AddListener("T06", tmsgListener);
                CallBackClass.AddListener("T10", tmsgListener);
                isFirstRegist = false;
            }

            bool bRet = false;

            // Without a system data handler nothing is sent and false is returned.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                //换id
                portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID);
                strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID);
                versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID);
                //当前只发送内存轧差推送所定义的4种事件
                if (eventID == "T01" || 
                    eventID == "T03" || 
                    eventID == "T05" ||
                    eventID == "T09")
                {
                    // Only T01, T03, T05 and T09 build and send a ControlSSBean; any other eventID
                    // returns false without sending.
                    ControlSSInstance.ControlSSBean controlSS = new ControlSSInstance.ControlSSBean();
                    controlSS.InEventPortfolioID = portfolioID;
                    controlSS.InEventStrategyID = strategyID;
                    controlSS.InEventVersionID = versionID;
                    controlSS.InEventEventID = eventID;

                    // The session handle for the translated triple is looked up in the native
                    // client library.
                    IntPtr sessionID = MethodFormCppDll.findSSClient(portfolioID, strategyID, versionID);

                    Dictionary<string, string> psv = new Dictionary<string, string>();
                    psv["p"] = portfolioID;
                    psv["s"] = strategyID;
                    psv["v"] = versionID;
                    // The triple is stored in tmsgListener.SessionDic under that handle and
                    // replaces any earlier entry for the same handle.
                    tmsgListener.SessionDic[sessionID] = psv;

                    // Every entry of the Lua param table is copied into InEventCharDic as a string
                    // via ToString.
                    foreach (string key in param.Keys)
                    {
                        controlSS.InEventCharDic[key] = param[key].ToString();
                    }

                    //策略端需要处理T01，T03，T05，T09
                    ControlSSInstance.GetInstance().sendTMessage(controlSS);
                    bRet = true;
                }
            };

            return bRet;
        }

        /// <summary>
        /// 控制SS
        /// </summary>
        /// <param name="operationType"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        public void ControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            // Empty IDs fall back to the handler's current strategy, portfolio and version values.
            if (strategyID == string.Empty)
            {
                strategyID = BaseForm.GetSystemDataHandler(guid).StrategyID;
            }

            if (portfolioID == string.Empty)
            {
                portfolioID = BaseForm.GetSystemDataHandler(guid).PortfolioID;
            }

            if (versionID == string.Empty)
            {
                versionID = BaseForm.GetSystemDataHandler(guid).VersionID;
            }

            // If portfolio or version is still empty, the database lookup for this user fills
            // them. If either is still missing the call returns without doing anything.
            if (portfolioID == string.Empty || versionID == string.Empty)
            {
                string userId = BaseForm.GetSystemDataHandler(guid).UserID;
                //根据策略ID获得组合ID和版本ID
                CallBackClass.PSV full_psv = DTSTools.GetPSVInfoFromDB(userId, portfolioID, strategyID, versionID);
                if (full_psv.portfolioID == "" || full_psv.versionID == "")
                {
                    return;
                }
                else
                {
                    portfolioID = full_psv.portfolioID;
                    versionID = full_psv.versionID;
                }
            }

            // operationType "-1" means ForciblyQuery, "0" Query, "1" Start and "2" Stop. For
            // example, "1" starts the strategy instance. Any other string keeps the Query default.
            SSEnum controlType = SSEnum.Query;

            switch (operationType)
            {
                case "-1":
                    controlType = SSEnum.ForciblyQuery;
                    break;
                case "0":
                    controlType = SSEnum.Query;
                    break;
                case "1":
                    controlType = SSEnum.Start;
                    break;
                case "2":
                    controlType = SSEnum.Stop;
                    break;
            }

            // The resolved triple and operation are passed to CallBackClass, which performs the
            // control request.
            CallBackClass.ControlSS(controlType, portfolioID, strategyID, versionID);
        }

        #region 外界状态相关

        /// <summary>
        /// 针对所有SS状态，首先清除所有客户端的请求。
        /// 然后重新查询所有SS端的状态信息。
        /// </summary>
        public void RerequestOutEvent()
        {
            // The shared status table is locked for the whole pass, so status entries do not
            // change while requests are reset and re-issued.
            lock (CallBackClass.SsStatusDic)
            {
                if (BaseForm.GetSystemDataHandler(guid) != null && BaseForm.GetSystemDataHandler(guid).AllPsvList != null)
                {
                    List<CallBackClass.PSV> psvList = BaseForm.GetSystemDataHandler(guid).AllPsvList;
                    foreach (CallBackClass.PSV psv in psvList)
                    {
                        // Triples with no status entry are skipped.
                        if (CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            SSInfo ssInfoChecking = CallBackClass.SsStatusDic[psv];
                            int ssStatus = ssInfoChecking.SsStatus;
                            // Clearing IsSendRequest on every recorded event request marks each
                            // one as not yet sent.
                            if (ssInfoChecking.RequestEventInfoList != null && ssInfoChecking.RequestEventInfoList.Count > 0)
                            {
                                foreach (SSInfo.RequestEventInfo requestEventInfo in ssInfoChecking.RequestEventInfoList)
                                {
                                    requestEventInfo.IsSendRequest = false;
                                }
                            }
                            // An inactive or stopped instance gets a fresh Query so its current
                            // status is fetched again.
                            if (ssStatus == (int)MessageStatus.EStatus.NOACTIVE || ssStatus == (int)MessageStatus.EStatus.STOPPED)
                            {
                                CallBackClass.ControlSS(SSEnum.Query, psv.portfolioID, psv.strategyID, psv.versionID, guid);
                            }
                            else if (ssStatus == (int)MessageStatus.EStatus.ACTIVE)
                            {
                                // For an active instance, every dialog workspace's
                                // OutEventDispatcher is given the status and session handle, the
                                // same as a status callback. Any other status is left at just the
                                // reset flags.
                                IntPtr ssSession = ssInfoChecking.SsSession;
                                foreach (DialogWorkSpace workSpace in BaseForm.GetSystemDataHandler(guid).DicDialogWorkSpace.Values)
                                {
                                    workSpace.OutEventDispatcher.OnSSStatusCallBack(psv.portfolioID, psv.strategyID,
                                                                                        psv.versionID, ssStatus, ssSession);
                                }
                                log.Debug("Lua接口RerequestOutEvent P:" + psv.portfolioID + " S:" + psv.strategyID + " V:" + psv.versionID + " ssSession: " + ssSession);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }

}
