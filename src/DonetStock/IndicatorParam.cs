/*
 * Holds one named numeric parameter of an indicator together with its position in the parameter
 * list; its three values can be set in the constructor and changed later through the properties.
 */
namespace DonetStock
{
    /// <summary>
    /// 指示参数类
    /// </summary>
    public class IndicatorParam
    {
        /// <summary>
        /// A new instance takes all three values here; without this constructor the fields would
        /// keep -1, an empty name and 0.
        /// </summary>
        public IndicatorParam(int index, string name, double value)
        {
            paramIndex = index;
            paramName = name;
            paramValue = value;
        }

        /// <summary>
        /// 参数位置序号
        /// </summary>
        private int paramIndex = -1;
        public int ParamIndex
        { 
            get { return paramIndex; }
            set { paramIndex = value; }
        }

        /// <summary>
        /// 参数名
        /// </summary>
        private string paramName = string.Empty;
        public string ParamName
        {
            get { return paramName; }
            set { paramName = value; }
        }

        /// <summary>
        /// 参数值
        /// </summary>
        private double paramValue;
        public double ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }
    }
}
