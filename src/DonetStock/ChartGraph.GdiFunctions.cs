/*
 * Draws one stock chart panel with GDI+: the date axis along the bottom, the left and right value
 * scales with their grid lines, and, for each record, a bar, a candlestick or one segment of a
 * line series. Every method reads shared control state, such as the data table, the visible record
 * range, axisSpace, the left and right pixel margins and the chip area width, and turns record
 * indices and values into pixels through GetX and GetY. paintScale is called per panel, while
 * paintBar, paintCandle and paintLine each handle a single record index. paintLine adds its
 * segments to a GraphicsPath supplied by the caller instead of stroking them. Selected series get
 * small square markers, and while the crosshair is shown, drawing a selected series clears its
 * Selected flag instead.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DonetStock
{
    public partial class ChartGraph : ContainerControl, IChartGraph
    {
        #region GDI Functions


        /// <summary>

        /// Paints the scale for stock

        /// </summary>

        /// <param name="g">The graphics.</param>

        /// <param name="cp">Cp.</param>

        private void paintScale(Graphics g, ChartPanel cp)
        {
            // Used only to measure label text. It is disposed at the end of the method, so every
            // path through the method has to reach that last statement.
            StringFormat st = new StringFormat();

            // startY and spaceValue are filled by CommonMethod.GridScale through ref. Each scale
            // below uses them as the first grid value and the step between grid values.
            double startY = 0;

            double spaceValue = 0;

            // Estimated number of grid lines, recomputed separately for the left scale and the
            // right scale from each scale's font height.
            int line_count = 0;

            // Bottom edge of the panel in control coordinates. The date axis takes up the band
            // CalenderScale.Height pixels above this edge.
            int bottomY = cp.Rect.Y + cp.Rect.Height;

            // Height of the plotting area in pixels. Dividing it by a text line height gives how
            // many scale labels could fit.
            int workSpaceY = GetWorkSpaceY(cp.PanelID);

            //底部日期的绘制

            if (cp.CalenderScale.Visible && this.Height >= cp.CalenderScale.Height + cp.CalenderScale.BottomMargin)
            {

                // Horizontal divider between the plotting area and the date band. It is drawn only
                // when the control is tall enough to hold the band and its margin.
                g.DrawLine(cp.CalenderScale.ScalePen, 0, bottomY - cp.CalenderScale.Height, this.Width, bottomY - cp.CalenderScale.Height);

                const string FULL_DATE_FORMAT = "yyyy-MM-dd "; // displayed without the time (we won't be displaying the time)!
                // previousKeyData starts as eight '#' characters, so the first prefix comparison
                // against a real date key fails and the full date format is used.
                const string SIMPLE_DATE_FORMAT_DB = "########";

                // Start at one record before the first visible record so we can do a check of whether the decimal location is updated or ended.

                int startVisibleRecordIndex = (firstVisibleRecord - 1);

                // The loop runs from one record before the first visible record up to, but not
                // including, LastVisibleRecord.
                int endVisibleRecordIndex = LastVisibleRecord;

                // When firstVisibleRecord is 0 the start index is -1, and the whole date axis loop
                // is skipped.
                if (startVisibleRecordIndex >= 0)
                {

                    // Assume we are using the standard dates

                    string formatForDate = FULL_DATE_FORMAT;

                    // The previous data date is used to detect if we're still in the same date. At the beginning we'll use a fake date to force at least one update.

                    string previousKeyData = SIMPLE_DATE_FORMAT_DB;

                    // Holds the right edge of the last date label drawn for this panel. A new
                    // label is drawn only when it starts more than 20 pixels past that edge.
                    Dictionary<ChartPanel, float> paintLineBorder = new Dictionary<ChartPanel, float>();

                    // Loop through the data

                    for (int i = startVisibleRecordIndex; i < endVisibleRecordIndex; i++)
                    {

                        //当前日期

                        string currentKeyDate = dataSource.Rows[i][xScaleField].ToString();

                        DataRow curRow = dataSource.Rows[i];

                        if (curRow != null)
                        {
                            // 起始x坐标

                            float startX = GetX(i);

                            // 日期的格式化

                            string currentDateFormat = cp.CalenderScale.CalenderFormat;

                            //日期代表的字符串

                            string calenderTimeKey;

                            //如果日期格式匹配

                            if (cp.CalenderScale.SimpleDateFormat && currentDateFormat.StartsWith(formatForDate)
                                && currentKeyDate.StartsWith(previousKeyData.Substring(0, 8)))
                            {
                                // When the simple format is on and this key shares its first 8
                                // characters with the last labelled key, the leading full-date
                                // part is removed from the format, so only the remaining fields
                                // are shown. previousKeyData must be at least 8 characters long,
                                // or Substring throws.
                                currentDateFormat = currentDateFormat.Replace(formatForDate, "");

                            }

                            //格式化日期
                            calenderTimeKey = CommonMethod.GetCalenderFormatTimeKey(currentKeyDate, currentDateFormat);

                            //现在日期字符串

                            SizeF currentKeyDateSize = g.MeasureString(calenderTimeKey, cp.CalenderScale.Font);

                            // showStrTop is the panel bottom. Ticks run from the top of the date
                            // band down 6 pixels, and the label text sits just below the tick.
                            int showStrTop = cp.Rect.Y + cp.Rect.Height;

                            //显示第一条数据的日期

                            if (i == firstVisibleRecord - 1)
                            {

                                // 修改成当前的日期

                                previousKeyData = currentKeyDate;

                                // 画底部的那条竖线

                                g.DrawLine(cp.CalenderScale.ScalePen, startX, showStrTop - cp.CalenderScale.Height, startX, showStrTop - cp.CalenderScale.Height + 6);

                                // 画底部的日期文本

                                g.DrawString(calenderTimeKey, cp.CalenderScale.Font, cp.CalenderScale.Font_Brush,

                                    new PointF(startX - currentKeyDateSize.Width / 2, showStrTop - cp.CalenderScale.Height + 6));

                                // The first iteration always takes this branch, because i starts
                                // at firstVisibleRecord - 1. That guarantees the dictionary entry
                                // exists before the else-if below reads it.
                                paintLineBorder[cp] = startX + currentKeyDateSize.Width / 2;

                            }

                            //显示了第一条以外的数据

                            else if (startX - currentKeyDateSize.Width / 2 - 20 > paintLineBorder[cp])
                            {

                                // 修改成当前的日期

                                previousKeyData = currentKeyDate;

                                // 如果没有筹码线则全部显示

                                if (chipPercent == 0)
                                {

                                    // With no chip area, every label that passes the spacing test
                                    // is drawn. Example: last right edge 100 and a 40-pixel-wide
                                    // label at startX 150 gives 150 - 20 - 20 = 110, which is more
                                    // than 100, so the label is drawn.
                                    g.DrawString(calenderTimeKey, cp.CalenderScale.Font, cp.CalenderScale.Font_Brush,

                                         new PointF(startX - currentKeyDateSize.Width / 2, showStrTop - cp.CalenderScale.Height + 6));

                                }

                                //否则没有筹码线的区域全部显示

                                else if (startX + currentKeyDateSize.Width / 2 <= GetNoChipTransverseWidth() + leftPixSpace)
                                {

                                    // With a chip area, a label is drawn only if its right edge
                                    // stays inside the non-chip width plus the left margin. The
                                    // long tick and the border update below still happen either
                                    // way.
                                    g.DrawString(calenderTimeKey, cp.CalenderScale.Font, cp.CalenderScale.Font_Brush,

                                        new PointF(startX - currentKeyDateSize.Width / 2, showStrTop - cp.CalenderScale.Height + 6));

                                }

                                // The border is moved even when the label text was held back by
                                // the chip area, so later labels keep the same spacing.
                                g.DrawLine(cp.CalenderScale.ScalePen, startX, showStrTop - cp.CalenderScale.Height, startX, showStrTop - cp.CalenderScale.Height + 6);

                                // previousKeyData was updated in this branch too, so the prefix
                                // test above always compares against the key of the last label
                                // position.
                                paintLineBorder[cp] = startX + currentKeyDateSize.Width / 2;

                            }

                            // 如果出现日期覆盖的情况不显示日期

                            else
                            {

                                // 画日期竖线

                                g.DrawLine(cp.CalenderScale.ScalePen, startX, showStrTop - cp.CalenderScale.Height, startX, showStrTop - cp.CalenderScale.Height + 3);

                            }

                        }

                    }

                }

            }

            //左右Scale及左边的空行以及右边的空行

            bool SetHightValue = false;

            // Left scale. It is drawn only when a left margin exists and fits inside the control.
            if (leftPixSpace != 0 && leftPixSpace <= this.Width)
            {

                if (leftPixSpace <= this.Width)
                {

                    g.DrawLine(cp.LeftYScale.ScalePen, leftPixSpace, cp.Rect.Y + 1, leftPixSpace, bottomY - cp.CalenderScale.Height);

                }

                // While the graph is locked, only the vertical axis line is drawn, with no labels,
                // ticks or grid.
                if (!lockGraph)
                {

                    Font scaleFont = cp.LeftYScale.Font;

                    SizeF spaceSize = g.MeasureString(" ", scaleFont, 1000, st);

                    // Example: workSpaceY 300 and a line height of 15 give (int)20, then 20 * 40 /
                    // 30 = 26 in integer arithmetic. That count goes to GridScale as the number of
                    // lines wanted.
                    line_count = (int)(workSpaceY / spaceSize.Height) * 40 / 30;

                    // The bounds come from index 0 of the panel's MinValue and MaxValue arrays, so
                    // both scales follow the first series range.
                    CommonMethod.GridScale(cp.MinValue[0], cp.MaxValue[0], line_count, ref startY, ref spaceValue, cp.LeftYScale.Tick);

                    int length = 0;

                    int gridIntervalCount = cp.GridInterval;

                    List<double> gridValues = new List<double>();

                    // Collects the grid values strictly above the minimum and up to and including
                    // the maximum. The loop ends only if GridScale returns a positive spaceValue.
                    while (startY <= cp.MaxValue[0])
                    {

                        if (startY > cp.MinValue[0])
                        {

                            gridValues.Add(startY);

                        }

                        startY += spaceValue;

                        length++;

                    }

                    for (int i = 0; i < gridValues.Count; i++)
                    {

                        // Labelled values are every GridInterval-th entry (i + 1 divisible by the
                        // interval), never index 0. If there are fewer values than the interval,
                        // only the last one is labelled. Example: interval 3 with 7 values labels
                        // i = 2 and i = 5. Every other value gets a 5-pixel minor tick. A
                        // GridInterval of 0 makes the modulo throw.
                        if ((gridValues.Count < gridIntervalCount && i == gridValues.Count - 1) ||

                            !(i == 0) && ((i + 1) % gridIntervalCount == 0))
                        {

                            // The value is formatted with the scale's Digit setting. The measured
                            // size is then used to right-align the label against the 10-pixel
                            // major tick.
                            string sValue = CommonMethod.GetValueByDigit(gridValues[i], cp.LeftYScale.Digit, true);

                            spaceSize = g.MeasureString(sValue, scaleFont, 1000, st);

                            g.DrawLine(cp.LeftYScale.ScalePen, leftPixSpace - 10, GetY(cp.PanelID, gridValues[i], null),

                                leftPixSpace, GetY(cp.PanelID, gridValues[i], null));

                            if (cp.LeftYScale.DecimalStyle == DecimalStyle.Common)
                            {

                                g.DrawString(sValue, scaleFont, cp.LeftYScale.Font_Brush,

                                    new System.Drawing.RectangleF(leftPixSpace - 10 - spaceSize.Width, GetY(cp.PanelID, gridValues[i], null) - spaceSize.Height / 2, spaceSize.Width, spaceSize.Height));

                            }

                            // 小数点加下划线的形式

                            else if (cp.LeftYScale.DecimalStyle == DecimalStyle.UnderLine)
                            {

                                // Underline style splits the text at the decimal point and drops
                                // empty parts. "12.50" draws "12" in the normal font and "50"
                                // underlined just after it. The dot itself is not drawn, and a
                                // value with no dot draws only the first part.
                                string[] valueArr = sValue.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);

                                SizeF valueSize = new System.Drawing.SizeF();

                                // 小数点前面的数字
                                if (valueArr.Length >= 1)
                                {

                                    g.DrawString(valueArr[0], scaleFont, cp.LeftYScale.Font_Brush,

                                        leftPixSpace - 10 - spaceSize.Width, GetY(cp.PanelID, gridValues[i], null) - spaceSize.Height / 2);

                                }

                                // 小数点后面的数字
                                if (valueArr.Length >= 2)
                                {

                                    Font underLineFont = CommonMethod.AddUnderLineToFont(scaleFont);

                                    valueSize = g.MeasureString(valueArr[0], scaleFont, 1000, st);

                                    // The fractional part is placed right after the measured width
                                    // of the integer part, starting from the same left edge as the
                                    // integer part.
                                    g.DrawString(valueArr[1], underLineFont, cp.LeftYScale.Font_Brush,

                                        leftPixSpace - 10 - spaceSize.Width + valueSize.Width, GetY(cp.PanelID, gridValues[i], null) - spaceSize.Height / 2);

                                }

                            }

                            // Tells the right scale that grid lines were already drawn for this
                            // panel.
                            SetHightValue = true;

                            // 画网格
                            if (cp.ShowGrid)
                            {

                                // Grid lines run from the left margin to the start of the chip
                                // area, or to the right margin when there is no chip area.
                                g.DrawLine(cp.Grid_Pen, leftPixSpace, GetY(cp.PanelID, gridValues[i], null),

                                 this.Width - rightPixSpace - GetChipTransverseWidth(), GetY(cp.PanelID, gridValues[i], null));

                            }

                        }

                        else
                        {

                            g.DrawLine(cp.LeftYScale.ScalePen, leftPixSpace - 5, GetY(cp.PanelID, gridValues[i], null),

                                leftPixSpace, GetY(cp.PanelID, gridValues[i], null));

                        }

                    }

                }

            }

            // Right scale. It mirrors the left scale, but ticks and labels extend rightwards from
            // the right margin line, so the labels are left-aligned.
            if (rightPixSpace != 0 && rightPixSpace <= this.Width)
            {

                // The right axis line is drawn only if it does not fall left of the left margin.
                if (this.Width - rightPixSpace >= leftPixSpace)
                {

                    g.DrawLine(cp.RightYScale.ScalePen, this.Width - rightPixSpace, cp.Rect.Y + 1, this.Width - rightPixSpace, bottomY - cp.CalenderScale.Height);

                }

                if (!lockGraph)
                {

                    Font scaleFont = cp.RightYScale.Font;

                    SizeF spaceSize = g.MeasureString(" ", scaleFont, 1000, st);

                    line_count = (int)(workSpaceY / spaceSize.Height) * 40 / 30;

                    // GridScale is called again with the right scale's tick setting, and it
                    // overwrites startY and spaceValue. The left scale has already used up the
                    // earlier values.
                    CommonMethod.GridScale(cp.MinValue[0], cp.MaxValue[0], line_count, ref startY, ref spaceValue, cp.RightYScale.Tick);

                    int length = 0;

                    int gridIntervalCount = cp.GridInterval;

                    List<double> gridValues = new List<double>();

                    while (startY <= cp.MaxValue[0])
                    {

                        if (startY > cp.MinValue[0])
                        {

                            gridValues.Add(startY);

                        }

                        startY += spaceValue;

                        length++;

                    }

                    for (int i = 0; i < gridValues.Count; i++)
                    {

                        if ((gridValues.Count < gridIntervalCount && i == gridValues.Count - 1) ||

                            !(i == 0) && ((i + 1) % gridIntervalCount == 0))
                        {

                            string sValue = CommonMethod.GetValueByDigit(gridValues[i], cp.RightYScale.Digit, true);

                            g.DrawLine(cp.RightYScale.ScalePen, this.Width - rightPixSpace, GetY(cp.PanelID, gridValues[i], null),

                                this.Width - rightPixSpace + 10, GetY(cp.PanelID, gridValues[i], null));

                            // The decimal style for right-scale labels is taken from LeftYScale,
                            // so both scales always share one style.
                            if (cp.LeftYScale.DecimalStyle == DecimalStyle.Common)
                            {

                                g.DrawString(sValue, scaleFont, cp.RightYScale.Font_Brush, this.Width - rightPixSpace + 10,

                                     GetY(cp.PanelID, gridValues[i], null) - spaceSize.Height / 2);

                            }

                            else if (cp.LeftYScale.DecimalStyle == DecimalStyle.UnderLine)
                            {

                                string[] valueArr = sValue.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);

                                SizeF valueSize = new System.Drawing.SizeF();

                                if (valueArr.Length >= 1)
                                {

                                    g.DrawString(valueArr[0], scaleFont, cp.RightYScale.Font_Brush,

                                        this.Width - rightPixSpace + 10, GetY(cp.PanelID, gridValues[i], null) - spaceSize.Height / 2);

                                }

                                if (valueArr.Length >= 2)
                                {

                                    Font underLineFont = CommonMethod.AddUnderLineToFont(scaleFont);

                                    valueSize = g.MeasureString(valueArr[0], scaleFont, 1000, st);

                                    g.DrawString(valueArr[1], underLineFont, cp.LeftYScale.Font_Brush,

                                        this.Width - rightPixSpace + 10 + valueSize.Width, GetY(cp.PanelID, gridValues[i], null) - spaceSize.Height / 2);

                                }

                            }

                            // The right scale draws grid lines only if the left scale drew none.
                            // Because the flag is set on its first labelled value, only that
                            // value's grid line is drawn here.
                            if (!SetHightValue)
                            {

                                SetHightValue = true;

                                // 画网格
                                if (cp.ShowGrid)
                                {

                                    g.DrawLine(cp.Grid_Pen, leftPixSpace, GetY(cp.PanelID, gridValues[i], null),

                                     this.Width - rightPixSpace - GetChipTransverseWidth(), GetY(cp.PanelID, gridValues[i], null));

                                }

                            }

                        }
                        else
                        {

                            g.DrawLine(cp.RightYScale.ScalePen, this.Width - rightPixSpace, GetY(cp.PanelID, gridValues[i], null),

                                this.Width - rightPixSpace + 5, GetY(cp.PanelID, gridValues[i], null));

                        }

                    }

                }

            }

            // Vertical divider at the left edge of the chip area. Unlike the axis lines, it runs
            // down to the panel bottom, through the date band.
            if (chipPercent != 0)
            {

                g.DrawLine(cp.CalenderScale.ScalePen, this.Width - rightPixSpace - GetChipTransverseWidth(),

                    cp.Rect.Y + 1, this.Width - rightPixSpace - GetChipTransverseWidth(), bottomY);

            }

            st.Dispose();

        }

        /// <summary>

        /// Paints the bar.

        /// </summary>

        /// <param name="g">The g.</param>

        /// <param name="bs">Bs.</param>

        /// <param name="i">The index.</param>

        /// <param name="scaleX">Scale X.</param>

        private void paintBar(Graphics g, ChartPanel cp, BarSeries bs, int i, float scaleX, DataRow dr)
        {

            // Rows whose series value is DBNull or empty text draw nothing, not even the zero
            // line.
            if (!(dr[bs.Name] is System.DBNull) && dr[bs.Name].ToString() != "")
            {

                double val = Convert.ToDouble(dr[bs.Name]);

                RectangleF rec = new RectangleF();

                // ptStart is the y of zero and ptEnd is the y of the value. Their order decides
                // which pen is used and where the rectangle starts.
                PointF ptStart = new PointF((int)scaleX, GetY(cp.PanelID, 0, bs));

                PointF ptEnd = new PointF((int)scaleX, GetY(cp.PanelID, val, bs));

                if (ptStart.Y >= ptEnd.Y)
                {

                    // The rectangle spans from the value's y down to the zero line. Example:
                    // axisSpace 10 gives x = scaleX - 2 and width 2 * 2 + 1 = 5, so the bar is
                    // centred on scaleX.
                    rec = new RectangleF((int)scaleX - (int)(axisSpace / 4), GetY(cp.PanelID, val, bs),

                        (int)(axisSpace / 5) * 2 + 1, (GetY(cp.PanelID, 0, bs) - GetY(cp.PanelID, val, bs)));

                }

                else
                {

                    // The value's y lies below the zero line on screen, so the rectangle starts at
                    // the zero line and extends down to the value.
                    rec = new RectangleF((int)scaleX - (int)(axisSpace / 4), GetY(cp.PanelID, 0, bs),

                           (int)(axisSpace / 5) * 2 + 1, (GetY(cp.PanelID, val, bs) - GetY(cp.PanelID, 0, bs)));

                }

                // 默认颜色
                Color col = Color.Empty;

                // 开盘价收盘价条件
                int isDown = 0;

                // 下跌条件
                if (bs.OpenTarget != null && bs.OpenTarget.Length > 0 && bs.CloseTarget != null &&

                    bs.CloseTarget.Length > 0)
                {

                    double open = Convert.ToDouble(dr[bs.OpenTarget]);

                    double close = Convert.ToDouble(dr[bs.CloseTarget]);

                    if (close < open)
                    {

                        isDown = 1;

                    }

                }

                Pen pen = null;

                // 如果改变了颜色
                if (col != Color.Empty)
                {

                    pen = new Pen(col);

                }

                else if (ptStart.Y >= ptEnd.Y)
                {

                    // Up_Pen for a bar at or above the zero line, Down_Pen for one below it. The
                    // Line type uses this choice. The Bar type picks its pen again from isDown.
                    pen = bs.Up_Pen;

                }

                else
                {

                    pen = bs.Down_Pen;

                }

                switch (bs.BarType)
                {

                    case BarType.Line:

                        // 计算线的粗细，最大的线应该是axisSpace 2015/11/26
                        float lineWidth = bs.LineWidth;

                        if (lineWidth > axisSpace)
                        {

                            lineWidth = axisSpace;

                        }

                        // Changes the width of the series' own pen. The reset to 1 after drawing
                        // matters, because later calls reuse the same pen object.
                        pen.Width = lineWidth;

                        // Both ends are clamped to the panel's top and bottom, so a value beyond
                        // the scale draws a line that stops at the panel edge.
                        if (ptStart.Y <= cp.Rect.Y)
                        {

                            ptStart.Y = cp.Rect.Y;

                        }

                        if (ptStart.Y >= cp.Rect.Bottom)
                        {

                            ptStart.Y = cp.Rect.Bottom;

                        }

                        if (ptEnd.Y <= cp.Rect.Y)
                        {

                            ptEnd.Y = cp.Rect.Y;

                        }

                        if (ptEnd.Y >= cp.Rect.Bottom)
                        {

                            ptEnd.Y = cp.Rect.Bottom;

                        }

                        g.DrawLine(pen, ptStart, ptEnd);

                        pen.Width = 1.0f;

                        break;

                    case BarType.Bar:

                        // Up bars are hollow: the area is cleared with the panel background and
                        // then outlined. Down bars are filled solid with a brush made from
                        // Down_Pen's colour, and that brush is disposed right away.
                        if (isDown == 0)
                        {

                            pen = bs.Up_Pen;

                            g.FillRectangle(cp.BgBrush, rec);

                            g.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);

                        }else{

                            pen = bs.Down_Pen;

                            Brush downBrush = new SolidBrush(pen.Color);

                            g.FillRectangle(downBrush, rec);

                            downBrush.Dispose();

                        }

                        break;

                    case BarType.ThreeD:

                        // The ThreeD colour follows screen position, not isDown: it is
                        // Up_LineColor unless the bar lies below the zero line.
                        Color threeDColor = bs.Up_LineColor;

                        if (col != Color.Empty)
                        {

                            threeDColor = col;

                        }

                        else if (ptStart.Y < ptEnd.Y)
                        {

                            threeDColor = bs.Down_lineColor;

                        }

                        // Width and height are forced to at least 1 because LinearGradientBrush
                        // does not accept an empty rectangle. The fill itself still uses the real
                        // rectangle.
                        LinearGradientBrush brush3d = new LinearGradientBrush(new RectangleF(rec.X, rec.Y,

                            rec.Width == 0 ? 1 : rec.Width, rec.Height == 0 ? 1 : rec.Height), Color.White, threeDColor, 360);

                        g.FillRectangle(brush3d, rec);

                        brush3d.Dispose();

                        break;

                }

                // Only a pen created in this method is disposed. Series pens belong to the series
                // and are reused.
                if (col != Color.Empty)
                {

                    pen.Dispose();

                }

                // 选中标记点
                if (bs.Selected)
                {

                    if (showCrossHair)
                    {

                        // A visible crosshair clears the series selection permanently, not just
                        // for this frame, so markers stay off until Selected is set again.
                        bs.Selected = false;

                    }else{

                        // Markers go on every record index that is a multiple of the interval.
                        // Example: 120 visible records gives 4, and 40 gives 1, which is raised to
                        // 2.
                        int circleInterval = GetMaxVisibleRecord() / 30;

                        if (circleInterval < 2)
                        {

                            circleInterval = 2;

                        }

                        if (i % circleInterval == 0)
                        {

                            // A marker is drawn only when the value's y lies between the panel
                            // title and the top of the date band and margin.
                            if (GetY(cp.PanelID, val, bs) >= cp.Rect.Y + cp.TitleHeight)
                            {

                                if (GetY(cp.PanelID, val, bs) <= cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
                                {

                                    RectangleF drawRect = new RectangleF((int)scaleX - 3, GetY(cp.PanelID, val, bs) - 3, 6, 6);

                                    g.FillRectangle(bs.Down_lineBrush, drawRect);

                                }

                            }

                        }

                    }

                }

                // 如果阀值小于0画一条0线
                if (cp.MinValue[bs.ZOrder] < 0)
                {

                    // Each bar draws a one-axisSpace-wide piece of the zero line centred on its x.
                    // When the series minimum is below 0, these pieces join into a line across the
                    // panel.
                    g.DrawLine(bs.Down_Pen, scaleX - axisSpace / 2, GetY(cp.PanelID, 0, bs),

                        scaleX + axisSpace / 2, GetY(cp.PanelID, 0, bs));

                }

            }

        }

        /// <summary>

        /// Paints the candle.

        /// </summary>

        /// <param name="g">The g.</param>

        /// <param name="cs">Cs.</param>

        /// <param name="i">The index.</param>

        /// <param name="scaleX">Scale X.</param>

        private void paintCandle(Graphics g, ChartPanel cp, CandleSeries cs, int i, float scaleX, DataRow dr)
        {

            double open = 0, high = 0, low = 0, close = 0;

            // curDr is the row whose prices are drawn, and endDr is the last row covered by a
            // Large candle. Both start as the current row.
            DataRow curDr = dr;

            DataRow endDr = dr;

            bool isFirst = false;

            // 如果开盘价、最高价、最低价、收盘价里有的数据为空
            if (dr[cs.OpenField] is System.DBNull || dr[cs.HighField] is System.DBNull ||

                dr[cs.LowField] is System.DBNull || dr[cs.CloseField] is System.DBNull)
            {

                // A row with any missing price is skipped, unless it is the record just before the
                // first visible one. That row may need to draw a Large candle carried over from
                // earlier data.
                if (i != firstVisibleRecord - 1)
                {

                    return;

                }

                isFirst = true;

            }
            if (cs.CandleType == CandleType.Large)
            {

                if (isFirst)
                {

                    // For the leading row, searches backwards for the nearest row with all four
                    // prices, so a Large candle that began before the visible range is still
                    // drawn.
                    for (int j = i; j >= 0; j--)
                    {

                        DataRow tempDr = dataSource.Rows[j];

                        if (!(tempDr[cs.OpenField] is System.DBNull) && !(tempDr[cs.HighField] is System.DBNull) &&

                            !(tempDr[cs.LowField] is System.DBNull) && !(tempDr[cs.CloseField] is System.DBNull))
                        {

                            curDr = tempDr;

                            break;

                        }

                    }

                }

                // Extends the candle over the following rows that have incomplete prices. It stops
                // at the next complete row. Example: row 5 complete, rows 6 and 7 empty, row 8
                // complete gives curDr = row 5 and endDr = row 7.
                for (int j = i + 1; j < dataSource.Rows.Count; j++)
                {

                    DataRow tempDr = dataSource.Rows[j];

                    if (!(tempDr[cs.OpenField] is System.DBNull) && !(tempDr[cs.HighField] is System.DBNull) &&

                        !(tempDr[cs.LowField] is System.DBNull) && !(tempDr[cs.CloseField] is System.DBNull))
                    {

                        break;

                    }

                    endDr = tempDr;

                }

            }

            // For non-Large candles curDr is still the incomplete row, so the leading row stops
            // here. A Large candle also stops here when no complete row was found.
            if (curDr[cs.OpenField] is System.DBNull || curDr[cs.HighField] is System.DBNull ||

                curDr[cs.LowField] is System.DBNull || curDr[cs.CloseField] is System.DBNull)
            {

                return;

            }

            open = Convert.ToDouble(curDr[cs.OpenField]);

            high = Convert.ToDouble(curDr[cs.HighField]);

            low = Convert.ToDouble(curDr[cs.LowField]);

            close = Convert.ToDouble(curDr[cs.CloseField]);

            // Nothing is drawn when the plotting area has no height.
            if (GetWorkSpaceY(cp.PanelID) > 0)
            {

                float top = GetY(cp.PanelID, high, cs);

                float openY = GetY(cp.PanelID, open, cs);

                float bottom = GetY(cp.PanelID, low, cs);

                float closeY = GetY(cp.PanelID, close, cs);

                //默认颜色
                Color col = Color.Empty;

                if (open <= close)
                {

                    // 高线的长度

                    float upWidth = 0;

                    if (close - open != 0)
                    {

                        // Body height is the price difference as a share of the series range,
                        // times the plotting height. Example: open 10, close 12, range 0 to 20 and
                        // a height of 200 give 20 pixels. A flat candle or a smaller result is
                        // raised to 1 pixel.
                        upWidth = (float)((close - open) / (cp.MaxValue[cs.ZOrder] - cp.MinValue[cs.ZOrder]) * GetWorkSpaceY(cp.PanelID));

                    }else{

                        upWidth = 1;

                    }

                    if (upWidth < 1)
                    {

                        upWidth = 1;

                    }

                    // 标红部分路径
                    RectangleF rec = new RectangleF(scaleX - axisSpace / 4f, GetY(cp.PanelID, close, cs),

                        axisSpace / 4 * 2 + 1, upWidth);

                    Pen pen = null;

                    Pen middlePen = null;

                    Brush brush = null;

                    // The series' own up pens and brush are used. Objects are created here only
                    // when a custom colour is set, and only those are disposed below.
                    if (col == Color.Empty)
                    {

                        pen = cs.UpLine_Pen;

                        // 设置中间的线的颜色
                        middlePen = cs.MiddleUpLine_Pen;

                        brush = cs.UpLine_Brush;

                    }else{

                        pen = new Pen(col);

                        middlePen = new Pen(col);

                        brush = new SolidBrush(col);

                    }

                    switch (cs.CandleType)
                    {

                        case CandleType.Standard:

                            // Standard rising candle: wicks go from high to close and from open to
                            // low around a hollow body outlined by four lines.
                            g.DrawLine(middlePen, scaleX, GetY(cp.PanelID, high, cs), scaleX, GetY(cp.PanelID, close, cs));

                            g.DrawLine(middlePen, scaleX, GetY(cp.PanelID, open, cs), scaleX, GetY(cp.PanelID, low, cs));

                            g.DrawLine(pen, rec.X, rec.Y, rec.Right, rec.Y);

                            g.DrawLine(pen, rec.X, rec.Y, rec.X, rec.Bottom);

                            g.DrawLine(pen, rec.X, rec.Bottom, rec.Right, rec.Bottom);

                            g.DrawLine(pen, rec.Right, rec.Y, rec.Right, rec.Bottom);

                            break;

                        case CandleType.American:

                            // American style: one high-low line, a left tick at the open and a
                            // right tick at the close, each axisSpace/4 long.
                            g.DrawLine(pen, scaleX, GetY(cp.PanelID, high, cs), scaleX, GetY(cp.PanelID, low, cs));

                            g.DrawLine(pen, scaleX - axisSpace / 4, GetY(cp.PanelID, open, cs), scaleX, GetY(cp.PanelID, open, cs));

                            g.DrawLine(pen, scaleX, GetY(cp.PanelID, close, cs), scaleX + axisSpace / 4, GetY(cp.PanelID, close, cs));

                            break;

                        case CandleType.ThreeD:

                            // ThreeD: one high-low wick under a body filled with a white-to-colour
                            // gradient. The wick shows only above and below the body.
                            g.DrawLine(middlePen, scaleX, GetY(cp.PanelID, high, cs), scaleX, GetY(cp.PanelID, low, cs));

                            LinearGradientBrush gradientBrush = new LinearGradientBrush(new RectangleF(rec.X, rec.Y, rec.Width, rec.Height),

                                Color.White, pen.Color, 360f);

                            g.FillRectangle(gradientBrush, rec.X, rec.Y, rec.Width, rec.Height);

                            gradientBrush.Dispose();

                            break;

                        case CandleType.Large:

                            // The Large candle spans from curDr's x to endDr's x.
                            // DataRowCollection.IndexOf finds their row indices.
                            float topStartX = GetX(dataSource.Rows.IndexOf(curDr));

                            float topEndX = GetX(dataSource.Rows.IndexOf(endDr));

                            float middleX = topStartX + (topEndX - topStartX) / 2;

                            // The wick is drawn at the midpoint of the span, only when that
                            // midpoint lies inside the plotting area between the margins and the
                            // chip area.
                            if (middleX >= leftPixSpace && middleX <= this.Width - rightPixSpace - GetChipTransverseWidth())
                            {

                                if (axisSpace / 3 > 1)
                                {

                                    // The shared middle pen is widened to axisSpace/3 for the
                                    // thick wick and set back to width 1 afterwards.
                                    middlePen.Width = axisSpace / 3;

                                }

                                g.DrawLine(middlePen, middleX, top, middleX, closeY);

                                g.DrawLine(middlePen, middleX, openY, middleX, bottom);

                                middlePen.Width = 1;

                            }

                            // The body extends axisSpace/4 past both end records and is clamped to
                            // the plotting area. topEndX is then reused as the body width, at
                            // least 1.
                            topStartX = topStartX - axisSpace / 4;

                            topEndX = topEndX + axisSpace / 4;

                            if (topStartX < leftPixSpace)
                            {

                                topStartX = leftPixSpace;

                            }

                            if (topEndX > this.Width - rightPixSpace - GetChipTransverseWidth())
                            {

                                topEndX = this.Width - rightPixSpace - GetChipTransverseWidth();

                            }

                            topEndX = topEndX - topStartX;

                            if (topEndX < 1)
                            {

                                topEndX = 1;

                            }

                            // Body height comes from the pixel gap between the open and close y
                            // values, with a minimum of 1, instead of the price-based height
                            // above.
                            upWidth = openY - closeY;

                            if (upWidth < 1)
                            {

                                upWidth = 1;

                            }

                            g.FillRectangle(brush, topStartX, closeY, topEndX, upWidth);

                            break;
                    }

                    if (col != Color.Empty)
                    {

                        pen.Dispose();

                        middlePen.Dispose();

                        brush.Dispose();

                    }

                }else{

                    // 高线的长度

                    float downWidth = 0;

                    if (open - close != 0)
                    {

                        // Same pixel height rule as the rising branch, using open minus close.
                        // Here the body's top edge is at the open.
                        downWidth = (float)((open - close) / (cp.MaxValue[cs.ZOrder] - cp.MinValue[cs.ZOrder]) * GetWorkSpaceY(cp.PanelID));

                    }else{

                        downWidth = 1;

                    }

                    if (downWidth < 1)
                    {

                        downWidth = 1;

                    }

                    RectangleF rec = new RectangleF(scaleX - axisSpace / 4f, GetY(cp.PanelID, open, cs),

                        axisSpace / 4 * 2 + 1, downWidth);

                    Brush brush = null;

                    Pen pen = null;

                    Pen middlePen = null;

                    if (col == Color.Empty)
                    {

                        brush = cs.DownLine_Brush;

                        pen = cs.DownLine_Pen;

                        middlePen = cs.MiddleDownLine_Pen;

                    }else{

                        brush = new SolidBrush(col);

                        pen = new Pen(col);

                        middlePen = new Pen(col);

                    }

                    switch (cs.CandleType)
                    {

                        case CandleType.Standard:

                            g.DrawLine(middlePen, scaleX, GetY(cp.PanelID, high, cs), scaleX, GetY(cp.PanelID, open, cs));

                            g.DrawLine(middlePen, scaleX, GetY(cp.PanelID, close, cs), scaleX, GetY(cp.PanelID, low, cs));

                            // Falling standard candles have a filled body, unlike the hollow
                            // rising body. Their wicks go from high to open and from close to low.
                            g.FillRectangle(brush, rec);

                            break;

                        case CandleType.American:

                            g.DrawLine(pen, scaleX, GetY(cp.PanelID, high, cs), scaleX, GetY(cp.PanelID, low, cs));

                            g.DrawLine(pen, scaleX - axisSpace / 4, GetY(cp.PanelID, open, cs), scaleX, GetY(cp.PanelID, open, cs));

                            g.DrawLine(pen, scaleX, GetY(cp.PanelID, close, cs), scaleX + axisSpace / 4, GetY(cp.PanelID, close, cs));

                            break;

                        case CandleType.ThreeD:

                            g.DrawLine(middlePen, scaleX, GetY(cp.PanelID, high, cs), scaleX, GetY(cp.PanelID, low, cs));

                            // The falling ThreeD gradient uses an angle of 1 degree, where the
                            // rising branch uses 360.
                            LinearGradientBrush gradientBrush = new LinearGradientBrush(new RectangleF(rec.X, rec.Y, rec.Width, rec.Height),

                                Color.White, pen.Color, 1f);

                            g.FillRectangle(gradientBrush, rec.X, rec.Y, rec.Width, rec.Height);

                            gradientBrush.Dispose();

                            break;

                        case CandleType.Large:

                            float topStartX = GetX(dataSource.Rows.IndexOf(curDr));

                            float topEndX = GetX(dataSource.Rows.IndexOf(endDr));

                            float middleX = topStartX + (topEndX - topStartX) / 2;

                            if (middleX >= leftPixSpace && middleX <= this.Width - rightPixSpace - GetChipTransverseWidth())
                            {

                                if (axisSpace / 3 > 1)
                                {

                                    middlePen.Width = axisSpace / 3;

                                }

                                // The wick pieces go from high to the open and from the close to
                                // low, because the open is the upper edge of a falling body.
                                g.DrawLine(middlePen, middleX, top, middleX, openY);

                                g.DrawLine(middlePen, middleX, closeY, middleX, bottom);

                                middlePen.Width = 1;

                            }

                            topStartX = topStartX - axisSpace / 4;

                            topEndX = topEndX + axisSpace / 4;

                            if (topStartX < leftPixSpace)
                            {

                                topStartX = leftPixSpace;

                            }

                            if (topEndX > this.Width - rightPixSpace - GetChipTransverseWidth())
                            {

                                topEndX = this.Width - rightPixSpace - GetChipTransverseWidth();

                            }

                            topEndX = topEndX - topStartX;

                            downWidth = closeY - openY;

                            if (topEndX < 1)
                            {

                                topEndX = 1;

                            }

                            if (downWidth < 1)
                            {

                                downWidth = 1;

                            }

                            // Fills the merged falling body between the clamped x edges, starting
                            // at the open's y.
                            g.FillRectangle(brush, new RectangleF(topStartX, openY, topEndX, downWidth));

                            break;

                    }

                    if (col != Color.Empty)
                    {

                        brush.Dispose();

                        pen.Dispose();

                        middlePen.Dispose();

                    }
                }

                // 选中标记点

                if (cs.Selected)
                {

                    if (showCrossHair)
                    {

                        // A visible crosshair clears the selection and ends the method, so no
                        // marker is drawn.
                        cs.Selected = false;

                        return;

                    }

                    // Example: 45 visible records gives 1, which is raised to 3. 90 records gives
                    // an interval of 3, and 120 gives 4.
                    int circleInterval = GetMaxVisibleRecord() / 30;

                    if (circleInterval < 2)
                    {

                        circleInterval = 3;

                    }

                    if (i % circleInterval == 0)
                    {

                        // Markers are checked against the current row, so a row drawn through a
                        // carried-over Large candle gets no marker.
                        if (dr[cs.OpenField] is System.DBNull || dr[cs.HighField] is System.DBNull ||

                            dr[cs.LowField] is System.DBNull || dr[cs.CloseField] is System.DBNull)
                        {

                            return;

                        }

                        if (GetY(cp.PanelID, close, cs) >= cp.Rect.Y + cp.TitleHeight)
                        {

                            if (GetY(cp.PanelID, close, cs) <= cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
                            {

                                // The marker's top edge sits at the close y and is not centred on
                                // it, unlike the bar and line markers.
                                RectangleF drawRect = new RectangleF((int)scaleX - 3, GetY(cp.PanelID, close, cs), 6, 6);

                                if (open <= close)
                                {

                                    // Rising candles use a colour that GetReverseColor derives
                                    // from Down_Color, and falling candles use one derived from
                                    // Up_Color.
                                    Brush upBrush = new SolidBrush(CommonMethod.GetReverseColor(cs.Down_Color));

                                    g.FillRectangle(upBrush, drawRect);

                                    upBrush.Dispose();

                                }else{

                                    Brush downBrush = new SolidBrush(CommonMethod.GetReverseColor(cs.Up_Color));

                                    g.FillRectangle(downBrush, drawRect);

                                    downBrush.Dispose();

                                }

                            }

                        }

                    }

                }

            }

        }

        /// <summary>

        /// Paints the line.

        /// </summary>

        /// <param name="g">The g.</param>

        /// <param name="ls">Ls.</param>

        /// <param name="i">The index.</param>

        /// <param name="scaleX">Scale X.</param>

        /// <param name="panelBottom">Panel bottom.</param>

        private void paintLine(Graphics g, GraphicsPath gp, ChartPanel cp, LineSeries ls, int i, float scaleX,

            int panelBottom, DataRow dr)
        {

            // 如果下标小于起始下标则不画

            if (i < ls.StartPos)
            {

                // Records before the series' StartPos, such as the warm-up rows of an indicator,
                // add nothing to the path.
                return;

            }

            // 记录上一条记录的y值

            PointF preY = new PointF();

            // 而当前坐标

            PointF curY = new PointF();

            // 当前的路径是否要画

            if (!(dr[ls.Name] is System.DBNull) && dr[ls.Name].ToString() != "")
            {

                // Set when this record added a segment to the path. Only then can a selection
                // marker be drawn.
                bool floag = false;

                double value = Convert.ToDouble(dr[ls.Name]);

                // 如果当前记录只有一条则直接画一条横线

                if (dataSource.Rows.Count == 1)
                {

                    // With a single data row, the two points span the bar width at the value's
                    // height.
                    preY = new PointF((int)scaleX - (int)(axisSpace / 4), GetY(cp.PanelID, value, ls));

                    curY = new PointF((int)scaleX - (int)(axisSpace / 4) + (int)(axisSpace / 4) * 2 + 1,

                        GetY(cp.PanelID, value, ls));

                }else{

                    // 如果下标小于firstVisibleRecord的索引值则为第一条记录

                    DataRow dr1 = null;

                    double value1 = 0;

                    // Searches backwards within the visible range, down to the leading record, for
                    // the nearest earlier row that has a value.
                    for (int j = i - 1; j >= firstVisibleRecord - 1; j--)
                    {

                        string keyStr = dataSource.Rows[j][xScaleField].ToString();

                        DataRow dr2 = dataSource.Rows[j];

                        if (!(dr2[ls.Name] is System.DBNull) && dr2[ls.Name].ToString() != "")
                        {

                            // 求前面一条记录的位置

                            float beforeScaleX = GetX(j);

                            value1 = Convert.ToDouble(dr2[ls.Name]);

                            preY = new PointF((int)beforeScaleX, GetY(cp.PanelID, value1, ls));

                            // When empty rows lie between the two values, a flat segment is added
                            // first at the earlier value up to the current x. preY then moves to
                            // that corner, so the next segment is vertical. Example: 10 at row 3
                            // and 12 at row 6 gives (x3, 10) to (x6, 10), then (x6, 10) to (x6,
                            // 12).
                            if (j != i - 1)
                            {

                                float nextScaleX = GetX(i);

                                curY = new PointF((int)nextScaleX, GetY(cp.PanelID, value1, ls));

                                // A segment is added only if both ends lie between the panel title
                                // and the date band, with 1 pixel of slack. A segment crossing
                                // either edge is dropped, not clipped.
                                if (preY.Y <= panelBottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin + 1)
                                {

                                    if (preY.Y >= cp.Rect.Y + cp.TitleHeight - 1 && curY.Y < panelBottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin + 1)
                                    {

                                        if (curY.Y >= cp.Rect.Y + cp.TitleHeight - 1)
                                        {

                                            gp.AddLine(preY, curY);

                                            floag = true;

                                        }
                                    }
                                }

                                preY = new PointF((int)nextScaleX, GetY(cp.PanelID, value1, ls));

                            }

                            dr1 = dr2;

                            break;

                        }
                    }

                    // Final segment from the previous point to this record's value. When no
                    // earlier value was found in the visible range, dr1 stays null and nothing is
                    // added.
                    curY = new PointF((int)scaleX, GetY(cp.PanelID, value, ls));

                    if (dr1 != null && preY.Y <= panelBottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin + 1)
                    {

                        if (preY.Y >= cp.Rect.Y + cp.TitleHeight - 1 && curY.Y < panelBottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin + 1)
                        {

                            if (curY.Y >= cp.Rect.Y + cp.TitleHeight - 1)
                            {

                                gp.AddLine(preY, curY);

                                floag = true;

                            }

                        }

                    }

                }

                if (ls.Selected)
                {

                    if (showCrossHair)
                    {

                        // A visible crosshair clears the selection and ends the method. Segments
                        // already added to the path remain.
                        ls.Selected = false;

                        return;

                    }else{

                        if (floag)
                        {

                            // Markers go on every multiple of the visible count / 30, with a
                            // minimum interval of 1, so every record qualifies when fewer than 60
                            // are visible.
                            int circleInterval = GetMaxVisibleRecord() / 30;

                            if (circleInterval < 1)
                            {

                                circleInterval = 1;

                            }

                            if (i % circleInterval == 0 && GetY(cp.PanelID, value, ls) >= cp.Rect.Y + cp.TitleHeight)
                            {

                                if (GetY(cp.PanelID, value, ls) <= cp.Rect.Bottom - cp.CalenderScale.Height)
                                {

                                    // A 6-pixel square centred on the value. It is filled only if
                                    // its top edge is above the date band and its margin.
                                    RectangleF drawRect = new RectangleF((int)scaleX - 3, GetY(cp.PanelID, value, ls) - 3, 6, 6);

                                    if (drawRect.Y < panelBottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
                                    {

                                        g.FillRectangle(ls.LineBrush, drawRect);

                                    }

                                }

                            }

                        }

                    }

                }

            }

        }

        #endregion

    }

}
