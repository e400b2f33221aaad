/*
 * Converts colors to and from text of the form "RGB(r,g,b)". It also inverts colors and compares
 * colors on their red, green and blue channels only. GetColor parses three comma-separated parts
 * through GetColorValue and returns Color.Empty when the text cannot be split that way. WriteColor
 * emits the same shape without alpha.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Media;
using UserDesign.SMGui.Common;
using System.Web;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;


/*注意下面的读写操作只适合单个原子颜色，不适用于混合颜色*/

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 颜色类处理读写
    /// </summary>
    public class ColorHandler
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 读颜色
        /// </summary>
        /// <param name="name">颜色字符串</param>
        /// <returns>读出颜色</returns>
        public static Color GetColor(string name)
        {
            // A null name throws here, outside the try block. Only the text after the first "(" is
            // used, and the prefix such as "RGB" is never checked.
            string[] splitname = name.Split('(');
            try
            {
                // Example: "RGB(10,20,30)" gives "10,20,30)", then the last character is dropped
                // and the rest is split into "10", "20" and "30". A missing "(" or fewer than
                // three parts throws and falls to the catch.
                string[] vcolor = (splitname[1].Substring(0, splitname[1].Length - 1)).Split(',');
                int red = GetColorValue(vcolor[0]);
                int green = GetColorValue(vcolor[1]);
                int blue = GetColorValue(vcolor[2]);
                return Color.FromArgb(red, green, blue);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return Color.Empty;
            }
        }

        public static string WriteColor(Color color)
        {
            // Alpha is not written, so GetColor reads the result back as fully opaque.
            int red = color.R;
            int green = color.G;
            int blue = color.B;
            return string.Format("RGB({0},{1},{2})", red.ToString(), green.ToString(), blue.ToString());
        }

        private static int GetColorValue(string name)
        {
            int ret = 0;
            // Unparsable text leaves ret at 0, and out-of-range values also map to 0. For example,
            // "300" gives 0 and "abc" gives 0.
            int.TryParse(name, out ret);
            if (ret < 0 || ret > 255)
            {
                return 0;
            }
            return ret;
        }

        public static Color GetInvertColor(Color color)
        {
            // Each channel is mirrored around 255 and alpha is kept. For example, (10,200,255)
            // becomes (245,55,0).
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        /// <summary>
        /// 判断颜色值是否相等
        /// </summary>
        /// <param name="colorA">颜色A</param>
        /// <param name="colorB">颜色B</param>
        public static bool IsRGBEqual(Color colorA, Color colorB)
        {
            // Alpha is ignored, so two colors that differ only in transparency count as equal.
            return colorA.R == colorB.R && colorA.G == colorB.G && colorA.B == colorB.B;
        }
    }
}
