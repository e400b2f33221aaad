/*
 * Adds a DataGridView checkbox column whose cells can be shown disabled and kept from being
 * toggled. The column installs DataGridViewCheckBoxCellExt as its cell template. When a cell's
 * Enabled flag is false, Paint fills the background itself and draws the border and a disabled
 * checkbox centred in the cell. The box is checked when Value reads as "1" or "true". Paint then
 * also sets the cell ReadOnly. paintedReadOnly records whether that painting is what made the cell
 * read-only, so re-enabling clears ReadOnly only in that case. Clone copies both flags.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public class DataGridViewCheckBoxColumnExt : DataGridViewCheckBoxColumn
    {
        public DataGridViewCheckBoxColumnExt()
        {
            this.CellTemplate = new DataGridViewCheckBoxCellExt();
        }
    }

    public class DataGridViewCheckBoxCellExt : DataGridViewCheckBoxCell
    {
        #region Enabled属性
        /// <summary>
        /// Setting true after a disabled paint lifts the ReadOnly that Paint imposed. Setting false
        /// only stores the flag, and the cell becomes read-only at its next paint.
        /// </summary>
        public bool Enabled
        {
            get { return enabledValue; }
            set
            {
                // Example: a cell that was editable, then disabled and painted, has
                // paintedReadOnly true, so enabling it makes it editable again. A cell already
                // ReadOnly before the paint has paintedReadOnly false and stays read-only.
                if (value && !enabledValue && paintedReadOnly)
                {
                    this.ReadOnly = false;
                    paintedReadOnly = false;
                }
                enabledValue = value;
            }
        }

        public override object Clone()
        {
            // On the fresh clone enabledValue is true, so assigning Enabled here stores the value
            // without touching ReadOnly. paintedReadOnly is then copied directly.
            DataGridViewCheckBoxCellExt cell = (DataGridViewCheckBoxCellExt)base.Clone();
            cell.Enabled = this.Enabled;
            cell.paintedReadOnly = this.paintedReadOnly;
            return cell;
        }

        /// <summary>
        /// Cells start enabled and paint as ordinary checkboxes.
        /// </summary>
        private bool enabledValue = true;
        /// <summary>
        /// True only while the cell is ReadOnly because a disabled paint set it, not because other
        /// code did.
        /// </summary>
        private bool paintedReadOnly = false;
        #endregion
        public DataGridViewCheckBoxCellExt() : base()
        {

        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The enabled path draws entirely through the base cell and leaves ReadOnly untouched.
            if (enabledValue)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            SolidBrush cellBackground;
            // A selected disabled cell keeps the selection background, so selection remains
            // visible. This path always paints the background and border, whatever paintParts asks
            // for.
            if (this.Selected)
            {
                cellBackground = new SolidBrush(cellStyle.SelectionBackColor);
            }
            else
            {
                cellBackground = new SolidBrush(cellStyle.BackColor);
            }
            graphics.FillRectangle(cellBackground, cellBounds);
            cellBackground.Dispose();

            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            #region
            Rectangle buttonArea = cellBounds;
            Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
            buttonArea.X += buttonAdjustment.X;
            buttonArea.Y += buttonAdjustment.Y;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;
            #endregion
            // Puts the glyph's top-left 6 pixels up and left of the cell centre. Example: a cell
            // at (0,0) sized 80x22 gives the point (34,5).
            Point startPoint = new Point(cellBounds.X + cellBounds.Width / 2 - 6, cellBounds.Y + cellBounds.Height / 2 - 6);

            // A null Value counts as unchecked. "1", "True" or "TRUE" count as checked, and "0",
            // "False" or any other text count as unchecked.
            if (this.Value != null && (this.Value.ToString() == "1" || this.Value.ToString().ToLower() == "true"))
            {
                CheckBoxRenderer.DrawCheckBox(graphics, startPoint, System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled);
            }
            else
            {
                CheckBoxRenderer.DrawCheckBox(graphics, startPoint, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled);
            }
            // Painting a disabled cell makes it read-only. Setting Enabled back to true clears
            // this.
            if (!this.ReadOnly) paintedReadOnly = true;
            // The cell becomes read-only only once it has been painted disabled. Until that first
            // paint, a cell whose Enabled is false is still editable.
            this.ReadOnly = true;
        }
    }
}
