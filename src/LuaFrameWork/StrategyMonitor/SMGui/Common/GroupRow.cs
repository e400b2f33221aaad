using System;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// The SUMMARYROW or DETAILROW node of a grouped table, kept with its style applied.
    /// </summary>
    [Serializable]
    public class GroupRow : IXmlObject
    {
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public GroupRow(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
