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
            // Sign, point and fraction are optional, but a digit is needed. "-3.5", ".5" and "7."
            // match; an empty string does not. Null input throws.
            Regex regex = new Regex(@"^[+-]{0,1}(\d+\.{0,1}\d*|\.\d+)$");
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
