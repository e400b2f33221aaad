/*
 * Paints the chart control's interactive overlays on top of a cached bitmap and releases the
 * control's resources. CreateBitmap renders each ChartPanel's background, scale and series into
 * imgGraph. Each Draw* method and PaintGraph then copy that bitmap into a BufferedGraphics buffer,
 * add each panel's drawn lines and crosshair, then the title, at most one overlay for the current
 * mouse mode (value box, drag frame, scroll band, selection rectangle or progress bar) and the
 * dynamic divs, and render the buffer to the screen. These methods share refresh_lock, so
 * rebuilding imgGraph and rendering from it never run at the same time, and imgGraph must already
 * exist before any of them draws. GetImage repeats the same layering into a new bitmap instead of
 * the screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DonetStock
{
    /// <summary>
    /// 折线坐标图
    /// </summary>
    public partial class ChartGraph : ContainerControl,IChartGraph
    {
        /// <summary>
        /// Rectangle stored as its four edge coordinates in pixels, in the order left, top, right,
        /// bottom.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        #region 基本设置

        /// <summary>
        /// Draws a box beside the crosshair showing the x-axis key of record vp_index and the value
        /// or values of the selected series at that record. It draws only when selectState is 0 and
        /// exactly one series is selected. Text, border and box size all depend on the series kind
        /// (candle, bar, line or mark).
        /// </summary>
        private void paintValuePanel(Graphics g)
        {
            if (this.selectState == 0)
            {
                if (GetAllSelectedSeries().Count == 1)
                {
                    BaseSeries series = GetAllSelectedSeries()[0];
                    // Record 0 and the last visible record never get a box. For example, with
                    // LastVisibleRecord 100 only indices 1 to 99 pass this check.
                    if (vp_index > 0 && vp_index <= LastVisibleRecord - 1)
                    {
                        Point pt = GetCrossHairPoint();
                        int digit = 2;
                        string calenderFormat = "yyyy-MM-dd hh:mm:ss";
                        bool isMultipleCandle = false;
                        bool isPrimaryCandle = false;
                        // Takes the digit count and calendar format from the panel whose vertical
                        // span holds the crosshair. If no panel matches, the defaults of 2 digits
                        // and the full date-time format stay in effect.
                        foreach (ChartPanel cp in this.dicChartPanel.Values)
                        {
                            if (pt.Y >= cp.Rect.Y && pt.Y <= cp.Rect.Y + cp.Rect.Height)
                            {
                                // Panels with no working height are passed over, so the crosshair
                                // must sit in a panel that has room to draw.
                                if (GetWorkSpaceY(cp.PanelID) > 0)
                                {
                                    digit = series.Digit;
                                    calenderFormat = cp.CalenderScale.CalenderFormat;
                                    isMultipleCandle = cp.IsMultipleCandle;
                                    // Only the first CandleSeries found in the panel is compared:
                                    // the loop stops at it whether or not it matches.
                                    // isPrimaryCandle is true only when that first candle is the
                                    // selected series.
                                    foreach (BaseSeries s in cp.SeriesDic.Values)
                                    {
                                        if (s is CandleSeries)
                                        {
                                            if (s == series)
                                            {
                                                isPrimaryCandle = true;
                                                break;
                                            }
                                            break;
                                        }
                                    }
                                    // The first panel that qualifies ends the search, even if
                                    // later panels overlap the same Y.
                                    break;
                                }
                            }
                        }

                        // vp_index is used directly as a row index of dataSource, so it must be
                        // below the table's row count.
                        DataRow row = this.dataSource.Rows[vp_index];

                        string valueString = xScaleDisplayName + ":" + CommonMethod.GetCalenderFormatTimeKey(row[xScaleField].ToString(), calenderFormat);

                        Font valueFont = new Font("New Times Roman", 10, FontStyle.Bold);
                        // Every text line is measured with the same font. The widest line sets the
                        // box width and the heights add up to the box height.
                        SizeF sizef = g.MeasureString(valueString, valueFont);

                        // Despite its name, sizeHigh holds the widest text width. sizeRowHight
                        // holds the summed line heights.
                        double sizeHigh = 0;
                        double sizeRowHight = 0;
                        List<double> sizeList = new List<double>();
                        Color valueColor = Color.Turquoise;

                        if (series is CandleSeries)
                        {
                            CandleSeries cs = series as CandleSeries;
                            double open = 0, high = 0, low = 0, close = 0;
                            // In a panel with several candles, a non-primary candle shows the
                            // values from the columns named with a "Source" suffix instead of its
                            // plotted columns. If a value fails TryParse, it is shown as 0.
                            if (isMultipleCandle && !isPrimaryCandle)
                            {
                                double.TryParse(row[cs.OpenField + "Source"].ToString(), out open);
                                double.TryParse(row[cs.HighField + "Source"].ToString(), out high);
                                double.TryParse(row[cs.LowField + "Source"].ToString(), out low);
                                double.TryParse(row[cs.CloseField + "Source"].ToString(), out close);
                            }
                            else
                            {
                                double.TryParse(row[cs.OpenField].ToString(), out open);
                                double.TryParse(row[cs.HighField].ToString(), out high);
                                double.TryParse(row[cs.LowField].ToString(), out low);
                                double.TryParse(row[cs.CloseField].ToString(), out close);
                            }

                            // A candle's DisplayName is indexed 0 to 3 for the open, high, low and
                            // close labels, so it needs at least four entries.
                            string openString = cs.DisplayName[0] + ":" + CommonMethod.GetValueByDigit(open, digit, true);
                            valueString += "\r\n" + openString;
                            SizeF sizef1 = g.MeasureString(openString, valueFont);

                            string highString = cs.DisplayName[1] + ":" + CommonMethod.GetValueByDigit(high, digit, true);
                            valueString += "\r\n" + highString;
                            SizeF sizef2 = g.MeasureString(highString, valueFont);

                            string lowString = cs.DisplayName[2] + ":" + CommonMethod.GetValueByDigit(low, digit, true);
                            valueString += "\r\n" + lowString;
                            SizeF sizef3 = g.MeasureString(lowString, valueFont);

                            string closeString = cs.DisplayName[3] + ":" + CommonMethod.GetValueByDigit(close, digit, true);
                            valueString += "\r\n" + closeString;
                            SizeF sizef4 = g.MeasureString(closeString, valueFont);

                            sizeList.AddRange(new double[] { sizef.Width, sizef1.Width, sizef2.Width, sizef3.Width, sizef4.Width });
                            sizeHigh = CommonMethod.GetHighValue(sizeList);
                            sizeRowHight = sizef.Height + sizef1.Height + sizef2.Height + sizef3.Height + sizef4.Height;
                        }
                        else if (series is BarSeries)
                        {
                            BarSeries bs = series as BarSeries;
                            double value = 0;
                            // Bar, line and mark series read the column named after the series
                            // itself.
                            double.TryParse(row[bs.Name].ToString(), out value);

                            string valueStr = bs.DisplayName + ":" + CommonMethod.GetValueByDigit(value, digit, true);
                            valueString += "\r\n" + valueStr;

                            SizeF sizef1 = g.MeasureString(valueStr, valueFont);

                            sizeList.AddRange(new double[] { sizef.Width, sizef1.Width });
                            sizeHigh = CommonMethod.GetHighValue(sizeList);
                            sizeRowHight = sizef.Height + sizef1.Height;
                            valueColor = Color.Yellow;
                        }
                        else if (series is LineSeries)
                        {
                            LineSeries ls = series as LineSeries;
                            double value = 0;
                            double.TryParse(row[ls.Name].ToString(), out value);

                            // When DisplayName is null, the series Name serves as the label.
                            string valueStr = ls.DisplayName == null ? ls.Name + ":" + CommonMethod.GetValueByDigit(value, digit, true) : ls.DisplayName + ":" + CommonMethod.GetValueByDigit(value, digit, true);
                            valueString += "\r\n" + valueStr;

                            SizeF sizef1 = g.MeasureString(valueStr, valueFont);

                            sizeList.AddRange(new double[] { sizef.Width, sizef1.Width });
                            sizeHigh = CommonMethod.GetHighValue(sizeList);
                            sizeRowHight = sizef.Height + sizef1.Height;
                            valueColor = ls.LineColor;
                        }
                        else if (series is MarkSeries)
                        {
                            MarkSeries ms = series as MarkSeries;
                            // An empty mark cell ends the method before anything is drawn, so no
                            // box appears for that record.
                            if (row[ms.Name] is DBNull)
                                return;

                            double value = 0;
                            double.TryParse(row[ms.Name].ToString(), out value);

                            string valueStr = ms.DisplayName == null ? ms.Name + ":" + CommonMethod.GetValueByDigit(value, digit, true) : ms.DisplayName + ":" + CommonMethod.GetValueByDigit(value, digit, true);
                            valueString += "\r\n" + valueStr;

                            SizeF sizef1 = g.MeasureString(valueStr, valueFont);

                            sizeList.AddRange(new double[] { sizef.Width, sizef1.Width });
                            sizeHigh = CommonMethod.GetHighValue(sizeList);
                            sizeRowHight = sizef.Height + sizef1.Height;

                            // The mark type is the text of MarkTypeField parsed as a MarkType
                            // name. Enum.Parse throws on text that is not a MarkType name, and the
                            // dictionary lookup throws if the type has no colour entry.
                            MarkType markType = (MarkType)(Enum.Parse(typeof(MarkType), row[ms.MarkTypeField].ToString()));
                            valueColor = ms.DicMarkColor[markType];
                        }

                        // Adds 4 px of width and 1 px of height around the text. The box's left
                        // edge sits 10 px right of the crosshair with its top at the crosshair's
                        // Y, and the text starts 2 px lower. Continuing the example, the box is
                        // 124 by 76.
                        sizeHigh += 4;
                        sizeRowHight += 1;
                        Rectangle rt = new Rectangle(GetCrossHairPoint().X + 10, GetCrossHairPoint().Y, (int)sizeHigh, (int)sizeRowHight);

                        // The black background at alpha 100 lets the chart show through under the
                        // text.
                        Brush backBrush = new SolidBrush(Color.FromArgb(100, Color.Black));
                        Pen framePen = new Pen(valueColor);
                        Brush textBrush = new SolidBrush(valueColor);
                        g.FillRectangle(backBrush, rt);
                        g.DrawRectangle(framePen, rt);
                        g.DrawString(valueString, valueFont, textBrush,
                            GetCrossHairPoint().X + 10, GetCrossHairPoint().Y + 2);
                        backBrush.Dispose();
                        framePen.Dispose();
                        textBrush.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Draws feedback while something is being resized. When hResizeFlag is positive, a dashed
        /// vertical line runs at the mouse X across the whole control height. It is drawn once per
        /// panel at the same X, so the last panel's inverted colour ends up on top. When
        /// userResizePanel is set, the method highlights whichever panel on either side of the
        /// border holds the crosshair and draws a dashed horizontal line at its Y.
        /// </summary>
        private void paintDragFrame(Graphics g)
        {
            if (this.hResizeFlag > 0)
            {
                Point pt = this.PointToClient(MousePosition);
                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    Pen p = new Pen(CommonMethod.GetReverseColor(cp.BgBeginColor), 2);
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawLine(p, pt.X, 0, pt.X, this.Height);
                    p.Dispose();
                }
            }

            if (this.userResizePanel != null)
            {
                Point pt = GetCrossHairPoint();

                // cp1 becomes the panel that follows userResizePanel in dictionary enumeration
                // order, or stays null if userResizePanel is the last one.
                ChartPanel cp1 = null;
                bool needFind = false;
                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    if (needFind)
                    {
                        cp1 = cp;
                        break;
                    }
                    if (cp == userResizePanel)
                    {
                        needFind = true;
                    }
                }

                bool isContains = false;
                // The panel being resized takes priority. The following panel is tested only when
                // the crosshair is outside it.
                if (userResizePanel.Rect.Contains(pt))
                {
                    isContains = true;

                    Brush bush = new LinearGradientBrush(userResizePanel.Rect, Color.FromArgb(50, CommonMethod.GetReverseColor(userResizePanel.BgBeginColor)), Color.FromArgb(100, CommonMethod.GetReverseColor(userResizePanel.BgEndColor)), 270);
                    g.FillRectangle(bush, userResizePanel.Rect);

                    bush.Dispose();
                }
                else if (cp1 != null)
                {
                    if (cp1.Rect.Contains(pt))
                    {
                        Brush bush = new LinearGradientBrush(cp1.Rect, Color.FromArgb(50, CommonMethod.GetReverseColor(userResizePanel.BgBeginColor)), Color.FromArgb(100, CommonMethod.GetReverseColor(cp1.BgEndColor)), 270);
                        isContains = true;
                        g.FillRectangle(bush, cp1.Rect);

                        bush.Dispose();
                    }
                }

                // The horizontal guide appears only while the pointer is inside one of the two
                // panels that share the border being moved.
                if (isContains)
                {
                    Pen p1 = new Pen(Color.FromArgb(200, Color.White), 2);
                    p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawLine(p1, 0, pt.Y, this.Width, pt.Y);

                    p1.Dispose();
                }
            }
        }

        /// <summary>
        /// Shades the horizontal band between where the scroll drag began (beginPrecinctPoint.X)
        /// and the current mouse X, across the full height of every panel. The mouse X is clamped
        /// to the plotting area first. For example, with leftPixSpace 50 a pointer at X 20 is
        /// treated as 50. If both values are equal, nothing is filled.
        /// </summary>
        public void paintMouseScroll(Graphics g)
        {
            float valueNew = beginPrecinctPoint.X;
            float valueLastest = this.PointToClient(MousePosition).X;

            if (valueLastest < this.leftPixSpace)
                valueLastest = this.leftPixSpace;
            if (valueLastest > this.Width - this.rightPixSpace - this.GetChipTransverseWidth())
                valueLastest = this.Width - this.rightPixSpace - this.GetChipTransverseWidth();

            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                Brush bush = new LinearGradientBrush(cp.Rect, Color.FromArgb(50, CommonMethod.GetReverseColor(cp.BgBeginColor)), Color.FromArgb(50, CommonMethod.GetReverseColor(cp.BgEndColor)), 270);
                if (valueLastest > valueNew)
                {
                    RectangleF rectf = new RectangleF(valueNew, cp.Rect.Y, valueLastest - valueNew, cp.Rect.Height);
                    g.FillRectangle(bush, rectf);
                }
                else if (valueNew > valueLastest)
                {
                    RectangleF rectf = new RectangleF(valueLastest, cp.Rect.Y, valueNew - valueLastest, cp.Rect.Height);
                    g.FillRectangle(bush, rectf);
                }
                bush.Dispose();

            }
        }

        /// <summary>
        /// Draws the rubber-band selection rectangle while the precinct mouse-down or mouse-up flag
        /// is set. As a side effect it stores the current mouse position in endPrecinctPoint, which
        /// other code can read after the drag.
        /// </summary>
        public void PaintPrecinctMouse(Graphics g)
        {
            if (!isPrecinctMouseDown && !isPrecinctMouseUp)
                return;
            if (cpPrecinct == null)
                return;
            Brush bush = new SolidBrush(CommonMethod.GetReverseColor(cpPrecinct.BgEndColor));
            Pen p = new Pen(bush, 1);
            Brush bush1 = new LinearGradientBrush(cpPrecinct.Rect, Color.FromArgb(50, CommonMethod.GetReverseColor(cpPrecinct.BgBeginColor)), Color.FromArgb(50, CommonMethod.GetReverseColor(cpPrecinct.BgEndColor)), 270);

            endPrecinctPoint = this.PointToClient(MousePosition);

            int XPoint = 0;
            int YPoint = 0;
            int Width = 0;
            int Height = 0;

            // Normalises the corners so width and height are never negative, whatever the drag
            // direction. For example, begin (200,150) and end (120,90) give the rectangle
            // (120,90,80,60).
            if (endPrecinctPoint.X > beginPrecinctPoint.X)
            {
                XPoint = beginPrecinctPoint.X;
                Width = endPrecinctPoint.X - XPoint;
            }
            else
            {
                XPoint = endPrecinctPoint.X;
                Width = beginPrecinctPoint.X - XPoint;
            }

            if (endPrecinctPoint.Y > beginPrecinctPoint.Y)
            {
                YPoint = beginPrecinctPoint.Y;
                Height = endPrecinctPoint.Y - YPoint;
            }
            else
            {
                YPoint = endPrecinctPoint.Y;
                Height = beginPrecinctPoint.Y - YPoint;
            }

            Rectangle rect = new Rectangle(XPoint, YPoint, Width, Height);
            // The outline is drawn first, then the translucent gradient fill is painted over it.
            g.DrawRectangle(p, rect);
            g.FillRectangle(bush1, rect);

            bush.Dispose();
            bush1.Dispose();
            p.Dispose();
        }

        /// <summary>
        /// Renders a panel's user-drawn lines into an off-screen bitmap the size of the plotting
        /// width (chip area excluded) by the panel's working height. The bitmap is placed at
        /// leftPixSpace, below the panel's title and top margin. The Bitmap constructor rejects a
        /// zero size, so panels with no width or height are skipped.
        /// </summary>
        private void paintDragLine(Graphics g, ChartPanel cp)
        {
            int width = (int)this.GetNoChipTransverseWidth();
            int height = this.GetWorkSpaceY(cp.PanelID);
            if (width > 0 && height > 0)
            {
                Image image = new Bitmap(width, height);
                Graphics g1 = Graphics.FromImage(image);
                // The sort reorders PaintLineList in place by z-order on every paint, so later
                // items draw over earlier ones.
                cp.PaintLineList.Sort(new PaintLineBase.PaintLineZOrderCompare());
                foreach (PaintLineBase pl in cp.PaintLineList)
                {
                    // Set inside the loop so every line starts with default smoothing, whatever
                    // the previous line left on g1.
                    g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                    pl.DrawToImage(g1);
                }

                g.DrawImage(image, new PointF(leftPixSpace, cp.Rect.Y + cp.TitleHeight + cp.TopMargin));
                g1.Dispose();
                image.Dispose();
            }
        }

        #endregion

        #region 动态可移动层

        /// <summary>
        /// While the graph is not locked, sorts dynamicDivList in place by the JettonOrderCompare
        /// order. Each visible div is then drawn at its Location from a fresh image that is
        /// disposed right after use.
        /// </summary>
        private void paintDynamicDiv(Graphics g)
        {
            if (!this.lockGraph)
            {
                dynamicDivList.Sort(new DynamicDiv.JettonOrderCompare());
                foreach (DynamicDiv div in dynamicDivList)
                {
                    if (div.Visible)
                    {
                        Image image = div.DrawDivToImage();
                        g.DrawImage(image, div.Location);
                        image.Dispose();
                    }
                }
            }
        }
        #endregion

        #region 绘图相关的方法

        /// <summary>
        /// 重绘图像
        /// </summary>
        public void DrawGraph()
        {
            // Repaints the whole client display area from the cached bitmap.
            PaintGraph(this.DisplayRectangle);
        }


        /// <summary>
        /// 重绘图像
        /// </summary>
        /// <param name="drawRectangle">需要重绘的区域</param>
        public void DrawGraph(Rectangle drawRectangle)
        {
            PaintGraph(drawRectangle);
        }

        /// <summary>
        /// 用BufferedGraphics的方式绘图
        /// </summary>
        public void DrawPaintLine()
        {
            // The shared pattern of the Draw* methods works like this: take refresh_lock, allocate
            // a back buffer on a fresh Graphics from CreateGraphics, copy imgGraph at (0,0), layer
            // the per-panel lines and crosshairs, then the title, and draw the dynamic divs last
            // so they sit on top. Render copies the buffer to the screen in one step, which avoids
            // flicker, before the buffer and target are disposed. This method adds no overlay of
            // its own.
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);

                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// Same layering as DrawPaintLine, with the scroll band from paintMouseScroll drawn over
        /// the title and under the dynamic divs.
        /// </summary>
        public void DrawMouseScroll()
        {
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);
                paintMouseScroll(g);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// Same layering, with the selection rectangle from PaintPrecinctMouse drawn over the title
        /// and under the dynamic divs. Calling this also updates endPrecinctPoint.
        /// </summary>
        public void DrawMousePrecinct()
        {
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);
                PaintPrecinctMouse(g);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// Same layering, with the resize guides from paintDragFrame drawn over the title and under
        /// the dynamic divs.
        /// </summary>
        public void DrawDragFrame()
        {
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);
                paintDragFrame(g);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// 用BufferedGraphics的方式绘制信息框
        /// </summary>
        public void DrawValuePanel()
        {
            // Same layering, plus the value box when the graph is not locked. The progress bar is
            // painted after the box, so it covers the box wherever they overlap.
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }


                this.paintTitle(g);
                if (!lockGraph)
                    paintValuePanel(g);

                if (progress != null)
                    progress.Paint(g, this);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// 用BufferedGraphics的方式绘制菜单界面
        /// </summary>
        public void DrawMenu()
        {
            // Draws only the shared layers (bitmap, lines, crosshairs, title, dynamic divs), the
            // same output as DrawCrossHair.
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// Same layering, with the progress bar, when one exists, drawn under the dynamic divs.
        /// </summary>
        public void DrawProcessBar()
        {
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);

                if (progress != null)
                    progress.Paint(g, this);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// Draws only the shared layers, so the crosshair refreshes without any overlay.
        /// </summary>
        public void DrawCrossHair()
        {
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// Unlike the other Draw* methods, this one draws the drag frame after the dynamic divs, so
        /// the guides cover the divs.
        /// </summary>
        public void DrawPart()
        {
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, this.DisplayRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);
                paintDynamicDiv(g);
                paintDragFrame(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        /// <summary>
        /// 强制重绘并且生成一个位图
        /// </summary>
        public void CreateAndDrawGraph()
        {
            // The bitmap must be rebuilt first, because PaintGraph copies imgGraph as its bottom
            // layer.
            CreateBitmap();
            PaintGraph(this.DisplayRectangle);
        }


        /// <summary>
        /// 重绘并且生成一个位图
        /// </summary>
        public void CreateBitmap()
        {
            // Replaces imgGraph with a new bitmap the size of the control, disposing the old one
            // first. Each panel's background, then its scale, then its series are painted in that
            // order, and series are left out while the graph is locked. A control with zero width
            // or height makes the Bitmap constructor throw.
            lock (refresh_lock)
            {
                if (imgGraph != null)
                    imgGraph.Dispose();

                imgGraph = new Bitmap(this.Width, this.Height);
                Graphics g = System.Drawing.Graphics.FromImage(imgGraph);

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintBackGround(g, cp);
                    paintScale(g, cp);
                    if (!lockGraph)
                        paintSeries(g, cp);
                }
            }
        }

        /// <summary>
        /// Builds the same layers as PaintGraph into a new bitmap instead of the screen, rebuilding
        /// imgGraph first. The drag frame and progress bar are included, but the value box, scroll
        /// band and selection rectangle are not. The caller owns the returned image and must
        /// dispose it.
        /// </summary>
        public Image GetImage()
        {
            Image image = new Bitmap(this.Width, this.Height);
            Graphics g = System.Drawing.Graphics.FromImage(image);

            CreateBitmap();
            g.DrawImage(imgGraph, new Point(0, 0));

            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                paintDragLine(g, cp);
                if (!this.lockGraph && showCrossHair)
                {
                    paintCrossHair(g, cp);
                }
            }

            this.paintTitle(g);
            paintDragFrame(g);

            if (progress != null)
                progress.Paint(g, this);

            paintDynamicDiv(g);

            g.Dispose();
            return image;
        }

        /// <summary>
        /// 实际的绘图方法
        /// </summary>
        /// <param name="drawRectangle">需要重绘的区域</param>
        public void PaintGraph(Rectangle drawRectangle)
        {
            // The buffer covers only drawRectangle, yet the bitmap and overlays are still placed
            // in control coordinates from (0,0). The drag frame is drawn before the progress bar
            // and dynamic divs, so both of those cover it.
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics target = this.CreateGraphics();
                BufferedGraphics myBuffer = currentContext.Allocate(target, drawRectangle);
                Graphics g = myBuffer.Graphics;

                g.DrawImage(imgGraph, new Point(0, 0));

                foreach (ChartPanel cp in dicChartPanel.Values)
                {
                    paintDragLine(g, cp);
                    if (!this.lockGraph && showCrossHair)
                    {
                        paintCrossHair(g, cp);
                    }
                }

                this.paintTitle(g);
                paintDragFrame(g);

                if (progress != null)
                    progress.Paint(g, this);

                paintDynamicDiv(g);

                myBuffer.Render();
                myBuffer.Dispose();
                target.Dispose();
            }
        }

        #endregion

        #region 释放资源

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">true=释放托管资源和非托管资源。false=只释放非托管资源。</param>
        protected override void Dispose(bool disposing)
        {
            //loop 放弃
            loopFlag = false;

            // The component container is released only on an explicit Dispose (disposing true),
            // not from the finaliser path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class then releases the control itself.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Signature with no parameters and no return value, matching parameterless drawing methods
        /// such as DrawGraph and DrawCrossHair.
        /// </summary>
        protected delegate void DrawGraphDelegate();

        #region
        /// <summary>
        /// Creates the components container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
