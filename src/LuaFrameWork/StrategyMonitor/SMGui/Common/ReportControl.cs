/*
 * Parses one report part in its constructor. Style entries are merged into the node first, then
 * VISIBLE and the INEVENT and OUTEVENT children are read, the two event nodes through ReadEvent
 * into separate ReportEvent objects. Nothing is written back to the XML.
 */
using System;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// A part of an account report (its MENUBAR, OKBUTTON or RESULTBROWSER node): whether it is
    /// shown, the in-event it sends and the out-event it shows.
    /// </summary>
    [Serializable]
    public class ReportControl : IXmlObject
    {
        /// <summary>
        /// An event of the report's strategy (PORTFOLIOID, STRATEGYID, VERSIONID, EVENTID).
        /// </summary>
        [Serializable]
        public class ReportEvent
        {
            public string PortfolioID { get; set; }
            public string StrategyID { get; set; }
            public string VersionID { get; set; }
            public string EventID { get; set; }
        }

        /// <summary>
        /// Starts false, so a node without a VISIBLE child leaves the part hidden.
        /// </summary>
        private bool visible;
        private ReportEvent inEvent;
        private ReportEvent outEvent;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public ReportControl(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            // Runs before the loop so that any children it appends are read like those written in
            // the layout.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode subNode in node.ChildNodes)
            {
                switch (subNode.Name.ToUpper())
                {
                    case "VISIBLE":
                        // Only text that converts to 1 makes the part visible; 0, 2 or any other
                        // number leaves it hidden.
                        visible = DTSTools.ConvertToInt(subNode.InnerText.Trim(), 0) == 1;
                        break;
                    case "INEVENT":
                        // When the node repeats, the later one replaces the earlier event. With no
                        // INEVENT or OUTEVENT node, the property stays null.
                        inEvent = ReadEvent(subNode);
                        break;
                    case "OUTEVENT":
                        outEvent = ReadEvent(subNode);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a fresh event from child elements matched by upper-case name, storing trimmed
        /// text, so " 1001 " becomes "1001". Fields that have no node stay null.
        /// </summary>
        private static ReportEvent ReadEvent(XmlNode node)
        {
            ReportEvent e = new ReportEvent();
            foreach (XmlNode subNode in node.ChildNodes)
            {
                string value = subNode.InnerText.Trim();
                switch (subNode.Name.ToUpper())
                {
                    case "PORTFOLIOID":
                        e.PortfolioID = value;
                        break;
                    case "STRATEGYID":
                        e.StrategyID = value;
                        break;
                    case "VERSIONID":
                        e.VersionID = value;
                        break;
                    case "EVENTID":
                        e.EventID = value;
                        break;
                }
            }
            return e;
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public ReportEvent InEvent
        {
            get { return inEvent; }
            set { inEvent = value; }
        }

        public ReportEvent OutEvent
        {
            get { return outEvent; }
            set { outEvent = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
