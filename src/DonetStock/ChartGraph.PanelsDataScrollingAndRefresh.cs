/*
 * Keeps the chart's panels, its shared DataTable, the visible record window and the refresh
 * sequence. Panels live in dicChartPanel under generated IDs, and every per-panel setter quietly
 * ignores an unknown ID. Record positions here are one-based and inclusive at both ends, so row
 * index equals position minus 1. Scrolling and zooming move firstVisibleRecord and
 * lastVisibleRecord, always setting the latter through LastVisibleRecord so that the time key of
 * the last shown row is kept. RefreshGraph re-anchors the window on that key, then
 * SetVisibleExtremeValue, ResetCrossOverRecord and CreateAndDrawGraph run in that order, because
 * each uses the result of the one before.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DonetStock
{
    /// <summary>
    /// 面板、坐标轴、数据存取、滚动缩放和刷新
    /// </summary>
    public partial class ChartGraph : ContainerControl, IChartGraph
    {
        #region 面板

        /// <summary>
        /// 添加面板，已有的面板按比例让出高度
        /// </summary>
        public int AddChartPanel()
        {
            // Each existing panel gives up a share by integer scaling to n/(n+1), and the new
            // panel takes whatever is left so the total stays 100. For example, panels of 60 and
            // 40 become 40 and 26, and the new one gets 34. With no panels the new one gets 100.
            int used = 0;
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                cp.VerticalPercent = cp.VerticalPercent * dicChartPanel.Count / (dicChartPanel.Count + 1);
                used += cp.VerticalPercent;
            }
            return AddChartPanel(100 - used);
        }

        /// <summary>
        /// 添加面板，第一个面板为主图
        /// </summary>
        public int AddChartPanel(int verticalPercent)
        {
            // The first panel ever added becomes the main panel. The percentage is taken as given
            // and not normalised against the other panels, and ResetSize lays out all panels
            // again.
            ChartPanel cp = new ChartPanel();
            cp.PanelID = CreatePanelID();
            cp.VerticalPercent = verticalPercent;
            cp.IsMain = dicChartPanel.Count == 0;
            dicChartPanel[cp.PanelID] = cp;
            ResetSize();
            return cp.PanelID;
        }

        public void SetTitle(int panelID, string title)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                dicChartPanel[panelID].PanelTitle = title;
            }
        }

        public void SetTitle(int panelID, Color titleColor, Font titleFont, int maxLine)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel cp = dicChartPanel[panelID];
                // The old brush is disposed before the new one replaces it, so repeated styling
                // does not pile up GDI objects. The same pattern is used for the pens below.
                cp.TitleFont_Brush.Dispose();
                cp.TitleFont_Brush = new SolidBrush(titleColor);
                cp.TitleFont = titleFont;
                cp.MaxTitleLine = maxLine;
            }
        }

        public void SetBackColor(int panelID, Color bgBeginColor, Color bgEndColor)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel cp = dicChartPanel[panelID];
                cp.BgBeginColor = bgBeginColor;
                cp.BgEndColor = bgEndColor;
                cp.BgBrush.Dispose();
                // A gradient needs a non-empty rectangle; ResetSize rebuilds it for the panel bounds.
                cp.BgBrush = new LinearGradientBrush(new Rectangle(0, cp.Rect.Y, Math.Max(1, cp.Rect.Width), Math.Max(1, cp.Rect.Height)),
                    bgBeginColor, bgEndColor, 90f);
            }
        }

        public void SetBorder(int panelID, Color borderColor, DashStyle dashStyle, int width)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel cp = dicChartPanel[panelID];
                cp.PanelBorder_Pen.Dispose();
                cp.PanelBorder_Pen = new Pen(borderColor, width);
                cp.PanelBorder_Pen.DashStyle = dashStyle;
            }
        }

        public void SetGrid(int panelID, Color gridColor, DashStyle dashStyle, bool showGrid, int width)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel cp = dicChartPanel[panelID];
                cp.Grid_Pen.Dispose();
                cp.Grid_Pen = new Pen(gridColor, width);
                cp.Grid_Pen.DashStyle = dashStyle;
                cp.ShowGrid = showGrid;
            }
        }

        public void SetGridInterval(int panelID, int interval)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                dicChartPanel[panelID].GridInterval = interval;
            }
        }

        public void SetCrossHair(int panelID, Color crossHairColor, int width)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel cp = dicChartPanel[panelID];
                cp.CrossHair_Pen.Dispose();
                cp.CrossHair_Pen = new Pen(crossHairColor, width);
            }
        }

        /// <summary>
        /// 设置绘图区的上边距和日期栏上的下边距
        /// </summary>
        public void SetShapeMargin(int panelID, int top, int bottom)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                dicChartPanel[panelID].TopMargin = top;
                dicChartPanel[panelID].CalenderScale.BottomMargin = bottom;
            }
        }

        /// <summary>
        /// 替换横坐标，保留已设置的下边距
        /// </summary>
        public void SetCalenderScale(int panelID, HorizontalScale horizontalScale)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                // The new scale inherits the bottom margin, so a margin set earlier through
                // SetShapeMargin survives the swap.
                horizontalScale.BottomMargin = dicChartPanel[panelID].CalenderScale.BottomMargin;
                dicChartPanel[panelID].CalenderScale = horizontalScale;
            }
        }

        public void SetCalenderFormat(int panelID, string format, float interval)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                dicChartPanel[panelID].CalenderScale.CalenderFormat = format;
                dicChartPanel[panelID].CalenderScale.CalenderInterval = interval;
            }
        }

        public void SetCalenderScaleTip(int panelID, Color backColor, Color fontColor, Font tipFont)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                HorizontalScale hs = dicChartPanel[panelID].CalenderScale;
                hs.Tip_Brush = new SolidBrush(backColor);
                hs.TipFont_Brush = new SolidBrush(fontColor);
                hs.TipFont_Pen = new Pen(fontColor);
                hs.TipFont = tipFont;
            }
        }

        public void SetLeftYTip(int panelID, Color backColor, Color fontColor, Font tipFont)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                SetYTip(dicChartPanel[panelID].LeftYScale, backColor, fontColor, tipFont);
            }
        }

        public void SetRightYTip(int panelID, Color backColor, Color fontColor, Font tipFont)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                SetYTip(dicChartPanel[panelID].RightYScale, backColor, fontColor, tipFont);
            }
        }

        private static void SetYTip(VerticalScale vs, Color backColor, Color fontColor, Font tipFont)
        {
            vs.Tip_Brush = new SolidBrush(backColor);
            vs.TipFont_Brush = new SolidBrush(fontColor);
            vs.TipFont_Pen = new Pen(fontColor);
            vs.TipFont = tipFont;
        }

        public void SetLeftYScale(int panelID, Color scaleColor, Color fontColor, Font scaleFont, double tick, int digit, DecimalStyle decimalStyle)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                SetYScale(dicChartPanel[panelID].LeftYScale, scaleColor, fontColor, scaleFont, tick, digit, decimalStyle);
            }
        }

        public void SetRightYScale(int panelID, Color scaleColor, Color fontColor, Font scaleFont, double tick, int digit, DecimalStyle decimalStyle)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                SetYScale(dicChartPanel[panelID].RightYScale, scaleColor, fontColor, scaleFont, tick, digit, decimalStyle);
            }
        }

        private static void SetYScale(VerticalScale vs, Color scaleColor, Color fontColor, Font scaleFont, double tick, int digit, DecimalStyle decimalStyle)
        {
            vs.ScalePen = new Pen(scaleColor);
            vs.Font_Brush = new SolidBrush(fontColor);
            vs.Font = scaleFont;
            vs.Tick = tick;
            vs.Digit = digit;
            vs.DecimalStyle = decimalStyle;
        }

        /// <summary>
        /// 设置左右y坐标所占的宽度
        /// </summary>
        public void SetYScaleSpace(int leftSpace, int rightSpace)
        {
            // Only the widths are stored. The mouse handlers treat the strip between leftPixSpace
            // and Width - rightPixSpace as the plot area from the next event on.
            leftPixSpace = leftSpace;
            rightPixSpace = rightSpace;
        }

        /// <summary>
        /// 设置决定面板主刻度(ZOrder 0)的字段
        /// </summary>
        public void SetYScaleField(int panelID, string[] field)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                // The array is copied into a new list, which drag and drop later adds to and
                // removes from. Layer 0 in SetVisibleExtremeValue is built from this list.
                dicChartPanel[panelID].YScaleField = new List<string>(field);
            }
        }

        #endregion

        #region 数据

        /// <summary>
        /// 设置横坐标字段，它是数据源的主键
        /// </summary>
        public void SetCalenderScaleField(string field)
        {
            // The column is created when missing and made the primary key, which GetRecordByTime
            // needs for Rows.Find. Setting the key throws if existing rows already hold duplicate
            // or null values in that column.
            xScaleField = field;
            if (!dataSource.Columns.Contains(field))
            {
                dataSource.Columns.Add(field);
            }
            dataSource.PrimaryKey = new DataColumn[] { dataSource.Columns[field] };
        }

        /// <summary>
        /// 通过时间键取得记录位置(行号+1)，没有时返回0
        /// </summary>
        public int GetRecordByTime(string timeKey)
        {
            // Returns the one-based position, so 0 means not found. IndexOf scans the rows, so
            // each lookup costs time in proportion to the table size.
            DataRow r = dataSource.Rows.Find(timeKey);
            return r == null ? 0 : dataSource.Rows.IndexOf(r) + 1;
        }

        public int GetRecordByTime(DateTime dt)
        {
            // The DateTime is turned into the key string, and it only finds a row when the x field
            // values were stored in that same form.
            return GetRecordByTime(CommonMethod.GetTimeKey(dt));
        }

        public object GetValue(string field, int index)
        {
            if (dataSource.Columns.Contains(field) && index >= 0 && index < dataSource.Rows.Count)
            {
                return dataSource.Rows[index][field];
            }
            return null;
        }

        public object GetValue(string field, DateTime dateTime)
        {
            // A missing time gives position 0, which becomes index -1, so the result is null.
            return GetValue(field, GetRecordByTime(dateTime) - 1);
        }

        public int SetValue(string field, object value, DateTime dateTime)
        {
            return SetValue(field, value, dateTime, true);
        }

        public void SetValue(string field, object value, int index)
        {
            // This overload writes the value without recalculating any indicator.
            SetValue(field, value, index, false);
        }

        /// <summary>
        /// 设置某行的值；setInd为true时，从该行起重新计算指标，直到某行没有指标变化
        /// </summary>
        public void SetValue(string field, object value, int index, bool setInd)
        {
            // An unknown field or an out-of-range index is ignored with no error.
            if (!dataSource.Columns.Contains(field) || index < 0 || index >= dataSource.Rows.Count)
            {
                return;
            }
            dataSource.Rows[index][field] = value;
            bool changed = false;
            // setInd doubles as the continue flag. Because changed only ever accumulates, once any
            // indicator reports a change the loop runs to the last row. It stops after the first
            // row only when nothing changed there.
            for (int i = index; setInd && i < dataSource.Rows.Count; i++)
            {
                foreach (BaseIndicator ind in indList)
                {
                    try
                    {
                        // An exception from one indicator is swallowed and counts as no change, so
                        // the other indicators on that row still run.
                        changed |= ind.Set(i, field);
                    }
                    catch
                    { }
                }
                setInd = changed;
            }
        }

        /// <summary>
        /// 设置K线是否显示可见区域的最高价和最低价
        /// </summary>
        public void SetCandle(string candleName, bool displayMaxAndMinText)
        {
            // A name that is missing or that is not a candlestick series is ignored.
            CandleSeries cs = GetSeries(candleName) as CandleSeries;
            if (cs != null)
            {
                cs.DisplayMaxAndMinText = displayMaxAndMinText;
            }
        }

        /// <summary>
        /// 在K线某个时间上标记一个价格
        /// </summary>
        public void SetCandleMark(string candleName, double value, DateTime time)
        {
            CandleSeries cs = GetSeries(candleName) as CandleSeries;
            if (cs != null)
            {
                // Marks are keyed by time key, so marking the same time again overwrites the
                // earlier price.
                cs.MarkValue[CommonMethod.GetTimeKey(time)] = value;
            }
        }

        #endregion

        #region 滚动和缩放

        public void ScrollLeft(int step)
        {
            // The step is capped so that the first position never drops below 1. For example, with
            // first 5 and step 10 the step becomes 4. A zero or negative step does nothing.
            step = Math.Min(step, firstVisibleRecord - 1);
            if (step > 0)
            {
                firstVisibleRecord -= step;
                LastVisibleRecord = lastVisibleRecord - step;
            }
        }

        public void ScrollRight(int step)
        {
            // The step is capped so that the last position never passes Rows.Count. For example,
            // with 500 rows, last 495 and step 10, it moves 5.
            step = Math.Min(step, dataSource.Rows.Count - lastVisibleRecord);
            if (step > 0)
            {
                firstVisibleRecord += step;
                LastVisibleRecord = lastVisibleRecord + step;
            }
        }

        /// <summary>
        /// 放大：加宽记录间距，最后可见记录不变，最宽51
        /// </summary>
        public void ZoomIn()
        {
            // Spacings below 1 double and larger ones grow by 2, and the AxisSpace setter then
            // lowers even results to odd. For example, 0.5 gives 1, then 3, then 5, up to 51,
            // after which ZoomIn stops.
            if (axisSpace < 51)
            {
                AxisSpace = axisSpace < 1 ? axisSpace * 2 : axisSpace + 2;
                FitVisibleRecord();
            }
        }

        /// <summary>
        /// 缩小：收窄记录间距，所有记录都可见时不再缩小
        /// </summary>
        public void ZoomOut()
        {
            if (GetMaxVisibleRecord() < dataSource.Rows.Count)
            {
                // Spacings above 3 shrink by 2, and 3 or less are halved, for example 3 to 1.5 to
                // 0.75. Zooming out stops once every row already fits.
                AxisSpace = axisSpace > 3 ? axisSpace - 2 : axisSpace / 2;
                FitVisibleRecord();
            }
        }

        /// <summary>
        /// 从最后可见记录向左排满可见区域，左边到头时向右补足
        /// </summary>
        private void FitVisibleRecord()
        {
            // With no rows the window is left unchanged.
            if (dataSource.Rows.Count > 0)
            {
                // Clamped to at least 1 so that a tiny plot area still shows one record.
                int max = Math.Max(1, GetMaxVisibleRecord());
                // The window is anchored on the last visible record and filled to the left. For
                // example, last 100 with 30 fitting gives 71 to 100. With last 10 the first stays
                // at 1 and the last extends right to min(rows, 30).
                firstVisibleRecord = Math.Max(1, Math.Max(1, lastVisibleRecord) - max + 1);
                LastVisibleRecord = Math.Min(dataSource.Rows.Count, firstVisibleRecord + max - 1);
            }
        }

        #endregion

        #region 刷新

        /// <summary>
        /// 重算可见区域、最值并重绘。显示着最后一条记录时跟随最新记录，否则停在原来的最后可见记录上
        /// </summary>
        public void RefreshGraph()
        {
            if (dataSource.Rows.Count > 0)
            {
                // Finding the old last row by its time key keeps the view on the same record when
                // rows are added or removed before it. When the key is missing, or the newest
                // record was on screen, the view pins to the last row.
                int pos = lastVisibleTimeKey == string.Empty ? 0 : GetRecordByTime(lastVisibleTimeKey);
                lastVisibleRecord = lastRecordIsVisible || pos == 0 ? dataSource.Rows.Count : pos;
                FitVisibleRecord();
            }
            else
            {
                // With no rows both positions are 0, and the setter then clears the time key and
                // marks the last record as visible.
                firstVisibleRecord = 0;
                LastVisibleRecord = 0;
            }
            SetVisibleExtremeValue();
            ResetCrossOverRecord();
            // Drawing is skipped while the control has no area, but the window and extremes are
            // still brought up to date.
            if (Width > 0 && Height > 0)
            {
                CreateAndDrawGraph();
            }
        }

        /// <summary>
        /// 清除数据、画线、筹码、提示和标记，保留面板和序列
        /// </summary>
        public void ClearGraph()
        {
            // Clearing the rows keeps the columns and the primary key, so the field setup
            // survives.
            dataSource.Rows.Clear();
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                cp.PaintLineList.Clear();
                cp.EventTipSeries.TipDic.Clear();
                if (cp.ChipsSeries != null)
                {
                    cp.ChipsSeries.Clear();
                }
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs is CandleSeries)
                    {
                        (bs as CandleSeries).MarkValue.Clear();
                    }
                    else if (bs is MarkSeries)
                    {
                        (bs as MarkSeries).MarkIndexValue.Clear();
                    }
                }
            }
            // The selected line is dropped because every panel's line list was just emptied.
            selectedPaintLine = null;
            crossOverIndex = 0;
            RefreshGraph();
        }

        /// <summary>
        /// 计算每个面板可见区域内每个z坐标的最大值和最小值。ZOrder 0由面板的YScaleField决定，其他的由该层的序列决定；
        /// 有柱状图的层包含0。同时记录K线可见区域最高价和最低价所在的行
        /// </summary>
        public void SetVisibleExtremeValue()
        {
            // Turns the one-based inclusive window into a zero-based half-open row range. For
            // example, 71 to 100 becomes rows 70 through 99.
            int first = Math.Max(0, firstVisibleRecord - 1);
            int last = Math.Min(lastVisibleRecord, dataSource.Rows.Count);
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                Dictionary<int, List<string>> layerFields = new Dictionary<int, List<string>>();
                List<int> barLayers = new List<int>();
                // Layer 0 is seeded from the panel's YScaleField. Series on ZOrder 0 add no fields
                // of their own here, so they count only through that list.
                layerFields[0] = new List<string>(cp.YScaleField);
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (!layerFields.ContainsKey(bs.ZOrder))
                    {
                        layerFields[bs.ZOrder] = new List<string>();
                    }
                    if (bs.ZOrder != 0)
                    {
                        CandleSeries cs = bs as CandleSeries;
                        // A candlestick contributes its four price columns, and any other series
                        // contributes the column named after it.
                        layerFields[bs.ZOrder].AddRange(cs == null ? new string[] { bs.Name } : new string[] { cs.OpenField, cs.HighField, cs.LowField, cs.CloseField });
                    }
                    if (bs.SeriesType == SeriesType.Bar)
                    {
                        barLayers.Add(bs.ZOrder);
                    }
                    if (bs is CandleSeries)
                    {
                        SetCandleExtremeRecord(bs as CandleSeries, first, last);
                    }
                }
                cp.MaxValue.Clear();
                cp.MinValue.Clear();
                foreach (int zOrder in layerFields.Keys)
                {
                    // Bar layers start as already found with max and min at 0, so their range
                    // always includes zero.
                    bool found = barLayers.Contains(zOrder);
                    double max = 0, min = 0;
                    for (int i = first; i < last; i++)
                    {
                        foreach (string field in layerFields[zOrder])
                        {
                            double v;
                            // Missing columns and values that do not parse, such as empty cells,
                            // are skipped.
                            if (dataSource.Columns.Contains(field) && double.TryParse(dataSource.Rows[i][field].ToString(), out v))
                            {
                                // For a layer that is not a bar layer, the first parsed value sets
                                // both max and min. A layer with no parsed values ends at 0 and 0.
                                max = found ? Math.Max(max, v) : v;
                                min = found ? Math.Min(min, v) : v;
                                found = true;
                            }
                        }
                    }
                    cp.MaxValue[zOrder] = max;
                    cp.MinValue[zOrder] = min;
                }
            }
        }

        private void SetCandleExtremeRecord(CandleSeries cs, int first, int last)
        {
            // -1 means no parseable high or low lies in the window. Because the comparisons are
            // strict, ties keep the earliest row, and the stored values are zero-based row
            // indexes.
            cs.MaxRecord = -1;
            cs.MinRecord = -1;
            double high = 0, low = 0, v;
            for (int i = first; i < last; i++)
            {
                if (double.TryParse(dataSource.Rows[i][cs.HighField].ToString(), out v) && (cs.MaxRecord == -1 || v > high))
                {
                    high = v;
                    cs.MaxRecord = i;
                }
                if (double.TryParse(dataSource.Rows[i][cs.LowField].ToString(), out v) && (cs.MinRecord == -1 || v < low))
                {
                    low = v;
                    cs.MinRecord = i;
                }
            }
        }

        #endregion

        #region 鼠标限制

        /// <summary>
        /// 把鼠标限制在屏幕区域内
        /// </summary>
        public void LockCursor(RECT rect)
        {
            // The rectangle must be in screen coordinates, which is why MouserDownPrecinct offsets
            // client points before calling this.
            ClipCursor(ref rect);
        }

        /// <summary>
        /// 解除鼠标限制
        /// </summary>
        public void UnLockCursor()
        {
            // Passing 0 in place of a rectangle pointer makes the Win32 ClipCursor release any
            // clip.
            ClipCursorBynum(0);
        }

        #endregion

        /// <summary>
        /// 根据y值计算纵坐标(主刻度)
        /// </summary>
        public float GetY(int panelID, double chartValue)
        {
            return GetY(panelID, chartValue, null);
        }
    }
}
