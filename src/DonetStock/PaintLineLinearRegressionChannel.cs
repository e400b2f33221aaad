/*
 * Draws and edits a linear regression channel on a chart panel: a line fitted to one candle
 * series' closes between two anchor bars, two parallels offset by the largest gap to any high
 * above and any low below it, and dashed extensions to the last visible bar. Anchors are stored by
 * X-scale key and turned back into row indexes on each use. Init places the anchors, JudgeSelect
 * hit-tests, BeginMove decides what a drag changes and takes a snapshot of the anchors, Move
 * applies the drag, and Draw renders from the fitted slope and intercept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DonetStock
{
    public class PaintLineLinearRegressionChannel : PaintLineBase
    {
        public PaintLineLinearRegressionChannel()
        {
            this.LineType = PaintLineType.LinearRegressionChannel;
            this.PlName_zh = "线性回归通道";
        }

        /// <summary>
        /// Hit-tests only at the bar under the mouse, which may lie anywhere from the start anchor
        /// to the last visible bar, so the dashed extension counts as well. The fit uses x = index
        /// - sp + 1, so the line value at bar mi is a × (mi - sp + 1) + b.
        /// </summary>
        public override bool JudgeSelect()
        {
            if (this.PointList.Count == 0)
                return false;
            Point mp = CgInstance.GetCrossHairPoint();
            // Both anchors are read by position, so a non-empty PointList must hold two points.
            int sp = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            int ep = CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;

            float x1 = CgInstance.GetX(sp);
            float x2 = CgInstance.GetX(ep);

            ChartPanel cp = CgInstance.DicChartPanel[this.OwnedPanelID];
            double[] param = this.LineParam();
            if (param != null)
            {
                double a = param[0];
                double b = param[1];
                int mi = CgInstance.GetMouseOverIndex();
                if (mi >= sp && mi <= CgInstance.LastVisibleRecord - 1)
                {
                    double[] param2 = this.GetParallelParam();
                    double my = a * (mi - sp + 1) + (b);
                    float y = CgInstance.GetY(this.OwnedPanelID, my);
                    float x = CgInstance.GetX(mi);
                    // A 5-pixel box around the fitted point; the same box is then tried on the
                    // upper line, offset by param2[0], and the lower line, offset by param2[1].
                    if (mp.X >= x - 5 && mp.X <= x + 5 && mp.Y >= y - 5 && mp.Y <= y + 5)
                        return true;

                    my = a * (mi - sp + 1) + (b) + param2[0];
                    y = CgInstance.GetY(this.OwnedPanelID, my);
                    x = CgInstance.GetX(mi);
                    if (mp.X >= x - 5 && mp.X <= x + 5 && mp.Y >= y - 5 && mp.Y <= y + 5)
                        return true;

                    my = a * (mi - sp + 1) + (b) - param2[1];
                    y = CgInstance.GetY(this.OwnedPanelID, my);
                    x = CgInstance.GetX(mi);
                    if (mp.X >= x - 5 && mp.X <= x + 5 && mp.Y >= y - 5 && mp.Y <= y + 5)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// MoveType 0 drags the whole channel, 1 the start anchor, 2 the end anchor and 3 the
        /// middle handle, and the cursor shows which. The checks run in that order, so a later
        /// match overrides an earlier one.
        /// </summary>
        public override void BeginMove()
        {
            if (this.PointList.Count == 0)
                return;
            Point mp = CgInstance.GetCrossHairPoint();
            BeginMovePoint = mp;
            int sp = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            int ep = CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;

            float x1 = CgInstance.GetX(sp);
            float x2 = CgInstance.GetX(ep);
            ChartPanel cp = CgInstance.DicChartPanel[this.OwnedPanelID];
            double[] param = this.LineParam();

            CgInstance.Cursor = Cursors.Hand;
            this.MoveType = 0;
            if (param != null)
            {
                double a = param[0];
                double b = param[1];

                // Anchor heights come from the fit, not from the stored point values: the start
                // bar is x = 1 and the end is x = ep - sp + 1. Example: sp = 10, ep = 14 give a +
                // b and 5a + b.
                double value1 = a + (b);
                double value2 = (ep - sp + 1) * a + (b);
                float y1 = CgInstance.GetY(this.OwnedPanelID, value1);
                float y2 = CgInstance.GetY(this.OwnedPanelID, value2);
                // The grab box reaches 2.5 times the line width each way, e.g. ±5 pixels for width
                // 2.
                if (mp.X >= x1 - this.LineWidth * 2.5 && mp.X <= x1 + this.LineWidth * 2.5 && mp.Y >= y1 - this.LineWidth * 2.5 && mp.Y <= y1 + this.LineWidth * 2.5)
                {
                    this.MoveType = 1;
                    CgInstance.Cursor = Cursors.SizeWE;
                }
                if (mp.X >= x2 - this.LineWidth * 2.5 && mp.X <= x2 + this.LineWidth * 2.5 && mp.Y >= y2 - this.LineWidth * 2.5 && mp.Y <= y2 + this.LineWidth * 2.5)
                {
                    this.MoveType = 2;
                    CgInstance.Cursor = Cursors.SizeWE;
                }

                //计算是否符合中间的移动点条件
                int csCount = 0;
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Candle)
                    {
                        CandleSeries tempCs = bs as CandleSeries;
                        if (!tempCs.CrossFlag)
                            csCount += 1;
                    }
                }
                // The middle handle counts only when the anchors span at least three bars, the
                // panel has two or more candle series without CrossFlag, and a base series is
                // named.
                if (ep - sp >= 2 && csCount >= 2 && this.BsName != null && this.BsName.Length > 0)
                {
                    // Example: sp = 10, ep = 15 puts the handle at bar 12, since integer division
                    // gives 5 / 2 = 2.
                    int mc = sp + (ep - sp) / 2;
                    float x3 = CgInstance.GetX(mc);
                    double value3 = (mc - sp + 1) * a + (b);
                    float y3 = CgInstance.GetY(this.OwnedPanelID, value3);
                    if (mp.X >= x3 - this.LineWidth * 2.5 && mp.X <= x3 + this.LineWidth * 2.5 && mp.Y >= y3 - this.LineWidth * 2.5 && mp.Y <= y3 + this.LineWidth * 2.5)
                    {
                        this.MoveType = 3;
                        CgInstance.Cursor = Cursors.SizeNS;
                    }
                }

            }

            // The starting anchors are kept so that a whole-channel drag in Move is an offset from
            // them, not a sum over mouse events.
            this.BeginMoveValue.Clear();
            this.BeginMoveValue.Add(this.PointList[0]);
            this.BeginMoveValue.Add(this.PointList[1]);

        }

        /// <summary>
        /// Acts only while the crosshair is inside the plotting area: below the title and above the
        /// calendar scale's height and bottom margin. The mouse bar is clamped to 0 through
        /// LastVisibleRecord - 1 before use.
        /// </summary>
        public override void Move()
        {
            if (this.PointList.Count == 0)
                return;
            Point mp = CgInstance.GetCrossHairPoint();
            ChartPanel cp = CgInstance.DicChartPanel[this.OwnedPanelID];
            if (mp.Y >= cp.Rect.Y + cp.TitleHeight)
            {
                if (mp.Y <= cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
                {
                    int mi = CgInstance.GetMouseOverIndex();
                    double mv = CgInstance.GetMouseOverValue();
                    if (mi < 0)
                        mi = 0;
                    if (mi > CgInstance.LastVisibleRecord - 1)
                        mi = CgInstance.LastVisibleRecord - 1;
                    int sp = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
                    int ep = CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;
                    switch (MoveType)
                    {
                        case 0:
                            // Turns the vertical pixel drag into a value change over the work area
                            // height; (min - max) is negative because screen y grows downward.
                            // Example: a 200-pixel area showing 10 to 20 and a 20-pixel drag down
                            // give 20 / 200 × (10 - 20) = -1.
                            double diffysp = mp.Y - this.BeginMovePoint.Y;
                            double maxValue = CgInstance.DicChartPanel[this.OwnedPanelID].MaxValue[0];
                            double minValue = CgInstance.DicChartPanel[this.OwnedPanelID].MinValue[0];
                            double diffValue = (diffysp / CgInstance.GetWorkSpaceY(this.OwnedPanelID)) * (minValue - maxValue);
                            int bi = CgInstance.GetIndexByPoint(this.BeginMovePoint);
                            int ci = CgInstance.GetIndexByPoint(mp);
                            // The horizontal drag is counted in bars (ci - bi) and added to the
                            // snapshot anchors, then each index is clamped into the table's rows.
                            int sp1 = CgInstance.GetRecordByTime(this.BeginMoveValue[0].Key) + (ci - bi) - 1;
                            int ep1 = CgInstance.GetRecordByTime(this.BeginMoveValue[1].Key) + (ci - bi) - 1;
                            if (sp1 < 0)
                                sp1 = 0;
                            else if (sp1 > CgInstance.DataSource.Rows.Count - 1)
                                sp1 = CgInstance.DataSource.Rows.Count - 1;
                            if (ep1 < 0)
                                ep1 = 0;
                            else if (ep1 > CgInstance.DataSource.Rows.Count - 1)
                                ep1 = CgInstance.DataSource.Rows.Count - 1;
                            // If clamping puts both anchors on the same row, the update is
                            // skipped, so the channel never shrinks to one bar.
                            if (ep1 != sp1)
                            {
                                this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[sp1][CgInstance.XScaleField].ToString(), this.BeginMoveValue[0].Value + diffValue);
                                this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[ep1][CgInstance.XScaleField].ToString(), this.BeginMoveValue[1].Value + diffValue);
                            }
                            break;
                        case 1:
                            // The start anchor moves only while it stays left of the end, and case
                            // 2 keeps the end right of the start, so sp < ep holds after either
                            // drag.
                            if (mi < ep)
                                this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[mi][CgInstance.XScaleField].ToString(), mv);
                            break;
                        case 2:
                            if (mi > sp)
                                this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[mi][CgInstance.XScaleField].ToString(), mv);
                            break;
                        // The middle handle moves no anchor; it changes the base series. If the
                        // mouse value is outside the current series' low-high range at that bar,
                        // the first other candle series without CrossFlag whose range contains it
                        // becomes BsName, and the fit then uses its closes.
                        case 3:
                            CandleSeries cs = CgInstance.GetSeries(this.BsName) as CandleSeries;
                            if (cs != null)
                            {
                                double curLow = Convert.ToDouble(CgInstance.DataSource.Rows[mi][cs.LowField]);
                                double curHigh = Convert.ToDouble(CgInstance.DataSource.Rows[mi][cs.HighField]);
                                if (mv < curLow || mv > curHigh)
                                {
                                    foreach (BaseSeries bs in cp.SeriesDic.Values)
                                    {
                                        if (bs != cs && bs.SeriesType == SeriesType.Candle)
                                        {
                                            CandleSeries tempCs = bs as CandleSeries;
                                            if (!tempCs.CrossFlag)
                                            {
                                                curLow = Convert.ToDouble(CgInstance.DataSource.Rows[mi][tempCs.LowField]);
                                                curHigh = Convert.ToDouble(CgInstance.DataSource.Rows[mi][tempCs.HighField]);
                                                if (mv >= curLow && mv <= curHigh)
                                                {
                                                    this.BsName = tempCs.Name;
                                                    // This break leaves only the foreach; the case ends
                                                    // at the break below.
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

        public override double[] LineParam()
        {
            return this.LineParam(this.PointList);
        }

        /// <summary>
        /// Fits the base series' closes over rows sp through ep using only each point's key. DBNull
        /// closes are skipped, but the other rows keep x = i - sp + 1, so a gap does not shift
        /// later bars. Returns null if no candle series is named BsName or either index is -1;
        /// callers read the result as slope, then intercept.
        /// </summary>
        public double[] LineParam(List<PointValue> pList)
        {
            CandleSeries cs = CgInstance.GetSeries(this.BsName) as CandleSeries;
            if (cs != null)
            {
                int sp = CgInstance.GetRecordByTime(pList[0].Key) - 1;
                int ep = CgInstance.GetRecordByTime(pList[1].Key) - 1;

                if (sp != -1 && ep != -1)
                {
                    List<double> data = new List<double>();
                    List<double> xs = new List<double>();
                    for (int i = sp; i <= ep; i++)
                    {
                        if (!(CgInstance.DataSource.Rows[i][cs.CloseField] is DBNull))
                        {
                            data.Add(Convert.ToDouble(CgInstance.DataSource.Rows[i][cs.CloseField]));
                            xs.Add(i - sp + 1);
                        }
                    }
                    double[] param = CommonMethod.LinearRegressionEquation(xs, data);
                    return param;
                }
            }
            return null;
        }

        /// <summary>
        /// Anchors a new channel on the first candle series in the panel with ZOrder 0 and no
        /// CrossFlag: start at the bar before the mouse, end at the mouse bar, both at the mouse
        /// value. Returns false for an empty table, no such series, or a mouse bar outside the
        /// visible range or at row 0.
        /// </summary>
        public override bool Init(Point mp)
        {
            int count = CgInstance.DataSource.Rows.Count;
            if (count > 0)
            {
                ChartPanel cp = CgInstance.DicChartPanel[this.OwnedPanelID];
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Candle && bs.ZOrder == 0)
                    {
                        CandleSeries cs = bs as CandleSeries;
                        if (!cs.CrossFlag)
                        {
                            int mi = CgInstance.GetMouseOverIndex();
                            if (mi >= 0 && mi <= CgInstance.LastVisibleRecord - 1)
                            {
                                int lastIndex = mi;
                                int preIndex = lastIndex - 1;
                                if (preIndex >= 0)
                                {
                                    DataRow lastRow = CgInstance.DataSource.Rows[preIndex];
                                    // lastRow is the earlier row and preRow the mouse row, so
                                    // point 0 gets the earlier key and point 1 the later one.
                                    DataRow preRow = CgInstance.DataSource.Rows[lastIndex];

                                    string lastKey = lastRow[CgInstance.XScaleField].ToString();
                                    string preKey = preRow[CgInstance.XScaleField].ToString();
                                    this.PointList.Clear();
                                    double atValue = CgInstance.GetValueByPoint(mp);

                                    this.PointList.Add(new PointValue(0, lastKey, atValue));
                                    this.PointList.Add(new PointValue(1, preKey, atValue));
                                    this.BsName = bs.Name;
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
        /// Returns the upper and lower offsets: for each row in range with both high and low
        /// present, it records how far the high sits above the fitted line and how far the line
        /// sits above the low, then takes GetHighValue of each list. Example: a line value of 12
        /// with high 13.5 and low 11 adds 1.5 and 1. Returns null when LineParam does.
        /// </summary>
        public double[] GetParallelParam(List<PointValue> pList)
        {
            CandleSeries cs = CgInstance.GetSeries(this.BsName) as CandleSeries;
            if (cs != null)
            {
                double[] param = this.LineParam(pList);
                if (param != null)
                {
                    double a = param[0];
                    double b = param[1];
                    List<double> val1 = new List<double>();
                    List<double> val2 = new List<double>();

                    int sp = CgInstance.GetRecordByTime(pList[0].Key) - 1;
                    int ep = CgInstance.GetRecordByTime(pList[1].Key) - 1;
                    for (int i = sp; i <= ep; i++)
                    {
                        if (!(CgInstance.DataSource.Rows[i][cs.HighField] is DBNull))
                        {
                            if (!(CgInstance.DataSource.Rows[i][cs.LowField] is DBNull))
                            {
                                double high = Convert.ToDouble(CgInstance.DataSource.Rows[i][cs.HighField]);
                                double low = Convert.ToDouble(CgInstance.DataSource.Rows[i][cs.LowField]);
                                double atValue = (i - sp + 1) * a + (b);
                                val1.Add(high - atValue);
                                val2.Add(atValue - low);
                            }
                        }
                    }
                    double val1High = CommonMethod.GetHighValue(val1);
                    double val2High = CommonMethod.GetHighValue(val2);
                    return (new double[] { val1High, val2High });
                }
            }
            return null;
        }

        public double[] GetParallelParam()
        {
            return this.GetParallelParam(this.PointList);
        }

        /// <summary>
        /// Renders from pList rather than PointList, so any anchor list can be drawn in any color.
        /// X is shifted by LeftPixSpace and Y by the panel's top, title height and top margin, so
        /// both are measured from the plotting area's corner.
        /// </summary>
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
                return;

            PointValue sPv = pList[0];
            PointValue ePv = pList[1];
            double sv = sPv.Value;
            double ev = ePv.Value;

            ChartPanel cp = CgInstance.DicChartPanel[this.OwnedPanelID];
            int sp = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int ep = CgInstance.GetRecordByTime(pList[1].Key) - 1;

            float x1 = CgInstance.GetX(sp) - CgInstance.LeftPixSpace;
            float x2 = CgInstance.GetX(ep) - CgInstance.LeftPixSpace;
            // Pen and brush are created per call and disposed at the end; a non-null LineStyle
            // replaces the solid pattern.
            Brush brush = new SolidBrush(curColor);
            Pen pen = new Pen(brush);
            pen.Width = LineWidth;
            if (this.LineStyle != null)
                pen.DashPattern = this.LineStyle;
            double[] param = this.LineParam(pList);
            // When selected, vertical guides mark both anchor bars over the full work area height.
            if (this.Selected)
            {
                g.DrawLine(pen, x1, 0, x1, (float)CgInstance.GetWorkSpaceY(this.OwnedPanelID));
                g.DrawLine(pen, x2, 0, x2, (float)CgInstance.GetWorkSpaceY(this.OwnedPanelID));
            }
            if (param != null)
            {
                double a = param[0];
                double b = param[1];

                double value1 = a + (b);
                double value2 = (ep - sp + 1) * a + (b);
                float y1 = CgInstance.GetY(this.OwnedPanelID, value1) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float y2 = CgInstance.GetY(this.OwnedPanelID, value2) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

                g.DrawLine(pen, x1, y1, x2, y2);

                // param2 is not null here because it relies on the same fit that just succeeded;
                // its two entries widen the channel upward and downward separately.
                double[] param2 = this.GetParallelParam(pList);

                double up1Value1 = value1 + param2[0];
                double up1Value2 = value2 + param2[0];
                double down1Value1 = value1 - param2[1];
                double down1Value2 = value2 - param2[1];

                float up1Y1 = CgInstance.GetY(this.OwnedPanelID, up1Value1) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float up1Y2 = CgInstance.GetY(this.OwnedPanelID, up1Value2) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float down1Y1 = CgInstance.GetY(this.OwnedPanelID, down1Value1) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float down1Y2 = CgInstance.GetY(this.OwnedPanelID, down1Value2) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

                g.DrawLine(pen, x1, up1Y1, x2, up1Y2);
                g.DrawLine(pen, x1, down1Y1, x2, down1Y2);

                int csCount = 0;
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Candle)
                    {
                        CandleSeries tempCs = bs as CandleSeries;
                        if (!tempCs.CrossFlag)
                            csCount += 1;
                    }
                }


                // Same middle-handle test as BeginMove without the base-series check; the square
                // appears only while selected.
                if (ep - sp >= 2 && csCount >= 2)
                {
                    int middle = sp + (ep - sp) / 2;
                    float mx = CgInstance.GetX(middle) - CgInstance.LeftPixSpace;
                    double mValue = (middle - sp + 1) * a + (b);
                    float myV = CgInstance.GetY(this.OwnedPanelID, mValue) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                    if (this.Selected)
                    {
                        g.FillRectangle(brush, new RectangleF(mx - 2.5f, myV - 2.5f, 5, 5));
                    }
                }

                // From here the pen is dashed 3 on, 2 off for the extensions, and anti-aliasing
                // stays set on g after this call.
                g.SmoothingMode = SmoothingMode.AntiAlias;
                pen.DashPattern = new float[] { 3, 2 };

                // ep2 is the fit at row LastVisibleRecord - 1, whose x is (LastVisibleRecord - 1)
                // - sp + 1; ef2x lies LastVisibleRecord - FirstVisibleRecord slots of AxisSpace
                // from the left, plus half a slot.
                double ep2 = (CgInstance.LastVisibleRecord - sp) * a + (b);
                float ef2x = (CgInstance.LastVisibleRecord - CgInstance.FirstVisibleRecord) * CgInstance.AxisSpace + CgInstance.AxisSpace / 2;
                double up1Value2_2 = ep2 + param2[0];
                double down1Value2_2 = ep2 - param2[1];
                float ef2 = CgInstance.GetY(this.OwnedPanelID, ep2) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float up1Y2_2 = CgInstance.GetY(this.OwnedPanelID, up1Value2_2) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float down1Y2_2 = CgInstance.GetY(this.OwnedPanelID, down1Value2_2) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                g.DrawLine(pen, x2, up1Y2, ef2x, up1Y2_2);
                g.DrawLine(pen, x2, down1Y2, ef2x, down1Y2_2);
                g.DrawLine(pen, x2, y2, ef2x, ef2);

                // The anchor squares are drawn last so they sit on top of the lines.
                if (this.Selected)
                {
                    g.FillRectangle(brush, new RectangleF(x1 - 2.5f, y1 - 2.5f, 5, 5));
                    g.FillRectangle(brush, new RectangleF(x2 - 2.5f, y2 - 2.5f, 5, 5));
                }
            }
            pen.Dispose();
            brush.Dispose();

        }

    }
}
