/*
 * Implements a Fibonacci fan drawing tool on a chart panel. Two anchors are stored in PointList as
 * (time key, value) pairs and turned into pixels through CgInstance. Rays are cast from the first
 * anchor through points at 38.2%, 50% and 61.8% of the vertical gap, measured back from the second
 * anchor. Init places both anchors on the hovered row and value; BeginMove records the grab point,
 * the handle hit and a copy of the anchors; Move then rewrites PointList from that copy.
 * JudgeSelect hit-tests in screen coordinates, while Draw works on a passed list in coordinates
 * shifted into the panel's plot area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;

namespace DonetStock
{
    public class PaintLineFibonacciFanLines : PaintLineBase
    {
        public PaintLineFibonacciFanLines()
        {
            LineType = PaintLineType.FibonacciFanLines;
            PlName_zh = "斐波那契扇形线";
        }

        /// <summary>
        /// Returns true for a cursor on either anchor square, on the anchor-to-anchor segment or on
        /// one of the three rays. Lines are hit by the ratio of the cursor's y to the line's y at
        /// the cursor's x lying within 0.95–1.05, so tolerance grows with y: a line at y 200
        /// accepts 190–210, one at y 20 only 19–21.
        /// </summary>
        public override bool JudgeSelect()
        {
            if (PointList.Count == 0)
            {
                return false;
            }

            Point p = CgInstance.GetCrossHairPoint();
            float y1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value, null);
            float y2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value, null);
            // GetRecordByTime minus one is the row index that GetX takes and that Move uses with
            // DataSource.Rows.
            int index1 = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;
            float x1 = CgInstance.GetX(index1);
            float x2 = CgInstance.GetX(index2);
            // Handle squares are 5*LineWidth wide and centred on each anchor, the same size Draw
            // fills, so the grab area matches what is shown.
            RectangleF rectPath1 = new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF rectPath2 = new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            if (rectPath1.Contains(p) || rectPath2.Contains(p))
            {
                return true;
            }

            // Fan targets sit on the vertical through the second anchor, measured from y2 back
            // toward y1: with y1=100 and y2=200 they land at 161.8, 150 and 138.2.
            PointF p1 = new PointF(x2, y2 - (y2 - y1) * 0.382f);
            PointF p2 = new PointF(x2, y2 - (y2 - y1) * 0.5f);
            PointF p3 = new PointF(x2, y2 - (y2 - y1) * 0.618f);
            PointF Bp = new PointF(x1, y1);

            // param is read as y = param[0]*x + param[1]; when it comes back null, any cursor
            // inside the widened box counts as a hit.
            double[] param = CommonMethod.GetLineParam(x1, y1, x2, y2);
            float minX = x1 <= x2 ? x1 : x2;
            float minY = y1 <= y2 ? y1 : y2;
            float maxX = x1 > x2 ? x1 : x2;
            float maxY = y1 > y2 ? y1 : y2;

            // The segment is only tested inside the anchors' bounding box grown by 2*LineWidth on
            // every side, which limits the ratio test to the segment rather than its extension.
            if (p.X >= minX - LineWidth * 2 && p.X <= maxX + LineWidth * 2 && p.Y >= minY - LineWidth * 2 && p.Y <= maxY + LineWidth * 2)
            {
                if (param != null)
                {
                    if (p.Y / (p.X * param[0] + param[1]) >= 0.95 && p.Y / (p.X * param[0] + param[1]) <= 1.05)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }

            List<PointF> pList = new List<PointF>();
            pList.AddRange(new PointF[] { p1, p2, p3 });
            // && binds before ||, so this reads (x2 > x1 and cursor right of x1 - 2) or (x2 < x1
            // and cursor left of x1 + 2): rays are only tested on the side the fan opens toward,
            // and not at all when x1 equals x2.
            if (x2 > x1 && p.X >= x1 - 2 || p.X <= x1 + 2 && x2 < x1)
            {
                for (int i = 0; i < pList.Count; i++)
                {
                    double[] param2 = CommonMethod.GetLineParam(Bp.X, Bp.Y, pList[i].X, pList[i].Y);
                    if (param2 != null)
                    {
                        if (p.Y / (p.X * param2[0] + param2[1]) >= 0.95 && p.Y / (p.X * param2[0] + param2[1]) <= 1.05)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Must run before Move. It records the grab point and copies both anchors into
        /// BeginMoveValue, so a body drag applies the total offset to the starting anchors instead
        /// of compounding on each Move call.
        /// </summary>
        public override void BeginMove()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point p = CgInstance.GetCrossHairPoint();
            this.BeginMovePoint = p;
            MoveType = 0;
            float y1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value, null);
            float y2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value, null);
            int index1 = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;
            float x1 = CgInstance.GetX(index1);
            float x2 = CgInstance.GetX(index2);
            RectangleF rect1 = new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF rect2 = new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            // The first anchor's square is checked first, so it wins when both squares hold the
            // cursor, as when the anchors still coincide after Init.
            if (rect1.Contains(p))
            {
                MoveType = 1;
                CgInstance.Cursor = Cursors.SizeNS;
            }
            else if (rect2.Contains(p))
            {
                MoveType = 2;
                CgInstance.Cursor = Cursors.SizeNS;
            }
            else
            {
                MoveType = 0;
                CgInstance.Cursor = Cursors.Hand;
            }

            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            BeginMoveValue.Add(PointList[1]);
        }
        /// <summary>
        /// Acts only while the crosshair is vertically between the panel's title and the calendar
        /// scale. The hovered row is clamped to 0..LastVisibleRecord-1 before either handle uses
        /// it.
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point p = CgInstance.GetCrossHairPoint();
            ChartPanel panel = CgInstance.DicChartPanel[this.OwnedPanelID];
            if (p.Y >= panel.Rect.Y + panel.TitleHeight)
            {
                if (p.Y <= panel.Rect.Bottom - panel.CalenderScale.Height - panel.CalenderScale.BottomMargin)
                {
                    int mouseOverIndex = CgInstance.GetMouseOverIndex();
                    double mouseOverValue = CgInstance.GetMouseOverValue();
                    if (mouseOverIndex < 0)
                    {
                        mouseOverIndex = 0;
                    }
                    if (mouseOverIndex > CgInstance.LastVisibleRecord - 1)
                    {
                        mouseOverIndex = CgInstance.LastVisibleRecord - 1;
                    }
                    switch (MoveType)
                    {
                        case 0:
                            double yValue = p.Y - BeginMovePoint.Y;
                            double topValue = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                            double bottomValue = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                            // Pixel drag becomes a value change scaled by the panel's value range
                            // over its workspace height. Min minus max makes a downward drag lower
                            // the value: 40 pixels down over a 400-pixel workspace with range
                            // 10..20 gives -1.
                            double changeY = yValue / CgInstance.GetWorkSpaceY(OwnedPanelID) * (bottomValue - topValue);
                            int beginIndex = CgInstance.GetIndexByPoint(BeginMovePoint);
                            int endIndex = CgInstance.GetIndexByPoint(p);
                            // The row shift between the grab point and the current point is added
                            // to both starting anchors. Each result is then clamped to the data
                            // rows on its own.
                            int drawBeginIndex = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (endIndex - beginIndex) - 1;
                            int drawEndIndex = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (endIndex - beginIndex) - 1;
                            if (drawBeginIndex < 0)
                            {
                                drawBeginIndex = 0;
                            }
                            else if (drawBeginIndex > CgInstance.DataSource.Rows.Count - 1)
                            {
                                drawBeginIndex = CgInstance.DataSource.Rows.Count - 1;
                            }
                            if (drawEndIndex < 0)
                            {
                                drawEndIndex = 0;
                            }
                            else if (drawEndIndex > CgInstance.DataSource.Rows.Count - 1)
                            {
                                drawEndIndex = CgInstance.DataSource.Rows.Count - 1;
                            }
                            this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[drawBeginIndex][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + changeY);
                            this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[drawEndIndex][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + changeY);
                            break;
                        // A handle drag puts only that anchor on the hovered row and hovered
                        // value.
                        case 1:
                            this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[mouseOverIndex][CgInstance.XScaleField].ToString(), mouseOverValue);
                            break;
                        case 2:
                            this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[mouseOverIndex][CgInstance.XScaleField].ToString(), mouseOverValue);
                            break;
                    }
                }
            }
        }
        public override double[] LineParam()
        {
            return null;
        }
        /// <summary>
        /// Starts both anchors on the hovered row with the value under mp, so they coincide until a
        /// later drag separates them. Returns false when there are no rows or the hovered row lies
        /// outside 0..LastVisibleRecord-1.
        /// </summary>
        public override bool Init(Point mp)
        {
            int dataRows = CgInstance.DataSource.Rows.Count;
            if (dataRows > 0)
            {
                int BaseIndex = CgInstance.GetMouseOverIndex();
                if (BaseIndex >= 0 && BaseIndex <= CgInstance.LastVisibleRecord - 1)
                {
                    ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
                    DataRow baseDr = CgInstance.DataSource.Rows[BaseIndex];
                    DataRow newDr = CgInstance.DataSource.Rows[BaseIndex];
                    string strDate1 = baseDr[CgInstance.XScaleField].ToString();
                    string strDate2 = newDr[CgInstance.XScaleField].ToString();
                    this.PointList.Clear();
                    double y = CgInstance.GetValueByPoint(mp);
                    this.PointList.Add(new PointValue(0, strDate1, y));
                    this.PointList.Add(new PointValue(1, strDate2, y));
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Draws from the pList argument, not PointList, in plot-area coordinates. GetY is reduced
        /// by the panel top, title height and top margin, and GetX by LeftPixSpace.
        /// </summary>
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            ChartPanel panel = CgInstance.DicChartPanel[this.OwnedPanelID];
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float y1 = CgInstance.GetY(OwnedPanelID, pList[0].Value, null) - panel.Rect.Y - panel.TitleHeight - panel.TopMargin;
            float y2 = CgInstance.GetY(OwnedPanelID, pList[1].Value, null) - panel.Rect.Y - panel.TitleHeight - panel.TopMargin;
            int index1 = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(pList[1].Key) - 1;
            Brush brushP = new SolidBrush(curColor);
            // The anchor-to-anchor segment is drawn dashed at alpha 150. The pen is then replaced
            // by a solid one that follows LineStyle for the rays.
            Pen penSub = new Pen(Color.FromArgb(150, curColor));
            float x1 = CgInstance.GetX(index1) - CgInstance.LeftPixSpace;
            float x2 = CgInstance.GetX(index2) - CgInstance.LeftPixSpace;
            penSub.Width = (float)LineWidth;
            penSub.DashStyle = DashStyle.Dash;
            g.DrawLine(penSub, x1, y1, x2, y2);

            penSub.Dispose();
            penSub = new Pen(curColor);

            penSub.Width = (float)LineWidth;
            if (LineStyle != null)
            {
                penSub.DashPattern = LineStyle;
            }

            // Handles are filled when the tool is selected, and also when the anchors share an x,
            // where no rays are drawn, so the tool stays visible.
            if (this.Selected || x1 == x2)
            {
                g.FillRectangle(brushP, new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(brushP, new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
            }

            // With x1 == x2 every target lies straight above or below Bp, which a slope and
            // intercept cannot express. With y1 == y2 all three targets fall on the anchors' own
            // level.
            if (x1 != x2 && y1 != y2)
            {
                PointF p1 = new PointF(x2, y2 - (y2 - y1) * 0.382f);
                PointF p2 = new PointF(x2, y2 - (y2 - y1) * 0.5f);
                PointF p3 = new PointF(x2, y2 - (y2 - y1) * 0.618f);
                PointF Bp = new PointF(x1, y1);
                List<PointF> pList2 = new List<PointF>();
                pList2.AddRange(new PointF[] { p1, p2, p3 });
                for (int i = 0; i < pList2.Count; i++)
                {
                    double[] param = CommonMethod.GetLineParam(Bp.X, Bp.Y, pList2[i].X, pList2[i].Y);
                    float x = 0, y = 0;
                    // Each ray runs to the edge it heads toward. When the fan opens right, that is
                    // the right edge at GetNoChipTransverseWidth(); otherwise it is x = 0, where y
                    // equals the intercept.
                    if (x2 > x1)
                    {
                        y = (float)(param[0] * CgInstance.GetNoChipTransverseWidth() + param[1]);
                        x = CgInstance.GetNoChipTransverseWidth();
                    }
                    else
                    {
                        y = (float)param[1];
                        x = 0;
                    }

                    g.DrawLine(penSub, Bp.X, Bp.Y, x, y);
                }
            }
            brushP.Dispose();
            penSub.Dispose();
        }
    }
}
