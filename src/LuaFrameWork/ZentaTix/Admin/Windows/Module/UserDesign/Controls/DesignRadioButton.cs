using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using UserDesign.SMGui.Common;
using Language = StrategyStudio.UserDesign.Language;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// A condition shown as a radio button (display type 23, Enums.ControlType.DesignRadioButton).
    /// It stores the same settings as a check box (value, CheckBoxProperty, related label) and
    /// differs only in its display type and in the round glyph drawn on the board.
    /// </summary>
    [Serializable]
    public class DesignRadioButton : DesignCheckBox
    {
        /// <summary>Display type of a radio-button condition.</summary>
        public const int RadioButtonDisplayType = 23;

        public DesignRadioButton()
            : base()
        {
            this.Text = Language.Strings.RadioButton;
            this.Name = Language.Strings.RadioButton;
            this.ControlTypeName = this.Name;
            this.DisplayType = RadioButtonDisplayType;
        }

        public DesignRadioButton(EventCondition eventCondition)
            : base(eventCondition)
        {
            this.ControlTypeName = Language.Strings.RadioButton;
            if (eventCondition.DisplayType < 0)
            {
                this.DisplayType = RadioButtonDisplayType;
            }
        }

        /// <summary>
        /// Draws an unchecked radio button with the caption to its right (the check box's layout,
        /// with a circle instead of a square).
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            int offset = Math.Max(0, (bounds.Height - 13) / 2);
            Point glyph = bounds.Location;
            glyph.Offset(offset, offset);

            Rectangle textBounds = bounds;
            textBounds.X += textBounds.Height;
            textBounds.Width = Math.Max(0, textBounds.Width - textBounds.Height);

            if (VisualStyleRenderer.IsSupported)
            {
                RadioButtonRenderer.DrawRadioButton(g, glyph, textBounds, this.Text, this.Font, false, RadioButtonState.UncheckedNormal);
                return;
            }

            ControlPaint.DrawRadioButton(g, new Rectangle(glyph, new Size(13, 13)), ButtonState.Normal);
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(this.Text, this.Font, brush, textBounds, format);
            }
        }
    }
}
