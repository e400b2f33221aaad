using System;
using System.ComponentModel;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// The width and height of a positioned object (its SIZE node).
    /// </summary>
    [Serializable]
    public class CustomSize : IXmlObject
    {
        private int w;
        private int h;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public CustomSize()
        {
        }

        public CustomSize(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        public int W
        {
            get { return w; }
            set { w = value; }
        }

        public int H
        {
            get { return h; }
            set { h = value; }
        }

        /// <summary>
        /// Reads the W and H children (names in any case), after the node's CLASS style is
        /// appended; a value that does not parse leaves 0.
        /// </summary>
        public void ReadSubXmlNode()
        {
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
                    case "W":
                        int.TryParse(node.InnerText.Trim(), out value);
                        w = value;
                        break;
                    case "H":
                        int.TryParse(node.InnerText.Trim(), out value);
                        h = value;
                        break;
                }
            }
        }

        public void SetDefaultValue()
        {
            w = 0;
            h = 0;
        }

        /// <summary>
        /// Writes W and H as the node's only children.
        /// </summary>
        public void WriteXmlNode()
        {
            if (objectXmlNode != null)
            {
                objectXmlNode.RemoveAll();
                BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("W", w.ToString(), objectXmlNode);
                BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("H", h.ToString(), objectXmlNode);
            }
        }

        public void UpdateXmlNode()
        {
            WriteXmlNode();
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
