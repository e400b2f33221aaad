/*
 * Paints a grid cell as two halves, the open character on the left and the close character on the
 * right, and lets a left click switch between them. The string value "0" shows dashes in both
 * halves, "1" marks the left half active and "2" the right half. The background is filled first,
 * using this cell's own SelectionBackColor when selected. Only after that is the CustomRedrawCell
 * in the column's Tag consulted for the font, gridline colour and text colours. A click changes
 * only "1" to "2" or "2" to "1".
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace StrategyMonitor.SMGui.Common
{
    public class DataGridViewOpenCloseStateCell : DataGridViewCell
    {
        public DataGridViewOpenCloseStateCell()
        {
            // The value is kept as a string because painting and clicking both switch on the text
            // "0", "1" and "2".
            this.ValueType = typeof(string);
        }

        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds,
                                      Rectangle cellBounds,
                                      int rowIndex,
                                      DataGridViewElementStates elementState,
                                      object value,
                                      object formattedValue,
                                      string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            string str = Convert.ToString(value);
            // The selection fill comes from this cell's own Style rather than from
            // CustomRedrawCell.HighLightRowColor.
            if (Selected )
            {
                using (SolidBrush cellBackBrush = new SolidBrush(this.Style.SelectionBackColor))
                {
                    graphics.FillRectangle(cellBackBrush, cellBounds);
                }
            }
            else
            {
                using (SolidBrush cellBackBrush = new SolidBrush(cellStyle.BackColor))
                {
                    graphics.FillRectangle(cellBackBrush, cellBounds);
                }
            }         
            // Because this check follows the background fill, a column without a Tag still gets
            // its background painted, just no lines or text.
            CustomRedrawCell redrawCell = (CustomRedrawCell)DataGridView.Columns[this.ColumnIndex].Tag;
            if (redrawCell == null)
            {
              return;
            }
            string fontname = redrawCell.DrawTxtfont.FontFamilyName;
            float fontsize = redrawCell.DrawTxtfont.Size;
            FontStyle fontstyle = FontStyle.Regular;

            if (redrawCell.DrawTxtfont.Bold)
            {
                fontstyle = fontstyle | FontStyle.Bold;
            }
            if (redrawCell.DrawTxtfont.Italic)
            {
                fontstyle = fontstyle | FontStyle.Italic;
            }
            // A Font is created per paint from DrawTxtfont and disposed inside the brush block
            // once both strings are drawn.
            Font font = new Font(fontname, fontsize, fontstyle);
            string leftText = "开";
            string rightText = "平";
            // Compute the size of the cell text.矩形的大小
            Size textSize = TextRenderer.MeasureText(leftText, font);
            // Compute the position of the cell text内容的位置
            int leftXPos = cellBounds.Left + ((cellBounds.Width - 1) / 2 - textSize.Width) / 2;
            // The left text is centred in the first (Width-1)/2 pixels and the right text in the
            // next. With a width of 21 and a text width of 10: half = 10, left x = Left + 0, right
            // x = Left + 10 + 0.
            int rightXPos = cellBounds.Left + (cellBounds.Width - 1) / 2 + ((cellBounds.Width - 1) / 2 - textSize.Width) / 2;

            using (SolidBrush separateLineBrush = new SolidBrush(redrawCell.GridLineColor))
            using (Pen cellBoundsPen = new Pen(separateLineBrush))
            {
                // The divider sits at the same half-width offset that the text positions and the
                // click rectangles use.
                Point separatePoint1 = new Point(cellBounds.Left + (cellBounds.Width - 1) / 2, cellBounds.Top);
                Point separatePoint2 = new
                Point(cellBounds.Left + (cellBounds.Width - 1) / 2, cellBounds.Top + cellBounds.Height - 1);
                Point[] points = { separatePoint1,separatePoint2};
                graphics.DrawLines(cellBoundsPen, points);
                // Draws the right and bottom borders as a single three-point polyline in the
                // gridline colour.
                Point redLinePoint1 = new Point(cellBounds.Left + cellBounds.Width - 1, cellBounds.Top);
                Point redLinePoint2 = new
                Point(cellBounds.Left + cellBounds.Width - 1, cellBounds.Top + cellBounds.Height - 1);
                Point redLinePoint3 = new
                Point(cellBounds.Left, cellBounds.Top + cellBounds.Height - 1);
                Point[] redPoints = { redLinePoint1, redLinePoint2 ,redLinePoint3};

                graphics.DrawLines(cellBoundsPen, redPoints);
            }
            // Inactive text and dashes use CustomColor1, an active left half uses CustomColor2,
            // and an active right half uses CustomColor3.
            using (SolidBrush Brushnull = new SolidBrush(redrawCell.CustomColor1))
            using (SolidBrush Brushred = new SolidBrush(redrawCell.CustomColor2))
            using (SolidBrush Brushgreen = new SolidBrush(redrawCell.CustomColor3))
            {
                // Text is placed 5 px below the top. Any value outside "0", "1" and "2" leaves the
                // halves without text.
                switch (str)
                {
                    case "0":
                        graphics.DrawString("--", font,
                              Brushnull, leftXPos, cellBounds.Top + 5,
                              StringFormat.GenericDefault);
                        graphics.DrawString("--", font, Brushnull,
                          rightXPos, cellBounds.Top + 5,
                            StringFormat.GenericDefault);
                        break;
                    case "1":
                        graphics.DrawString(leftText, font,
                               Brushred, leftXPos, cellBounds.Top + 5,
                               StringFormat.GenericDefault);
                        graphics.DrawString(rightText, font, Brushnull,
                          rightXPos, cellBounds.Top + 5,
                            StringFormat.GenericDefault);

                        break;
                    case "2":
                        graphics.DrawString(leftText, font,
                              Brushnull, leftXPos, cellBounds.Top + 5,
                              StringFormat.GenericDefault);
                        graphics.DrawString(rightText, font, Brushgreen,
                          rightXPos, cellBounds.Top + 5,
                            StringFormat.GenericDefault);
                        break;
                }
                font.Dispose();
            }
        }

        /// <summary>
        /// Uses Control.MousePosition converted to grid coordinates to decide which half was
        /// clicked.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            Point ptCurrentCell = this.DataGridView.PointToClient(Control.MousePosition);
            Rectangle rect = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            Point ptCell = rect.Location; Point ptLeft = new Point(ptCell.X, ptCell.Y);
            // The right rectangle starts Width/2 from the cell's left edge. Both rectangles are
            // (Width-1)/2 wide and full height.
            Point ptRight = Point.Add(ptCell, new Size(rect.Size.Width / 2, 0));
            Rectangle rectLeft = new Rectangle(ptLeft.X, ptLeft.Y, (rect.Width - 1) / 2, rect.Height);
            Rectangle rectRight = new Rectangle(ptRight.X, ptRight.Y, (rect.Width - 1) / 2, rect.Height);
            // A half counts as clicked only for the left mouse button.
            bool Left = rectLeft.Contains(ptCurrentCell) && e.Button == MouseButtons.Left;
            bool Right = rectRight.Contains(ptCurrentCell) && e.Button == MouseButtons.Left;
            // The value is captured before the tests, so a "1" switched to "2" is not switched
            // back by the second if.
            string str =  Convert.ToString(this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

            if (str == "1" )
            {
                if (Right)
                    this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "2";
            }
            if (str == "2" )
            {
                if (Left)
                    this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1";
            }      
        }
    }
}
