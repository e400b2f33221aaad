/*
 * Holds one image entry of a column: the cell value it matches and the path of the image file.
 * Both are read once, in the constructor, from the node's NAME and URL children.
 */
using System;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// One IMAGE of a column's IMAGELIST: the cell value it stands for (NAME) and the image file
    /// shown for it (URL).
    /// </summary>
    [Serializable]
    public class HeadNameImage : IXmlObject
    {
        /// <summary>
        /// Name stays null when the node has no NAME child, while url defaults to an empty string.
        /// </summary>
        private string name;
        private string url = string.Empty;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public HeadNameImage(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            foreach (XmlNode subNode in node.ChildNodes)
            {
                // Tag names are matched case-insensitively. When a tag repeats, the last one read
                // wins, and other children are ignored.
                switch (subNode.Name.ToUpper())
                {
                    case "NAME":
                        name = subNode.InnerText.Trim();
                        break;
                    case "URL":
                        url = subNode.InnerText.Trim();
                        break;
                }
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
