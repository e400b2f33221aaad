using System.Globalization;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// Reads the values of layout XML nodes: a text that doesn't hold a value of the type (or lies
    /// outside the given range) gives the caller's current value back.
    /// </summary>
    public static class SetterHelper
    {
        /// <summary>
        /// "1" and "true" (any case) are true; everything else is false.
        /// </summary>
        public static bool GetBool(this string text)
        {
            text = (text ?? string.Empty).Trim();
            return text == "1" || text.ToLower() == "true";
        }

        public static int GetInt(this string text, int defaultValue)
        {
            int value;
            return int.TryParse((text ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static int GetInt(this string text, int min, int max, int defaultValue)
        {
            int value = GetInt(text, defaultValue);
            return value < min || value > max ? defaultValue : value;
        }

        public static float GetFloat(this string text, float defaultValue)
        {
            float value;
            return float.TryParse((text ?? string.Empty).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static double GetDouble(this string text, double defaultValue)
        {
            double value;
            return double.TryParse((text ?? string.Empty).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
