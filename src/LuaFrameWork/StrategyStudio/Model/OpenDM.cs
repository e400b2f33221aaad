using System;

namespace StrategyStudio.Model
{
    /// <summary>
    /// 打开单笔交易设计器
    /// </summary>
    public class OpenDM:VELRITOROpenBase
    {
        public int ClientMode { get; set; }
        public string PortfolioID { get; set; }
        public string PortfolioCode { get; set; }
        public string StrategyID { get; set; }
        public string StrategyName { get; set; }
        public string VersionID { get; set; }
        public string DTSUserID { get; set; }
        public string IsCharge { get; set; }

        /// <summary>
        /// 设计器的显示位置X 可以不传  （默认在客户端窗口中间）
        /// </summary>
        public int X { get; set; }
        /// <summary>
        /// 设计器的显示位置Y 可以不传（默认在客户端窗口中间）
        /// </summary>
        public int Y { get; set; }
        /// <summary>
        /// 设计器的宽  可以不传 （根据客户端窗口自由控制）
        /// </summary>
        public int W { get; set; }
        /// <summary>
        /// 设计器的高  可以不传 （根据客户端窗口自由控制）
        /// </summary>
        public int H { get; set; }

        public override string Type{ get{return "OpenDM";}}
    }
}
