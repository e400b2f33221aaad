/*
 * Holds a web view configuration read from an XML node: a display name, a URL and a field map. The
 * XML constructor stores the node and object GUID, then parses the node's children at once,
 * applying shared styles to the node first. FieldMap is shown in a property grid, and the GUID and
 * node are hidden from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace LuaFrameWork.SMGui.Common
{
    public class CustomWeb : IXmlObject
    {
        private string objectGuid;
        XmlNode objectXmlNode;
        #region 成员变量
        private string name = string.Empty;
        private string htmlUrl = string.Empty;
        /// <summary>
        /// Starts as an empty dictionary, so FieldMap is not null before a FIELDMAP child is read.
        /// </summary>
        private Dictionary<string, FieldMapField> fieldMap = new Dictionary<string, FieldMapField>();
       
        #endregion
        public CustomWeb()
        { }

        /// <summary>
        /// 构造时给的是Service节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="objectGuid"></param>
        public CustomWeb(XmlNode node,string objectGuid)
        {
            // Both fields must be set before ReadSubXmlNode, which reads them.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string HtmlUrl
        {
            get { return htmlUrl; }
            set { htmlUrl = value; }
        }

        [Description(""), DisplayName("字段配置"), Browsable(true), Category("Appearance")]
        public Dictionary<string, FieldMapField> FieldMap
        {
            get { return fieldMap; }
            set { fieldMap = value; }
        }
        public void ReadSubXmlNode()
        {
            // Without a node, parsing is skipped and all values keep their defaults.
            if (objectXmlNode == null)
                return;

            StyleHandler styleHandler = StyleHandler.GetInstance();
            // Style data is appended to the node before the loop, so any children it adds are
            // parsed along with the rest.
            styleHandler.AppendStyleToXml(objectXmlNode, objectGuid);

            string keyValue;
            string strValue;
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                // Tag names are upper-cased, so <url>, <Url> and <URL> all match. If a tag
                // repeats, the last one wins.
                keyValue = child.Name.ToUpper();
                // For an element with sub-elements, InnerText joins all their text, so a nested
                // NAME yields the combined text.
                strValue = child.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                {
                    strValue = strValue.Substring(1);
                    child.InnerText = strValue;
                }
                switch (keyValue)
                {
                    case "NAME":
                        name = strValue;
                        break;
                    case "URL":
                        htmlUrl = strValue;
                        break;
                    case "FIELDMAP":
                        // The current dictionary is handed to the field-map reader and replaced by
                        // whatever it returns.
                        fieldMap = BaseForm.GetXmlHandler(objectGuid).GetFieldMap(child, fieldMap);
                        break;
                    default:
                        break;
                }
            }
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

        #region StrategyMonitor.SMGui.Common.IXmlObject 成员
        [Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return objectGuid;
            }
            set
            {
                objectGuid = value;
            }
        }
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }
            set
            {
               objectXmlNode = value;
            }
        }
        #endregion
    }
}
