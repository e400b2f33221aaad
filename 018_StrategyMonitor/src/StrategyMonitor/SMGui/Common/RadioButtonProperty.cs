using System;
using System.Xml;
using StrategyMonitor.SMGui.Common;

namespace SMLibrary.SMGui.Common
{
    /// <summary>
    /// A radio button condition's RADIOBUTTONPROPERTY node: checking the button adds the filter
    /// TableFilter to the table named in TableScope, unchecking it removes the filter.
    /// </summary>
    [Serializable]
    public class RadioButtonProperty : IXmlObject
    {
        private string tableFilter = string.Empty;
        private string tableScope = string.Empty;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public RadioButtonProperty(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            foreach (XmlNode subNode in node.ChildNodes)
            {
                switch (subNode.Name.ToUpper())
                {
                    case "TABLEFILTER":
                        tableFilter = subNode.InnerText.Trim();
                        break;
                    case "TABLESCOPE":
                        tableScope = subNode.InnerText.Trim();
                        break;
                }
            }
        }

        public string TableFilter
        {
            get { return tableFilter; }
            set { tableFilter = value; }
        }

        public string TableScope
        {
            get { return tableScope; }
            set { tableScope = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
