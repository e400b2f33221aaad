/*
 * Draws order-book price cells whose string value has the form flag|label|price, such as
 * 卖|卖一|10.25. The cell takes its colours and font from a CustomRedrawCell stored in the column's
 * Tag. Paint fills the background, draws the right grid line (and the bottom one on the last row),
 * splits the value, and places label and price on one line in colours chosen by the flag and
 * label. The column class only installs this cell as its template, with width 60.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 显示买卖盘价位的单元格，值格式为 "买卖标志|价位名称|价格"
    /// </summary>
    public class DataGridViewBuySellPriceGraphCell : DataGridViewCell
    {
        public DataGridViewBuySellPriceGraphCell()
        {
            this.ValueType = typeof(string);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // With no Tag or no value, nothing is painted, not even the background.
            if (this.DataGridView.Columns[ColumnIndex].Tag == null || Value == null)
                return;

            CustomRedrawCell redrawCell = (CustomRedrawCell)this.DataGridView.Columns[ColumnIndex].Tag;
            if (redrawCell == null)
                return;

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

            // Only bold and italic are carried over from DrawTxtfont. The font is rebuilt from its
            // family name and size on every paint and disposed afterwards.
            FontStyle fontStyle = FontStyle.Regular;
            if (redrawCell.DrawTxtfont.Bold)
                fontStyle |= FontStyle.Bold;
            if (redrawCell.DrawTxtfont.Italic)
                fontStyle |= FontStyle.Italic;

            using (Font font = new Font(redrawCell.DrawTxtfont.FontFamilyName, redrawCell.DrawTxtfont.Size, fontStyle))
            {
                string buySellFlag = "";
                string priceLabel = "";
                string priceValue = "";
                // A value that does not split into exactly three parts leaves the cell with only
                // background and grid line.
                if (!RedrawSpitSellBuyPrice(Value.ToString(), ref buySellFlag, ref priceLabel, ref priceValue))
                    return;

                // The label starts at the cell's left edge and the price 40 pixels further right,
                // both 5 pixels below the top.
                float labelX = cellBounds.Left;
                float valueX = cellBounds.Left + 40;
                float textY = cellBounds.Top + 5;

                // The 卖一 row gets a line along its bottom edge in CustomColor4, red if unset.
                // Because the default is written into the Tag object, it sticks for every cell of
                // the column that shares that Tag.
                if (priceLabel == "卖一")
                {
                    if (redrawCell.CustomColor4.IsEmpty)
                        redrawCell.CustomColor4 = Color.Red;
                    int bottom = cellBounds.Top + cellBounds.Height - 1;
                    Point[] linePoints = new Point[] { new Point(cellBounds.Left + cellBounds.Width - 2, bottom), new Point(cellBounds.Left, bottom) };
                    using (SolidBrush lineBrush = new SolidBrush(redrawCell.CustomColor4))
                    using (Pen linePen = new Pen(lineBrush, 1f))
                    {
                        graphics.DrawLines(linePen, linePoints);
                    }
                }

                // For the flag 卖, the label uses CustomColor1. The price uses CustomColor3
                // (default white) on 卖一 and CustomColor2 otherwise. Example: 卖|卖三|10.30 draws 卖三
                // in CustomColor1 and 10.30 in CustomColor2.
                if (buySellFlag == "卖")
                {
                    using (SolidBrush labelBrush = new SolidBrush(redrawCell.CustomColor1))
                    {
                        graphics.DrawString(priceLabel, font, labelBrush, labelX, textY, StringFormat.GenericDefault);
                    }
                    if (priceLabel == "卖一")
                    {
                        if (redrawCell.CustomColor3.IsEmpty)
                            redrawCell.CustomColor3 = Color.White;
                        using (SolidBrush valueBrush = new SolidBrush(redrawCell.CustomColor3))
                        {
                            graphics.DrawString(priceValue, font, valueBrush, valueX, textY, StringFormat.GenericDefault);
                        }
                    }
                    else
                    {
                        using (SolidBrush valueBrush = new SolidBrush(redrawCell.CustomColor2))
                        {
                            graphics.DrawString(priceValue, font, valueBrush, valueX, textY, StringFormat.GenericDefault);
                        }
                    }
                }
                else
                {
                    // Any flag other than 卖 takes this branch: label in CustomColor5 (default red)
                    // and price in CustomColor6 (default green).
                    if (redrawCell.CustomColor5.IsEmpty)
                        redrawCell.CustomColor5 = Color.Red;
                    if (redrawCell.CustomColor6.IsEmpty)
                        redrawCell.CustomColor6 = Color.Green;
                    using (SolidBrush labelBrush = new SolidBrush(redrawCell.CustomColor5))
                    {
                        graphics.DrawString(priceLabel, font, labelBrush, labelX, textY, StringFormat.GenericDefault);
                    }
                    using (SolidBrush valueBrush = new SolidBrush(redrawCell.CustomColor6))
                    {
                        graphics.DrawString(priceValue, font, valueBrush, valueX, textY, StringFormat.GenericDefault);
                    }
                }
            }
        }

        /// <summary>
        /// Splits on '|' and fills the three outputs only when there are exactly three parts. An
        /// empty part is accepted, so 卖||10.25 draws an empty label.
        /// </summary>
        private bool RedrawSpitSellBuyPrice(string strCellValue, ref string BuySellFlag, ref string PriceLabel, ref string priceValue)
        {
            string[] parts = strCellValue.Split(new char[] { '|' });
            if (parts.Length != 3)
                return false;
            BuySellFlag = parts[0];
            PriceLabel = parts[1];
            priceValue = parts[2];
            return true;
        }
    }

    public class DataGridViewBuySellPriceGraphColumn : DataGridViewColumn
    {
        /// <summary>
        /// New cells are cloned from this template. The Tag that Paint needs must be set on the
        /// column separately.
        /// </summary>
        public DataGridViewBuySellPriceGraphColumn()
        {
            CellTemplate = new DataGridViewBuySellPriceGraphCell();
            Width = 60;
            this.Resizable = DataGridViewTriState.True;
        }
    }
}
