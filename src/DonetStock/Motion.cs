/*
 * Draws and handles a small on-chart control that adjusts the selected series. Up and down buttons
 * shift its OffSet, left and right buttons shrink or grow its Zoom, and a reset button restores
 * defaults. A slider picks the step those buttons use, as MinStep times a power of ten. Every
 * button rectangle is derived from Location, so moving the control moves all hit areas and drawn
 * shapes together. OnClick turns a click, made relative to the parent's Location, into a button
 * code with ClickStatus, and SetShape applies that code to the series and redraws the chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DonetStock
{
    public class Motion : BaseCtrl
    {
        private Color bgColor = Color.White;
        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }
        private Color borderColor = Color.Gray;
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }
        private Color wordColor = Color.White;
        public Color WordColor
        {
            get { return wordColor; }
            set { wordColor = value; }
        }
        /// <summary>
        /// Slider width is ten pixels per digit of MaxStep / MinStep. With the defaults, 100000 /
        /// 0.0001 = 1000000000 has ten digits, which gives 100 pixels and one tick per power of
        /// ten.
        /// </summary>
        public int RangeWidth
        {
            get
            {
                return (MaxStep / minStep).ToString().Length * 10;
            }
        }
        /// <summary>
        /// Used as the slider handle's horizontal offset from RangeUp: ten pixels per digit of
        /// CurStep / MinStep. A CurStep of 1 gives 10000, five digits, so 50 pixels; MinStep itself
        /// gives 10.
        /// </summary>
        public int CurRangeHeight
        {
            get
            {
                return (curStep / minStep).ToString().Length * 10;
            }
        }
        // 最小缩放、最大缩放和当前缩放
        private double minStep = 0.0001;
        public double MinStep
        {
            get { return minStep; }
            set { minStep = value; }
        }

        private double maxStep = 100000;
        public double MaxStep
        {
            get { return maxStep; }
            set { maxStep = value; }
        }

        private double curStep = 1;
        public double CurStep
        {
            get { return curStep; }
            set { curStep = value; }
        }

        // 本控件位置
        private Point location = new Point(40, 40);
        /// <summary>
        /// The click handlers test parent-relative mouse points against rectangles built from this
        /// point.
        /// </summary>
        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        // 获取当前鼠标位置对应的步长
        public double GetCurStepByMousePoint(Point mp)
        {
            // Each 10 pixels to the right of the first tick (RangeUp.Left + 5) multiplies MinStep
            // by ten. Integer division truncates, so points just left of that tick still give t =
            // 0 and MinStep. Inside the strip ClickStatus accepts, the defaults give t from 0 to
            // 9, which keeps the step between 0.0001 and 100000. A click 52 pixels past the first
            // tick gives t = 5, roughly 10.
            Point relativePoint = new Point(mp.X - Parent.Location.X, mp.Y - Parent.Location.Y);
            Rectangle range = new Rectangle(RangeUp.Left + 5, RangeUp.Y, RangeWidth, 14);
            int t = (relativePoint.X - range.X) / 10;
            double newStep = minStep;
            for (int i = 0; i < t; i++)
                newStep *= 10;
            return newStep;

        }

        /// <summary>
        /// The four arrow buttons form a cross of 18-pixel cells: up at the top middle, down 40
        /// pixels below it, and left and right on the middle row.
        /// </summary>
        public Rectangle UpButton
        {
            get
            {
                return new Rectangle(
                    new Point(Location.X + 20, Location.Y),
                    new Size(18, 18));
            }
        }

        public Rectangle DownButton
        {
            get
            {
                return new Rectangle(
                    new Point(Location.X + 20, Location.Y + 40),
                    new Size(18, 18));
            }
        }

        public Rectangle LeftButton
        {
            get
            {
                return new Rectangle(
                    new Point(Location.X, Location.Y + 19),
                    new Size(18, 18));
            }
        }

        public Rectangle RightButton
        {
            get
            {
                return new Rectangle(
                    new Point(Location.X + 40, Location.Y + 19),
                    new Size(18, 18));
            }
        }

        /// <summary>
        /// RangeUp and RangeDown are the slider's end caps. RangeDown sits RangeWidth pixels past
        /// RangeUp, and the reset button follows 5 pixels after RangeDown.
        /// </summary>
        public Rectangle RangeUp
        {
            get
            {
                return new Rectangle(
                    new Point(RightButton.X + 25, RightButton.Y),
                    new Size(4, 18));
            }
        }
        public Rectangle RangeDown
        {
            get
            {
                return new Rectangle(
                    new Point(RangeUp.Right + RangeWidth, RangeUp.Y),
                    new Size(4, 18));
            }
        }

        public Rectangle DefaultButton
        {
            get
            {
                return new Rectangle(
                    new Point(RangeDown.Right + 5, RangeUp.Y),
                    new Size(18, 18));
            }
        }

        /// <summary>
        /// The 6-pixel-wide handle is centred on RangeUp.X + CurRangeHeight, hence the -3. It
        /// overhangs the 18-pixel caps by 2 pixels above and below.
        /// </summary>
        public Rectangle ChangeRange
        {
            get
            {
                return new Rectangle(RangeUp.X + CurRangeHeight - 3, RangeUp.Top - 2, 6, 22);
            }
        }


        public override void DrawToImage(Graphics g)
        {
            // Antialiasing is switched on for the rounded shapes and arrows, then reset to Default
            // at the end so later drawing on g is unaffected.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Pen p = new Pen(BorderColor, 1);
            Brush b = new SolidBrush(BgColor);

            GraphicsPath gp = CommonMethod.GetRoundRectangle(2, UpButton);

            g.FillPath(b, gp);
            g.DrawPath(p, gp);
            gp.Dispose();

            // p2 draws the up and down arrows through its arrow end cap, while p stays the plain
            // outline pen.
            Pen p2 = new Pen(borderColor, 2);
            p2.EndCap = LineCap.ArrowAnchor;
            p2.CustomEndCap = new AdjustableArrowCap(3, 3, true);
            g.DrawLine(p2,
                UpButton.X + 9, UpButton.Bottom - 3,
                UpButton.X + 9, UpButton.Y + 3);

            gp = CommonMethod.GetRoundRectangle(2, LeftButton);
            g.FillPath(b, gp);
            g.DrawPath(p, gp);
            gp.Dispose();

            gp = CommonMethod.GetRoundRectangle(2, RightButton);
            g.FillPath(b, gp);
            g.DrawPath(p, gp);
            gp.Dispose();

            // A horizontal bar on the left button and a cross on the right one mark Zoom decrease
            // and increase.
            p.Width = 2;
            g.DrawLine(p, LeftButton.X + 3, LeftButton.Y + 9, LeftButton.X + 15, LeftButton.Y + 9);
            g.DrawLine(p, RightButton.X + 3, RightButton.Y + 9, RightButton.X + 15, RightButton.Y + 9);
            g.DrawLine(p, RightButton.X + 9, RightButton.Y + 3, RightButton.X + 9, RightButton.Y + 15);

            p.Width = 1;
            gp = CommonMethod.GetRoundRectangle(2, DownButton);
            g.FillPath(b, gp);
            g.DrawPath(p, gp);
            gp.Dispose();
            g.DrawLine(p2,
                DownButton.X + 9, DownButton.Y + 3,
                DownButton.X + 9, DownButton.Bottom - 3);

            gp = CommonMethod.GetRoundRectangle(2, RangeUp);
            g.FillPath(b, gp);
            g.DrawPath(p, gp);
            gp.Dispose();

            gp = CommonMethod.GetRoundRectangle(2, RangeDown);
            g.FillPath(b, gp);
            g.DrawPath(p, gp);
            gp.Dispose();

            p2.Dispose();

            // p2 is recreated without an end cap so the slider track is a plain line. The cap is
            // set again afterwards for the two Bezier arrows on the reset button.
            p2 = new Pen(BorderColor, 2);
            g.DrawLine(p2, RangeUp.Right, RangeUp.Y + 10, RangeDown.Left, RangeDown.Y + 10);

            gp = CommonMethod.GetRoundRectangle(2, DefaultButton);
            g.FillPath(b, gp);
            g.DrawPath(p, gp);
            gp.Dispose();

            p2.EndCap = LineCap.ArrowAnchor;
            p2.CustomEndCap = new AdjustableArrowCap(3, 3, true);
            g.DrawBezier(p2,
                DefaultButton.X + 8, DefaultButton.Y + 2,
                DefaultButton.X + 2, DefaultButton.Y + 6,
                DefaultButton.X + 4, DefaultButton.Y + 10,
                DefaultButton.X + 8, DefaultButton.Y + 16);

            g.DrawBezier(p2,
                DefaultButton.X + 9, DefaultButton.Y + 15,
                DefaultButton.X + 12, DefaultButton.Y + 16,
                DefaultButton.X + 18, DefaultButton.Y + 8,
                DefaultButton.X + 9, DefaultButton.Y + 2);

            // Draws one tick every 10 pixels across RangeWidth, matching the ten-pixel steps in
            // GetCurStepByMousePoint and CurRangeHeight.
            for (float i = 0; i < RangeWidth; i += 10)
            {
                gp = CommonMethod.GetRoundRectangle(1, new RectangleF(
                    new PointF(RangeUp.Right + (float)i + 5, RangeUp.Top + 5),
                            new Size(2, 10)));
                g.FillPath(b, gp);
                g.DrawPath(p, gp);
                gp.Dispose();
            }

            // This path is kept until the end of the method and disposed there.
            gp = CommonMethod.GetRoundRectangle(3, ChangeRange);
            g.FillPath(b, gp);
            g.DrawPath(p, gp);

            List<BaseSeries> selectedSeries = Parent.Cg.GetAllSelectedSeries();
            // Steps of 1000 or more are shown in thousands, so 10000 reads 10K. The label is
            // centred over the handle.
            string showStr = curStep.ToString();
            if (curStep >= 1000)
                showStr = (curStep / 1000).ToString() + "K";
            Brush wordBrush = new SolidBrush(wordColor);

            SizeF mySize = g.MeasureString(showStr, new Font(CommonMethod.GetDefaultFontFamily(), 8, FontStyle.Bold));
            g.DrawString(showStr, new Font(CommonMethod.GetDefaultFontFamily(), 8, FontStyle.Bold), wordBrush,
                new PointF(ChangeRange.Left + 3 - mySize.Width / 2, ChangeRange.Y - mySize.Height - 2));

            // Details appear only when exactly one series is selected, which matches the condition
            // SetShape uses for the buttons. Zoom is shown as a percentage, so 1.5 reads 150%.
            if (selectedSeries.Count == 1)
            {
                BaseSeries theSeries = selectedSeries[0];
                string typeStr = theSeries.SeriesType.ToString();
                g.DrawString("Type: " + typeStr, new Font(CommonMethod.GetDefaultFontFamily(), 9, FontStyle.Bold),
                    wordBrush,
                    new PointF(LeftButton.X, DownButton.Y + 30));

                mySize = g.MeasureString("Type: " + typeStr,
                    new Font(CommonMethod.GetDefaultFontFamily(), 9, FontStyle.Bold));

                g.DrawString("ZOrder: " + theSeries.ZOrder.ToString(),
                        new Font(CommonMethod.GetDefaultFontFamily(), 9, FontStyle.Bold),
                        wordBrush,
                        new PointF(LeftButton.X, DownButton.Y + 50));
                g.DrawString("Offset: " + theSeries.OffSet.ToString(),
                        new Font(CommonMethod.GetDefaultFontFamily(), 9, FontStyle.Bold),
                        wordBrush,
                        new PointF(LeftButton.X, DownButton.Y + 70));
                g.DrawString("Zoom: " + (theSeries.Zoom * 100).ToString() + "%",
                        new Font(CommonMethod.GetDefaultFontFamily(), 9, FontStyle.Bold),
                        wordBrush,
                        new PointF(LeftButton.X, DownButton.Y + 90));
            }
            else
            {
                g.DrawString("Nothing Could be Set!",
                        new Font(CommonMethod.GetDefaultFontFamily(), 9, FontStyle.Bold),
                        wordBrush,
                        new PointF(LeftButton.X, DownButton.Y + 30));
            }
            wordBrush.Dispose();

            gp.Dispose();
            p.Dispose();
            b.Dispose();
            p2.Dispose();

            g.SmoothingMode = SmoothingMode.Default;
        }

        public int ClickStatus(Point mp)
        {
            // Returns 1 for up, 2 for down, 3 for left, 4 for right, 5 for reset, 6 for the slider
            // strip and -1 otherwise. The strip test spans RangeWidth from RangeUp.Left and is 14
            // pixels high, shorter than the 18-pixel caps.
            Point relativePoint = new Point(mp.X - Parent.Location.X, mp.Y - Parent.Location.Y);
            if (UpButton.Contains(relativePoint))
                return 1;
            else if (DownButton.Contains(relativePoint))
                return 2;
            else if (LeftButton.Contains(relativePoint))
                return 3;
            else if (RightButton.Contains(relativePoint))
                return 4;
            else if (DefaultButton.Contains(relativePoint))
                return 5;
            else
            {
                Rectangle range = new Rectangle(RangeUp.Left, RangeUp.Top, RangeWidth, 14);
                if (range.Contains(relativePoint))
                {
                    return 6;
                }
                return -1;
            }
        }

        public void SetShape(int clickStatus, Point mp)
        {
            List<BaseSeries> selectSeries = Parent.Cg.GetAllSelectedSeries();
            // Buttons 1 to 5 need exactly one selected series. Code 6 only changes CurStep and can
            // run with no series selected; ts is then null and the y-scale call is skipped. With
            // several series selected, code 6 still passes the first one to that call.
            if (selectSeries.Count == 1 || clickStatus == 6)
            {
                BaseSeries ts = selectSeries.Count > 0 ? selectSeries[0] : null;
                // A miss (-1) does nothing and skips the redraw.
                if (clickStatus > 0)
                {
                    switch (clickStatus)
                    {
                        // Offset and zoom change by CurStep, so with CurStep 10 one click on the
                        // up button adds 10 to OffSet.
                        case 1:
                            ts.OffSet += CurStep;
                            break;
                        case 2:
                            ts.OffSet -= CurStep;
                            break;
                        case 3:
                            ts.Zoom -= CurStep;
                            break;
                        case 4:
                            ts.Zoom += CurStep;
                            break;
                        case 5:
                            ts.Zoom = 1;
                            ts.OffSet = 0;
                            ts.ZOrder = 0;
                            break;
                        case 6:
                            CurStep = GetCurStepByMousePoint(mp);
                            break;
                    }
                    if (ts != null)
                        Parent.Cg.AddYScaleFieldBySeries(ts.Name);
                    // Runs after every handled click, code 6 included: the visible extremes are
                    // recomputed first, then the graph is rebuilt and drawn.
                    Parent.Cg.SetVisibleExtremeValue();
                    Parent.Cg.CreateAndDrawGraph();
                }
            }
        }

        /// <summary>
        /// Hit-tests first and then applies the result; a click outside every area returns -1 and
        /// changes nothing.
        /// </summary>
        public override void OnClick(Point mp)
        {
            int clickStatus = ClickStatus(mp);
            SetShape(clickStatus, mp);
        }
    }
}
