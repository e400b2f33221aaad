/*
 * Registers this chart control for live data from a strategy service and merges child panels into
 * their main panels. Each registration method resolves portfolio, strategy and version IDs through
 * the system data handler for this control's guid, then makes sure CallBackClass.SsStatusDic has
 * an entry for that triple, sending a Query when the entry is new. It then waits a bounded time
 * for that entry's session pointer and records the wanted field names in
 * CallBackClass.EventFieldInfoDic under a request ID. Finally it sends a synchronous request and
 * records the request in the shared status and request-ID tables. SsStatusDic and
 * EventFieldInfoDic are shared with other threads, so entries are added to them under a lock.
 * RegisterSS uses the LuaDataDispatcher instead when the server run mode is not DTSServerRunSS,
 * and SetMainGraph moves series from a child layer's panel into the panel of its main layer.
 */
using System;
using System.Collections.Generic;
using DonetStock;
using System.Windows.Forms;
using LuaFrameWork;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using System.Drawing.Imaging;
using System.Threading;

namespace StockMonitor.Controls
{
    public partial class ChartGraphObj : ChartGraph, IEventListener,IDisplayGUIData
    {
        #region 实时注册方式
        /// <summary>
        /// 对比响应的注册方式
        /// </summary>
        /// <param name="param"></param>
        public void RegiserContrastSS(object param)
        {
            // param must be an object array with the Stock at index 0, the base condition string
            // at index 1 and the event key at index 2; this method has no try/catch, so a
            // different layout surfaces as an exception in the caller.
            object[] values = param as object[];
            string eventKey = values[2] as string;
            Stock stock = values[0] as Stock;
            Lay lay = stock.Lay;
            // A fresh request ID is taken on every call and linked to the event key in
            // ContrastRequestID, besides being appended to the stock's RequestID list.
            int currentRequestID = CallBackClass.GetRequestID();
            stock.RequestID.Add(currentRequestID);
            stock.ContrastRequestID.Add(currentRequestID, eventKey);
            // The lay's portfolio, strategy and version values are translated through the data
            // handler for guid, and the three results form the PSV key used below.
            string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(lay.PortfolioID);
            string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(lay.StrategyID);
            string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(lay.VersionID);
            string tempEventID = stock.CurEventID;
            // The same PSV value keys SsStatusDic, AllPsvList and SsRequestIdDic, so all three
            // tables hold one entry per portfolio, strategy and version triple.
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = portfolioID;
            psv.strategyID = strategyID;
            psv.versionID = versionID;
            IntPtr intPtr = IntPtr.Zero;
            // intPtr was just set to zero, so this branch runs on every call and the session
            // pointer is only ever obtained through the wait loop below.
            if (intPtr == IntPtr.Zero)
            {
                lock (CallBackClass.SsStatusDic)
                {
                    // Only the first registration for a triple stores a placeholder SSInfo and
                    // sends a Query; the placeholder is stored inside the lock first, so
                    // concurrent callers for the same triple find it and only wait for its
                    // SsSession.
                    if (!CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        SSInfo info = new SSInfo();
                        CallBackClass.SsStatusDic[psv] = info;
                        CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, guid);
                    }
                }
                // The wait is bounded to 7 tries about 200 ms apart; it stops early when the system
                // data handler for this guid is gone. The thread that calls this method blocks for
                // the whole wait.
                for (int i = 0; intPtr == IntPtr.Zero && i < 7; i++)
                {
                    // The sleep comes before the first read, so even when a session already exists
                    // this call waits at least 200 ms.
                    Thread.Sleep(200);
                    if (BaseForm.GetSystemDataHandler(guid) != null)
                    {
                        lock (CallBackClass.SsStatusDic)
                        {
                            // When all seven reads still see zero, intPtr stays IntPtr.Zero and
                            // the request below is sent with a zero session.
                            SSInfo info = CallBackClass.SsStatusDic[psv];
                            intPtr = info.SsSession;
                        }
                    }
                    else
                    {
                        // Returning here skips every later step, but the request ID has already
                        // been added to stock.RequestID and ContrastRequestID.
                        return;
                    }
                }
               
            }
            // Field info is keyed by request ID, and because the ID was freshly taken above, this
            // branch creates the entry that lists this control as a receiver.
            if (!CallBackClass.EventFieldInfoDic.ContainsKey(currentRequestID))
            {
                SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                eventFieldInfo.PortfolioID = portfolioID;
                eventFieldInfo.Guid = guid;
                eventFieldInfo.EventID = tempEventID;
                eventFieldInfo.SvnVersion = versionID;
                eventFieldInfo.RequestID = currentRequestID;
                eventFieldInfo.StrategyID = strategyID;
                eventFieldInfo.ReceiverFormList.Add(this);

                // ServerField takes priority over the lay's conditions; for example
                // "open;close;;high" gives the three names open, close and high because empty
                // entries are dropped. The condition names are used only when ServerField is null
                // or empty.
                if (lay.ServerField != null && lay.ServerField.Length > 0)
                {
                    string[] fieldNames = lay.ServerField.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string field in fieldNames)
                    {
                        eventFieldInfo.FieldNameList.Add(field);
                    }
                }
                else
                {
                    foreach (Condition condition in lay.Condition)
                    {
                        eventFieldInfo.FieldNameList.Add(condition.Name);
                    }
                }
                lock (CallBackClass.EventFieldInfoDic)
                {
                    CallBackClass.EventFieldInfoDic.Add(currentRequestID, eventFieldInfo);
                }
            }
            // The base condition comes from the caller's array, and the cache suffix below is
            // appended to it.
            string param1 = values[1] as string;
            //处理添加有缓存刷新处理调的几个Event,在频率结束前不更新
            if (stock.CacheEndDate != null && stock.CacheEndDate.Length > 0)
            {
                // Appends a range on the x-scale field that starts at CacheEndDate and ends at the
                // time key of DateTime.MaxValue, so the condition gains a segment of the form
                // ";field#start:end".
                param1 += ";" + xScaleField + "#" + stock.CacheEndDate + ":" + CommonMethod.GetTimeKey(DateTime.MaxValue);
            }

            // Auto-registers the system output events for this triple before any request is sent.
            BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.AutoRegistL2CSysOutputEvent(portfolioID, strategyID, versionID, guid, false, null);


            // In BackgroundRunVM mode only the _LuaOutputEvent request goes out; other events are
            // still recorded in the status tables below without a request being sent.
            if (BaseForm.GetSystemDataHandler(guid).ClientMode != ClientMode.BackgroundRunVM //正常运行模式下
                        || tempEventID == "_LuaOutputEvent") // 行情转储模式下，只发_LuaOutputEvent
            {
                ControlSSInstance.GetInstance().SendSynRequestMethod(tempEventID, strategyID, versionID, param1, intPtr, currentRequestID);
            }

            #region 注册策略版本状态的相关信息
            // AllPsvList is changed under the SsStatusDic lock, and the Contains check keeps one
            // entry per key as PSV equality defines it.
            lock (CallBackClass.SsStatusDic)
            {
                if (!BaseForm.GetSystemDataHandler(Guid).AllPsvList.Contains(psv))
                {
                    BaseForm.GetSystemDataHandler(Guid).AllPsvList.Add(psv);
                }
            }
            lock (CallBackClass.SsStatusDic)
            {
                // If the status entry is gone by now, nothing is recorded for this request.
                if (CallBackClass.SsStatusDic.ContainsKey(psv))
                {
                    SSInfo info = CallBackClass.SsStatusDic[psv];
                    SSInfo.RequestEventInfo requestEventInfo = new SSInfo.RequestEventInfo();
                    requestEventInfo.EventID = tempEventID;
                    requestEventInfo.Condition = param1;
                    requestEventInfo.RequestID = currentRequestID;
                    requestEventInfo.IsDonetStock = true;
                    info.RequestEventInfoList.Add(requestEventInfo);
                    // SsRequestIdDic maps each key to a dictionary of request IDs; here the new ID
                    // is both key and value, and the inner dictionary is created on first use.
                    if (BaseForm.GetSystemDataHandler(guid).SsRequestIdDic.ContainsKey(psv))
                    {
                        Dictionary<int, int> requestIds = BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv];
                        requestIds[currentRequestID] = currentRequestID;
                    }
                    else
                    {
                        Dictionary<int, int> requestIds = new Dictionary<int, int>();
                        requestIds[currentRequestID] = currentRequestID;
                        BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv] = requestIds;
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// 行情图表的主图控件公式图形SS实时注册方式
        /// </summary>
        /// <param name="param">Stock为指标系统增加的一个对象</param>
        public void RegisterChipsSS(object param)
        {
            // The whole body runs inside try, so any failure is logged under the name "RegisterSS"
            // and swallowed.
            try
            {
                // Nothing is registered in preview mode or when there is no workspace for this
                // guid.
                if (BaseForm.Preview_Flag)
                {
                    return;
                }
                if (BaseForm.GetDialogWorkSpace(guid) == null)
                {
                    return;
                }
                Stock stock = param as Stock;
                if (stock == null)
                {
                    return;
                }
                Lay lay = stock.Lay;
                // The IDs, event, conditions and request ID all come from the custom chips
                // definition on the lay's graph, not from the lay itself.
                CustomChips chips = lay.Graph.CustomChips;
                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(chips.PortfolioID);
                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(chips.StrategyID);
                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(chips.VersionID);
                string tempEventID = chips.EventID;
                CallBackClass.PSV psv = new CallBackClass.PSV();
                psv.portfolioID = portfolioID;
                psv.strategyID = strategyID;
                psv.versionID = versionID;
                IntPtr intPtr = IntPtr.Zero;
                // Unlike RegisterSS, the condition is read from pararmeter without a ContainsKey
                // check, and no cache suffix is appended.
                string conditionStr = pararmeter[lay.LayID];
                lock (CallBackClass.SsStatusDic)
                {
                    // When the triple is already known, its current session is read at once, so
                    // the wait below runs only for a new entry or one whose session is still zero.
                    if (!CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        SSInfo info = new SSInfo();
                        CallBackClass.SsStatusDic[psv] = info;
                        CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, guid);
                    }
                    else
                    {
                        SSInfo info = CallBackClass.SsStatusDic[psv];
                        intPtr = info.SsSession;
                    }
                }
                if (intPtr == IntPtr.Zero)
                {
                    
                    // Bounded to 7 tries about 100 ms apart; it returns if the data handler for
                    // this guid disappears.
                    for (int i = 0; intPtr == IntPtr.Zero && i < 7; i++)
                    {
                        if (BaseForm.GetSystemDataHandler(guid) != null)
                        {
                            lock (CallBackClass.SsStatusDic)
                            {
                                SSInfo info = CallBackClass.SsStatusDic[psv];
                                intPtr = info.SsSession;
                            }
                        }
                        else
                        {
                            return;
                        }
                        // The sleep follows a failed read, so a session found on the first read
                        // costs no wait; the worst case is seven reads and seven sleeps, about 700
                        // ms.
                        if (intPtr == IntPtr.Zero)
                        {
                            Thread.Sleep(100);
                        }
                    }
                }
                // The key is chips.CurrentRequestID, which this method never changes, so repeated
                // calls for the same chips reuse the first field info and its receiver.
                if (!CallBackClass.EventFieldInfoDic.ContainsKey(chips.CurrentRequestID))
                {
                    SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                    eventFieldInfo.Guid = guid;
                    eventFieldInfo.PortfolioID = portfolioID;
                    eventFieldInfo.EventID = tempEventID;
                    eventFieldInfo.SvnVersion = versionID;
                    eventFieldInfo.RequestID = chips.CurrentRequestID;
                    eventFieldInfo.StrategyID = strategyID;
                    eventFieldInfo.ReceiverFormList.Add(this);
                    // Field names always come from chips.Condition here; ServerField is not
                    // consulted.
                    foreach (Condition condition in chips.Condition)
                    {
                        eventFieldInfo.FieldNameList.Add(condition.Name);
                    }
                    lock (CallBackClass.EventFieldInfoDic)
                    {
                        CallBackClass.EventFieldInfoDic.Add(chips.CurrentRequestID, eventFieldInfo);
                    }
                }


                BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.AutoRegistL2CSysOutputEvent(portfolioID, strategyID, versionID, guid, false, null);

                if (BaseForm.GetSystemDataHandler(guid).ClientMode != ClientMode.BackgroundRunVM //正常运行模式下
                       || tempEventID == "_LuaOutputEvent") // 行情转储模式下，只发_LuaOutputEvent
                {
                    ControlSSInstance.GetInstance().SendSynRequestMethod(tempEventID, strategyID, versionID, conditionStr, intPtr, chips.CurrentRequestID);
                }

                #region 注册策略版本状态的相关信息
                lock (CallBackClass.SsStatusDic)
                {
                    if (!BaseForm.GetSystemDataHandler(Guid).AllPsvList.Contains(psv))
                    {
                        BaseForm.GetSystemDataHandler(Guid).AllPsvList.Add(psv);
                    }
                }
                lock (CallBackClass.SsStatusDic)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        SSInfo info = CallBackClass.SsStatusDic[psv];
                        SSInfo.RequestEventInfo requestEventInfo = new SSInfo.RequestEventInfo();
                        requestEventInfo.EventID = tempEventID;
                        requestEventInfo.Condition = conditionStr;
                        requestEventInfo.RequestID = chips.CurrentRequestID;
                        requestEventInfo.IsDonetStock = true;
                        info.RequestEventInfoList.Add(requestEventInfo);
                        // In this map the key is the stock's request ID and the value is the chips
                        // request ID, which links the stock's request to the chips request.
                        if (BaseForm.GetSystemDataHandler(guid).SsRequestIdDic.ContainsKey(psv))
                        {
                            Dictionary<int, int> requestIds = BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv];
                            requestIds[stock.CurRequestID] = chips.CurrentRequestID;
                        }
                        else
                        {
                            Dictionary<int, int> requestIds = new Dictionary<int, int>();
                            requestIds[stock.CurRequestID] = chips.CurrentRequestID;
                            BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv] = requestIds;
                        }
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "RegisterSS", e);
            }


        }
        #endregion

        #region 初始化，注册,计算指标图形点系统

        /// <summary>
        /// 行情图表的主图控件公式图形SS实时注册方式
        /// </summary>
        /// <param name="param">Stock为指标系统增加的一个对象</param>
        public void RegisterSS(object param)
        {
            // Any exception is logged under "RegisterSS" and not rethrown.
            try
            {
                if (BaseForm.Preview_Flag)
                {
                    return;
                }
                if (BaseForm.GetDialogWorkSpace(guid) == null)
                {
                    return;
                }
                Stock stock = param as Stock;
                if (stock == null)
                {
                    return;
                }
                Lay lay = stock.Lay;
                string tempEventID = stock.CurEventID;
                string conditionStr = string.Empty;
                // A lay with no entry in pararmeter gets an empty condition, plus the cache suffix
                // when CacheEndDate is set.
                if (pararmeter.ContainsKey(lay.LayID))
                {
                    conditionStr = pararmeter[lay.LayID];
                }
                //处理添加有缓存刷新处理调的几个Event,在频率结束之前不更新
                if (stock.CacheEndDate != null && stock.CacheEndDate.Length > 0)
                {
                    conditionStr += ";" + xScaleField + "#" + stock.CacheEndDate + ":" + CommonMethod.GetTimeKey(DateTime.MaxValue);
                }
                // Only DTSServerRunSS uses the session path; every other run mode takes the
                // LuaDataDispatcher branch further down.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(lay.PortfolioID);
                    string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(lay.StrategyID);
                    string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(lay.VersionID);
                    CallBackClass.PSV psv = new CallBackClass.PSV();
                    psv.portfolioID = portfolioID;
                    psv.strategyID = strategyID;
                    psv.versionID = versionID;
                    IntPtr intPtr = IntPtr.Zero;
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (!CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            SSInfo info = new SSInfo();
                            CallBackClass.SsStatusDic[psv] = info;
                            CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, guid);
                        }
                        else
                        {
                            SSInfo info = CallBackClass.SsStatusDic[psv];
                            intPtr = info.SsSession;
                        }
                    }
                    if (intPtr == IntPtr.Zero)
                    {
                        // Between reads, this loop sends a Start when i is 0, 3 or 6 and a Query
                        // otherwise. Across the seven tries that gives Start, Query, Query, Start,
                        // Query, Query, Start, each followed by a 100 ms sleep while the session
                        // stays zero.
                        for (int i = 0; intPtr == IntPtr.Zero && i < 7; i++)
                        {
                            if (BaseForm.GetSystemDataHandler(guid) != null)
                            {
                                // The entry exists because it was either created or found under
                                // the lock above.
                                SSInfo info = CallBackClass.SsStatusDic[psv];
                                intPtr = info.SsSession;
                            }
                            else
                            {
                                return;
                            }
                            if (intPtr == IntPtr.Zero)
                            {
                                if (i % 3 == 0)
                                {
                                    CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, versionID, guid);
                                }
                                else
                                {
                                    CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, guid);
                                }
                                Thread.Sleep(100);
                            }
                        }
                    }


                    // The key is stock.CurRequestID, so a stock registered again with the same ID
                    // keeps its first field info.
                    if (!CallBackClass.EventFieldInfoDic.ContainsKey(stock.CurRequestID))
                    {
                        SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                        eventFieldInfo.EventID = tempEventID;
                        eventFieldInfo.SvnVersion = versionID;
                        eventFieldInfo.RequestID = stock.CurRequestID;
                        eventFieldInfo.PortfolioID = portfolioID;
                        eventFieldInfo.StrategyID = strategyID;
                        eventFieldInfo.Guid = guid;
                        eventFieldInfo.ReceiverFormList.Add(this);

                        // Same field selection as in the contrast registration: ServerField names
                        // split on ';' without empty entries, otherwise the lay's condition names.
                        if (lay.ServerField != null && lay.ServerField.Length > 0)
                        {
                            string[] fieldNames = lay.ServerField.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string field in fieldNames)
                            {
                                eventFieldInfo.FieldNameList.Add(field);
                            }
                        }
                        else
                        {
                            foreach (Condition condition in lay.Condition)
                            {
                                eventFieldInfo.FieldNameList.Add(condition.Name);
                            }
                        }

                        lock (CallBackClass.EventFieldInfoDic)
                        {
                            CallBackClass.EventFieldInfoDic.Add(stock.CurRequestID, eventFieldInfo);
                        }
                    }

                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.AutoRegistL2CSysOutputEvent(portfolioID, strategyID, versionID, guid, false, null);


                    if (BaseForm.GetSystemDataHandler(guid).ClientMode != ClientMode.BackgroundRunVM //正常运行模式下
                        || tempEventID == "_LuaOutputEvent") // 行情转储模式下，只发_LuaOutputEvent
                    {
                        ControlSSInstance.GetInstance().SendSynRequestMethod(tempEventID, strategyID, versionID, conditionStr, intPtr, stock.CurRequestID);
                    }

                    #region 注册策略版本状态的相关信息
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (!BaseForm.GetSystemDataHandler(Guid).AllPsvList.Contains(psv))
                        {
                            BaseForm.GetSystemDataHandler(Guid).AllPsvList.Add(psv);
                        }
                    }
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            SSInfo info = CallBackClass.SsStatusDic[psv];
                            SSInfo.RequestEventInfo requestEventInfo = new SSInfo.RequestEventInfo();
                            requestEventInfo.EventID = tempEventID;
                            requestEventInfo.Condition = conditionStr;
                            requestEventInfo.RequestID = stock.CurRequestID;
                            requestEventInfo.IsDonetStock = true;
                            info.RequestEventInfoList.Add(requestEventInfo);
                            if (BaseForm.GetSystemDataHandler(guid).SsRequestIdDic.ContainsKey(psv))
                            {
                                Dictionary<int, int> requestIds = BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv];
                                // As in the contrast path, the stock's request ID is stored as
                                // both key and value in the per-key request map.
                                requestIds[stock.CurRequestID] = stock.CurRequestID;
                            }
                            else
                            {
                                Dictionary<int, int> requestIds = new Dictionary<int, int>();
                                requestIds[stock.CurRequestID] = stock.CurRequestID;
                                BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv] = requestIds;
                            }
                        }
                    }
                    #endregion
                }
                else//兼容老版本历史逻辑其他的查询方式
                {
                    // The dispatcher receives the request ID by ref and may hand back a different
                    // one, so the value is written back to the stock and appended to its RequestID
                    // list after the data request.
                    int currentRequestID = stock.CurRequestID;
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(tempEventID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(tempEventID, conditionStr, guid, ref currentRequestID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(tempEventID, currentRequestID);
                    stock.CurRequestID = currentRequestID;
                    stock.RequestID.Add(stock.CurRequestID);
                }
            }
            catch (Exception e)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "RegisterSS", e);
            }

        }
        #endregion

        #region 行情图表注册方式
        /// <summary>
        /// Returns the object that guards dicStock, so other code in this assembly can lock on the
        /// same object as this control.
        /// </summary>
        internal object GetLock4DicStock()
        {
            return m_lock4DicStock;
        }
        /// <summary>
        /// Registers every stock in dicStock with the LuaDataDispatcher, building each condition as
        /// RegisterSS does. Unlike the legacy branch of RegisterSS, it neither unregisters first
        /// nor requests data, and it iterates dicStock without taking the dicStock lock.
        /// </summary>
        public void RegisterSS4PureLua()
        {
            foreach (Stock stock in dicStock.Values)
            {
                Lay lay = stock.Lay;

                string tempEventID = stock.CurEventID;

                string conditionStr = string.Empty;
                if (pararmeter.ContainsKey(lay.LayID))
                {
                    conditionStr = pararmeter[lay.LayID];
                }
                    // 处理添加有缓存刷新处理调的几个Event,在频率结束之前修改
                    if (stock.CacheEndDate != null && stock.CacheEndDate.Length > 0)
                    {
                        conditionStr += ";" + xScaleField + "#" + stock.CacheEndDate + ":" + CommonMethod.GetTimeKey(DateTime.MaxValue);
                    }

                // The dispatcher may replace the ID through the ref parameter, so the value is
                // written back to the stock before it is recorded.
                int currentRequestID = stock.CurRequestID;
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(tempEventID, conditionStr, guid, ref currentRequestID, this);
                stock.CurRequestID = currentRequestID;
                stock.RequestID.Add(stock.CurRequestID);
            }
        }
        #endregion

        #region ResetDataSource
        /// <summary>
        /// For each stock whose lay has a MainLayID other than -1, moves every series and title
        /// from its panel into the panel of the stock whose lay ID equals that MainLayID, then
        /// removes the emptied panel.
        /// </summary>
        public void SetMainGraph()
        {
            List<Stock> cacheStock = new List<Stock>();
            foreach (Stock stock   in dicStock.Values)
            {
                if (stock.Lay.MainLayID != -1)
                {
                    cacheStock.Add(stock);
                    foreach (Stock TempStock in dicStock.Values)
                    {
                        if (TempStock.Lay.LayID == stock.Lay.MainLayID)
                        {
                            // The series are copied to a separate list first because the loop
                            // below removes them from the source SeriesDic.
                            List<BaseSeries> seriesList = new List<BaseSeries>();
                            foreach (BaseSeries series in dicChartPanel[stock.PanelID].SeriesDic.Values)
                            {
                                seriesList.Add(series);
                            }
                            // The target panel's highest z-order is read once before the moves, so
                            // every moved series gets the same value; for example, with a highest
                            // of 4 all moved series get 5 and draw above the target's own series.
                            int maximunZOrder = GetMaximalZOrder(TempStock.PanelID);
                            foreach (BaseSeries series in seriesList)
                            {
                                dicChartPanel[stock.PanelID].SeriesDic.Remove(series.Name);
                                dicChartPanel[TempStock.PanelID].SeriesDic.Add(series.Name,series);
                                series.ZOrder = maximunZOrder + 1;
                                // A candle series adds its open, close, low and high fields to the
                                // target's Y-scale fields, while any other series adds its own
                                // name, so the target's Y range takes in the moved data.
                                if (series.SeriesType == SeriesType.CandleSeries)
                                {
                                    CandleSeries candleSeries = series as CandleSeries;
                                    dicChartPanel[TempStock.PanelID].YScaleField.AddRange(new string[]{candleSeries.OpenField,candleSeries.CloseField,candleSeries.LowField,candleSeries.HighField});
                                }
                                else
                                {
                                    dicChartPanel[TempStock.PanelID].YScaleField.Add(series.Name); 
                                }
                            }
                            foreach (UserDefinedTitle title in  dicChartPanel[stock.PanelID].TitleFieldList)
                            {
                                dicChartPanel[TempStock.PanelID].TitleFieldList.Add(title);
                            }
                            // The child panel is dropped only after a main stock is found; a stock
                            // whose MainLayID matches no lay keeps its own panel.
                            dicChartPanel.Remove(stock.PanelID);
                        }
                    }
                }
            }
            // Sizes are recomputed once, after all merges are done.
            this.ResetSizeSMGraph();
            ResetSize();
        }
        #endregion

        #region 右键菜单
        /// <summary>
        /// Returns the context menu's own item collection, so changes made by the caller show up in
        /// the live menu.
        /// </summary>
        public System.Windows.Forms.ToolStripItemCollection GetRightMenuItem()
        {
            return cms.Items;
        }
        #endregion
    }
}
