/*
 * Handles the chart control's size, key and handle events, and holds the helpers that scroll,
 * zoom, resize panels and hit-test series against the DataTable dataSource. Most methods share two
 * pieces of state: the panel dictionary dicChartPanel, whose insertion order sets the
 * top-to-bottom stacking, and dataSource, whose columns are named after series or candle fields.
 * Record numbers in firstVisibleRecord and lastVisibleRecord are 1-based, while crossOverIndex and
 * curIndex index rows from 0. A scroll moves the window or the cross-hair index, corrects the
 * window, and then either sets drawCrossHairFlag for a light redraw or calls CreateAndDrawGraph.
 * Two background loops started with the handle poll shared flags and queue drawing methods on the
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;

namespace DonetStock
{
    /// <summary>
    /// GDI+技术提供的图形控制库
    /// </summary>
    public partial class ChartGraph : ContainerControl, IChartGraph
    {
        #region 事件

        /// <summary>
        /// 控件大小改变事件处理程序
        /// </summary>
        private void ChartGraph_SizeChanged(object sender, EventArgs e)
        {
            // A zero width or height is skipped, so ResetSize never lays out panel rectangles or
            // gradient brushes of zero size.
            if (this.Size.Width != 0 && this.Size.Height != 0)
            {
                // spaceRecord is reset to 0 whenever the horizontal drawing space changes, as
                // ResizeChartPanel also does after moving a side margin.
                spaceRecord = 0;
                // Panel rectangles must match the new size before RefreshGraph draws into them.
                ResetSize();
                RefreshGraph();
            }
        }


        /// <summary>
        /// 按键弹起事件处理方法
        /// </summary>
        private void ChartGraph_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key drops the step back to 1, ending the acceleration that
            // ScrollSeries builds up while a key repeats.
            currentScrollStep = 1;
        }

        /// <summary>
        /// 按键预览事件处理方法
        /// </summary>
        private void PicGraph_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // KeyData includes modifier bits, so only a bare arrow key matches a case; Shift+Left
            // or any other key leaves None and nothing scrolls.
            ScrollType scrollType = ScrollType.None;
            switch (e.KeyData)
            {
                case Keys.Left:
                    scrollType = ScrollType.ScrollLeft;
                    break;
                case Keys.Right:
                    scrollType = ScrollType.ScrollRight;
                    break;
                case Keys.Up:
                    scrollType = ScrollType.ZoomIn;
                    break;
                case Keys.Down:
                    scrollType = ScrollType.ZoomOut;
                    break;
            }
            if (scrollType != ScrollType.None)
            {
                // A limit of 1 means the actual step is whatever currentScrollStep has grown to,
                // because ScrollSeries uses the larger of the two.
                ScrollSeries(scrollType, 1);
            }
        }

        /// <summary>
        /// 控件句柄创建时，开启线程
        /// </summary>
        private void ChartGraph_HandleCreated(object sender, EventArgs e)
        {
            // Both loops call BeginInvoke, which needs a window handle, so they run only while the
            // handle exists. As background threads they do not keep the process alive.
            loopFlag = true;
            // This loop waits for the mouse to be still before asking ShowValuePanel to run.
            Thread showValuePanelThread = new Thread(CheckMouseMoveLoop);
            showValuePanelThread.IsBackground = true;
            showValuePanelThread.Start();

            // This loop polls the draw request flags every 50 ms and queues the matching drawing
            // method for each one that is set.
            Thread drawThread = new Thread(CheckDrawGraphLoop);
            drawThread.IsBackground = true;
            drawThread.Start();
        }

        /// <summary>
        /// 控件句柄销毁时，停止线程（父窗体的句柄先于其子控件的释放而销毁）
        /// </summary>
        private void ChartGraph_HandleDestroyed(object sender, EventArgs e)
        {
            // Both loops test loopFlag at the top of each pass, so they end within one sleep
            // interval (50 ms or 100 ms) after this.
            loopFlag = false;
        }

        #endregion

        /// <summary>
        /// 增加y轴刻度字段职位序列的采样字段
        /// </summary>
        public void AddYScaleFieldBySeries(string bsName)
        {
            // Only the first panel holding a series of that name is changed, because of the break;
            // a null name changes nothing. Candles add their four price columns and other series
            // their own name, which is also their column in dataSource; the Contains checks keep
            // each field listed once.
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                if (bsName != null && cp.SeriesDic.ContainsKey(bsName))
                {
                    BaseSeries bs = cp.SeriesDic[bsName];
                    if (bs.SeriesType == SeriesType.Candle)
                    {
                        CandleSeries candle = bs as CandleSeries;
                        if (!cp.YScaleField.Contains(candle.OpenField))
                        {
                            cp.YScaleField.Add(candle.OpenField);
                        }
                        if (!cp.YScaleField.Contains(candle.HighField))
                        {
                            cp.YScaleField.Add(candle.HighField);
                        }
                        if (!cp.YScaleField.Contains(candle.LowField))
                        {
                            cp.YScaleField.Add(candle.LowField);
                        }
                        if (!cp.YScaleField.Contains(candle.CloseField))
                        {
                            cp.YScaleField.Add(candle.CloseField);
                        }
                    }
                    else
                    {
                        if (!cp.YScaleField.Contains(bs.Name))
                        {
                            cp.YScaleField.Add(bs.Name);
                        }
                    }
                    break;
                }
            }
        }


        /// <summary>
        /// 获取进度条
        /// </summary>
        public Progress GetProcessBar()
        {
            return progress;
        }

        /// <summary>
        /// 获取所有的绘图面板
        /// </summary>
        public Dictionary<int, ChartPanel> GetAllChartPanel()
        {
            // The live dictionary is returned, not a copy, so a caller that adds or removes
            // entries changes the chart's panels directly.
            return dicChartPanel;
        }

        /// <summary>
        /// 创建绘图面板id
        /// </summary>
        public int CreatePanelID()
        {
            // IDs are collected as doubles only because CommonMethod.GetHighValue takes a list of
            // doubles.
            List<double> panelIDList = new List<double>();
            foreach (int panelID in dicChartPanel.Keys)
            {
                panelIDList.Add(panelID);
            }

            // The new ID is one above the largest key, so gaps left by removed panels are not
            // reused; e.g. keys 0, 1 and 3 give 4.
            return (int)CommonMethod.GetHighValue(panelIDList) + 1;
        }

        /// <summary>
        /// 获取选中状态的序列
        /// </summary>
        /// <returns>序列集合</returns>
        public List<BaseSeries> GetAllSelectedSeries()
        {
            // Order follows panel dictionary order, then each panel's series order; ShowValuePanel
            // treats the first entry as the series whose values are shown.
            List<BaseSeries> bsList = new List<BaseSeries>();

            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                foreach (BaseSeries series in cp.SeriesDic.Values)
                {
                    if (series.Selected == true)
                    {
                        bsList.Add(series);
                    }
                }
            }

            return bsList;
        }

        /// <summary>
        /// 获取序列集合的最大z坐标
        /// </summary>
        public int GetMaximalZOrder(int panelID)
        {
            // -1 is returned both for an unknown panel ID and for a panel with no series; adding 1
            // to it gives 0 in either case.
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel cp = dicChartPanel[panelID];
                List<double> rankList = new List<double>();

                foreach (BaseSeries series in cp.SeriesDic.Values)
                {
                    rankList.Add(series.ZOrder);
                }

                if (rankList.Count > 0)
                {
                    return (int)CommonMethod.GetHighValue(rankList);
                }
            }

            return -1;
        }

        /// <summary>
        /// 通过序列名称判断序列是否已经存在
        /// </summary>
        public BaseSeries GetSeries(string bsName)
        {
            // Series names act as unique keys across all panels: the first panel in dictionary
            // order that has the name wins. A null name returns null without a lookup, since
            // Dictionary keys cannot be null.
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                if (bsName != null && cp.SeriesDic.ContainsKey(bsName))
                {
                    return cp.SeriesDic[bsName];
                }
            }

            return null;
        }

        /// <summary>
        /// 通过记录行号和绘图面板获取最值
        /// </summary>
        /// <param name="record">记录行号</param>
        /// <param name="panelID">绘图面板id</param>
        /// <param name="flag">0为最大值，1为最小值</param>
        /// <returns>最值</returns>
        public double GetExtremValueByRecord(int record, int panelID, int flag)
        {
            //头行
            if (record < 1)
            {
                // record is 1-based, so record 1 reads Rows[0]; anything below 1 has no row and
                // gives 0.
                return 0;
            }

            // An unknown panel also gives 0, which callers cannot tell apart from a real extreme
            // of 0.
            if (dicChartPanel.ContainsKey(panelID))
            {
                List<double> valueList = new List<double>();
                ChartPanel cp = dicChartPanel[panelID];

                foreach (BaseSeries series in cp.SeriesDic.Values)
                {
                    // Only series at ZOrder 0 count. ResetYScaleField shifts each panel's ZOrders
                    // so the lowest is 0, so every non-empty panel has at least one counted
                    // series.
                    if (series.ZOrder == 0)
                    {
                        if (series.SeriesType == SeriesType.Candle)
                        {
                            CandleSeries candle = series as CandleSeries;

                            // DBNull cells are skipped rather than counted. A cell whose text does
                            // not parse still adds 0, because TryParse sets its out value to 0 on
                            // failure.
                            if (!(dataSource.Rows[record - 1][candle.OpenField] is DBNull))
                            {
                                double v1 = 0;
                                double.TryParse(dataSource.Rows[record - 1][candle.OpenField].ToString(), out v1);
                                valueList.Add(v1);
                            }
                            if (!(dataSource.Rows[record - 1][candle.HighField] is DBNull))
                            {
                                double v2 = 0;
                                double.TryParse(dataSource.Rows[record - 1][candle.HighField].ToString(), out v2);
                                valueList.Add(v2);
                            }
                            if (!(dataSource.Rows[record - 1][candle.LowField] is DBNull))
                            {
                                double v3 = 0;
                                double.TryParse(dataSource.Rows[record - 1][candle.LowField].ToString(), out v3);
                                valueList.Add(v3);
                            }
                            if (!(dataSource.Rows[record - 1][candle.CloseField] is DBNull))
                            {
                                double v4 = 0;
                                double.TryParse(dataSource.Rows[record - 1][candle.CloseField].ToString(), out v4);
                                valueList.Add(v4);
                            }
                        }
                        else
                        {
                            // Single-value series read the column named after the series, with the
                            // same DBNull and parse rules as the candle fields.
                            double v5 = 0;
                            if (!(dataSource.Rows[record - 1][series.Name] is DBNull))
                            {
                                double.TryParse(dataSource.Rows[record - 1][series.Name].ToString(), out v5);
                                valueList.Add(v5);
                            }
                        }
                    }
                }

                // flag 0 takes the highest value and any other flag the lowest; e.g. a candle row
                // of 10, 12, 9 and 11 gives 12 for flag 0 and 9 for flag 1.
                if (flag == 0)
                {
                    return CommonMethod.GetHighValue(valueList);
                }
                else
                {
                    return CommonMethod.GetLowValue(valueList);
                }
            }

            return 0;
        }

        /// <summary>
        /// 滚动序列
        /// </summary>
        /// <param name="scrollType">滚动类型</param>
        /// <param name="limitStep">滚动步长</param>
        public void ScrollSeries(ScrollType scrollType, int limitStep)
        {
            // vp_index is reset to -1 so the record ShowValuePanel last chose is dropped before
            // anything moves.
            vp_index = -1;

            // When lockGraph is set nothing moves, but the scroll step below still changes and
            // focus is still taken.
            if (lockGraph == false)
            {
                // The window and bar spacing are saved so that, after the move, the code can tell
                // whether only the cross-hair moved or the chart must be rebuilt.
                int temp_f = firstVisibleRecord;
                int temp_l = lastVisibleRecord;
                float temp_s = axisSpace;
                bool scrollFlag = false;
                bool drawFlag = false;

                switch (scrollType)
                {
                    case ScrollType.ScrollLeft:
                        {
                            scrollFlag = true;

                            // With the cross-hair shown, the cross-hair index moves, and the
                            // window scrolls only when the index was already at its edge; without
                            // it, the window itself scrolls.
                            if (showCrossHair)
                            {
                                // The step is the larger of limitStep and currentScrollStep; e.g.
                                // limitStep 1, after two earlier repeats have raised
                                // currentScrollStep to 11, moves 11 records.
                                if (limitStep > currentScrollStep)
                                {
                                    ScrollLeftCrossHair(limitStep);
                                }
                                else
                                {
                                    ScrollLeftCrossHair(currentScrollStep);
                                }
                                // drawFlag later triggers LocateCrossHair, which moves the
                                // horizontal line to the value of the new record.
                                drawFlag = true;
                            }
                            else
                            {
                                if (limitStep > currentScrollStep)
                                {
                                    ScrollLeft(limitStep);
                                }
                                else
                                {
                                    ScrollLeft(currentScrollStep);
                                }
                            }
                        }
                        break;
                    case ScrollType.ScrollRight:
                        {
                            scrollFlag = true;

                            if (showCrossHair)
                            {
                                if (limitStep > currentScrollStep)
                                {
                                    ScrollRightCrossHair(limitStep);
                                }
                                else
                                {
                                    ScrollRightCrossHair(currentScrollStep);
                                }
                                drawFlag = true;
                            }
                            else
                            {
                                if (limitStep > currentScrollStep)
                                {
                                    ScrollRight(limitStep);
                                }
                                else
                                {
                                    ScrollRight(currentScrollStep);
                                }
                            }
                        }
                        break;
                    // Zooming ignores both limitStep and currentScrollStep.
                    case ScrollType.ZoomIn:
                        scrollFlag = true;
                        ZoomIn();
                        break;
                    case ScrollType.ZoomOut:
                        scrollFlag = true;
                        ZoomOut();
                        break;
                    default:
                        break;
                }

                if (scrollFlag)
                {
                    // The post-move values are read before CorrectVisibleRecordMistake, so the
                    // comparisons below see the move itself and not the correction.
                    int temp_c = firstVisibleRecord;
                    int temp_l2 = lastVisibleRecord;
                    float temp_s2 = axisSpace;
                    //修正可见区域
                    CorrectVisibleRecordMistake();

                    //如果可见区域发生变化，刷新可见区域最值
                    if (temp_f != temp_c || temp_l != temp_l2)
                    {
                        // Extremes are recomputed only when the window moved; a change of spacing
                        // alone keeps them.
                        SetVisibleExtremeValue();
                    }

                    //重设标出线条
                    ResetCrossOverRecord();

                    //定位到十字线位置
                    if (drawFlag)
                    {
                        LocateCrossHair();
                    }

                    //如果可见区域和数据区域大小不变则只移动十字定位线
                    if (temp_f == temp_c && temp_l == temp_l2 && temp_s == temp_s2)
                    {
                        // With the window and spacing unchanged, only the cross-hair needs
                        // redrawing. Setting the flag hands the work to CheckDrawGraphLoop, which
                        // queues DrawCrossHair within about 50 ms instead of rebuilding the chart.
                        drawCrossHairFlag = true;
                    }

                    //绘制
                    else
                    {
                        // Any change of the window or spacing rebuilds and redraws the chart at
                        // once, on the calling thread.
                        CreateAndDrawGraph();
                    }
                }
            }

            // Each call adds 5 while the step is below 40, giving 1, 6, 11 … 36, 41, so growth
            // stops at 41; KeyUp resets it to 1.
            if (useScrollAddSpeed)
            {
                if (currentScrollStep < 40)
                {
                    currentScrollStep = currentScrollStep + 5;
                }
            }
            else
            {
                currentScrollStep = 1;
            }

            // Focus is taken back so that later key presses reach this control again.
            this.Focus();
        }

        /// <summary>
        /// 修正可见记录上的错误
        /// </summary>
        public void CorrectVisibleRecordMistake()
        {
            // With no rows the values are left alone, so 0 can remain and mean "nothing visible";
            // JudgeSelectSeries checks for that.
            if (dataSource.Rows.Count > 0)
            {
                // Records are 1-based here, so 0 is raised to 1, the first row.
                if (firstVisibleRecord == 0)
                {
                    firstVisibleRecord = 1;
                }

                if (lastVisibleRecord == 0)
                {
                    lastVisibleRecord = 1;
                }

                // A reversed window collapses to the single record at lastVisibleRecord; e.g.
                // first 30 and last 20 both become 20.
                if (firstVisibleRecord > lastVisibleRecord)
                {
                    firstVisibleRecord = lastVisibleRecord;
                }

                if (lastVisibleRecord < firstVisibleRecord)
                {
                    lastVisibleRecord = firstVisibleRecord;
                }
            }
        }

        /// <summary>
        /// 清除序列编辑状态
        /// </summary>
        public void ClearSelectedSeries()
        {
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                foreach (BaseSeries series in cp.SeriesDic.Values)
                {
                    series.Selected = false;
                }
            }

            // selectState returns to 0, the same field JudgeSelectSeries fills from its state
            // argument.
            selectState = 0;
        }

        /// <summary>
        /// 清除线条选择状态
        /// </summary>
        public void ClearSelectedPaintLine()
        {
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                foreach (PaintLineBase paintLine in cp.PaintLineList)
                {
                    paintLine.Selected = false;
                }
            }

            // selectedPaintLine is cleared together with the flags, so no reference to a
            // deselected line remains.
            selectedPaintLine = null;
        }

        /// <summary>
        /// 判断激活的序列
        /// </summary>
        /// <param name="curIndex">鼠标所在的索引</param>
        /// <param name="mpY">鼠标所处的绘图面板的y坐标</param>
        /// <param name="state">状态：2清除状态3右键</param>
        /// <param name="ignoreTitle">是否忽略序列标题x坐标处于0的情况</param>
        /// <returns>被选中的序列</returns>
        public BaseSeries JudgeSelectSeries(int curIndex, int mpY, int state, bool ignoreTitle)
        {
            BaseSeries series = null;
            bool select = false;

            // The cursor is taken from GetCrossHairPoint in control coordinates; the line test
            // below uses the same point.
            Point cursor = GetCrossHairPoint();

            // Title rectangles recorded in objectRectDic are tested first, and a hit there decides
            // the series without reading any data.
            if (ignoreTitle == false)
            {
                foreach (RectangleF rect in objectRectDic.Keys)
                {
                    if (rect.Contains(cursor))
                    {
                        select = true;
                        series = objectRectDic[rect];
                        break;
                    }
                }
            }

            // When the chart is locked, a title hit is still returned, but no Selected flag
            // changes.
            if (lockGraph == false)
            {
                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    // Order matters. Once one series is hit, select becomes true, and every later
                    // series, in this panel and in the panels after it, takes the first branch
                    // below, where state 1 deselects it. So the first hit in the order signals,
                    // lines, ordinary candles, large candles, bars wins.
                    List<BaseSeries> sortedSeriesList = GetSortedSeries(cp.PanelID, "ASC");

                    foreach (BaseSeries bs in sortedSeriesList)
                    {
                        //通过标题区域判断是否该序列被选中
                        if (select)
                        {
                            // state 0 only probes and never changes a flag, as ShowValuePanel uses
                            // it; any non-zero state selects the hit series, and only state 1 also
                            // deselects the others.
                            if (bs == series)
                            {
                                if (state != 0)
                                {
                                    bs.Selected = true;
                                }
                            }
                            else if (state == 1)
                            {
                                bs.Selected = false;
                            }
                        }

                        else
                        {
                            // A window value of 0 means nothing is visible, so no shape can be
                            // under the cursor.
                            if (firstVisibleRecord == 0 || LastVisibleRecord == 0)
                            {
                                if (state != 0)
                                {
                                    bs.Selected = false;
                                }
                            }
                            else
                            {
                                //判断标记类序列
                                if (bs.SeriesType == SeriesType.Signal)
                                {
                                    MarkSeries ms = bs as MarkSeries;
                                    // curIndex is a 0-based row index and must lie within the rows
                                    // up to the last visible record; both the value cell and the
                                    // mark-type cell must be filled.
                                    if (curIndex >= 0 && curIndex <= LastVisibleRecord - 1 && !(dataSource.Rows[curIndex][ms.Name] is DBNull) && !(dataSource.Rows[curIndex][ms.MarkTypeField] is DBNull))
                                    {
                                        double bsY = Convert.ToDouble(dataSource.Rows[curIndex][ms.Name]);
                                        float bsX = GetX(curIndex);

                                        //判断标准范围
                                        MarkType markType = (MarkType)Enum.Parse(typeof(MarkType), dataSource.Rows[curIndex][ms.MarkTypeField].ToString());
                                        // The hit area is the mark's drawn shape, sized from its
                                        // x, the value's y in this panel, the bar spacing and the
                                        // mark type.
                                        RectangleF rf = CommonMethod.GetSignaleMarkScope(bsX, GetY(cp.PanelID, bsY, ms), axisSpace, markType);
                                        int testTop = (int)rf.Top;
                                        int testBottom = (int)rf.Bottom;

                                        // A mark that reaches outside the panel rectangle is not
                                        // selectable. Only the cursor's y, mpY, is compared,
                                        // because curIndex already fixes the column.
                                        if (testTop >= cp.Rect.Y && testBottom <= cp.Rect.Y + cp.Rect.Height)
                                        {
                                            if (mpY >= testTop && mpY <= testBottom)
                                            {
                                                series = ms;
                                                if (state != 0)
                                                {
                                                    ms.Selected = true;
                                                }
                                                select = true;
                                                // continue skips the remaining type checks for this
                                                // series; later series then see select as true.
                                                continue;
                                            }
                                        }
                                    }

                                    //不处于标准范围
                                    if (state == 1)
                                    {
                                        // A miss deselects only under state 1; states 2 and 3
                                        // leave any earlier selection as it is.
                                        ms.Selected = false;
                                    }
                                    continue;
                                }

                                //判断线状类序列
                                if (bs.SeriesType == SeriesType.Line)
                                {
                                    LineSeries lineSeries = bs as LineSeries;
                                    // Empty text marks a missing value; DBNull also converts to
                                    // empty text, so both are skipped.
                                    if (curIndex >= 0 && curIndex <= LastVisibleRecord - 1 && dataSource.Rows[curIndex][lineSeries.Name].ToString() != "")
                                    {
                                        double lineValue = Convert.ToDouble(dataSource.Rows[curIndex][lineSeries.Name].ToString());
                                        float lineX = GetX(curIndex);
                                        float lineY = GetY(cp.PanelID, lineValue, lineSeries);
                                        int intLineY = (int)lineY;

                                        //获取下一个点
                                        Point mp = GetCrossHairPoint();
                                        int nextY = 0;
                                        float initialX = lineX;

                                        // The cursor's side of the point picks the segment: to the
                                        // right, the segment toward the next record; to the left,
                                        // the segment from the previous record, which starts one
                                        // axisSpace further left.
                                        if (mp.X >= lineX)
                                        {
                                            // At the last visible record there is no next segment,
                                            // so nextY equals the point's own y and the test box
                                            // is a flat strip.
                                            if (curIndex < LastVisibleRecord - 1 && dataSource.Rows[curIndex + 1][lineSeries.Name].ToString() != "")
                                            {
                                                double nextValue = Convert.ToDouble(dataSource.Rows[curIndex + 1][lineSeries.Name].ToString());
                                                nextY = ConvertToInt32(GetY(cp.PanelID, nextValue, lineSeries));

                                                // The empty branch is the accepted case: the
                                                // neighbour's y lies between the panel's title area
                                                // and its calendar scale. A neighbour outside that
                                                // band makes the series unselectable at this record.
                                                if (!(nextY > cp.Rect.Y + cp.Rect.Height - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin) && !(nextY < cp.Rect.Y + cp.TitleHeight + cp.TopMargin))
                                                {
                                                }
                                                else
                                                {
                                                    if (state == 1)
                                                    {
                                                        lineSeries.Selected = false;
                                                    }
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                nextY = intLineY;
                                            }
                                        }
                                        else
                                        {
                                            initialX = lineX - axisSpace;
                                            if (curIndex > 0 && dataSource.Rows[curIndex - 1][lineSeries.Name].ToString() != "")
                                            {
                                                double prevValue = Convert.ToDouble(dataSource.Rows[curIndex - 1][lineSeries.Name].ToString());
                                                nextY = ConvertToInt32(GetY(cp.PanelID, prevValue, lineSeries));

                                                // The same band check applies to the previous point
                                                // when the cursor is left of the current one.
                                                if (!(nextY > cp.Rect.Y + cp.Rect.Height - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin) && !(nextY < cp.Rect.Y + cp.TitleHeight + cp.TopMargin))
                                                {
                                                }
                                                else
                                                {
                                                    if (state == 1)
                                                    {
                                                        lineSeries.Selected = false;
                                                    }
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                nextY = intLineY;
                                            }
                                        }

                                        //判断线段
                                        RectangleF rt = new RectangleF(); ;
                                        // The box spans one axisSpace horizontally and the two
                                        // endpoint ys, with 2 pixels of slack above. E.g. y 100
                                        // and next y 110 give top 98 and height 10 + 4 = 14,
                                        // reaching 112. When the ys differ by less than 1, the
                                        // height is just 1.
                                        if (nextY >= intLineY)
                                        {
                                            rt = new RectangleF(initialX, intLineY - 2, axisSpace, nextY - intLineY < 1 ? 1 : nextY - intLineY + 4);
                                        }
                                        else
                                        {
                                            rt = new RectangleF(initialX, nextY - 2, axisSpace, intLineY - nextY < 1 ? 1 : intLineY - nextY + 4);
                                        }

                                        // The cross-hair point mp is tested rather than mpY,
                                        // because this box also limits x.
                                        if (rt.Contains(mp))
                                        {
                                            series = lineSeries;
                                            if (state != 0)
                                            {
                                                lineSeries.Selected = true;
                                            }
                                            select = true;
                                            continue;
                                        }
                                    }

                                    if (state == 1)
                                    {
                                        lineSeries.Selected = false;
                                    }
                                    continue;
                                }

                                //判断蜡烛类序列
                                if (bs.SeriesType == SeriesType.Candle)
                                {
                                    CandleSeries candleSeries = bs as CandleSeries;

                                    double high = 0;
                                    double low = 0;

                                    if (curIndex >= 0 && curIndex <= LastVisibleRecord - 1)
                                    {
                                        //大棒真实以上或以下
                                        if (candleSeries.CandleType == CandleType.Large)
                                        {
                                            // Large candles search back from curIndex to the
                                            // nearest earlier row that has both high and low, so a
                                            // gap row still hits against the last drawn bar. If no
                                            // such row is found, high and low stay 0.
                                            for (int j = curIndex; j >= 0; j--)
                                            {
                                                if (!(dataSource.Rows[j][candleSeries.HighField] is DBNull) && !(dataSource.Rows[j][candleSeries.LowField] is DBNull))
                                                {
                                                    high = Convert.ToDouble(dataSource.Rows[j][candleSeries.HighField].ToString());
                                                    low = Convert.ToDouble(dataSource.Rows[j][candleSeries.LowField].ToString());
                                                    break;
                                                }
                                            }
                                        }

                                        //普通和空心
                                        else
                                        {
                                            // Ordinary and hollow candles use only the current
                                            // row; a missing high or low counts as a miss.
                                            if (!(dataSource.Rows[curIndex][candleSeries.HighField] is DBNull) && !(dataSource.Rows[curIndex][candleSeries.LowField] is DBNull))
                                            {
                                                high = Convert.ToDouble(dataSource.Rows[curIndex][candleSeries.HighField].ToString());
                                                low = Convert.ToDouble(dataSource.Rows[curIndex][candleSeries.LowField].ToString());
                                            }
                                            else
                                            {
                                                if (state == 1)
                                                {
                                                    candleSeries.Selected = false;
                                                }
                                                continue;
                                            }
                                        }

                                        //间接判断
                                        int itop = ConvertToInt32(GetY(cp.PanelID, high, candleSeries));
                                        // The test expects high to map to the smaller y. The hit
                                        // area is the whole high-to-low span at this record, which
                                        // must lie inside the panel and contain the cursor's y.
                                        int ibottom = ConvertToInt32(GetY(cp.PanelID, low, candleSeries));
                                        if (itop >= cp.Rect.Y && ibottom <= cp.Rect.Y + cp.Rect.Height && mpY >= itop && mpY <= ibottom)
                                        {
                                            series = candleSeries;
                                            if (state != 0)
                                            {
                                                candleSeries.Selected = true;
                                            }
                                            select = true;
                                            continue;
                                        }
                                    }
                                    if (state == 1)
                                    {
                                        candleSeries.Selected = false;
                                    }
                                    continue;
                                }

                                //判断条状类序列
                                if (bs.SeriesType == SeriesType.Bar)
                                {
                                    BarSeries barSeries = bs as BarSeries;
                                    if (curIndex >= 0 && curIndex <= LastVisibleRecord - 1 && dataSource.Rows[curIndex][barSeries.Name].ToString() != "")
                                    {
                                        double barValue = Convert.ToDouble(dataSource.Rows[curIndex][barSeries.Name].ToString());
                                        int topAxisY = ConvertToInt32(GetY(cp.PanelID, barValue, barSeries));
                                        // A bar runs from its value to 0, so its two ends are the
                                        // ys of the value and of zero.
                                        int bottomAxisY = ConvertToInt32(GetY(cp.PanelID, 0, barSeries));

                                        //颠倒顺序
                                        if (topAxisY > bottomAxisY)
                                        {
                                            // When the value's y lies below zero's, as for a
                                            // negative value, the ends are swapped; e.g. -5 gives
                                            // a bar from the zero line downward.
                                            topAxisY = ConvertToInt32(GetY(cp.PanelID, 0, barSeries));
                                            bottomAxisY = ConvertToInt32(GetY(cp.PanelID, barValue, barSeries));
                                        }

                                        // As with candles, a bar reaching outside the panel
                                        // rectangle cannot be selected.
                                        if (topAxisY >= cp.Rect.Y && bottomAxisY <= cp.Rect.Y + cp.Rect.Height && mpY >= topAxisY && mpY <= bottomAxisY)
                                        {
                                            series = barSeries;
                                            if (state != 0)
                                            {
                                                barSeries.Selected = true;
                                            }
                                            select = true;
                                            continue;
                                        }
                                    }
                                    if (state == 1)
                                    {
                                        barSeries.Selected = false;
                                    }
                                    continue;
                                }
                            }
                        }
                    }
                }
            }

            // selectState keeps the state passed in even when nothing was hit. The result is the
            // title hit or the first shape hit, else null.
            selectState = state;
            return series;
        }

        /// <summary>
        /// 把float转换为int
        /// </summary>
        private int ConvertToInt32(float single)
        {
            // Values at or beyond the int range, infinities included, are clamped first, because
            // Convert.ToInt32 throws OverflowException for them. NaN fails both comparisons,
            // throws in the conversion and ends up as 0 through the catch.
            if (single >= int.MaxValue)
            {
                return int.MaxValue;
            }
            if (single <= int.MinValue)
            {
                return int.MinValue;
            }
            try
            {
                // Convert.ToInt32 rounds to the nearest integer with halves to even, so 2.5 gives
                // 2 and 3.5 gives 4.
                return Convert.ToInt32(single);
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// 重设图表控件的大小
        /// </summary>
        public void ResetSize()
        {
            //通过垂直比例重设主图表数据画板尺寸和各个图表数据画板坐标
            int y = 0;
            // Panels are stacked top to bottom in dictionary order, each taking VerticalPercent of
            // the control height; e.g. 60, 20 and 20 on a 500-pixel control give rects at y 0, 300
            // and 400 with heights 300, 100 and 100.
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                cp.Rect = new Rectangle(0, y, this.Width, Convert.ToInt32((cp.VerticalPercent / 100.0) * this.Height));
                // Each height is rounded separately, so the heights need not add up exactly to
                // Height when the percents do not divide it evenly.
                y += Convert.ToInt32((cp.VerticalPercent / 100.0) * this.Height);

                //刷新渐变色彩
                if (cp.BgBrush != null)
                {
                    // Only a gradient brush depends on the rectangle, so only it is disposed and
                    // rebuilt over the new bounds, running at 90 degrees.
                    if (cp.BgBrush is LinearGradientBrush)
                    {
                        cp.BgBrush.Dispose();
                        cp.BgBrush = new LinearGradientBrush(cp.Rect, cp.BgBeginColor, cp.BgEndColor, 90f);
                    }
                }
            }

            foreach (DynamicDiv div in dynamicDivList)
            {
                // A div whose location lies beyond the control's new width or height is moved back
                // to the top-left corner so it stays inside the control.
                if (div.Location.X > this.Width || div.Location.Y > this.Height)
                {
                    div.Location = new Point(0, 0);
                }
            }
        }

        /// <summary>
        /// 修改绘图面板的位置及大小
        /// </summary>
        public void ResizeChartPanel()
        {
            #region 滑动调节

            // hResizeFlag picks the margin being dragged, 1 for left and 2 for right, and the new
            // margin comes from the mouse position at the moment of the call.
            if (hResizeFlag > 0)
            {
                Point mp = this.PointToClient(Cursor.Position);

                if (hResizeFlag == 1)
                {
                    // The left margin must stay positive and more than 50 pixels left of where the
                    // right margin starts; a position outside that keeps the old value.
                    if (mp.X > 0 && mp.X < this.Width - rightPixSpace - 50)
                    {
                        leftPixSpace = mp.X;
                        spaceRecord = 0;
                    }
                }
                else if (hResizeFlag == 2)
                {
                    if (mp.X > leftPixSpace + 50 && mp.X < this.Width)
                    {
                        // rightPixSpace is measured from the right edge; e.g. width 800 and mouse
                        // x 700 give 100.
                        rightPixSpace = this.Width - mp.X;
                        spaceRecord = 0;
                    }
                }

                // The flag is consumed even when the position was rejected, so each request is
                // handled once.
                hResizeFlag = 0;

                ResetSize();
                RefreshGraph();
            }

            #endregion

            #region 手动调节

            // A manual resize moves the boundary between userResizePanel and the panel after it in
            // dictionary order to the cross-hair point's y.
            if (userResizePanel != null)
            {
                Point p = GetCrossHairPoint();
                ChartPanel nextCp = null;

                // The loop marks when it passes userResizePanel and takes the next panel; the last
                // panel has no neighbour.
                bool hitCp = false;
                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    if (hitCp)
                    {
                        nextCp = cp;
                        break;
                    }
                    if (cp == userResizePanel)
                    {
                        hitCp = true;
                    }
                }

                int vp_temp = userResizePanel.VerticalPercent;
                if (userResizePanel.Rect.Contains(p))
                {
                    // The new percent is the cursor's distance from the panel top as a share of
                    // the control height; e.g. top 100, cursor at 250 and height 500 give 30.
                    userResizePanel.VerticalPercent = Convert.ToInt32((p.Y - userResizePanel.Rect.Top) / (this.Height * 1.0) * 100.0);

                    if (userResizePanel.VerticalPercent < 1)
                    {
                        userResizePanel.VerticalPercent = 1;
                    }

                    if (nextCp != null)
                    {
                        // The next panel absorbs the difference so the pair keeps its combined
                        // percent; a last panel has no neighbour and simply changes size.
                        nextCp.VerticalPercent += vp_temp - userResizePanel.VerticalPercent;
                    }
                }
                else if (nextCp != null && nextCp.Rect.Contains(p))
                {
                    userResizePanel.VerticalPercent = Convert.ToInt32((p.Y - userResizePanel.Rect.Top) / (this.Height * 1.0) * 100.0);

                    // The share is capped below the pair's total; e.g. 30 and 20 with the cursor
                    // at the next panel's bottom give 50, which is trimmed to 49, leaving the next
                    // panel 1.
                    if (userResizePanel.VerticalPercent >= vp_temp + nextCp.VerticalPercent)
                    {
                        userResizePanel.VerticalPercent -= 1;
                    }
                    nextCp.VerticalPercent = vp_temp + nextCp.VerticalPercent - userResizePanel.VerticalPercent;
                }

                // userResizePanel is cleared so the drag is applied once, and the chart is rebuilt
                // because panel heights changed.
                userResizePanel = null;
                ResetSize();
                CreateAndDrawGraph();
            }


            #endregion
        }

        /// <summary>
        /// 定位十字定位线
        /// </summary>
        public void LocateCrossHair()
        {
            // Finds the panel holding the cross-hair's current y and moves crossHair_y to the
            // value at crossOverIndex. A candle's close takes precedence; otherwise the first
            // non-signal series with a value there is used.
            if (dataSource.Rows.Count > 0)
            {
                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    if (crossHair_y >= cp.Rect.Y)
                    {
                        if (crossHair_y <= cp.Rect.Y + cp.Rect.Height && GetWorkSpaceY(cp.PanelID) > 0)
                        {
                            if (crossOverIndex >= 0 && crossOverIndex < dataSource.Rows.Count)
                            {
                                foreach (BaseSeries series in cp.SeriesDic.Values)
                                {
                                    if (series.SeriesType == SeriesType.Candle)
                                    {
                                        if (!(dataSource.Rows[crossOverIndex][(series as CandleSeries).CloseField] is DBNull))
                                        {
                                            double j1 = Convert.ToDouble(dataSource.Rows[crossOverIndex][(series as CandleSeries).CloseField]);
                                            crossHair_y = Convert.ToInt32(GetY(cp.PanelID, j1, series));

                                            // The first match returns, so only one series sets the
                                            // line; if no series has a value, crossHair_y stays
                                            // where it was.
                                            return;
                                        }
                                    }
                                }

                                foreach (BaseSeries series in cp.SeriesDic.Values)
                                {
                                    if (series.SeriesType != SeriesType.Signal && !(dataSource.Rows[crossOverIndex][series.Name] is DBNull))
                                    {
                                        double j2 = Convert.ToDouble(dataSource.Rows[crossOverIndex][series.Name]);
                                        crossHair_y = Convert.ToInt32(GetY(cp.PanelID, j2, series));

                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 向左移动十字定位线
        /// </summary>
        public void ScrollLeftCrossHair(int step)
        {
            // The index moves first and is clamped at 0. The window scrolls only when the old
            // index was at or left of the first visible row, index firstVisibleRecord - 1; e.g.
            // with first 21, old index 20 scrolls.
            int temp = crossOverIndex;
            crossOverIndex = crossOverIndex - step;

            if (crossOverIndex < 0)
            {
                crossOverIndex = 0;
            }

            if (temp < firstVisibleRecord)
            {
                ScrollLeft(step);
            }
        }

        /// <summary>
        /// 向右移动十字定位线
        /// </summary>
        public void ScrollRightCrossHair(int step)
        {
            // There is no lower clamp here; the window scrolls when the old index was at or past
            // the last visible row, index LastVisibleRecord - 1; e.g. last 80 means index 79.
            int temp = crossOverIndex;
            crossOverIndex = crossOverIndex + step;

            int maxVisible = GetMaxVisibleRecord();

            // The index is capped at maxVisible - 1 only when the data has fewer rows than fit on
            // screen. Otherwise it stays as moved, and ResetCrossOverRecord, called from
            // ScrollSeries afterwards, pulls it back into the window.
            if (dataSource.Rows.Count < maxVisible)
            {
                if (crossOverIndex >= maxVisible - 1)
                {
                    crossOverIndex = maxVisible - 1;
                }
            }

            if (temp >= LastVisibleRecord - 1)
            {
                ScrollRight(step);
            }
        }

        /// <summary>
        /// 清除运算缓存
        /// </summary>
        public void RemoveLeaveCache()
        {
            // Panels, divs and indicators are dropped, and each indicator's Remove is called
            // before the list is cleared. Unlike RemoveAll, dataSource is kept.
            dicChartPanel.Clear();
            dynamicDivList.Clear();

            foreach (BaseIndicator ind in indList)
            {
                ind.Remove();
            }
            indList.Clear();

            xScaleField = string.Empty;
            crossHair_y = -1;
            // axisSpace returns to 7, the same value RemoveAll uses.
            axisSpace = 7;
            canDragSeries = false;
            vp_index = -1;
            checkShowValuePanelFlag = false;
            selectState = 0;

            // The chart is redrawn at once with no panels.
            CreateAndDrawGraph();
        }

        /// <summary>
        /// 从零开始清除图表
        /// </summary>
        public void RemoveAll()
        {
            ClearGraph();

            chipPercent = 0;

            dicChartPanel.Clear();
            dynamicDivList.Clear();

            // Indicators leave the list here without their Remove being called, unlike in
            // RemoveLeaveCache and DeleteIndicator.
            indList.Clear();

            // The old table is cleared and disposed and replaced by a new empty one, so a
            // reference to the old DataTable only ever sees an empty table.
            dataSource.Clear();
            dataSource.Dispose();
            dataSource = new DataTable();

            xScaleField = string.Empty;
            crossHair_y = -1;
            axisSpace = 7;
            canDragSeries = false;
            vp_index = -1;
            checkShowValuePanelFlag = false;
            selectState = 0;

            CreateAndDrawGraph();
        }

        /// <summary>
        /// 重新设置合适的绘图区域属性
        /// </summary>
        public void ResetSuitProperty()
        {
            // The dictionary's lock is held while panels are removed and percents redistributed;
            // only code locking the same object waits for it.
            lock (dicChartPanel)
            {
                List<int> needRemoved = new List<int>();
                int tp = 0;

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    // Non-main panels without series are removed. The main panel is kept even when
                    // empty, and its percent is not counted in tp.
                    bool hasNoSeries = true;
                    if (cp.SeriesDic.Count > 0)
                    {
                        hasNoSeries = false;
                    }
                    if (hasNoSeries)
                    {
                        if (cp.IsMain == false)
                        {
                            needRemoved.Add(cp.PanelID);
                        }
                    }
                    else
                    {
                        tp += cp.VerticalPercent;
                    }
                }

                //移除不必要的绘图区
                if (needRemoved.Count > 0)
                {
                    foreach (int panelID in needRemoved)
                    {
                        dicChartPanel.Remove(panelID);
                    }

                    int index = 1;
                    // tp becomes 100 minus the percent held by panels that have series; e.g. kept
                    // panels at 60 and 20 give 20.
                    tp = 100 - tp;
                    int previousVP = 0;

                    // The freed share is spread over every remaining panel by integer division,
                    // and the last panel takes whatever makes the total exactly 100; e.g. 60 and
                    // 20 with tp 20 become 70 and 100 - 70 = 30.
                    foreach (ChartPanel cp in dicChartPanel.Values)
                    {
                        if (index == dicChartPanel.Count)
                        {
                            cp.VerticalPercent = 100 - previousVP;
                        }
                        else
                        {
                            cp.VerticalPercent = cp.VerticalPercent + tp / dicChartPanel.Count;
                        }

                        previousVP += cp.VerticalPercent;
                        index++;
                    }
                }

                // Y-scale fields and panel rectangles are rebuilt after the percents settle, still
                // under the lock.
                ResetYScaleField();
                ResetSize();
            }
        }

        /// <summary>
        /// 重设纵坐标字段
        /// </summary>
        public void ResetYScaleField()
        {
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                List<double> rankList = new List<double>();

                foreach (BaseSeries series in cp.SeriesDic.Values)
                {
                    // A panel with no y-scale fields takes them from its first series in
                    // dictionary order, which also gets ZOrder 0; after that first add the list is
                    // no longer empty, so later series add nothing.
                    if (cp.YScaleField.Count == 0)
                    {
                        if (series.SeriesType == SeriesType.Candle)
                        {
                            cp.YScaleField.Add((series as CandleSeries).OpenField);
                            cp.YScaleField.Add((series as CandleSeries).CloseField);
                            cp.YScaleField.Add((series as CandleSeries).HighField);
                            cp.YScaleField.Add((series as CandleSeries).LowField);
                        }
                        else
                        {
                            cp.YScaleField.Add(series.Name);
                        }
                        series.ZOrder = 0;
                    }

                    rankList.Add(series.ZOrder);
                }

                // ZOrders are then shifted so the lowest is 0; e.g. 2, 3 and 5 become 0, 1 and 3.
                int minValue = (int)CommonMethod.GetLowValue(rankList);
                if (minValue > 0)
                {
                    foreach (BaseSeries series in cp.SeriesDic.Values)
                    {
                        series.ZOrder = series.ZOrder - minValue;
                    }
                }
            }
        }

        /// <summary>
        /// 显示绘图精灵
        /// </summary>
        public void ShowValuePanel()
        {
            // Runs on the UI thread through CheckMouseMoveLoop's BeginInvoke; nothing is shown
            // unless some series is already selected.
            List<BaseSeries> bsList = GetAllSelectedSeries();
            if (bsList.Count > 0)
            {
                int mouseIndex = GetMouseOverIndex();

                // state 0 probes without touching Selected flags, and ignoreTitle true skips title
                // rectangles, so only a hit on a drawn shape at the mouse index counts. The call
                // still sets selectState to 0.
                BaseSeries foundBS = JudgeSelectSeries(mouseIndex, GetCrossHairPoint().Y, 0, true);

                if (foundBS != null)
                {
                    // Only the first selected series gets the value panel. vp_index keeps the
                    // mouse index, and the flag lets CheckDrawGraphLoop queue DrawValuePanel.
                    if (foundBS == GetAllSelectedSeries()[0])
                    {
                        vp_index = mouseIndex;
                        drawValuePanelFlag = true;
                    }
                }
            }
        }

        /// <summary>
        /// 循环检测画图线程
        /// </summary>
        public void CheckDrawGraphLoop()
        {
            // Each flag is a one-shot request that is cleared here before its method is queued, so
            // several requests set within one 50 ms sleep collapse into a single draw.
            while (loopFlag)
            {
                if (drawDragFrameFlag)
                {
                    drawDragFrameFlag = !drawDragFrameFlag;
                    // BeginInvoke returns at once; queued methods run later on the UI thread in
                    // the order they were queued.
                    this.BeginInvoke(new DrawGraphDelegate(this.DrawDragFrame));
                }
                if (drawPaintLineFlag)
                {
                    drawPaintLineFlag = !drawPaintLineFlag;
                    this.BeginInvoke(new DrawGraphDelegate(this.DrawPaintLine));
                }
                if (drawCrossHairFlag)
                {
                    drawCrossHairFlag = !drawCrossHairFlag;
                    this.BeginInvoke(new DrawGraphDelegate(this.DrawCrossHair));
                }
                // isPrecinctMouseDown is not cleared here, so DrawMousePrecinct is queued on every
                // pass, about 20 times a second, while the flag stays set.
                if (isPrecinctMouseDown)
                {
                    this.BeginInvoke(new DrawGraphDelegate(this.DrawMousePrecinct));
                }
                if (drawValuePanelFlag)
                {
                    drawValuePanelFlag = !drawValuePanelFlag;
                    this.BeginInvoke(new DrawGraphDelegate(this.DrawValuePanel));
                }
                if (drawMenuFlag)
                {
                    drawMenuFlag = !drawMenuFlag;
                    this.BeginInvoke(new DrawGraphDelegate(this.DrawMenu));
                }
                if (refreshGraphFlag)
                {
                    refreshGraphFlag = !refreshGraphFlag;
                    this.BeginInvoke(new DrawGraphDelegate(this.RefreshGraph));
                }
                if (drawPart)
                {
                    drawPart = !drawPart;
                    this.BeginInvoke(new DrawGraphDelegate(this.DrawPart));
                }

                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 循环检测鼠标移动线程
        /// </summary>
        public void CheckMouseMoveLoop()
        {
            // 5,000,000 ticks of 100 ns each is 0.5 seconds; the value panel is considered only
            // after the mouse has been still that long.
            int dot = 5000000;

            while (loopFlag)
            {
                if (lastMouseMoveTime.AddTicks(dot) <= DateTime.Now)
                {
                    // The flag is one-shot, so one still period triggers at most one
                    // ShowValuePanel until the flag is set again.
                    if (checkShowValuePanelFlag)
                    {
                        checkShowValuePanelFlag = !checkShowValuePanelFlag;
                        this.BeginInvoke(new DrawGraphDelegate(this.ShowValuePanel));
                    }
                }

                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 把序列按标记序列、线状序列、红k和大棒、绿k在大棒、条状序列的顺序排序
        /// </summary>
        public List<BaseSeries> GetSortedSeries(int panelID, string order)
        {
            // Five passes over the panel's series build the order signals, lines, ordinary
            // candles, large candles, bars, keeping dictionary order within each type; an unknown
            // panel gives an empty list.
            List<BaseSeries> resList = new List<BaseSeries>();
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel cp = dicChartPanel[panelID];
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Signal)
                    {
                        // Any order string other than "ASC" inserts at the front, which reverses
                        // the whole list: bars come first, and each type's series appear in
                        // reverse dictionary order.
                        if (order == "ASC")
                        {
                            resList.Add(bs);
                        }
                        else
                        {
                            resList.Insert(0, bs);
                        }
                    }
                }

                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Line)
                    {
                        if (order == "ASC")
                        {
                            resList.Add(bs);
                        }
                        else
                        {
                            resList.Insert(0, bs);
                        }
                    }
                }

                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Candle && (bs as CandleSeries).CandleType != CandleType.Large)
                    {
                        if (order == "ASC")
                        {
                            resList.Add(bs);
                        }
                        else
                        {
                            resList.Insert(0, bs);
                        }
                    }
                }

                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Candle && (bs as CandleSeries).CandleType == CandleType.Large)
                    {
                        if (order == "ASC")
                        {
                            resList.Add(bs);
                        }
                        else
                        {
                            resList.Insert(0, bs);
                        }
                    }
                }

                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Bar)
                    {
                        if (order == "ASC")
                        {
                            resList.Add(bs);
                        }
                        else
                        {
                            resList.Insert(0, bs);
                        }
                    }
                }
            }

            return resList;
        }

        /// <summary>
        /// 删除指标
        /// </summary>
        public bool DeleteIndicator(BaseIndicator indicator)
        {
            // Always returns true; the indicator's Remove runs before it leaves indList.
            indicator.Remove();
            indList.Remove(indicator);

            return true;
        }


        /// <summary>
        /// 刷新多空标记线的位置
        /// </summary>
        public void ResetCrossOverRecord()
        {
            // crossOverIndex is clamped to the visible rows, indexes firstVisibleRecord - 1
            // through LastVisibleRecord - 1, only when the data fills at least one screen and the
            // cross-hair is shown; e.g. a window of 21..80 moves index 90 to 79.
            if (dataSource.Rows.Count >= GetMaxVisibleRecord() && dataSource.Rows.Count > 0 && showCrossHair)
            {
                if (crossOverIndex < firstVisibleRecord - 1)
                {
                    crossOverIndex = firstVisibleRecord - 1;
                }
                if (crossOverIndex > LastVisibleRecord - 1)
                {
                    crossOverIndex = LastVisibleRecord - 1;
                }
            }

            // scrollCrossFlag is set on every call, even when nothing was clamped.
            scrollCrossFlag = true;
        }
    }
}
