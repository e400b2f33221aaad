/*
 * Draws a Label as a small rounded button holding an arrow glyph for First, Previous, Next or
 * Last. OnPaint fills a rounded rectangle with a vertical gradient, plain white while the mouse is
 * over it. It then draws one triangle for Previous or Next, or a triangle plus a bar for First or
 * Last, in light grey when the control is disabled. Mouse enter, move and leave set m_isMouseMove
 * and repaint at once. A click draws a sunken 3D border straight onto the control, and the next
 * repaint erases it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Utils;

using GDITools = UserDesign.SMGui.Utils.GDITools;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class TabPageIndicator : Label
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Stays Previous when the control is built with the container constructor.
        /// </summary>
        private Type m_Type = Type.Previous;

        private bool m_isMouseMove = false;

        private Color TriangleColor = Color.FromArgb(33, 70, 190);

        public enum Type
        {
            First,
            Previous,
            Next,
            Last
        }

        public Type IndicatorType
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// With AutoSize off, the parent sets the size, and the glyph is drawn at the centre of
        /// whatever size results.
        /// </summary>
        public TabPageIndicator(Type type)
        {
            InitializeComponent();
            m_Type = type;

            this.AutoSize = false;
        }
        /// <summary>
        /// This constructor leaves AutoSize at the Label default and the type at Previous.
        /// </summary>
        public TabPageIndicator(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.MouseLeave += new System.EventHandler(this.TabPageIndicator_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TabPageIndicator_MouseMove);
            this.Click += new System.EventHandler(this.TabPageIndicator_Click);
            this.MouseEnter += new System.EventHandler(this.TabPageIndicator_MouseEnter);

            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawRoundRect(e.Graphics);

            base.OnPaint(e);
        }

        private void DrawRoundRect(Graphics graphics)
        {
            // One pixel is taken off the width and height so that the outline's right and bottom
            // edges fall inside the client area.
            Rectangle bounds = new Rectangle(
                0, 0,
                this.Bounds.Width - 1, this.Bounds.Height - 1);

            Pen pen = new Pen(Color.FromArgb(255, 200, 200, 200), 0.1f);

            LinearGradientBrush brush = null;
            // Hovered gives a flat white fill, since both gradient colours are white. Otherwise
            // the fill runs from near-white at the top to grey at the bottom.
            if (m_isMouseMove)
            {
                brush = new LinearGradientBrush(
                bounds,
                Color.FromArgb(255, 255, 255, 255),
                Color.FromArgb(255, 255, 255, 255),
                LinearGradientMode.Vertical);
            }
            else
            {
                brush = new LinearGradientBrush(
                bounds,
                Color.FromArgb(255, 251, 251, 255),
                Color.FromArgb(255, 214, 213, 218),
                LinearGradientMode.Vertical);
            }

            // GetBlend(50, 50) gives factors 0, 0, 0.167, 0.333, 0.5, 0.625, 0.75, 0.875, 1
            // (traced in GetBlend), so the colour change starts a quarter of the way down.
            brush.Blend = GetBlend(50, 50);

            // The rounded outline is built as a point list with a corner size of 2, then filled
            // and outlined as a polygon.
            List<Point> pointList = GDITools.CreateRoundedRectanglePTList(bounds, 2);
            graphics.FillPolygon(brush, pointList.ToArray());
            graphics.DrawPolygon(pen, pointList.ToArray());

            #region 画三角形
            if (m_Type == Type.Previous || m_Type == Type.Next)
            {
                DrawLittleTriangle(graphics, bounds);
            }
            else if (m_Type == Type.First || m_Type == Type.Last)
            {
                DrawLittleTriangleAndStop(graphics, bounds);
            }
            #endregion

            brush.Dispose();
            pen.Dispose();
        }

        private void DrawLittleTriangle(Graphics g, Rectangle bounds)
        {
            Pen trianglePen = new Pen(Color.FromArgb(255, 0, 0, 0), 1);
            GraphicsPath triangle = GetLittleTriangle(bounds);
            Brush brush = null;
            if (this.Enabled)
            {
                // A horizontal blue-to-TriangleColor gradient stretched over the whole control, so
                // the small triangle shows only the middle part of it.
                brush = new LinearGradientBrush(
                    bounds,
                    Color.FromArgb(255, 0, 0, 255),
                    TriangleColor,
                    LinearGradientMode.Horizontal);
                ((LinearGradientBrush)brush).Blend = GetBlend(50, 50);

                g.FillPath(brush, triangle);
                g.DrawPath(trianglePen, triangle);
            }
            else
            {
                // Stock brushes and pens are shared, so they are not disposed. This is why brush
                // stays null in this branch and is checked before Dispose.
                g.FillPath(Brushes.LightGray, triangle);
                g.DrawPath(Pens.LightGray, triangle);
            }

            if (brush != null) brush.Dispose();
            if (trianglePen != null) trianglePen.Dispose();
        }

        private void DrawLittleTriangleAndStop(Graphics g, Rectangle bounds)
        {
            Pen trianglePen = new Pen(Color.FromArgb(255, 0, 0, 0), 1);
            GraphicsPath triangle = new GraphicsPath();
            Point centerPoint = GDITools.GetCenterPoint2(bounds);

            // For Last the triangle's base is 3 px left of centre and its tip is at the centre, so
            // it points right. The bar stands to its right. Example with centre (10, 8): triangle
            // (7,5), (7,11), (10,8), and the bar spans x 13 to 15, y 3 to 14.
            if (m_Type == Type.Last)
            {
                //first point
                Point fpoint = new Point(centerPoint.X - 3, centerPoint.Y - 3);
                Point spoint = new Point(centerPoint.X - 3, centerPoint.Y + 3);
                triangle.AddLine(fpoint, spoint);
                Point tpoint = new Point(centerPoint.X, centerPoint.Y);
                triangle.AddLine(spoint, tpoint);
                triangle.AddLine(tpoint, fpoint);
            }
            else if (m_Type == Type.First)
            {
                //first point
                Point fpoint = new Point(centerPoint.X + 3, centerPoint.Y - 3);
                Point spoint = new Point(centerPoint.X + 3, centerPoint.Y + 3);
                triangle.AddLine(fpoint, spoint);
                Point tpoint = new Point(centerPoint.X, centerPoint.Y);
                triangle.AddLine(spoint, tpoint);
                triangle.AddLine(tpoint, fpoint);
            }

            Brush brush = null;
            if (this.Enabled)
            {
                brush = new SolidBrush(TriangleColor);
                g.FillPath(brush, triangle);
                g.DrawPath(trianglePen, triangle);
            }
            else
            {
                g.FillPath(Brushes.LightGray, triangle);
                g.DrawPath(Pens.LightGray, triangle);
            }

            if (brush != null) brush.Dispose();
            if (trianglePen != null) trianglePen.Dispose();

            // The bar is filled after the triangle, with its own brush, so it takes the same
            // enabled or grey colour.
            Brush stopBrush = null;
            if (this.Enabled)
            {
                stopBrush = new SolidBrush(TriangleColor);
            }
            else
            {
                stopBrush = new SolidBrush(Color.LightGray);
            }

            if (m_Type == Type.Last)
            {
                RectangleF stopRect = new RectangleF(centerPoint.X + 3, centerPoint.Y - 5, 2, 11);
                g.FillRectangle(stopBrush, stopRect);
            }
            else
            {
                RectangleF stopRect = new RectangleF(centerPoint.X - 3, centerPoint.Y - 5, 2, 11);
                g.FillRectangle(stopBrush, stopRect);
            }
            stopBrush.Dispose();
        }

        private GraphicsPath GetLittleTriangle(Rectangle bounds)
        {
            GraphicsPath triangle = new GraphicsPath();
            Point centerPoint = GDITools.GetCenterPoint2(bounds);

            // Previous points left, with a vertical 9 px base 1 px right of centre and the tip 3
            // px left of centre. Next is the mirror image. Any other type returns an empty path.
            if (m_Type == Type.Previous)
            {
                //first point
                Point fpoint = new Point(centerPoint.X + 1, centerPoint.Y - 4);
                Point spoint = new Point(centerPoint.X + 1, centerPoint.Y + 4);
                triangle.AddLine(fpoint, spoint);
                Point tpoint = new Point(centerPoint.X - 3, centerPoint.Y);
                triangle.AddLine(spoint, tpoint);
                triangle.AddLine(tpoint, fpoint);
            }
            else if (m_Type == Type.Next)
            {
                //first point
                Point fpoint = new Point(centerPoint.X - 1, centerPoint.Y - 4);
                Point spoint = new Point(centerPoint.X - 1, centerPoint.Y + 4);
                triangle.AddLine(fpoint, spoint);
                Point tpoint = new Point(centerPoint.X + 3, centerPoint.Y);
                triangle.AddLine(spoint, tpoint);
                triangle.AddLine(tpoint, fpoint);
            }
            return triangle;
        }

        /// <summary>
        /// Builds 9 evenly spaced positions (0, 0.125 … 1). Worked with coverage 50 and smoothness
        /// 50: iCoverage = ToByte(51/100 × 8 = 4.08) = 4, and Factors[4] = 0.5. Then rest =
        /// ToInt16(0.5 × 4) = 2 and fSmoothPart = 0.5 / 3 ≈ 0.167, so Factors[2..3] are 0.167 and
        /// 0.333, and Factors[0..1] stay 0. Above 4, each factor adds 0.5 / 4 = 0.125, giving 0.625
        /// up to 1.
        /// </summary>
        protected Blend GetBlend(byte coverage, byte smoothness)
        {
            Blend blend = new Blend(9);
            short locus = 0;
            blend.Positions[0] = 0;
            for (locus = 1; locus < 9; locus++)
            {
                blend.Positions[locus] = blend.Positions[locus - 1] + 0.125f;
            }
            byte iCoverage = Convert.ToByte((coverage + 1) / 100.0f * 8);
            float fSmoothnessPercent = smoothness / 100.0f / (8 - iCoverage);
            blend.Factors[iCoverage] = (100 - smoothness) / 100f;
            // With smoothness 0, only Factors[iCoverage] is set (to 1), and the others stay 0.
            // With coverage 100, iCoverage is 8, so the upper loop runs no steps.
            if (smoothness > 0 && iCoverage != 0)
            {
                short rest;
                if (smoothness == 100)
                {
                    rest = 0;
                }
                else
                {
                    rest = Convert.ToInt16((1f - smoothness / 100f) * iCoverage);
                }
                float fSmoothPart = blend.Factors[iCoverage] / (iCoverage - rest + 1);
                blend.Factors[rest] = fSmoothPart;
                locus = (short)(rest + 1);
                for (; locus < iCoverage; locus++)
                {
                    blend.Factors[locus] = blend.Factors[locus - 1] + fSmoothPart;
                }
                locus = (short)(iCoverage + 1);
                for (; locus < 9; locus++)
                {
                    blend.Factors[locus] = blend.Factors[locus - 1] + fSmoothnessPercent;
                }
            }
            return blend;
        }

        private void TabPageIndicator_Click(object sender, System.EventArgs e)
        {
            // Drawn outside OnPaint, so the sunken border lasts only until the next Refresh, which
            // the next mouse move triggers.
            Graphics g = CreateGraphics();
            ControlPaint.DrawBorder3D(g,
                new Rectangle(0, 0, Width, Height),
                Border3DStyle.Sunken);
            g.Dispose();
        }

        private void TabPageIndicator_MouseEnter(object sender, System.EventArgs e)
        {
            m_isMouseMove = true;
            this.Refresh();
        }

        private void TabPageIndicator_MouseLeave(object sender, System.EventArgs e)
        {
            m_isMouseMove = false;
            this.Refresh();
        }

        private void TabPageIndicator_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Repaints on every mouse move, even while the control is already in the hover state.
            m_isMouseMove = true;
            this.Refresh();
        }
    }
}
