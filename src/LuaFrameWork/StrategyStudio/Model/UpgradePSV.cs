/*
 * UpgradePSV and OpenLuaEditor are property bags derived from VELRITOROpenBase that share
 * portfolio, strategy, version and DTS user IDs; each overrides Type with a fixed string equal to
 * its class name.
 */
namespace StrategyStudio.Model
{
    using System;
    using System.Windows.Forms;

    public class UpgradePSV : VELRITOROpenBase
    {
        public string PortfolioID { get; set; }
        public string StrategyID { get; set; }
        public string VersionID { get; set; }

        public string DTSUserID { get; set; }

        /// <summary>
        /// Type is read-only and has the same value for every instance, unlike the settable
        /// properties.
        /// </summary>
        public override string Type
        {
            get
            {
                return "UpgradePSV" ;
            }
        }
    }

    public class OpenLuaEditor : VELRITOROpenBase
    {
        /// <summary>
        /// OpenLuaEditor adds an integer client mode, naming and operator strings, and four plain
        /// integers, none with logic of their own.
        /// </summary>
        public int ClientMode { get; set; }

        public string PortfolioID { get; set; }
        public string StrategyID { get; set; }
        public string StrategyName { get; set; }
        public string VersionID { get; set; }
        public string PublicType { get; set; }

        public string DTSUserID { get; set; }

        public string Operator { get; set; }
        public string FN { get; set; }
        
        public int X { get; set; }
        public int Y { get; set; }

        public int W { get; set; }
        public int H { get; set; }

      
        public override string Type
        {
            get
            {
                return "OpenLuaEditor";
            }
        }

       
    }
}
