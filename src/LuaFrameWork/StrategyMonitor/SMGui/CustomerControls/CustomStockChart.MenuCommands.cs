/*
 * Draws incoming records onto the stock chart control and handles the chart's menu commands.
 * Records reach updateGraph, which matches them to symbols by request ID and turns the time key
 * field into a Julian date. It then appends each series' value to the chart and copies the record
 * into the symbol's data table. Menu handlers share small helpers: Toggle flips a checked item and
 * applies its new state, SetColor applies a colour only when the shared colour dialog returns OK,
 * and ChartBitmap renders the control for printing and saving. Handlers that change the look
 * invalidate the control so it repaints.
 */
namespace StrategyMonitor.SMGui.CustomerControls
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.Windows.Forms;
    using STOCKCHARTXLib;
    using StrategyMonitor.Server;

    /// <summary>
    /// The period codes of an event's data type (getEventDataType): 1 year, 2 month, 3 week,
    /// 4 day, 5 minute, 0 seconds.
    /// </summary>
    public enum PERIOD_TYPE
    {
        /// <summary>
        /// Declaration order sets the codes: PERIOD_TYPE_SEC is 0 and YEAR through MIN are 1 to 5,
        /// so reordering the members changes the codes.
        /// </summary>
        PERIOD_TYPE_SEC, PERIOD_TYPE_YEAR, PERIOD_TYPE_MONTH, PERIOD_TYPE_WEEK, PERIOD_TYPE_DAY, PERIOD_TYPE_MIN
    }

    /// <summary>
    /// The chart's menu bar handlers, the delegates its timers and messages post to the UI
    /// thread, and the drawing of one received record.
    /// </summary>
    public partial class CustomStockChart
    {
        private delegate void TmrDrawTitleDelegate();
        private delegate void TmrSymbolDelegate();
        private delegate void TmrOldMsgDelegate();
        private delegate void ChangeCycle(bool userDefine);
        /// <summary>
        /// Has updateGraph's signature, so a received container can be passed through this delegate
        /// unchanged.
        /// </summary>
        private delegate void UpdateStockDelegate(SSMessageContainer ssMsgContainer);

        /// <summary>A workspace's handler for a left click on the chart (the group's linked charts).</summary>
        public void AddOnLButtonDownEvent(EventHandler handler)
        {
            // The handler is kept in the field and also added to the control's event; a second
            // call replaces the field, while the control keeps both handlers.
            m_axStockChartX_OnLButtonDown_Event = handler;
            axStockChartX.OnLButtonDown += handler;
        }

        /// <summary>
        /// Draws one received record: each of the symbol's series whose field the record holds
        /// gets its value at the record's time key.
        /// </summary>
        private void updateGraph(SSMessageContainer msg)
        {
            foreach (Symbol symbol in DicSymbol.Values)
            {
                // A record can update several symbols. Symbols whose request IDs do not include
                // the record's are skipped, and so are records without that symbol's time key
                // field.
                if (!symbol.RequestID.Contains(msg.RequestID) || !msg.FieldInfoDic.ContainsKey(symbol.TimeKeyField))
                {
                    continue;
                }
                // Short keys are padded to 14 digits, so an 8-digit yyyyMMdd key becomes midnight
                // of that day. Longer keys are parsed from their first 14 characters but stored
                // whole in the table.
                string key = Convert.ToString(msg.FieldInfoDic[symbol.TimeKeyField].FieldValue).PadRight(14, '0');
                DateTime time;
                // A key that is not a valid yyyyMMddHHmmss time skips this symbol silently, and
                // nothing is drawn or stored for it.
                if (!DateTime.TryParseExact(key.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                {
                    continue;
                }
                // The Julian date is the chart's x coordinate and the key of DicMsgShow.
                double jDate = axStockChartX.ToJulianDate(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
                foreach (Symbol.SymbolSeries series in symbol.AllSymbolSeries)
                {
                    double value;
                    // A series without a field, or whose value does not parse as an
                    // invariant-culture float, is skipped and keeps its previous CurrentValue.
                    if (series.Field != null && msg.FieldInfoDic.ContainsKey(series.Field)
                        && double.TryParse(Convert.ToString(msg.FieldInfoDic[series.Field].FieldValue), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        axStockChartX.AppendValue(series.Series, jDate, value);
                        series.CurrentValue = value;
                    }
                }
                // A later record at the same Julian date replaces the stored one. LastValueDate
                // only moves forward, so a late, older record does not pull it back.
                symbol.DicMsgShow[jDate] = msg;
                symbol.LastValueDate = Math.Max(symbol.LastValueDate, jDate);
                // The record is also the symbol's row in DtSymbol, which 表格显示 lists.
                System.Data.DataRow row = symbol.DtSymbol.Rows.Find(key);
                if (row == null)
                {
                    row = symbol.DtSymbol.NewRow();
                    row[symbol.TimeKeyField] = key;
                    symbol.DtSymbol.Rows.Add(row);
                }
                // Only columns present in the record are written, so other columns keep their
                // earlier values.
                foreach (System.Data.DataColumn column in symbol.DtSymbol.Columns)
                {
                    if (column.ColumnName != symbol.TimeKeyField && msg.FieldInfoDic.ContainsKey(column.ColumnName))
                    {
                        row[column] = msg.FieldInfoDic[column.ColumnName].FieldValue;
                    }
                }
            }
        }

        private Color? PickColor(Color current)
        {
            colorDialog.Color = current;
            // Returns null on Cancel, so callers can leave the setting unchanged.
            return colorDialog.ShowDialog(this) == DialogResult.OK ? colorDialog.Color : (Color?)null;
        }

        private Bitmap ChartBitmap()
        {
            // Math.Max keeps each side at least 1, because Bitmap rejects a zero width or height,
            // as with a collapsed control.
            Bitmap bitmap = new Bitmap(Math.Max(1, axStockChartX.Width), Math.Max(1, axStockChartX.Height));
            axStockChartX.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }

        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = document })
            {
                // The bitmap is rendered before the dialog opens. It is printed once, at its pixel
                // size, at the top-left corner of the page margins.
                Bitmap bitmap = ChartBitmap();
                document.PrintPage += (s, pe) => pe.Graphics.DrawImage(bitmap, pe.MarginBounds.Location);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        private void tsmiSaveChartBitmap_Click(object sender, EventArgs e)
        {
            // The filter is set on each call because sfdFile is a shared dialog.
            sfdFile.Filter = "BMP|*.bmp";
            if (sfdFile.ShowDialog(this) == DialogResult.OK)
            {
                ChartBitmap().Save(sfdFile.FileName);
            }
        }

        private void Toggle(ToolStripMenuItem item, Action<bool> apply)
        {
            // The item is flipped first, so apply receives the new checked state.
            item.Checked = !item.Checked;
            apply(item.Checked);
            axStockChartX.Invalidate();
        }

        private void tsmiXGrid_Click(object sender, EventArgs e) { Toggle(tsmiXGrid, v => axStockChartX.XGrid = v); }
        private void tsmiYGrid_Click(object sender, EventArgs e) { Toggle(tsmiYGrid, v => axStockChartX.YGrid = v); }
        private void tsmiDisplayCrossHair_Click(object sender, EventArgs e) { Toggle(tsmiDisplayCrossHair, v => axStockChartX.CrossHairs = v); }
        private void tsmiThreeDStyle_Click(object sender, EventArgs e) { Toggle(tsmiThreeDStyle, v => axStockChartX.ThreeDStyle = v); }
        /// <summary>
        /// Wide candles use a bar width of 3; turning the item off goes back to 1.
        /// </summary>
        private void tsmiShowWideCandles_Click(object sender, EventArgs e) { Toggle(tsmiShowWideCandles, v => axStockChartX.BarWidth = v ? 3 : 1); }
        private void tsmiRecordLabels_Click(object sender, EventArgs e) { Toggle(tsmiRecordLabels, v => axStockChartX.DisplayTitles = v); }
        private void tsmiSeperators_Click(object sender, EventArgs e) { Toggle(tsmiSeperators, v => axStockChartX.DisplayTitleBorder = v); }
        private void tsmiLeftClickValuePanel_Click(object sender, EventArgs e) { Toggle(tsmiLeftClickValuePanel, v => { }); }
        private void tsmiDisplayDarvasBoxes_Click(object sender, EventArgs e) { Toggle(tsmiDisplayDarvasBoxes, v => { }); }

        private void tsmiScaleAlignLeft_Click(object sender, EventArgs e)
        {
            // In these handlers, Alignment 1 puts the scale on the left and 0 on the right. The
            // two menu items are kept exclusive.
            axStockChartX.Alignment = 1;
            tsmiScaleAlignLeft.Checked = true;
            tsmiScaleAlignRight.Checked = false;
            axStockChartX.Invalidate();
        }

        private void tsmiScaleAlignRight_Click(object sender, EventArgs e)
        {
            axStockChartX.Alignment = 0;
            tsmiScaleAlignLeft.Checked = false;
            tsmiScaleAlignRight.Checked = true;
            axStockChartX.Invalidate();
        }

        /// <summary>放大选中区域: the newest half of the visible records.</summary>
        private void tsmiZoomUserDefined_Click(object sender, EventArgs e)
        {
            // With FirstVisibleRecord 1 and LastVisibleRecord 101, this zooms by 50 records. When
            // the difference is 1, integer division gives 0, so Math.Max raises it to 1.
            axStockChartX.ZoomIn(Math.Max(1, (axStockChartX.LastVisibleRecord - axStockChartX.FirstVisibleRecord) / 2));
        }

        private void tsmiResetZoom_Click(object sender, EventArgs e)
        {
            // Records are numbered from 1, so this shows the whole range again.
            axStockChartX.FirstVisibleRecord = 1;
            axStockChartX.LastVisibleRecord = axStockChartX.RecordCount;
            axStockChartX.Invalidate();
        }

        private void SetColor(Color current, Action<Color> apply)
        {
            // If the dialog is cancelled, apply is not called and the control is not invalidated.
            Color? color = PickColor(current);
            if (color.HasValue)
            {
                apply(color.Value);
                axStockChartX.Invalidate();
            }
        }

        private void tsmiSingleBackColor_Click(object sender, EventArgs e) { SetColor(axStockChartX.ChartBackColor, c => axStockChartX.ChartBackColor = c); }
        private void tsmiGradientTop_Click(object sender, EventArgs e) { SetColor(axStockChartX.ChartBackColor, c => axStockChartX.ChartBackColor = c); }
        private void tsmiGradientBottom_Click(object sender, EventArgs e) { SetColor(axStockChartX.ChartBackColor, c => axStockChartX.ChartBackColor = c); }
        private void tsmiForeColor_Click(object sender, EventArgs e) { SetColor(axStockChartX.ChartForeColor, c => axStockChartX.ChartForeColor = c); }
        private void tsmiGridColor_Click(object sender, EventArgs e) { SetColor(axStockChartX.Gridcolor, c => axStockChartX.Gridcolor = c); }
        private void tsmiUpLine_Click(object sender, EventArgs e) { SetColor(axStockChartX.UpColor, c => axStockChartX.UpColor = c); }
        private void tsmiDownLine_Click(object sender, EventArgs e) { SetColor(axStockChartX.DownColor, c => axStockChartX.DownColor = c); }
        private void tsmiValueViewSingleColor_Click(object sender, EventArgs e) { SetColor(ChartSeriesForm.BackColor, c => ChartSeriesForm.BackColor = c); }
        private void tsmiValueViewGradientTop_Click(object sender, EventArgs e) { SetColor(ChartSeriesForm.BackColor, c => ChartSeriesForm.BackColor = c); }
        private void tsmiValueViewGradientBottom_Click(object sender, EventArgs e) { SetColor(ChartSeriesForm.BackColor, c => ChartSeriesForm.BackColor = c); }

        /// <summary>指定: one colour for the K-line's up and down candles.</summary>
        private void tsmiSingleBarColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current up colour, and the choice is given to both up and
            // down candles.
            SetColor(axStockChartX.UpColor, c => { axStockChartX.UpColor = c; axStockChartX.DownColor = c; });
        }

        /// <summary>指标: the colour of the lines (non-K-line series) of every symbol.</summary>
        private void tsmiSeriesColor_Click(object sender, EventArgs e)
        {
            // The dialog starts at white rather than a series colour. The choice is converted to
            // an OLE colour for the control and applied only to LineSeries, so K-line series keep
            // their colours.
            SetColor(Color.White, c =>
            {
                foreach (Symbol symbol in DicSymbol.Values)
                {
                    foreach (Symbol.SymbolSeries series in symbol.LineSeries)
                    {
                        axStockChartX.set_SeriesColor(series.Series, ColorTranslator.ToOle(c));
                    }
                }
            });
        }

        private void tsmiStandard_Click(object sender, EventArgs e)
        {
            // Standard turns off the 3D style and sets the bar width to 0. Candlestand sets the
            // width to 1 and leaves ThreeDStyle as it was.
            tsmiStandard.Checked = true;
            tsmiCandlestand.Checked = false;
            axStockChartX.ThreeDStyle = false;
            axStockChartX.BarWidth = 0;
            axStockChartX.Invalidate();
        }

        private void tsmiCandlestand_Click(object sender, EventArgs e)
        {
            tsmiStandard.Checked = false;
            tsmiCandlestand.Checked = true;
            axStockChartX.BarWidth = 1;
            axStockChartX.Invalidate();
        }

        /// <summary>The drawing tool chosen from 添加线条 (its StudyType in Tag).</summary>
        private void tsmiItem_Click(object sender, EventArgs e)
        {
            // Tag must be a string naming a StudyType member, or Enum.Parse throws. The parsed
            // member is stored as its integer value.
            axStockChartX.SelectedType = (int)(StudyType)Enum.Parse(typeof(StudyType), (string)((ToolStripItem)sender).Tag);
        }

        private void tsmiAddHorizontalLine_Click(object sender, EventArgs e)
        {
            // Uses the same integer form as tsmiItem_Click, but takes the value from LineStudyType
            // instead of StudyType.
            axStockChartX.SelectedType = (int)LineStudyType.lsHorizontalLine;
        }

        private void tsmiAddText_Click(object sender, EventArgs e)
        {
            axStockChartX.SelectedType = (int)LineStudyType.lsText;
        }
    }
}
