/*
 * Paints a cell whose buy|sell value appears as two adjoining horizontal bars, buy in CustomColor1
 * and then sell in CustomColor2. The colours come from the CustomRedrawCell in the column's Tag.
 * Before each paint the cell rescans the whole column for the largest buy+sell total. That maximum
 * sets the scale for both bar widths, so bars in different rows compare directly. The column class
 * installs the cell with width 170.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 以条形图显示买卖量的单元格，值格式为 "买量|卖量"
    /// </summary>
    public class DataGridViewVolumeGraphCell : DataGridViewCell
    {
        /// <summary>
        /// Floor for the scale: a column whose totals all stay under 1000 is scaled as if its
        /// largest total were 1000.
        /// </summary>
        private const long constRedrawGraphMinNum = 1000L;
        /// <summary>
        /// Paint sets this before the widths are computed, and RedrawGraphBuySellWidth reads it, so
        /// it must be refreshed first.
        /// </summary>
        private long nRedrawGraphMaxNum = 1000L;

        public DataGridViewVolumeGraphCell()
        {
            this.ValueType = typeof(string);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (this.DataGridView.Columns[ColumnIndex].Tag == null || Value == null)
                return;

            CustomRedrawCell redrawCell = (CustomRedrawCell)this.DataGridView.Columns[ColumnIndex].Tag;
            nRedrawGraphMaxNum = RedrawStatisticsVolumeMaxNum(ColumnIndex);

            Color backColor = Selected ? redrawCell.HighLightRowColor : cellStyle.BackColor;
            using (SolidBrush backBrush = new SolidBrush(backColor))
            {
                graphics.FillRectangle(backBrush, cellBounds);
            }

            using (SolidBrush lineBrush = new SolidBrush(redrawCell.GridLineColor))
            using (Pen linePen = new Pen(lineBrush, 1f))
            {
                int right = cellBounds.Left + cellBounds.Width - 1;
                int bottom = cellBounds.Top + cellBounds.Height - 1;
                graphics.DrawLines(linePen, new Point[] { new Point(right, cellBounds.Top), new Point(right, bottom) });
                if (RowIndex == this.DataGridView.Rows.Count - 1)
                    graphics.DrawLines(linePen, new Point[] { new Point(cellBounds.Left, bottom), new Point(right, bottom) });
            }

            long buyVolume = 0L;
            long sellVolume = 0L;
            // A value that is not two integers leaves only background and grid line.
            if (!RedrawSplitSellBuyVolume(Value.ToString(), ref buyVolume, ref sellVolume))
                return;

            int buyWidth = RedrawGraphBuySellWidth(cellBounds.Width, buyVolume);
            int sellWidth = RedrawGraphBuySellWidth(cellBounds.Width, sellVolume);
            // A zero volume draws no bar. Bars start 5 pixels in and are 8 pixels shorter than the
            // cell, and the sell bar begins where the buy bar ends.
            if (buyVolume > 0L)
            {
                Rectangle buyRect = new Rectangle(cellBounds.Left + 5, cellBounds.Y + 5, buyWidth, cellBounds.Height - 8);
                using (SolidBrush buyBrush = new SolidBrush(redrawCell.CustomColor1))
                {
                    graphics.FillRectangle(buyBrush, buyRect);
                }
            }
            if (sellVolume > 0L)
            {
                Rectangle sellRect = new Rectangle(cellBounds.Left + buyWidth + 5, cellBounds.Y + 5, sellWidth, cellBounds.Height - 8);
                using (SolidBrush sellBrush = new SolidBrush(redrawCell.CustomColor2))
                {
                    graphics.FillRectangle(sellBrush, sellRect);
                }
            }
        }

        private bool RedrawSplitSellBuyVolume(string strCellValue, ref long nBuyVolume, ref long nSellVolume)
        {
            string[] parts = strCellValue.Split(new char[] { '|' });
            if (parts.Length != 2)
                return false;
            try
            {
                long buy = long.Parse(parts[0]);
                long sell = long.Parse(parts[1]);
                nBuyVolume = buy;
                nSellVolume = sell;
                // A negative buy or sell zeroes both, so that row draws no bars and adds nothing
                // to the column maximum. long.Parse rejects text such as 1.5, and the catch turns
                // that into false.
                if (nBuyVolume < 0L)
                {
                    nBuyVolume = 0L;
                    nSellVolume = 0L;
                }
                if (nSellVolume < 0L)
                {
                    nBuyVolume = 0L;
                    nSellVolume = 0L;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private long RedrawStatisticsVolumeMaxNum(int ColumnIndex)
        {
            long maxNum = constRedrawGraphMinNum;
            for (int i = 0; i < this.DataGridView.Rows.Count; i++)
            {
                object cellValue = this.DataGridView.Rows[i].Cells[ColumnIndex].Value;
                if (cellValue == null)
                    continue;
                long buyVolume = 0L;
                long sellVolume = 0L;
                if (RedrawSplitSellBuyVolume(cellValue.ToString(), ref buyVolume, ref sellVolume))
                {
                    long total = buyVolume + sellVolume;
                    if (total > maxNum)
                        maxNum = total;
                }
            }
            // Adds a 2% margin: a largest total of 5000 gives 5100, and the floor alone gives
            // 1020.
            maxNum = (long)(maxNum * 1.02);
            return maxNum;
        }

        private int RedrawGraphBuySellWidth(int nCellWidth, long nVolume)
        {
            // Usable width is the cell width less 8 pixels, and 1 is added before truncating. With
            // width 170 and maximum 5100, the scale is 162/5100 ≈ 0.0318, so buy 3000 gives 96,
            // sell 2000 gives 64, and the two bars take 160 pixels together.
            nCellWidth -= 8;
            double scale = nCellWidth * 1d / nRedrawGraphMaxNum;
            return (int)(nVolume * scale + 1d);
        }
    }

    public class DataGridViewVolumeGraphColumn : DataGridViewColumn
    {
        public DataGridViewVolumeGraphColumn()
        {
            CellTemplate = new DataGridViewVolumeGraphCell();
            Width = 170;
            this.Resizable = DataGridViewTriState.True;
        }
    }
}
