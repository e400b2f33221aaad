/*
 * Implements a Gann grid: two families of parallel lines, one along the anchor segment's slope and
 * one along its mirror, filling the panel's plot area. Only the first anchor's value sets height;
 * the second anchor's y is derived as y1 minus the x distance, so its time alone sets the grid
 * spacing. GetVisiblePoint lays out evenly spaced edge crossings and GetPointList pairs them into
 * line endpoints. GetGP turns those pairs into a path for Draw, and JudgeSelect tests the same
 * pairs. BeginMove snapshots the anchors and picks a drag mode that Move applies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;

namespace DonetStock
{
    public class PaintLineGannGrid:PaintLineBase
    {
        public PaintLineGannGrid()
        {
            LineType = PaintLineType.GannGrid;
            PlName_zh = "江恩网格";
        }

        /// <summary>
        /// Checks the anchor squares first, then lattice crossings, then every grid line by a
        /// 0.95–1.05 ratio of cursor y to line y at the cursor's x.
        /// </summary>
        public override bool JudgeSelect()
        {
            if (PointList.Count == 0)
            {
                return false;
            }
            PointValue pv1 = PointList[0];
            double value1 = pv1.Value;
            PointValue pv2 = PointList[1];
            double value2 = pv2.Value;
            ChartPanel panel = CgInstance.DicChartPanel[this.OwnedPanelID];
            int index1 = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;
            Point point = CgInstance.GetCrossHairPoint();
            float startX = CgInstance.GetX(index1);
            float endX = CgInstance.GetX(index2);
            float y1 = CgInstance.GetY(this.OwnedPanelID, value1, null);
            // y2 is forced so the anchor segment rises one pixel per pixel to the right: startX
            // 100, endX 140 and y1 300 give y2 260.
            float y2 = y1 - (endX - startX);
            RectangleF rectPath1 = new RectangleF(startX - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF rectPath2 = new RectangleF(endX - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            if (rectPath1.Contains(point) || rectPath2.Contains(point))
            {
                return true;
            }
            // Tests whether the cursor is within 3*LineWidth of a lattice crossing on both axes,
            // using the anchor x distance as the period. C# remainder keeps the dividend's sign:
            // with period 40, offset 82 gives 2 and offset -2 gives -2, both near a crossing for
            // LineWidth 1.
            if ((point.X - startX) % (endX - startX) >= -3 * LineWidth && (point.X - startX) % (endX - startX) <= 3 * LineWidth && (point.Y - y1) % (endX - startX) >= -3 * LineWidth && (point.Y - y1) % (endX - startX) <= 3 * LineWidth)
            {
                int mouseIndex = CgInstance.GetMouseOverIndex();
                double mouseValue = CgInstance.GetMouseOverValue();
                if (mouseIndex < 0)
                {
                    mouseIndex = 0;
                }
                if (mouseIndex > CgInstance.LastVisibleRecord - 1)
                {
                    mouseIndex = CgInstance.LastVisibleRecord - 1;
                }
                // A hit near a crossing also moves both anchors to the hovered row and value,
                // keeping their row gap. This happens only when the second anchor would stay at or
                // before LastVisibleRecord-1; otherwise the line tests below still run.
                if (mouseIndex + (index2 - index1) <= CgInstance.LastVisibleRecord - 1)
                {
                    this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[mouseIndex][CgInstance.XScaleField].ToString(), mouseValue);
                    this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[mouseIndex + (index2 - index1)][CgInstance.XScaleField].ToString(), mouseValue);
                    return true;
                }
            }

            // First family: lines parallel to the anchor segment itself.
            double[] param1 = CommonMethod.GetLineParam(startX, y1, endX, y2);
            if (param1 != null)
            {

                List<PointF> pList1 = this.GetPointList(startX, y1, endX, y2, param1);
                for (int j = 0; j < pList1.Count; j++)
                {
                    // GetPointList returns endpoints in consecutive pairs, so each odd j forms one
                    // line from entries j-1 and j.
                    if ((j + 1) % 2 == 0)
                    {
                        PointF p1 = pList1[j - 1];
                        PointF p2 = pList1[j];
                        double[] param = CommonMethod.GetLineParam(p1.X, p1.Y, p2.X, p2.Y);
                        if (point.Y / (point.X * param[0] + param[1]) >= 0.95 && point.Y / (point.X * param[0] + param[1]) <= 1.05)
                        {
                            return true;
                        }
                    }
                }
            }
            // Second family mirrors the anchor segment about the vertical through startX, giving
            // the opposite slope. GetPointList still receives endX, so the spacing matches the
            // first family.
            param1 = CommonMethod.GetLineParam(startX, y1, startX - (endX - startX), y2);
            if (param1 != null)
            {
                List<PointF> pList2 = this.GetPointList(startX, y1, endX, y2, param1);
                for (int j = 0; j < pList2.Count; j++)
                {
                    if ((j + 1) % 2 == 0)
                    {
                        PointF p1 = pList2[j - 1];
                        PointF p2 = pList2[j];
                        double[] param = CommonMethod.GetLineParam(p1.X, p1.Y, p2.X, p2.Y);
                        if (point.Y / (point.X * param[0] + param[1]) >= 0.95 && point.Y / (point.X * param[0] + param[1]) <= 1.05)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Records the grab point and copies the anchors for Move. The hit boxes match the
        /// 5*LineWidth squares Draw fills.
        /// </summary>
        public override void BeginMove()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point mousePoint = CgInstance.GetCrossHairPoint();
            this.BeginMovePoint = mousePoint;
            MoveType = 0;
            int index1 = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;
            float startX = CgInstance.GetX(index1);
            float endX = CgInstance.GetX(index2);
            float startY = CgInstance.GetY(this.OwnedPanelID, this.PointList[0].Value, null);
            float endY = startY - (endX - startX);
            if (mousePoint.X >= startX - 2.5f * LineWidth && mousePoint.X <= startX + 2.5f * LineWidth && mousePoint.Y >= startY - 2.5f * LineWidth && mousePoint.Y <= startY + 2.5f * LineWidth)
            {
                CgInstance.Cursor = Cursors.SizeNS;
                MoveType = 1;
            }
            else if (mousePoint.X >= endX - 2.5f * LineWidth && mousePoint.X <= endX + 2.5f * LineWidth && mousePoint.Y >= endY - 2.5f * LineWidth && mousePoint.Y <= endY + 2.5f * LineWidth)
            {
                // The end handle gets a horizontal cursor because its y is always derived from the
                // start anchor.
                CgInstance.Cursor = Cursors.SizeWE;
                MoveType = 2;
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
        /// Acts only between the panel title and the calendar scale. index1 and index2 come from
        /// the current anchors, not the snapshot, so the handle guards below compare against the
        /// live positions.
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point mousePoint = CgInstance.GetCrossHairPoint();
            ChartPanel panel = CgInstance.DicChartPanel[this.OwnedPanelID];
            if (mousePoint.Y >= panel.Rect.Y + panel.TitleHeight)
            {
                if (mousePoint.Y <= panel.Rect.Bottom - panel.CalenderScale.Height - panel.CalenderScale.BottomMargin)
                {
                    int mouseIndex = CgInstance.GetMouseOverIndex();
                    double mouseValue = CgInstance.GetMouseOverValue();
                    if (mouseIndex < 0)
                    {
                        mouseIndex = 0;
                    }
                    if (mouseIndex > CgInstance.LastVisibleRecord - 1)
                    {
                        mouseIndex = CgInstance.LastVisibleRecord - 1;
                    }
                    int index1 = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
                    int index2 = CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;
                    switch (MoveType)
                    {
                        case 0:
                            double yValue = mousePoint.Y - BeginMovePoint.Y;
                            double topValue = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                            double bottomValue = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                            // Same value scaling as a body drag elsewhere: pixel offset over
                            // workspace height times (min - max), so dragging down lowers both
                            // anchors.
                            double changeY = yValue / CgInstance.GetWorkSpaceY(OwnedPanelID) * (bottomValue - topValue);
                            int beginIndex = CgInstance.GetIndexByPoint(BeginMovePoint);
                            int endIndex = CgInstance.GetIndexByPoint(mousePoint);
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
                            // Skips the update when clamping lands both anchors on one row, which
                            // would collapse the grid spacing to zero.
                            if (drawEndIndex == drawBeginIndex)
                            {
                                break;
                            }
                            this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[drawBeginIndex][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + changeY);
                            this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[drawEndIndex][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + changeY);
                            break;
                        case 1:
                            // A start-handle drag is taken only while the hovered row stays before
                            // the end row, keeping the anchors in order.
                            if (mouseIndex < index2)
                            {
                                this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[mouseIndex][CgInstance.XScaleField].ToString(), mouseValue);
                            }
                            break;
                        case 2:
                            // Only the end anchor's row affects the grid; its stored value is
                            // replaced, but Draw recomputes y2 from y1.
                            if (mouseIndex > index1)
                            {
                                this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[mouseIndex][CgInstance.XScaleField].ToString(), mouseValue);
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Ignores mp's x and places the anchors at the middle and the 55% point of the visible
        /// range, both at the value under mp. With FirstVisibleRecord 1 and LastVisibleRecord 101,
        /// rows 50 and 55 are used. With a width of 5 both rows come out as 2, and Init returns
        /// false rather than making a zero-spaced grid.
        /// </summary>
        public override bool Init(Point mp)
        {
            int dataRows = CgInstance.DataSource.Rows.Count;
            if (dataRows > 0)
            {
                int width = CgInstance.LastVisibleRecord - CgInstance.FirstVisibleRecord;
                int baseIndex = CgInstance.FirstVisibleRecord - 1 + width / 2;
                int newIndex = CgInstance.FirstVisibleRecord - 1 + width * 11 / 20;
                if(baseIndex == newIndex)
                {
                    return false;
                }

                ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
                DataRow baseDr = CgInstance.DataSource.Rows[baseIndex];
                DataRow newDr = CgInstance.DataSource.Rows[newIndex];
                string strDate1 = baseDr[CgInstance.XScaleField].ToString();
                string strDate2 = newDr[CgInstance.XScaleField].ToString();
                this.PointList.Clear();
                double y = CgInstance.GetValueByPoint(mp);
                this.PointList.Add(new PointValue(0, strDate1, y));
                this.PointList.Add(new PointValue(1, strDate2, y));
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Collects p if it lies in begin..end, then p minus multiples of step while at or above
        /// begin, then p plus multiples while at or below end, and returns them sorted. Step must
        /// be positive; a zero or negative step keeps one loop from ending. With p 400, range
        /// 0..800 and step 80, it returns the eleven values 0, 80, …, 800.
        /// </summary>
        public List<float> GetVisiblePoint(float p, float begin, float end, float step)
        {
            float x = p;
            List<float> pList = new List<float>();
            if (x >= begin && x <= end)
            {
                pList.Add(x);
            }
            do
            {
                x -= step;
                if (x >= begin)
                {
                    pList.Add(x);
                }
            }
            while (x >= begin);
            x = p;
            do
            {
                x += step;
                if (x <= end)
                {
                    pList.Add(x);
                }
            }
            while (x <= end);
            pList.Sort();
            return pList;
        }
        /// <summary>
        /// Builds endpoint pairs for lines parallel to y = k*x + b whose edge crossings are stepped
        /// by 2*(x2 - x1) from the given line's own crossings. k must be nonzero because it
        /// divides.
        /// </summary>
        public List<PointF> GetPointList(float x1, float y1, float x2, float y2, double[] param)
        {
            List<PointF> pList = new List<PointF>();
            double k = param[0];
            double b = param[1];
            // zhoubeLength holds the line's y at the right edge, kedu its y at x = 0, leftsheight
            // its x at y = 0, and rightsheight its x at the workspace height. For k -1, b 400,
            // width 800 and height 300 these are -400, 400, 400 and 100.
            float zhoubeLength = (float)(k * CgInstance.GetNoChipTransverseWidth() + b);
            float kedu = (float)(b);
            float leftsheight = (float)(-b/k);
            float rightsheight = (float)((CgInstance.GetWorkSpaceY(OwnedPanelID)-b) / k);
            List<float> X_List = GetVisiblePoint(leftsheight, 0, CgInstance.GetNoChipTransverseWidth(), (x2-x1)*2);
            List<float> Y_List = GetVisiblePoint(kedu, 0, CgInstance.GetWorkSpaceY(OwnedPanelID), (x2 - x1) * 2);
            // A line through a top-edge crossing ends on the bottom edge, shifted by rightsheight
            // - leftsheight; in the example, (400,0) pairs with (100,300).
            for (int i = 0; i < X_List.Count; i++)
            {
                pList.Add(new PointF(X_List[i], 0));
                pList.Add(new PointF(X_List[i]+(rightsheight-leftsheight), (float)CgInstance.GetWorkSpaceY(OwnedPanelID)));
            }
            // A line through a left-edge crossing ends on the right edge, shifted by zhoubeLength
            // - kedu.
            for (int i = 0; i < Y_List.Count; i++)
            {
                pList.Add(new PointF(0, Y_List[i]));
                pList.Add(new PointF(CgInstance.GetNoChipTransverseWidth(), Y_List[i] + (zhoubeLength - kedu)));
            }
            List<float> X_List2 = GetVisiblePoint(rightsheight, 0, CgInstance.GetNoChipTransverseWidth(), (x2 - x1) * 2);
            List<float> Y_List2 = GetVisiblePoint(zhoubeLength, 0, CgInstance.GetWorkSpaceY(OwnedPanelID), (x2 - x1) * 2);
            // Crossings on the bottom and right edges add lines that miss the top or left edge
            // inside the plot. A line is skipped when its mapped-back crossing already appears in
            // X_List or Y_List, compared by exact float equality.
            for (int i = 0; i < X_List2.Count; i++)
            {
                if (!X_List.Contains(X_List2[i] - (rightsheight - leftsheight)))
                {
                    pList.Add(new PointF(X_List2[i], (float)CgInstance.GetWorkSpaceY(OwnedPanelID)));
                    pList.Add(new PointF(X_List2[i] - (rightsheight - leftsheight), 0));
                }
            }
            for (int i = 0; i < Y_List2.Count; i++)
            {
                if (!Y_List.Contains(Y_List2[i] - (zhoubeLength - kedu)))
                {
                    pList.Add(new PointF(CgInstance.GetNoChipTransverseWidth(), Y_List2[i]));
                    pList.Add(new PointF(0, Y_List2[i] - (zhoubeLength - kedu)));
                }
            }
            return pList;
        }
        /// <summary>
        /// Returns null for a null param. Otherwise it adds every pair from GetPointList, then
        /// recomputes the four edge families inline and adds those lines as well. CloseFigure after
        /// each line starts a new figure, so consecutive lines are not joined.
        /// </summary>
        public GraphicsPath GetGP(float x1, float y1, float x2, float y2, double[] param)
        {
            if (param != null)
            {
                GraphicsPath gp = new GraphicsPath();
                List<PointF> pList = GetPointList(x1, y1, x2, y2, param);
                for (int j = 0; j < pList.Count; j++)
                {
                    if ((j + 1) % 2 == 0)
                    {
                        PointF p1 = pList[j - 1];
                        PointF p2 = pList[j];
                        gp.AddLine(p1, p2);
                        gp.CloseFigure();
                    }
                }
                double k = param[0];
                double b = param[1];
                float zhoubeLength = (float)(k * CgInstance.GetNoChipTransverseWidth() + b);
                float kedu = (float)(b);
                float leftsheight = (float)(-b / k);
                float rightsheight = (float)((CgInstance.GetWorkSpaceY(OwnedPanelID) - b) / k);
                List<float> X_List = GetVisiblePoint(leftsheight, 0, CgInstance.GetNoChipTransverseWidth(), (x2 - x1) * 2);
                List<float> Y_List = GetVisiblePoint(kedu, 0, CgInstance.GetWorkSpaceY(OwnedPanelID), (x2 - x1) * 2);
                for (int i = 0; i < X_List.Count; i++)
                {
                    gp.AddLine(X_List[i], 0, X_List[i] + (rightsheight - leftsheight), (float)CgInstance.GetWorkSpaceY(OwnedPanelID));
                    gp.CloseFigure();
                }
                for (int i = 0; i < Y_List.Count; i++)
                {
                    gp.AddLine(0, Y_List[i], CgInstance.GetNoChipTransverseWidth(), Y_List[i] + (zhoubeLength - kedu));
                    gp.CloseFigure();
                }
                List<float> X_List2 = GetVisiblePoint(rightsheight, 0, CgInstance.GetNoChipTransverseWidth(), (x2 - x1) * 2);
                List<float> Y_List2 = GetVisiblePoint(zhoubeLength, 0, CgInstance.GetWorkSpaceY(OwnedPanelID), (x2 - x1) * 2);
                for (int i = 0; i < X_List2.Count; i++)
                {
                    if (!X_List.Contains(X_List2[i] - (rightsheight - leftsheight)))
                    {
                        gp.AddLine(X_List2[i], (float)CgInstance.GetWorkSpaceY(OwnedPanelID), X_List2[i] - (rightsheight - leftsheight), 0);
                        gp.CloseFigure();
                    }
                }
                for (int i = 0; i < Y_List2.Count; i++)
                {
                    if (!Y_List.Contains(Y_List2[i] - (zhoubeLength - kedu)))
                    {
                        gp.AddLine(CgInstance.GetNoChipTransverseWidth(), Y_List2[i], 0, Y_List2[i] - (zhoubeLength - kedu));
                        gp.CloseFigure();
                    }
                }
                return gp;
            }
            return null;
        }
        /// <summary>
        /// Draws from the pList argument in plot-area coordinates, with the panel top, title
        /// height, top margin and LeftPixSpace subtracted. The second value plays no part, since y2
        /// is derived from y1.
        /// </summary>
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            PointValue pv1 = pList[0];
            double value1 = pv1.Value;
            PointValue pv2 = pList[1];
            double value2 = pv2.Value;

            ChartPanel panel = CgInstance.DicChartPanel[this.OwnedPanelID];
            int index1 = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(pList[1].Key) - 1;
            float x1 = CgInstance.GetX(index1) - CgInstance.LeftPixSpace;
            float x2 = CgInstance.GetX(index2) - CgInstance.LeftPixSpace;
            float y1 = CgInstance.GetY(OwnedPanelID, value1, null) - panel.Rect.Y - panel.TitleHeight - panel.TopMargin;
            float y2 = y1 - (x2 - x1);
            Brush brush = new SolidBrush(curColor);
            Pen pen = new Pen(brush);
            pen.Width = (float)LineWidth;
            if (LineStyle != null)
            {
                pen.DashPattern = LineStyle;
            }
            // Builds one path per family, along the anchor segment's slope and along its mirror
            // through x1. Each path is disposed right after it is drawn.
            double[] param = CommonMethod.GetLineParam(x1, y1, x2, y2);
            if (param != null)
            {
                GraphicsPath path1 = GetGP(x1, y1, x2, y2, param);
                g.DrawPath(pen, path1);
                path1.Dispose();
            }
            param = CommonMethod.GetLineParam(x1, y1, x1 - (x2 - x1), y2);
            if (param != null)
            {
                GraphicsPath path2 = GetGP(x1, y1, x2, y2, param);
                g.DrawPath(pen, path2);
                path2.Dispose();
            }
            if (this.Selected)
            {
                g.FillRectangle(brush, new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(brush, new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
            }
            pen.Dispose();
            brush.Dispose();
        }
        public override double[] LineParam()
        {
            return null;
        }
    }
}
