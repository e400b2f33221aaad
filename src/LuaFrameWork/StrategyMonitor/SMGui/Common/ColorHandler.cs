/*
 * Converts between Color values and text of the form RGB(r,g,b), returning Color.Empty instead of
 * throwing for malformed text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Common
{
    public class ColorHandler
    {
        public static Color GetColor(string name)
        {
            if (name == null || name.Length == 0)
                return Color.Empty; // 返回空值

            string[] temp = name.Split('(');
            //分离出数字部分
            try
            {
                // Takes the text after the first "(" and drops its last character. For example,
                // "RGB(10,300,x)" gives 10, 0, 0, because out-of-range and non-numeric parts
                // become 0. Text without "(" fails here and yields Color.Empty.
                string[] colorStr = temp[1].Substring(0, temp[1].Length - 1).Split(',');
                int r = GetColorValue(colorStr[0]);
                int g = GetColorValue(colorStr[1]);
                int b = GetColorValue(colorStr[2]);
                return Color.FromArgb(r, g, b);
            }
            catch
            {
                return Color.Empty;
            }
        }

        public static Color[] GetColorList(string name)
        {
            // Each ';'-separated piece becomes one entry, so a trailing ';' adds a Color.Empty.
            string[] strList = name.Split(';');
            List<Color> result = new List<Color>();
            foreach (string str in strList)
            {
                Color c = GetColor(str);
                result.Add(c);
            }
            return result.ToArray();
        }

        public static string WriteColor(Color color)
        {
            int r = color.R;
            int g = color.G;
            int b = color.B;
            // Alpha is not written, so GetColor on the result always gives an opaque color.
            return string.Format("RGB({0},{1},{2})",r.ToString(),g.ToString(),b.ToString());
        }

        private static int GetColorValue(string name)
        {
            try
            {
                int value = Convert.ToInt32(name); ;
                if (value >= 0 && value <= 255)
                    return value;
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
