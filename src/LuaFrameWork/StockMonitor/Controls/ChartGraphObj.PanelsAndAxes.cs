/*
 * Builds chart panels from Lay layout objects and connects them to the chart's data and menus.
 * AddAffinateLay only styles a new panel: background, border, title, crosshair, axes and a date
 * format chosen from currentDataType. It then returns the panel id and registers nothing else.
 * AddChartPanelByLay also creates a Stock for the panel in dicStock and registers one series or
 * mark per shape under keys of the form LayID-field. It then adds title fields, chips and an
 * optional right-click menu. Chart-wide fields such as axisSpace, the scroll steps, hasKLine and
 * ChipPercent are overwritten by each lay added, so the last one wins. A bar that follows candle
 * direction only finds candles on panels already in dicStock, so the candle lay must be added
 * first.
 */
using System;
using System.Collections.Generic;
using DonetStock;
using StrategyMonitor.Server;
using System.Windows.Forms;
using System.Data;
using LuaFrameWork.SMGui;
using System.Drawing;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui.Common;
using System.Drawing.Drawing2D;
using LuaFrameWork.Server;
using StrategyMonitor.SMGui.Utils;



namespace StockMonitor.Controls
{
    // 代理供给，实现走势图及K线图的通用化
    public partial class ChartGraphObj : ChartGraph, IEventListener, IDisplayGUIData
    {
        // GUI设计器自定义坐标轴
        #region 自绘图增加对自定义坐标轴的支持
        /// <summary>
        /// 增加BaseChartPanel
        /// </summary>
        /// <param name="lay">坐标系图形对象</param>
        /// <param name="name">标题显示内容</param>
        /// <returns>图形组编号</returns>
        public int AddAffinateLay(Lay lay, string name)
        {
            // Uses the base chart's default panel size and styles the panel only from the lay;
            // unlike AddChartPanelByLay it creates no Stock, series, title fields or menu, so the
            // caller gets just the id to build on.
            int id = base.AddChartPanel();
            #region 设置背景色
            base.SetBackColor(id, lay.BgColor, lay.BgColor);
            #endregion
            #region 边框
            if (lay.Border != null && lay.Border.IsDisplay)
            {
                DashStyle ds = DashStyle.Solid;
                // Border LineType 1 gives a dashed border and any other value a solid one; the
                // grid code below uses the opposite mapping, where 0 means dashed.
                if (lay.Border.LineType == 1)
                {
                    ds = DashStyle.Dash;
                }
                else
                {
                    ds = DashStyle.Solid;
                }
                base.SetBorder(id, lay.Border.Color, ds, 1);
            }
            // This sits outside the border check, so every panel made here is flagged as main
            // whether or not a border is drawn.
            this.dicChartPanel[id].IsMain = true;
            #endregion
            #region 标题及抬头
            base.SetTitle(id, name);
            Color titleColor = lay.Graph.TitleColor;
            // An unset title color falls back to the reverse of the background color taken from
            // CommonMethod.
            if (titleColor == Color.Empty)
            {
                titleColor = CommonMethod.GetReverseColor(lay.BgColor);
            }
            // The second SetTitle call applies color and font after the first has set the text.
            base.SetTitle(id, titleColor, this.ProcessCustomFont(lay.DrawTxtfont),3);
            base.SetCrossHair(id, lay.Graph.ReticleColor, 1);
            #endregion
            #region X轴
            if (lay.Graph.CoordinateX != null)
            {
                // A fresh HorizontalScale is built per panel from the lay's pen color, font brush,
                // font, visibility and date format; axisSpace belongs to the whole chart, so the
                // last x axis configured sets it.
                HorizontalScale xAxis = new HorizontalScale();
                xAxis.ScalePen = new Pen(lay.Graph.CoordinateX.Color);
                xAxis.Font_Brush = new SolidBrush(lay.Graph.CoordinateX.Font.Color);
                xAxis.Font = this.ProcessCustomFont(lay.Graph.CoordinateX.Font);
                xAxis.Visible = lay.Graph.CoordinateX.Visible;
                xAxis.SimpleDateFormat = lay.Graph.CoordinateX.SimpleDateFormat;
                base.SetCalenderScale(id, xAxis);
                this.axisSpace = lay.Graph.CoordinateX.PixSpace;
                if (lay.Graph.CoordinateX.ReticleTip != null)
                {
                    // Crosshair tips use alpha 100 out of 255 on the tip color, so the tip box is
                    // translucent over the plot.
                    base.SetCalenderScaleTip(id, Color.FromArgb(100, lay.Graph.CoordinateX.ReticleTip.TipColor), lay.Graph.CoordinateX.ReticleTip.TipFont.Color, this.ProcessCustomFont(lay.Graph.CoordinateX.ReticleTip.TipFont));
                }
            }
            #endregion
            #region Y轴
            int leftXSpace = 0;
            int rightXSpace = 0;
            #region 左侧Y轴
            if (lay.Graph.CoordinateLeftY != null && lay.Graph.CoordinateLeftY.Visible)
            {
                // AxisSpace is scaled by 10 to get the reserved width, e.g. AxisSpace 6 reserves
                // 60; a hidden or missing axis leaves 0.
                leftXSpace = lay.Graph.CoordinateLeftY.AxisSpace * 10;
                // Here the left scale always gets tick 0.01 and 2 digits, whereas
                // AddChartPanelByLay takes them from the lay or the contract price tick.
                base.SetLeftYScale(id, lay.Graph.CoordinateLeftY.Color, lay.Graph.CoordinateLeftY.Font.Color, this.ProcessCustomFont(lay.Graph.CoordinateLeftY.Font), 0.01, 2, DecimalStyle.None);
                if (lay.Graph.CoordinateLeftY.Grid != null)
                {
                    DashStyle lineType = DashStyle.Solid;
                    // Grid LineType 0 is dashed and any other value solid; the left grid is
                    // applied whenever it exists and passes its Display flag on, while the right
                    // grid below is applied only when Display is true.
                    if (lay.Graph.CoordinateLeftY.Grid.LineType == 0)
                    {
                        lineType = DashStyle.Dash;
                    }
                    base.SetGrid(id, Color.FromArgb(lay.Graph.CoordinateLeftY.Grid.Alpha, lay.Graph.CoordinateLeftY.Grid.LineColor), lineType, lay.Graph.CoordinateLeftY.Grid.Display, lay.Graph.CoordinateLeftY.Grid.LineWidth);
                }
                if (lay.Graph.CoordinateLeftY.ReticleTip != null)
                {
                    base.SetLeftYTip(id, Color.FromArgb(100, lay.Graph.CoordinateLeftY.ReticleTip.TipColor), lay.Graph.CoordinateLeftY.ReticleTip.TipFont.Color, this.ProcessCustomFont(lay.Graph.CoordinateLeftY.ReticleTip.TipFont));
                }
            }
            #endregion
            #region 右侧Y轴
            if (lay.Graph.CoordinateRightY != null && lay.Graph.CoordinateRightY.Visible)
            {
                rightXSpace = lay.Graph.CoordinateRightY.AxisSpace * 10;
                base.SetRightYScale(id, lay.Graph.CoordinateRightY.Color, lay.Graph.CoordinateRightY.Font.Color, this.ProcessCustomFont(lay.Graph.CoordinateRightY.Font), 0.01, 2, DecimalStyle.None);
                if (lay.Graph.CoordinateRightY.Grid != null && lay.Graph.CoordinateRightY.Grid.Display)
                {
                    DashStyle lineType = DashStyle.Solid;
                    if (lay.Graph.CoordinateRightY.Grid.LineType == 0)
                    {
                        lineType = DashStyle.Dash;
                    }
                    base.SetGrid(id, Color.FromArgb(lay.Graph.CoordinateRightY.Grid.Alpha, lay.Graph.CoordinateRightY.Grid.LineColor), lineType, lay.Graph.CoordinateRightY.Grid.Display, lay.Graph.CoordinateRightY.Grid.LineWidth);
                }
                if (lay.Graph.CoordinateRightY.ReticleTip != null)
                {
                    base.SetRightYTip(id, Color.FromArgb(100, lay.Graph.CoordinateRightY.ReticleTip.TipColor), lay.Graph.CoordinateRightY.ReticleTip.TipFont.Color, this.ProcessCustomFont(lay.Graph.CoordinateRightY.ReticleTip.TipFont));
                }
            }
            #endregion
            // Called even when both axes are hidden, in which case both widths are 0.
            base.SetYScaleSpace(leftXSpace, rightXSpace);
            // currentDataType picks the calendar axis pattern: 5 shows minutes, 3 and 4 show days,
            // 2 shows months, 1 shows years, and any other value shows full seconds. For example,
            // 2 labels a point as yyyy-MM.
            switch (currentDataType)
            {
                case 5:
                    base.SetCalenderFormat(id, "yyyy-MM-dd HH:mm", 20);
                    break;
                case 4:
                    base.SetCalenderFormat(id, "yyyy-MM-dd", 20);
                    break;
                case 3:
                    base.SetCalenderFormat(id, "yyyy-MM-dd", 20);
                    break;
                case 2:
                    base.SetCalenderFormat(id, "yyyy-MM", 20);
                    break;
                case 1:
                    base.SetCalenderFormat(id, "yyyy", 20);
                    break;
                default:
                    base.SetCalenderFormat(id, "yyyy-MM-dd HH:mm:ss", 20);
                    break;
            }
            #endregion
            return id;
        }
        #endregion
        /// <summary>
        /// 初始化chartGraph
        /// </summary>
        /// <param name="lay">坐标系图形对象</param>
        public void AddChartPanelByLay(Lay lay)
        {
            // 以lay构造一个ChartPanel。绘图索引从0开始且依次加一；
            int panelId = base.AddChartPanel(lay.Position.Size.H);
            // Only a non-empty XFieldIndex sets the chart-wide x field. GetConditionByIndex turns
            // the index into a condition name, and ConditionDic turns that name into the x scale
            // label, so the name must be a key there.
            if (lay.Graph.XFieldIndex != null && lay.Graph.XFieldIndex.Length>0)
            {
                this.SetCalenderScaleField(this.GetConditionByIndex(lay.Graph.XFieldIndex, lay));
                this.XScaleDisplayName = lay.ConditionDic[this.GetConditionByIndex(lay.Graph.XFieldIndex, lay)];
            }
            base.SetShapeMargin(panelId, lay.Graph.TopSpace,lay.Graph.BottomSpace);
            // Zero or negative scroll steps become 1, so a scroll moves at least one step; these
            // fields belong to the chart, so the last lay added decides them.
            scrollLeftStep = lay.Graph.LeftScrollStep > 0 ? lay.Graph.LeftScrollStep : 1;
            scrollRightStep = lay.Graph.RightScrollStep > 0 ? lay.Graph.RightScrollStep : 1;

            // 先改成支持设置精度的格式
            double tick = 0.01;
            // The default y tick is 0.01 and is replaced by the contract's price tick when a
            // system data handler exists for guid. The parameter for this LayID is cut after its
            // first '#', e.g. "A#X1" gives "X1"; without '#', IndexOf returns -1 and the whole
            // string is the key.
            var priceTicks = new Dictionary<string, PriceTick>();
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                priceTicks = BaseForm.GetXmlHandler(guid).GetPriceTick();
                if (pararmeter.ContainsKey(lay.LayID))
                {
                    string contractID = pararmeter[lay.LayID].Substring(pararmeter[lay.LayID].IndexOf("#") + 1);
                    if (priceTicks != null && priceTicks.ContainsKey(contractID))
                    {
                        tick = Convert.ToDouble(priceTicks[contractID].Tick);
                    }
                }
            }
            
            // The Stock is keyed by panelId and replaces any earlier entry with that id; the bar
            // case below walks these entries to find candle series.
            Stock stock = new Stock(panelId, guid,this.workSpaceID,relateSub.SubID, this.xScaleField, lay);
            stock.CurEventID = lay.EventID;
            this.dicStock[panelId] = stock;

            // 支持窗口背景色属性选项
            base.SetBackColor(panelId, lay.BgColor,lay.BgColor);
            // 现在支持拖动
            this.canDragSeries = true;
            // Default x axis spacing, replaced by PixSpace when the lay defines an x axis.
            this.axisSpace = 8;
            // 支持边框属性选项
            if (lay.Border != null && lay.Border.IsDisplay)
            {
                DashStyle ds = DashStyle.Solid;
                if (lay.Border.LineType == 1)
                {
                    ds = DashStyle.Dash;
                }
                else
                {
                    ds = DashStyle.Solid;
                }
                base.SetBorder(panelId, lay.Border.Color, ds, 1);
            }
            // 支持标题属性选项
            base.SetTitle(panelId, lay.LayName);
            Color titleColor = lay.Graph.TitleColor;
            if (titleColor == Color.Empty)
            {
                titleColor = CommonMethod.GetReverseColor(lay.BgColor);
            }
            base.SetTitle(panelId, titleColor, this.ProcessCustomFont(lay.DrawTxtfont),3);
            base.SetCrossHair(panelId, lay.Graph.ReticleColor, 1);

            // 此处加入横轴坐标的处理
            if (lay.Graph.CoordinateX != null)
            {
                HorizontalScale xAxis = new HorizontalScale();
                xAxis.ScalePen = new Pen(lay.Graph.CoordinateX.Color);
                xAxis.Font_Brush = new SolidBrush(lay.Graph.CoordinateX.Font.Color);
                xAxis.Font = this.ProcessCustomFont(lay.Graph.CoordinateX.Font);
                xAxis.Visible = lay.Graph.CoordinateX.Visible;
                xAxis.SimpleDateFormat = lay.Graph.CoordinateX.SimpleDateFormat;
                base.SetCalenderScale(panelId, xAxis);
                this.axisSpace = lay.Graph.CoordinateX.PixSpace;
                if (lay.Graph.CoordinateX.ReticleTip != null)
                {
                    base.SetCalenderScaleTip(panelId, Color.FromArgb(100, lay.Graph.CoordinateX.ReticleTip.TipColor), lay.Graph.CoordinateX.ReticleTip.TipFont.Color, this.ProcessCustomFont(lay.Graph.CoordinateX.ReticleTip.TipFont));
                }
            }
            // 此处加入纵轴坐标处理的处理
            int leftXSpace = 0;
            // Unlike AddAffinateLay, the y scales here take their tick and digits from the lay,
            // and a lay Tick of 0 means the price tick found above.
            int rightXSpace = 0;
            if (lay.Graph.CoordinateLeftY != null && lay.Graph.CoordinateLeftY.Visible)
            {
                leftXSpace = lay.Graph.CoordinateLeftY.AxisSpace * 10;
                base.SetLeftYScale(panelId, lay.Graph.CoordinateLeftY.Color, lay.Graph.CoordinateLeftY.Font.Color, this.ProcessCustomFont(lay.Graph.CoordinateLeftY.Font), lay.Graph.CoordinateLeftY.Tick == 0 ? tick : lay.Graph.CoordinateLeftY.Tick, lay.Graph.CoordinateLeftY.Digits, DecimalStyle.None);
                if (lay.Graph.CoordinateLeftY.Grid != null)
                {
                    DashStyle lineType = DashStyle.Solid;
                    if (lay.Graph.CoordinateLeftY.Grid.LineType == 0)
                    {
                        lineType = DashStyle.Dash;
                    }
                    base.SetGrid(panelId, Color.FromArgb(lay.Graph.CoordinateLeftY.Grid.Alpha, lay.Graph.CoordinateLeftY.Grid.LineColor), lineType, lay.Graph.CoordinateLeftY.Grid.Display, lay.Graph.CoordinateLeftY.Grid.LineWidth);
                }
                if (lay.Graph.CoordinateLeftY.ReticleTip != null)
                {
                    base.SetLeftYTip(panelId, Color.FromArgb(100, lay.Graph.CoordinateLeftY.ReticleTip.TipColor), lay.Graph.CoordinateLeftY.ReticleTip.TipFont.Color, this.ProcessCustomFont(lay.Graph.CoordinateLeftY.ReticleTip.TipFont));
                }
            }
            if (lay.Graph.CoordinateRightY != null && lay.Graph.CoordinateRightY.Visible)
            {
                rightXSpace = lay.Graph.CoordinateRightY.AxisSpace * 10;
                base.SetRightYScale(panelId, lay.Graph.CoordinateRightY.Color, lay.Graph.CoordinateRightY.Font.Color, this.ProcessCustomFont(lay.Graph.CoordinateRightY.Font), lay.Graph.CoordinateRightY.Tick == 0 ? tick : lay.Graph.CoordinateRightY.Tick, lay.Graph.CoordinateRightY.Digits, DecimalStyle.None);
                if (lay.Graph.CoordinateRightY.Grid != null && lay.Graph.CoordinateRightY.Grid.Display)
                {
                    DashStyle lineType = DashStyle.Solid;
                    if (lay.Graph.CoordinateRightY.Grid.LineType == 0)
                    {
                        lineType = DashStyle.Dash;
                    }
                    base.SetGrid(panelId, Color.FromArgb(lay.Graph.CoordinateRightY.Grid.Alpha, lay.Graph.CoordinateRightY.Grid.LineColor), lineType, lay.Graph.CoordinateRightY.Grid.Display, lay.Graph.CoordinateRightY.Grid.LineWidth);
                }
                if (lay.Graph.CoordinateRightY.ReticleTip != null)
                {
                    base.SetRightYTip(panelId, Color.FromArgb(100, lay.Graph.CoordinateRightY.ReticleTip.TipColor), lay.Graph.CoordinateRightY.ReticleTip.TipFont.Color, this.ProcessCustomFont(lay.Graph.CoordinateRightY.ReticleTip.TipFont));
                }
            }
            base.SetYScaleSpace(leftXSpace, rightXSpace);
            int index = 0;
            // 增加图表形式的判断
            foreach(Shape shape in lay.Graph.Shape)
            {
                // index is raised before each shape is handled, so the first shape gets 1. Shapes
                // of unhandled types still count, and the number becomes part of the mark keys
                // below.
                index++;
                switch (shape.ShapeType)
                {
                    #region 线图
                    case 0:
                        // Series keys are LayID-condition, e.g. lay L1 with condition C gives
                        // L1-C. The same key goes into sourceFieldList and stock.ShapeFields, so
                        // all three stay aligned.
                        base.AddLine(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay), panelId);
                        sourceFieldList.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay));
                        DashStyle lineType = DashStyle.Solid;
                        // For line shapes LineType is a flag: true draws a dashed line.
                        if (shape.DrawShapeElement[0].LineType)
                        {
                            lineType = DashStyle.Dash;
                        }
                        //为了能计算指定数据的疏密
                        stock.ShapeFields.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay));
                        base.SetLine(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay), this.GetConditionDisplayNameByIndex(shape.DrawPointIndex[0].Value, lay), shape.DrawShapeElement[0].LineColor, shape.DrawShapeElement[0].LineWidth, shape.Tick == 0 ? tick : shape.Tick, shape.Digit, lineType);
                        break;
                    #endregion
                    #region 柱图
                    case 1:
                        // ShapeStyle 1 gives a full bar, 2 gives Bar50, and any other value
                        // BarType.None.
                        BarType barType = BarType.None;
                        if (shape.ShapeStyle == 1)
                        {
                            barType = BarType.Bar;
                        }
                        else if (shape.ShapeStyle == 2)
                        {
                            barType = BarType.Bar50;
                        }
                        base.AddBar(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay), panelId);
                        sourceFieldList.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay));
                        // SetBar reads DrawShapeElement[0] and [1]. An exception here, such as one
                        // from a shape with a single element, is logged, and the bar stays
                        // registered and is still added to ShapeFields.
                        try
                        {
                            base.SetBar(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay), this.GetConditionDisplayNameByIndex(shape.DrawPointIndex[0].Value, lay),shape.DrawShapeElement[0].LineColor, shape.DrawShapeElement[1].LineColor, shape.DrawShapeElement[1].LineWidth, shape.Tick == 0 ? tick : shape.Tick, shape.Digit,barType);
                        }
                        catch (Exception ex)
                        {
                            LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "AddChartPanelByLay", ex);
                        }
                        stock.ShapeFields.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay));
                        // 支持成交量坐标变化
                        if (shape.DrawPointIndex.Count >= 3)
                        {
                            // With three or more draw points, the bar takes its open and close
                            // fields from a candle series. Every other Stock's panel is searched,
                            // the first CandleSeries found is used, and both loops stop there.
                            // Candles on panels not yet added cannot be found.
                            bool targetSet = false;
                            foreach (Stock item in dicStock.Values)
                            {
                                if (item != stock)
                                {
                                    ChartPanel cp = base.GetAllChartPanel()[item.PanelID];
                                    foreach (BaseSeries series in cp.SeriesDic.Values)
                                    {
                                        if (series is CandleSeries)
                                        {
                                            CandleSeries klinicsSeries = series as CandleSeries;
                                            //颜色 index：2 开盘价  index：3   收盘价
                                            base.SetBarTarget(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay), klinicsSeries.OpenField, klinicsSeries.CloseField);
                                            targetSet = true;
                                            break;
                                        }
                                    }
                                }
                                if (targetSet)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                    #endregion
                    #region 蜡烛图
                    case 2:
                        // Records that the chart now holds a candle series.
                        hasKLine = true;
                        CandleType candleType = CandleType.None;
                        if (shape.ShapeStyle == 1)
                        {
                            candleType = CandleType.Candle;
                        }
                        else if (shape.ShapeStyle == 2)
                        {
                            candleType = CandleType.Bar;
                        }
                        // A new guid names the candle series so the SetCandle and SetCandleTitle
                        // calls below can address it.
                        string systemGuid = CommonMethod.GetGuid();
                        // Draw points 0 to 3 supply the four candle fields in the order AddCandle
                        // takes them, and all four are added to sourceFieldList and ShapeFields.
                        base.AddCandle(systemGuid, lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay), lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[1].Value, lay), lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[2].Value, lay), lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[3].Value, lay), panelId, true);
                        sourceFieldList.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay));
                        sourceFieldList.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[1].Value, lay));
                        sourceFieldList.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[2].Value, lay));
                        sourceFieldList.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[3].Value, lay));
                        stock.ShapeFields.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[0].Value, lay));
                        stock.ShapeFields.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[1].Value, lay));
                        stock.ShapeFields.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[2].Value, lay));
                        stock.ShapeFields.Add(lay.LayID + "-" + this.GetConditionByIndex(shape.DrawPointIndex[3].Value, lay));
                        // With three elements the fourth candle color reuses element 0, and with
                        // four it uses element 3; any other count leaves the candle colors unset.
                        if (shape.DrawShapeElement.Count == 3)
                        {
                            base.SetCandle(systemGuid, shape.DrawShapeElement[1].LineColor, shape.DrawShapeElement[2].LineColor, shape.DrawShapeElement[0].LineColor,
                                shape.DrawShapeElement[0].LineColor, shape.Tick == 0 ? tick : shape.Tick, shape.Digit, candleType, false);
                        }
                        else if (shape.DrawShapeElement.Count == 4)
                        {
                            base.SetCandle(systemGuid, shape.DrawShapeElement[1].LineColor, shape.DrawShapeElement[2].LineColor, shape.DrawShapeElement[0].LineColor,
                                shape.DrawShapeElement[3].LineColor, shape.Tick == 0 ? tick : shape.Tick, shape.Digit, candleType, false);
                        }

                        // The title colors always follow the three-element mapping, even when a
                        // fourth element exists.
                        base.SetCandleTitle(systemGuid, this.GetConditionDisplayNameByIndex(shape.DrawPointIndex[0].Value, stock.Lay), this.GetConditionDisplayNameByIndex(shape.DrawPointIndex[1].Value, stock.Lay), this.GetConditionDisplayNameByIndex(shape.DrawPointIndex[2].Value, stock.Lay), this.GetConditionDisplayNameByIndex(shape.DrawPointIndex[3].Value, stock.Lay), shape.DrawShapeElement[1].LineColor, shape.DrawShapeElement[2].LineColor, shape.DrawShapeElement[0].LineColor, shape.DrawShapeElement[0].LineColor, true);
                        break;
                    #endregion
                    #region K线信号
                    case 3:
                        // The key joins LayID and shape position, e.g. L1-3-KLINESIGNAL for the
                        // third shape, and its desc, type and display field names extend that key.
                        // A second K-line signal shape in the same lay replaces stock.KlineSignal.
                        stock.KlineSignal = lay.LayID + "-" + index + "-" + "KLINESIGNAL";
                        base.AddMark(panelId, stock.KlineSignal, "KLINESIGNAL", shape.Tick == 0 ? tick : shape.Tick, shape.Digit, lay.LayID + "-" + index + "-" + "KLINESIGNAL-" + "markDescField", lay.LayID + "-" + index + "-" + "KLINESIGNAL-" + "markTypeField", lay.LayID + "-" + index + "-" + "KLINESIGNAL-" + "markDisplayField"
                            );
                        // The four mark kinds read elements 0 to 3, so this shape needs four
                        // elements.
                        base.SetMark(stock.KlineSignal, MarkType.blueBox, shape.DrawShapeElement[0].LineColor);
                        base.SetMark(stock.KlineSignal, MarkType.LightCoral, shape.DrawShapeElement[1].LineColor);
                        base.SetMark(stock.KlineSignal, MarkType.WhiteCircle, shape.DrawShapeElement[2].LineColor);
                        base.SetMark(stock.KlineSignal, MarkType.BlueCircle, shape.DrawShapeElement[3].LineColor);
                        break;
                    #endregion
                    #region 价格信号
                    case 4:
                        stock.PriceSignal = lay.LayID + "-" + index + "-" + "PRICESIGNAL";
                        base.AddMark(panelId, stock.PriceSignal, "PRICESIGNAL", shape.Tick == 0 ? tick : shape.Tick, shape.Digit, lay.LayID + "-" + index + "-" + "PRICESIGNAL-" + "markDescField", lay.LayID + "-" + index + "-" + "PRICESIGNAL-" + "markTypeField", lay.LayID + "-" + index + "-" + "PRICESIGNAL-" + "markDisplayField"
                            );
                        base.SetMark(stock.PriceSignal, MarkType.blueBox, shape.DrawShapeElement[0].LineColor);
                        // ShapeStyle 0 adds an up triangle and 1 a down triangle, both in element
                        // 0's color; any other style keeps only the box mark.
                        if (shape.ShapeStyle == 0)
                        {
                            base.SetMark(stock.PriceSignal, MarkType.upTriangle, shape.DrawShapeElement[0].LineColor);
                        }
                        else if(shape.ShapeStyle==1)
                        {
                            base.SetMark(stock.PriceSignal, MarkType.downTriangle, shape.DrawShapeElement[0].LineColor);
                        }
                        break;
                    #endregion
                    #region 信号交易点
                    case 5:
                        string tradeSignal = lay.LayID + "-" + index + "-" + "EXCHANGESIGNAL";
                        // The single K-line and price signal keys are overwritten by later shapes,
                        // but trade signals are stored per ShapeID, so a lay can hold several.
                        stock.ExchangeSignalDic[shape.ShapeID] = tradeSignal;
                        base.AddMark(panelId, tradeSignal, "EXCHANGESIGNAL", shape.Tick == 0 ? tick : shape.Tick, shape.Digit, lay.LayID + "-" + index + "-" + "EXCHANGESIGNAL-markDescField", lay.LayID + "-" + index + "-" + "EXCHANGESIGNAL-markTypeField", lay.LayID + "-" + index + "-" + "EXCHANGESIGNAL-markDisplayField"
                            , MarkStatus.blueboxandarrow);
                        // The arrow takes element 0's color and the box element 1's, so this shape
                        // needs two elements.
                        base.SetMark(tradeSignal, MarkType.redarrow, shape.DrawShapeElement[0].LineColor);
                        base.SetMark(tradeSignal, MarkType.redbox, shape.DrawShapeElement[1].LineColor);
                        // 判断是双点还是单点
                        base.SetDoublePointType(tradeSignal,shape.DoublePointType);

                        break;
                    #endregion
                }


            }
            // 支持标题动态显示
            this.dicChartPanel[panelId].UserDefinedTitle = true;
            {
                // The lay name is the first title entry, stored on the Stock too. A non-empty
                // CurrentInterval is appended in brackets, e.g. "5" shows "(5)".
                string layName = lay.LayName;
                stock.LayName = layName;
                this.dicChartPanel[panelId].TitleFieldList.Add(new UserDefinedTitle(null, lay.LayName, layName, titleColor));
                if (lay.CurrentInterval != null && lay.CurrentInterval.Length > 0)
                {
                    this.dicChartPanel[panelId].TitleFieldList.Add(new UserDefinedTitle(null, "CurrentInterval", "(" + lay.CurrentInterval + ")", titleColor));
                }
            }
            #region 处理标题Tag显示
            if (lay.Graph.TitleTextFieldIndex != null && lay.Graph.TitleTextFieldIndex.Length > 0)
            {
                // TitleTextFieldIndex is a ';' list of condition indexes, e.g. "2;5". Entries that
                // are not numbers or convert to -1 are skipped. Each kept index adds an entry
                // keyed LayID-field, shown as its display name followed by "=". It uses titleColor
                // and 2 digits unless TitleTextFieldColor holds that index.
                string[] titleFieldIndexs = lay.Graph.TitleTextFieldIndex.Split(';');
                foreach (var item in titleFieldIndexs)
                {
                    if (DTSTools.IsNumber(item))
                    {
                        int itemIndex = DTSTools.ConvertToInt(item, -1);
                        if (itemIndex != -1)
                        {
                            // 此处替换 需求FX-1222。将属性原标识修改为动态获取：
                            string titleFieldName = this.GetConditionByIndex(item, lay);
                            string titleFieldDiapalyName = this.GetConditionDisplayNameByIndex(item, lay);
                            
                            Color color = titleColor;
                            int digit = 2;
                            if (lay.Graph.TitleTextFieldColor.ContainsKey(itemIndex))
                            {
                                color = lay.Graph.TitleTextFieldColor[itemIndex].TitleColor;
                                digit = lay.Graph.TitleTextFieldColor[itemIndex].TitleDigit;
                            }
                            UserDefinedTitle userDefineTitle = new UserDefinedTitle(lay.LayID + "-" + titleFieldName, titleFieldName, titleFieldDiapalyName + "=", color);
                            userDefineTitle.Digit = digit;
                            this.dicChartPanel[panelId].TitleFieldList.Add(userDefineTitle);
                        }
                    }
                }
                // This overwrites the flag set before the title block. It ends true only when
                // title fields are configured and false otherwise, even though the lay name
                // entries were added.
                this.dicChartPanel[panelId].UserDefinedTitle = true;
            }
            else
            {
                this.dicChartPanel[panelId].UserDefinedTitle = false;
            }

            #endregion

            SetIntervalType(stock);

            string versionId = BaseForm.GetSystemDataHandler(guid).GetVersionID(lay.VersionID);

            JudgeTestVersion(versionId);

            #region 能量筹码
            if (lay.Graph.CustomChips != null)
            {
                CustomChips cc =lay.Graph.CustomChips;
                // ChipPercent is one value on the chart, so the last lay with chips sets it. The
                // chip y, left and right fields are resolved through the chips config and stored
                // on the Stock before the base chart is given them.
                base.ChipPercent = cc.ChipPercent;
                stock.YField_Chips = this.GetChipsConditionByIndex(cc.YFieldIndex, cc);
                stock.LeftXField_Chips = this.GetChipsConditionByIndex(cc.LeftXFieldIndex, cc);
                stock.RightXField_Chips = this.GetChipsConditionByIndex(cc.RightXFieldIndex, cc);
                base.AddChips(stock.LeftXField_Chips, stock.RightXField_Chips, panelId);
                base.SetChips(cc.Title, cc.ScaleColor, cc.LeftXColor, cc.RightXColor, panelId);
            }
            #endregion

            #region 右键菜单

            if (lay.Graph.DragMenu != null)
            {
                // Each panel gets its own menu, stored under its id and replacing any earlier one;
                // ChartGraphObj_Closed runs whenever it closes.
                dragCMSs[panelId] = new ContextMenuStrip();
                dragCMSs[panelId].Closed += new ToolStripDropDownClosedEventHandler(ChartGraphObj_Closed);
                this.dicChartPanel[panelId].CanShowRightMenu = true;
                ToolStripItem tsi = null;
                foreach (CustomRightMenuItem ucrmiTemp in lay.Graph.DragMenu.Items)
                {
                    // Enlarge, CopyData and Custom items each get their own click handler, and
                    // separators get none. Tag keeps the config item so tsiCustom_Click can read
                    // its ExecuteLua script.
                    switch (ucrmiTemp.Type)
                    {
                        case CustomRightMenuItemType.Separator:
                            tsi = new ToolStripSeparator();
                            tsi.Name = ucrmiTemp.Name;
                            tsi.Text = ucrmiTemp.Value;
                            break;
                        case CustomRightMenuItemType.Enlarge:
                            tsi = new ToolStripMenuItem();
                            tsi.Click += new EventHandler(tsiEnlarge_Click);
                            break;
                        case CustomRightMenuItemType.CopyData:
                            tsi = new ToolStripMenuItem();
                            tsi.Click += new EventHandler(tsiCopyData_Click);
                            break;
                        case CustomRightMenuItemType.Custom:
                            tsi = new ToolStripMenuItem();
                            tsi.Click += new EventHandler(tsiCustom_Click);
                            break;
                        default:
                            break;
                    }
                    tsi.Name = ucrmiTemp.Name;
                    tsi.Text = ucrmiTemp.Value;
                    tsi.Tag = ucrmiTemp;
                    dragCMSs[panelId].Items.Add(tsi);
                }
            }
            #endregion
        }

        /// <summary>
        /// Hooked to the Closed event of every panel menu built above. It calls
        /// ResetPrecinctMouseUp on the base chart each time a menu closes, whether or not an item
        /// was clicked.
        /// </summary>
        private void ChartGraphObj_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            base.ResetPrecinctMouseUp();
        }

        #region 增加自定义右键菜单
        /// <summary>
        /// 自定义右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsiCustom_Click(object sender, EventArgs e)
        {
            // A sender that is not a menu item, or an item whose Tag is not a CustomRightMenuItem,
            // returns early. An empty ExecuteLua does nothing, so only a configured script reaches
            // ProcessLuaScript.
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            if (tsi == null)
            {
                return;
            }
            CustomRightMenuItem ucri = tsi.Tag as CustomRightMenuItem;
            if (ucri == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(ucri.ExecuteLua))
            {
                // 直接调用自身的处理脚本方法
                this.ProcessLuaScript(ucri.ExecuteLua);
            }
        }
        #endregion
    }
}
