/*
 * A chart annotation that draws an ellipse from two anchors kept in PointList as (X-scale key,
 * value) pairs, which are turned into pixels through the chart's record lookup and the panel's Y
 * mapping. Init puts both anchors on the clicked row and value. BeginMove records the cursor and
 * the anchors and picks a MoveType from whether the cursor is on anchor 0, on anchor 1 or
 * elsewhere; Move then drags that anchor or shifts both together. JudgeSelect hit-tests the cursor
 * against the outline using the half-axes from LineParam, and Draw paints the ellipse and, when
 * selected, the anchor handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DonetStock
{
    public class PaintLineEllipse : PaintLineBase
    {
        public PaintLineEllipse()
        {
            LineType = PaintLineType.Ellipse;
            PlName_zh = "标注圆";
        }

        public override bool JudgeSelect()
        {
            if (PointList.Count == 0)
                return false;
            Point p = this.CgInstance.GetCrossHairPoint();
            double onevalue = PointList[0].Value;
            double twovalue = PointList[1].Value;
            // Keys become positions through GetRecordByTime minus one before GetX. Draw uses the
            // same offset and Move the matching -1, so every method places the anchors alike.
            int index1 = ((CgInstance.GetRecordByTime(PointList[0].Key)) - 1);
            int index2 = ((CgInstance.GetRecordByTime(PointList[1].Key)) - 1);

            float onex = CgInstance.GetX(index1);
            float twox = CgInstance.GetX(index2);
            float oney = CgInstance.GetY(OwnedPanelID, onevalue, null);
            float twoy = CgInstance.GetY(OwnedPanelID, twovalue, null);
            // In both branches the test center works out to x = onex and y = twoy. For example,
            // onex 100 and twox 60 give lx 60, width 80 and cx 100.
            float lx = 0;
            if (onex >= twox)
            {
                lx = twox;
            }
            else
            {
                lx = twox - (twox - onex) * 2;
            }
            float ty = 0;
            if (oney >= twoy)
            {
                ty = oney - (oney - twoy) * 2;
            }
            else
            {
                ty = oney;
            }

            float width = Math.Abs((onex - twox) * 2);
            float height = Math.Abs((oney - twoy) * 2);

            float cx = lx + width / 2;
            float cy = ty + height / 2;

            double a = LineParam()[0];
            double b = LineParam()[1];
            // LineParam returns -1, -1 when the anchors share an x or a y, and the test then falls
            // back to the bounding box padded by 2*LineWidth on each side.
            if (a == -1 && b == -1)
            {
                RectangleF rect = new RectangleF(lx - (LineWidth * 2), ty - LineWidth * 2, width + LineWidth * 4, height + LineWidth * 4);
                if (rect.Contains(p))
                    return true;
                return false;
            }
            else
            {
                float xxx = p.X - cx;
                float yyy = p.Y - cy;
                // This is the normalized ellipse equation, which is 1 on the outline. With a = 40
                // and b = 20, a point 40 px right of center gives 1.0 and is selected, while the
                // center gives 0 and is not.
                double result4 = (xxx * xxx) / (a * a) + (yyy * yyy) / (b * b);
                if (result4 >= 0.8 && result4 <= 1.2)
                    return true;
                else
                    return false;
            }
        }

        public override void BeginMove()
        {
            if (PointList.Count == 0)
                return;
            Point p = this.CgInstance.GetCrossHairPoint();

            this.BeginMovePoint = p;
            MoveType = 0;

            int index1 = ((CgInstance.GetRecordByTime(PointList[0].Key)) - 1);
            int index2 = ((CgInstance.GetRecordByTime(PointList[1].Key)) - 1);

            float onex = CgInstance.GetX(index1);
            float twox = CgInstance.GetX(index2);
            float oney = CgInstance.GetY(OwnedPanelID, PointList[0].Value, null);
            float twoy = CgInstance.GetY(OwnedPanelID, PointList[1].Value, null);
            // A ±5*LineWidth box around anchor 0 selects MoveType 1, and the same box around
            // anchor 1 selects MoveType 2, matching the handles Draw paints. Anchor 0 is tested
            // first, so it wins when the anchors overlap, as they do right after Init.
            if (p.X >= onex - LineWidth * 5 && p.X <= onex + LineWidth * 5 && p.Y >= oney - LineWidth * 5 && p.Y <= oney + LineWidth * 5)
            {
                CgInstance.Cursor = Cursors.SizeNS;
                MoveType = 1;
            }
            else if (p.X >= twox - LineWidth * 5 && p.X <= twox + LineWidth * 5 && p.Y >= twoy - LineWidth * 5 && p.Y <= twoy + LineWidth * 5)
            {
                CgInstance.Cursor = Cursors.SizeWE;
                MoveType = 2;
            }
            else
            {
                MoveType = 0;
                CgInstance.Cursor = Cursors.Hand;
            }
            // This snapshot keeps the start positions, because Move puts new PointValue objects
            // into PointList. Each Move is therefore measured from drag start rather than
            // accumulated.
            this.BeginMoveValue.Clear();
            this.BeginMoveValue.Add(this.PointList[0]);
            this.BeginMoveValue.Add(this.PointList[1]);
        }

        public override void Move()
        {
            if (PointList.Count == 0)
                return;

            Point p = this.CgInstance.GetCrossHairPoint();
            ChartPanel cp = this.CgInstance.DicChartPanel[this.OwnedPanelID];

            // Cursor positions in the panel title or below the calendar scale leave the anchors
            // unchanged.
            if (p.Y < cp.Rect.Y + cp.TitleHeight)
                return;

            if (p.Y > cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
                return;

            int vi = CgInstance.GetMouseOverIndex();
            double val = CgInstance.GetMouseOverValue();
            // The hovered index is clamped to the range 0 to LastVisibleRecord - 1 before it
            // indexes DataSource rows in cases 1 and 2.
            if (vi < 0)
                vi = 0;
            if (vi > CgInstance.LastVisibleRecord - 1)
                vi = CgInstance.LastVisibleRecord - 1;

            switch (MoveType)
            {
                case 0:
                    {
                        double pt_MovedYVal = p.Y - this.BeginMovePoint.Y;

                        // Pixel movement is scaled by (Min - Max) / GetWorkSpaceY height, which is
                        // negative because screen y grows downward. Moving 30 px down with Min 10,
                        // Max 20 and a height of 300 gives -1.
                        double windowValRange = CgInstance.DicChartPanel[this.OwnedPanelID].MinValue[0] - CgInstance.DicChartPanel[this.OwnedPanelID].MaxValue[0];
                        double yRange = CgInstance.GetWorkSpaceY(this.OwnedPanelID);
                        double tmpYVal = pt_MovedYVal / yRange * windowValRange;

                        int workSpaceStartIndex = CgInstance.GetIndexByPoint(this.BeginMovePoint);
                        int workSpaceEndIndex = CgInstance.GetIndexByPoint(p);

                        // Both anchors shift by the number of records the cursor has moved since
                        // BeginMove. Rows are clamped to the table, so dragging past either end
                        // pins an anchor to the first or last row.
                        int onerow = this.CgInstance.GetRecordByTime(this.BeginMoveValue[0].Key) + (workSpaceEndIndex - workSpaceStartIndex - 1);
                        int tworow = this.CgInstance.GetRecordByTime(this.BeginMoveValue[1].Key) + (workSpaceEndIndex - workSpaceStartIndex - 1);

                        if (onerow < 0)
                            onerow = 0;
                        else if (onerow > CgInstance.DataSource.Rows.Count - 1)
                            onerow = CgInstance.DataSource.Rows.Count - 1;
                        if (tworow < 0)
                            tworow = 0;
                        else if (tworow > CgInstance.DataSource.Rows.Count - 1)
                            tworow = CgInstance.DataSource.Rows.Count - 1;

                        PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[onerow][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + tmpYVal);
                        PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[tworow][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + tmpYVal);
                    }
                    break;
                // Cases 1 and 2 move a single anchor to the hovered record and the value under the
                // cursor.
                case 1:
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[vi][CgInstance.XScaleField].ToString(), val);
                    break;
                case 2:
                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[vi][CgInstance.XScaleField].ToString(), val);
                    break;
                default:
                    break;
            }
        }

        public override double[] LineParam()
        {
            // Returns null when there are no anchors; JudgeSelect checks the count before calling.
            if (PointList.Count == 0)
                return default(double[]);

            int index1 = ((CgInstance.GetRecordByTime(PointList[0].Key)) - 1);
            int index2 = ((CgInstance.GetRecordByTime(PointList[1].Key)) - 1);

            float onex = CgInstance.GetX(index1);
            float twox = CgInstance.GetX(index2);
            float oney = CgInstance.GetY(OwnedPanelID, PointList[0].Value, null);
            float twoy = CgInstance.GetY(OwnedPanelID, PointList[1].Value, null);



            // Math.Sqrt(a*a) is |a|, so x positions of 100 and 60 give a half-axis of 40. A zero
            // difference on either axis yields the -1, -1 marker.
            double a = onex - twox;
            double b = oney - twoy;
            if (a == 0 || b == 0)
            {
                return new double[] { -1, -1 };
            }
            else
            {
                double c = Math.Sqrt(a * a);
                double d = Math.Sqrt(b * b);
                return new double[] { c, d };
            }
        }

        public override bool Init(Point mp)
        {
            int tmp = CgInstance.DataSource.Rows.Count;
            if (tmp > 0)
            {
                // The clicked row is clamped into the table, and both anchors start at the same
                // point, so the shape begins with zero size. An empty table returns false and
                // leaves PointList untouched.
                int row = Math.Max(0, Math.Min(CgInstance.GetIndexByPoint(mp), tmp - 1));
                double val = CgInstance.GetValueByPoint(mp);
                string field = CgInstance.DataSource.Rows[row][CgInstance.XScaleField].ToString();
                this.PointList.Clear();
                this.PointList.Add(new PointValue(0, field, val));
                this.PointList.Add(new PointValue(1, field, val));
                return true;
            }
            return false;
        }

        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
                return;
            ChartPanel cp = this.CgInstance.DicChartPanel[this.OwnedPanelID];

            g.SmoothingMode = SmoothingMode.AntiAlias;

            double onevalue = pList[0].Value;
            double twovalue = pList[1].Value;
            int index1 = ((CgInstance.GetRecordByTime(pList[0].Key)) - 1);
            int index2 = ((CgInstance.GetRecordByTime(pList[1].Key)) - 1);
            // Positions are offset by LeftPixSpace and by the panel's top, title height and top
            // margin, unlike the coordinates used in JudgeSelect and BeginMove.
            float onex = ((CgInstance.GetX(index1)) - CgInstance.LeftPixSpace);
            float twox = ((CgInstance.GetX(index2)) - CgInstance.LeftPixSpace);
            float oney = CgInstance.GetY(OwnedPanelID, onevalue, null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            float twoy = CgInstance.GetY(OwnedPanelID, twovalue, null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

            Brush b = new SolidBrush(curColor);
            Pen p1 = new Pen(b);
            p1.Width = (float)LineWidth;
            if (LineStyle != null)
                p1.DashPattern = LineStyle;

            float lx = onex - (onex - twox);
            float ty = 0;
            float width = (onex - twox) * 2;
            float height = 0;

            if (oney >= twoy)
            {
                ty = oney;
                height = (twoy - oney) * 2;
            }
            else
            {
                ty = oney - (oney - twoy) * 2;
                height = (oney - twoy) * 2;
            }


            // A zero width or height is bumped to 1. When both were zero the anchors coincide, and
            // a 4 by 4 circle is drawn around that point.
            if (width == 0)
                width = 1f;
            if (height == 0)
                height = 1f;

            if (width == 1f && height == 1f)
            {
                RectangleF rf = new RectangleF(lx - 2, ty - 2, 4, 4);
                g.DrawEllipse(p1, rf);
            }
            else
            {
                RectangleF rf = new RectangleF(lx, ty, width, height);
                g.DrawEllipse(p1, rf);
            }
            // Handles are filled squares 5*LineWidth wide centered on each anchor, the same size
            // BeginMove tests.
            if (Selected)
            {
                g.FillRectangle(b, new RectangleF((onex - LineWidth * 2.5f), (oney - LineWidth * 2.5f), LineWidth * 5, LineWidth * 5));
                g.FillRectangle(b, new RectangleF((twox - LineWidth * 2.5f), (twoy - LineWidth * 2.5f), LineWidth * 5, LineWidth * 5));
            }
            b.Dispose();
            p1.Dispose();

            return;
        }
    }
}
