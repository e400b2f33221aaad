/*
 * Draws list-style design controls as a text-box surface. The themed text-box renderer is used
 * when visual styles are available, with a plain window fill and sunken border otherwise. The
 * control sets no size constraints, so FormatSize only enforces the 12-pixel minimum.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using StrategyStudio.UserDesign.Language;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign
{
    [Serializable]
    public class DesignListControl : DesignControl
    {
        public DesignListControl()
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds)
        {
            if (VisualStyleRenderer.IsSupported)
            {
                // The normal text-box edit element gives the list the look of an empty input
                // field.
                VisualStyleElement element = VisualStyleElement.TextBox.TextEdit.Normal;
                VisualStyleRenderer renderer = new VisualStyleRenderer(element);
                renderer.DrawBackground(g, bounds);
            }
            else
            {
                // Without visual styles, draw a plain text-box background.
                g.FillRectangle(SystemBrushes.Window, bounds);
                ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Sunken);
            }

        }

        /// <summary>
        /// Unlimited sets neither fixed flag, so width and height are kept as requested, down to
        /// MINIMUM.
        /// </summary>
        public override SizeStyle SizeStyle
        {
            get
            {
                return SizeStyle.Unlimited;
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
