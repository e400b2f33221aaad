/*
 * Launch-parameter models. The abstract base fixes a get-only Type name for each subclass and
 * carries a settable StartType. OpenTM holds portfolio, strategy, version and user identifiers,
 * plus the window position and size, and reports "OpenTM" as its Type.
 */
using System;

namespace StrategyStudio.Model
{
    /// <summary>
    /// Type is abstract and has no setter, so each concrete subclass must supply its own constant
    /// name, and callers can branch on that string.
    /// </summary>
    public abstract class VELRITOROpenBase
    {
        /// <summary>
        /// 参数类型
        /// </summary>
        public abstract string Type { get; }

        /// <summary>
        /// 启动类型
        /// </summary>
        public string StartType { get; set; }
    }

    /// <summary>
    /// 策略宝 启动定界
    /// </summary>
    public class OpenTM : VELRITOROpenBase
    {
        /// <summary>客户端模式</summary>
        public int ClientModel { get; set; }

        /// <summary>账户代号</summary>
        public string PortfolioID { get; set; }

        /// <summary>账户名称</summary>
        public string PortfolioCode { get; set; }

        /// <summary>策略ID</summary>
        public string StrategyID { get; set; }

        /// <summary>策略名称</summary>
        public string StrategyName { get; set; }

        /// <summary>策略版本的ID</summary>
        public string VersionID { get; set; }

        /// <summary>用户代码</summary>
        public string DTSUserID { get; set; }

        /// <summary>X坐标</summary>
        public int X { get; set; }

        /// <summary>Y坐标</summary>
        public int Y { get; set; }

        /// <summary>宽度</summary>
        public int W { get; set; }

        /// <summary>高度</summary>
        public int H { get; set; }

        /// <summary>
        /// 参数类型
        /// </summary>
        public override string Type
        {
            get
            {
                // This is a fixed literal, so it stays the same for every instance and does not
                // follow a rename of the class.
                return "OpenTM";
            }
        }
    }
}
