/*
 * Holds the settings of one chart indicator as plain get/set properties with no validation or
 * logic: a name, an IndicatorType, four integer parameters, a Lay, an issue code, a panel ID and a
 * text color.
 */
using System.Drawing;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class IndicatorInfo
    {
        /// <summary>
        /// Starts as an empty string rather than null, as issueCode does, so reading Name or
        /// IssueCode on a new instance never yields null.
        /// </summary>
        private string name = string.Empty;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private IndicatorType indicatorType;

        public IndicatorType IndicatorType
        {
            get { return indicatorType; }
            set { indicatorType = value; }
        }
        private int longValue;

        public int LongValue
        {
            get { return longValue; }
            set { longValue = value; }
        }
        private int shortValue;

        public int ShortValue
        {
            get { return shortValue; }
            set { shortValue = value; }
        }
        private int mValue;

        public int MValue
        {
            get { return mValue; }
            set { mValue = value; }
        }
        private int dValue;

        public int DValue
        {
            get { return dValue; }
            set { dValue = value; }
        }

        private Lay lay;

        public Lay Lay
        {
            get { return lay; }
            set { lay = value; }
        }

        private string issueCode = string.Empty;

        public string IssueCode
        {
            get { return issueCode; }
            set { issueCode = value; }
        }
        /// <summary>
        /// Defaults to -1, not the -2 the summary below reserves for the main panel, so a new
        /// indicator is not on the main panel until PanelID is set.
        /// </summary>
        private int panelID = -1;
        /// <summary>
        /// 指标对应的面板ID:-2表示为主面板
        /// </summary>
        public int PanelID
        {
            get { return panelID; }
            set { panelID = value; }
        }

        /// <summary>
        /// Text is drawn in yellow until another color is assigned.
        /// </summary>
        private Color indicatorColor = Color.Yellow;

        /// <summary>
        /// 指标文字颜色
        /// </summary>
        public Color IndicatorColor
        {
            get { return indicatorColor; }
            set { indicatorColor = value; }
        }
    } 
}
