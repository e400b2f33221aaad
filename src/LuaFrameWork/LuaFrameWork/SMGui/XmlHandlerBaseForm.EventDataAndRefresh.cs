/*
 * Handles a window's strategy replies and its linked refreshes. ProcessSSInitOutEvent moves each
 * out-event reply to the UI thread and matches its RequestID against requestIDDic. It then feeds
 * the referenced field's value into the combo-box DataTables or into m_OutEventValues, which
 * rebuilds the grid combo helpers, while saveInEventDialogCallBackValue only stores dialog
 * replies. The refresh methods turn a receiver scope string into workspace, sub and lay IDs
 * through GetScopeDic and GetScopeControls, then refresh the matching table panels or stock
 * charts. checkCDGVHandleCreatedLoop polls until registered controls have handles, and
 * AbortCheckCDGVThread stops the thread kept in checkCDGVThread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using StockMonitor.Controls;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// What the window does with the strategy's out-events: combo-box and grid-combo sources,
    /// in-event dialog replies, linked refreshes, and the grids waiting for their handles.
    /// </summary>
    public partial class XmlHandlerBaseForm
    {
        /// <summary>
        /// Values received per out-event for the grid combo editors, in arrival order.
        /// </summary>
        private Dictionary<string, List<string>> m_OutEventValues = new Dictionary<string, List<string>>();

        /// <summary>
        /// The key/value table that the combo boxes of one out-event share.
        /// </summary>
        protected DataTable CreateKeyValueDT()
        {
            // Each row gets the same string in both columns (see ProcessSSInitOutEvent), and the
            // key column is what duplicates are checked against.
            DataTable dt = new DataTable();
            dt.Columns.Add("key");
            dt.Columns.Add("value");
            return dt;
        }

        /// <summary>
        /// A reply to an out-event registered for a combo box or a redrawn grid cell: the value of
        /// the condition's field joins the shared sources (a Clear command empties them first).
        /// </summary>
        protected void ProcessSSInitOutEvent(SSMessageContainer ssMsgContainer)
        {
            // A reply can arrive off the UI thread; the call reposts itself with BeginInvoke and
            // returns, and a reply that comes before the handle exists or after disposal is
            // dropped.
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(new saveInEventDialogCallBackValueDelegate(ProcessSSInitOutEvent), ssMsgContainer);
                return;
            }
            SystemDataHanlder sdh = GetSystemDataHandler(Guid);
            SingleXmlPart part = GetSingleXmlPart(Guid);
            // Without the handler, the parsed XML part or the request map there is nothing to
            // match, so the reply is ignored.
            if (sdh == null || part == null || requestIDDic == null)
                return;
            // Several event names can map to the same RequestID; each matching name is processed
            // in turn.
            foreach (KeyValuePair<string, int> request in requestIDDic)
            {
                if (request.Value != ssMsgContainer.RequestID)
                    continue;
                string eventName = request.Key;
                // A Clear command carries no value to add; it empties the event's sources instead.
                bool clear = ssMsgContainer.EventMsgType == EEventMsgType.Command && ssMsgContainer.EventCommandType == EEventCommandType.Clear;
                foreach (EventCondition condition in part.ComboBoxCondition.Values)
                {
                    // Only combo-box conditions that reference this event and have saved callback
                    // info are touched.
                    if (condition.ReferenceEvent.Name != eventName || !sdh.SavedOutEventCallBackInfo.ContainsKey(eventName))
                        continue;
                    DataTable dt = sdh.SavedOutEventCallBackInfo[eventName].DtComboBox;
                    // The continue skips adding a value, so after a Clear reply the table stays
                    // empty.
                    if (clear)
                    {
                        dt.Rows.Clear();
                        continue;
                    }
                    string value = GetFieldValue(ssMsgContainer, condition.ReferenceEvent.Field);
                    // Single quotes are doubled to escape them in the filter expression, e.g.
                    // O'Neil gives key = 'O''Neil'; a key already present is not added twice, and
                    // a missing field (null) adds nothing.
                    if (value != null && dt.Select("key = '" + value.Replace("'", "''") + "'").Length == 0)
                    {
                        dt.Rows.Add(value, value);
                    }
                }
                foreach (EventCondition condition in part.RedrawCellCondition.Values)
                {
                    if (condition.ReferenceEvent.Name != eventName || !sdh.GridViewEventCallBackInfo.ContainsKey(eventName))
                        continue;
                    // The list is created on the first reply for the event and reused for later
                    // replies.
                    if (!m_OutEventValues.ContainsKey(eventName))
                        m_OutEventValues[eventName] = new List<string>();
                    List<string> values = m_OutEventValues[eventName];
                    string value = GetFieldValue(ssMsgContainer, condition.ReferenceEvent.Field);
                    // A Clear empties the list, and the helper loop below still runs, so the
                    // helpers end up empty too; the value read above is then ignored.
                    if (clear)
                        values.Clear();
                    else if (value != null && !values.Contains(value))
                        values.Add(value);
                    // Each helper is cleared and refilled from the whole list, so every helper of
                    // the event shows the same values in arrival order, e.g. replies A, B, A give
                    // A, B.
                    foreach (CGridComboHelper helper in sdh.GridViewEventCallBackInfo[eventName].GridComboHelperList)
                    {
                        helper.Clear();
                        foreach (string v in values)
                            helper.Add(v);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the condition names no field, the reply lacks that field or its value
        /// is null; otherwise it returns the value's ToString text.
        /// </summary>
        private static string GetFieldValue(SSMessageContainer ssMsgContainer, string field)
        {
            if (field == null || !ssMsgContainer.FieldInfoDic.ContainsKey(field) || ssMsgContainer.FieldInfoDic[field].FieldValue == null)
                return null;
            return ssMsgContainer.FieldInfoDic[field].FieldValue.ToString();
        }

        /// <summary>
        /// Whether the reply answers one of the in-events registered for an event dialog.
        /// </summary>
        protected bool isInEventDialog(int requestID)
        {
            // A null map counts as no dialog being registered.
            return InEventDialogRequestID != null && InEventDialogRequestID.ContainsValue(requestID);
        }

        /// <summary>
        /// Keeps the latest reply for each in-event dialog of this request, where the dialogs read
        /// their default values.
        /// </summary>
        public void saveInEventDialogCallBackValue(SSMessageContainer ssMsgContainer)
        {
            // Only the latest container is kept: a later reply with the same RequestID overwrites
            // the earlier one for every dialog name mapped to it, and names without callback info
            // are skipped.
            SystemDataHanlder sdh = GetSystemDataHandler(Guid);
            if (sdh == null)
                return;
            foreach (KeyValuePair<string, int> request in InEventDialogRequestID)
            {
                if (request.Value == ssMsgContainer.RequestID && sdh.EventDialogCallBackInfo.ContainsKey(request.Key))
                {
                    sdh.EventDialogCallBackInfo[request.Key].SsMsgContainer = ssMsgContainer;
                }
            }
        }

        /// <summary>
        /// Grids on pages never shown get no handle, and their data waits for one; this loop
        /// creates the missing handles on the UI thread until every registered grid has one.
        /// </summary>
        protected void checkCDGVHandleCreatedLoop()
        {
            try
            {
                // Each pass takes a fresh snapshot; the loop ends when the form is disposed, the
                // workspace is gone or no registered control still lacks a handle.
                while (!IsDisposed)
                {
                    DialogWorkSpace dws = GetDialogWorkSpace(Guid);
                    if (dws == null)
                        return;
                    List<Control> waiting = new List<Control>();
                    // ToArray copies the list, so changes made to it during the check cannot break
                    // the enumeration.
                    foreach (Control control in dws.RegisterSSControlList.ToArray())
                    {
                        if (!control.IsDisposed && !control.IsHandleCreated)
                            waiting.Add(control);
                    }
                    if (waiting.Count == 0)
                        return;
                    // Without the form's own handle Invoke cannot run, so the pass is skipped and
                    // retried after the sleep.
                    if (IsHandleCreated)
                    {
                        // Invoke blocks this thread until the UI thread has handled the batch, so
                        // the next pass sees the result.
                        Invoke(new VoidHandle(delegate
                        {
                            foreach (Control control in waiting)
                            {
                                // Checked again on the UI thread, because a control may have been
                                // disposed or got its handle since the snapshot.
                                if (!control.IsDisposed && !control.IsHandleCreated)
                                {
                                    // Reading Handle makes WinForms create the window handle; the
                                    // value itself is not used.
                                    IntPtr handle = control.Handle;
                                }
                            }
                        }));
                    }
                    // Polls every 500 ms.
                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // An abort from AbortCheckCDGVThread ends the loop quietly in the catch above; any
                // other exception is logged and also ends the loop.
                log.Error(ex);
            }
        }

        protected void AbortCheckCDGVThread()
        {
            // Only a running thread is aborted; the field is cleared either way, so repeated calls
            // do nothing.
            if (checkCDGVThread != null && checkCDGVThread.IsAlive)
            {
                checkCDGVThread.Abort();
            }
            checkCDGVThread = null;
        }

        /// <summary>
        /// "sub.lay" targets the current workspace, "workspace.sub.lay" another one: e.g.
        /// "A.3;W2.B.5" gives { current: {A:[3]}, W2: {B:[5]} }.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<int>>> GetScopeDic(string receiverScope)
        {
            // An empty result comes back when there is no workspace or no scope string, which also
            // keeps GetScopeControls from using a null workspace.
            Dictionary<string, Dictionary<string, List<int>>> scopeDic = new Dictionary<string, Dictionary<string, List<int>>>();
            if (GetDialogWorkSpace(Guid) == null || receiverScope == null)
                return scopeDic;
            foreach (string scope in receiverScope.Split(';'))
            {
                string[] values = scope.Split('.');
                // Entries with one piece, or more than three dot-separated pieces, are skipped,
                // e.g. "A" or "W.S.L.X".
                if (values.Length != 2 && values.Length != 3)
                    continue;
                // Trace for "W2.B.5": three pieces give workspace W2, sub B and lay 5, while "A.3"
                // takes the current workspace; repeated subs collect their lays, so "A.3;A.4"
                // gives A:[3,4].
                string wsID = values.Length == 2 ? GetDialogWorkSpace(Guid).WorkSpaceID : values[0];
                string subID = values[values.Length - 2];
                if (!scopeDic.ContainsKey(wsID))
                    scopeDic[wsID] = new Dictionary<string, List<int>>();
                if (!scopeDic[wsID].ContainsKey(subID))
                    scopeDic[wsID][subID] = new List<int>();
                scopeDic[wsID][subID].Add(int.Parse(values[values.Length - 1]));
            }
            return scopeDic;
        }

        /// <summary>
        /// Pairs each control with the lay IDs listed for its sub. It covers the sub panel's direct
        /// children and, for a DTSTabControl among them, each tab page's direct children; deeper
        /// controls are not reached. Unregistered workspaces or subs are skipped, and when subs is
        /// given it is filled with the Sub definitions of the listed subs.
        /// </summary>
        private IEnumerable<KeyValuePair<Control, List<int>>> GetScopeControls(string receiverScope, Dictionary<string, Sub> subs)
        {
            DialogWorkSpace dws = GetDialogWorkSpace(Guid);
            List<KeyValuePair<Control, List<int>>> result = new List<KeyValuePair<Control, List<int>>>();
            foreach (KeyValuePair<string, Dictionary<string, List<int>>> ws in GetScopeDic(receiverScope))
            {
                if (!dws.AllFormSubInfoDic.ContainsKey(ws.Key))
                    continue;
                FormSubInfo info = dws.AllFormSubInfoDic[ws.Key];
                foreach (KeyValuePair<string, List<int>> sub in ws.Value)
                {
                    if (!info.SubPanelDic.ContainsKey(sub.Key))
                        continue;
                    if (subs != null && info.SubsInfoDic.ContainsKey(sub.Key))
                        subs[sub.Key] = info.SubsInfoDic[sub.Key];
                    foreach (Control c in info.SubPanelDic[sub.Key].Controls)
                    {
                        result.Add(new KeyValuePair<Control, List<int>>(c, sub.Value));
                        if (c is DTSTabControl)
                        {
                            foreach (DTSTabPage page in (c as DTSTabControl).TabPages)
                            {
                                foreach (Control pc in page.Controls)
                                    result.Add(new KeyValuePair<Control, List<int>>(pc, sub.Value));
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Refreshes the tables of the scope whose lay is listed.
        /// </summary>
        public void cdgv_RefreshTable(string receiverScope, Dictionary<string, string> parameter)
        {
            // A panel refreshes only if its own lay ID is listed for its sub, e.g. scope "A.3"
            // refreshes the lay-3 table of sub A and no other table.
            foreach (KeyValuePair<Control, List<int>> target in GetScopeControls(receiverScope, null))
            {
                CDGVLayPanel table = target.Key as CDGVLayPanel;
                if (table != null && target.Value.Contains(table.GetLayID()))
                {
                    table.RefreshTableByParameter(parameter);
                }
            }
        }

        /// <summary>
        /// Refreshes the stock charts of the scope: the first lay group whose lays are all listed
        /// is shown (group 0 by default), the other groups' charts stop.
        /// </summary>
        public void cdgv_RefreshGraph(string receiverScope, Dictionary<int, string> parameter)
        {
            Dictionary<string, Sub> subs = new Dictionary<string, Sub>();
            foreach (KeyValuePair<Control, List<int>> target in GetScopeControls(receiverScope, subs))
            {
                CustomStockChart chart = target.Key as CustomStockChart;
                if (chart == null || chart.Sub == null)
                    continue;
                // Group 0 is used unless a LayGroup qualifies. Example: with groups 1 = "3;4" and
                // 2 = "5" and listed lays [5], group 1 misses lay 3 and group 2 is fully listed,
                // so groupID becomes 2. Non-numeric entries are ignored, so a group holding no
                // number counts as fully listed.
                int groupID = 0;
                if (chart.Sub.LayGroup != null)
                {
                    foreach (LayGroup group in chart.Sub.LayGroup)
                    {
                        bool all = true;
                        foreach (string v in group.Value.Split(';'))
                        {
                            int layID;
                            if (int.TryParse(v, out layID) && !target.Value.Contains(layID))
                                all = false;
                        }
                        if (all)
                        {
                            groupID = group.GroupID;
                            break;
                        }
                    }
                }
                // The series form is hidden on every chart of the scope, whether or not that chart
                // refreshes.
                chart.ChartSeriesForm.Hide();
                // Only charts built for the chosen group refresh, and charts of other groups stop
                // their timer; without groups every chart has GroupID 0 and refreshes.
                if (chart.GroupID == groupID)
                {
                    // When the menu bar is hidden, the inner chart control takes the chart's full
                    // size.
                    if (!chart.msMenu.Visible)
                        chart.axStockChartX.Size = new System.Drawing.Size(chart.Width, chart.Height);
                    // Each refresh first takes the server time from CallBackClass.
                    chart.ServerDateTime = CallBackClass.GetServerDateTime();
                    chart.RefreshGraph(parameter);
                }
                else
                {
                    chart.StopTimer();
                }
            }
        }

        /// <summary>
        /// The chart refresh of Lua's RefreshChart: its numeric keys are the graph parameters.
        /// </summary>
        public void cdgv_RefreshChart(string receiverScope, Dictionary<string, string> parameter)
        {
            // Keys that are not integers are dropped, e.g. {"1":"x","mode":"y"} becomes {1:"x"}; a
            // later key such as "01" parses to 1 and overwrites the value from "1".
            Dictionary<int, string> graphParameter = new Dictionary<int, string>();
            foreach (KeyValuePair<string, string> kv in parameter)
            {
                int key;
                if (int.TryParse(kv.Key, out key))
                    graphParameter[key] = kv.Value;
            }
            cdgv_RefreshGraph(receiverScope, graphParameter);
        }
    }
}
