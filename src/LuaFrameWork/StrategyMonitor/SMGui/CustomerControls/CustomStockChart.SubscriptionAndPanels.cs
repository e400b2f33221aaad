/*
 * Subscribes each chart symbol to event data, builds chart panels and series from the symbol's
 * layout descriptions, stacks those panels vertically, and hands incoming event messages to the UI
 * thread for drawing, optionally first passing them through a Lua function. registerSS runs on
 * background threads started by getOldMsg. It waits on the shared CallBackClass.SsStatusDic,
 * always under a lock on that dictionary, until a session exists for the
 * portfolio/strategy/version key. It then records the request in EventFieldInfoDic, SsStatusDic
 * and the data handler, and sends it. initChart fills each symbol's DicAllSeries and panel IDs,
 * which setPanelHeight reads, so it must run first. OnSSEventMessage finds its target symbol
 * through the request IDs that registerSS appends to Symbol.RequestID, and the time window comes
 * from the startTimeKey/endTimeKey fields that registerSS and getOldMsg share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using STOCKCHARTXLib;
using AxSTOCKCHARTXLib;
using StrategyMonitor.SMGui.Utils;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;
using LuaInterface;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.Server;
using LuaFrameWork.Server;


namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class CustomStockChart : UserControl, IEventListener, IDisplayGUIData
    {
        /// <summary>
        /// Takes an object so it can serve as the ParameterizedThreadStart body in getOldMsg; any
        /// value that is not a Symbol does nothing. Nothing is registered when the data handler for
        /// guid is missing or the workspace form handle is zero.
        /// </summary>
        private void registerSS(object value)
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                {
                    if (value is Symbol)
                    {
                        Symbol symbol = value as Symbol;
                        // Every call appends a new request ID, so a symbol collects IDs across
                        // repeated registrations until initChart clears them; OnSSEventMessage
                        // routes a message to the symbol whose list holds its request ID.
                        int requestID = CallBackClass.GetRequestID();//给ss的请求号赋值
                        symbol.RequestID.Add(requestID);
                        // The symbol's IDs are turned into strings by the data handler, and these
                        // strings make up the PSV key that identifies the session in SsStatusDic
                        // and the handler's dictionaries.
                        string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(symbol.PortfolioID);
                        string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(symbol.StrategyID);
                        string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(symbol.VersionID);
                        string eventID = symbol.EventID;
                        CallBackClass.PSV psv = new CallBackClass.PSV();
                        psv.portfolioID = portfolioID;
                        psv.strategyID = strategyID;
                        psv.versionID = versionID;
                        // The session starts as zero, so this branch is always taken and the
                        // session is always read from SsStatusDic rather than reused from an
                        // earlier call.
                        IntPtr ssSession = IntPtr.Zero;
                        if (ssSession == IntPtr.Zero)
                        {
                            lock (CallBackClass.SsStatusDic)
                            {
                                // Only the first registration for a PSV key creates its SSInfo and
                                // sends the Query; later registrations for an equal key skip this
                                // and simply wait for the same session.
                                if ((CallBackClass.SsStatusDic.ContainsKey(psv) == false))
                                {
                                    SSInfo siPortInfo = new SSInfo();
                                    CallBackClass.SsStatusDic[psv] = siPortInfo;
                                    CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, guid);
                                }
                            }

                            // Polls every 200 ms until some other code stores a non-zero SsSession
                            // in the SSInfo; there is no timeout, and the only other exit is the
                            // data handler disappearing, which ends the registration.
                            while (ssSession == IntPtr.Zero)
                            {
                                Thread.Sleep(200);
                                if (BaseForm.GetSystemDataHandler(guid) != null)
                                {
                                    lock (CallBackClass.SsStatusDic)
                                    {
                                        SSInfo ssInfo = CallBackClass.SsStatusDic[psv];
                                        ssSession = ssInfo.SsSession;
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }


                        // A value of -1 means the data type is not known yet, so the native call
                        // is made once per control; a negative answer stops the registration
                        // before any request is sent.
                        if (currentDateType == -1)
                        {
                            int getDataType = MethodFormCppDll.getEventDataType(CallBackClass.ClientSession, strategyID, eventID, versionID);
                            if (getDataType >= 0)
                            {
                                currentDateType = getDataType;
                            }
                            else
                            {
                                return;
                            }
                        }

                        // On a cycle change the window is rebuilt: the end key is the day after
                        // serverDateTime as year, two-digit month, two-digit day and eight zeros
                        // (a month of 3 becomes "03", a day of 12 stays "12", 16 characters in
                        // all), and the start key comes from getTimeKey.
                        if (symbol.ChangeCycle)
                        {
                            DateTime tempTime = serverDateTime.AddDays(1);
                            string tempMonth = tempTime.Month.ToString().Length != 1 ? tempTime.Month.ToString() : "0" + tempTime.Month;
                            string tempDay = tempTime.Day.ToString().Length != 1 ? tempTime.Day.ToString() : "0" + tempTime.Day;
                            endTimeKey = tempTime.Year + tempMonth + tempDay + "00000000";
                            startTimeKey = getTimeKey(mainEventId);
                            symbol.ChangeCycle = false;
                        }
                        // Because the request ID is new this entry is normally created; it names
                        // the fields to deliver and lists this control as a receiver.
                        // ServerFieldList, when non-empty, takes precedence over the names of
                        // symbol.Fields.
                        if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID) == false)
                        {
                            StrategyMonitor.Server.SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                            eventFieldInfo.Guid = guid;
                            eventFieldInfo.PortfolioID = portfolioID;
                            eventFieldInfo.EventID = eventID;
                            eventFieldInfo.SvnVersion = versionID;
                            eventFieldInfo.RequestID = requestID;
                            eventFieldInfo.StrategyID = strategyID;
                            eventFieldInfo.ReceiverFormList.Add(this);
                            if (symbol.ServerFieldList != null && symbol.ServerFieldList.Count > 0)
                            {
                                foreach (string field in symbol.ServerFieldList)
                                {
                                    eventFieldInfo.FieldNameList.Add(field);
                                }
                            }
                            else
                            {
                                foreach (Condition condition in symbol.Fields)
                                {
                                    eventFieldInfo.FieldNameList.Add(condition.Name);
                                }
                            }
                            lock (CallBackClass.EventFieldInfoDic)
                            {
                                CallBackClass.EventFieldInfoDic[requestID] = eventFieldInfo;
                            }
                        }

                        {
                            // The time range is appended only for symbols that have candle series,
                            // outside the test version, and when the data type is positive, giving
                            // "<condition>;<timeKeyField>#<start>:<end>".
                            string condition = symbol.Condition;
                            if (symbol.KlineSeries.Count > 0 && isTestVersion == false && currentDateType > 0)
                            {
                                condition += ";" + timeKeyField + "#" + startTimeKey + ":" + endTimeKey;
                            }
                            // The workspace may have closed while the data type was asked for;
                            // as in the wait above, the registration then stops.
                            DialogWorkSpace workSpace = BaseForm.GetDialogWorkSpace(guid);
                            SystemDataHanlder dataHandler = BaseForm.GetSystemDataHandler(guid);
                            if (workSpace == null || dataHandler == null)
                            {
                                return;
                            }
                            // The system output events for this portfolio/strategy/version are
                            // registered automatically before the event request itself.
                            workSpace.OutEventDispatcher.AutoRegistL2CSysOutputEvent(portfolioID, strategyID, versionID, guid, false);//自动订阅布控系统函数输出
                            // In BackgroundRunVM mode only the "_LuaOutputEvent" event is
                            // requested here; in every other mode each event is sent with its
                            // condition, session and request ID.
                            if (dataHandler.ClientMode != ClientMode.BackgroundRunVM || eventID == "_LuaOutputEvent")
                            {
                                //use strategy monitor api to subscribe event
                                ControlSSInstance.GetInstance().SendSynRequestMethod(eventID,strategyID, 
                                    versionID, condition, ssSession, requestID);
                            }
                            // The workspace may have closed while the request was sent; as in the wait
                            // above, the registration then stops.
                            if (BaseForm.GetSystemDataHandler(guid) == null)
                            {
                                return;
                            }


                            // The PSV key is added to the handler's AllPsvList once; the
                            // SsStatusDic lock also guards this list.
                            lock (CallBackClass.SsStatusDic)
                            {
                                if (BaseForm.GetSystemDataHandler(Guid).AllPsvList.Contains(psv) == false)
                                {
                                    BaseForm.GetSystemDataHandler(Guid).AllPsvList.Add(psv);
                                }
                            }

                            // The request is remembered under the session's SSInfo (event,
                            // condition, request ID) and in SsRequestIdDic, whose inner dictionary
                            // maps each request ID to itself and so works as a set; if the PSV
                            // entry has vanished, nothing is recorded.
                            lock (CallBackClass.SsStatusDic)
                            {
                                if (CallBackClass.SsStatusDic.ContainsKey(psv))
                                {
                                    SSInfo ssInfo = CallBackClass.SsStatusDic[psv];
                                    SSInfo.RequestEventInfo requestEventInfo = new SSInfo.RequestEventInfo();
                                    requestEventInfo.EventID = eventID;
                                    requestEventInfo.Condition = condition;
                                    requestEventInfo.RequestID = requestID;
                                    ssInfo.RequestEventInfoList.Add(requestEventInfo);

                                    if (BaseForm.GetSystemDataHandler(guid).SsRequestIdDic.ContainsKey(psv))
                                    {
                                        Dictionary<int, int> dic = BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv];
                                        dic[requestID] = requestID;

                                    }
                                    else
                                    {
                                        Dictionary<int, int> dic = new Dictionary<int, int>();
                                        dic[requestID] = requestID;

                                        BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv] = dic;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears all per-chart state on the symbol, then adds one chart panel per Lay and creates
        /// series for every draw point of every shape in it. The panel of the first Lay in DicLay's
        /// enumeration becomes MainPanelID.
        /// </summary>
        private void initChart(Symbol symbol)
        {
            symbol.AllSymbolSeries.Clear();
            symbol.KlineSeries.Clear();
            symbol.LineSeries.Clear();
            symbol.DicMsgShow.Clear();
            symbol.SignalObject.Clear();
            symbol.PriceObject = null;
            symbol.HistogramSeries = null;
            symbol.RequestID.Clear();
            symbol.ObjectColor = new List<Color>();
            if (symbol.DtSymbol != null)
            {
                symbol.DtSymbol.Clear();
            }
            bool isMainPanel = true;
            symbol.InitialDataTable();
            foreach (Lay lay in symbol.DicLay.Values)
            {
                // The panel number returned by the chart control is stored on the Lay and later
                // used as the key into DicAllSeries.
                int panel = axStockChartX.AddChartPanel();
                setPanelProperty(lay, panel, symbol);

                Symbol.PanelProperty panelPro = new Symbol.PanelProperty();
                List<Symbol.SymbolSeries> seriesList = new List<Symbol.SymbolSeries>();
                panelPro.SeriesList = seriesList;
                panelPro.PanelLay = lay;
                lay.CurrentPanel = panel;
                if (isMainPanel)
                {
                    symbol.MainPanelID = panel;
                    isMainPanel = false;
                }

                for (int i = 0; i < lay.Graph.Shape.Count; i++)
                {

                    Shape shape = lay.Graph.Shape[i];
                    List<string> barFieldName = new List<string>();
                    for (int f = 0; f < shape.DrawPointIndex.Count; f++)
                    {
                        // A draw point holds a field index, possibly followed by ";" and more
                        // text, which is cut off: "3;x" becomes "3" and selects symbol.Fields[3].
                        // A non-numeric or out-of-range index is logged and that draw point is
                        // skipped.
                        string tempField = shape.DrawPointIndex[f].Value;
                        if (tempField.IndexOf(';') >= 0)
                        {
                            tempField = tempField.Substring(0, tempField.IndexOf(";"));//去除支持函数
                        }
                        string name = "";//获取序列的名字
                        try
                        {
                            name = symbol.Fields[Convert.ToInt32(tempField)].Name.ToString();
                        }
                        catch (Exception ex)
                        {
                            SMExceptionLog.RecordExceptionLog(this.GetType().Name + "", "initChart", ex);
                            continue;
                        }
                        // Names are checked against the control-wide seriesList, which this method
                        // does not clear, and a repeat gets its count appended: the first
                        // "AB_Close" stays as is, the second becomes "AB_Close1" and the third
                        // "AB_Close2".
                        string seriesName = symbol.IssueCode + "_" + name;
                        int repeatCount = 0;
                        foreach (string tempName in this.seriesList)
                        {
                            if (tempName == seriesName)
                            {
                                repeatCount++;
                            }
                        }
                        this.seriesList.Add(seriesName);//保存序列，进而判断是否重名
                        if (repeatCount > 0)
                        {
                            seriesName += repeatCount.ToString();
                        }
                        Symbol.SymbolSeries symbolSeries = new Symbol.SymbolSeries();
                        symbolSeries.Series = seriesName;
                        symbolSeries.Field = name;
                        symbolSeries.LayID = lay.LayID;
                        // Shape types: 0 line, 1 volume bar, 2 candle, 3 signal, 4 price line. For
                        // types 0 and 1, a missing or short DrawShapeElement list falls back to a
                        // default colour and a weight of 1.
                        switch (shape.ShapeType)//1.主图图线及图线柱子颜色
                        {
                            case 0:
                                axStockChartX.AddSeries(seriesName,
                                    SeriesType.stLineChart, panel);
                                try//没有的话使用默认颜色和大小
                                {
                                    axStockChartX.set_SeriesColor(seriesName,
                                        ColorTranslator.ToOle(shape.DrawShapeElement[0].LineColor));
                                    axStockChartX.set_SeriesWeight(seriesName,
                                        shape.DrawShapeElement[0].LineWidth);
                                }
                                catch
                                {
                                    axStockChartX.set_SeriesColor(seriesName,
                                        ColorTranslator.ToOle(Color.AliceBlue));
                                    axStockChartX.set_SeriesWeight(seriesName, 1);
                                }
                                symbol.LineSeries.Add(symbolSeries);//保存图画序列
                                break;
                            case 1://柱子
                                // A bar whose field is named "Zero" gets no series and does not
                                // become the histogram series.
                                if (symbolSeries.Field != "Zero")
                                {
                                    axStockChartX.AddSeries(seriesName,
                                        SeriesType.stVolumeChart, panel);
                                    try
                                    {
                                        axStockChartX.set_SeriesColor(seriesName,
                                            ColorTranslator.ToOle(shape.DrawShapeElement[0].LineColor));
                                        axStockChartX.set_SeriesWeight(seriesName,
                                            shape.DrawShapeElement[0].LineWidth);
                                    }
                                    catch
                                    {
                                        axStockChartX.set_SeriesColor(seriesName,
                                            ColorTranslator.ToOle(Color.Yellow));
                                        axStockChartX.set_SeriesWeight(seriesName, 1);
                                    }
                                    symbol.HistogramSeries = symbolSeries;//保存图画序列
                                }
                                break;
                            case 2://k线
                                // A candle needs at least four draw points; each point f adds its
                                // own series named IssueCode + barSeries[f], with the repeat count
                                // placed between the two. With fewer points the shape is drawn as
                                // a line through case 0.
                                if (shape.DrawPointIndex.Count >= 4)
                                {
                                    barFieldName.Add(name);
                                    hasKline = true;//包含k线
                                    string barName = symbol.IssueCode + barSeries[f];
                                    if (repeatCount > 0)
                                    {
                                        barName = symbol.IssueCode + repeatCount + barSeries[f];
                                    }
                                    axStockChartX.AddSeries(barName,
                                        SeriesType.stCandleChart, panel);
                                    symbolSeries.Series = barName;

                                    symbol.KlineSeries.Add(symbolSeries);//保存图画序列
                                }
                                else
                                {
                                    goto case 0;
                                }
                                break;
                            case 3://信号
                                symbol.SignalObject.Add(symbolSeries);
                                break;
                            case 4://价格线对象
                                symbol.PriceObject = symbolSeries;
                                break;
                        }
                        // Signal and price-line shapes get no chart series; they are kept only in
                        // SignalObject or PriceObject and stay out of AllSymbolSeries and the
                        // panel's list.
                        if (shape.ShapeType != 3 && shape.ShapeType != 4)
                        {
                            symbol.AllSymbolSeries.Add(symbolSeries);
                            seriesList.Add(symbolSeries);
                        }
                    }

                    // With exactly three elements, element 0 colours the series IssueCode +
                    // barSeries[3], and elements 1 and 2 set the up and down colours. These are
                    // properties of the whole control, so the last such shape processed decides
                    // them.
                    if (shape.DrawShapeElement.Count == 3)//k线颜色
                    {
                        try
                        {
                            axStockChartX.UpColor = shape.DrawShapeElement[1].LineColor;
                            axStockChartX.DownColor = shape.DrawShapeElement[2].LineColor;
                            axStockChartX.set_SeriesColor(symbol.IssueCode + barSeries[3],
                                ColorTranslator.ToOle(shape.DrawShapeElement[0].LineColor));
                        }
                        catch
                        {
                            axStockChartX.UpColor = Color.Red;
                            axStockChartX.DownColor = Color.Lime;
                            axStockChartX.set_SeriesColor(symbol.IssueCode + barSeries[3],
                                ColorTranslator.ToOle(Color.White));
                        }
                    }
                    // Each signal shape always adds exactly four colours to ObjectColor, taken
                    // from its first four elements or else from the white/red defaults.
                    if (shape.ShapeType == 3)//信号颜色
                    {
                        if (shape.DrawShapeElement.Count >= 4)
                        {
                            symbol.ObjectColor.Add(shape.DrawShapeElement[0].LineColor);
                            symbol.ObjectColor.Add(shape.DrawShapeElement[1].LineColor);
                            symbol.ObjectColor.Add(shape.DrawShapeElement[2].LineColor);
                            symbol.ObjectColor.Add(shape.DrawShapeElement[3].LineColor);
                        }
                        else
                        {
                            symbol.ObjectColor.Add(Color.White);
                            symbol.ObjectColor.Add(Color.Red);
                            symbol.ObjectColor.Add(Color.White);
                            symbol.ObjectColor.Add(Color.Red);
                        }
                    }
                    // The price-line colour comes from element 0 only when there is more than one
                    // element; otherwise it is white.
                    if (shape.ShapeType == 4)//价格线颜色
                    {
                        if (shape.DrawShapeElement.Count > 1)
                        {
                            symbol.PriceSignalColor = shape.DrawShapeElement[0].LineColor;
                        }
                        else
                        {
                            symbol.PriceSignalColor = Color.White;
                        }
                    }
                }
                // A panel with no drawable series never enters DicAllSeries, so setPanelHeight
                // neither titles nor positions it; the ContainsKey check avoids a duplicate-key
                // exception.
                if (seriesList.Count > 0)
                {
                    if (symbol.DicAllSeries.ContainsKey(panel) == false)
                    {
                        symbol.DicAllSeries.Add(panel, panelPro);
                    }
                }
            }
        }

        /// <summary>
        /// Works in two passes over DicSymbol. The first sums every Lay height and sets each
        /// panel's title and TitleIndex. The second places the panels top to bottom, scaling Lay
        /// heights to the control height, and ends with the X scale.
        /// </summary>
        private void setPanelHeight()
        {
            int allPanelHeight = 0;
            int currentYPosition = 0;
            foreach (Symbol symbol in DicSymbol.Values)
            {
                foreach (Lay lay in symbol.DicLay.Values)
                {
                    // The total spans every symbol, so each panel's share is measured against the
                    // combined layout of all symbols.
                    allPanelHeight += lay.Position.Size.H;
                }
                List<int> panelList = new List<int>();
                foreach (int panel in symbol.DicAllSeries.Keys)
                {
                    panelList.Add(panel);
                }
                // The panel numbers are sorted so panels are titled and placed in ascending order
                // rather than in dictionary order.
                panelList.Sort();
                foreach (int panel in panelList)
                {
                    Symbol.PanelProperty panelPro = symbol.DicAllSeries[panel];
                    Lay lay = panelPro.PanelLay;
                    //设置y轴上的信息,参加约定文档
                    string indexString = lay.Graph.TitleTextFieldIndex;//string类型序列信息0;1;2...
                    // An empty LayName leaves the Prefix from any earlier call unchanged. The
                    // cycle name is added only on the main panel, so a LayName "Main" with cycle
                    // name "X" gives "Main(X)".
                    if (lay.LayName != null && lay.LayName != "")
                    {
                        string cycleName = getCycleName(symbol.EventID);
                        if (cycleName != null && cycleName != "" && symbol.MainPanelID == panel)
                        {
                            panelPro.Prefix = lay.LayName + "(" + cycleName + ")";
                        }
                        else
                        {
                            panelPro.Prefix = lay.LayName;
                        }
                    }

                    // The title text and the OLE colour string are each ended with ";".
                    axStockChartX.SetPanelTitle(panel, panelPro.Prefix + ";",
                        ColorTranslator.ToOle(panelPro.PanelLay.DrawTxtfont.Color).ToString() + ";");
                    panelPro.TitleIndex = new Dictionary<int, string>();
                    if (indexString != null && indexString.Length > 0)
                    {
                        // An index string such as "0;1;2" maps 0, 1 and 2 to the names of those
                        // fields. Non-numeric pieces are skipped; an out-of-range index, or one
                        // that repeats (which Dictionary.Add rejects), is logged and skipped.
                        string[] numOfStringSplit = indexString.Split(';');
                        foreach (string fieldIndex in numOfStringSplit)//针对每个面板做信息修改
                        {
                            if (DTSTools.IsNumber(fieldIndex))
                            {
                                try
                                {
                                    panelPro.TitleIndex.Add(DTSTools.ConvertToInt(fieldIndex, 0),
                                            symbol.Fields[Convert.ToInt32(fieldIndex)].Name);
                                }
                                catch (Exception ex)
                                {
                                    SMExceptionLog.RecordExceptionLog(this.GetType().Name + "", "setPanelHeight", ex);
                                    continue;
                                }
                            }
                        }
                    }

                }
            }

            foreach (Symbol symbol in DicSymbol.Values)
            {
                List<int> panelList = new List<int>();
                int militayLayID = -1;
                int currentPanel = -1;
                foreach (int panel in symbol.DicAllSeries.Keys)
                {
                    panelList.Add(panel);
                }
                panelList.Sort();
                foreach (int panel in panelList)
                {
                    //实践过程中面板数和布局数可能不同步,这里要做判断
                    if (symbol.DicAllSeries[panel] != null && symbol.DicAllSeries[panel].SeriesList.Count > 0)
                    {
                        int tempMLayID = symbol.DicAllSeries[panel].SeriesList[0].LayID;
                        // The scale factor is an integer division done before the multiply: a
                        // control height of 600 with Lay heights 100 and 50 gives 600/150 = 4, so
                        // the panels get 400 and 200. A control shorter than the summed heights
                        // gives a factor of 0.
                        int panelHeight = symbol.DicLay[tempMLayID].Position.Size.H * (axStockChartX.Height / allPanelHeight);//将布局高度转换为图形控件高度后进行设置
                        // When a panel comes from the same Lay as the one just placed, it starts
                        // half its own height above the current y and y does not advance, so the
                        // two overlap; a height of 200 gives 200/10*5 = 100, and 205 also gives
                        // 100.
                        if (militayLayID != -1 && currentPanel != -1 && tempMLayID == militayLayID)
                        {
                            axStockChartX.set_PanelY1(panel, (currentYPosition - panelHeight / 10 * 5));
                        }
                        else
                        {
                            axStockChartX.set_PanelY1(panel, currentYPosition);//设置面板高度
                            currentYPosition += panelHeight;

                        }

                        militayLayID = tempMLayID;//保存上一个布局id
                        currentPanel = panel;//保存上一个面板id
                    }
                }
            }
            setXScale();
        }

        #region 对每一个panel进行属性设置，尤其是Y轴上的信息
        /// <summary>
        /// Settings come from the left Y axis when it is present and visible, and otherwise from
        /// the right one. A RangeType of 2 puts the panel into fixedDigitPane, the font goes to the
        /// control as LOGFONT bytes, and the grid number defaults to 4.
        /// </summary>
        private void setPanelProperty(Lay lay, int panel, Symbol symbol)
        {
            int yGridNumber = 4;
            if (lay.Graph.CoordinateLeftY != null && lay.Graph.CoordinateLeftY.Visible == true)
            {
                if (2 == lay.Graph.CoordinateLeftY.RangeType)
                {
                    fixedDigitPane.Add(panel);
                }
                axStockChartX.SetPanelYScalePrecision(panel,
                    (short)(lay.Graph.CoordinateLeftY.Digits));

                DTSTools.LOGFONT lfFont;
                lfFont = DTSTools.CSharpFontToLogFont(lay.Graph.CoordinateLeftY.Font);
                byte[] fontValue;
                fontValue = DTSTools.LogfontToByteArray(lfFont);
                axStockChartX.SetPanelFont(panel, fontValue);


                if (lay.Graph.CoordinateLeftY.Grid != null)
                {
                    yGridNumber = lay.Graph.CoordinateLeftY.Grid.GridNumber;//这是主图的
                }
            }
            else if (lay.Graph.CoordinateRightY != null && lay.Graph.CoordinateRightY.Visible == true)
            {
                if (2 == lay.Graph.CoordinateRightY.RangeType)
                {
                    fixedDigitPane.Add(panel);
                }
                axStockChartX.SetPanelYScalePrecision(panel,
                    (short)(lay.Graph.CoordinateRightY.Digits));

                DTSTools.LOGFONT lfFont;
                lfFont = DTSTools.CSharpFontToLogFont(lay.Graph.CoordinateRightY.Font);
                byte[] fontValue;
                fontValue = DTSTools.LogfontToByteArray(lfFont);
                axStockChartX.SetPanelFont(panel, fontValue);


                if (lay.Graph.CoordinateRightY.Grid != null)
                {
                    yGridNumber = lay.Graph.CoordinateRightY.Grid.GridNumber;//这是主图的
                }
            }

            // A non-zero PriceTick sets the tick on every panel of the symbol and the grid number
            // is then not applied; only a zero tick uses yGridNumber.
            if (symbol.PriceTick != 0)
            {
                axStockChartX.SetPanelTick(panel, symbol.PriceTick);
            }
            else//这里做判断，如果不是价格子图就使用这个默认的网格数
            {
                axStockChartX.SetPanelYGridNumber(panel, yGridNumber);
            }
        }
        #endregion

        #region 获得所有的分钟及06级对应数据,外部初始化时初始调用
        /// <summary>
        /// General event messages are ignored; the chart reacts only to SS messages.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// Display data goes through the same path as SS messages.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            OnSSEventMessage(ssMsgContainer);
        }

        /// <summary>
        /// Only the first symbol that owns the message's request ID and can use Lua is handled. Its
        /// field values go to the main Lay's Lua function as strings, and each result item becomes
        /// a new message with the same request ID, posted separately, while the original is not
        /// drawn. Without such a symbol, the original message is posted unchanged. Drawing always
        /// reaches the UI thread through BeginInvoke.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (this.IsHandleCreated)
            {
                {
                    foreach (Symbol symbol in DicSymbol.Values)
                    {
                        if (symbol.RequestID.Contains(ssMsgContainer.RequestID) && symbol.CanUseLua())
                        {
                            int tempRequestId = ssMsgContainer.RequestID;
                            #region 调用Lua函数
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            foreach (SSMessageContainer.FieldInfo field in ssMsgContainer.FieldInfoDic.Values)
                            {
                                dic[field.FieldName] = field.FieldValue.ToString();
                            }
                            string luaFunctionName = symbol.DicLay[symbol.MainLayID].ExecuteLua;

                            // With no Lua tools in the workspace the message is dropped, not drawn
                            // raw.
                            if (BaseForm.GetDialogWorkSpace(guid).LuaTools == null)
                            {
                                return;
                            }
                            object[] result = BaseForm.GetDialogWorkSpace(guid).LuaTools.ExecuteFunction(luaFunctionName, false, dic);
                            #endregion
                            if (result != null && result.Length > 0)
                            {
                                foreach (object oneResult in result)
                                {
                                    // A result item that is neither a LuaTable nor a
                                    // Dictionary<string, string> still yields a posted message,
                                    // but with no fields.
                                    SSMessageContainer newSsMsgContainer = new SSMessageContainer();
                                    newSsMsgContainer.RequestID = tempRequestId;
                                    newSsMsgContainer.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
                                    if (oneResult is LuaTable)
                                    {
                                        LuaTable resultLt = oneResult as LuaTable;
                                        if (resultLt != null)
                                        {
                                            foreach (string key in resultLt.Keys)
                                            {
                                                SSMessageContainer.FieldInfo fieldInfo = new SSMessageContainer.FieldInfo();
                                                fieldInfo.FieldName = key;
                                                fieldInfo.FieldValue = resultLt[key].ToString();
                                                newSsMsgContainer.FieldInfoDic[key] = fieldInfo;
                                            }
                                        }
                                    }
                                    else if (oneResult is Dictionary<string, string>)
                                    {
                                        Dictionary<string, string> resultDic = oneResult as Dictionary<string, string>;
                                        if (resultDic != null)
                                        {
                                            newSsMsgContainer = new SSMessageContainer();
                                            newSsMsgContainer.RequestID = tempRequestId;
                                            newSsMsgContainer.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
                                            foreach (string key in resultDic.Keys)
                                            {
                                                SSMessageContainer.FieldInfo fieldInfo = new SSMessageContainer.FieldInfo();
                                                fieldInfo.FieldName = key;
                                                fieldInfo.FieldValue = resultDic[key].ToString();
                                                newSsMsgContainer.FieldInfoDic[key] = fieldInfo;
                                            }
                                        }
                                    }
                                    if (newSsMsgContainer != null && this.IsHandleCreated && this.IsDisposed == false)
                                    {
                                        this.BeginInvoke(new UpdateStockDelegate(updateStockChart), new object[] { newSsMsgContainer });
                                    }
                                }
                            }
                            return;
                        }
                    }
                    if (this.IsHandleCreated && this.IsDisposed == false)
                    {
                        this.BeginInvoke(new UpdateStockDelegate(updateStockChart), new object[] { ssMsgContainer });
                    }
                }
            }
        }
        #endregion

        #region 获取jDate用于更新图形
        /// <summary>
        /// Reads the key as four digits of year followed by two digits each of month, day, hour,
        /// minute and second; an hour of "00" is converted as 12. A short or non-numeric key is
        /// logged and gives 0.
        /// </summary>
        private double getJDate(string timeKey, Symbol symbol)
        {
            try
            {
                int year = Convert.ToInt32(timeKey.Substring(0, 4));
                int month = Convert.ToInt32(timeKey.Substring(4, 2));
                int day = Convert.ToInt32(timeKey.Substring(6, 2));
                int hour = Convert.ToInt32(timeKey.Substring(8, 2));
                if (hour == 0)
                {
                    hour = 12;
                }
                int minute = Convert.ToInt32(timeKey.Substring(10, 2));
                int sec = Convert.ToInt32(timeKey.Substring(12, 2));
                double BaseDate = axStockChartX.ToJulianDate(year, month, day, hour, minute, sec);
                return BaseDate;
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name + "", "getJDate", ex);
                return 0;
            }
        }

        /// <summary>
        /// Same layout as getJDate but without the hour change; an unreadable key is logged and the
        /// current local time is returned, so it can't be told apart from real data.
        /// </summary>
        private DateTime getDateTime(string timeKey)
        {
            try
            {
                int year = Convert.ToInt32(timeKey.Substring(0, 4));
                int month = Convert.ToInt32(timeKey.Substring(4, 2));
                int day = Convert.ToInt32(timeKey.Substring(6, 2));
                int hour = Convert.ToInt32(timeKey.Substring(8, 2));
                int minute = Convert.ToInt32(timeKey.Substring(10, 2));
                int sec = Convert.ToInt32(timeKey.Substring(12, 2));
                DateTime dateTime = new DateTime(year, month, day, hour, minute, sec);
                return dateTime;
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name + "", "getDateTime", ex);
                return DateTime.Now;
            }
        }
        #endregion

        #region 图形刷新控制
        /// <summary>
        /// Both StartTimer and StopTimer leave oldMsgLoopFlag true; only graphLoopFlag differs
        /// between them.
        /// </summary>
        public void StartTimer()
        {
            graphLoopFlag = true;
            oldMsgLoopFlag = true;
        }

        public void StopTimer()
        {
            graphLoopFlag = false;
            oldMsgLoopFlag = true;
        }

        /// <summary>
        /// The previous start key becomes the new end key, so the next query covers the span from
        /// the fresh start key up to where the last query began. One background thread per symbol
        /// then runs registerSS, and getOld is cleared once the threads are started, without
        /// waiting for them.
        /// </summary>
        private void getOldMsg()
        {
            endTimeKey = startTimeKey;//上一次查询的去刷新数据
            startTimeKey = getTimeKey(mainEventId);//更新开始时间
            foreach (Symbol symbol in DicSymbol.Values)
            {
                ParameterizedThreadStart pts = new ParameterizedThreadStart(registerSS);
                new Thread(pts) { IsBackground = true }.Start(symbol);
            }
            getOld = false;
        }
        #endregion
        /// <summary>
        /// Returns the largest value, or 0 for an empty list; e.g. [3, -1, 7] gives 7. If that
        /// maximum equals ssdtNone as a double, positive or negative, it counts as no value and
        /// becomes 0; only the final extreme is checked against it.
        /// </summary>
        private double getHighValue(List<double> values)
        {
            double highValue = 0;
            for (int i = 0; i < values.Count; i++)
            {
                if (i != 0)
                {
                    if (highValue < values[i])
                    {
                        highValue = values[i];
                    }
                }
                else
                {
                    highValue = values[i];
                }
            }
            if (System.Convert.ToDouble(DataType.ssdtNone) == highValue ||
                -System.Convert.ToDouble(DataType.ssdtNone) == highValue)
            {
                highValue = 0;
            }
            return highValue;
        }

        /// <summary>
        /// Mirrors getHighValue for the smallest value: [3, -1, 7] gives -1, an empty list gives 0,
        /// and a minimum equal to plus or minus ssdtNone becomes 0.
        /// </summary>
        private double getLowValue(List<double> values)
        {
            double lowValue = 0;
            for (int i = 0; i < values.Count; i++)
            {
                if (i != 0)
                {
                    if (lowValue > values[i])
                    {
                        lowValue = values[i];
                    }
                }
                else
                {
                    lowValue = values[i];
                }
            }
            if (System.Convert.ToDouble(DataType.ssdtNone) == lowValue ||
                -System.Convert.ToDouble(DataType.ssdtNone) == lowValue)
            {
                lowValue = 0;
            }
            return lowValue;
        }

    }
}
