/*
 * Parses a tab page's index and title from its XML node once, in the constructor, matching child
 * names in any case. Later changes through the properties stay in memory and are never written
 * back to the node.
 */
using System;
using System.Xml;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// One TABPAGE of a tab control condition: its one-based index and its title.
    /// </summary>
    [Serializable]
    public class CustomTabPageInfo : IXmlObject
    {
        private int tabPageIndex;
        private string tabPageTitle = string.Empty;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public CustomTabPageInfo(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            // The node must not be null. With no matching children the title stays empty and the
            // index 0; a repeated child overwrites the earlier value.
            foreach (XmlNode subNode in node.ChildNodes)
            {
                switch (subNode.Name.ToUpper())
                {
                    case "TABPAGEINDEX":
                        // The text is trimmed before conversion, and 0 is passed as the second
                        // argument. Without any TABPAGEINDEX child, the field keeps int's default
                        // of 0.
                        tabPageIndex = DTSTools.ConvertToInt(subNode.InnerText.Trim(), 0);
                        break;
                    case "TABPAGETITLE":
                        tabPageTitle = subNode.InnerText.Trim();
                        break;
                }
            }
        }

        public int TabPageIndex
        {
            get { return tabPageIndex; }
            set { tabPageIndex = value; }
        }

        public string TabPageTitle
        {
            get { return tabPageTitle; }
            set { tabPageTitle = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
