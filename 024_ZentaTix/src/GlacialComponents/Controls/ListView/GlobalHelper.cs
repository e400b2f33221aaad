using System.Text.RegularExpressions;

namespace GlacialComponents.Controls.ListView
{
    public class GlobalHelper
    {

        /// <summary>
        /// 是否是数字
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        public static bool IsNumber(string inputStr)
        {
            // Sign, integer digits, point and fraction are all optional. "-3.5", ".5" and "7."
            // match, and so does an empty string. Null input throws.
            Regex regex = new Regex(@"^[+|-]{0,1}(\d*)\.{0,1}\d{0,}$");
            return regex.IsMatch(inputStr);
        }


        /// <summary>
        /// 是否是 浮点数据
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        public static bool IsFloatData(string inputStr)
        {
            // Needs a digit before any point and at least one after it. "-3.5" and "12" match,
            // while ".5", "7." and "+1" do not.
            Regex regex = new Regex(@"^(-?\d+)(\.\d+)?$");
            return regex.IsMatch(inputStr);
        }
    
    }

}
