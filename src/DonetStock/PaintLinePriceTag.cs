/*
 * Lets the user place a text tag showing a price at a chosen bar, then select it and drag it. The
 * tag is stored as one point: its key is the row's X-scale text and its value is the price. Init
 * creates the point from a click, BeginMove records it before a drag, and Move relocates it to the
 * bar and price under the crosshair. Draw renders the formatted price with a box when selected.
 * JudgeSelect and Draw both turn the key back into a row index and screen coordinates through the
 * same minus-one conversion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DonetStock
{
    public class PaintLinePriceTag : PaintLineBase
    {
       /// <summary>
       /// Shared by the measuring in JudgeSelect and the rendering in Draw, so the hit box and the
       /// drawn text use the same font metrics.
       /// </summary>
       Font wordFont = new Font("New Times Roman", (float)10);
       //构造函数
        public PaintLinePriceTag()
        {
            this.LineType = PaintLineType.PriceTag;
            this.PlName_zh = "价格签条";
        }

        public Font WordFont
        {
            get { return wordFont; }
            set { wordFont = value; }
        }

        public override bool JudgeSelect()
        {
            if (PointList.Count == 0)
            {
                return false;
            }
            PointValue pt= PointList[0];
            double yValue =pt.Value;
            // GetRecordByTime's result is reduced by one before it is passed to GetX, matching
            // Draw.
            int index = CgInstance.GetRecordByTime(PointList[0].Key) - 1;

            // Despite the names, pY holds the screen X and pX holds the screen Y. Together they
            // form the top-left corner of the hit rectangle below.
            float pY = CgInstance.GetX(index);
            float pX = CgInstance.GetY(OwnedPanelID, yValue);
            Graphics g = CgInstance.CreateGraphics();
            ChartPanel divCli = CgInstance.DicChartPanel[OwnedPanelID];
            Point mp_last = CgInstance.GetCrossHairPoint();
            // The text size is measured for the value under the crosshair. It uses the left Y
            // scale's digit count when a left margin exists, and the right scale's otherwise.
            String value_last = CommonMethod.GetValueByDigit(CgInstance.GetValueByPoint(mp_last), CgInstance.LeftPixSpace > 0 ? divCli.LeftYScale.Digit : divCli.RightYScale.Digit,true);
            SizeF size = g.MeasureString(value_last,wordFont);
            g.Dispose();
            RectangleF newrect = new RectangleF(pY, pX, size.Width, size.Height);

            // A hit needs the crosshair inside the text-sized rectangle anchored at the tag's
            // corner.
            if (newrect.Contains(mp_last))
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
            CgInstance.Cursor = Cursors.Hand;
            this.BeginMoveValue.Clear();
            this.BeginMoveValue.Add(this.PointList[0]);
        }

        public override void Move()
        {
            if (this.PointList.Count == 0)
            {
                return;
            }
            Point curMousePoint = CgInstance.GetCrossHairPoint();
            ChartPanel divCli = CgInstance.DicChartPanel[this.OwnedPanelID];

            // The drag is applied only while the crosshair is between the panel title and the
            // calendar scale; outside that band the tag stays where it was.
            if (curMousePoint.Y >= divCli.Rect.Y + divCli.TitleHeight)
            {
                if (curMousePoint.Y <= divCli.Rect.Bottom - divCli.CalenderScale.Height - divCli.CalenderScale.BottomMargin)
                {
                    int curIndex = CgInstance.GetMouseOverIndex();
                    double curMouseOver = CgInstance.GetMouseOverValue();
                    if (curIndex < 0)
                    {
                        curIndex = 0;
                    }
                    // The index is clamped to the last visible record: with LastVisibleRecord 120
                    // and the mouse past the end, the tag goes to row 119.
                    if (curIndex > CgInstance.LastVisibleRecord - 1)
                    {
                        curIndex = CgInstance.LastVisibleRecord - 1;
                    }
                    this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[curIndex][CgInstance.XScaleField].ToString(), curMouseOver);
                }
            }

        }

        /// <summary>
        /// A price tag has no derived line positions, so callers get null.
        /// </summary>
        public override double[] LineParam()
        {
            return null;
        }

        public override bool Init(Point mp)
        {
            
            int cC = CgInstance.DataSource.Rows.Count;
            if (cC <= 0)
            {
                return false;
            }

            // The row index comes from the clicked point, clamped to the rows.
            int index = Math.Max(0, Math.Min(CgInstance.GetIndexByPoint(mp), cC - 1));
            // The price comes from the click position, not from the row's data.
            double yValue = CgInstance.GetValueByPoint(mp);
            string xTag = CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString();
            this.PointList.Clear();
            this.PointList.Add(new PointValue(0, xTag, yValue));
            return true;           
        }

        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            int width = (int)CgInstance.GetNoChipTransverseWidth();
            int height = CgInstance.GetWorkSpaceY(OwnedPanelID);
            if (width <= 0 || height <= 0)
            {
                return;
            }
            ChartPanel divCli = CgInstance.DicChartPanel[this.OwnedPanelID];
            
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Brush b = new SolidBrush(curColor);
            Pen p = new Pen(b);
            p.Width = this.LineWidth;
            if (this.LineStyle != null)
            {
                p.DashPattern = LineStyle;
            }
            double yValue = pList[0].Value;
            int index = CgInstance.GetRecordByTime(pList[0].Key) - 1;

            // The chart coordinates are shifted by the left margin, and by the panel's top, title
            // height and top margin, so the text is placed relative to the panel's plotting area.
            float dataRowX = CgInstance.GetX(index) - CgInstance.LeftPixSpace;
            float pY = CgInstance.GetY(OwnedPanelID, yValue) - divCli.Rect.Y - divCli.TitleHeight - divCli.TopMargin;
            Point mp_last = CgInstance.GetCrossHairPoint();
            // The text shows the stored price, not the crosshair price.
            String value_last = CommonMethod.GetValueByDigit(yValue, CgInstance.LeftPixSpace > 0 ? divCli.LeftYScale.Digit : divCli.RightYScale.Digit,true);
            g.DrawString(value_last, wordFont, b, new PointF(dataRowX, pY));
            if (this.Selected == true)
            {
                SizeF size = g.MeasureString(value_last, wordFont);
                g.DrawRectangle(p, dataRowX, pY, size.Width, size.Height);
            }
            // The brush and pen are created on every call and released here.
            b.Dispose();
            p.Dispose();
            
        }
    }
}
