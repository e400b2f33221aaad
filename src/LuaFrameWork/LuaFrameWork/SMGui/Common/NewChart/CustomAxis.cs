/*
 * Extends the charting library's Axis so that an axis can be set up from an XML element. The
 * constructor stores the element and its GUID and then calls ReadSubXmlNode, which applies each
 * recognised child to the inherited Axis properties in document order. Title and label fonts are
 * built from CustomFont children, grids and tick marks come from CustomGrid children, and line
 * colours go through ColorHandler.
 */
using System;
using System.Data;
using System.Drawing.Design;
using System.Xml;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui.Common.NewChart
{
    public class CustomAxis : Axis, IXmlObject
    {
        #region Constructor
        public CustomAxis()
        { 

        }
        public CustomAxis(XmlNode node, string objectGuid)
        {
            #region Initialization
            ObjectGuid = objectGuid;
            ObjectXmlNode = node;
            this.ReadSubXmlNode();
            #endregion
        }
        #endregion


        public string ObjectGuid { get; set; }

        public XmlNode ObjectXmlNode { get; set; }

        /// <summary>
        /// A null node returns and leaves the Axis defaults as they were. Tag names are trimmed and
        /// upper-cased before matching, unknown tags are ignored, and a repeated tag overwrites the
        /// value set by its earlier copy.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (ObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode node in ObjectXmlNode.ChildNodes)
            {
                string nodeName = node.Name.ToUpper().Trim();
                string nodeValue = node.InnerText.Trim();
                switch (nodeName)
                {
                    case "NAME":
                        this.Name = nodeValue;
                        break;
                    case "TITLEFONT":
                        CustomFont titleFont = new CustomFont(node, ObjectGuid);
                        if (titleFont != null)
                        {
                            // Bold and Italic combine as flags: with both true the style is Italic
                            // | Bold, and with neither it stays Regular. The font's colour becomes
                            // the title colour.
                            FontStyle fontStyle = FontStyle.Regular;
                            if (titleFont.Italic)
                                fontStyle |= FontStyle.Italic;
                            if (titleFont.Bold)
                                fontStyle |= FontStyle.Bold;
                            this.TitleFont = new Font(titleFont.Type, titleFont.Size, fontStyle);
                            this.TitleForeColor = titleFont.Color;
                        }
                        break;
                    case "TITLE":
                        this.Title = nodeValue;
                        break;
                    case "LINECOLOR":
                        // The word TRANSPARENT is handled here in any letter case, before the text
                        // reaches ColorHandler.
                        if (nodeValue.ToUpper() == "TRANSPARENT")
                        {
                            this.LineColor = Color.Transparent;
                            break;
                        }
                        this.LineColor = ColorHandler.GetColor(nodeValue);
                        break;
                    case "LINEDASHSTYLE":
                        // Enum.Parse is called with ignoreCase set to true, so "dash" and "Dash"
                        // give the same style. Text that is not a ChartDashStyle name throws an
                        // exception, which ends the whole read.
                        this.LineDashStyle = (ChartDashStyle)Enum.Parse(typeof(ChartDashStyle), nodeValue, true);
                        break;
                    case "LINEWIDTH":
                        this.LineWidth = nodeValue.GetInt(LineWidth);
                        break;
                    case "LABELFONT":
                        CustomFont labelFont = new CustomFont(node, ObjectGuid);
                        if (labelFont != null)
                        {
                            FontStyle fontStyle = FontStyle.Regular;
                            if (labelFont.Italic)
                                fontStyle |= FontStyle.Italic;
                            if (labelFont.Bold)
                                fontStyle |= FontStyle.Bold;
                            // The label font and colour go onto LabelStyle, not the axis itself,
                            // and are built the same way as the title font above.
                            this.LabelStyle.Font = new Font(labelFont.Type, labelFont.Size, fontStyle);
                            this.LabelStyle.ForeColor = labelFont.Color;
                        }
                        break;
                    case "MAJORGRID":
                        CustomGrid majorGrid = new CustomGrid(node, ObjectGuid);
                        // The axis's grid object is replaced as a whole, so grid settings made
                        // before this tag are not kept.
                        this.MajorGrid = majorGrid;
                        break;
                    case "MAJORTICKMARK":
                        CustomGrid tickMark = new CustomGrid(node, ObjectGuid);
                        this.MajorTickMark = tickMark;
                        break;
                    case "INTERVAL":
                        this.Interval = nodeValue.GetDouble(Interval);
                        break;
                    default:
                        break;
                }
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
