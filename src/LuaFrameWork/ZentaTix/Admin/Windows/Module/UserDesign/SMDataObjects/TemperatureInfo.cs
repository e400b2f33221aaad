/*
 * Holds thermometer display settings (colour, lower and upper limit, and Digit) as plain
 * properties for the property grid. Nothing here reads these values from XML or writes them back:
 * WriteXmlNode and SetDefaultValue are empty, so the values live only in the object.
 */
using System;
using UserDesign.SMGui.Utils;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using System.Windows.Forms.DataVisualization.Charting;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects
{
    /// <summary>
    /// Overrides the IXmlObject XML members, none of which moves data in this class.
    /// </summary>
    [Serializable]
    public class TemperatureInfo : global::UserDesign.SMGui.Common.IXmlObject
    {
        /// <summary>
        /// Red unless changed; the limits and Digit start at 0.
        /// </summary>
        private System.Drawing.Color tempColor = System.Drawing.Color.Red;
        [System.ComponentModel.Description("温度计颜色")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("TempColor")]
        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color TempColor
        {
            get { return this.tempColor; }
            set { this.tempColor = value; }
        }
        /// <summary>
        /// There is no range check: either limit accepts any double, including a DownValue above
        /// UpValue.
        /// </summary>
        private double downValue;
        [System.ComponentModel.Description("温度计下限值")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("DownValue")]
        [System.ComponentModel.Category("Appearance")]
        public double DownValue
        {
            get { return this.downValue; }
            set { this.downValue = value; }
        }
        private double upValue;
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("温度计上限值")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("UpValue")]
        [System.ComponentModel.Category("Appearance")]
        public double UpValue
        {
            get { return this.upValue; }
            set { this.upValue = value; }
        }
        private int digit;
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("温度计刻度值")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.DisplayName("Digit")]
        [System.ComponentModel.Category("Appearance")]
        public int Digit
        {
            get { return this.digit; }
            set { this.digit = value; }
        }

        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// objParam is ignored and no state changes.
        /// </summary>
        public override void SetDefaultValue(object objParam)
        {
        }

        public override void WriteXmlNode()
        {
        }

        /// <summary>
        /// Returns the same text for every instance, whatever the settings are.
        /// </summary>
        public override string ToString()
        {
            return "Temps";
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }


}
