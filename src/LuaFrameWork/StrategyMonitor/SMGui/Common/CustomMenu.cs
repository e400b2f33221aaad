/*
 * Wraps a CUSTOMMENU XmlNode. At construction, StyleHandler appends the style tied to the given
 * GUID to that node, so the node is already styled when read.
 */
using System;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// A CUSTOMMENU node of an in-event, kept with its style applied.
    /// </summary>
    [Serializable]
    public class CustomMenu : IXmlObject
    {
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public CustomMenu(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            // Runs once, in the constructor. A node assigned later through the ObjectXmlNode
            // setter is not restyled.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
