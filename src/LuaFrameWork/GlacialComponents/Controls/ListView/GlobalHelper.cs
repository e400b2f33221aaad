/*
 * Two regex checks on whether a string is written as a plain decimal number.
 */
using System.Text.RegularExpressions;
namespace GlacialComponents.Controls.ListView
{
    public class GlobalHelper
    {

        /// <summary>
        /// 识别字符串是否为数字
        /// </summary>
        /// <returns></returns>
        public static bool IsNumber(string inputStr)
        {
            // Accepts one optional sign, then digits with an optional point or a point plus
            // digits: "5." and ".5" match.
            Regex rg = new Regex(@"^[+-]{0,1}(\d+\.{0,1}\d*|\.\d+)$");
            return rg.IsMatch(inputStr);
        }

        /// <summary>
        /// 识别字符串是否为数字
        /// </summary>
        /// <returns></returns>
        public static bool IsFloatData(string inputStr)
        {
            // Stricter: only a minus sign, and digits must come before any point, so "1." and "+1"
            // fail.
            Regex rg = new Regex(@"^(-?\d+)(\.\d+)?$");
            return rg.IsMatch(inputStr);
        }


    }
}
