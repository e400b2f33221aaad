/*
 * Draws and drives a custom set of minimize, maximize/restore and close buttons along the
 * top-right edge of an XmlHandlerBaseForm, over a rounded gradient background. Initial must run
 * first to bind the parent and its rectangle; after that the parent's paint code calls
 * PaintControlIcon, which takes the current width from the parent and lays out every box from it.
 * The mouse handlers only update the three hover flags and the window state, so their effect shows
 * on the next paint, and OnMouseUp is where a click closes, resizes or minimizes the parent.
 * Dispose releases the two shared pens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using LuaFrameWork;
using LuaFrameWork.SMGui;

using GDITools = UserDesign.SMGui.Utils.GDITools;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// 窗口系统控制按钮区域
    /// </summary>
    public class SystemControlIcon : IDisposable
    {
        #region ------- Member Variables -------

        /// <summary>
        /// Null until Initial runs; PaintControlIcon draws nothing while it is null.
        /// </summary>
        XmlHandlerBaseForm m_parentWindow;
        /// <summary>
        /// Hover flags, set by OnMouseMove and cleared by OnMouseLeave or after a click, that
        /// switch each button to its highlighted drawing.
        /// </summary>
        bool m_isMouseInMiniBox = false;
        bool m_isMouseInMaxBox = false;
        bool m_isMouseInCloseBox = false;
        /// <summary>
        /// Only Width is refreshed on each paint; Height comes from Initial and sets the
        /// background's height.
        /// </summary>
        Rectangle m_ParentRect = Rectangle.Empty;//父窗体的大小

        /// <summary>
        /// All box geometry derives from these: the strip spans 2 × 25 + 43 = 93 pixels, ends 6
        /// pixels from the parent's right edge, and its boxes are 16 pixels tall.
        /// </summary>
        int m_miniMaxBoxWidth = 25;//与原型的25,8,4相同
        int m_closeBoxWidth = 43;
        int m_boxHeight = 16;
        int m_closeBoxRightMargin = 6;

        // 颜色定义
        Color m_darkColor = Color.FromArgb(50, 50, 50);
        /// <summary>
        /// Semi-transparent (alpha 150) pens for the shadow and highlight edges, shared across
        /// paints and released in Dispose.
        /// </summary>
        Pen m_darkColorPen = new Pen(Color.FromArgb(150, 50, 50, 50), 1);
        Color m_whiteColor = Color.FromArgb(200, 200, 200);
        Pen m_whiteColorPen = new Pen(Color.FromArgb(150, 200, 200, 200), 1);

        /// <summary>
        /// Fill and outline colors for the button glyphs when the mouse is not over them.
        /// </summary>
        Color m_whiteColor4PicDrawing = Color.FromArgb(209, 217, 246);
        Color m_darkColor4PicDrawing = Color.FromArgb(25, 25, 120);

        bool m_IsStopPaintBackGround = false;

        FormWindowState m_formWindowState = FormWindowState.Normal;
        /// <summary>
        /// Fixed at 115 and not derived from the box width fields, so changing those does not
        /// change it.
        /// </summary>
        public int TotalWidth
        {
            get
            {
                int totalWidth = 115;
                return totalWidth;
            }
        }

        /// <summary>
        /// When true, PaintControlIcon skips the gradient background and draws only the buttons
        /// over whatever is already there.
        /// </summary>
        public bool IsStopPaintBackGround
        {
            get
            {
                return m_IsStopPaintBackGround;
            }
            set
            {
                m_IsStopPaintBackGround = value;
            }
        }

        /// <summary>
        /// Mirror of the parent's state, refreshed after a maximize, restore or minimize click;
        /// setting it does not change the parent window.
        /// </summary>
        public FormWindowState FormWindowState
        {
            get
            {
                return m_formWindowState;
            }
            set
            {
                m_formWindowState = value;
            }
        }

        bool m_MaxBoxEnabled = true;

        /// <summary>
        /// Gates only the maximize action in OnMouseUp; the box is still drawn, highlighted and
        /// counted by OnMouseDown.
        /// </summary>
        public void SetMaxBoxEnabled(bool bEnabled)
        {
            m_MaxBoxEnabled = bEnabled;
        }

        public bool GetMaxBoxEnabled()
        {
            return m_MaxBoxEnabled;
        }

        #endregion

        #region ------- Interface -------

        /// <summary>
        /// Must be called before painting or mouse-up handling; rect supplies the background
        /// height, while its width is replaced by the parent's on every paint.
        /// </summary>
        public void Initial(XmlHandlerBaseForm parentWindow, Rectangle rect)
        {
            m_parentWindow = parentWindow;
            m_ParentRect = rect;
        }

        /// <summary>
        /// Flashing overrides the other palettes; otherwise the value of
        /// CallBackClass.TestOrProduction picks one of two fixed color pairs, and the whole parent
        /// rectangle is filled as a vertical gradient round rect.
        /// </summary>
        private void DrawBackGround(Graphics g)
        {
            Color outColor = Color.Empty;
            Color innerColor = Color.Empty;

            if (m_IsFlashing)
            {
                innerColor = Color.FromArgb(210, 189, 136);
                outColor = Color.FromArgb(160, 110, 10);
            }
            else
            {
                if (CallBackClass.TestOrProduction == "1")
                {
                    innerColor = Color.FromArgb(253, 235, 171);
                    outColor = Color.FromArgb(231, 180, 05);
                }
                else
                {
                    outColor = Color.FromArgb(140, 0, 0);
                    innerColor = Color.FromArgb(203, 18, 52);
                }
            }

            Rectangle rect = new Rectangle(0, 0, m_ParentRect.Width, m_ParentRect.Height);
            GDITools.DrawRoundRect(g, rect, innerColor,
                outColor, LinearGradientMode.Vertical);
        }

        public bool IsFlashing
        {
            get
            {
                return m_IsFlashing;
            }
            set
            {
                m_IsFlashing = value;
            }
        }

        /// <summary>
        /// volatile, so a write from another thread is seen by the next paint without locking.
        /// </summary>
        private volatile bool m_IsFlashing = false;

        /// <summary>
        /// Draws in layers, each later one over the earlier: background, top edge lines, the
        /// strip's left shadow and highlights, then the minimize, maximize and close boxes with
        /// their glyphs; the close box's hover fill comes after the separators so it covers them.
        /// </summary>
        internal void PaintControlIcon(Graphics g)
        {
            if (m_parentWindow == null)
            {
                return;
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;

            //计算宽度
            m_ParentRect.Width = m_parentWindow.Width;

            if (!m_IsStopPaintBackGround)
            {
                DrawBackGround(g);
            }

            //开始画图标
            int timeBoxLeft = m_ParentRect.Width - 93 - m_closeBoxRightMargin;

            //遮罩
            Color curColor = Color.Black;
            // A translucent black line across the full top row, y = 0.
            curColor = Color.FromArgb(150, curColor);
            Pen maskMaxBoxPen = new Pen(curColor, 1);
            g.DrawLine(maskMaxBoxPen, new Point(0, 0), new Point(m_ParentRect.Width, 0));
            //左白右黑
            maskMaxBoxPen.Dispose();

            //时钟区域的白线
            curColor = Color.FromArgb(150, m_whiteColor);
            maskMaxBoxPen = new Pen(curColor, 1);
            // This white line on row 1 stops at the strip's left edge, so the button area keeps
            // its own highlights.
            g.DrawLine(maskMaxBoxPen, new Point(0, 1), new Point(timeBoxLeft, 1));
            maskMaxBoxPen.Dispose();

            // 左边的阴影
            #region -time box
            int triWidth = 3;
            // 最大化按钮的黑线             
            GraphicsPath darkPathTimeBox = new System.Drawing.Drawing2D.GraphicsPath();
            // timeBoxLeft is the strip's left edge, width − 93 − 6, e.g. 701 for an 800-pixel
            // parent; this shadow runs down its left side, cuts a 3-pixel chamfer at the
            // bottom-left corner and goes along the bottom to the first separator at timeBoxLeft +
            // 25.
            Point pTimeBox1 = new Point(timeBoxLeft, 0);
            Point pTimeBox2 = new Point(timeBoxLeft, m_boxHeight - triWidth);
            darkPathTimeBox.AddLine(pTimeBox1, pTimeBox2);
            Point pTimeBox3 = new Point(timeBoxLeft + triWidth, m_boxHeight);
            darkPathTimeBox.AddLine(pTimeBox2, pTimeBox3);
            Point pTimeBox4 = new Point(timeBoxLeft + m_miniMaxBoxWidth, m_boxHeight);
            darkPathTimeBox.AddLine(pTimeBox3, pTimeBox4);
            Point pTimeBox5 = new Point(timeBoxLeft + m_miniMaxBoxWidth, 0);
            darkPathTimeBox.AddLine(pTimeBox4, pTimeBox5);
            g.DrawPath(m_darkColorPen, darkPathTimeBox);

            //左边的高亮
            GraphicsPath whitePathTimeBox = new System.Drawing.Drawing2D.GraphicsPath();
            // Highlight one pixel inside the shadow: down the left side and across row 1 up to the
            // first separator.
            Point pTimeBoxL1 = new Point(timeBoxLeft + 1, 1);
            Point pTimeBoxL2 = new Point(timeBoxLeft + 1, m_boxHeight - triWidth);
            whitePathTimeBox.AddLine(pTimeBoxL1, pTimeBoxL2);
            Point pTimeBoxL3 = new Point(timeBoxLeft + m_miniMaxBoxWidth - 1, 1);
            whitePathTimeBox.AddLine(pTimeBoxL1, pTimeBoxL3);
            g.DrawPath(m_whiteColorPen, whitePathTimeBox);

            whitePathTimeBox.Reset();
            Point pTimeBoxL4 = new Point(timeBoxLeft + 1 + triWidth - 3, m_boxHeight - 3);
            whitePathTimeBox.AddLine(pTimeBoxL2, pTimeBoxL4);
            g.DrawPath(m_whiteColorPen, whitePathTimeBox);

            // Without a Reset the path still holds the previous segment, so both are drawn again;
            // this adds a highlight on row 17, just under the boxes, from timeBoxLeft + 5 to
            // timeBoxLeft + 92, i.e. 706 to 793 at width 800.
            Point pTimeBoxL5 = new Point(timeBoxLeft + 2 + triWidth, m_boxHeight + 1);
            Point pTimeBoxL6 = new Point(timeBoxLeft + 2 + 2 * m_miniMaxBoxWidth + m_closeBoxWidth - 2 - 1, m_boxHeight + 1);
            whitePathTimeBox.AddLine(pTimeBoxL5, pTimeBoxL6);
            g.DrawPath(m_whiteColorPen, whitePathTimeBox);
            #endregion

            /////////////mini和max缝的阴影

            #region -mini box
            //绘制MiniBox
            DrawMiniBox(g);
            //绘制Mini按钮
            DrawMiniPic(g);

            //最大化按钮、图标
            GraphicsPath darkPath = new System.Drawing.Drawing2D.GraphicsPath();
            // Shadow along the bottom of the maximize box and up its right side, which is the
            // separator before the close box at timeBoxLeft + 50.
            Point p1 = new Point(timeBoxLeft + m_miniMaxBoxWidth, m_boxHeight);
            Point p2 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth, m_boxHeight);
            darkPath.AddLine(p1, p2);
            Point p3 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth, 0);
            darkPath.AddLine(p2, p3);

            //暗突出
            g.DrawPath(m_darkColorPen, darkPath);

            //light
            GraphicsPath whitePath = new System.Drawing.Drawing2D.GraphicsPath();
            // Highlight on the maximize box's left and top edges, one pixel inside the separator.
            Point p1L = new Point(timeBoxLeft + m_miniMaxBoxWidth + 1, 1);
            Point p2L = new Point(timeBoxLeft + m_miniMaxBoxWidth + 1, m_boxHeight - 1);
            whitePath.AddLine(p1L, p2L);
            Point p3L = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth - 1, 1);
            whitePath.AddLine(p1L, p3L);

            g.DrawPath(m_whiteColorPen, whitePath);
            #endregion

            #region -max box
            DrawMaxBox(g);

            // A maximized parent gets the two-square restore glyph, any other state the
            // single-window glyph.
            if (m_parentWindow.WindowState == FormWindowState.Maximized)
            {
                //绘制Max2按钮
                DrawMax2Pic(g);
            }
            else
            {
                //绘制Max按钮
                DrawMaxPic(g);
            }
            #endregion

            ////////////max和close缝的阴影后面再画, 这样就不会有空白了
            triWidth = 2;

            #region -close box
            // 追加max/close box的阴影
            GraphicsPath darkPathCloseBox = new System.Drawing.Drawing2D.GraphicsPath();
            // triWidth is now 2, so the close box's lower-right chamfer is 2 pixels against the 3
            // at the strip's lower-left; the path runs along the bottom from timeBoxLeft + 50 to +
            // 91, cuts the corner, then climbs the strip's right edge at + 93.
            Point cpTimeBox1 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth, m_boxHeight);
            Point cpTimeBox2 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth + m_closeBoxWidth - triWidth, m_boxHeight);
            darkPathCloseBox.AddLine(cpTimeBox1, cpTimeBox2);
            Point cpTimeBox3 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth + m_closeBoxWidth, m_boxHeight - triWidth);
            darkPathCloseBox.AddLine(cpTimeBox2, cpTimeBox3);
            Point cpTimeBox4 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth + m_closeBoxWidth, 0);
            darkPathCloseBox.AddLine(cpTimeBox3, cpTimeBox4);
            curColor = Color.FromArgb(150, m_darkColor);
            maskMaxBoxPen = new Pen(curColor, 1);
            g.DrawPath(maskMaxBoxPen, darkPathCloseBox);

            // 追加max/close box的高亮
            GraphicsPath whitePathCloseBox = new System.Drawing.Drawing2D.GraphicsPath();
            Point cpTimeBoxL1 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth + 1, 1);
            Point cpTimeBoxL2 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth + 1, m_boxHeight - 1);
            whitePathCloseBox.AddLine(cpTimeBoxL1, cpTimeBoxL2);
            Point cpTimeBoxL3 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth + m_closeBoxWidth - 1, 1);
            whitePathCloseBox.AddLine(cpTimeBoxL1, cpTimeBoxL3);
            curColor = Color.FromArgb(150, m_whiteColor);
            maskMaxBoxPen = new Pen(curColor, 1);
            g.DrawPath(maskMaxBoxPen, whitePathCloseBox);

            whitePathCloseBox.Reset();
            // Highlight just past the strip: down its right edge to the chamfer and across row 1
            // to the parent's right edge.
            Point cpTimeBoxL4 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth + m_closeBoxWidth + 1, 1);
            Point cpTimeBoxL5 = new Point(timeBoxLeft + 2 * m_miniMaxBoxWidth + m_closeBoxWidth + 1, m_boxHeight - triWidth);
            whitePathCloseBox.AddLine(cpTimeBoxL4, cpTimeBoxL5);
            Point cpTimeBoxL6 = new Point(m_ParentRect.Width, 1);
            whitePathCloseBox.AddLine(cpTimeBoxL4, cpTimeBoxL6);
            g.DrawPath(maskMaxBoxPen, whitePathCloseBox);

            whitePathCloseBox.Reset();
            // Joins the end of the bottom highlight (timeBoxLeft + 92, 17) to the foot of the
            // right-edge highlight (timeBoxLeft + 94, 14), following the chamfer.
            whitePathCloseBox.AddLine(pTimeBoxL6, cpTimeBoxL5);
            g.DrawPath(maskMaxBoxPen, whitePathCloseBox);

            // 绘制Close
            DrawCloseBox(g);

            //绘制Close按钮
            DrawClosePic(g);
            #endregion
        }
        #endregion

        #region ------- Help Functions -------
        /// <summary>
        /// Hover only: fills the close rectangle and draws a light line along its left and top
        /// edges; otherwise the strip's background shows through.
        /// </summary>
        void DrawCloseBox(Graphics g)
        {
            Rectangle rect = GetCloseBox();
            if (m_isMouseInCloseBox)
            {
                Brush b = new SolidBrush(Color.FromArgb(210, 72, 72));
                g.FillRectangle(b, rect);

                Color curColor = Color.FromArgb(249, 162, 151);
                Pen p = new Pen(curColor, 1);
                //画线
                g.DrawLine(p, new Point(rect.X, 1), new Point(rect.X, rect.Height));
                g.DrawLine(p, new Point(rect.X, 1), new Point(rect.X + rect.Width - 1, 1));
                p.Dispose();
                b.Dispose();
            }
        }

        /// <summary>
        /// Builds a 13-point outline of an X centered on the close box: the arms reach ±6
        /// horizontally and ±4 vertically, and the notches between them sit at (±2, 0) and (0, ±2)
        /// from the center. The fill and outline colors both switch to hover variants when the
        /// mouse is over the box.
        /// </summary>
        void DrawClosePic(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = GetCloseBox();
            GraphicsPath path = new GraphicsPath();

            Point p = GDITools.GetCenterPoint2(rect);

            Color curColor = Color.Empty;

            if (m_isMouseInCloseBox)
            {
                curColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                curColor = m_whiteColor4PicDrawing;
            }
            Brush whiteBrush = new SolidBrush(curColor);

            Color curColor1 = Color.Empty;
            if (m_isMouseInCloseBox)
            {
                curColor1 = Color.FromArgb(136, 88, 82);
            }
            else
            {
                curColor1 = m_darkColor4PicDrawing;
            }

            Pen darkPen = new Pen(curColor1, 1);
            List<Point> pointList = new List<Point>();
            Point curP1 = new Point(p.X - 6, p.Y - 4);
            Point curP2 = new Point(p.X - 2, p.Y);
            path.AddLine(curP1, curP2);
            Point curP3 = new Point(p.X - 6, p.Y + 4);
            path.AddLine(curP2, curP3);
            Point curP4 = new Point(p.X - 2, p.Y + 4);
            path.AddLine(curP3, curP4);
            Point curP5 = new Point(p.X, p.Y + 2);
            path.AddLine(curP4, curP5);
            Point curP6 = new Point(p.X + 2, p.Y + 4);
            path.AddLine(curP5, curP6);
            Point curP7 = new Point(p.X + 6, p.Y + 4);
            path.AddLine(curP6, curP7);
            Point curP8 = new Point(p.X + 2, p.Y);
            path.AddLine(curP7, curP8);
            Point curP9 = new Point(p.X + 6, p.Y - 4);
            path.AddLine(curP8, curP9);
            Point curP10 = new Point(p.X + 2, p.Y - 4);
            path.AddLine(curP9, curP10);
            Point curP11 = new Point(p.X, p.Y - 2);
            path.AddLine(curP10, curP11);
            Point curP12 = new Point(p.X - 2, p.Y - 4);
            path.AddLine(curP11, curP12);
            Point curP13 = new Point(p.X - 6, p.Y - 4);
            path.AddLine(curP12, curP13);
            path.AddLine(curP13, curP1);

            pointList.Add(curP1);
            pointList.Add(curP2);
            pointList.Add(curP3);
            pointList.Add(curP4);
            pointList.Add(curP5);
            pointList.Add(curP6);
            pointList.Add(curP7);
            pointList.Add(curP8);
            pointList.Add(curP9);
            pointList.Add(curP10);
            pointList.Add(curP11);
            pointList.Add(curP12);
            pointList.Add(curP13);
            g.FillPolygon(whiteBrush, pointList.ToArray());
            g.DrawPolygon(darkPen, pointList.ToArray());
            darkPen.Dispose();
            whiteBrush.Dispose();
        }

        /// <summary>
        /// On hover, fills the chamfered minimize polygon with translucent white and adds a bright
        /// edge down its left side to the chamfer and along its top row; otherwise draws nothing.
        /// </summary>
        void DrawMiniBox(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            List<Point> curChars = GetMiniBoxPolygon();

            if (m_isMouseInMiniBox)
            {
                Color curColor = Color.FromArgb(100, Color.White);

                Brush whiteBrush = new SolidBrush(curColor);
                g.FillPolygon(whiteBrush, curChars.ToArray());

                int triWidth = 3;
                // Recomputes the strip's left edge the same way PaintControlIcon does, from the
                // literal 93 rather than from the width fields.
                int miniBoxLeft = m_ParentRect.Width - 93 - m_closeBoxRightMargin;

                //闪光边
                Color brightColor = Color.FromArgb(190, 190, 255);
                Pen maskMaxBoxPen1 = new Pen(brightColor, 1);
                g.DrawLine(maskMaxBoxPen1, new Point(miniBoxLeft + 1, 1), new Point(miniBoxLeft + 1, m_boxHeight - triWidth));
                g.DrawLine(maskMaxBoxPen1, new Point(miniBoxLeft + 1, 1), new Point(miniBoxLeft + m_miniMaxBoxWidth - 1, 1));

                whiteBrush.Dispose();
                maskMaxBoxPen1.Dispose();
            }
        }

        /// <summary>
        /// Draws a 12 × 4 bar just below the box center, at (x − 5, y + 1); the four edge lines
        /// each stop one pixel short of the corners, leaving them unstroked. Only the fill color
        /// reacts to hover.
        /// </summary>
        void DrawMiniPic(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = GetMiniBox();
            Point centerP = GDITools.GetCenterPoint2(rect);

            int resultY = centerP.Y + 1;
            int resultX = centerP.X - 5;

            int rectWidth = 12;
            int rectHeight = 4;

            Color curColor = Color.Empty;

            if (m_isMouseInMiniBox)
            {
                curColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                curColor = m_whiteColor4PicDrawing;
            }

            Brush whiteBrush = new SolidBrush(curColor);

            Rectangle rect1 = new Rectangle(resultX, resultY, rectWidth, rectHeight);
            g.FillRectangle(whiteBrush, rect1);
            Color darkColor = m_darkColor4PicDrawing;
            Pen darkPen = new Pen(darkColor, 1);

            g.DrawLine(darkPen, new Point(resultX + 1, resultY), new Point(resultX + rectWidth - 1, resultY));
            g.DrawLine(darkPen, new Point(resultX + 1, resultY + rectHeight), new Point(resultX + rectWidth - 1, resultY + rectHeight));

            g.DrawLine(darkPen, new Point(resultX, resultY + 1), new Point(resultX, resultY + 1 + rectHeight - 2));
            g.DrawLine(darkPen, new Point(resultX + rectWidth, resultY + 1), new Point(resultX + rectWidth, resultY + 1 + rectHeight - 2));
            darkPen.Dispose();

            whiteBrush.Dispose();
        }

        /// <summary>
        /// On hover, fills the maximize rectangle with translucent white and draws a bright edge on
        /// its left and top, starting one box width right of the strip's left edge.
        /// </summary>
        void DrawMaxBox(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = GetMaxBox();

            if (m_isMouseInMaxBox)
            {
                //白底
                Color whiteColor = Color.FromArgb(100, Color.White);

                Brush whiteBrush = new SolidBrush(whiteColor);
                g.FillRectangle(whiteBrush, rect);

                //光边
                int miniBoxLeft = m_ParentRect.Width - 93 - m_closeBoxRightMargin + m_miniMaxBoxWidth;
                Color brightColor = Color.FromArgb(190, 190, 255);
                Pen maskMaxBoxPen1 = new Pen(brightColor, 1);
                g.DrawLine(maskMaxBoxPen1, new Point(miniBoxLeft + 1, 1), new Point(miniBoxLeft + 1, m_boxHeight - 1));
                g.DrawLine(maskMaxBoxPen1, new Point(miniBoxLeft + 1, 1), new Point(miniBoxLeft + m_miniMaxBoxWidth - 1, 1));

                maskMaxBoxPen1.Dispose();
                whiteBrush.Dispose();
            }
        }

        /// <summary>
        /// The point list traces the 11 × 9 outer rectangle and then the 5 × 3 inner one;
        /// FillPolygon's default alternate fill mode leaves the inner area unfilled, giving a frame
        /// with a hollow center. Both rectangles are then outlined, and DrawRectangle covers width
        /// + 1 by height + 1 pixels.
        /// </summary>
        void DrawMaxPic(Graphics g)
        {
            Rectangle rect = GetMaxBox();
            Point p = GDITools.GetCenterPoint2(rect);

            int rectWidth = 11;
            int rectHeight = 9;
            int upperLeftX = p.X - 5;
            int upperLeftY = p.Y - 4;

            int insudeRectX = upperLeftX + 3;
            int insudeRectY = upperLeftY + 3;
            int insudeRectWidth = 5;
            int insudeRectHeight = 3;

            List<Point> curPoints = new List<Point>();
            Point p11 = new Point(upperLeftX, upperLeftY);
            Point p21 = new Point(upperLeftX + rectWidth, upperLeftY);
            Point p31 = new Point(upperLeftX + rectWidth, upperLeftY + rectHeight);
            Point p41 = new Point(upperLeftX, upperLeftY + rectHeight);
            Point p51 = new Point(upperLeftX, upperLeftY);
            Point p22 = new Point(insudeRectX, insudeRectY);
            Point p32 = new Point(insudeRectX + insudeRectWidth, insudeRectY);
            Point p42 = new Point(insudeRectX + insudeRectWidth, insudeRectY + insudeRectHeight);
            Point p52 = new Point(insudeRectX, insudeRectY + insudeRectHeight);
            Point p62 = new Point(insudeRectX, insudeRectY);
            curPoints.Add(p11);
            curPoints.Add(p21);
            curPoints.Add(p31);
            curPoints.Add(p41);
            curPoints.Add(p51);
            curPoints.Add(p22);
            curPoints.Add(p32);
            curPoints.Add(p42);
            curPoints.Add(p52);
            curPoints.Add(p62);

            Color curColor = Color.Empty;
            if (m_isMouseInMaxBox)
            {
                curColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                curColor = m_whiteColor4PicDrawing;
            }

            Brush whiteBrush = new SolidBrush(curColor);
            g.FillPolygon(whiteBrush, curPoints.ToArray());
            Rectangle rect1 = new Rectangle(upperLeftX, upperLeftY, rectWidth, rectHeight);

            Color curXColor = m_darkColor4PicDrawing;
            Pen darkPen = new Pen(curXColor, 1);
            g.DrawRectangle(darkPen, rect1);

            Rectangle rect2 = new Rectangle(insudeRectX, insudeRectY, insudeRectWidth, insudeRectHeight);
            g.DrawRectangle(darkPen, rect2);
            darkPen.Dispose();
            whiteBrush.Dispose();
        }

        /// <summary>
        /// Restore glyph: two 9 × 9 squares offset by 3 pixels, the back one up and right at (cx −
        /// 2, cy − 5), the front one drawn second at (cx − 5, cy − 2) so it covers the overlap,
        /// plus a 3 × 3 square inside the front one. Unlike the other glyphs, its fill does not
        /// change on hover.
        /// </summary>
        void DrawMax2Pic(Graphics g)
        {
            Rectangle rect = GetMaxBox();
            Point p = GDITools.GetCenterPoint2(rect);

            int leftRectWidth = 9;
            int leftRectHeight = 9;
            int rightRectWidth = 9;
            int rightRectHeight = 9;

            int upperLeftX = p.X - 5;
            int upperLeftY = p.Y - 2;
            int lowerRightX = p.X - 2;
            int lowerRightY = p.Y - 5;
            int insideRectWidth = 3;
            int insideWidthHeight = 3;

            Color curColor = Color.Empty;
            curColor = m_whiteColor4PicDrawing;

            Brush whiteBrush = new SolidBrush(curColor);

            Color curX1Color = m_darkColor4PicDrawing;
            Pen darkPen = new Pen(curX1Color, 1);

            Rectangle rect1 = new Rectangle(lowerRightX, lowerRightY, leftRectWidth, leftRectHeight);
            g.FillRectangle(whiteBrush, rect1);
            g.DrawRectangle(darkPen, rect1);
            Rectangle rect2 = new Rectangle(upperLeftX, upperLeftY, rightRectWidth, rightRectHeight);
            g.FillRectangle(whiteBrush, rect2);
            g.DrawRectangle(darkPen, rect2);

            Rectangle rect3 = new Rectangle(upperLeftX + 3, upperLeftY + 3, insideRectWidth, insideWidthHeight);
            g.FillRectangle(whiteBrush, rect3);
            g.DrawRectangle(darkPen, rect3);
            darkPen.Dispose();
            whiteBrush.Dispose();
        }

        /// <summary>
        /// Close hit box: 42 × 15 from y = 1, its right edge 6 pixels in from the parent's; at
        /// width 800 it spans x 752 to 793. Rectangle.Contains excludes the right and bottom edges,
        /// so x = 794 is outside.
        /// </summary>
        Rectangle GetCloseBox()
        {
            Rectangle rect = new Rectangle(m_ParentRect.Width - m_closeBoxWidth - m_closeBoxRightMargin + 1,
                1, m_closeBoxWidth - 1, m_boxHeight - 1);

            return rect;
        }

        /// <summary>
        /// Minimize hit box: 23 pixels wide from width − 50 − 43 − 6 + 2, e.g. x 703 to 725 at
        /// width 800, leaving column 726 between it and the maximize box.
        /// </summary>
        Rectangle GetMiniBox()
        {
            Rectangle rect = new Rectangle(m_ParentRect.Width - 2 * m_miniMaxBoxWidth - m_closeBoxWidth - m_closeBoxRightMargin + 2,
                1, m_miniMaxBoxWidth - 2, m_boxHeight - 1);

            return rect;
        }

        /// <summary>
        /// Six-point outline for the minimize highlight, the last repeating the first, with a
        /// 3-pixel chamfer at the bottom-left; at width 800 it runs (702,1), (702,13), (705,16),
        /// (726,16), (726,1). It reaches y = 16, one row below GetMiniBox's bottom.
        /// </summary>
        List<Point> GetMiniBoxPolygon()
        {
            List<Point> curChars = new List<Point>();
            int triWidth = 3;

            int startX = m_ParentRect.Width - 93 - m_closeBoxRightMargin + 1;
            int startY = m_boxHeight;

            Point p1 = new Point(startX, 1);
            Point p2 = new Point(startX, startY - triWidth);
            Point p3 = new Point(startX + triWidth, startY);
            Point p4 = new Point(startX + m_miniMaxBoxWidth - 1, startY);
            Point p5 = new Point(startX + m_miniMaxBoxWidth - 1, 1);
            Point p6 = new Point(startX, 1);
            curChars.Add(p1);
            curChars.Add(p2);
            curChars.Add(p3);
            curChars.Add(p4);
            curChars.Add(p5);
            curChars.Add(p6);

            return curChars;
        }

        /// <summary>
        /// Maximize hit box: 24 pixels wide from width − 25 − 43 − 6 + 1, e.g. x 727 to 750 at
        /// width 800, leaving column 751 before the close box.
        /// </summary>
        Rectangle GetMaxBox()
        {
            Rectangle rect = new Rectangle(m_ParentRect.Width - m_miniMaxBoxWidth - m_closeBoxWidth - m_closeBoxRightMargin + 1,
               1, m_miniMaxBoxWidth - 1, m_boxHeight - 1);

            return rect;
        }

        #endregion

        #region ------- Mouse Actions -------

        /// <summary>
        /// Recomputes all three flags from the current point; since the boxes do not overlap, at
        /// most one ends up true. Nothing is repainted here.
        /// </summary>
        public void OnMouseMove(Point p)
        {
            Rectangle rect = GetCloseBox();
            if (rect.Contains(p))
            {
                m_isMouseInCloseBox = true;
            }
            else
            {
                m_isMouseInCloseBox = false;
            }

            Rectangle miniRect = GetMiniBox();
            if (miniRect.Contains(p))
            {
                m_isMouseInMiniBox = true;
            }
            else
            {
                m_isMouseInMiniBox = false;
            }

            Rectangle maxRect = GetMaxBox();
            if (maxRect.Contains(p))
            {
                m_isMouseInMaxBox = true;
            }
            else
            {
                m_isMouseInMaxBox = false;
            }
        }

        /// <summary>
        /// The point is ignored; leaving the control clears every hover highlight.
        /// </summary>
        public void OnMouseLeave(Point pt)
        {
            m_isMouseInCloseBox = false;
            m_isMouseInMiniBox = false;
            m_isMouseInMaxBox = false;
        }

        /// <returns>是在控制区域内点击的就通知父窗口的mousedown事件，不是就返回</returns>
        public bool OnMouseDown(Point p)
        {
            // True for a press inside any of the three boxes, including the maximize box while it
            // is disabled.
            Rectangle rect = GetCloseBox();
            if (rect.Contains(p))
            {
                return true;
            }

            Rectangle miniRect = GetMiniBox();
            if (miniRect.Contains(p))
            {
                return true;
            }

            Rectangle maxRect = GetMaxBox();
            if (maxRect.Contains(p))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Acts on the release point alone, not on where the press began, and needs Initial to have
        /// run because the parent is used without a check. Close is tested first, then maximize,
        /// then minimize, and each branch returns or ends, so at most one action runs per release.
        /// </summary>
        public void OnMouseUp(Point p)
        {
            Rectangle rect = GetCloseBox();
            if (rect.Contains(p))
            {
                //close
                //Close方法不会强制窗体关闭，而且如果已经重写了OnClosing方法，或者 FormClosing 事件的处理程序将 Cancel 设置为 true，这种强制关闭也会被取消。
                m_parentWindow.Close();
                return;
            }

            Rectangle maxRect = GetMaxBox();

            // With maximize disabled, the release falls through to the minimize test, which cannot
            // match this point, so nothing happens.
            if (maxRect.Contains(p) && m_MaxBoxEnabled)
            {
                //max
                MaximizeForm();
                return;
            }

            Rectangle miniRect = GetMiniBox();
            if (miniRect.Contains(p))
            {
                //min
                m_parentWindow.ExecuteLuaOnMinimizing();
                // The Lua hook runs before the state change; then the state is mirrored and the
                // hover flag cleared, so the next paint shows the button unhovered even without a
                // move or leave event.
                m_parentWindow.WindowState = FormWindowState.Minimized;
                m_formWindowState = m_parentWindow.WindowState;
                m_isMouseInMiniBox = false;
            }
        }

        /// <summary>
        /// Toggles between Normal and Maximized; a Minimized parent is left as it is, but the
        /// mirror and hover flag are still refreshed.
        /// </summary>
        void MaximizeForm()
        {
            if (m_parentWindow.WindowState == FormWindowState.Normal)
            {
                m_parentWindow.WindowState = FormWindowState.Maximized;
            }
            else if (m_parentWindow.WindowState == FormWindowState.Maximized)
            {
                m_parentWindow.WindowState = FormWindowState.Normal;
            }
            m_formWindowState = m_parentWindow.WindowState;
            m_isMouseInMaxBox = false;
        }

        /// <summary>
        /// Releases only the two shared pens; the parent window is not owned here.
        /// </summary>
        public void Dispose()
        {
            m_darkColorPen.Dispose();
            m_whiteColorPen.Dispose();
        }

        #endregion
    }
}
