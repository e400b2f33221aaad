/*
 * Paints the cross-hair and the per-panel title rows of the chart control, as part of the partial
 * ChartGraph class. paintCrossHair draws a horizontal and a vertical guide line for one panel,
 * then rounded tip boxes: the date (or chip value) on the calendar scale and the cross-over value
 * on the left and right Y scales. paintTitle walks every panel and draws three things: the chip
 * series caption and values, small draggable series icons packed from the right edge, and legend
 * text wrapped from the left. It also refills objectRectDic with each drawn icon or label
 * rectangle and the series it belongs to. Both methods read shared cross-hair state (crossHair_y,
 * crossOverIndex, showCrossHair) and the layout margins leftPixSpace and rightPixSpace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DonetStock
{
    /// <summary>
    /// ChartGraph
    /// </summary>
    public partial class ChartGraph : ContainerControl, IChartGraph
    {
        /// <summary>
        /// 绘制十字线
        /// </summary>
        /// <param name="g"></param>
        private void paintCrossHair(Graphics g, ChartPanel cp)
        {
            // Nothing is drawn unless the cross-hair is switched on, and inside that nothing is
            // drawn while crossHair_y is -1.
            if (showCrossHair)
            {
                Point p = GetCrossHairPoint();
                if (crossHair_y != -1)
                {
                    // The vertical position always comes from the stored crossHair_y rather than
                    // from GetCrossHairPoint; only the X of that point is used later.
                    p.Y = crossHair_y;
                    // Read from the live mouse position, not from p. It drives the chip-area test
                    // and the centring of the date tip, so those follow the pointer even when the
                    // vertical line snaps to a record.
                    float mouseX = PointToClient(Control.MousePosition).X;
                    // The horizontal line is limited to the band between the bottom of the panel's
                    // title area and the top of the calendar scale, spanning the plot between the
                    // left and right margins.
                    if (p.Y >= cp.Rect.Y + cp.TitleHeight)
                    {
                        if (p.Y <= cp.Rect.Y + cp.Rect.Height - cp.CalenderScale.Height)
                        {
                            g.DrawLine(cp.CrossHair_Pen, leftPixSpace, p.Y, Width - rightPixSpace, p.Y);
                        }
                    }
                    // With scrollCrossFlag set, the vertical line sits on the X of the cross-over
                    // record; otherwise it follows the X returned by GetCrossHairPoint.
                    float crossover_x = GetX(CrossOverIndex);
                    if (!scrollCrossFlag)
                    {
                        crossover_x = p.X;
                    }
                    // The height of a space in the title font gives the same offset paintTitle
                    // uses for its separator line (Rect.Y + 5 + height). The vertical line
                    // therefore starts just under that line instead of crossing the title text.
                    SizeF size = g.MeasureString(" ", cp.TitleFont);
                    bool drawChipCross = false;

                    #region 绘制竖轴

                    // In the chip area (between the no-chip width and the full transverse width,
                    // both offset by leftPixSpace), the vertical line tracks mouseX exactly.
                    // drawChipCross then switches the bottom tip to a chip value.
                    if (cp.ChipsSeries != null && mouseX >= GetNoChipTransverseWidth() + leftPixSpace &&
                        mouseX <= GetTransverseWidth() + leftPixSpace)
                    {
                        g.DrawLine(cp.CrossHair_Pen, mouseX, (cp.Rect.Y + 5) + size.Height, mouseX,
                                   cp.Rect.Y + cp.Rect.Height - cp.CalenderScale.Height);
                        drawChipCross = true;
                    }
                    else
                    {
                        // When there is no valid cross-over record (index below 0, past the last
                        // visible record, or the pointer left of the plot), only the vertical line
                        // is drawn. The method returns early, so neither the date tip nor the
                        // Y-value tips appear.
                        if (crossOverIndex <= -1 || (PointToClient(Control.MousePosition).X < leftPixSpace ||
                                                     crossOverIndex > LastVisibleRecord - 1))
                        {
                            g.DrawLine(cp.CrossHair_Pen, crossover_x, (cp.Rect.Y + 5) + size.Height, crossover_x,
                                       cp.Rect.Y + cp.Rect.Height - cp.CalenderScale.Height);
                            return;
                        }
                        else
                        {
                            // Same line as the early-return branch, drawn for a valid record; the
                            // method then continues on to the tips.
                            var y = cp.Rect.Y + 5 + size.Height;
                            g.DrawLine(cp.CrossHair_Pen, crossover_x, y, crossover_x,
                                       cp.Rect.Y + cp.Rect.Height - cp.CalenderScale.Height);
                        }
                    }

                    #endregion

                    #region 绘制日期显示框

                    // The date tip is drawn only when the calendar scale is visible. Either the
                    // early return or the chip branch guarantees the index used below is at least
                    // 0 and below LastVisibleRecord.
                    if (cp.CalenderScale.Visible)
                    {
                        string tipText = string.Empty;
                        if (drawChipCross)
                        {
                            // In chip mode the tip shows the chip X value at the pointer,
                            // formatted with two decimals.
                            tipText = GetChipXValue(cp.PanelID, mouseX).ToString("0.00");
                        }
                        else
                        {
                            // Otherwise the tip shows the xScaleField value of the cross-over row,
                            // reformatted with the panel's calendar format.
                            tipText = CommonMethod.GetCalenderFormatTimeKey(dataSource.Rows[crossOverIndex][xScaleField]
                                                                       .ToString(),
                                                                            cp.CalenderScale.CalenderFormat);
                        }
                        SizeF timeSize = g.MeasureString(tipText, cp.CalenderScale.TipFont);
                        // The box is centred on mouseX with 2 pixels of padding on each side and
                        // sits 1 pixel below the top of the calendar band. Example: text 60 wide
                        // at mouseX 300 gives x = 300 - 30 - 2 = 268 and width 64.
                        var rect = new RectangleF(mouseX - timeSize.Width / 2 - 2,
                                                  cp.Rect.Y + cp.Rect.Height - cp.CalenderScale.Height + 1,
                                                  timeSize.Width + 4, timeSize.Height + 2);
                        // The rounded path is filled, outlined and disposed before the text is
                        // drawn into the same rectangle, so the text sits on top of the fill.
                        GraphicsPath p1 = CommonMethod.GetRoundRectangle(1, rect);
                        g.FillPath(cp.CalenderScale.Tip_Brush, p1);
                        g.DrawPath(cp.CalenderScale.TipFont_Pen, p1);
                        p1.Dispose();
                        g.DrawString(tipText, cp.CalenderScale.TipFont, cp.CalenderScale.TipFont_Brush, rect);
                    }

                    #endregion

                    #region 绘制横轴Y值

                    // Y-value tips use a narrower band than the horizontal line. The lower limit
                    // also subtracts the calendar BottomMargin, so near the bottom the line can
                    // show without its value tips.
                    if (p.Y >= cp.Rect.Y + cp.TitleHeight)
                    {
                        if (p.Y <=
                            cp.Rect.Y + cp.Rect.Height - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
                        {
                            // One cross-over value feeds both scales; each side formats it with
                            // its own Digit setting.
                            double crossValue = GetCrossOverValue();

                            // The left tip is drawn only when a left margin exists. It is
                            // right-aligned against that margin (x = leftPixSpace - width - 4) and
                            // vertically centred on the line, e.g. height 14 at p.Y 200 puts its
                            // top at 193.
                            if (leftPixSpace != 0)
                            {
                                string tipText = CommonMethod.GetValueByDigit(crossValue, cp.LeftYScale.Digit, true);
                                SizeF yTipSize = g.MeasureString(tipText, cp.LeftYScale.TipFont);
                                var rect = new RectangleF(leftPixSpace - yTipSize.Width - 4, p.Y - yTipSize.Height / 2,
                                                          yTipSize.Width + 4, yTipSize.Height + 1);
                                GraphicsPath p2 = CommonMethod.GetRoundRectangle(1, rect);
                                g.FillPath(cp.LeftYScale.Tip_Brush, p2);
                                g.DrawPath(cp.LeftYScale.TipFont_Pen, p2);
                                p2.Dispose();
                                g.DrawString(tipText, cp.LeftYScale.TipFont, cp.LeftYScale.TipFont_Brush, rect);
                            }
                            // The right tip starts one pixel right of the plot edge and is centred
                            // on the line in the same way.
                            if (rightPixSpace != 0)
                            {
                                string tipText = CommonMethod.GetValueByDigit(crossValue, cp.RightYScale.Digit, true);
                                SizeF yTipSize = g.MeasureString(tipText, cp.RightYScale.TipFont);
                                var rect = new RectangleF(Width - rightPixSpace + 1, p.Y - yTipSize.Height / 2,
                                                          yTipSize.Width + 4, yTipSize.Height + 1);
                                GraphicsPath p3 = CommonMethod.GetRoundRectangle(2, rect);
                                g.FillPath(cp.RightYScale.Tip_Brush, p3);
                                g.DrawPath(cp.RightYScale.TipFont_Pen, p3);
                                p3.Dispose();
                                g.DrawString(tipText, cp.RightYScale.TipFont, cp.RightYScale.TipFont_Brush, rect);
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        #region 绘制标题

        /// <summary>
        /// Redraws every panel's header each paint and rebuilds objectRectDic from scratch, so it
        /// always matches the current layout. Per panel, the order matters: the chip caption first;
        /// then series icons from the right edge, each shrinking xMaxPos; then the separator line
        /// and legend text from leftPixSpace, wrapping when the text reaches xMaxPos.
        /// </summary>
        private void paintTitle(Graphics g)
        {
            // Rectangles from the previous layout are cleared first; otherwise stale positions
            // would stay mapped to series.
            objectRectDic.Clear();
            // Icon size for the draggable series marks; the variable is reused further down for
            // the height of a space.
            SizeF markSize = new SizeF(15, 16);

            foreach (ChartPanel tmpCP in dicChartPanel.Values)
            {
                #region 绘制筹码指标标题栏

                Font tmpFt = tmpCP.TitleFont;
                float xpos = 0f;
                // The chip caption and values start at the left edge of the chip area, not at
                // leftPixSpace.
                if (tmpCP.ChipsSeries != null)
                {
                    float chipWidth = GetChipTransverseWidth();
                    float chipX = leftPixSpace + GetNoChipTransverseWidth();
                    // Chip text is skipped entirely until the window handle exists.
                    if (IsHandleCreated)
                    {
                        xpos = chipX;
                        SizeF size;
                        // A null or empty chip title draws nothing and leaves xpos at the chip
                        // area's left edge.
                        if (tmpCP.ChipsSeries.Title != null
                            && tmpCP.ChipsSeries.Title.Length > 0)
                        {
                            size = g.MeasureString(tmpCP.ChipsSeries.Title, tmpFt);
                            g.DrawString(tmpCP.ChipsSeries.Title, tmpFt, tmpCP.TitleFont_Brush,
                                         new PointF(chipX, tmpCP.Rect.Y + 2));
                            xpos += size.Width + 2;
                        }
                        if (showCrossHair)
                        {
                            try
                            {
                                // Chip values appear only in the panel whose title-to-calendar
                                // band contains crossHair_y.
                                if (crossHair_y >= tmpCP.Rect.Y + tmpCP.TitleHeight &&
                                    crossHair_y <= tmpCP.Rect.Bottom - tmpCP.CalenderScale.Height)
                                {
                                    //筹码显示的左X轴数值
                                    double chipsLeftXValue = tmpCP.ChipsSeries.GetChipsLeftX(crossHair_y);
                                    // CurrentYValue is taken from an entry keyed exactly by
                                    // crossHair_y, left table first, then right; with no entry it
                                    // is set to -1.
                                    if (tmpCP.ChipsSeries.DtLeftX.ContainsKey(crossHair_y))
                                        tmpCP.ChipsSeries.CurrentYValue =
                                            tmpCP.ChipsSeries.DtLeftX[crossHair_y].YValue;
                                    else if (tmpCP.ChipsSeries.DtRightX.ContainsKey(crossHair_y))
                                        tmpCP.ChipsSeries.CurrentYValue =
                                            tmpCP.ChipsSeries.DtRightX[crossHair_y].YValue;
                                    else
                                        tmpCP.ChipsSeries.CurrentYValue = -1;
                                    //筹码显示的右X轴数值
                                    double chipsRightXValue = tmpCP.ChipsSeries.GetChipsRightX(crossHair_y);
                                    //筹码左值
                                    string displayChipLeft = tmpCP.ChipsSeries.LeftField + "=-" +
                                                             CommonMethod.GetValueByDigit(chipsLeftXValue,
                                                                                          tmpCP.ChipsSeries.Digit,
                                                                                          true);
                                    size = g.MeasureString(displayChipLeft, tmpFt);
                                    float startY = tmpCP.Rect.Y + 2;
                                    // If the left value would run past the right margin, it moves
                                    // one line down and restarts at the chip area's left edge.
                                    // Size values are truncated to whole pixels when advancing.
                                    if (xpos + size.Width > Width - rightPixSpace)
                                    {
                                        startY += (int) size.Height + 2;
                                        xpos = chipX;
                                        g.DrawString(displayChipLeft, tmpFt, tmpCP.ChipsSeries.LeftField_Brush,
                                                     new PointF(xpos, startY));
                                        xpos += (int) size.Width + 2;
                                    }
                                    else
                                    {
                                        g.DrawString(displayChipLeft, tmpFt, tmpCP.ChipsSeries.LeftField_Brush,
                                                     new PointF(xpos, startY));
                                        xpos += (int) size.Width + 2;
                                    }
                                    //筹码右值

                                    string displayChipRight = tmpCP.ChipsSeries.RightField + "=" +
                                                              CommonMethod.GetValueByDigit(chipsRightXValue,
                                                                                           tmpCP.ChipsSeries.Digit,
                                                                                           true);
                                    size = g.MeasureString(displayChipRight, tmpFt);
                                    // Same wrapping for the right value. startY only grows, so at
                                    // most two extra lines are used.
                                    if (xpos + size.Width > Width - rightPixSpace)
                                    {
                                        startY += (int) size.Height + 2;
                                        xpos = chipX;
                                        g.DrawString(displayChipRight, tmpFt, tmpCP.ChipsSeries.RightField_Brush,
                                                     new PointF(xpos, startY));
                                    }
                                    else
                                    {
                                        g.DrawString(displayChipRight, tmpFt, tmpCP.ChipsSeries.RightField_Brush,
                                                     new PointF(xpos, startY));
                                        xpos += (int) size.Width + 2;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine(e.Message);
                            }
                        }
                    }
                }

                #endregion

                // Legend text starts at the left margin. xMaxPos is the right limit, excluding the
                // chip area and a 2-pixel gap, and shrinks as icons are placed.
                xpos = leftPixSpace;
                int xMaxPos = Width - rightPixSpace - (int) GetChipTransverseWidth() - 2;
                //绘制标志系列（相当于可左右移动的按钮）
                if (canDragSeries)
                {
                    // Icons are placed right to left in ascending sort order, so the first sorted
                    // series is rightmost. Each icon takes 15 pixels plus a 2-pixel gap. Example:
                    // Width 800, rightPixSpace 60, no chips gives xMaxPos 738; the first icon
                    // spans 723–738 and xMaxPos drops to 721.
                    List<BaseSeries> sortedSeries = GetSortedSeries(tmpCP.PanelID, "ASC");
                    foreach (BaseSeries tmpSeries in sortedSeries)
                    {
                        switch (tmpSeries.SeriesType)
                        {
                            case SeriesType.Candle:
                                var candleSeries = tmpSeries as CandleSeries;
                                var rect1 = new RectangleF(xMaxPos - markSize.Width, tmpCP.Rect.Y + 2, markSize.Width,
                                                           markSize.Height);
                                // The selection highlight behind an icon is drawn only while the
                                // cross-hair is hidden.
                                if (!showCrossHair)
                                {
                                    if (candleSeries.Selected)
                                    {
                                        g.FillRectangle(candleSeries.UpLine_Brush, rect1);
                                        g.DrawRectangle(candleSeries.UpLine_Pen, rect1.X, rect1.Y, rect1.Width,
                                                        rect1.Height);
                                    }
                                }
                                // Candle icon: a down-coloured and an up-coloured wick, each with
                                // a 3x5 body.
                                g.DrawLine(candleSeries.DownLine_Pen, rect1.X + 4, rect1.Y + 6, rect1.X + 4,
                                           rect1.Bottom - 2);
                                g.DrawLine(candleSeries.UpLine_Pen, rect1.X + 9, rect1.Y + 2, rect1.X + 9,
                                           rect1.Bottom - 4);
                                g.FillRectangle(candleSeries.DownLine_Brush, new RectangleF(rect1.X + 3, rect1.Y + 8, 3, 5));
                                g.FillRectangle(candleSeries.UpLine_Brush, new RectangleF(rect1.X + 8, rect1.Y + 4, 3, 5));
                                xMaxPos -= (int) markSize.Width + 2;
                                // The icon rectangle is recorded with its series in objectRectDic.
                                objectRectDic[rect1] = candleSeries;
                                break;
                            case SeriesType.Bar:
                                var barSeries = tmpSeries as BarSeries;
                                var rect2 = new RectangleF(xMaxPos - markSize.Width, tmpCP.Rect.Y + 2, markSize.Width,
                                                           markSize.Height);
                                // The series' own pen is narrowed to 1 for the icon and restored
                                // to its saved width at the end of the case.
                                var w = barSeries.Up_Pen.Width;
                                barSeries.Up_Pen.Width = 1;
                                if (!showCrossHair)
                                {
                                    if (barSeries.Selected)
                                    {
                                        g.FillRectangle(barSeries.Up_TransparentBrush, rect2);
                                        g.DrawRectangle(barSeries.Up_Pen, rect2.X, rect2.Y, rect2.Width, rect2.Height);
                                    }
                                }
                                // Bar icon: three filled bars of different heights, all using the
                                // up line brush.
                                g.FillRectangle(barSeries.Up_LineBrush, rect2.X + 1, rect2.Y + 10, 3,
                                                rect2.Bottom - rect2.Y - 11);
                                g.FillRectangle(barSeries.Up_LineBrush, rect2.X + 6, rect2.Y + 3, 3, rect2.Bottom - rect2.Y - 4);
                                g.FillRectangle(barSeries.Up_LineBrush, rect2.X + 11, rect2.Y + 8, 3,
                                                rect2.Bottom - rect2.Y - 9);
                                xMaxPos -= (int) markSize.Width + 2;
                                objectRectDic[rect2] = barSeries;
                                barSeries.Up_Pen.Width = w;
                                break;
                            case SeriesType.Line:
                                var lineSeries = tmpSeries as LineSeries;
                                // Width and dash style of the line series pen are saved, forced to
                                // 1 and solid for the icon, and restored afterwards.
                                float sw = lineSeries.LinePen.Width;
                                lineSeries.LinePen.Width = 1;
                                var rect3 = new RectangleF(xMaxPos - markSize.Width, tmpCP.Rect.Y + 2, markSize.Width,
                                                           markSize.Height);
                                if (!showCrossHair)
                                {
                                    if (lineSeries.Selected)
                                    {
                                        g.FillRectangle(lineSeries.TransParentLineBrush, rect3);
                                        g.DrawRectangle(lineSeries.LinePen, rect3.X, rect3.Y, rect3.Width, rect3.Height);
                                    }
                                }
                                DashStyle ds = lineSeries.LinePen.DashStyle;
                                lineSeries.LinePen.DashStyle = DashStyle.Solid;
                                // Line icon: three parallel rising strokes stacked 5 pixels apart.
                                g.DrawLine(lineSeries.LinePen, rect3.X + 2, rect3.Y + 5, rect3.X + 12, rect3.Y + 1);
                                g.DrawLine(lineSeries.LinePen, rect3.X + 2, rect3.Y + 10, rect3.X + 12, rect3.Y + 6);
                                g.DrawLine(lineSeries.LinePen, rect3.X + 2, rect3.Y + 15, rect3.X + 12, rect3.Y + 11);
                                lineSeries.LinePen.DashStyle = ds;
                                xMaxPos -= (int) markSize.Width + 2;
                                objectRectDic[rect3] = lineSeries;
                                lineSeries.LinePen.Width = sw;
                                break;
                            case SeriesType.Signal:
                                var signalSeries = tmpSeries as MarkSeries;
                                var rect4 = new RectangleF(xMaxPos - markSize.Width, tmpCP.Rect.Y + 2, markSize.Width,
                                                           markSize.Height);
                                // Both arrow colours are looked up in DicMarkColor. The pens are
                                // created for this icon and disposed at the end of the case.
                                Pen pen1 = new Pen(signalSeries.DicMarkColor[MarkType.UpArrow]);
                                Pen pen2 = new Pen(signalSeries.DicMarkColor[MarkType.DownArrow]);
                                if (!showCrossHair)
                                {
                                    if (signalSeries.Selected)
                                    {
                                        // The highlight brush reuses the up-arrow colour at alpha
                                        // 100 and is disposed right after use.
                                        var tb =
                                            new SolidBrush(Color.FromArgb(100,
                                                                          signalSeries.DicMarkColor[MarkType.UpArrow]));
                                        g.FillRectangle(tb, rect4);
                                        g.DrawRectangle(pen1, rect4.X, rect4.Y, rect4.Width, rect4.Height);
                                        tb.Dispose();
                                    }
                                }
                                //绘制两个标记的形状
                                float pFirstX = rect4.X + 4;
                                float pFirstY = rect4.Y + 4;
                                int pSize = 6;
                                // An up arrow at the icon's top-left (offset 4,4) and a down arrow
                                // shifted by 7,9, both of size 6; each path is disposed after
                                // drawing.
                                GraphicsPath p = (CommonMethod.GetSignalMarkShape(pFirstX, pFirstY, pSize, MarkType.UpArrow));
                                g.DrawPath(pen1, p);
                                p.Dispose();
                                p =
                                    (CommonMethod.GetSignalMarkShape(pFirstX + 7, pFirstY + 9, pSize,
                                                                     MarkType.DownArrow));
                                g.DrawPath(pen2, p);
                                p.Dispose();
                                pen1.Dispose();
                                pen2.Dispose();
                                xMaxPos -= (int) markSize.Width + 2;
                                objectRectDic[rect4] = signalSeries;
                                break;
                        }
                    }
                }

                #region 绘制说明区

                // markSize now holds the height of a space in the title font. The separator line
                // at Rect.Y + 5 + that height matches where the cross-hair's vertical line begins,
                // and it stops before the chip area.
                markSize = g.MeasureString(" ", tmpFt);
                g.DrawLine(tmpCP.Grid_Pen, leftPixSpace, tmpCP.Rect.Y + 5 + markSize.Height,
                           Width - rightPixSpace - GetChipTransverseWidth(), tmpCP.Rect.Y + 5 + markSize.Height);
                // User-defined titles show fixed DisplayTitle texts in list order; no data values
                // are appended in this branch.
                if (tmpCP.UserDefinedTitle)
                {
                    StringFormat sf = new StringFormat();
                    int i = 1;
                    int yPos = tmpCP.Rect.Y + 2;
                    for (int j = 0; j < tmpCP.TitleFieldList.Count; j++)
                    {
                        UserDefinedTitle title = tmpCP.TitleFieldList[j];
                        var fieldName = title.TargetSeriesField;
                        var text = title.DisplayTitle;
                        // Measured with a 1000-pixel layout width and a default StringFormat,
                        // disposed after the loop.
                        SizeF size = g.MeasureString(text, tmpFt, 1000, sf);
                        // i counts title lines. Wrapping stops once MaxTitleLine is exceeded or
                        // the next line would reach the calendar band minus its bottom margin.
                        // Later lines get the full width up to the chip area, since icons sit only
                        // on the first line and the 2-pixel gap is not subtracted again.
                        if ((xpos + size.Width) > xMaxPos)
                        {
                            i++;
                            if (i > tmpCP.MaxTitleLine)
                                break;
                            yPos += (int) size.Height + 2;
                            xpos = leftPixSpace;
                            xMaxPos = Width - rightPixSpace - (int) GetChipTransverseWidth();
                            if (yPos + (int) size.Height >= tmpCP.Rect.Bottom - tmpCP.CalenderScale.Height -
                                tmpCP.CalenderScale.BottomMargin)
                                break;
                        }
                        // The integer rectangle is the objectRectDic key; the float one is the
                        // drawing box.
                        var rect4 = new Rectangle((int) xpos, yPos, (int) size.Width, (int) size.Height);
                        var rect5 = new RectangleF(xpos, yPos, size.Width, size.Height);
                        // A title that still doesn't fit after wrapping is skipped without
                        // advancing xpos.
                        if ((xpos + size.Width) <= xMaxPos)
                        {
                            g.DrawString(text, tmpFt, title.FieldBrush, rect5);
                            if (canDragSeries)
                            {
                                // Candle series are mapped only when the title field is one of
                                // their open, high, low or close fields. Every other series is
                                // assigned unconditionally, so for the same rectangle a later
                                // series in sort order replaces an earlier entry.
                                List<BaseSeries> sortedSeries = GetSortedSeries(tmpCP.PanelID, "ASC");
                                foreach (BaseSeries tmpSeries in sortedSeries)
                                {
                                    if (tmpSeries.SeriesType == SeriesType.Candle)
                                    {
                                        var series = tmpSeries as CandleSeries;
                                        if (series.OpenField == fieldName || series.HighField == fieldName ||
                                            series.LowField == fieldName || series.CloseField == fieldName)
                                            objectRectDic[rect4] = series;
                                    }
                                    else
                                    {
                                        objectRectDic[rect4] = tmpSeries;
                                    }
                                }
                            }
                            xpos += size.Width;
                        }
                    }
                    sf.Dispose();
                }
                else
                {
                    //显示面板标题
                    SizeF markSize1 = g.MeasureString(tmpCP.PanelTitle, tmpFt);
                    if ((xpos + markSize1.Width) <= Width - rightPixSpace - GetChipTransverseWidth())
                        g.DrawString(tmpCP.PanelTitle, tmpFt, tmpCP.TitleFont_Brush, new PointF(xpos, tmpCP.Rect.Y + 02));
                    xpos += markSize1.Width;

                    #region 绘制指标标题

                    DataRow row = null;
                    // Indicator labels with values are drawn only when the data has rows, some
                    // records are visible and the graph is not locked.
                    if (dataSource.Rows.Count > 0 && LastVisibleRecord > 0 & !lockGraph)
                    {
                        //十字线状态时显示
                        int index1 = LastVisibleRecord - 1;
                        if (showCrossHair && crossOverIndex <= LastVisibleRecord)
                        {
                            index1 = crossOverIndex;
                        }
                        if (index1 >= 0 && index1 < dataSource.Rows.Count)
                        {
                            row = dataSource.Rows[index1];
                        }
                        int i = 1;
                        int yPos = tmpCP.Rect.Y + 2;
                        // Labels follow the data table's column order, not series order. Each
                        // column is matched to the first sorted series in this panel that owns it.
                        foreach (DataColumn column in dataSource.Columns)
                        {
                            string fieldName = column.ColumnName;
                            string text = null;
                            bool draw = false;
                            Color curColor = Color.White;
                            BaseSeries curSeries = null;
                            List<BaseSeries> sortedSeries = GetSortedSeries(tmpCP.PanelID, "ASC");
                            foreach (BaseSeries tmpSeries in sortedSeries)
                            {
                                switch (tmpSeries.SeriesType)
                                {
                                    case SeriesType.Candle:

                                        var candleSeries = tmpSeries as CandleSeries;

                                        // For candles, DisplayName entries 0–3 label open, high,
                                        // low and close, each with its own colour. The inner break
                                        // leaves the switch; the check on draw then leaves the
                                        // series loop.
                                        if (candleSeries.DisplayTitleField)
                                        {
                                            if (fieldName == candleSeries.OpenField)
                                            {
                                                curColor = candleSeries.OpenTitleColor;
                                                draw = true;
                                                curSeries = candleSeries;
                                                text = candleSeries.DisplayName[0];
                                                break;
                                            }
                                            else if (fieldName == candleSeries.HighField)
                                            {
                                                curColor = candleSeries.HighTitleColor;
                                                text = candleSeries.DisplayName[1];
                                                draw = true;
                                                curSeries = candleSeries;
                                                break;
                                            }
                                            else if (fieldName == candleSeries.LowField)
                                            {
                                                curColor = candleSeries.LowTitleColor;
                                                text = candleSeries.DisplayName[2];
                                                draw = true;
                                                curSeries = candleSeries;
                                                break;
                                            }
                                            else if (fieldName == candleSeries.CloseField)
                                            {
                                                curColor = candleSeries.CloseTitleColor;
                                                text = candleSeries.DisplayName[3];
                                                draw = true;
                                                curSeries = candleSeries;
                                                break;
                                            }
                                        }
                                        break;
                                    case SeriesType.Bar:
                                        var barSeries = tmpSeries as BarSeries;
                                        // Bar and line series match on Name equal to the column
                                        // name and need a non-null DisplayName; bars use their
                                        // down line colour.
                                        if (barSeries.Name == fieldName && barSeries.DisplayName != null)
                                        {
                                            curColor = barSeries.Down_lineColor;
                                            draw = true;
                                            text = barSeries.DisplayName;
                                            curSeries = barSeries;
                                            break;
                                        }
                                        break;
                                    case SeriesType.Line:
                                        var lineSeries = tmpSeries as LineSeries;
                                        if (lineSeries.Name == fieldName && lineSeries.DisplayName != null)
                                        {
                                            curColor = lineSeries.LineColor;
                                            draw = true;
                                            text = lineSeries.DisplayName;
                                            curSeries = lineSeries;
                                            break;
                                        }
                                        break;
                                    // Signal series never produce a text label.
                                    case SeriesType.Signal:
                                        break;
                                }
                                if (draw)
                                    break;
                            }

                            if (draw)
                            {
                                // Text selection: a null name shows the column name plus a space,
                                // an empty name shows only the value, and any other name is
                                // followed by a space. Example: name "MA5" gives "MA5 " plus the
                                // value formatted with the series Digit.
                                string displayText = fieldName + " ";
                                if (text != null)
                                {
                                    displayText = text + " ";
                                    if (text == string.Empty)
                                        displayText = text;
                                }
                                if (row != null && dataSource.Columns.Contains(fieldName) &&
                                    !(row[fieldName] is DBNull))
                                {
                                    double value2 = 0;
                                    // A value that fails to parse is shown as 0.
                                    double.TryParse(row[fieldName].ToString(), out value2);
                                    displayText += CommonMethod.GetValueByDigit(value2, curSeries.Digit, true);
                                }
                                SizeF size = g.MeasureString(displayText, tmpFt);
                                // Same wrapping and line limits as the user-defined branch.
                                if ((xpos + size.Width) > xMaxPos)
                                {
                                    i++;
                                    if (i > tmpCP.MaxTitleLine)
                                        break;
                                    yPos += (int) size.Height + 2;
                                    xpos = leftPixSpace;
                                    xMaxPos = Width - rightPixSpace - (int) GetChipTransverseWidth();
                                    if (yPos + (int) size.Height >= tmpCP.Rect.Bottom - tmpCP.CalenderScale.Height -
                                        tmpCP.CalenderScale.BottomMargin)
                                        break;
                                }
                                // Only the start position is tested here. After a wrap xpos equals
                                // leftPixSpace, and without a wrap the width check above already
                                // passed.
                                if (xpos <= xMaxPos)
                                {
                                    // A brush is created per label in the matched colour and
                                    // disposed after the label is drawn.
                                    Brush brush_title = new SolidBrush(curColor);
                                    g.DrawString(displayText, tmpFt, brush_title, new PointF(xpos, yPos));
                                    if (curSeries != null)
                                    {
                                        var rect2 = new RectangleF(xpos, yPos, size.Width, size.Height);
                                        objectRectDic[rect2] = curSeries;
                                        // The translucent selection fill is drawn over the text.
                                        // Unlike the icons, it appears whether or not the
                                        // cross-hair is shown.
                                        if (curSeries.Selected)
                                        {
                                            var tb = (new SolidBrush(Color.FromArgb(100, curColor)));
                                            g.FillRectangle(tb, rect2);
                                            tb.Dispose();
                                        }
                                    }
                                    xpos += size.Width;
                                    brush_title.Dispose();
                                }
                            }
                        }
                    }

                    #endregion
                }

                #endregion
            }
        }

        #endregion      
    }
}
