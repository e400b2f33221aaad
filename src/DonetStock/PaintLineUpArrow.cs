/*
 * Places an up-arrow marker at a single point, stored as an x-scale key and a price. Init puts the
 * point at the clicked bar and price. JudgeSelect hit-tests the cross-hair against the marker's
 * bounding rectangle. BeginMove snapshots the point, and Move follows the mouse within the panel.
 * Draw fills the arrow shape and outlines it when selected. LineParam returns null, since the
 * marker has no line equation.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace DonetStock
{
    public class PaintLineUpArrow : PaintLineBase
    {
        public PaintLineUpArrow()
        {
            this.LineType = PaintLineType.UpArrow;
            PlName_zh = "标注↑";
        }

        public override bool JudgeSelect()
        {
            if (this.PointList.Count == 0)
            {
                return false;
            }
            double pValue;
            int kIndex;
            float x;
            float y;
            PaintLineBase.PointValue pv = this.PointList[0];
            pValue = pv.Value;
            // Like the trend line, this subtracts 1 from GetRecordByTime before calling GetX.
            kIndex = this.CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            x = this.CgInstance.GetX(kIndex);
            y = this.CgInstance.GetY(this.OwnedPanelID, pValue, null);
            // The rectangle uses display-wide x and y with size 10, so it is in the same
            // coordinates as the cross-hair point.
            RectangleF r = CommonMethod.GetSignaleMarkScope(x, y, 10, MarkType.UpArrow);
            Point p = this.CgInstance.GetCrossHairPoint();
            if (r.Contains(p))
            {
                return true;
            }
            return false;
        }

        public override void BeginMove()
        {
            if (this.PointList.Count == 0)
            {
                return;
            }
            this.CgInstance.Cursor = Cursors.Hand;
            this.BeginMoveValue.Clear();
            this.BeginMoveValue.Add(this.PointList[0]);
        }

        public override void Move()
        {
            if (this.PointList.Count == 0)
            {
                return;
            }
            Point p = this.CgInstance.GetCrossHairPoint();
            ChartPanel cp = this.CgInstance.DicChartPanel[this.OwnedPanelID];
            // The point moves only while the cross-hair is between the panel title and the
            // calendar scale.
            if (p.Y >= cp.Rect.Y + cp.TitleHeight)
            {
                if (p.Y <= cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
                {
                    int kIndex = this.CgInstance.GetMouseOverIndex();
                    double pValue = this.CgInstance.GetMouseOverValue();
                    if (kIndex < 0)
                    {
                        kIndex = 0;
                    }
                    if (kIndex > this.CgInstance.LastVisibleRecord - 1)
                    {
                        kIndex = this.CgInstance.LastVisibleRecord - 1;
                    }
                    // The bar index is clamped to the visible records, but the price is taken as
                    // is from the mouse.
                    this.PointList[0] = new PaintLineBase.PointValue(0, this.CgInstance.DataSource.Rows[kIndex][this.CgInstance.XScaleField].ToString(), pValue); ;
                }
            }
        }

        /// <summary>
        /// Returns null because a marker has no line equation.
        /// </summary>
        public override double[] LineParam()
        {
            return null;
        }

        public override bool Init(Point mp)
        {
            int rowCount = this.CgInstance.DataSource.Rows.Count;
            if (rowCount > 0)
            {
                // The clicked index is clamped to [0, rowCount−1], so a click past either end
                // snaps to the first or last row.
                int kIndex = Math.Max(0, Math.Min(this.CgInstance.GetIndexByPoint(mp), rowCount - 1));
                double pValue = this.CgInstance.GetValueByPoint(mp);
                string pKey = this.CgInstance.DataSource.Rows[kIndex][this.CgInstance.XScaleField].ToString();
                this.PointList.Clear();
                this.PointList.Add(new PaintLineBase.PointValue(0, pKey, pValue));
                return true;
            }
            return false;
        }

        public override void Draw(Graphics g, List<PaintLineBase.PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            ChartPanel cp = this.CgInstance.DicChartPanel[this.OwnedPanelID];
            // Anti-aliasing is set on the caller's Graphics and stays set after this method
            // returns.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Brush brush = new SolidBrush(curColor);
            Pen pen = new Pen(brush);
            pen.Width = this.LineWidth;
            if (this.LineStyle != null)
            {
                pen.DashPattern = this.LineStyle;
            }
            double pValue;
            int kIndex;
            float x;		//相对面板的
            float y;		//相对面板的
            PaintLineBase.PointValue pv = pList[0];
            pValue = pv.Value;
            kIndex = this.CgInstance.GetRecordByTime(pList[0].Key) - 1;
            x = this.CgInstance.GetX(kIndex) - this.CgInstance.LeftPixSpace;
            y = this.CgInstance.GetY(this.OwnedPanelID, pValue, null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            GraphicsPath path = CommonMethod.GetSignalMarkShape(x, y, 10, MarkType.UpArrow);
            g.FillPath(brush, path);
            if (this.Selected)
            {
                RectangleF r = CommonMethod.GetSignaleMarkScope(x, y, 10, MarkType.UpArrow);
                // The outline is drawn 1 px wider on each side and 1 px taller than the hit-test
                // rectangle.
                g.DrawRectangle(pen, r.X - 1, r.Y, r.Width + 2, r.Height + 1);
            }
            brush.Dispose();
            pen.Dispose();
        }

    }
}
