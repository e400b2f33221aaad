/*
 * Reads a plot chart's settings from its XML node once, in the constructor. Child names are
 * matched in any case, and their trimmed text is kept as plain strings, with no style applied. The
 * properties only get and set these copies, so changes never reach the node.
 */
using System;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// A lay's PLOTCHART node: the name of the Lua plot chart and whether it is a sub-chart
    /// ("1") or a main chart ("0").
    /// </summary>
    [Serializable]
    public class CustomPlotChart : IXmlObject
    {
        private string name = string.Empty;
        /// <summary>
        /// Kept as text, not parsed: it stays "0" when no ISSUBCHART child exists, and any other
        /// text is stored unchanged.
        /// </summary>
        private string isSubChart = "0";
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public CustomPlotChart(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            // The node must not be null. Children are read in order, so a repeated NAME or
            // ISSUBCHART keeps the last value.
            foreach (XmlNode subNode in node.ChildNodes)
            {
                switch (subNode.Name.ToUpper())
                {
                    case "NAME":
                        name = subNode.InnerText.Trim();
                        break;
                    case "ISSUBCHART":
                        isSubChart = subNode.InnerText.Trim();
                        break;
                }
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string IsSubChart
        {
            get { return isSubChart; }
            set { isSubChart = value; }
        }

        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
