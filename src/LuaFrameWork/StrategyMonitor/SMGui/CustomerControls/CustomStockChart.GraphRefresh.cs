/*
 * Keeps a StockChartX chart in step with incoming strategy data and with what the user does on it.
 * Mouse and dialog handlers turn the canbUpdate flag on and off, and three endless loops post tick
 * handlers to the UI thread at fixed intervals. RefreshGraph rebuilds the DicSymbol map from the
 * layers it is given, sets up chart series for each symbol and starts one registration thread per
 * symbol. LocateCrossHair moves the crosshair onto a record's close value and refreshes the series
 * form. Init builds the panel, menus and series form once, and InitEvent and RemoveEvent keep each
 * chart event subscription in a stored delegate field so it can be removed again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Data;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;
using System.Runtime.Serialization.Formatters.Binary;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui.Common;
using Newtonsoft.Json;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class CustomStockChart : UserControl,IEventListener, IDisplayGUIData
    {
        /// <summary>
        /// Marker for a record with no data: LocateCrossHair compares GetValue results against it,
        /// and a match gives no Y pixel, so the crosshair keeps its previous height.
        /// </summary>
        private const double NO_VALUE = -987654321d;
        /// <summary>
        /// Series type made by casting a raw integer; Init adds a "value1" series of this type to
        /// the first chart panel it creates.
        /// </summary>
        private const SeriesType VALUE_SERIES_TYPE = (SeriesType)501;

        #region 事件
        /// <summary>
        /// Cancelling a chart dialog sets canbUpdate back to true, as a left-button release and a
        /// right-click also do.
        /// </summary>
        private void axStockChartX_DialogCancel(object sender, EventArgs e)
        {
            canbUpdate = true;
        }

        private void axStockChartX_OnLButtonUp(object sender, EventArgs e)
        {
            canbUpdate = true;
        }
        /// <summary>
        /// canbUpdate stays false from a left press until OnLButtonUp, DialogCancel or OnRButtonUp
        /// sets it again, so a press whose release is never reported leaves it false.
        /// </summary>
        private void axStockChartX_OnLButtonDown(object sender, EventArgs e)
        {
            canbUpdate = false;
        }

        /// <summary>
        /// Every context menu item is made visible again before each showing, so an item hidden at
        /// some earlier point does not stay hidden.
        /// </summary>
        private void axStockChartX_OnRButtonUp(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in cmsChart.Items)
            {
                item.Visible = true;
            }
            // The cast needs e to be a MouseEventArgs, or it throws InvalidCastException; the menu
            // opens at the event's X and Y relative to this control.
            cmsChart.Show(this, ((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);
            canbUpdate = true;            
        }

        /// <summary>
        /// Clears appendLine once the user finishes drawing on the chart.
        /// </summary>
        private void axStockChartX_UserDrawingComplete(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e)
        {
            appendLine = false;
        }
        /// <summary>
        /// After a scroll, the Y scale is worked out again for the records now in view.
        /// </summary>
        private void axStockChartX_Scroll(object sender, EventArgs e)
        {
            setYScale();
        }
        private void tsmiLockMenu_Click(object sender, EventArgs e)
        {
            // Flips the lock flag and copies it into the menu check mark so the two always agree.
            lockMenu = !lockMenu;
            tsmiLockMenu.Checked = lockMenu;
        }

        /// <summary>
        /// Writes each symbol's DicMsgShow with BinaryFormatter to a file named after its EventID,
        /// relative to the working directory. FileMode.Create overwrites an existing file, so two
        /// symbols with the same EventID leave only the one written last.
        /// </summary>
        private void menuItemSaveData_Click(object sender, EventArgs e)
        {
            FileStream fs;
            BinaryFormatter bf;
            foreach (Symbol symbol in DicSymbol.Values)
            {
                fs = new FileStream(symbol.EventID, FileMode.Create);
                bf = new BinaryFormatter();
                bf.Serialize(fs, symbol.DicMsgShow);
                fs.Dispose();
            }
        }

        #endregion

        #region Timer

        /// <summary>
        /// Never returns. Every 50 ms it posts tmrDrawTitleTick to the UI thread, but only while
        /// the window handle exists and the control is not disposed. BeginInvoke does not wait for
        /// the tick, so ticks pile up in the queue if each takes longer than 50 ms.
        /// </summary>
        private void drawTitleLoop()
        {
            while (true)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new TmrDrawTitleDelegate(tmrDrawTitleTick));
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Same pattern every 300 ms for tmrSymbolTick, gated by graphLoopFlag as well;
        /// GetTimerEnabled reports that same flag.
        /// </summary>
        private void buildGraphLoop()
        {
            while (true)
            {
                if (graphLoopFlag && this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new TmrSymbolDelegate(tmrSymbolTick));
                }
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Same pattern every 1000 ms for tmrOldMsgTick, gated by oldMsgLoopFlag.
        /// </summary>
        private void buildOldMsgLoop()
        {
            while (true)
            {
                if (oldMsgLoopFlag && this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new TmrOldMsgDelegate(tmrOldMsgTick));
                }
                Thread.Sleep(1000);
            }
        }
        #endregion
        
        /// <summary>
        /// Replays a0909.csv from the startup folder ten times. Each CSV line becomes one message
        /// per symbol and is passed to OnSSEventMessage, the same entry point that handles server
        /// messages. If the file is missing, nothing happens.
        /// </summary>
        public void LoadVirtualData()
        {
            // j is never reset between passes, so each line across all ten passes is stamped one
            // day later than the line before.
            int j = 0;
            if (File.Exists(Application.StartupPath + "\\a0909.csv"))
            {
                Random r = new Random();
                for (int i = 0; i < 10; i++)
                {
                    // The file is opened again for each pass and read from the start.
                    FileStream fileStream = new FileStream(Application.StartupPath + "\\a0909.csv", FileMode.Open, FileAccess.Read);
                    StreamReader DataReader = new StreamReader(fileStream);
                    DataReader.BaseStream.Seek(0, SeekOrigin.Begin);
                    while (DataReader.Peek() > -1)
                    {
                        DateTime newDate = DateTime.Now.AddDays(j);
                        j++;
                        // Each part is zero-padded to two digits, so month 3 becomes "03" and
                        // month 11 stays "11". The date string is year, month, day, hour and
                        // minute followed by eight zeros.
                        string month = (newDate.Month.ToString().Length == 1) ? "0" + newDate.Month.ToString() : newDate.Month.ToString();
                        string day = (newDate.Day.ToString().Length == 1) ? "0" + newDate.Day.ToString() : newDate.Day.ToString();
                        string hour = (newDate.Hour.ToString().Length == 1) ? "0" + newDate.Hour.ToString() : newDate.Hour.ToString();
                        string minute = (newDate.Minute.ToString().Length == 1) ? "0" + newDate.Minute.ToString() : newDate.Minute.ToString();
                        string date = newDate.Year + month + day + hour + minute + "00000000";

                        // Each line needs at least 16 comma-separated columns because index 15 is
                        // read; a shorter line throws IndexOutOfRangeException. values holds
                        // columns 3 to 9, 12, 14 and 15 in that order.
                        string[] messageLine = DataReader.ReadLine().Split(',');
                        string[] values = { messageLine[3], messageLine[4], messageLine[5], messageLine[6], messageLine[7], messageLine[8], messageLine[9], messageLine[12], messageLine[14], messageLine[15] };

                        foreach (Symbol symbol in DicSymbol.Values)
                        {
                            SSMessageContainer sm = new SSMessageContainer();
                            // Assumes each symbol has at least one RequestID.
                            sm.RequestID = symbol.RequestID[0];
                            sm.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();

                            List<string> fieldList = new List<string>();

                            // The message carries the symbol's server field list when it has one;
                            // otherwise it carries the names of its Conditions.
                            if(symbol.ServerFieldList.Count > 0)
                            {
                                foreach (string str in symbol.ServerFieldList)
                                {
                                    fieldList.Add(str);
                                }
                            }
                            else
                            {
                                foreach (Condition condition in symbol.Fields)
                                {
                                    fieldList.Add(condition.Name);
                                }
                            }

                            foreach (string fieldName in fieldList)
                            {
                                SSMessageContainer.FieldInfo fi = new SSMessageContainer.FieldInfo();
                                fi.FieldName = fieldName;
                                sm.FieldInfoDic[fieldName] = fi;

                                // Date and time fields all get the same made-up timestamp. Price
                                // fields take columns from values, and ClearingPrice reuses the
                                // low price. _KlineSignal is r.Next(0, 4) + 1, which is 1 to 4.
                                // Any unlisted field gets a random integer from 0 up to, but not
                                // including, DEFAULT_SCALE_HIGH.
                                switch (fieldName)
                                {
                                    case "Date":
                                        fi.FieldValue = date;
                                        break;
                                    case "Time":
                                        fi.FieldValue = date;
                                        break;
                                    case "DateTime":
                                        fi.FieldValue = date;
                                        break;
                                    case "OpenPrice":
                                        fi.FieldValue = values[0];
                                        break;
                                    case "HighPrice":
                                        fi.FieldValue = values[1];
                                        break;
                                    case "LowPrice":
                                        fi.FieldValue = values[2];
                                        break;
                                    case "ClosePrice":
                                        fi.FieldValue = values[3];
                                        break;
                                    case "Volume":
                                        fi.FieldValue = values[4];
                                        break;
                                    case "OpenInterest":
                                        fi.FieldValue = 10000;
                                        break;
                                    case "ClearingPrice":
                                        fi.FieldValue = values[2];
                                        break;
                                    case "IssueCode":
                                        fi.FieldValue = symbol.IssueCode;
                                        break;
                                    case "MarketCode":
                                        fi.FieldValue = 0;
                                        break;
                                    case "Amount":
                                        fi.FieldValue = DEFAULT_SCALE_HIGH;
                                        break;
                                    case "_KlineSignal":
                                        fi.FieldValue = r.Next(0, 4) + 1;
                                        break;
                                    case "_KlineSignalPrice":
                                        fi.FieldValue = values[1];
                                        break;
                                    case "_KlineSignalExplain":
                                        fi.FieldValue = "";
                                        break;
                                    case "Zero":
                                        fi.FieldValue = 0;
                                        break;
                                    case "Ind1":
                                        fi.FieldValue = values[1];
                                        break;
                                    case "Ind2":
                                        fi.FieldValue = values[2];
                                        break;
                                    case "Ind3":
                                        fi.FieldValue = values[3];
                                        break;
                                    case "_TimeKey":
                                    case "LastTime":
                                        fi.FieldValue = date;
                                        break;
                                    default:
                                        fi.FieldValue = r.Next(0, DEFAULT_SCALE_HIGH);
                                        break;
                                }
                            }
                            // Each symbol gets its own message for the same CSV line.
                            OnSSEventMessage(sm);
                        }
                        // A 10 ms pause per line; this runs on the calling thread, so calling it
                        // on the UI thread blocks the UI for the whole replay.
                        Thread.Sleep(10);
                    }

                    DataReader.Dispose();
                    fileStream.Dispose();

                    // redrawGraph is set after each full pass, not after each line.
                    redrawGraph = true;
                }
            }
        }
                
        /// <summary>
        /// Does nothing unless crosshairs are on. currentRecord is first clamped into the visible
        /// range, with 0 treated as unset. For example, with records 100 to 160 visible, 0 or 170
        /// becomes 160 and 80 becomes 100.
        /// </summary>
        private void LocateCrossHair()
        {
            if (axStockChartX.CrossHairs)
            {
                if (currentRecord == 0)
                {
                    currentRecord = axStockChartX.LastVisibleRecord;
                }
                else if (currentRecord > axStockChartX.LastVisibleRecord)
                {
                    currentRecord = axStockChartX.LastVisibleRecord;
                }
                else if (currentRecord < axStockChartX.FirstVisibleRecord)
                {
                    currentRecord = axStockChartX.FirstVisibleRecord;
                }

                // X is the midpoint between the current and next record, measured from the first
                // visible record. For example, with first visible x 10, current x 50 and next x
                // 56: 56 - 10 + (50 - 56) / 2 = 46 - 3 = 43.
                int currentPoint = axStockChartX.GetXPixel(currentRecord + 1);
                int lineStart = axStockChartX.GetXPixel(axStockChartX.FirstVisibleRecord);
                int recordWith = axStockChartX.GetXPixel(currentRecord);

                // -1 means no Y found yet. Each symbol with a layer equal to the current panel
                // sets it, and because the break only leaves the layer loop, a later symbol in
                // DicSymbol can overwrite an earlier one.
                int currentColsePoint = -1;
                foreach (Symbol symbol in DicSymbol.Values)
                {
                    foreach (int layID in symbol.DicAllSeries.Keys)
                    {
                        if (layID == axStockChartX.CurrentPanel)
                        {
                            if (symbol.KlineSeries.Count > 0)
                            {
                                // If several series names contain ".close", the last one decides
                                // the Y value.
                                foreach (Symbol.SymbolSeries kline in symbol.KlineSeries)
                                {
                                    if (kline.Series.IndexOf(".close") != -1)
                                    {
                                        if (axStockChartX.GetValue(kline.Series, currentRecord) != NO_VALUE)
                                        {
                                            currentColsePoint = axStockChartX.GetYPixel(symbol.MainPanelID, axStockChartX.GetValue(kline.Series, currentRecord));
                                        }
                                        else
                                        {
                                            currentColsePoint = -1;
                                        }
                                    }
                                }
                                break;
                            }
                            else
                            {
                                // Without K-line series, the first series on the symbol's main
                                // panel is used. This assumes DicAllSeries has a MainPanelID key,
                                // or it throws KeyNotFoundException.
                                if (symbol.DicAllSeries[symbol.MainPanelID].SeriesList != null && symbol.DicAllSeries[symbol.MainPanelID].SeriesList.Count > 0)
                                {
                                    Symbol.SymbolSeries series = symbol.DicAllSeries[symbol.MainPanelID].SeriesList[0];
                                    if (axStockChartX.GetValue(series.Series, currentRecord) != NO_VALUE)
                                    {
                                        currentColsePoint = axStockChartX.GetYPixel(symbol.MainPanelID, axStockChartX.GetValue(series.Series, currentRecord));
                                        break;
                                    }
                                    else
                                    {
                                        currentColsePoint = -1;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                // When no value is found, the crosshair keeps the height it had last time, which
                // RefreshGraph starts at half the chart height.
                if (currentColsePoint < 0)
                {
                    currentColsePoint = yPixel;
                }

                // Alignments 1 and 3 shift X by rightMargin; other alignments use the raw offset.
                if (axStockChartX.Alignment == 1 || axStockChartX.Alignment == 3)
                {
                    axStockChartX.OffsetShowDrawCrossHairs(currentPoint - lineStart + (recordWith - currentPoint) / 2 + rightMargin, currentColsePoint);
                }
                else
                {
                    axStockChartX.OffsetShowDrawCrossHairs(currentPoint - lineStart + (recordWith - currentPoint) / 2, currentColsePoint);
                }

                // Stored so the next call has a height to fall back on.
                yPixel = currentColsePoint;

                if (this.ChartSeriesForm.Visible)
                {
                    // RightY is passed as 0 with mouseMove true, so the series form's RightY is
                    // reset to 0 on each crosshair move.
                    updateSeriesForm(0, true);
                }
            }
        }

        /// <summary>
        /// Walks up the parent chain until it finds a DTSTabPage, then selects the tab in its
        /// parent DTSTabControl whose Index matches the page's Index. If no ancestor is a tab page,
        /// it does nothing. The page's parent is assumed to be a DTSTabControl.
        /// </summary>
        public void SelectTabControl(Control subControl)
        {
            if (subControl.Parent != null)
            {
                DTSTabPage tabPage = subControl.Parent as DTSTabPage;
                if (tabPage != null)
                {
                    int pageIndex = tabPage.Index;
                    DTSTabControl tabControl = tabPage.Parent as DTSTabControl;
                    foreach (DTSTab tab in tabControl.Tabs)
                    {
                        if (tab.Index == pageIndex)
                        {
                            tab.SelectTab();
                        }
                    }
                }
                else
                {
                    SelectTabControl(subControl.Parent);
                }
            }
        }
        
        /// <summary>
        /// Does nothing without a system data handler for guid. A full reset happens only when some
        /// incoming layer ID is new or maps to a different issue code. A call that only drops
        /// layers, or repeats the same mapping, skips the reset and just stores the dictionary. Any
        /// exception is logged and swallowed, which can leave a reset half done.
        /// </summary>
        public void RefreshGraph(Dictionary<int, string> dicGraph)
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                try
                {
                    if (Sub.FocusGraph)
                    {
                        SelectTabControl(this);
                    }
                        
                    StartTimer();
                    bool init = false;
                    foreach (int layID in dicGraph.Keys)
                    {
                        // Only incoming keys are checked, so layers present before but missing now
                        // never trigger a reset on their own.
                        if (!this.dicGraph.ContainsKey(layID) || dicGraph[layID] != this.dicGraph[layID])
                        {
                            init = true;
                        }
                    }

                    #region init
                    if (init)
                    {
                        Dictionary<string, PriceTick> priceTickDic = new Dictionary<string, PriceTick>();
                        if (BaseForm.GetSystemDataHandler(guid) != null)
                        {
                            // A null price tick table from GetPriceTick is replaced by the empty
                            // dictionary, so the lookups below never see null.
                            priceTickDic = BaseForm.GetXmlHandler(guid).GetPriceTick() ?? priceTickDic;
                        }

                        firstUpdateGraph = true;
                        axStockChartX.DisplayTitles = false;
                        currentDateType = -1;
                        axStockChartX.DisplayTitleBorder = false;
                        lastFirstDate = serverDateTime;
                        hasKline = false;
                        // Resets view and edit state before any series is rebuilt; yPixel starts
                        // at mid-height so LocateCrossHair has a fallback before it finds any
                        // value.
                        yPixel = (axStockChartX.Height / 2);
                        
                        canbUpdate = true;
                        waitToUpdate = false;
                        lastRecordCount = 0;
                        appendIndicator = false;
                        appendLine = false;                        
                        hasGetTimeKey = false;
                        userZoomGraph = false;                        
                        lockMenu = false;
                        if (tsmiLockMenu != null)
                        {
                            tsmiLockMenu.Checked = false;
                        }

                        symbolObjectList.Clear();
                        inHandleMsgList.Clear();
                        // Looks up the linked sibling chart again before the symbol data is
                        // cleared.
                        getBackChart();

                        indicatorDic.Clear();
                        fixedDigitPane.Clear();
                        allMsgList.Clear();

                        // Series, the stored graph map and symbols are all cleared before the new
                        // symbols are built from the argument.
                        axStockChartX.RemoveAllSeries();
                        this.dicGraph.Clear();
                        DicSymbol.Clear();

                        seriesList = new List<string>();
                        foreach (int layID in dicGraph.Keys)
                        {
                            // Layer IDs that Lay does not know are skipped silently.
                            if (Lay.ContainsKey(layID))
                            {
                                string issueCode = dicGraph[layID];

                                Lay lay = Lay[layID];

                                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(lay.PortfolioID);
                                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(lay.StrategyID);
                                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(lay.VersionID);
                                // Each free-running event layer gets its own Symbol under the
                                // issue code plus a new GUID, so the same code can appear several
                                // times. Other layers share one Symbol per issue code, and further
                                // layers for that code are only added to its DicLay.
                                if (lay.FreeRunningEvent)
                                {
                                    Symbol symbol = new Symbol();
                                    symbol.IssueCode = issueCode;
                                    // Only the text after the first '#' is kept as the issue code,
                                    // so "A#B" becomes "B". The DicSymbol key for shared symbols
                                    // still uses the full string.
                                    if (issueCode.IndexOf("#") != -1)
                                    {
                                        symbol.IssueCode = issueCode.Substring(issueCode.IndexOf("#") + 1);
                                    }
                                    symbol.HasMsg = false;
                                    symbol.EventID = lay.EventID;
                                    symbol.PortfolioID = portfolioID;
                                    symbol.StrategyID = strategyID;
                                    symbol.VersionID = versionID;
                                    symbol.ChangeCycle = true;

                                    // isTestVersion is a single shared field, so the symbol built
                                    // last decides it. A version whose second '_'-separated part
                                    // is "2", such as "x_2" or "x_2_y", sets it to true. A null
                                    // versionID throws, which the catch logs and turns into false.
                                    isTestVersion = false;
                                    try
                                    {
                                        if (versionID.IndexOf("_") != -1)
                                        {
                                            string[] vs = versionID.Split('_');
                                            if (vs[1] == "2")
                                            {
                                                isTestVersion = true;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        SMExceptionLog.RecordExceptionLog(this.GetType().Name, "RefreshGraph", ex);
                                        isTestVersion = false;
                                    }

                                    foreach (Condition fieldInfo in lay.Condition)
                                    {
                                        symbol.Fields.Add(fieldInfo);
                                    }
                                    symbol.Condition = dicGraph[layID];
                                    // mainEventId likewise ends up with the EventID of the last
                                    // layer processed.
                                    mainEventId = lay.EventID;
                                    if (!symbol.DicLay.ContainsKey(layID))
                                    {
                                        symbol.DicLay.Add(layID, Lay[layID]);
                                    }

                                    string code = symbol.IssueCode;

                                    // PriceTick keeps its default when the code has no entry in
                                    // the tick table.
                                    if (priceTickDic.ContainsKey(code))
                                    {
                                        symbol.PriceTick = Convert.ToDouble(priceTickDic[code].Tick);
                                    }

                                    string strTemp = issueCode + System.Guid.NewGuid().ToString();
                                    symbol.MainLayID = layID;
                                    if (lay.ServerField != null && lay.ServerField.Length > 0)
                                    {
                                        // Empty entries are dropped, so "Open;;Close;" gives Open
                                        // and Close.
                                        string[] fieldList = lay.ServerField.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                        foreach (string str in fieldList)
                                        {
                                            symbol.ServerFieldList.Add(str);
                                        }
                                    }
                                    
                                    DicSymbol.Add(strTemp, symbol);
                                }
                                else
                                {
                                    if (!DicSymbol.ContainsKey(issueCode))
                                    {
                                        Symbol symbol = new Symbol();
                                        symbol.IssueCode = issueCode;
                                        if (issueCode.IndexOf("#") != -1)
                                        {
                                            symbol.IssueCode = issueCode.Substring(issueCode.IndexOf("#") + 1);
                                        }
                                        symbol.HasMsg = false;
                                        symbol.EventID = lay.EventID;
                                        symbol.PortfolioID = portfolioID;
                                        symbol.StrategyID = strategyID;
                                        symbol.VersionID = versionID;
                                        symbol.ChangeCycle = true;

                                        isTestVersion = false;
                                        try
                                        {
                                            if (versionID.IndexOf("_") != -1)
                                            {
                                                string[] vs = versionID.Split('_');
                                                if (vs[1] == "2")
                                                {
                                                    isTestVersion = true;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            SMExceptionLog.RecordExceptionLog(this.GetType().Name, "RefreshGraph", ex);
                                            isTestVersion = false;
                                        }

                                        foreach (Condition fieldInfo in lay.Condition)
                                        {
                                            symbol.Fields.Add(fieldInfo);
                                        }
                                        symbol.Condition = dicGraph[layID];
                                        mainEventId = lay.EventID;
                                        if (!symbol.DicLay.ContainsKey(layID))
                                        {
                                            symbol.DicLay.Add(layID, Lay[layID]);
                                        }

                                        string code = symbol.IssueCode;

                                        if (priceTickDic.ContainsKey(code))
                                        {
                                            symbol.PriceTick = Convert.ToDouble(priceTickDic[code].Tick);
                                        }

                                        symbol.MainLayID = layID;

                                        if (lay.ServerField != null && lay.ServerField.Length > 0)
                                        {
                                            string[] fieldList = lay.ServerField.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                            foreach(string str in fieldList)
                                            {
                                                symbol.ServerFieldList.Add(str);
                                            }
                                        }
                                        DicSymbol.Add(issueCode, symbol);
                                    }
                                    else
                                    {
                                        if (!DicSymbol[issueCode].DicLay.ContainsKey(layID))
                                        {
                                            DicSymbol[issueCode].DicLay.Add(layID, Lay[layID]);
                                        }
                                    }
                                }
                            }
                        }
                        // Order matters here: XML setup, then chart series for every symbol, then
                        // registration threads, then panel heights.
                        initForXml();
                        foreach (Symbol symbol in DicSymbol.Values)
                        {
                            initChart(symbol);
                        }

                        foreach (Symbol symbol in DicSymbol.Values)
                        {
                            // One background thread per symbol runs registerSS, so registration
                            // does not block the UI and does not keep the process alive on exit.
                            ParameterizedThreadStart ParStart = new ParameterizedThreadStart(registerSS);
                            new Thread(ParStart) { IsBackground = true }.Start(symbol);
                        }

                        setPanelHeight();
                    }
                    #endregion
                    // Stores the caller's dictionary object itself, so later changes the caller
                    // makes to it also change what the next call is compared against.
                    this.dicGraph = dicGraph;
                    this.ContextMenuStrip = cmsChart;
                    this.BringToFront();

                    // The custom cycle menu item is removed once more than one symbol is charted.
                    if(DicSymbol.Count > 1)
                        if (tsmiCustomCycle != null)
                        {
                            cmsChart.Items.Remove(tsmiCustomCycle);
                        }                    
                }
                catch (Exception ex)
                {
                    SMExceptionLog.RecordExceptionLog(this.GetType().Name, "RefreshGraph", ex);
                }
            }
        }

        /// <summary>
        /// Reports graphLoopFlag, the flag that also gates the 300 ms graph loop.
        /// </summary>
        public bool GetTimerEnabled()
        {
            if (graphLoopFlag)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Each handler is kept in a field so RemoveEvent can unsubscribe the same delegate
        /// instance; a freshly created delegate would have to match by target and method instead.
        /// </summary>
        private void InitEvent()
        {
            axStockChartX_OnRButtonUp_Event = new EventHandler(axStockChartX_OnRButtonUp);
            axStockChartX.OnRButtonUp += axStockChartX_OnRButtonUp_Event;

            axStockChartX_Scroll_Event = new EventHandler(axStockChartX_Scroll);
            axStockChartX.Scroll += axStockChartX_Scroll_Event;

            axStockChartX_PreviewKeyDown_Event = new PreviewKeyDownEventHandler(axStockChartX_PreviewKeyDown);
            axStockChartX.PreviewKeyDown += axStockChartX_PreviewKeyDown_Event;

            axStockChartX_DoubleClickEvent_Event = new EventHandler(axStockChartX_DoubleClickEvent);
            axStockChartX.DoubleClickEvent += axStockChartX_DoubleClickEvent_Event;

            axStockChartX_MouseMoveEvent_Event = new AxSTOCKCHARTXLib._DStockChartXEvents_MouseMoveEventHandler(axStockChartX_MouseMoveEvent);
            axStockChartX.MouseMoveEvent += axStockChartX_MouseMoveEvent_Event;

            axStockChartX_ItemRightClick_Event = new AxSTOCKCHARTXLib._DStockChartXEvents_ItemRightClickEventHandler(axStockChartX_ItemRightClick);
            axStockChartX.ItemRightClick += axStockChartX_ItemRightClick_Event;

            axStockChartX_Resize_Event = new EventHandler(axStockChartX_Resize);
            axStockChartX.Resize += axStockChartX_Resize_Event;

            axStockChartX_ShowDialog_Event = new EventHandler(axStockChartX_ShowDialog);
            axStockChartX.ShowDialog += axStockChartX_ShowDialog_Event;

            axStockChartX_HideDialog_Event = new EventHandler(axStockChartX_HideDialog);
            axStockChartX.HideDialog += axStockChartX_HideDialog_Event;

            axStockChartX_DialogCancel_Event = new EventHandler(axStockChartX_DialogCancel);
            axStockChartX.DialogCancel += axStockChartX_DialogCancel_Event;

            axStockChartX_OnLButtonDown_Event = new EventHandler(axStockChartX_OnLButtonDown);
            axStockChartX.OnLButtonDown += axStockChartX_OnLButtonDown_Event;

            axStockChartX_OnLButtonUp_Event = new EventHandler(axStockChartX_OnLButtonUp);
            axStockChartX.OnLButtonUp += axStockChartX_OnLButtonUp_Event;

            axStockChartX_OnRButtonUp_Event = new EventHandler(axStockChartX_OnRButtonUp);
            axStockChartX.OnRButtonUp += axStockChartX_OnRButtonUp_Event;

            axStockChartX_UserDrawingComplete_Event = new AxSTOCKCHARTXLib._DStockChartXEvents_UserDrawingCompleteEventHandler(axStockChartX_UserDrawingComplete);
            axStockChartX.UserDrawingComplete += axStockChartX_UserDrawingComplete_Event;

            axStockChartX_MouseWheelEvent_Event = new AxSTOCKCHARTXLib._DStockChartXEvents_MouseWheelEventHandler(axStockChartX_MouseWheelEvent);
            axStockChartX.MouseWheelEvent += axStockChartX_MouseWheelEvent_Event;
        }

        private void RemoveEvent()
        {
            axStockChartX.OnRButtonUp -= axStockChartX_OnRButtonUp_Event;

            axStockChartX.Scroll -= axStockChartX_Scroll_Event;

            axStockChartX.PreviewKeyDown -= axStockChartX_PreviewKeyDown_Event;

            axStockChartX.DoubleClickEvent -= axStockChartX_DoubleClickEvent_Event;

            axStockChartX.MouseMoveEvent -= axStockChartX_MouseMoveEvent_Event;

            axStockChartX.ItemRightClick -= axStockChartX_ItemRightClick_Event;

            axStockChartX.Resize -= axStockChartX_Resize_Event;

            axStockChartX.ShowDialog -= axStockChartX_ShowDialog_Event;

            axStockChartX.HideDialog -= axStockChartX_HideDialog_Event;

            axStockChartX.DialogCancel -= axStockChartX_DialogCancel_Event;

            axStockChartX.OnLButtonDown -= axStockChartX_OnLButtonDown_Event;

            axStockChartX.OnLButtonUp -= axStockChartX_OnLButtonUp_Event;

            axStockChartX.OnRButtonUp -= axStockChartX_OnRButtonUp_Event;

            axStockChartX.UserDrawingComplete -= axStockChartX_UserDrawingComplete_Event;

            axStockChartX.MouseWheelEvent -= axStockChartX_MouseWheelEvent_Event;

            // This handler field may be unset, so it is removed only when it is not null.
            if (m_axStockChartX_OnLButtonDown_Event != null)
            {
                axStockChartX.OnLButtonDown -= m_axStockChartX_OnLButtonDown_Event;
            }
        }

        #region 基础方法
        /// <summary>
        /// Picks the LayGroup whose GroupID matches (the last match wins). The first layer with a
        /// Graph creates the main panel and the "value1" series and sets colours and Y alignment;
        /// if no layer has a Graph, no panel is added here.
        /// </summary>
        public void Init()
        {
            foreach (LayGroup lg in sub.LayGroup)
            {
                if (this.groupID == lg.GroupID)
                {
                    layGroup = lg;
                }
            }

            int mainPanelID;

            foreach(StrategyMonitor.SMGui.Common.Lay lay in Lay.Values)
            {
                if (lay.Graph != null)
                {
                    mainPanelID = axStockChartX.AddChartPanel();
                    axStockChartX.AddSeries("value1", VALUE_SERIES_TYPE, mainPanelID);
                    this.BackColor = lay.BgColor;
                    axStockChartX.Visible = true;
                    axStockChartX.ChartBackColor = lay.BgColor;
                    axStockChartX.BringToFront();

                    axStockChartX.Alignment = lay.Graph.YAlignment;
                    break;
                }
            }

            axStockChartX.BarWidth = 1;
            axStockChartX.RightDrawingSpacePixels = 0;
            axStockChartX.ThreeDStyle = false;
            axStockChartX.DisplayTitleBorder = false;
            axStockChartX.DisplayTitles = false;
            axStockChartX.XGrid = false;

            InitEvent();
            tsmiScaleAlignRight.Checked = true;
            tsmiScaleAlignLeft.Checked = false;
            tsmiLeftClickValuePanel.Checked = true;

            // One Add Line menu entry per StudyType name. Its title comes from
            // StockChartConsts.lineType, indexed by the enum's numeric value, and its Tag keeps
            // the name for tsmiItem_Click. A lineType array shorter than the largest enum value
            // throws here.
            foreach (string strType in Enum.GetNames(typeof(StudyType)))
            {
                string strTitle = StockChartConsts.lineType[Convert.ToInt32(Enum.Parse(typeof(StudyType), strType))];
                ToolStripMenuItem ts = new ToolStripMenuItem(strTitle);
                ts.Tag = strType;
                ts.Click += new EventHandler(tsmiItem_Click);
                tsmiAddLine.DropDownItems.Add(ts);
            }

            // The series form is registered with the dialog workspace for this guid.
            this.ChartSeriesForm = new ChartSeriesForm();
            this.ChartSeriesForm.ShowInTaskbar = false;
            BaseForm.GetDialogWorkSpace(guid).ChartSeriesFormList.Add(this.ChartSeriesForm);

            initCMS();
        }

        /// <summary>
        /// Reads the single last character of each of the first two ';'-separated scope parts as a
        /// group ID. A scope whose parts end in '3' and '5' gives 3 and 5; a two-digit group keeps
        /// only its last digit. Parse errors, or fewer than two parts, are logged and leave
        /// backCustomStockChart null.
        /// </summary>
        private void getBackChart()
        {
            try
            {
                if (sub != null && sub.SubAction != null && sub.SubAction.ActionReceiver != null)
                {
                    string receiverScope = sub.SubAction.ActionReceiver.ReceiverScope;
                    vkKey_ChangeGraph = sub.SubAction.VkKey;
                    string[] actionScope = receiverScope.Split(';');
                    int forwardGroupID = Int32.Parse(actionScope[0].Substring(actionScope[0].Length - 1, 1));
                    int backGroupID = Int32.Parse(actionScope[1].Substring(actionScope[1].Length - 1, 1));

                    // Only charts whose own group is one of the two IDs look for a partner. Both
                    // branches set the same field, so the last matching sibling in Controls order
                    // wins.
                    if (forwardGroupID == groupID || backGroupID == groupID)
                    {
                        if (this.Parent != null)
                        {
                            foreach (Control ctrl in this.Parent.Controls)
                            {
                                CustomStockChart tmpCustomStockChart = ctrl as CustomStockChart;
                                if (tmpCustomStockChart != null && tmpCustomStockChart != this)
                                {
                                    if (tmpCustomStockChart.groupID == forwardGroupID)
                                    {
                                        backCustomStockChart = tmpCustomStockChart;
                                    }
                                    else if (tmpCustomStockChart.groupID == backGroupID)
                                    {
                                        backCustomStockChart = tmpCustomStockChart;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "getBackChart", ex);
                backCustomStockChart = null;
            }

        }

        /// <summary>
        /// RightY changes only when mouseMove is true. TimeKey is reset to a placeholder before
        /// updateDataByRecord runs for currentRecord, and the form is then invalidated so it
        /// repaints.
        /// </summary>
        private void updateSeriesForm(double rightY, bool mouseMove)
        {
            this.ChartSeriesForm.TimeKey = "──";
            if (mouseMove)
            {
                this.ChartSeriesForm.RightY = rightY;
            }
            this.ChartSeriesForm.CurrentPanel = axStockChartX.CurrentPanel;
            this.ChartSeriesForm.CurrentInterval = interval;
            updateDataByRecord(currentRecord);
            this.ChartSeriesForm.Invalidate();
        }
        #endregion
        /// <summary>
        /// Wraps bottomMargin directly, without any range check.
        /// </summary>
        public int BottomMargin
        {
            get 
            {
                return bottomMargin;
            }
            set
            {
                bottomMargin = value;
            }
        }
    }
}
