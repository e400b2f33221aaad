using System;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// Fonts and workspace keys of the monitor's layout.
    /// </summary>
    public class StringHandler
    {
        /// <summary>
        /// The screen font of a layout font (family, size, bold, italic).
        /// </summary>
        public static Font ProcessCustomFont(CustomFont customFont)
        {
            FontFamily family = customFont.Type ?? FontFamily.GenericSansSerif;
            float size = customFont.Size > 0 ? customFont.Size : Control.DefaultFont.Size;
            return new Font(family, size, (FontStyle)((customFont.Bold ? 1 : 0) | (customFont.Italic ? 2 : 0)));
        }

        /// <summary>
        /// The key of a workspace of a monitor: the monitor's part of guid (before '◎') and the
        /// workspace ID, as "guid◎workSpaceID".
        /// </summary>
        public static string GetFormatParameters(string guid, string workSpaceID, IntPtr handle)
        {
            return (guid ?? string.Empty).Split('◎')[0] + "◎" + workSpaceID;
        }

        /// <summary>
        /// On a workspace that zooms, a screen under 1280x1024 gets the font subSize points smaller
        /// (2 more under 1024x768); otherwise the font stays.
        /// </summary>
        public static Font GetSuitableFont(Font font, Control target, float subSize, bool needZoom)
        {
            if (!needZoom)
            {
                return font;
            }
            Rectangle bounds = Screen.GetBounds(target);
            if (bounds.Width >= 1280 || bounds.Height >= 1024)
            {
                return font;
            }
            float size = font.Size - subSize;
            if (bounds.Width < 1024 && bounds.Height < 768)
            {
                size -= 2f;
            }
            return size > 0 ? new Font(font.FontFamily, size, font.Style) : font;
        }
    }
}
