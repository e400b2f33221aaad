/*
 * Draws vertical lines every period bars across the visible records, anchored at one chart point.
 * Each line has a circle of diameter period bars centred on the bottom edge between it and the
 * line before, plus one circle after the last line. The anchor is PointList[0], a time key from
 * the X scale column plus a value. LineParam turns the anchor and period into record indices, and
 * Draw, JudgeSelect and BeginMove all work from those indices. Init places the anchor and picks a
 * period of one tenth of the visible records. A drag starts with BeginMove, which chooses between
 * moving the anchor and resizing the period, and Move then applies the mouse offset in records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DonetStock
{
    public class PaintLinePeriodicLine : PaintLineBase
    {
        /// <summary>
        /// Spacing between lines in records. Init and Move keep it at least 1, so the modulo in
        /// LineParam never divides by zero. oriPeriod holds the period as it was when a resize drag
        /// began.
        /// </summary>
        int period = 5;
        int oriPeriod=1;
        public PaintLinePeriodicLine()
        {
            LineType = PaintLineType.Rectangle;
            PlName_zh = "等周期线";
        }
        /// <summary>
        /// A hit is the mouse within 2.5 line widths of a line's X, or on the outline of one of the
        /// circles.
        /// </summary>
        public override bool JudgeSelect()
        {
            if (PointList.Count == 0) return false;
            Point mp = CgInstance.GetCrossHairPoint();
            double[] v = LineParam();
            for (int i = 0; i < v.Length; i++)
            {
                int j = (int)v[i];
                ChartPanel panel= CgInstance.DicChartPanel[OwnedPanelID];
                float y = panel.Rect.Bottom - panel.CalenderScale.Height - panel.CalenderScale.BottomMargin;
                float x = CgInstance.GetX(j);
                if (mp.X >= x - LineWidth * 2.5 && mp.X <= x + LineWidth * 2.5) return true;
                float x0, y1;
                x0 = x - period * CgInstance.AxisSpace / 2f;
                y1 = y;
                float a1, b1;
                a1 = mp.X - x0;
                b1 = mp.Y - y1;
                // Compares squared distance with the squared radius. With period 5 and AxisSpace 8
                // the radius is 20 px, and the 0.9 to 1.1 ratio accepts distances of about 18.97
                // to 20.98 px.
                float len1 = period * CgInstance.AxisSpace / 2f;
                if ((a1 * a1 + b1 * b1) / (len1 * len1) >= 0.9 && (a1 * a1 + b1 * b1) / (len1 * len1) <= 1.1)
                    return true;
                // Only the last line also owns the circle to its right, matching Draw.
                if (i == v.Length - 1)
                {
                    x0 = x + period * CgInstance.AxisSpace / 2f;
                    a1 = mp.X - x0;
                    if ((a1 * a1 + b1 * b1) / (len1 * len1) >= 0.9 && (a1 * a1 + b1 * b1) / (len1 * len1) <= 1.1)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Starts as moving the anchor (MoveType 0). If the mouse is on a line's grip, the square 5
        /// line widths tall above the bottom that Draw fills when selected, it switches to resizing
        /// (MoveType 1).
        /// </summary>
        public override void BeginMove()
        {
            if (PointList.Count == 0) return;
            Point mp = CgInstance.GetCrossHairPoint();
            BeginMovePoint = mp;
            MoveType = 0;
            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
            float y = panel.Rect.Bottom - panel.CalenderScale.Height - panel.CalenderScale.BottomMargin;
            CgInstance.Cursor = Cursors.Hand;
            foreach (double d in LineParam())
            {
                int j = (int)d;
                float x = CgInstance.GetX(j);
                if (mp.X >= x - LineWidth * 2.5 && mp.X <= x + LineWidth * 2.5
                    && mp.Y >= y - LineWidth * 5 && mp.Y <= y)
                {
                    CgInstance.Cursor = Cursors.SizeNS;
                    // The anchor jumps to the grabbed line's record with value 0, so the resize
                    // measures from that line. If several lines match, the last one wins.
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[j][CgInstance.XScaleField].ToString(), 0);
                    MoveType = 1;
                    oriPeriod = period;
                }
            }
            // Snapshot of the anchor that Move offsets from; it must be taken after any
            // re-anchoring above.
            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            

        }
        public override void Move()
        {
            if (PointList.Count == 0) return;
            Point mp = CgInstance.GetCrossHairPoint();
            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
            // Ignored unless the mouse is between the title bar and the calendar scale of the
            // owning panel.
            if (mp.Y >= panel.Rect.Y + panel.TitleHeight)
                if (mp.Y <= panel.Rect.Bottom - panel.CalenderScale.Height - panel.CalenderScale.BottomMargin)
                {
                    int mouseOverIndex = CgInstance.GetMouseOverIndex();
                    double d = CgInstance.GetMouseOverValue();
                    if (mouseOverIndex < 0) mouseOverIndex = 0;
                    if (mouseOverIndex > CgInstance.LastVisibleRecord - 1) mouseOverIndex = CgInstance.LastVisibleRecord - 1;
                    int r1 = CgInstance.GetIndexByPoint(BeginMovePoint);
                    int r2 = CgInstance.GetIndexByPoint(mp);
                    // Shifts the anchor's record by the number of records dragged. The minus one
                    // matches the conversion LineParam applies to GetRecordByTime.
                    int index = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (r2 - r1)-1;
                    switch (MoveType)
                    {
                        case 0:
                            double v = mp.Y - BeginMovePoint.Y;
                            double maxValueInPanel = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                            double minValueInPanel = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                            // Scales the pixel offset to value units. Using min minus max makes a
                            // downward drag lower the value, because screen Y grows downward.
                            double delta = v / CgInstance.GetWorkSpaceY(OwnedPanelID) * (minValueInPanel - maxValueInPanel);
                            // Clamped to the table so the row lookup stays in range; dragging past
                            // the last row pins the anchor to it.
                            if (index < 0)
                            {
                                index = 0;
                            }
                            else  if (index > CgInstance.DataSource.Rows.Count- 1)
                            {
                                index = CgInstance.DataSource.Rows.Count- 1;
                            }
                            PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString(),
                                BeginMoveValue[0].Value + delta);

                            break;
                        case 1:
                            // Example: a period of 5 at drag start dragged 3 records left gives 2,
                            // and dragged 6 left gives -1, which is raised to 1.
                            int p = oriPeriod + (r2 - r1);
                            if (p >= 1) period = p;
                            else period = 1;
                            break;
                    }
                }
        }

        

        public override double[] LineParam()
        {
            return LineParam(PointList);
        }



        /// <summary>
        /// Returns null for an empty list; JudgeSelect, BeginMove and Draw each check Count first.
        /// </summary>
        public double[] LineParam(List<PointValue> pList)
        {
            #region
            if (pList.Count == 0) return null;
            PointValue pv0 = pList[0];
            double baseValue = pv0.Value;
            int minIndex = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            List<double> l = new List<double>();
            // Keeps every visible record whose distance from the anchor, on either side, is a
            // multiple of period. Example: anchor 12, period 5 and visible records 0 to 29 give 2,
            // 7, 12, 17, 22, 27.
            for (int r = CgInstance.FirstVisibleRecord - 1; r < CgInstance.LastVisibleRecord; r++)
            {
                if (Math.Abs(r - minIndex) % period == 0)
                    l.Add(r);
            }
            return l.ToArray();
            #endregion
        }



        /// <summary>
        /// Fails on an empty table. Otherwise it clamps the clicked record into range and stores
        /// it, with the clicked value, as the only anchor.
        /// </summary>
        public override bool Init(Point mp)
        {

            #region
            int r = CgInstance.DataSource.Rows.Count;
            if (r > 0)
            {
                int mouseOverIndex = Math.Max(0, Math.Min(CgInstance.GetIndexByPoint(mp), r - 1));
                double d = CgInstance.GetValueByPoint(mp);
                string k = CgInstance.DataSource.Rows[mouseOverIndex][CgInstance.XScaleField].ToString();
                PointList.Clear();
                PointList.Add(new PointValue(0, k, d));

                //屏幕上总共显示多少天？
                period = CgInstance.GetMaxVisibleRecord() / 10;
                // Example: 120 visible records give a period of 12, and fewer than 10 give 0,
                // which is raised to 1.
                if (period < 1) period = 1;
                return true;
            }
            return false;
            #endregion
        }

        /// <summary>
        /// Coordinates are relative to the panel's work area: X drops LeftPixSpace, and each line
        /// runs from 0 to the work area height.
        /// </summary>
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            #region
            if (pList.Count == 0) return;
            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Brush p1 = new SolidBrush(curColor);
            Pen p2 = new Pen(p1);
            p2.Width = (float)LineWidth;
            if (this.LineStyle != null) p2.DashPattern = this.LineStyle;
            double[] v = LineParam(pList);
            for (int i = 0; i < v.Length; i++)
            {
                int j = (int)v[i];
                float x = CgInstance.GetX(j) - CgInstance.LeftPixSpace;
                g.DrawLine(p2, x, 0, x, (float)CgInstance.GetWorkSpaceY(panel.PanelID));
                if (i == v.Length - 1)
                {
                    g.DrawEllipse(p2, x, (float)CgInstance.GetWorkSpaceY(panel.PanelID) - period * CgInstance.AxisSpace / 2f
                        , period * CgInstance.AxisSpace, period * CgInstance.AxisSpace);
                }
                // Each circle's box spans from period bars left of the line to the line, with its
                // centre on the bottom edge, so the circle fills exactly the gap back to the
                // previous line.
                g.DrawEllipse(p2, x - period * CgInstance.AxisSpace, (float)CgInstance.GetWorkSpaceY(panel.PanelID) - period * CgInstance.AxisSpace / 2f
                    , period * CgInstance.AxisSpace, period * CgInstance.AxisSpace);
                // Selected lines get a filled square at the bottom, the same area BeginMove treats
                // as the resize grip.
                if (Selected)
                    g.FillRectangle(p1, new RectangleF(x - LineWidth * 2.5f, (float)CgInstance.GetWorkSpaceY(panel.PanelID) - LineWidth * 5, LineWidth * 5, LineWidth * 5));
            }
            // The brush and pen are created on every call and released here.
            p1.Dispose();
            p2.Dispose();
            #endregion
        }
    }
}
