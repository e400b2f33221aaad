using System;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// Fonts of the layout and the keys of a monitor's workspaces.
    /// </summary>
    public class StringHandler
    {
        /// <summary>
        /// The screen font of a layout font (family, size, bold and italic).
        /// </summary>
        public static Font ProcessCustomFont(CustomFont customFont)
        {
            if (customFont == null)
            {
                return Control.DefaultFont;
            }
            FontFamily fontFamily = customFont.Type ?? (string.IsNullOrEmpty(customFont.FontFamilyName) ? Control.DefaultFont.FontFamily : new FontFamily(customFont.FontFamilyName));
            float size = customFont.Size > 0 ? customFont.Size : Control.DefaultFont.Size;
            return new Font(fontFamily, size, (FontStyle)((customFont.Bold ? 1 : 0) | (customFont.Italic ? 2 : 0)));
        }

        /// <summary>
        /// On a workspace that zooms, the font made smaller by subSize on a screen under 1280x1024,
        /// and by 2 more under 1024x768; the font itself otherwise.
        /// </summary>
        public static Font GetSuitableFont(Font font, Control target, float subSize, bool needZoom)
        {
            if (!needZoom)
            {
                return font;
            }
            Rectangle bounds = Screen.GetBounds(target);
            if (bounds.Width < 1280 && bounds.Height < 1024)
            {
                float size = font.Size - subSize;
                if (bounds.Width < 1024 && bounds.Height < 768)
                {
                    size -= 2f;
                }
                return new Font(font.FontFamily, Math.Max(size, 1f), font.Style);
            }
            return font;
        }

        /// <summary>
        /// The key of a workspace of the monitor guid: "guid◎workspace", and "◎window" after it
        /// for a workspace shown in a window of its own.
        /// </summary>
        public static string GetFormatParameters(string guid, string workSpaceID, IntPtr handle)
        {
            string key = guid.Split('◎')[0] + "◎" + workSpaceID;
            if (handle != IntPtr.Zero)
            {
                key += "◎" + handle.ToInt64();
            }
            return key;
        }
    }
}
