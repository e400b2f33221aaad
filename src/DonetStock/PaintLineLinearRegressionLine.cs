/*
 * A drawable linear regression line on a chart: two anchors in PointList hold an x-scale key and a
 * value, but the segment drawn is a least-squares fit of one candle series' close prices (named by
 * BsName) over the rows between the anchors. Init places the anchors, JudgeSelect hit-tests the
 * hovered column, BeginMove chooses a drag mode in MoveType and snapshots the anchors into
 * BeginMoveValue, Move applies the drag, and Draw renders the fit. Every caller reads the result
 * of LineParam as slope k and intercept b, with x counted from 1 at the begin row, so row i sits
 * at k*(i-beginIndex+1)+b.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DonetStock
{
    /// <summary>
    /// 线性回归线的计算类
    /// </summary>
    public class PaintLineLinearRegressionLine : PaintLineBase
    {
        /// <summary>
        /// 构造
        /// </summary>
        public PaintLineLinearRegressionLine()
        {
            // Sets the tool's line type and display name.
            LineType = PaintLineType.LinearRegressionLine;
            PlName_zh = "线性回归线";
        }
        /// <summary>
        /// 判断是否选中
        /// </summary>
        /// <returns></returns>
        public override bool JudgeSelect()
        {
            // An empty PointList means Init has not placed the anchors yet. The code that follows
            // reads both PointList[0] and PointList[1].
            if (PointList.Count == 0)
            {
                return false;
            }
            Point mp = CgInstance.GetCrossHairPoint();
            // Subtracting 1 from GetRecordByTime gives the row index passed to GetX and
            // DataSource.Rows. LineParam treats a resulting -1 as no matching row.
            int beginIndex = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int endIndex = CgInstance.GetRecordByTime(PointList[1].Key) - 1;
            float px1 = CgInstance.GetX(beginIndex);//线段左端点
            float px2 = CgInstance.GetX(endIndex);//线段右端点
            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
            double[] lineParam = LineParam();
            if (lineParam != null)
            {
                double k = lineParam[0];
                double b = lineParam[1];
                // Only the hovered column is tested, not the whole length of the segment.
                int index = CgInstance.GetMouseOverIndex();
                if (index >= beginIndex && index <= endIndex)
                {
                    // The x offset is 1-based, to match LineParam. With beginIndex 10 and a
                    // hovered index of 12, x is 3 and v is 3k+b.
                    double v = k * (index - beginIndex + 1) + b;
                    float y = CgInstance.GetY(OwnedPanelID, v);
                    float x = CgInstance.GetX(index);
                    // A hit is any point within 5 pixels of the fitted point on both axes.
                    if (mp.X >= x - 5 && mp.X <= x + 5 && mp.Y >= y - 5 && mp.Y <= y + 5)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 开始移动，设置移动参数
        /// </summary>
        public override void BeginMove()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point mp = CgInstance.GetCrossHairPoint();//设置初始点
            // Move measures the drag from this point.
            BeginMovePoint = mp;
            int beginIndex = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int endIndex = CgInstance.GetRecordByTime(PointList[1].Key) - 1;

            float px1 = CgInstance.GetX(beginIndex);//左端点
            float px2 = CgInstance.GetX(endIndex);//右端点
            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];//获取聚焦图
            double[] lineParam = LineParam();//参数数组
            // The default is the hand cursor with MoveType 0, a whole-line move. The handle checks
            // below can override it.
            CgInstance.Cursor = Cursors.Hand;//光标指针

            MoveType = 0;
            if (lineParam != null)
            {
                double k = lineParam[0];
                double b = lineParam[1];
                // The line is evaluated at x = 1 for the left end and at x = span + 1 for the
                // right end, as in Draw.
                double yBegin = k + b;
                double yEnd = (endIndex - beginIndex + 1) * k + b;
                float py1 = CgInstance.GetY(OwnedPanelID, yBegin);
                float py2 = CgInstance.GetY(OwnedPanelID, yEnd);
                //如果指针在左端点上
                if (mp.X >= px1 - LineWidth * 2.5f && mp.X <= px1 + LineWidth * 2.5f && mp.Y >= py1 - LineWidth * 2.5f
                    && mp.Y <= py1 + LineWidth * 2.5f)
                {
                    MoveType = 1;
                    CgInstance.Cursor = Cursors.SizeWE;
                }
                //如果指针在右端点上
                if (mp.X >= px2 - LineWidth * 2.5f && mp.X <= px2 + LineWidth * 2.5f && mp.Y >= py2 - LineWidth * 2.5f
                    && mp.Y <= py2 + LineWidth * 2.5f)
                {
                    MoveType = 2;
                    CgInstance.Cursor = Cursors.SizeWE;
                }
                // Counts the candle series in the panel with CrossFlag unset. The middle handle
                // needs at least two of them, and Draw uses the same rule to decide whether to
                // show it.
                int visibleCandleCount = 0;//可视区域内蜡烛图数量
                foreach (BaseSeries bs in panel.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.CandleSeries)
                    {
                        CandleSeries cs = bs as CandleSeries;
                        if (!cs.CrossFlag)
                        {
                            visibleCandleCount++;
                        }
                    }
                }
                // The middle column uses integer division. With begin 10 and end 15 it is 10 + 5/2
                // = 12.
                int pCenterIndex = beginIndex + (endIndex - beginIndex) / 2;
                float xCenter = CgInstance.GetX(pCenterIndex);
                double valueCenter = (pCenterIndex - beginIndex + 1) * k + b;
                float yCenter = CgInstance.GetY(OwnedPanelID, valueCenter);
                //线段中点判断
                if (endIndex - beginIndex >= 2 && visibleCandleCount >= 2
                    && mp.X >= xCenter - LineWidth * 2.5f && mp.X <= xCenter + LineWidth * 2.5f && mp.Y >= yCenter - LineWidth * 2.5f
                    && mp.Y <= yCenter + LineWidth * 2.5f)
                {
                    MoveType = 3;
                    CgInstance.Cursor = Cursors.SizeNS;
                }
            }
            // A snapshot of the anchors, so a whole-line move is always offset from where the drag
            // began rather than added to on every call.
            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            BeginMoveValue.Add(PointList[1]);
        }
        /// <summary>
        /// 移动参数并记录参数，通过线段属性中的MoveType类型判断该线段应该进行何种类型的拖动
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point mp = CgInstance.GetCrossHairPoint();
            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
            // Moves are applied only while the pointer is between the panel's title and its
            // calendar scale.
            if (mp.Y >= panel.Rect.Y + panel.TitleHeight)
            {
                if (mp.Y <= panel.Rect.Bottom - panel.CalenderScale.Height - panel.CalenderScale.BottomMargin)
                {
                    int selectedIndex = CgInstance.GetMouseOverIndex();
                    double selectedKData = CgInstance.GetMouseOverValue();
                    // The hovered row is clamped to [0, LastVisibleRecord-1] before it indexes
                    // DataSource.
                    if (selectedIndex < 0)
                    {
                        selectedIndex = 0;
                    }
                    if (selectedIndex > CgInstance.LastVisibleRecord - 1)
                    {
                        selectedIndex = CgInstance.LastVisibleRecord - 1;
                    }
                    int beginIndex = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
                    int endIndex = CgInstance.GetRecordByTime(PointList[1].Key) - 1;
                    switch (MoveType)
                    {
                        case 0://移动
                            {
                                // The vertical pixel delta becomes a value delta through the
                                // panel's range. The sign flips because screen y grows downward.
                                // With a 200 px work space, max 110 and min 10, dragging 20 px
                                // down gives 20/200*(10-110) = -10.
                                double py = mp.Y - BeginMovePoint.Y;
                                double maxY = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                                double minY = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                                double deltaK = py / CgInstance.GetWorkSpaceY(OwnedPanelID) * (minY - maxY);
                                // The horizontal shift in rows comes from the start and current
                                // points. It is applied to the snapshot keys, not to the current
                                // anchors.
                                int indexMouseDown = CgInstance.GetIndexByPoint(BeginMovePoint);
                                int indexMouseUp = CgInstance.GetIndexByPoint(mp);
                                int begin = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + indexMouseUp - indexMouseDown - 1;
                                int end = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + indexMouseUp - indexMouseDown - 1;
                                // Each shifted index is clamped to the data rows on its own, so
                                // both can hit the same edge.
                                if (begin < 0)
                                {
                                    begin = 0;
                                }
                                else if (begin > CgInstance.DataSource.Rows.Count - 1)
                                {
                                    begin = CgInstance.DataSource.Rows.Count - 1;
                                }
                                if (end < 0)
                                {
                                    end = 0;
                                }
                                else if (end > CgInstance.DataSource.Rows.Count - 1)
                                {
                                    end = CgInstance.DataSource.Rows.Count - 1;
                                }
                                // If both anchors collapse onto one row, the update is skipped and
                                // the segment keeps its previous span.
                                if (end != begin)
                                {
                                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[begin][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + deltaK);
                                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[end][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + deltaK);
                                }
                                break;
                            }
                        case 1://左端点
                            {
                                // The left anchor moves only while it stays strictly left of the
                                // right anchor. Case 2 applies the mirror rule.
                                if (selectedIndex < endIndex)
                                {
                                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[selectedIndex][CgInstance.XScaleField].ToString(), selectedKData);
                                }
                                break;
                            }
                        case 2://右端点
                            {
                                if (selectedIndex > beginIndex)
                                {
                                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[selectedIndex][CgInstance.XScaleField].ToString(), selectedKData);
                                }
                                break;
                            }
                        case 3://中端点
                            {
                                // This mode moves no anchor; it re-picks the reference series.
                                // When the hovered value lies outside the current series' low–high
                                // range at that row, the first other candle series (CrossFlag
                                // unset) whose range contains it becomes BsName. That changes
                                // which closes LineParam fits.
                                CandleSeries cs = CgInstance.GetSeries(BsName) as CandleSeries;
                                if (cs != null)
                                {
                                    double low = Convert.ToDouble(CgInstance.DataSource.Rows[selectedIndex][cs.LowField]);
                                    double high = Convert.ToDouble(CgInstance.DataSource.Rows[selectedIndex][cs.HighField]);
                                    if (selectedKData < low || selectedKData > high)//找到k线的参照系
                                    {
                                        foreach (BaseSeries bs in panel.SeriesDic.Values)
                                        {
                                            if (bs != cs && bs.SeriesType == SeriesType.CandleSeries)
                                            {
                                                CandleSeries c = bs as CandleSeries;
                                                if (!c.CrossFlag)
                                                {
                                                    low = Convert.ToDouble(CgInstance.DataSource.Rows[selectedIndex][c.LowField]);
                                                    high = Convert.ToDouble(CgInstance.DataSource.Rows[selectedIndex][c.HighField]);
                                                    if (selectedKData >= low && selectedKData <= high)
                                                    {
                                                        BsName = c.Name;
                                                        // This break leaves only the foreach. The case's own
                                                        // break follows.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// 计算回归线参数
        /// </summary>
        /// <returns></returns>
        public override double[] LineParam()
        {
            // Fits over the current anchors.
            return LineParam(PointList);
        }

        /// <summary>
        /// 计算回归线参数
        /// </summary>
        /// <returns></returns>
        public double[] LineParam(List<PointValue> pList)
        {
            // With no candle series under BsName the result is null, and every caller then skips
            // the line.
            CandleSeries cs = CgInstance.GetSeries(BsName) as CandleSeries;
            if (cs != null)
            {
                int beginIndex = CgInstance.GetRecordByTime(pList[0].Key) - 1;
                int endIndex = CgInstance.GetRecordByTime(pList[1].Key) - 1;
                if (beginIndex != -1 && endIndex != -1)
                {
                    List<double> ls = new List<double>();
                    List<double> xs = new List<double>();
                    // The range is inclusive of both anchors. With begin 10 and end 12 and a null
                    // close on row 11, xs is {1, 3} and ls holds the closes of rows 10 and 12.
                    for (int i = beginIndex; i <= endIndex; i++)
                    {
                        // Null closes are skipped; each kept close keeps its row offset as x.
                        if (!(CgInstance.DataSource.Rows[i][cs.CloseField] is DBNull))
                        {
                            ls.Add(Convert.ToDouble(CgInstance.DataSource.Rows[i][cs.CloseField]));
                            xs.Add(i - beginIndex + 1);
                        }
                    }
                    // CommonMethod.LinearRegressionEquation gets matching x and close lists.
                    // Callers treat element 0 as the slope and element 1 as the intercept.
                    return CommonMethod.LinearRegressionEquation(xs, ls);
                }
            }
            return null;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="mp"></param>
        /// <returns></returns>
        public override bool Init(Point mp)
        {
            // An empty data source places nothing and returns false.
            int count = CgInstance.DataSource.Rows.Count;
            if (count > 0)
            {
                ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
                foreach (BaseSeries bs in panel.SeriesDic.Values)
                {
                    // Only a candle series with ZOrder 0 and CrossFlag unset can be the reference.
                    // The first such series in dictionary order is used.
                    if (bs.SeriesType == SeriesType.CandleSeries && bs.ZOrder == 0)
                    {
                        CandleSeries cs = bs as CandleSeries;
                        if (!cs.CrossFlag)
                        {
                            int index = CgInstance.GetMouseOverIndex();
                            if (index >= 0 && index <= CgInstance.LastVisibleRecord - 1)
                            {
                                int selectedIndex = index;
                                // A previous row is required, so hovering the first row fails.
                                // Hovering row 8 puts the anchors on rows 7 and 8, both at the
                                // mouse's value.
                                int lastPeriod = selectedIndex - 1;
                                if (lastPeriod >= 0)
                                {
                                    DataRow selectedRow = CgInstance.DataSource.Rows[lastPeriod];
                                    DataRow nextRow = CgInstance.DataSource.Rows[selectedIndex];
                                    string dateTime = selectedRow[CgInstance.XScaleField].ToString();
                                    string nextDateTime = nextRow[CgInstance.XScaleField].ToString();
                                    PointList.Clear();
                                    double y = CgInstance.GetValueByPoint(mp);//当前选中的K线的Y值
                                    PointList.Add(new PointValue(0, dateTime, y));
                                    PointList.Add(new PointValue(1, nextDateTime, y));
                                    //记录当前线段的参照物(K线)
                                    BsName = bs.Name;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 绘制线性回归线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pList"></param>
        /// <param name="curColor"></param>
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            // Nothing is drawn before Init has placed the anchors.
            if (pList.Count == 0)
            {
                return;
            }
            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
            PointValue p1 = pList[0];
            PointValue p2 = pList[1];
            int beginIndex = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int endIndex = CgInstance.GetRecordByTime(pList[1].Key) - 1;
            // Drawing uses coordinates relative to the plot area. The x values drop LeftPixSpace
            // and the y values drop the panel's top, title height and top margin. JudgeSelect and
            // BeginMove compare against the unshifted coordinates.
            float px1 = CgInstance.GetX(beginIndex) - CgInstance.LeftPixSpace;//左端点
            float px2 = CgInstance.GetX(endIndex) - CgInstance.LeftPixSpace;//右端点
            // The brush and pen are made on each call and disposed at the end.
            Brush brush = new SolidBrush(curColor);
            Pen pen = new Pen(brush);
            pen.Width = (float)LineWidth;//线宽
            // A null LineStyle leaves the pen solid.
            if (LineStyle != null)
            {
                pen.DashPattern = LineStyle;//画笔样式
            }
            // The fit runs over pList rather than PointList, so the anchors drawn are whatever the
            // caller passes.
            double[] lineParam = LineParam(pList);//获取回归线参数
            if (lineParam != null)
            {
                double k = lineParam[0];
                double b = lineParam[1];
                double yBegin = k + b;
                double yEnd = (endIndex - beginIndex + 1) * k + b;
                //左右端点对应的Y值
                float py1 = CgInstance.GetY(OwnedPanelID, yBegin) - panel.Rect.Y - panel.TitleHeight - panel.TopMargin;
                float py2 = CgInstance.GetY(OwnedPanelID, yEnd) - panel.Rect.Y - panel.TitleHeight - panel.TopMargin;
                g.DrawLine(pen, px1, py1, px2, py2);//绘制线段

                int visibleCandleCount = 0;//可视区域内蜡烛图数量
                foreach (BaseSeries bs in panel.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.CandleSeries)
                    {
                        CandleSeries cs = bs as CandleSeries;
                        if (!cs.CrossFlag)
                        {
                            visibleCandleCount++;
                        }
                    }
                }
                // The rule for showing the middle handle matches the one BeginMove uses.
                if (endIndex - beginIndex >= 2 && visibleCandleCount >= 2)
                {
                    int p2CenterIndex = beginIndex + (endIndex - beginIndex) / 2;
                    float px2Center = CgInstance.GetX(p2CenterIndex) - CgInstance.LeftPixSpace;
                    double valueCenter = (p2CenterIndex - beginIndex + 1) * k + b;
                    float py2Center = CgInstance.GetY(OwnedPanelID, valueCenter) - panel.Rect.Y - panel.TitleHeight - panel.TopMargin;
                    if (Selected)
                    {
                        g.FillRectangle(brush, new RectangleF(px2Center - LineWidth * 2.5f, py2Center - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                    }
                }
                // The handle squares match the 5*LineWidth hit boxes in BeginMove.
                if (Selected)//绘制选中效果
                {
                    g.FillRectangle(brush, new RectangleF(px1 - LineWidth * 2.5f, py1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                    g.FillRectangle(brush, new RectangleF(px2 - LineWidth * 2.5f, py2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                }
            }
            // Vertical guides mark both anchor columns across the work space. They are drawn even
            // when no fit could be computed.
            if (Selected)
            {
                g.DrawLine(pen, px1, 0, px1, CgInstance.GetWorkSpaceY(OwnedPanelID));
                g.DrawLine(pen, px2, 0, px2, CgInstance.GetWorkSpaceY(OwnedPanelID));
            }
            pen.Dispose();
            brush.Dispose();
        }
    }
}
