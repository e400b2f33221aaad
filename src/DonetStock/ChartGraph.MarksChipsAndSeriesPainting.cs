/*
 * Paints one chart panel's contents on top of its background: bars, candles and lines in
 * descending ZOrder, an optional chip distribution strip on the right, signal marks and two-point
 * trend lines, candle high/low labels, value marks and event tip icons with their tooltip box.
 * paintSeries is the entry point and sets the order: chips first, then one pass over the visible
 * records for the series, then a second pass for marks, then PaintDoublePoint, then the candle
 * labels and tips. Trend-line painting clears a series' Selected flag whenever the crosshair is
 * shown. Chip bar positions are reset and saved back into the Chips object on each paint.
 */
namespace DonetStock
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public partial class ChartGraph : ContainerControl, IChartGraph
    {
        #region 标记处理
        /// <summary>
        /// Draws one signal shape for one record. The shape comes from
        /// CommonMethod.GetSignalMarkShape, built from the record's x and the y that GetY returns
        /// for its value. The fill is opaque only when the series is selected and no crosshair is
        /// shown; otherwise it is translucent.
        /// </summary>
        private void paintMark(Graphics g, ChartPanel cp, MarkSeries ms, float scaleX, DataRow dr)
        {
            // Both the value column (named by the series Name) and the mark type column must be
            // non-null, or nothing is drawn for this record.
            if ((!(dr[ms.Name] is DBNull)) && (!(dr[ms.MarkTypeField] is DBNull)))
            {
                // Any casing of "HIDE" in the display column suppresses the mark, because the text
                // is upper-cased before comparing. A null display column does not hide it.
                if ((!(dr[ms.MarkDisplayField] is DBNull)) && dr[ms.MarkDisplayField].ToString().ToUpper() == "HIDE")
                {
                    return;
                }
                // The type column must hold the exact name of a MarkType member; any other text
                // makes Enum.Parse throw. The parsed type also selects the color from
                // DicMarkColor, which must contain that key.
                MarkType key = (MarkType) Enum.Parse(typeof(MarkType), dr[ms.MarkTypeField].ToString());
                double value = Convert.ToDouble(dr[ms.Name]);
                Color color = ms.DicMarkColor[key];
                // The shape is a path in chart pixels, so it can be filled and then outlined with
                // the same geometry.
                GraphicsPath signalMarkShape = CommonMethod.GetSignalMarkShape(scaleX, this.GetY(cp.PanelID, value, ms), this.axisSpace, key);
                Brush brush = null;
                Pen pen = new Pen(color);
                // While the crosshair is shown, a selected series loses its selection here and
                // falls through to the translucent fill. This means selection only survives
                // painting when the crosshair is off.
                if (ms.Selected)
                {
                    if (this.showCrossHair)
                    {
                        ms.Selected = false;
                    }
                    else
                    {
                        brush = new SolidBrush(color);
                    }
                }
                // Alpha 100 out of 255 gives the unselected fill about 40% opacity, while the
                // outline pen keeps the full color.
                if (brush == null)
                {
                    brush = new SolidBrush(Color.FromArgb(100, color));
                }
                // The path is filled before it is outlined, so the outline stays visible on top of
                // the fill. The brush, pen and path are all created per call and released right
                // after use.
                g.FillPath(brush, signalMarkShape);
                g.DrawPath(pen, signalMarkShape);
                brush.Dispose();
                pen.Dispose();
                signalMarkShape.Dispose();
            }
        }
        #endregion

        #region 筹码处理
        /// <summary>
        /// Draws the chip distribution in the strip between the non-chip width and the right
        /// margin. Left-side values are drawn as horizontal bars from their GetChipX position in to
        /// the strip's middle, and right-side values the same way. Below the strip go a header
        /// rule, a vertical center axis, "-"/"+" signs and the symmetric ±MaxValue scale labels.
        /// </summary>
        private void paintChips(Graphics g, ChartPanel cp)
        {
            // The strip starts after the left margin plus the full non-chip plotting width, so it
            // sits to the right of the price area.
            float left = this.leftPixSpace + this.GetNoChipTransverseWidth();
            // The bottom edge leaves out the calendar scale at the foot of the panel.
            float bottom = cp.Rect.Bottom - cp.CalenderScale.Height;
            float right = left + this.GetChipTransverseWidth();
            float middle = left + (this.GetChipTransverseWidth() / 2f);
            Chips chipsSeries = cp.ChipsSeries;
            // The height of "0" in the title font is used only as a vertical offset: the header
            // rule sits at that height plus 5 pixels below the panel top.
            SizeF titleSize = g.MeasureString("0", cp.TitleFont);
            float top = cp.Rect.Y + cp.TitleHeight;
            double maxValue = cp.MaxValue[0];
            double minValue = cp.MinValue[0];
            // Saved bar positions from the previous paint are cleared first, so only bars drawn in
            // this paint are stored by SaveChipsLeftX/SaveChipsRightX.
            chipsSeries.ClearX();
            // With a flat range (max equal to min at ZOrder 0), no bars are drawn or saved, but
            // the axis and labels below are still painted.
            if (maxValue != minValue)
            {
                foreach (double value in chipsSeries.LeftValueDt.Keys)
                {
                    float y = this.GetY(cp.PanelID, value, null);
                    // A bar is drawn only if its y lies strictly inside the plot band, shrunk by
                    // TopMargin plus one pixel at both top and bottom. This keeps bars off the
                    // title and the calendar scale.
                    if ((y > (top + cp.TopMargin + 1f)) && (y < (bottom - cp.TopMargin - 1f)))
                    {
                        // The bar runs from the x that GetChipX gives for this price's amount to
                        // the center axis. Its y row is stored as an int together with the amount
                        // and price.
                        g.DrawLine(chipsSeries.LeftPen, this.GetChipX(cp.PanelID, chipsSeries.LeftValueDt[value], chipsSeries.LeftField), y, middle, y);
                        chipsSeries.SaveChipsLeftX((int) y, chipsSeries.LeftValueDt[value], value);
                    }
                }
                // The right-side pass mirrors the left: same y filter, its own pen and field, and
                // positions saved via SaveChipsRightX.
                foreach (double value in chipsSeries.RightValueDt.Keys)
                {
                    float y = this.GetY(cp.PanelID, value, null);
                    if ((y > (top + cp.TopMargin + 1f)) && (y < (bottom - cp.TopMargin - 1f)))
                    {
                        g.DrawLine(chipsSeries.RightPen, this.GetChipX(cp.PanelID, chipsSeries.RightValueDt[value], chipsSeries.RightField), y, middle, y);
                        chipsSeries.SaveChipsRightX((int) y, chipsSeries.RightValueDt[value], value);
                    }
                }
            }
            // The header rule spans the whole strip width at the same height where the center axis
            // starts.
            g.DrawLine(cp.Grid_Pen, left, cp.Rect.Y + titleSize.Height + 5f, right, cp.Rect.Y + titleSize.Height + 5f);
            // The center axis runs 10 pixels past the plot bottom into the calendar scale area.
            g.DrawLine(chipsSeries.YScalePen, middle, cp.Rect.Y + titleSize.Height + 5f, middle, bottom + 10f);
            string minusText = "-";
            string plusText = "+";
            // "-" is measured so that its right edge lands 5 pixels left of the center axis; "+"
            // starts 5 pixels right of it.
            SizeF textSize = g.MeasureString(minusText, cp.CalenderScale.Font);
            g.DrawString(minusText, cp.CalenderScale.Font, cp.CalenderScale.Font_Brush, new PointF(middle - textSize.Width - 5f, cp.Rect.Bottom - cp.CalenderScale.Height));
            g.DrawString(plusText, cp.CalenderScale.Font, cp.CalenderScale.Font_Brush, new PointF(middle + 5f, cp.Rect.Bottom - cp.CalenderScale.Height));
            // The scale is symmetric: the left label is the negated MaxValue and the right label
            // is MaxValue. For example, a MaxValue of 1200 gives labels for -1200 and 1200,
            // formatted with the series Digit.
            string maxText = CommonMethod.GetValueByDigit(chipsSeries.MaxValue, cp.ChipsSeries.Digit, true);
            string minText = CommonMethod.GetValueByDigit(0.0 - chipsSeries.MaxValue, cp.ChipsSeries.Digit, true);
            textSize = g.MeasureString(maxText, cp.CalenderScale.Font);
            g.DrawString(minText, cp.CalenderScale.Font, cp.CalenderScale.Font_Brush, new PointF(left + 2f, cp.Rect.Bottom - cp.CalenderScale.Height + 6f));
            // The max label is measured so it can be right-aligned 2 pixels inside the right
            // margin of the control. The min label is left-aligned 2 pixels inside the strip. Both
            // labels sit 6 pixels below the top of the calendar scale.
            g.DrawString(maxText, cp.CalenderScale.Font, cp.CalenderScale.Font_Brush, new PointF((this.Width - this.rightPixSpace) - 2.0f - textSize.Width, cp.Rect.Bottom - cp.CalenderScale.Height + 6f));
        }
        #endregion

        #region 作图处理

        /// <summary>
        /// Draws extended trend lines for DoublePoint signal series whose DoublePointType is 1, 2
        /// or 3. Each series is drawn onto its own off-screen bitmap the size of the plot work
        /// area. The bitmap edges therefore clip lines extended past the visible area, and the
        /// bitmap is then blitted at the work area's top-left.
        /// </summary>
        private void PaintDoublePoint(Graphics g, ChartPanel cp)
        {
            foreach (BaseSeries series in cp.SeriesDic.Values)
            {
                if (series.SeriesType == SeriesType.Signal)
                {
                    MarkSeries markSeries = series as MarkSeries;
                    if (markSeries.MarkStatus != MarkStatus.DoublePoint)
                    {
                        continue;
                    }
                    // Type 0 (and any value outside 1–3) is handled by the per-record trend-line
                    // code in paintSeries instead.
                    if ((markSeries.DoublePointType != 1) && (markSeries.DoublePointType != 2) && (markSeries.DoublePointType != 3))
                    {
                        continue;
                    }
                    // The bitmap is as wide as the non-chip plotting width and as tall as
                    // GetWorkSpaceY returns. A zero or negative size would make the Bitmap
                    // constructor throw, so such a series is skipped.
                    int imageWidth = (int) this.GetNoChipTransverseWidth();
                    int imageHeight = this.GetWorkSpaceY(cp.PanelID);
                    if ((imageWidth <= 0) || (imageHeight <= 0))
                    {
                        continue;
                    }
                    // A fresh bitmap and Graphics are made for each qualifying series and disposed
                    // after it is drawn onto g.
                    Image image = new Bitmap(imageWidth, imageHeight);
                    Graphics graphics = System.Drawing.Graphics.FromImage(image);
                    graphics.SmoothingMode = SmoothingMode.Default;
                    foreach (string key in markSeries.MarkIndexValue.Keys)
                    {
                        // Each key must have exactly two recorded points, a start and an end;
                        // other counts are skipped.
                        if (markSeries.MarkIndexValue[key].Count != 2)
                        {
                            continue;
                        }
                        double lineBeginValue = markSeries.MarkIndexValue[key][0].Value;
                        double lineEndValue = markSeries.MarkIndexValue[key][1].Value;
                        // A falling line (start value above end value) uses the DownLine color,
                        // and anything else, including equal values, uses UpLine.
                        MarkType lineMarkType = (lineBeginValue > lineEndValue) ? MarkType.DownLine : MarkType.UpLine;
                        Color color = markSeries.DicMarkColor[lineMarkType];
                        Pen pen = new Pen(color);
                        pen.Width = 2f;
                        PointF beginPoint = new PointF(this.GetX(markSeries.MarkIndexValue[key][0].Index), this.GetY(cp.PanelID, lineBeginValue, markSeries));
                        PointF endPoint = new PointF(this.GetX(markSeries.MarkIndexValue[key][1].Index), this.GetY(cp.PanelID, lineEndValue, markSeries));
                        // Two points with the same x would give a vertical line with no defined
                        // slope, so nothing is drawn for them. The Selected reset below still
                        // runs.
                        if (endPoint.X != beginPoint.X)
                        {
                            // The line is expressed as y = slope·x + intercept in chart pixels.
                            // For example, points (100,200) and (150,150) give slope -1 and
                            // intercept 300. With leftPixSpace 50, the left edge point is
                            // (50,250).
                            float slope = (endPoint.Y - beginPoint.Y) / (endPoint.X - beginPoint.X);
                            float intercept = beginPoint.Y - (slope * beginPoint.X);
                            float leftX = this.leftPixSpace;
                            float leftY = (float) ((leftX * slope) + intercept);
                            float rightX = this.GetNoChipTransverseWidth() + this.leftPixSpace;
                            float rightY = (float) ((rightX * slope) + intercept);
                            // All coordinates are shifted left by leftPixSpace and up by the
                            // work-area top (panel Y + TitleHeight + TopMargin), which converts
                            // them into bitmap coordinates.
                            switch (markSeries.DoublePointType)
                            {
                                // Type 1: the line is extended across the whole plot width in both
                                // directions.
                                case 1:
                                    graphics.DrawLine(pen, leftX - this.leftPixSpace, leftY - (cp.Rect.Y + cp.TitleHeight + cp.TopMargin), rightX - this.leftPixSpace, rightY - (cp.Rect.Y + cp.TitleHeight + cp.TopMargin));
                                    break;

                                // Type 2: a ray from the start point extended to the right edge.
                                case 2:
                                    graphics.DrawLine(pen, beginPoint.X - this.leftPixSpace, beginPoint.Y - (cp.Rect.Y + cp.TitleHeight + cp.TopMargin), rightX - this.leftPixSpace, rightY - (cp.Rect.Y + cp.TitleHeight + cp.TopMargin));
                                    break;

                                // Type 3: a ray from the left edge through to the end point.
                                case 3:
                                    graphics.DrawLine(pen, leftX - this.leftPixSpace, leftY - (cp.Rect.Y + cp.TitleHeight + cp.TopMargin), endPoint.X - this.leftPixSpace, endPoint.Y - (cp.Rect.Y + cp.TitleHeight + cp.TopMargin));
                                    break;
                            }
                        }
                        // As in paintMark, showing the crosshair clears the series selection.
                        if (markSeries.Selected && this.showCrossHair)
                        {
                            markSeries.Selected = false;
                        }
                        pen.Dispose();
                    }
                    // The bitmap's top-left is placed back at the work-area origin that was
                    // subtracted when drawing into it.
                    g.DrawImage(image, new PointF((float) this.leftPixSpace, cp.Rect.Y + cp.TitleHeight + cp.TopMargin));
                    graphics.Dispose();
                    image.Dispose();
                }
            }
        }

        /// <summary>
        /// Paints one panel for the visible record range. The chips are drawn first. Then bars,
        /// candles and lines are drawn record by record, in descending ZOrder per record. Line
        /// paths are stroked at the end, followed by marks and trend lines, double-point lines,
        /// candle high/low labels, value marks and event tips.
        /// </summary>
        private void paintSeries(Graphics g, ChartPanel cp)
        {
            // The loops start one record before firstVisibleRecord and stop before
            // LastVisibleRecord. For example, with fields 10 and 50 they cover indexes 9 to 49. A
            // firstVisibleRecord of 0 makes the start -1, which skips painting entirely.
            int firstVisibleRecord = this.firstVisibleRecord - 1;
            int lastVisibleRecord = LastVisibleRecord;
            if (firstVisibleRecord >= 0 && lastVisibleRecord >= 1)
            {
                // Chips are drawn only when a chip percentage is set and the panel has a chip
                // series, and they go underneath everything else.
                if ((this.chipPercent != 0) && (cp.ChipsSeries != null))
                {
                    this.paintChips(g, cp);
                }
                // Each line series accumulates one GraphicsPath across all records through
                // paintLine. The paths are stroked only after the loop, so each line is drawn with
                // a single DrawPath instead of per-record segments.
                Dictionary<LineSeries, GraphicsPath> dictionary = new Dictionary<LineSeries, GraphicsPath>();
                #region 按层次逐一处理每个序列的图形
                for (int idx = firstVisibleRecord; idx < lastVisibleRecord; idx++)
                {
                    this.dataSource.Rows[idx][xScaleField].ToString();
                    DataRow dataRow = this.dataSource.Rows[idx];
                    if (dataRow != null)
                    {
                        // The x position and the series order are recomputed for every record.
                        float scaleX = this.GetX(idx);
                        int bottom = cp.Rect.Y + cp.Rect.Height;
                        // "DESC" ordering by ZOrder, so within a record the series listed later
                        // are drawn over the earlier ones.
                        List<BaseSeries> sortedSeries = GetSortedSeries(cp.PanelID, "DESC");
                        foreach (BaseSeries series in sortedSeries)
                        {
                            // A series whose axis range at its ZOrder is flat (max equal to min)
                            // is skipped entirely for that record.
                            if ((cp.MaxValue[series.ZOrder] - cp.MinValue[series.ZOrder]) != 0.0)
                            {
                                if (series.SeriesType == SeriesType.Bar)
                                {
                                    this.paintBar(g, cp, series as BarSeries, idx, scaleX, dataRow);
                                }
                                else if (series.SeriesType == SeriesType.Candle)
                                {
                                    this.paintCandle(g, cp, series as CandleSeries, idx, scaleX, dataRow);
                                }
                                else if (series.SeriesType == SeriesType.Line)
                                {
                                    LineSeries lineSeries = series as LineSeries;
                                    if (!dictionary.ContainsKey(lineSeries))
                                    {
                                        dictionary[lineSeries] = new GraphicsPath();
                                    }
                                    this.paintLine(g, dictionary[lineSeries], cp, lineSeries, idx, scaleX, bottom, dataRow);
                                }
                            }
                        }
                    }
                }
                // Paths are stroked with each line's own LinePen once all visible records have
                // added their points.
                foreach (LineSeries line in dictionary.Keys)
                {
                    if (dictionary[line] != null)
                    {
                        g.DrawPath(line.LinePen, dictionary[line]);
                    }
                }
                #endregion

                // 在基图上绘制标记


                g.SmoothingMode = SmoothingMode.AntiAlias;
                {
                    {
                        #region 在基图上绘制标记
                        // Second pass over the same record range, with anti-aliasing on, for
                        // signal series. Normal marks go to paintMark. DoublePoint series of type
                        // 0 draw segments described in the record's description column.
                        for (int index = firstVisibleRecord; index < lastVisibleRecord; index++)
                        {
                            this.dataSource.Rows[index][xScaleField].ToString();
                            DataRow row = this.dataSource.Rows[index];
                            if (row != null)
                            {
                                float markX = this.GetX(index);
                                foreach (BaseSeries item in cp.SeriesDic.Values)
                                {

                                    #region 绘制趋势线、箭头标记等几种标记类型，不包括双点标记
                                    if (item.SeriesType == SeriesType.Signal)
                                    {
                                        MarkSeries markSeries = item as MarkSeries;
                                        // Normal status draws a shape per record. DoublePoint of
                                        // types 1–3 is left to PaintDoublePoint after this loop.
                                        if (markSeries.MarkStatus == MarkStatus.Normal)
                                        {
                                            this.paintMark(g, cp, markSeries, markX, row);
                                        }
                                        else if ((markSeries.MarkStatus == MarkStatus.DoublePoint) && (markSeries.DoublePointType == 0))
                                        {
                                            // The description holds entries like
                                            // "key:value;key:value". Each key must match a
                                            // MarkIndexValue entry with exactly two points,
                                            // otherwise it is ignored.
                                            string desc = row[markSeries.MarkDescField].ToString();
                                            if (!string.IsNullOrEmpty(desc))
                                            {
                                                char[] separators = new char[] { ';' };
                                                // Entries are split on ';' and then each entry on
                                                // ':', so a part with no colon, or with more than
                                                // one, fails the Length == 2 test.
                                                foreach (string part in desc.Split(separators))
                                                {
                                                    separators = new char[] { ':' };
                                                    string[] pair = part.Split(separators);
                                                    // Both sides must be non-blank after trimming, but
                                                    // the untrimmed key is what is looked up in
                                                    // MarkIndexValue.
                                                    if (((pair.Length == 2) && (!string.IsNullOrEmpty(pair[0].Trim()) && !string.IsNullOrEmpty(pair[1].Trim()))) && (markSeries.MarkIndexValue.ContainsKey(pair[0]) && (markSeries.MarkIndexValue[pair[0]].Count == 2)))
                                                    {
                                                        // The segment is skipped only when this record is
                                                        // the segment's end index and its start index lies
                                                        // after firstVisibleRecord. For example, with start
                                                        // 20, end 30 and first visible 10, record 30 draws
                                                        // nothing for that key.
                                                        if ((index != markSeries.MarkIndexValue[pair[0]][1].Index) || (markSeries.MarkIndexValue[pair[0]][0].Index <= firstVisibleRecord))
                                                        {
                                                            double lineBeginValue = markSeries.MarkIndexValue[pair[0]][0].Value;
                                                            double lineEndValue = markSeries.MarkIndexValue[pair[0]][1].Value;
                                                            MarkType lineMarkType = (lineBeginValue > lineEndValue) ? MarkType.DownLine : MarkType.UpLine;
                                                            Color color = markSeries.DicMarkColor[lineMarkType];
                                                            Pen pen = new Pen(color);
                                                            pen.Width = 2f;
                                                            // Both x positions are truncated to whole pixels
                                                            // before the slope is taken.
                                                            PointF beginPoint = new PointF((float)(int)this.GetX(markSeries.MarkIndexValue[pair[0]][0].Index), this.GetY(cp.PanelID, lineBeginValue, markSeries));
                                                            PointF endPoint = new PointF((float)(int)this.GetX(markSeries.MarkIndexValue[pair[0]][1].Index), this.GetY(cp.PanelID, lineEndValue, markSeries));
                                                            // Slope is in pixels per pixel along x, and is used
                                                            // below both to slide an endpoint along the line and
                                                            // to recompute y after a horizontal clamp.
                                                            float slope = (endPoint.Y - beginPoint.Y) / (endPoint.X - beginPoint.X);
                                                            // A start value outside the panel's min/max at this
                                                            // ZOrder is moved along the line to the y of that
                                                            // bound, using x = (yBound − endY)/slope + endX. A
                                                            // horizontal line (slope 0) is not moved.
                                                            if (slope != 0f)
                                                            {
                                                                if (lineBeginValue < cp.MinValue[markSeries.ZOrder])
                                                                {
                                                                    beginPoint = new PointF(((this.GetY(cp.PanelID, cp.MinValue[markSeries.ZOrder], markSeries) - endPoint.Y) / slope) + endPoint.X, this.GetY(cp.PanelID, cp.MinValue[markSeries.ZOrder], markSeries));
                                                                }
                                                                else if (lineBeginValue > cp.MaxValue[markSeries.ZOrder])
                                                                {
                                                                    beginPoint = new PointF(((this.GetY(cp.PanelID, cp.MaxValue[markSeries.ZOrder], markSeries) - endPoint.Y) / slope) + endPoint.X, this.GetY(cp.PanelID, cp.MaxValue[markSeries.ZOrder], markSeries));
                                                                }
                                                            }
                                                            // A start left of the first visible record is pulled
                                                            // to that record's x, and its y is recomputed from
                                                            // the end point along the same slope.
                                                            if (beginPoint.X < this.GetX(firstVisibleRecord))
                                                            {
                                                                beginPoint = new PointF(this.GetX(firstVisibleRecord), ((this.GetX(firstVisibleRecord) - endPoint.X) * slope) + endPoint.Y);
                                                            }
                                                            // The end value is clamped to the panel bounds in
                                                            // the same way, but measured from the already
                                                            // adjusted start point.
                                                            if (slope != 0f)
                                                            {
                                                                if (lineEndValue < cp.MinValue[markSeries.ZOrder])
                                                                {
                                                                    endPoint = new PointF(((this.GetY(cp.PanelID, cp.MinValue[markSeries.ZOrder], markSeries) - beginPoint.Y) / slope) + beginPoint.X, this.GetY(cp.PanelID, cp.MinValue[markSeries.ZOrder], markSeries));
                                                                }
                                                                else if (lineEndValue > cp.MaxValue[markSeries.ZOrder])
                                                                {
                                                                    endPoint = new PointF(((this.GetY(cp.PanelID, cp.MaxValue[markSeries.ZOrder], markSeries) - beginPoint.Y) / slope) + beginPoint.X, this.GetY(cp.PanelID, cp.MaxValue[markSeries.ZOrder], markSeries));
                                                                }
                                                            }
                                                            // An end right of the last visible record is pulled
                                                            // back to that record's x, with y = beginY + (xLast
                                                            // − beginX)·slope.
                                                            if (endPoint.X > this.GetX(lastVisibleRecord - 1))
                                                            {
                                                                endPoint = new PointF(this.GetX(lastVisibleRecord - 1), beginPoint.Y - ((beginPoint.X - this.GetX(lastVisibleRecord - 1)) * slope));
                                                            }
                                                            // Same rule as elsewhere: while the crosshair is
                                                            // shown, the series selection is cleared.
                                                            if (markSeries.Selected && this.showCrossHair)
                                                            {
                                                                markSeries.Selected = false;
                                                            }
                                                            // Drawn with a 2-pixel pen in the up or down color;
                                                            // the pen is disposed after each segment.
                                                            g.DrawLine(pen, beginPoint, endPoint);
                                                            pen.Dispose();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }//END 趋势线
                                    #endregion

                                }
                            }
                        }

                        // Double-point types 1–3 are drawn after all per-record marks, while
                        // anti-aliasing is still on.
                        PaintDoublePoint(g, cp);

                        #endregion

                    }
                }
                #region 绘制蜡烛标记
                // Anti-aliasing is switched back off before the candle high/low text is drawn.
                g.SmoothingMode = SmoothingMode.Default;
                foreach (BaseSeries item in cp.SeriesDic.Values)
                {
                    if (item.SeriesType == SeriesType.Candle)
                    {
                        CandleSeries candle = item as CandleSeries;
                        // MaxRecord and MinRecord of -1 mean no high or low record, so the labels
                        // need both to be set and DisplayMaxAndMinText to be on.
                        if (candle.DisplayMaxAndMinText && (candle.MaxRecord != -1) && (candle.MinRecord != -1))
                        {
                            // MaxRecord indexes the full data source, not the visible range, so
                            // the label may be drawn outside the visible area.
                            DataRow maxRow = this.dataSource.Rows[candle.MaxRecord];
                            if (!(maxRow[candle.HighField] is DBNull))
                            {
                                double maxValue = Convert.ToDouble(maxRow[candle.HighField]);
                                float maxX = this.GetX(candle.MaxRecord);
                                float maxY = this.GetY(cp.PanelID, maxValue, candle);
                                // The label text is measured first so it can be placed on
                                // whichever side of the high point fits.
                                SizeF maxSize = g.MeasureString(CommonMethod.GetValueByDigit(maxValue, candle.Digit, true), this.Font);
                                PointF maxPoint = new PointF();
                                // Near the left margin the text starts at the point, and near the
                                // right plot edge (before the chip strip) it ends at the point.
                                // Otherwise it goes to the left of the point in the left half of
                                // the control and to the right in the right half. The top of the
                                // text sits half a text height below the high.
                                if (maxX < (this.leftPixSpace + maxSize.Width))
                                {
                                    maxPoint = new PointF(maxX, maxY + (maxSize.Height / 2f));
                                }
                                else if (maxX > (((this.Width - this.rightPixSpace) - this.GetChipTransverseWidth()) - maxSize.Width))
                                {
                                    maxPoint = new PointF(maxX - maxSize.Width, maxY + (maxSize.Height / 2f));
                                }
                                else if (maxX < (this.Width / 2))
                                {
                                    maxPoint = new PointF(maxX - maxSize.Width, maxY + (maxSize.Height / 2f));
                                }
                                else
                                {
                                    maxPoint = new PointF(maxX, maxY + (maxSize.Height / 2f));
                                }
                                // Label and leader line use the color GetReverseColor returns for
                                // the panel's BgBeginColor.
                                Color reverseColor = CommonMethod.GetReverseColor(cp.BgBeginColor);
                                Brush brush = new SolidBrush(reverseColor);
                                Pen pen = new Pen(reverseColor);
                                g.DrawString(CommonMethod.GetValueByDigit(maxValue, candle.Digit, true), this.Font, brush, maxPoint);
                                // The leader line runs from the high point to the top center of
                                // the label.
                                g.DrawLine(pen, maxX, maxY, maxPoint.X + (maxSize.Width / 2f), maxPoint.Y);
                                brush.Dispose();
                                pen.Dispose();
                            }
                            // The low label uses the same horizontal rules. The text is placed 1.5
                            // text heights above the low, so its bottom sits half a height above
                            // the point.
                            DataRow minRow = this.dataSource.Rows[candle.MinRecord];
                            if (!(minRow[candle.LowField] is DBNull))
                            {
                                double minValue = Convert.ToDouble(minRow[candle.LowField]);
                                SizeF minSize = g.MeasureString(CommonMethod.GetValueByDigit(minValue, candle.Digit, true), this.Font);
                                float minX = this.GetX(candle.MinRecord);
                                float minY = this.GetY(cp.PanelID, minValue, candle);
                                PointF minPoint = new PointF();
                                if (minX < (this.leftPixSpace + minSize.Width))
                                {
                                    minPoint = new PointF(minX, minY - ((minSize.Height * 3f) / 2f));
                                }
                                else if (minX > (((this.Width - this.rightPixSpace) - this.GetChipTransverseWidth()) - minSize.Width))
                                {
                                    minPoint = new PointF(minX - minSize.Width, minY - ((minSize.Height * 3f) / 2f));
                                }
                                else if (minX < (this.Width / 2))
                                {
                                    minPoint = new PointF(minX - minSize.Width, minY - ((minSize.Height * 3f) / 2f));
                                }
                                else
                                {
                                    minPoint = new PointF(minX, minY - ((minSize.Height * 3f) / 2f));
                                }
                                Color minColor = CommonMethod.GetReverseColor(cp.BgBeginColor);
                                Brush minBrush = new SolidBrush(minColor);
                                Pen minPen = new Pen(minColor);
                                g.DrawString(CommonMethod.GetValueByDigit(minValue, candle.Digit, true), this.Font, minBrush, minPoint);
                                // This leader line ends at the bottom center of the label, since
                                // the label sits above the low.
                                g.DrawLine(minPen, minX, minY, minPoint.X + (minSize.Width / 2f), minPoint.Y + minSize.Height);
                                minBrush.Dispose();
                                minPen.Dispose();
                            }
                        }
                    }
                }
                #endregion

                #region 绘制文字标记
                // Third pass over the visible records: value marks stored on candle series and
                // event tip icons, plus the tooltip box for the record under the crosshair.
                for (int index = firstVisibleRecord; index < lastVisibleRecord; index++)
                {
                    string timeKey = this.dataSource.Rows[index][xScaleField].ToString();
                    DataRow tipRow = this.dataSource.Rows[index];
                    if (tipRow != null)
                    {
                        float tipX = this.GetX(index);
                        // The x-scale text is used twice: as a string key for candle MarkValue,
                        // and converted by GetDateTimeByTimeKey into the DateTime key of TipDic.
                        DateTime dateTimeByTimeKey = CommonMethod.GetDateTimeByTimeKey(timeKey);
                        string key = tipRow[this.XScaleField].ToString();
                        foreach (BaseSeries item in cp.SeriesDic.Values)
                        {
                            if (item is CandleSeries)
                            {


                                CandleSeries candle = item as CandleSeries;
                                // Only candle series carry value marks, keyed by the record's
                                // x-scale text.
                                if (candle.MarkValue.ContainsKey(key))
                                {
                                    double markValue = candle.MarkValue[key];
                                    float markY = this.GetY(cp.PanelID, markValue, candle);
                                    SizeF markSize = g.MeasureString(CommonMethod.GetValueByDigit(markValue, candle.Digit, true), this.Font);
                                    PointF markPoint = new PointF();
                                    // Same left/right placement as the high/low labels, using the
                                    // record's x and the mark value's y.
                                    if (tipX < (this.leftPixSpace + markSize.Width))
                                    {
                                        markPoint = new PointF(tipX, markY + (markSize.Height / 2f));
                                    }
                                    else if (tipX > (((this.Width - this.rightPixSpace) - this.GetChipTransverseWidth()) - markSize.Width))
                                    {
                                        markPoint = new PointF(tipX - markSize.Width, markY + (markSize.Height / 2f));
                                    }
                                    else if (tipX < (this.Width / 2))
                                    {
                                        markPoint = new PointF(tipX - markSize.Width, markY + (markSize.Height / 2f));
                                    }
                                    else
                                    {
                                        markPoint = new PointF(tipX, markY + (markSize.Height / 2f));
                                    }
                                    Color markColor = CommonMethod.GetReverseColor(cp.BgBeginColor);
                                    Brush markBrush = new SolidBrush(markColor);
                                    Pen markPen = new Pen(markColor);
                                    // If the label would start above the plot top or below the
                                    // middle of the plot area, it is moved above the point. Its
                                    // text is drawn two heights above the mark, and the leader
                                    // ends at the text's bottom. Otherwise the label hangs below,
                                    // as for the high label.
                                    if (((markPoint.Y < (cp.Rect.Y + cp.TitleHeight)) || (markPoint.Y > ((cp.Rect.Y + cp.TitleHeight) + (((cp.Rect.Height - cp.CalenderScale.Height) - cp.TitleHeight) / 2f)))))
                                    {
                                        markPoint.Y = markY - markSize.Height;
                                        g.DrawString(CommonMethod.GetValueByDigit(markValue, candle.Digit, true), this.Font, markBrush, new PointF(markPoint.X, markPoint.Y - markSize.Height));
                                        g.DrawLine(markPen, tipX, markY, markPoint.X + (markSize.Width / 2f), markPoint.Y);
                                    }
                                    else
                                    {
                                        g.DrawString(CommonMethod.GetValueByDigit(markValue, candle.Digit, true), this.Font, markBrush, markPoint);
                                        g.DrawLine(markPen, tipX, markY, markPoint.X + (markSize.Width / 2f), markPoint.Y);
                                    }
                                    markBrush.Dispose();
                                    markPen.Dispose();
                                }
                            }
                        }
                        // Event tips are looked up by the record's DateTime; an empty list draws
                        // nothing.
                        if (cp.EventTipSeries.TipDic.ContainsKey(dateTimeByTimeKey))
                        {
                            List<object[]> tips = cp.EventTipSeries.TipDic[dateTimeByTimeKey];
                            if (tips.Count > 0)
                            {
                                g.SmoothingMode = SmoothingMode.AntiAlias;
                                // The icon is a 6-pixel circle centered on the record's x, just
                                // above the plot top under the title.
                                RectangleF rect = new RectangleF(tipX - 3f, cp.Rect.Y + cp.TitleHeight - 6f, 6f, 6f);
                                Color penColor = cp.EventTipSeries.InfoBombColor;
                                // The icon takes TipBgColor instead of InfoBombColor when the
                                // crosshair is on this record.
                                if (this.showCrossHair && (this.crossOverIndex == index))
                                {
                                    penColor = cp.EventTipSeries.TipBgColor;
                                }
                                Pen tipPen = new Pen(penColor);
                                Brush tipBrush = new SolidBrush(penColor);
                                g.FillEllipse(tipBrush, rect);
                                // Vertical, horizontal and two diagonal strokes are drawn across
                                // the circle, each reaching a pixel beyond it.
                                g.DrawLine(tipPen, tipX, rect.Top - 1f, tipX, rect.Bottom + 1f);
                                g.DrawLine(tipPen, tipX - 4f, rect.Top + 3f, tipX + 4f, rect.Top + 3f);
                                g.DrawLine(tipPen, tipX - 4f, rect.Top - 1f, tipX + 4f, rect.Bottom + 1f);
                                g.DrawLine(tipPen, tipX - 4f, rect.Bottom + 1f, tipX + 4f, rect.Top - 1f);
                                // The tooltip box appears only for the record under the crosshair.
                                // Its width is the widest tip text and its height is the sum of
                                // all text heights, each measured in the same 10-point font used
                                // to draw it.
                                if (this.showCrossHair && (this.crossOverIndex == index))
                                {
                                    Brush textBrush = new SolidBrush(cp.EventTipSeries.TipTextColor);
                                    float width = 0f;
                                    float height = 0f;
                                    // Only the first element of each tip entry is shown, through
                                    // ToString.
                                    for (int i = 0; i < tips.Count; i++)
                                    {
                                        string tipText = tips[i][0].ToString();
                                        SizeF tipSize = g.MeasureString(tipText, new Font("宋体", 10f));
                                        if (i == 0)
                                        {
                                            width = tipSize.Width;
                                        }
                                        else if (tipSize.Width > width)
                                        {
                                            width = tipSize.Width;
                                        }
                                        height += tipSize.Height;
                                    }
                                    tipPen.DashStyle = DashStyle.Dash;
                                    // The box sits 2 pixels right of the left margin and 5 pixels
                                    // below the plot top, whatever the record's x.
                                    float textY = (cp.Rect.Y + cp.TitleHeight) + 5f;
                                    float textX = this.leftPixSpace + 2;
                                    // The box is filled with the icon brush, which at this point
                                    // holds TipBgColor, and is made one pixel narrower and shorter
                                    // than the measured text.
                                    g.FillRectangle(tipBrush, textX, textY, width - 1f, height - 1f);
                                    textY += 2f;
                                    // Lines are stacked from 2 pixels below the box top, each
                                    // advancing by its own measured height.
                                    for (int j = 0; j < tips.Count; j++)
                                    {
                                        string s = tips[j][0].ToString();
                                        SizeF size = g.MeasureString(s, new Font("宋体", 10f));
                                        g.DrawString(s, new Font("宋体", 10f), textBrush, new PointF(textX, textY));
                                        textY += size.Height;
                                    }
                                    textBrush.Dispose();
                                }
                                g.SmoothingMode = SmoothingMode.Default;
                                tipPen.Dispose();
                                tipBrush.Dispose();
                            }
                        }
                    }

                }
                #endregion

            }
        }
        #endregion
    }
}
