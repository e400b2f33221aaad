/*
 * Draws a design-time preview of a horizontal progress bar that always looks half full. The bar is
 * themed when visual styles are available and drawn with a plain sunken border otherwise. It
 * starts at 100 by 23.
 */
using System;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable]
    public class DesignProgressBar:ZentaTix.Admin.Windows.Module.UserDesign.Design.DesignControl
    {
        public DesignProgressBar()
        {
            Size = new System.Drawing.Size(100, 23);
        }
        public override ZentaTix.Admin.Windows.Module.UserDesign.Design.SizeStyle SizeStyle
        {
            get
            {
                // The base class gets Unlimited here whatever it would otherwise report.
                return ZentaTix.Admin.Windows.Module.UserDesign.Design.SizeStyle.Unlimited;
            }
        }
        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds)
        {
            // ProgressBarRenderer needs visual styles; without them a plain bar is drawn.
            if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported)
            {
                // When m_IsVisible is false, neither branch draws anything.
                if (m_IsVisible)
                {
                    System.Drawing.Rectangle rect = bounds;

                    System.Windows.Forms.ProgressBarRenderer.DrawHorizontalBar(g, rect);
                    // The inset works on the 100x23 default like this: 4 off each side and 3 off
                    // top and bottom leaves 92x17, and halving gives a 46-wide chunk area, a fixed
                    // 50% fill.
                    rect.Inflate(-4, -3);
                    rect.Width /= 2;
                    System.Windows.Forms.ProgressBarRenderer.DrawHorizontalChunks(g, rect);
                }
            }
            else if (m_IsVisible)
            {
                System.Drawing.Rectangle rect = bounds;
                System.Windows.Forms.ControlPaint.DrawBorder3D(g, rect, System.Windows.Forms.Border3DStyle.Sunken);
                rect.Inflate(-4, -3);
                rect.Width /= 2;
                // The Highlight brush fills the same inset half-width area that the themed branch
                // gives to the chunks.
                g.FillRectangle(System.Drawing.SystemBrushes.Highlight, rect);
            }

        }

        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
