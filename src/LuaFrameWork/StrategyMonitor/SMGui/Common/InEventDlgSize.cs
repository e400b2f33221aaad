/*
 * Reads a dialog's width and height from the child elements of its XML node. The constructor that
 * takes a node stores the node and GUID and parses at once, while the empty constructor leaves
 * both sizes at 0.
 */
using System;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// The size of an in-event dialog (INEVENTDLGSIZE node: WIDTH and HEIGHT).
    /// </summary>
    [Serializable]
    public class InEventDlgSize : IXmlObject
    {
        private int height;
        private int width;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public InEventDlgSize()
        {
        }

        public InEventDlgSize(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        public void ReadSubXmlNode()
        {
            // Without a node the sizes keep their values, so an object built with the empty
            // constructor stays 0 by 0 until ObjectXmlNode is set and this method is called again.
            if (objectXmlNode == null)
            {
                return;
            }
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                int value = 0;
                switch (node.Name.ToUpper())
                {
                    case "HEIGHT":
                        // Names are matched in upper case, so "width" counts too. Text like " 300
                        // " gives 300, and text that is not an integer gives 0 because TryParse
                        // sets its out value to 0 on failure.
                        int.TryParse(node.InnerText.Trim(), out value);
                        height = value;
                        break;
                    case "WIDTH":
                        int.TryParse(node.InnerText.Trim(), out value);
                        width = value;
                        break;
                }
            }
        }
    }
}
