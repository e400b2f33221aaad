/*
 * Paints a grid cell as two halves, the buy character on the left and the sell character on the
 * right, and lets a left click switch between them. The cell's string value decides what is drawn:
 * "0" shows dashes in both halves, "1" marks the left half active and "2" the right half. Colours
 * and font come from the CustomRedrawCell stored in the column's Tag, and nothing is painted when
 * that Tag is null. A click only moves between "1" and "2" and never changes "0".
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.Common
{
    public class DataGridViewBuySellStateCell : DataGridViewCell
    {
        public DataGridViewBuySellStateCell()
        { 
              // Values are treated as strings because both Paint and OnMouseClick compare them to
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
            // The column's Tag carries the style. A Tag of a different type makes this cast throw,
            // and a null Tag returns before even the background is filled.
            CustomRedrawCell redrawCell = (CustomRedrawCell)DataGridView.Columns[this.ColumnIndex].Tag;
            if (redrawCell == null)
            {
                return;
            }
            string str = Convert.ToString(value);
            // A selected cell is filled with the configured highlight colour instead of the grid's
            // selection colour.
            if (Selected)
            {
                using (SolidBrush cellBackBrush = new SolidBrush(redrawCell.HighLightRowColor))
                {
                    graphics.FillRectangle(cellBackBrush, cellBounds);
                }
            }
            else
            {
                using (SolidBrush  cellBackBrush= new SolidBrush(cellStyle.BackColor))
                {
                    graphics.FillRectangle(cellBackBrush, cellBounds);
                }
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
            // A new Font is built on every paint from the DrawTxtfont fields and disposed at the
            // end of the brush block.
            Font font = new Font(fontname, fontsize, fontstyle);
            string leftText = "买";
            string rightText = "卖";
            // Compute the size of the cell text.矩形的大小
            Size textSize = TextRenderer.MeasureText(leftText, font);
            // Compute the position of the cell text内容的位置
            int leftXPos = cellBounds.Left + ((cellBounds.Width - 1) / 2 - textSize.Width) / 2;
            // Each half is (Width-1)/2 wide and the text is centred in it. For a width of 41 and a
            // text width of 12: half = 20, left x = Left + 4, right x = Left + 20 + 4 = Left + 24.
            int rightXPos = cellBounds.Left + (cellBounds.Width - 1) / 2 + ((cellBounds.Width - 1) / 2 - textSize.Width) / 2;
            using (SolidBrush separateLineBrush = new SolidBrush(redrawCell.GridLineColor))
            using (Pen cellBoundsPen = new Pen(separateLineBrush))
            {
                // Draws the vertical divider at the half-width offset, over the full cell height.
                Point separatePoint1 = new Point(cellBounds.Left + (cellBounds.Width - 1) / 2, cellBounds.Top);
                Point separatePoint2 = new
                Point(cellBounds.Left + (cellBounds.Width - 1) / 2, cellBounds.Top + cellBounds.Height - 1);

                Point[] points = { separatePoint1, separatePoint2 };
                graphics.DrawLines(cellBoundsPen, points);

                // Draws the right edge and the bottom edge as one polyline, from top-right down to
                // bottom-right and then left to bottom-left.
                Point redLinePoint1 = new Point(cellBounds.Left + cellBounds.Width - 1, cellBounds.Top);
                Point redLinePoint2 = new
                Point(cellBounds.Left + cellBounds.Width - 1, cellBounds.Top + cellBounds.Height - 1);
                Point redLinePoint3 = new
                Point(cellBounds.Left, cellBounds.Top + cellBounds.Height - 1);
                Point[] redPoints = { redLinePoint1, redLinePoint2, redLinePoint3 };

                graphics.DrawLines(cellBoundsPen, redPoints);
            }
            // CustomColor1 is used for inactive text and dashes, CustomColor2 for the active left
            // text, and CustomColor3 for the active right text.
            using (SolidBrush Brushnull = new SolidBrush(redrawCell.CustomColor1))
            using (SolidBrush Brushred = new SolidBrush(redrawCell.CustomColor2))
            using (SolidBrush Brushgreen = new SolidBrush(redrawCell.CustomColor3))
            {
                // All text is drawn 5 px below the top. A value other than "0", "1" or "2",
                // including empty, draws no text, only the background and lines.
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
        /// Hit-testing uses the current screen mouse position converted to grid client coordinates,
        /// not the location carried in the event args.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            Point ptCurrentCell = this.DataGridView.PointToClient(Control.MousePosition);
            Rectangle rect = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            Point ptCell = rect.Location; Point ptLeft = new Point(ptCell.X, ptCell.Y);
            // The right half starts at Width/2. For width 41, the left rectangle covers x to x+19
            // and the right starts at x+20, both 20 px wide.
            Point ptRight = Point.Add(ptCell, new Size(rect.Size.Width / 2, 0));
            Rectangle rectLeft = new Rectangle(ptLeft.X, ptLeft.Y, (rect.Width - 1) / 2, rect.Height);
            Rectangle rectRight = new Rectangle(ptRight.X, ptRight.Y, (rect.Width - 1) / 2, rect.Height);
            // Only the left mouse button counts. Other buttons leave both flags false.
            bool Left = rectLeft.Contains(ptCurrentCell) && e.Button == MouseButtons.Left;
            bool Right = rectRight.Contains(ptCurrentCell) && e.Button == MouseButtons.Left;
            // The value is read once before either test, so one click changes it at most once: "1"
            // to "2" does not then turn back into "1".
            string str =  Convert.ToString(this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            // Clicking the side that is already active, or clicking a "0" cell, leaves the value
            // unchanged.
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
