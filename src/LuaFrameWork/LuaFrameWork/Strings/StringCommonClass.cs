/*
 * Two static string helpers: digit extraction and a check for letters, digits and underscore.
 */
using System;
using System.Text.RegularExpressions;

namespace LuaFrameWork.Strings
{
    public class StringCommonClass
    {
        public static string GetNumberFromTime(string time)
        {
            // Removes every non-digit, e.g. "09:30:15" becomes "093015".
            return Regex.Replace(time, "[^\\d]", "");
        }

        /// <summary>
        /// Lowercases first so capitals pass. Only ASCII letters, digits and '_' are allowed, and
        /// an empty string returns true.
        /// </summary>
        public static bool IsOnlyEnglishOrNumber(string str)
        {
            str = str.ToLower();
            foreach (char c in str)
            {
                if (c >= '0' && c <= '9')
                {
                    continue;
                }
                if (c >= 'a' && c <= 'z')
                {
                    continue;
                }
                if ('_' != c)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
