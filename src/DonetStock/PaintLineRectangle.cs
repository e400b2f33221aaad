/*
 * Lets the user draw, select, resize and move an annotation rectangle on a chart panel. The
 * rectangle is stored as two PointValue entries, each pairing an X-scale key from the data table
 * with a price value. Init places both points at the mouse. GetBound turns them into a screen
 * rectangle, which GetClickStatus uses to distinguish a corner, the edge band or a miss. BeginMove
 * saves the starting mouse point, the two starting points and, for a corner drag, the fixed
 * opposite corner; Move rebuilds both points from that saved state on every mouse move. Draw
 * paints the rectangle and, when selected, corner handles matching the hit boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DonetStock
{
    public class PaintLineRectangle : PaintLineBase
    {
        /// <summary>
        /// Screen position of the corner opposite the one being dragged. BeginMove sets it only for
        /// MoveType 1 to 4, and Move uses it as the fixed anchor; other move types leave the
        /// previous value in place.
        /// </summary>
        PointF oppositePoint = new PointF();

        public PaintLineRectangle()
        {
            LineType = PaintLineType.Rectangle;
            PlName_zh = "标注矩形";
        }

        /// <summary>
        /// 在选中之前判断是否点击画线
        /// </summary>
        public override bool JudgeSelect()
        {
            // An undrawn rectangle can never be hit.
            if (PointList.Count == 0)
            {
                return false;
            }

            RectangleF bound = GetBound();

            Point p = CgInstance.GetCrossHairPoint();

            // Selection needs a corner (1 to 4) or an edge hit (0); a status of -1 means the click
            // missed.
            int status = GetClickStatus();

            if (status != -1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 当鼠标由按下到弹起的过程中，记录移动开始时画线的状态,确定是移动节点还是移动整个线条还是不进行操作
        /// MoveType==1,左上
        /// MoveType==2,右上
        /// MoveType==3,左下
        /// MoveType==4,右下
        /// MoveType==0,移动整个矩形
        /// MoveType==-1,不操作
        /// </summary>
        public override void BeginMove()
        {
            if (PointList.Count == 0)
                return;

            Point p = CgInstance.GetCrossHairPoint();
            // Uses the same hit test as JudgeSelect to pick the drag mode. A drag started in the
            // interior gets -1, and Move then leaves the points unchanged.
            MoveType = GetClickStatus();

            BeginMovePoint = p;

            // Move works from these saved starting points rather than the current ones, so each
            // mouse move applies the total displacement since the drag began and changes never
            // accumulate. PointList must hold both points, as Init creates them.
            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            BeginMoveValue.Add(PointList[1]);

            //设置对点
            RectangleF bound = GetBound();
            // Corners in screen order: (x0, y0) top-left, (x1, y1) top-right, (x2, y2)
            // bottom-left, (x3, y3) bottom-right, numbered 1 to 4 as in GetClickStatus.
            float x0 = bound.X;
            float y0 = bound.Y;
            float x1 = bound.X + bound.Width;
            float y1 = bound.Y;
            float x2 = bound.X;
            float y2 = bound.Y + bound.Height;
            float x3 = bound.X + bound.Width;
            float y3 = bound.Y + bound.Height;

            switch (MoveType)
            {
                // Each corner's anchor is its diagonal opposite; dragging the top-left (1) keeps
                // the bottom-right fixed.
                case 1:
                    oppositePoint = new PointF(x3, y3);
                    break;
                case 2:
                    oppositePoint = new PointF(x2, y2);
                    break;
                case 3:
                    oppositePoint = new PointF(x1, y1);
                    break;
                case 4:
                    oppositePoint = new PointF(x0, y0);
                    break;
            }

            // A whole-rectangle move shows the hand cursor; every other mode, including -1, shows
            // the vertical resize cursor.
            if (MoveType == 0)
                CgInstance.Cursor = Cursors.Hand;
            else
                CgInstance.Cursor = Cursors.SizeNS; 
        }



        /// <summary>
        /// 当鼠标由按下到弹起的过程中，是MouseMove事件,根据状态量判断是否对画线进行移动或节点移动操作(仅对鼠标所在面板中的画线且被选中的画线起作用)
        /// 注：为了使画线与两根KLine的对应关系不超出范围，需要进行控制
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0)
                return;

            Point p = CgInstance.GetCrossHairPoint();
            // Ignores mouse positions above the plotting area (in the title) or below it (over the
            // calendar scale and its margin), so points are never built from those regions.
            if (p.Y < CgInstance.DicChartPanel[this.OwnedPanelID].Rect.Y + CgInstance.DicChartPanel[this.OwnedPanelID].TitleHeight)
            {
                return;
            }
            else if (p.Y > CgInstance.DicChartPanel[this.OwnedPanelID].Rect.Bottom - CgInstance.DicChartPanel[this.OwnedPanelID].CalenderScale.Height - CgInstance.DicChartPanel[this.OwnedPanelID].CalenderScale.BottomMargin)
            {
                return;
            }

            int index = CgInstance.GetMouseOverIndex();
            double mouseValue = CgInstance.GetMouseOverValue();

            if (index < 0)
                index = 0;

            if (index > CgInstance.LastVisibleRecord - 1)
                index = CgInstance.LastVisibleRecord - 1;

            switch (MoveType)
            {
                case 0://如果移动画线本身
                    // Bars under the drag's starting point and under the current mouse; their
                    // difference is how many bars the rectangle shifts.
                    int indexStart = CgInstance.GetIndexByPoint(BeginMovePoint);
                    int indexNow = CgInstance.GetIndexByPoint(p);
                    double valueNow = CgInstance.GetValueByPoint(p);

                    // The vertical pixel offset is scaled by the value range over the work-space
                    // height and negated, because screen Y grows downward while values grow
                    // upward. For example, 20 px down in a 200 px work space spanning 90 to 110
                    // gives 20 / 200 * (90 - 110) = -2.
                    int offsetY = p.Y - BeginMovePoint.Y;//鼠标Y位置偏移量
                    double max = CgInstance.DicChartPanel[this.OwnedPanelID].MaxValue[0];
                    double min = CgInstance.DicChartPanel[this.OwnedPanelID].MinValue[0];
                    double offsetValue = (double)offsetY / (double)CgInstance.GetWorkSpaceY(this.OwnedPanelID) * (min - max);

                    // Each point moves by the bar shift, with the same -1 adjustment GetBound
                    // applies after GetRecordByTime. The result is clamped into the table's rows,
                    // so dragging past either end pins the point to the first or last row.
                    int startIndex = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (indexNow - indexStart) - 1;
                    int endIndex = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (indexNow - indexStart) - 1;
                    if (startIndex < 0)
                        startIndex = 0;
                    else if (startIndex > CgInstance.DataSource.Rows.Count-1)
                        startIndex = CgInstance.DataSource.Rows.Count-1;

                    if (endIndex < 0)
                        endIndex = 0;
                    else if (endIndex > CgInstance.DataSource.Rows.Count-1)
                        endIndex = CgInstance.DataSource.Rows.Count-1;

                    // Both points are rebuilt from their saved starting values plus the same
                    // offset, so the rectangle keeps its height while it moves.
                    this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[startIndex][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + offsetValue);
                    this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[endIndex][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + offsetValue);

                    break;
                case 1:
                    {
                        #region 左上
                        // The anchor's value and bar are read back from its saved screen position,
                        // and the mouse position gives the dragged corner.
                        double oppositeValue = CgInstance.GetValueByPoint(new Point((int)oppositePoint.X, (int)oppositePoint.Y)); 
                        double mouseTValue = CgInstance.GetValueByPoint(p);

                        int oppositeIndex = CgInstance.GetIndexByPoint(new Point((int)oppositePoint.X, (int)oppositePoint.Y));
                        int mouseTIndex = CgInstance.GetIndexByPoint(p);

                        double maxValue = 0;
                        double minValue = 0;

                        // The larger value becomes the top edge, so dragging past the anchor flips
                        // the rectangle instead of inverting it.
                        if (oppositeValue >= mouseTValue)
                        {
                            maxValue = oppositeValue;
                            minValue = mouseTValue;
                        }
                        else
                        {
                            maxValue = mouseTValue;
                            minValue = oppositeValue;
                        }

                        string startDate = string.Empty;
                        string endDate = string.Empty;

                        // Both indices are clamped into the table's rows before their X-scale keys
                        // are read.
                        if (oppositeIndex < 0)
                            oppositeIndex = 0;
                        else if (oppositeIndex > CgInstance.DataSource.Rows.Count - 1)
                            oppositeIndex = CgInstance.DataSource.Rows.Count - 1;

                        if (mouseTIndex < 0)
                            mouseTIndex = 0;
                        else if (mouseTIndex > CgInstance.DataSource.Rows.Count - 1)
                            mouseTIndex = CgInstance.DataSource.Rows.Count - 1;

                        // Point 0 always gets the earlier bar with the higher value, and point 1
                        // the later bar with the lower value, which keeps GetBound's width and
                        // height positive. For example, an anchor at row 30, value 100, with the
                        // mouse at row 20, value 105, gives point 0 = (row 20, 105) and point 1 =
                        // (row 30, 100).
                        if (oppositeIndex >= mouseTIndex)
                        {
                            startDate = CgInstance.DataSource.Rows[mouseTIndex][CgInstance.XScaleField].ToString();
                            endDate = CgInstance.DataSource.Rows[oppositeIndex][CgInstance.XScaleField].ToString();

                            this.PointList[0] = new PointValue(0, startDate, maxValue);
                            this.PointList[1] = new PointValue(1, endDate, minValue);
                        }
                        else
                        {
                            startDate = CgInstance.DataSource.Rows[oppositeIndex][CgInstance.XScaleField].ToString();
                            endDate = CgInstance.DataSource.Rows[mouseTIndex][CgInstance.XScaleField].ToString();

                            this.PointList[0] = new PointValue(0, startDate, maxValue);
                            this.PointList[1] = new PointValue(1, endDate, minValue);
                        }
                        break;
                        #endregion
                    }
                // Cases 2, 3 and 4 repeat case 1 step for step; which corner is dragged matters
                // only through the opposite point that BeginMove stored.
                case 2:
                    {
                        double oppositeValue = CgInstance.GetValueByPoint(new Point((int)oppositePoint.X, (int)oppositePoint.Y));
                        double mouseTValue = CgInstance.GetValueByPoint(p);

                        int oppositeIndex = CgInstance.GetIndexByPoint(new Point((int)oppositePoint.X, (int)oppositePoint.Y));
                        int mouseTIndex = CgInstance.GetIndexByPoint(p);

                        double maxValue = 0;
                        double minValue = 0;

                        if (oppositeValue >= mouseTValue)
                        {
                            maxValue = oppositeValue;
                            minValue = mouseTValue;
                        }
                        else
                        {
                            maxValue = mouseTValue;
                            minValue = oppositeValue;
                        }

                        string startDate = string.Empty;
                        string endDate = string.Empty;

                        if (oppositeIndex < 0)
                            oppositeIndex = 0;
                        else if (oppositeIndex > CgInstance.DataSource.Rows.Count - 1)
                            oppositeIndex = CgInstance.DataSource.Rows.Count - 1;

                        if (mouseTIndex < 0)
                            mouseTIndex = 0;
                        else if (mouseTIndex > CgInstance.DataSource.Rows.Count - 1)
                            mouseTIndex = CgInstance.DataSource.Rows.Count - 1;

                        if (oppositeIndex >= mouseTIndex)
                        {
                            startDate = CgInstance.DataSource.Rows[mouseTIndex][CgInstance.XScaleField].ToString();
                            endDate = CgInstance.DataSource.Rows[oppositeIndex][CgInstance.XScaleField].ToString();

                            this.PointList[0] = new PointValue(0, startDate, maxValue);
                            this.PointList[1] = new PointValue(1, endDate, minValue);
                        }
                        else
                        {
                            startDate = CgInstance.DataSource.Rows[oppositeIndex][CgInstance.XScaleField].ToString();
                            endDate = CgInstance.DataSource.Rows[mouseTIndex][CgInstance.XScaleField].ToString();

                            this.PointList[0] = new PointValue(0, startDate, maxValue);
                            this.PointList[1] = new PointValue(1, endDate, minValue);
                        }
                    }

                    break;
                case 3:
                    {
                        double oppositeValue = CgInstance.GetValueByPoint(new Point((int)oppositePoint.X, (int)oppositePoint.Y));
                        double mouseTValue = CgInstance.GetValueByPoint(p);

                        int oppositeIndex = CgInstance.GetIndexByPoint(new Point((int)oppositePoint.X, (int)oppositePoint.Y));
                        int mouseTIndex = CgInstance.GetIndexByPoint(p);

                        double maxValue = 0;
                        double minValue = 0;

                        if (oppositeValue >= mouseTValue)
                        {
                            maxValue = oppositeValue;
                            minValue = mouseTValue;
                        }
                        else
                        {
                            maxValue = mouseTValue;
                            minValue = oppositeValue;
                        }

                        string startDate = string.Empty;
                        string endDate = string.Empty;

                        if (oppositeIndex < 0)
                            oppositeIndex = 0;
                        else if (oppositeIndex > CgInstance.DataSource.Rows.Count - 1)
                            oppositeIndex = CgInstance.DataSource.Rows.Count - 1;

                        if (mouseTIndex < 0)
                            mouseTIndex = 0;
                        else if (mouseTIndex > CgInstance.DataSource.Rows.Count - 1)
                            mouseTIndex = CgInstance.DataSource.Rows.Count - 1;

                        if (oppositeIndex >= mouseTIndex)
                        {
                            startDate = CgInstance.DataSource.Rows[mouseTIndex][CgInstance.XScaleField].ToString();
                            endDate = CgInstance.DataSource.Rows[oppositeIndex][CgInstance.XScaleField].ToString();

                            this.PointList[0] = new PointValue(0, startDate, maxValue);
                            this.PointList[1] = new PointValue(1, endDate, minValue);
                        }
                        else
                        {
                            startDate = CgInstance.DataSource.Rows[oppositeIndex][CgInstance.XScaleField].ToString();
                            endDate = CgInstance.DataSource.Rows[mouseTIndex][CgInstance.XScaleField].ToString();

                            this.PointList[0] = new PointValue(0, startDate, maxValue);
                            this.PointList[1] = new PointValue(1, endDate, minValue);
                        }
                    }
                    break;
                case 4:
                    {
                        double oppositeValue = CgInstance.GetValueByPoint(new Point((int)oppositePoint.X, (int)oppositePoint.Y));
                        double mouseTValue = CgInstance.GetValueByPoint(p);

                        int oppositeIndex = CgInstance.GetIndexByPoint(new Point((int)oppositePoint.X, (int)oppositePoint.Y));
                        int mouseTIndex = CgInstance.GetIndexByPoint(p);

                        double maxValue = 0;
                        double minValue = 0;

                        if (oppositeValue >= mouseTValue)
                        {
                            maxValue = oppositeValue;
                            minValue = mouseTValue;
                        }
                        else
                        {
                            maxValue = mouseTValue;
                            minValue = oppositeValue;
                        }

                        string startDate = string.Empty;
                        string endDate = string.Empty;

                        if (oppositeIndex < 0)
                            oppositeIndex = 0;
                        else if (oppositeIndex > CgInstance.DataSource.Rows.Count - 1)
                            oppositeIndex = CgInstance.DataSource.Rows.Count - 1;

                        if (mouseTIndex < 0)
                            mouseTIndex = 0;
                        else if (mouseTIndex > CgInstance.DataSource.Rows.Count - 1)
                            mouseTIndex = CgInstance.DataSource.Rows.Count - 1;

                        if (oppositeIndex >= mouseTIndex)
                        {
                            startDate = CgInstance.DataSource.Rows[mouseTIndex][CgInstance.XScaleField].ToString();
                            endDate = CgInstance.DataSource.Rows[oppositeIndex][CgInstance.XScaleField].ToString();

                            this.PointList[0] = new PointValue(0, startDate, maxValue);
                            this.PointList[1] = new PointValue(1, endDate, minValue);
                        }
                        else
                        {
                            startDate = CgInstance.DataSource.Rows[oppositeIndex][CgInstance.XScaleField].ToString();
                            endDate = CgInstance.DataSource.Rows[mouseTIndex][CgInstance.XScaleField].ToString();

                            this.PointList[0] = new PointValue(0, startDate, maxValue);
                            this.PointList[1] = new PointValue(1, endDate, minValue);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public override double[] LineParam()
        {
            // The rectangle has no extra line parameters, so null is returned.
            return null;

        }

        /// <summary>
        /// 根据鼠标的当前位置初始化画线
        /// </summary>
        public override bool Init(Point mp)
        {
            // With no rows there is no X-scale key to attach, so initialisation returns false and
            // PointList is left as it was.
            int rowCount = CgInstance.DataSource.Rows.Count;
            if (rowCount > 0)
            {
                int index = CgInstance.GetIndexByPoint(mp);
                if (index < 0)
                    index = 0;
                else if (index > rowCount - 1)
                    index = rowCount - 1;
                double value = CgInstance.GetValueByPoint(mp);

                string time = CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString();
                PointList.Clear();
                // Both points start at the same bar and value, a zero-size rectangle that GetBound
                // widens to its 4 px minimum until the points are moved apart.
                PointList.Add(new PointValue(0, time, value));
                PointList.Add(new PointValue(1, time, value));
                return true;
            }

            return false;

        }

        /// <summary>
        /// Returns the hit status for the crosshair point: 1 to 4 for a corner as numbered in
        /// BeginMove, 0 for the edge band or anywhere on a tiny rectangle, -1 otherwise.
        /// </summary>
        public int GetClickStatus()
        {
            Point p = CgInstance.GetCrossHairPoint();

            RectangleF bound = GetBound();
            float x0 = bound.X;
            float y0 = bound.Y;
            float x1 = bound.X + bound.Width;
            float y1 = bound.Y;
            float x2 = bound.X;
            float y2 = bound.Y + bound.Height;
            float x3 = bound.X + bound.Width;
            float y3 = bound.Y + bound.Height;

            // Each corner box reaches 2.5 × LineWidth on each side of the corner. The boxes are
            // tested in order 1 to 4, so where corners overlap on a tiny rectangle the lower
            // number wins.
            if (p.X >= x0 - LineWidth * 2.5f && p.X <=x0 + LineWidth*2.5f && p.Y >= y0 - LineWidth * 2.5f && p.Y <= y0 + LineWidth * 2.5f)
            {
                return 1;
            }
            else if (p.X >= x1 - LineWidth * 2.5f && p.X <= x1 + LineWidth * 2.5f && p.Y >= y1 - LineWidth * 2.5f && p.Y <= y1 + LineWidth * 2.5f)
            {
                return 2;
            }
            else if (p.X >= x2 - LineWidth * 2.5f && p.X <= x2 + LineWidth * 2.5f && p.Y >= y2 - LineWidth * 2.5f && p.Y <= y2 + LineWidth * 2.5f)
            {
                return 3;
            }
            else if (p.X >= x3 - LineWidth * 2.5f && p.X <= x3 + LineWidth * 2.5f && p.Y >= y3 - LineWidth * 2.5f && p.Y <= y3 + LineWidth * 2.5f)
            {
                return 4;
            }
            else
            {
                // Outside the corners, the bound grown by 2.5 × LineWidth on every side marks how
                // far an edge hit reaches.
                RectangleF expandedRect = new RectangleF(bound.X - LineWidth * 2.5f, bound.Y - LineWidth * 2.5f, bound.Width + LineWidth * 5,  bound.Height + LineWidth * 5);
                if (expandedRect.Contains(p))
                {
                    // A bound of 4 px or less in either direction has no usable interior, so any
                    // point inside the grown rectangle counts as a whole-rectangle hit.
                    if (bound.Width <= 4 || bound.Height <= 4)
                    {
                        return 0;
                    }

                    // Otherwise only the band between the grown and the shrunk rectangles counts
                    // as a hit. With LineWidth 2 and a 100 × 50 bound at (10, 10), the band lies
                    // between (5, 5, 110, 60) and (15, 15, 90, 40), so (60, 12) returns 0 and (60,
                    // 35) returns -1.
                    RectangleF innerRect = new RectangleF(bound.X + LineWidth * 2.5f , bound.Y + LineWidth * 2.5f,  bound.Width - LineWidth * 5, bound.Height - LineWidth * 5);
                    if (!innerRect.Contains(p))
                    {
                        return 0;
                    }
                }

                return-1;
            }
        }

        public RectangleF GetBound()
        {
            // Measures the current points; Draw passes its own list to the overload instead.
            return GetBound(PointList);
        }

        public RectangleF GetBound(List<PointValue> pList)
        {
            // An undrawn rectangle yields an empty rectangle at the origin.
            if (pList.Count == 0)
                return new RectangleF();

            double value0 = pList[0].Value;
            double value1 = pList[1].Value;

            // Keys are mapped back to records and shifted by 1 before GetX, the same adjustment
            // Move applies when shifting bars.
            int index0 = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int index1 = CgInstance.GetRecordByTime(pList[1].Key) - 1;

            float x0 = CgInstance.GetX(index0);
            float y0 = CgInstance.GetY(OwnedPanelID, value0, null);

            float x1 = CgInstance.GetX(index1);
            float y1 = CgInstance.GetY(OwnedPanelID, value1, null);


            // Width and height have a 4 px floor, so a zero-size or reversed pair of points still
            // gives a small box to draw and hit. The origin always stays at point 0.
            float width = x1 - x0;
            if (width < 4)
                width = 4;

            float height = y1 - y0;
            if (height < 4)
                height = 4;

            return new RectangleF(x0, y0, width, height);
        }

        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
                return;

            ChartPanel chartPanel = CgInstance.DicChartPanel[OwnedPanelID];
            RectangleF rect = GetBound(pList);
            // Moves the chart-level bound into coordinates relative to the panel's plotting area
            // by removing the left pixel space and the panel's top, title height and top margin.
            rect = new RectangleF(rect.X - CgInstance.LeftPixSpace, rect.Y - chartPanel.Rect.Y - chartPanel.TitleHeight - chartPanel.TopMargin, rect.Width, rect.Height);
            
       
            Brush brush = new SolidBrush(curColor);
            Pen pen = new Pen(brush);
            pen.Width = LineWidth;
            // Without a LineStyle the pen stays solid.
            if (LineStyle != null)
                pen.DashPattern = LineStyle;

            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);

            if (Selected)
            {
                // Selection handles are 5 × LineWidth squares centred on each corner, matching the
                // corner hit boxes in GetClickStatus.
                g.FillRectangle(brush, new RectangleF(rect.X - LineWidth * 2.5f, rect.Y - LineWidth * 2.5f,LineWidth * 5, LineWidth * 5));
                g.FillRectangle(brush, new RectangleF(rect.X + rect.Width - LineWidth * 2.5f, rect.Y - LineWidth * 2.5f,  LineWidth * 5, LineWidth * 5));
                g.FillRectangle(brush, new RectangleF(rect.X - LineWidth * 2.5f, rect.Y + rect.Height - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(brush, new RectangleF(rect.X + rect.Width - LineWidth * 2.5f, rect.Y + rect.Height - LineWidth * 2.5f,  LineWidth * 5, LineWidth * 5));
            }

            // The brush and pen are created on every call and disposed here.
            brush.Dispose();
            pen.Dispose();
        }
    }
}
