/*
 * A chart drawing tool that fits a least-squares line to one candle series' closes between two
 * anchor bars and draws it with two parallel lines, above by the high offset and below by the low
 * offset that GetParallelParam returns. PointList holds the two anchors, keyed by the x-scale text
 * of their rows, and each method turns a key into a row index with GetRecordByTime − 1. Init
 * places the anchors and picks the series in BsName; BeginMove hit-tests the handles to set
 * MoveType, and Move then shifts the band, an anchor or BsName. Draw and JudgeSelect refit the
 * line on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace DonetStock
{
    public class PaintLineLinearRegressionBand : PaintLineBase
    {
        public PaintLineLinearRegressionBand()
        {
            LineType = PaintLineType.LinearRegressionBand;
            PlName_zh = "线性回归带";
        }

        #region 绘画测线条的事件
        /// <summary>
        /// 是否被选中
        /// </summary>
        public override  bool JudgeSelect()
        {
            // A non-empty list is taken to hold both anchors, since index 1 is read without a
            // check.
            if (PointList.Count == 0)
            {
                return false;
            }

            System.Drawing.Point mp = CgInstance.GetCrossHairPoint();

            //  找出两个点的index
            int days1index = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int days2index = CgInstance.GetRecordByTime(PointList[1].Key) - 1;
            CgInstance.GetX(days1index);
            CgInstance.GetX(days2index);
            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];

            double[] param = LineParam();
            int themo;
            double[] param2;
            double v;
            float py;
            float xlocation;
            if (param != null)
            {
                double a = param[0];
                double b = param[1];


                themo = CgInstance.GetMouseOverIndex();
                // Only the bar under the mouse is tested, and only when it lies between the
                // anchors; the mouse must fall within 5 pixels of the middle, upper or lower line
                // at that bar.
                if (themo >= days1index && themo <= days2index)
                {
                    param2 = GetParallelParam();

                    // The x value is the 1-based offset from the first anchor, matching LineParam:
                    // anchors at rows 10 and 20 with the mouse on row 15 give x = 6, so v = 6a +
                    // b.
                    v = a * (themo - days1index + 1) + b;
                    py = CgInstance.GetY(OwnedPanelID, v, null);
                    xlocation = CgInstance.GetX(themo);

                    if ((mp.X >= xlocation - 5 && mp.X <= xlocation + 5) && (mp.Y >= py - 5 && mp.Y <= py + 5))
                    {
                        return true;
                    }

                    // The upper line is the fitted value plus the high offset; the lower one below
                    // subtracts the low offset.
                    v = a * (themo - days1index + 1) + b + param2[0];
                    py = CgInstance.GetY(OwnedPanelID, v, null);
                    xlocation = CgInstance.GetX(themo);

                    if ((mp.X >= xlocation - 5 && mp.X <= xlocation + 5) && (mp.Y >= py - 5 && mp.Y <= py + 5))
                    {
                        return true;
                    }

                    v = a * (themo - days1index + 1) + b - param2[1];
                    py = CgInstance.GetY(OwnedPanelID, v, null);
                    xlocation = CgInstance.GetX(themo);

                    if ((mp.X >= xlocation - 5 && mp.X <= xlocation + 5) && (mp.Y >= py - 5 && mp.Y <= py + 5))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 开始拖动
        /// </summary>
        public override  void BeginMove()
        {
            if (PointList.Count == 0) { return; }

            System.Drawing.Point mp = CgInstance.GetCrossHairPoint();
            // The drag-start point and BeginMoveValue are what Move case 0 measures from, so both
            // are captured here before any Move.
            BeginMovePoint = mp;

            //  找出两个点的index
            int days1index = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int days2index = CgInstance.GetRecordByTime(PointList[1].Key) - 1;
            float xcoord1 = CgInstance.GetX(days1index);
            float xcoord2 = CgInstance.GetX(days2index);
            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];

            double[] param = LineParam();
            CgInstance.Cursor = System.Windows.Forms.Cursors.Hand;
            // MoveType 0 drags the whole band, 1 and 2 drag the first and second anchor, 3 is the
            // middle handle; later tests overwrite earlier ones, so a point that hits several
            // handles takes the last.
            MoveType = 0;
            if (param != null)
            {
                double a = param[0];
                double b = param[1];
                // The first anchor sits at x = 1, so its price is a + b; the second sits at x =
                // days2index − days1index + 1.
                double v = a + b;      //  算出第一个点对应的价格
                double v2 = (days2index - days1index + 1) * a + b; //算出第二个点对应的价格

                float py = CgInstance.GetY(OwnedPanelID, v, null);
                float py2 = CgInstance.GetY(OwnedPanelID, v2, null);
                // The hit box is ±2.5 line widths, the same size as the 5-line-width squares Draw
                // fills for selected handles.
                if (mp.X >= xcoord1 - LineWidth * 2.5F && mp.X <= xcoord1 + LineWidth * 2.5F && mp.Y >= py - LineWidth * 2.5F && mp.Y <= py + LineWidth * 2.5F)
                {
                    MoveType = 1;
                    CgInstance.Cursor = System.Windows.Forms.Cursors.SizeWE;
                }

                if (mp.X >= xcoord2 - LineWidth * 2.5F && mp.X <= xcoord2 + LineWidth * 2.5F && mp.Y >= py2 - LineWidth * 2.5F && mp.Y <= py2 + LineWidth * 2.5F)
                {
                    MoveType = 2;
                    CgInstance.Cursor = System.Windows.Forms.Cursors.SizeWE;
                }

                // The middle handle only matters when the panel has at least two non-cross candle
                // series, because dragging it can switch BsName to another of them.
                int hasCandlSeriesCount = 0;
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Candle)  //  主图
                    {
                        CandleSeries cs = bs as CandleSeries;
                        if (!cs.CrossFlag)
                        {
                            hasCandlSeriesCount = hasCandlSeriesCount + 1;
                        }

                    }
                }

                if ((days2index - days1index) >= 2 && hasCandlSeriesCount >= 2 && BsName != null && BsName.Length > 0)
                {
                    // Integer midpoint: anchors at rows 10 and 15 give 10 + 5 / 2 = 12.
                    int mindex = days1index + (days2index - days1index) / 2;

                    float mxcoord = CgInstance.GetX(mindex);
                    double mv = (mindex - days1index + 1) * a + b;

                    float mpy = CgInstance.GetY(OwnedPanelID, mv, null);
                    if (mp.X >= mxcoord - LineWidth * 2.5F && mp.X <= mxcoord + LineWidth * 2.5F && mp.Y >= mpy - LineWidth * 2.5F && mp.Y <= mpy + LineWidth * 2.5F)
                    {
                        MoveType = 3;
                        CgInstance.Cursor = System.Windows.Forms.Cursors.SizeNS;
                    }
                }
            }

            // Move replaces PointList entries with new PointValue objects, so these saved entries
            // keep the keys and values from the start of the drag.
            BeginMoveValue.Clear();
            BeginMoveValue.Add(this.PointList[0]);
            BeginMoveValue.Add(this.PointList[1]);
        }

        /// <summary>
        /// 拖动
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0) { return; }

            System.Drawing.Point mp = CgInstance.GetCrossHairPoint();
            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];

            // Only mouse positions between the panel title and the calendar scale are acted on.
            if (mp.Y >= cp.Rect.Y + cp.TitleHeight && mp.Y <= cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
            {
                int themo = CgInstance.GetMouseOverIndex();
                double mv = CgInstance.GetMouseOverValue();

                // The bar index is kept within 0 to LastVisibleRecord − 1 so the row lookups below
                // stay in range.
                if (themo < 0) { themo = 0; }
                if (themo > CgInstance.LastVisibleRecord - 1) { themo = CgInstance.LastVisibleRecord - 1; }

                //  找出两个点的index
                int days1index = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
                int days2index = CgInstance.GetRecordByTime(PointList[1].Key) - 1;

                switch (MoveType)
                {
                    case 0:
                        double pixv = mp.Y - BeginMovePoint.Y;
                        double maxV = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                        double minV = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                        // Pixels convert to price through the panel's value span, and dragging
                        // down gives a negative change. With a 400-pixel work area, MaxValue 110,
                        // MinValue 90 and a 40-pixel drag down: 40 / 400 × (90 − 110) = −2.
                        double mvv = pixv / CgInstance.GetWorkSpaceY(OwnedPanelID) * (minV - maxV);

                        int mp1 = CgInstance.GetIndexByPoint(BeginMovePoint);        //  刚进来时候的第一个点
                        int mp2 = CgInstance.GetIndexByPoint(mp);                    //  现在鼠标在第二个点上
                        // Both anchors move by the number of bars the mouse crossed since
                        // BeginMove, counted from the drag-start keys, and are clamped to the
                        // table's rows.
                        int index1 = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (mp2 - mp1) - 1;
                        int index2 = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (mp2 - mp1) - 1;

                        if (index1 < 0)
                        {
                            index1 = 0;
                        }
                        else if (index1 > CgInstance.DataSource.Rows.Count - 1)
                        {
                            index1 = CgInstance.DataSource.Rows.Count - 1;
                        }

                        if (index2 < 0)
                        {
                            index2 = 0;
                        }
                        else if (index2 > CgInstance.DataSource.Rows.Count - 1)
                        {
                            index2 = CgInstance.DataSource.Rows.Count - 1;
                        }

                        // If clamping puts both anchors on one row they are left where they were,
                        // so the drag cannot collapse the band onto one bar.
                        if (index2 != index1)
                        {
                            PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[index1][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + mvv);
                            PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[index2][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + mvv);
                        }

                        break;

                    case 1:
                        // The first anchor may only move to bars before the second, which keeps
                        // days1index below days2index for LineParam's loop.
                        if (themo < days2index)
                        {
                            PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[themo][CgInstance.XScaleField].ToString(), mv);
                        }

                        break;

                    case 2:
                        if (themo > days1index)
                        {
                            PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[themo][CgInstance.XScaleField].ToString(), mv);
                        }

                        break;

                    // The middle handle does not move the line; if the mouse value is outside the
                    // current series' low–high range at that bar, BsName switches to the first
                    // other non-cross candle series whose range holds it, and the fit then uses
                    // that series' closes.
                    case 3:

                        CandleSeries cs = CgInstance.GetSeries(BsName) as CandleSeries;
                        if (cs != null)
                        {
                            double v2 = Convert.ToDouble(CgInstance.DataSource.Rows[themo][cs.LowField]);
                            double v3 = Convert.ToDouble(CgInstance.DataSource.Rows[themo][cs.HighField]);
                            //  目前鼠标的位置的数值
                            if (mv < v2 || mv > v3)
                            {
                                foreach (BaseSeries bs in cp.SeriesDic.Values)
                                {
                                    if (bs != cs && bs.SeriesType == SeriesType.Candle)  //  主图
                                    {
                                        CandleSeries cs2 = bs as CandleSeries;

                                        if (!cs2.CrossFlag)
                                        {
                                            v2 = Convert.ToDouble(CgInstance.DataSource.Rows[themo][cs2.LowField]);
                                            v3 = Convert.ToDouble(CgInstance.DataSource.Rows[themo][cs2.HighField]);
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                        if (mv >= v2 && mv <= v3)
                                        {
                                            BsName = cs2.Name;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        break;
                }
            }
        }
        /// <summary>
        /// 获取线性回归数值方程参数
        /// </summary>
        public override double[] LineParam()
        {
            return LineParam(this.PointList);
        }

        /// <summary>
        /// 根据指定的点获取线性回归数值方程参数
        /// </summary>
        public double[] LineParam(List<PointValue> pList)
        {


            // Returns null when BsName is not a candle series or when an anchor's key gives
            // GetRecordByTime 0, i.e. index −1. The result comes from
            // CommonMethod.LinearRegressionEquation; callers use element 0 as the multiplier of x
            // and element 1 as the constant.
            CandleSeries cs = CgInstance.GetSeries(BsName) as CandleSeries;
            if (cs != null)
            {
                int days1index = CgInstance.GetRecordByTime(pList[0].Key) - 1;

                int days2index = CgInstance.GetRecordByTime(pList[1].Key) - 1;


                if (days1index != -1 && days2index != -1)
                {
                    List<double> allvalue = new List<double>();
                    List<double> allx = new List<double>();

                    // Rows with a null close are skipped. Each kept close is paired with the x
                    // offset that callers compute, which is i - days1index + 1.
                    for (int i = days1index; i <= days2index; i++)
                    {
                        if (!(CgInstance.DataSource.Rows[i][cs.CloseField] is DBNull))
                        {
                            double d = Convert.ToDouble(CgInstance.DataSource.Rows[i][cs.CloseField]);

                            allvalue.Add(d);
                            allx.Add(i - days1index + 1);
                        }
                    }

                    double[] ls = CommonMethod.LinearRegressionEquation(allx, allvalue);

                    return ls;
                }
            }

            return null;
        }

        /// <summary>
        /// 初始化测线
        /// </summary>
        public override bool Init(System.Drawing.Point mp)
        {
            int total = CgInstance.DataSource.Rows.Count;
            if (total > 0)
            {
                ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    // Only a non-cross candle series at ZOrder 0 can host the band, and the first
                    // one found is used.
                    if (bs.SeriesType == SeriesType.Candle && bs.ZOrder == 0)
                    {
                        CandleSeries cs = bs as CandleSeries;

                        if (!cs.CrossFlag)
                        {
                            int themo = CgInstance.GetMouseOverIndex();

                            if (themo >= 0 && themo <= CgInstance.LastVisibleRecord - 1)
                            {
                                int i = themo;

                                // The anchors start on the bar under the mouse and the bar before
                                // it, so Init returns false when the mouse is on row 0 or outside
                                // the visible bars.
                                int index1 = i - 1;

                                if (index1 >= 0)
                                {
                                    DataRow dr1 = CgInstance.DataSource.Rows[index1];
                                    DataRow dr2 = CgInstance.DataSource.Rows[i];

                                    string key1 = dr1[CgInstance.XScaleField].ToString();
                                    string key2 = dr2[CgInstance.XScaleField].ToString();

                                    PointList.Clear();

                                    // Both anchors take the mouse's value; only their keys feed
                                    // the fit.
                                    double value = CgInstance.GetValueByPoint(mp);

                                    PointList.Add(new PointValue(0, key1, value));
                                    PointList.Add(new PointValue(1, key2, value));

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

        public double[] GetParallelParam(List<PointValue> pList)
        {
            CandleSeries cs = CgInstance.GetSeries(BsName) as CandleSeries;

            // Returns null under the same conditions as LineParam.
            if (cs != null)
            {
                double[] param = LineParam(pList);
                if (param != null)
                {
                    double a = param[0];
                    double b = param[1];


                    List<double> hlist = new List<double>();
                    List<double> ldist = new List<double>();

                    //  找出两个点的index
                    int days1index = CgInstance.GetRecordByTime(pList[0].Key) - 1;
                    int days2index = CgInstance.GetRecordByTime(pList[1].Key) - 1;

                    // For each bar with both high and low present, records how far the high sits
                    // above the line and how far the low sits below it; where the line is 10, high
                    // 10.6 and low 9.7 give 0.6 and 0.3.
                    for (int i = days1index; i <= days2index; i++)
                    {
                        if (!(CgInstance.DataSource.Rows[i][cs.HighField] is DBNull) && !(CgInstance.DataSource.Rows[i][cs.LowField] is DBNull))
                        {
                            double h = Convert.ToDouble(CgInstance.DataSource.Rows[i][cs.HighField]);
                            double l = Convert.ToDouble(CgInstance.DataSource.Rows[i][cs.LowField]);

                            double v = (i - days1index + 1) * a + b;

                            hlist.Add(h - v);
                            ldist.Add(v - l);
                        }
                    }

                    // Element 0 is the upper offset and element 1 the lower one, each taken from
                    // CommonMethod.GetHighValue over its list; Draw and JudgeSelect add the first
                    // and subtract the second.
                    double vHigh = CommonMethod.GetHighValue(hlist);
                    double vLow = CommonMethod.GetHighValue(ldist);

                    double[] ldd = new double[2];
                    ldd[0] = vHigh;
                    ldd[1] = vLow;

                    return ldd;
                }
            }

            return null;
        }

        public double[] GetParallelParam()
        {
            return GetParallelParam(this.PointList);
        }

        /// <summary>
        /// 画测线
        /// </summary>
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0) { return; }


            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];

            int Day1Index = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int Day2Index = CgInstance.GetRecordByTime(pList[1].Key) - 1;

            // Coordinates are shifted into the panel's work area by removing LeftPixSpace on x and
            // the panel top, title height and top margin on y.
            float Xlocation1 = CgInstance.GetX(Day1Index) - CgInstance.LeftPixSpace;
            float Xlocation2 = CgInstance.GetX(Day2Index) - CgInstance.LeftPixSpace;

            SolidBrush sb = new SolidBrush(curColor);
            Pen p = new Pen(sb);
            p.Width = (float)LineWidth;

            if (LineStyle != null)
            {
                p.DashPattern = LineStyle;
            }


            // With no fit, only the selection guides below are drawn.
            double[] param = LineParam(pList);
            if (param != null)
            {
                double a = param[0];
                double b = param[1];
                double v = a + b;      //  算出第一个点对应的价格
                double v2 = (Day2Index - Day1Index + 1) * a + b; //算出第二个点对应的价格

                float py = CgInstance.GetY(OwnedPanelID, v, null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float py2 = CgInstance.GetY(OwnedPanelID, v2, null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

                g.DrawLine(p, Xlocation1, py, Xlocation2, py2);


                //  开始求两个平行线
                double[] lineParam = GetParallelParam(pList);

                // lineParam is non-null whenever param is, since GetParallelParam repeats the same
                // series lookup and fit.
                float py3 = CgInstance.GetY(OwnedPanelID, v + lineParam[0], null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float py4 = CgInstance.GetY(OwnedPanelID, v2 + lineParam[0], null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;


                float py5 = CgInstance.GetY(OwnedPanelID, v - lineParam[1], null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                float py6 = CgInstance.GetY(OwnedPanelID, v2 - lineParam[1], null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

                g.DrawLine(p, Xlocation1, py3, Xlocation2, py4);
                g.DrawLine(p, Xlocation1, py5, Xlocation2, py6);


                int hasCandlSeriesCount = 0;
                foreach (BaseSeries bs in cp.SeriesDic.Values)
                {
                    if (bs.SeriesType == SeriesType.Candle)  //  主图
                    {
                        CandleSeries cs = bs as CandleSeries;
                        if (!cs.CrossFlag)
                        {
                            hasCandlSeriesCount = hasCandlSeriesCount + 1;
                        }
                    }
                }

                // The middle handle is drawn only when the anchors are at least two bars apart, so
                // the midpoint is a separate bar. BeginMove applies the same spacing rule when it
                // hit-tests the handle.
                if ((Day2Index - Day1Index) >= 2 && hasCandlSeriesCount >= 2)
                {
                    int mindex = Day1Index + (Day2Index - Day1Index) / 2;

                    float mxcoord = CgInstance.GetX(mindex) - CgInstance.LeftPixSpace;

                    double mv = (mindex - Day1Index + 1) * a + b;

                    float mpy = CgInstance.GetY(OwnedPanelID, mv, null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

                    if (Selected)
                    {
                        g.FillRectangle(sb, new RectangleF(mxcoord - LineWidth * 2.5F, mpy - LineWidth * 2.5F, LineWidth * 5, LineWidth * 5));
                    }
                }


                if (this.Selected)
                {
                    g.FillRectangle(sb, new RectangleF(Xlocation1 - LineWidth * 2.5F, py - LineWidth * 2.5F, LineWidth * 5, LineWidth * 5));
                    g.FillRectangle(sb, new RectangleF(Xlocation2 - LineWidth * 2.5F, py2 - LineWidth * 2.5F, LineWidth * 5, LineWidth * 5));
                }
            }

            // When selected, vertical guides run through both anchors over the full work-area
            // height.
            if (this.Selected)
            {
                g.DrawLine(p, Xlocation1, 0, Xlocation1, (float)CgInstance.GetWorkSpaceY(OwnedPanelID));
                g.DrawLine(p, Xlocation2, 0, Xlocation2, (float)CgInstance.GetWorkSpaceY(OwnedPanelID));
            }

            // The pen and brush are created on each call and released here.
            p.Dispose();
            sb.Dispose();
        }
        #endregion
    }
}
