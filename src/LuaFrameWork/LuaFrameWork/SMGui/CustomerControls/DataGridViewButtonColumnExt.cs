/*
 * Adds a DataGridView button column whose cells can be drawn as disabled. The column installs
 * DataGridViewButtonCellExt as its cell template, so cells created for the column are of that
 * type. Each cell keeps an enabled flag, which Clone copies. While the flag is true, Paint hands
 * the work to the base button painting. While it is false, Paint draws the background, border, a
 * disabled push button and gray text itself. In this code the flag only changes how the cell is
 * painted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public class DataGridViewButtonColumnExt : DataGridViewButtonColumn
    {
        public DataGridViewButtonColumnExt()
        {
            // The grid clones CellTemplate to make each new cell in this column, so every row gets
            // a DataGridViewButtonCellExt that starts enabled.
            this.CellTemplate = new DataGridViewButtonCellExt();
        }
    }

    public class DataGridViewButtonCellExt : DataGridViewButtonCell
    {
        #region ---- properties ---- enabledValue, Enabled
        /// <summary>
        /// Backing field for Enabled. Only Paint reads it, so changing it alters drawing and
        /// nothing else here.
        /// </summary>
        private bool enabledValue;

        public bool Enabled
        {
            get { return enabledValue; }
            set { enabledValue = value; }
        }

        public override object Clone()
        {
            // The base clone creates an object of the cell's runtime type, so this cast holds. The
            // flag is a field of this subclass, so it is copied by hand on the next line.
            DataGridViewButtonCellExt cell = (DataGridViewButtonCellExt)base.Clone();
            cell.Enabled = this.Enabled;
            return cell;
        }
        #endregion ------------

        public DataGridViewButtonCellExt()
        {
            // A new cell paints as a normal active button until Enabled is set to false.
            enabledValue = true;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Disabled path. It honours paintParts for background and border, so a grid asking for
            // partial painting gets only those parts.
            if (!enabledValue)
            {
                //form standard cell class
                SolidBrush cellBackground;

                // Draw the cell background, if specified.
                if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                {
                    // The brush is created, used and disposed within the block, so no GDI brush
                    // outlives this paint call.
                    cellBackground = new SolidBrush(cellStyle.BackColor);
                    graphics.FillRectangle(cellBackground, cellBounds);
                    cellBackground.Dispose();
                }

                // Draw the cell borders, if specified.
                if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                {
                    PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
                }

                // Calculate the area in which to draw the button.
                Rectangle buttonArea = cellBounds;
                // BorderWidths packs the left, top, right and bottom border sizes into X, Y, Width
                // and Height. Example: a cell at (0,0) sized 100x20 with 1-pixel borders on every
                // side gives a button area at (1,1) sized 99x19.
                Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
                buttonArea.X += buttonAdjustment.X;
                buttonArea.Y += buttonAdjustment.Y;
                buttonArea.Height -= buttonAdjustment.Height;
                buttonArea.Width -= buttonAdjustment.Width;

                // Draw the button.
                //use a disabled state button when readonly is true
                ButtonRenderer.DrawButton(graphics, buttonArea, System.Windows.Forms.VisualStyles.PushButtonState.Disabled);

                // Draw the text.
                if (this.FormattedValue is String)
                {
                    // The text is drawn only when the formatted value is a string, using the
                    // grid's font and the system gray-text colour. A non-string value leaves the
                    // disabled button blank.
                    TextRenderer.DrawText(graphics, (string)this.FormattedValue, this.DataGridView.Font, buttonArea, SystemColors.GrayText);
                }
            }
            else
            {
                //use base drawing
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
        }
    }
}
