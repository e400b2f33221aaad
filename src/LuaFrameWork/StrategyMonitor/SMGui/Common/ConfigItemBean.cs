/*
 * Holds one configuration item as strings: its item name, display name, default value, current
 * value and type. It also carries an identifying GUID string and a reference to an XmlNode, and is
 * marked Serializable.
 */
using System;
using System.Xml;
using System.ComponentModel;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class ConfigItemBean:IXmlObject
    {
        /// <summary>
        /// Starts null, unlike the string fields below, which start empty.
        /// </summary>
        private string objectGuid;
        private string itemName = String.Empty;
        private string name = String.Empty;
        private string defaultValue = String.Empty;
        private string value = String.Empty;
        private string type = String.Empty;
        /// <summary>
        /// Has no default and stays null until it is set through ObjectXmlNode.
        /// </summary>
        private XmlNode objectXmlNode;

        /// <summary>
        /// Browsable(false) keeps this property out of a PropertyGrid.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public string Value
        {
            get { return value; }
            // Inside the setter, value is the implicit parameter, so this.value is needed to reach
            // the field; the getter has no such parameter and reads the field directly.
            set { this.value = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
