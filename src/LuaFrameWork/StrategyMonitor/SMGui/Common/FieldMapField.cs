/*
 * Holds a field name, a parameter string and the name of a field-handling function, plus a GUID
 * and an XML node. The Browsable, Category and DisplayName attributes control how a PropertyGrid
 * shows them. Values are assigned only through the properties.
 */
using System;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using System.Xml.Serialization;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class FieldMapField : IXmlObject
    {
        /// <summary>
        /// Unlike the other fields, it has no initializer, so it is null until assigned.
        /// </summary>
        private string objectGuid;
        /// <summary>
        /// Field, Param and Function start as empty strings and change only through their setters.
        /// </summary>
        private string field = string.Empty;
        private string param = string.Empty;
        private string function = string.Empty;

        private XmlNode objectXmlNode = null;
        /// <summary>
        /// Browsable(false) hides the GUID from a PropertyGrid; the three string properties below
        /// are shown under Appearance.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("字段")]
        public string Field
        {
            get { return this.field; }
            set { this.field = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("参数")]
        public string Param
        {
            get { return this.param; }
            set { this.param = value; }
        }


        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("字段处理函数")]
        public string Function
        {
            get { return this.function; }
            set { this.function = value; }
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

        /// <summary>
        /// Also hidden from the grid. Setting it does not change Field, Param or Function.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }


}
