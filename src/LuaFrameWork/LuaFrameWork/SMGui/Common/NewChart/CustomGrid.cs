/*
 * Configures a chart tick mark from a configuration XML node. The constructor stores the node and
 * the guid, then calls ReadSubXmlNode. That method matches each child element's name without
 * regard to case and sets the inherited TickMark property it names. Unknown names are left as they
 * are. The node itself is never changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;

namespace LuaFrameWork.SMGui.Common.NewChart
{
    using StrategyMonitor.SMGui.Common;

    public class CustomGrid : TickMark, IXmlObject
    {
        public CustomGrid()
        {
        }

        /// <summary>
        /// Assigns both properties before ReadSubXmlNode runs, because that method reads
        /// ObjectXmlNode and returns at once while it is null.
        /// </summary>
        public CustomGrid(XmlNode node, string objectGuid)
        {
            ObjectGuid = objectGuid;
            ObjectXmlNode = node;
            ReadSubXmlNode();
        }

        public string ObjectGuid { get; set; }

        public XmlNode ObjectXmlNode { get; set; }

        /// <summary>
        /// Runs from the XML constructor and may also be called again after ObjectXmlNode is set by
        /// hand. Each call overwrites only the properties whose elements are present.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (ObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode b in ObjectXmlNode.ChildNodes)
            {
                // Names are upper-cased and trimmed, so "size" and " Size " both match SIZE.
                string c = b.Name.ToUpper().Trim();
                string e = b.InnerText.Trim();
                switch (c)
                {
                    case "TICKMARKSTYLE":
                        // Enum.Parse with ignoreCase true accepts any letter case, but text that
                        // names no TickMarkStyle member throws and stops reading the remaining
                        // children.
                        TickMarkStyle = (TickMarkStyle)Enum.Parse(typeof(TickMarkStyle), e, true);
                        break;
                    case "SIZE":
                        Size = SetterHelper.GetFloat(e, Size);
                        break;
                    case "LINECOLOR":
                        // TRANSPARENT is checked before ColorHandler is consulted, so any casing
                        // of it yields Color.Transparent. The break inside the if leaves the
                        // switch.
                        if (e.ToUpper() == "TRANSPARENT")
                        {
                            LineColor = Color.Transparent;
                            break;
                        }
                        LineColor = ColorHandler.GetColor(e);
                        break;
                    case "LINEDASHSTYLE":
                        // Same rule as TICKMARKSTYLE: the text must name a ChartDashStyle member,
                        // in any case, or the call throws.
                        LineDashStyle = (ChartDashStyle)Enum.Parse(typeof(ChartDashStyle), e, true);
                        break;
                    case "LINEWIDTH":
                        LineWidth = SetterHelper.GetInt(e, LineWidth);
                        break;
                    case "INTERVAL":
                        Interval = SetterHelper.GetDouble(e, Interval);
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
