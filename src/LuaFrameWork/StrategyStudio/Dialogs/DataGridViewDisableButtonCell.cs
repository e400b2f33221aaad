/*
 * Adds an Enabled switch to a grid button cell. While it is on, painting is left to the base
 * button cell. While it is off, the cell draws its own background, border, disabled-style button
 * and grey text. Setting Enabled repaints the cell at once, and Clone carries the flag over.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// A button cell that is painted greyed out, and that its grid's click handlers skip, while not Enabled.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        private bool enabled = true;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                // Only a cell already in a grid row can be invalidated. A cell not yet placed
                // (RowIndex -1, such as a column's template) just keeps the value for its next
                // paint.
                if (DataGridView != null && RowIndex >= 0) DataGridView.InvalidateCell(this);
            }
        }

        public override object Clone()
        {
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            // The grid makes each row's cell by cloning the column's template. Without this copy,
            // every clone would start enabled.
            cell.enabled = enabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            if (enabled)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            // Each part is drawn only if the grid asked for it in paintParts.
            if ((paintParts & DataGridViewPaintParts.Background) != 0)
            {
                using (SolidBrush brush = new SolidBrush(cellStyle.BackColor)) graphics.FillRectangle(brush, cellBounds);
            }
            if ((paintParts & DataGridViewPaintParts.Border) != 0)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            // The button is inset 2 pixels on each side, so a 100x22 cell gives a 96x18 button at
            // (X+2, Y+2).
            Rectangle button = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 4, cellBounds.Height - 4);
            ButtonRenderer.DrawButton(graphics, button, PushButtonState.Disabled);
            // Text is drawn only for string values, in the grid's font rather than the cell
            // style's font.
            if (formattedValue is string)
            {
                TextRenderer.DrawText(graphics, (string)formattedValue, DataGridView.Font, button, SystemColors.GrayText);
            }
        }
    }
}
