/*
 * A DataGridView text cell that carries a flash counter and leaves all painting to
 * DataGridViewTextBoxCell.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// 用户自定义单位格样式
    /// </summary>
    public class CustomerGlitterCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// 闪烁次数
        /// </summary>
        public int FlashCount
        {
            // Reads and writes go straight to the volatile field, so a value set on another thread
            // is seen without caching; the field starts at -1.
            get
            {
                return flashCount;
            }
            set
            {
                flashCount = value;
            }
        }

        /// <summary>
        /// 闪烁次数
        /// </summary>
        volatile int flashCount = -1;

        public CustomerGlitterCell()
        {
        }

        #region Paint
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Delegates unchanged to the base text-box cell, so FlashCount has no effect on
            // drawing here.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
        #endregion
    }

}
