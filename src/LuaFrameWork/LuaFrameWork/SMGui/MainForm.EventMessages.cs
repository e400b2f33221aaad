/*
 * Handles messages from the strategy server for the main form and drives the requests whose
 * replies the form waits on. registerCommonParam and registerModalSS work the same way. Each makes
 * sure a session entry exists in CallBackClass.SsStatusDic for the portfolio/strategy/version,
 * polls until that entry has a session handle, registers the wanted field names in
 * CallBackClass.EventFieldInfoDic under a fixed request id, then sends the request and records it.
 * Replies arrive through OnSSEventMessage, directly or via SendDataToDisplay, which routes them by
 * request id to modal handling, login validation, auto-popup dialogs, common-parameter parsing,
 * event-dialog callbacks or ProcessSSInitOutEvent. waitCommonParam and m_CommonParaTimeOut couple
 * the common-parameter reply to the blocked registerCommonParam call, dealWith_ModalMsg gates the
 * modal report and loginLock is pulsed on a login reply. Every BeginInvoke here runs only after
 * IsHandleCreated and !IsDisposed checks.
 */
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using log4net;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using SMLibrary.SMGui.Common;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web.Services.Description;
using System.Windows.Forms;
namespace LuaFrameWork.SMGui
{
    partial class MainForm : XmlHandlerBaseForm, IEventListener, IDisplayGUIData
    {
        /// <summary>
        /// Blocks the calling thread until the CommonParam reply arrives or 60 seconds pass, then
        /// posts subInitForm with the arguments in ParObject. It sleeps and waits, so all UI work
        /// it triggers goes through BeginInvoke. Without a system data handler, a form handle or a
        /// CommonParam section it does nothing, so subInitForm is not posted either.
        /// </summary>
        private void registerCommonParam(object ParObject)
        {
            log.Info("registerCommonParam start");
            if (GetSystemDataHandler(Guid) != null)
            {
                // A workspace with no native form handle means there is nothing to initialise, so
                // the method leaves before sending any request.
                if (GetDialogWorkSpace(Guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                if (GetSystemDataHandler(Guid).XmlHandler.CommonParam != null)
                {
                    try
                    {
                        Common.CommonParam commonParam = GetSystemDataHandler(Guid).XmlHandler.CommonParam;
                        string eventID = commonParam.EventID;
                        string userID = GetSystemDataHandler(Guid).UserID;
                        string portfolioID = systemDataHandler.GetPortfolioID(commonParam.PortfolioID);
                        string strategyID = systemDataHandler.GetStrategyID(commonParam.StrategyID);
                        string versionID = systemDataHandler.GetVersionID(commonParam.VersionID);
                        // The PSV triple is the key shared with CallBackClass.SsStatusDic and the
                        // handler's SsRequestIdDic, so all three IDs must be the resolved values,
                        // not the raw CommonParam ones.
                        CallBackClass.PSV psvName = new CallBackClass.PSV
                        {
                            portfolioID = portfolioID,
                            strategyID = strategyID,
                            versionID = versionID
                        };
                        log.InfoFormat("commonParam p:{0}s:{1}v:{2}", portfolioID, strategyID, versionID);
                        IntPtr ssHandler = IntPtr.Zero;
                        // The check and insert run under the dictionary lock, so among callers
                        // that lock it only the first for a given PSV stores an empty SSInfo and
                        // sends the Query. Later callers find the entry and just wait for its
                        // session.
                        lock (CallBackClass.SsStatusDic)
                        {
                            if (!CallBackClass.SsStatusDic.ContainsKey(psvName))
                            {
                                SSInfo value = new SSInfo();
                                CallBackClass.SsStatusDic[psvName] = value;
                                CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, Guid);
                            }
                        }
                        // Polls every 200 ms until the SSInfo for this PSV carries a non-zero
                        // SsSession. The only other exit is GetSystemDataHandler(Guid) becoming
                        // null, which ends the method without sending anything.
                        while (ssHandler == IntPtr.Zero)
                        {
                            Thread.Sleep(200);
                            if (GetSystemDataHandler(Guid) != null)
                            {
                                SSInfo sSInfo = CallBackClass.SsStatusDic[psvName];
                                ssHandler = sSInfo.SsSession;
                            }
                            else
                            {
                                return;
                            }
                        }
                        log.Info("add event field info dictionary.");
                        // Field info is registered once per request id. On a repeat call the
                        // existing entry is kept, with its original receiver list and field names.
                        if (!CallBackClass.EventFieldInfoDic.ContainsKey(commonParamRequestID))
                        {
                            SSEventFieldInfo sSEventFieldInfo = new SSEventFieldInfo();
                            sSEventFieldInfo.EventID = eventID;
                            sSEventFieldInfo.SvnVersion = versionID;
                            sSEventFieldInfo.RequestID = commonParamRequestID;
                            sSEventFieldInfo.StrategyID = strategyID;
                            sSEventFieldInfo.ReceiverFormList.Add(this);
                            // The reply will carry the fields listed here, taken from the Field of
                            // each CommonParam FieldMap entry.
                            foreach (FieldMapField value2 in GetSystemDataHandler(Guid).XmlHandler.CommonParam.FieldMap.Values)
                            {
                                sSEventFieldInfo.FieldNameList.Add(value2.Field);
                            }
                            lock (CallBackClass.EventFieldInfoDic)
                            {
                                CallBackClass.EventFieldInfoDic.Add(commonParamRequestID, sSEventFieldInfo);
                            }
                        }
                        // Sends the request only after the field info is registered, so that a
                        // fast reply finds an entry for commonParamRequestID. Reset comes before
                        // the send so a signal left over from an earlier request cannot release
                        // the wait below at once, while the Set of a fast reply is kept. The
                        // matching Set is in OnSSEventMessage when a reply with
                        // commonParamRequestID arrives.
                        waitCommonParam.Reset();
                        ControlSSInstance.GetInstance().SendSynRequestMethod(eventID, strategyID, versionID, "", ssHandler, commonParamRequestID, null);
                        // Records the sent request on the session's RequestEventInfoList and in
                        // the handler's SsRequestIdDic. The bookkeeping is skipped if the PSV
                        // entry has been removed since the wait above.
                        lock (CallBackClass.SsStatusDic)
                        {
                            if (CallBackClass.SsStatusDic.ContainsKey(psvName))
                            {
                                SSInfo sSInfo2 = CallBackClass.SsStatusDic[psvName];
                                StrategyMonitor.SMGui.SSInfo.RequestEventInfo item = new StrategyMonitor.SMGui.SSInfo.RequestEventInfo
                                {
                                    EventID = eventID,
                                    Condition = "",
                                    RequestID = commonParamRequestID,
                                    IsSendRequest = true
                                };
                                sSInfo2.RequestEventInfoList.Add(item);
                                // The inner Dictionary<int,int> maps each request id to itself and
                                // serves as a set, so repeat registrations overwrite instead of
                                // adding duplicates. The inner map is created on first use for a
                                // PSV.
                                if (GetSystemDataHandler(Guid).SsRequestIdDic.ContainsKey(psvName))
                                {
                                    Dictionary<int, int> dictionary = GetSystemDataHandler(Guid).SsRequestIdDic[psvName];
                                    dictionary[commonParamRequestID] = commonParamRequestID;
                                }
                                else
                                {
                                    Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
                                    dictionary2[commonParamRequestID] = commonParamRequestID;
                                    GetSystemDataHandler(Guid).SsRequestIdDic[psvName] = dictionary2;
                                }
                            }
                        }
                        // Waits up to 60000 ms (one minute) for OnSSEventMessage to Set the event
                        // after parsing the reply.
                        bool gotSignal = waitCommonParam.WaitOne(60000);
                        if (!gotSignal)
                        {
                            // On timeout only a warning box is shown. The method still goes on to
                            // initialise the form, using whatever CommonParamDic holds.
                            CustomerControls.BaseControl.BaseMessageBox.Show("XML中的CommonParam没有拿到！！！策略运行会出现错误！！！");
                        }
                        // OnSSEventMessage sets m_CommonParaTimeOut to 3600 when the reply is
                        // parsed. This loop then sleeps 600 ms per step: 3600 → 3000 → … → 0 gives
                        // six sleeps, about 3.6 seconds. A value that is not a multiple of 600
                        // ends below zero and the loop stops.
                        while (m_CommonParaTimeOut > 0)
                        {
                            m_CommonParaTimeOut -= 600;
                            Thread.Sleep(600);
                        }
                        // ParObject must be a three-element array holding an XmlHandler, an
                        // untyped plugin map and a bool. Any other shape skips subInitForm
                        // silently.
                        if (base.IsHandleCreated && !base.IsDisposed && ParObject is object[] && ParObject != null)
                        {
                            object[] initArgs = (object[])ParObject;
                            if (initArgs.Length == 3 && initArgs[0] is XmlHandler && initArgs[2] is bool)
                            {
                                XmlHandler xmlHandler = initArgs[0] as XmlHandler;
                                object enPluginMap = initArgs[1];
                                bool isInit = (bool)initArgs[2];
                                BeginInvoke(new SubInitFormDel(subInitForm), xmlHandler, enPluginMap, isInit);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On any failure the main form is still released through showForm, and the
                        // exception text is only logged at debug level.
                        if (base.IsHandleCreated && !base.IsDisposed)
                        {
                            BeginInvoke(new ShoFormDelegate(showForm));
                        }
                        log.Debug(ex.Message);
                    }
                }
            }
        }
        
        /// <summary>
        /// Re-checks whether the main form can be shown on every tick. After 300 seconds from
        /// m_mainForm_start the timer stops, though this last tick still ran IsShowMainForm.
        /// modalInterval counts the ticks.
        /// </summary>
        private void tmrModal_Tick(object sender, EventArgs e)
        {
            IsShowMainForm();
            if ((DateTime.Now - m_mainForm_start).TotalSeconds > 300.0)
            {
                tmrModal.Stop();
            }
            modalInterval++;
        }
        
        /// <summary>
        /// Re-enables the main form if the modal left it disabled. When the modal reports
        /// ChangeFlag, the modal request's field info is dropped and the main form is re-evaluated.
        /// Otherwise only CloseFormFlag is raised for code that checks it.
        /// </summary>
        private void accountQueryModal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.Enabled)
            {
                this.Enabled = true;
            }
            if (accountQueryModal.ChangeFlag)
            {
                CallBackClass.RemoveEventFieldInfo(modalRequestID, this);
                IsShowMainForm();
            }
            else
            {
                CloseFormFlag = true;
            }
        }
        
        /// <summary>
        /// Same session, registration and send sequence as registerCommonParam, but for the modal
        /// report's ResultBrowser.OutEvent under modalRequestID. It does not wait: the reply is
        /// handled later by OnSSEventMessage and dealWithModal.
        /// </summary>
        private void registerModalSS(ReportConfig reportConfig)
        {
            if (GetSystemDataHandler(Guid) != null)
            {
                if (GetDialogWorkSpace(Guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                // A report without a ResultBrowser or OutEvent has nothing to request, so the else
                // branch below shows the main form directly.
                if (reportConfig.ResultBrowser != null && reportConfig.ResultBrowser.OutEvent != null)
                {
                    try
                    {
                        ReportControl resultBrowser = reportConfig.ResultBrowser;
                        string eventID = resultBrowser.OutEvent.EventID;
                        string userID = GetSystemDataHandler(Guid).UserID;
                        string portfolioID = systemDataHandler.GetPortfolioID(resultBrowser.OutEvent.PortfolioID);
                        string strategyID = systemDataHandler.GetStrategyID(resultBrowser.OutEvent.StrategyID);
                        string versionID = systemDataHandler.GetVersionID(resultBrowser.OutEvent.VersionID);
                        CallBackClass.PSV psvName = new CallBackClass.PSV
                        {
                            portfolioID = portfolioID,
                            strategyID = strategyID,
                            versionID = versionID
                        };
                        IntPtr ssHandler = IntPtr.Zero;
                        lock (CallBackClass.SsStatusDic)
                        {
                            if (!CallBackClass.SsStatusDic.ContainsKey(psvName))
                            {
                                SSInfo value = new SSInfo();
                                CallBackClass.SsStatusDic[psvName] = value;
                                CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, Guid);
                            }
                        }
                        // Same unbounded 200 ms poll for the session handle. It ends the method if
                        // the system data handler disappears.
                        while (ssHandler == IntPtr.Zero)
                        {
                            Thread.Sleep(200);
                            if (GetSystemDataHandler(Guid) != null)
                            {
                                SSInfo sSInfo = CallBackClass.SsStatusDic[psvName];
                                ssHandler = sSInfo.SsSession;
                            }
                            else
                            {
                                return;
                            }
                        }
                        // Collects the names from every field group map and every table field, so
                        // the reply carries all columns the modal report shows.
                        if (!CallBackClass.EventFieldInfoDic.ContainsKey(modalRequestID))
                        {
                            SSEventFieldInfo sSEventFieldInfo = new SSEventFieldInfo();
                            sSEventFieldInfo.EventID = eventID;
                            sSEventFieldInfo.SvnVersion = versionID;
                            sSEventFieldInfo.RequestID = modalRequestID;
                            sSEventFieldInfo.StrategyID = strategyID;
                            sSEventFieldInfo.ReceiverFormList.Add(this);
                            foreach (ReportFieldGroup item in reportConfig.FieldGroup)
                            {
                                foreach (ReportFieldGroup.ReportField item2 in item.FieldMap)
                                {
                                    sSEventFieldInfo.FieldNameList.Add(item2.Name);
                                }
                            }
                            foreach (ReportTableField item3 in reportConfig.ReportTableField)
                            {
                                sSEventFieldInfo.FieldNameList.Add(item3.Name);
                            }
                            // The field named before '=' in the modal filter is requested too,
                            // because dealWithModal compares it. For example, the filter
                            // "Account=A1" adds "Account".
                            string modalFilter = systemDataHandler.XmlHandler.GetModalReportConfig().Filter;
                            if (modalFilter.IndexOf("=") != -1)
                            {
                                string[] filterParts = modalFilter.Split(new string[1]
                                {
                                    "="
                                }, StringSplitOptions.None);
                                sSEventFieldInfo.FieldNameList.Add(filterParts[0]);
                            }
                            lock (CallBackClass.EventFieldInfoDic)
                            {
                                CallBackClass.EventFieldInfoDic.Add(modalRequestID, sSEventFieldInfo);
                            }
                        }
                        // Sent without waiting; dealWithModal decides on the reply whether the
                        // modal is shown.
                        ControlSSInstance.GetInstance().SendSynRequestMethod(eventID, strategyID, versionID, "", ssHandler, modalRequestID, null);
                        lock (CallBackClass.SsStatusDic)
                        {
                            if (CallBackClass.SsStatusDic.ContainsKey(psvName))
                            {
                                SSInfo sSInfo2 = CallBackClass.SsStatusDic[psvName];
                                StrategyMonitor.SMGui.SSInfo.RequestEventInfo item4 = new StrategyMonitor.SMGui.SSInfo.RequestEventInfo
                                {
                                    EventID = eventID,
                                    Condition = "",
                                    RequestID = modalRequestID,
                                    IsSendRequest = true
                                };
                                sSInfo2.RequestEventInfoList.Add(item4);
                                if (GetSystemDataHandler(Guid).SsRequestIdDic.ContainsKey(psvName))
                                {
                                    Dictionary<int, int> dictionary = GetSystemDataHandler(Guid).SsRequestIdDic[psvName];
                                    dictionary[modalRequestID] = modalRequestID;
                                }
                                else
                                {
                                    Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
                                    dictionary2[modalRequestID] = modalRequestID;
                                    GetSystemDataHandler(Guid).SsRequestIdDic[psvName] = dictionary2;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (base.IsHandleCreated && !base.IsDisposed)
                        {
                            BeginInvoke(new ShoFormDelegate(showForm));
                        }
                        log.Debug(ex.Message);
                    }
                }
                else if (base.IsHandleCreated && !base.IsDisposed)
                {
                    // Without a result browser the modal step is skipped and the main form is
                    // shown.
                    BeginInvoke(new ShoFormDelegate(showForm));
                }
            }
        }
        
        /// <summary>
        /// Releases the modal report: disposes it if present, drops the field info registered for
        /// modalRequestID so later replies no longer target this form, and lets IsShowMainForm
        /// decide on showing the main form.
        /// </summary>
        private void showForm()
        {
            if (accountQueryModal != null)
            {
                accountQueryModal.Dispose();
            }
            CallBackClass.RemoveEventFieldInfo(modalRequestID, this);
            IsShowMainForm();
        }

        /// <summary>
        /// Handles G19 (strategy XML) and G37 replies that carry a ClientMessageID this form sent.
        /// Any other message type is ignored.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
            // SCS messages for a different portfolio, strategy or version are dropped. Messages
            // that are not SCSBaseMessage pass this filter.
            if (msg is SCSBaseMessage && ((msg as SCSBaseMessage).PortfolioID != systemDataHandler.PortfolioID || (msg as SCSBaseMessage).CodeID != systemDataHandler.StrategyID || (msg as SCSBaseMessage).VersionID != systemDataHandler.VersionID))
            {
                return;
            }
            if (msg is G19)
            {
                G19 g = msg as G19;
                if (systemDataHandler.MessageIDList.Contains(g.ClientMessageID))
                {
                    // A G19 with ResponseType "2" is ignored, and the stored XML is left
                    // unchanged.
                    if (g.ResponseType == "2")
                    {
                        return;
                    }
                    log.Info("get XML of Strategy");
                    systemDataHandler.XmlHandler.CurrentXMLTXT = g.Details;
                    // Repeats until no "\r\r" remains, because one Replace pass only halves a run.
                    // For example, "\r\r\r\r" becomes "\r\r" and then "\r".
                    while (systemDataHandler.XmlHandler.CurrentXMLTXT.Contains("\r\r"))
                    {
                        systemDataHandler.XmlHandler.CurrentXMLTXT = systemDataHandler.XmlHandler.CurrentXMLTXT.Replace("\r\r", "\r");
                    }
                    try
                    {
                        if (base.IsHandleCreated && !base.IsDisposed)
                        {
                            // initFormArgs is typed as object, so BeginInvoke's params array wraps
                            // it. InitForm therefore receives the two-element array {true, 0} as
                            // its single argument.
                            object initFormArgs = new object[2]
                            {
                                true,
                                0
                            };
                            BeginInvoke(new LoadMainFormDelegate(InitForm), initFormArgs);
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.SMExceptionLog.RecordExceptionLog(GetType().Name, "OnEventMessage", ex);
                    }
                }
            }
            // A matching G37 is passed unchanged to LoadDefaultVesion on the UI thread.
            if (msg is G37)
            {
                G37 g2 = msg as G37;
                if (systemDataHandler.MessageIDList.Contains(g2.ClientMessageID))
                {
                    try
                    {
                        if (base.IsHandleCreated && !base.IsDisposed)
                        {
                            BeginInvoke(new LoadDefaultVersionDelegate(LoadDefaultVesion), g2);
                        }
                    }
                    catch (Exception ex2)
                    {
                        Common.SMExceptionLog.RecordExceptionLog(GetType().Name, "OnEventMessage", ex2);
                    }
                }
            }
        }
        
        /// <summary>
        /// Finds every auto-popup dialog that this reply should open and passes each one to
        /// SubShowAPD, so one message can open several dialogs.
        /// </summary>
        private void ShowAPD(SSMessageContainer ssMsgContainer)
        {
            try
            {
                int requestID = ssMsgContainer.RequestID;
                // When DTSTools.CheckDataMatch accepts the request id, dialogs are matched by
                // event ID through autoPopupDialogEventIDDic. Otherwise they are matched by
                // request ID through autoPopupDialogRequestIDDic.
                if (DTSTools.CheckDataMatch(requestID, Guid))
                {
                    foreach (string key in autoPopupDialogEventIDDic.Keys)
                    {
                        if (autoPopupDialogEventIDDic[key] == ssMsgContainer.EventID)
                        {
                            AutoPopupDialog apd = GetSingleXmlPart(Guid).AutoPopupDialogDic[key];
                            SubShowAPD(apd, ssMsgContainer);
                        }
                    }
                }
                else
                {
                    foreach (string key2 in autoPopupDialogRequestIDDic.Keys)
                    {
                        if (autoPopupDialogRequestIDDic[key2] == ssMsgContainer.RequestID)
                        {
                            AutoPopupDialog apd2 = GetSingleXmlPart(Guid).AutoPopupDialogDic[key2];
                            SubShowAPD(apd2, ssMsgContainer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here, including a missing filter field thrown by GetActionFilterResult,
                // are logged at debug level with the message text and not rethrown.
                log.Debug("AutoPopupDialog出错.Msg信息：" + ssMsgContainer.ToString(), ex);
            }
        }
        
        /// <summary>
        /// Opens one auto-popup dialog if its PopupDialogCondition holds for the message fields. An
        /// existing dialog with the same name is closed first, so only one instance stays open.
        /// </summary>
        private void SubShowAPD(AutoPopupDialog apd, SSMessageContainer ssMsgContainer)
        {
            string popupDialogCondition = apd.PopupDialogCondition;
            if (GetActionFilterResult(popupDialogCondition, ssMsgContainer.FieldInfoDic))
            {
                // The dialog name is everything after the first dot. For "Main.OrderDlg", dotIndex
                // is 4 and Substring(5, 12 - 4 - 1) gives "OrderDlg". With no dot, dotIndex is -1
                // and the whole string is used.
                int dotIndex = apd.ActionReceiver.ReceiverObject.IndexOf(".");
                string dialogName = apd.ActionReceiver.ReceiverObject.Substring(dotIndex + 1, apd.ActionReceiver.ReceiverObject.Length - dotIndex - 1);
                if (GetDialogWorkSpace(Guid).ShowOneEventDialogs.ContainsKey(dialogName))
                {
                    EventDialog eventDialog = (EventDialog)GetDialogWorkSpace(Guid).ShowOneEventDialogs[dialogName];
                    eventDialog.Close();
                }
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                foreach (FieldMapField value in apd.ActionReceiver.FieldMap.Values)
                {
                    // A "Me.X" parameter copies message field X into the dialog arguments under
                    // the key X, not under the map's Field name. A field missing from the message
                    // is left out.
                    if (value.Param.StartsWith("Me."))
                    {
                        string fieldName = value.Param.Substring(3);
                        if (ssMsgContainer.FieldInfoDic.ContainsKey(fieldName))
                        {
                            SSMessageContainer.FieldInfo fieldInfo = ssMsgContainer.FieldInfoDic[fieldName];
                            dictionary[fieldName] = fieldInfo.FieldValue.ToString();
                        }
                    }
                    else
                    {
                        // Any other parameter is passed literally, keyed by the map's Field.
                        dictionary[value.Field] = value.Param.ToString();
                    }
                }
                // The new dialog is registered with the workspace under its full receiver name
                // before it is shown with the configured topmost behaviour.
                EventDialog eventDialog2 = new EventDialog(apd.ActionReceiver.ReceiverObject, dictionary, Guid);
                GetDialogWorkSpace(Guid).AddLuaDealWithForm(apd.ActionReceiver.ReceiverObject, eventDialog2);
                DTSTools.ShowFormByTopMost(eventDialog2, apd.ActionReceiver.TopMostType, Guid);
            }
        }
        
        /// <summary>
        /// Display entry point; it applies the same routing as a reply delivered to
        /// OnSSEventMessage.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            this.OnSSEventMessage(ssMsgContainer);
        }

        /// <summary>
        /// Routes each reply by request id, and the order of checks matters. The modal id comes
        /// first, then the login reply, then auto-popup ids, then the common-parameter id, then
        /// event-dialog requests. Everything else goes to ProcessSSInitOutEvent on the calling
        /// thread.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (CallBackClass.IsNeedLogs)
            {
                log.InfoFormat("In SM Mainform OnSSEventMessage:{0}", ssMsgContainer.ToString());
                log.InfoFormat("loginSSReqeustID:{0}", loginSSReqeustID);
            }
            // The modal reply is handled on the UI thread because dealWithModal shows and disposes
            // the modal form.
            if (ssMsgContainer.RequestID == modalRequestID)
            {
                if (base.IsHandleCreated && !base.IsDisposed)
                {
                    BeginInvoke(new modalMsgDelegate(dealWithModal), ssMsgContainer);
                }
            }
            else if (ssMsgContainer.EventID == "SMRequestReplyEvent" && ssMsgContainer.RequestID == loginSSReqeustID)
            {
                // The login reply must contain ReplyStatus, or the indexer throws. "0" marks the
                // form valid. "1" disables it, suppresses the dialog and posts closeForm. Any
                // other status leaves isValid as it was.
                SSMessageContainer.FieldInfo fieldInfo = ssMsgContainer.FieldInfoDic["ReplyStatus"];
                string replyStatus = fieldInfo.FieldValue.ToString();
                if (replyStatus == "0")
                {
                    isValid = true;
                }
                else if (replyStatus == "1")
                {
                    MainFormCanBeUse(false);
                    isValid = false;
                    isNeedShowDialog = false;
                    if (base.IsHandleCreated && !base.IsDisposed)
                    {
                        BeginInvoke(new CloseFormDelegate(closeForm));
                    }
                }
                // Wakes one thread waiting on loginLock whatever the status was, so a waiting
                // login check does not hang on an unexpected status.
                lock (loginLock)
                {
                    Monitor.Pulse(loginLock);
                }
            }
            else if (autoPopupDialogRequestIDDic != null && autoPopupDialogRequestIDDic.ContainsValue(ssMsgContainer.RequestID))
            {
                // Auto-popup replies are matched on their request id and shown on the UI thread.
                if (base.IsHandleCreated && !base.IsDisposed)
                {
                    BeginInvoke(new ShowAutoPopupDialog(ShowAPD), ssMsgContainer);
                }
            }
            else
            {
                // Each non-empty field value is read as "key#value" pairs separated by ';'. For
                // example, "A#1;B#2;;C" sets A=1 and B=2; the empty entry is removed and "C" has
                // no '#', so both are skipped. Later pairs overwrite earlier ones with the same
                // key.
                if (ssMsgContainer.RequestID == commonParamRequestID)
                {
                    foreach (SSMessageContainer.FieldInfo value in ssMsgContainer.FieldInfoDic.Values)
                    {
                        if (value.FieldValue != null && value.FieldValue.ToString().Length > 0)
                        {
                            string[] pairs = value.FieldValue.ToString().Split(new char[1]
                            {
                                ';'
                            }, StringSplitOptions.RemoveEmptyEntries);
                            if (pairs != null && pairs.Length > 0)
                            {
                                foreach (string pair in pairs)
                                {
                                    if (pair != null)
                                    {
                                        // Only the first '#' splits a pair, so "K#a#b" stores
                                        // "a#b" under K.
                                        int hashIndex = pair.IndexOf("#");
                                        if (hashIndex != -1)
                                        {
                                            string key = pair.Substring(0, hashIndex);
                                            string pairValue = pair.Substring(hashIndex + 1);
                                            systemDataHandler.CommonParamDic[key] = pairValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Set releases the WaitOne in registerCommonParam. Setting m_CommonParaTimeOut
                    // to 3600 then makes that method spend about 3.6 more seconds in its countdown
                    // before initialising the form.
                    waitCommonParam.Set();
                    m_CommonParaTimeOut = 3600;
                }
                else if (isInEventDialog(ssMsgContainer.RequestID))
                {
                    // Replies for requests made by event dialogs are stored through
                    // saveInEventDialogCallBackValue on the UI thread. A failure to post is
                    // recorded in the exception log.
                    try
                    {
                        XmlHandlerBaseForm.saveInEventDialogCallBackValueDelegate method = saveInEventDialogCallBackValue;
                        if (base.IsHandleCreated && !base.IsDisposed)
                        {
                            BeginInvoke(method, ssMsgContainer);
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.SMExceptionLog.RecordExceptionLog(GetType().Name, "OnSSEventMessage of inEventDialog", ex);
                    }
                }
                else
                {
                    ProcessSSInitOutEvent(ssMsgContainer);
                }
            }
        }
        
        /// <summary>
        /// Evaluates a one-clause condition "field op value" against the message fields. A null or
        /// blank condition always passes. Unknown operators give false. For example, "Qty &gt;=
        /// 100" is split into field "Qty", operator "&gt;=" and value "100".
        /// </summary>
        public bool GetActionFilterResult(string filterCondition, Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic)
        {
            bool result = false;
            if (filterCondition == null)
            {
                return true;
            }
            if (filterCondition.Trim().Length == 0)
            {
                return true;
            }
            StringBuilder fieldBuilder = new StringBuilder();
            StringBuilder operatorBuilder = new StringBuilder();
            string valueText = string.Empty;
            char[] chars = filterCondition.ToCharArray();
            if (chars != null && chars.Length > 0)
            {
                int i;
                // The field name runs until the first char.IsSymbol character or '!'. '<', '=' and
                // '>' are math symbols, but '!' is punctuation, so it is tested explicitly. '-' is
                // not a symbol, so "P<-5" keeps "-5" as the value.
                for (i = 0; i < chars.Length && !char.IsSymbol(chars[i]) && chars[i] != '!'; i++)
                {
                    fieldBuilder.Append(chars[i]);
                }
                // The operator is the following run of symbol or '!' characters. A space inside it
                // ends the run, so "Qty > = 1" yields operator ">" and value "= 1".
                for (; i < chars.Length && (char.IsSymbol(chars[i]) || chars[i] == '!'); i++)
                {
                    operatorBuilder.Append(chars[i]);
                }
                valueText = filterCondition.Substring(i).Trim();
            }
            string key = fieldBuilder.ToString().Trim();
            // The indexer throws when the field is absent from the message. The exception is not
            // handled here.
            SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[key];
            switch (fieldInfo.FieldType)
            {
                // FieldType 0 compares as int. If the value text does not parse, TryParse leaves
                // 0, so "Qty > abc" tests Qty > 0.
                case 0:
                    {
                        int intOperand = 0;
                        int.TryParse(valueText, out intOperand);
                        int fieldInt = (int)fieldInfo.FieldValue;
                        string op = operatorBuilder.ToString();
                        if (op == "<")
                        {
                            result = (fieldInt < intOperand);
                        }
                        else if (op == ">")
                        {
                            result = (fieldInt > intOperand);
                        }
                        else if (op == "=" || op == "==")
                        {
                            result = (fieldInt == intOperand);
                        }
                        else if (op == ">=")
                        {
                            result = (fieldInt >= intOperand);
                        }
                        else if (op == "<=")
                        {
                            result = (fieldInt <= intOperand);
                        }
                        else if (op == "!=")
                        {
                            result = (fieldInt != intOperand);
                        }
                        break;
                    }
                // FieldType 1 compares as double, with the same fallback to 0 for unparsable text.
                case 1:
                    {
                        double doubleOperand = 0.0;
                        double.TryParse(valueText, out doubleOperand);
                        double fieldDouble = (double)fieldInfo.FieldValue;
                        string op = operatorBuilder.ToString();
                        if (op == "<")
                        {
                            result = (fieldDouble < doubleOperand);
                        }
                        else if (op == ">")
                        {
                            result = (fieldDouble > doubleOperand);
                        }
                        else if (op == "=" || op == "==")
                        {
                            result = (fieldDouble == doubleOperand);
                        }
                        else if (op == ">=")
                        {
                            result = (fieldDouble >= doubleOperand);
                        }
                        else if (op == "<=")
                        {
                            result = (fieldDouble <= doubleOperand);
                        }
                        else if (op == "!=")
                        {
                            result = (fieldDouble != doubleOperand);
                        }
                        break;
                    }
                // Every other type compares the field's text exactly. Only "=", "==" and "!=" are
                // supported; any other operator returns false.
                default:
                    {
                        string fieldText = fieldInfo.FieldValue.ToString();
                        string op = operatorBuilder.ToString();
                        if (!(op == "=") && !(op == "=="))
                        {
                            if (op == "!=")
                            {
                                result = (fieldText != valueText);
                            }
                            return result;
                        }
                        result = (fieldText == valueText);
                        return result;
                    }
            }
            return result;
        }
        
        /// <summary>
        /// Shows the modal report for the first reply whose filter field matches. dealWith_ModalMsg
        /// stays true after a mismatch, so the next modal reply is examined too. It is cleared once
        /// a reply is accepted or when the filter has no '='.
        /// </summary>
        private void dealWithModal(SSMessageContainer ssMsgContainer)
        {
            if (dealWith_ModalMsg)
            {
                string modalFilter = systemDataHandler.XmlHandler.GetModalReportConfig().Filter;
                if (modalFilter.IndexOf("=") != -1)
                {
                    string[] filterParts = modalFilter.Split(new string[1]
                    {
                        "="
                    }, StringSplitOptions.None);
                    // When the reply lacks the filter field, no comparison is made and the modal
                    // is shown anyway.
                    if (ssMsgContainer.FieldInfoDic.ContainsKey(filterParts[0]))
                    {
                        string value = ssMsgContainer.FieldInfoDic[filterParts[0]].FieldValue.ToString();
                        // The text after the first '=' is the expected value. With filter
                        // "Account=A1", a reply whose Account is "A2" disposes the modal, drops
                        // its field registration and re-evaluates the main form.
                        if (value != filterParts[1])
                        {
                            if (accountQueryModal != null)
                            {
                                accountQueryModal.Dispose();
                            }
                            CallBackClass.RemoveEventFieldInfo(modalRequestID, this);
                            IsShowMainForm();
                            return;
                        }
                    }
                    // The modal timer stops before the report is shown, so IsShowMainForm is no
                    // longer called by the tick while the modal is visible.
                    tmrModal.Stop();
                    accountQueryModal.Show();
                    accountQueryModal.ShowHTML(ssMsgContainer);
                }
                // Reached both after showing the modal and when the filter has no '='. In the
                // latter case nothing is shown and later modal replies are ignored while the flag
                // is false.
                dealWith_ModalMsg = false;
            }
        }
        
        public void DealWithClosingWhenMegBoxIsShowed()
        {
        }
    }
}
