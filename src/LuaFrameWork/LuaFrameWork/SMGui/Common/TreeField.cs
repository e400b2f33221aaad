/*
 * Builds one tree field from its XML node at construction. The constructor stores the guid and
 * node first, then ReadSubXmlNode scans the node's children case-insensitively for NAME and
 * ISNODEFIELD and keeps the defaults for anything absent.
 */
using System.ComponentModel;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// One field of a tree read from its TreeField node: the field name and whether it makes a
    /// level of nodes (IsNodeField, "1"; true when absent).
    /// </summary>
    public class TreeField : IXmlObject
    {
        private string name = string.Empty;
        private bool isNodeField = true;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode;

        public TreeField(XmlNode objectNode, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = objectNode;
            ReadSubXmlNode();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsNodeField
        {
            get { return isNodeField; }
            set { isNodeField = value; }
        }

        /// <summary>
        /// Read-only and hidden from property grids; the guid is fixed by the constructor.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
        }

        /// <summary>
        /// A null node leaves both defaults. When a child repeats, later ones overwrite earlier
        /// ones, so the last wins.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode childNode in objectXmlNode.ChildNodes)
            {
                string nodeValue = childNode.InnerText.Trim();
                switch (childNode.Name.ToUpper())
                {
                    case "NAME":
                        this.name = nodeValue;
                        break;
                    case "ISNODEFIELD":
                        // An empty value keeps the field true, the same as an absent child. Any
                        // other text is true only when DTSTools.ConvertToInt, called with 0 as its
                        // second argument, returns 1, so "0" or "2" gives false.
                        this.isNodeField = nodeValue.Length == 0 || DTSTools.ConvertToInt(nodeValue, 0) == 1;
                        break;
                }
            }
        }
    }
}
