/*
 * Models an incoming event description, with portfolio, strategy, version and event identifiers
 * plus a field map, parsed from an XML node and shown in a property grid. The XmlNode constructor
 * stores the node and guid and calls ReadSubXmlNode. That method first has StyleHandler append
 * style data for the guid, then reads known child elements, hands FIELDMAP to the guid's XML
 * handler, and strips unknown or, with BaseForm.OptimizeFlag, blank children from the node. The
 * guid picks both the style and the XML handler, so it is in place before reading starts in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class InEventInfo : IXmlObject
    {
        private XmlNode objectXmlNode = null;
        private string objectGuid = string.Empty;
        private string portfolioID = string.Empty;
        private string strategyID = string.Empty;
        private string versionID = string.Empty;
        private string eventID = string.Empty;
        /// <summary>
        /// Starts as an empty dictionary rather than null, so the first FIELDMAP element has a
        /// dictionary to pass to GetFieldMap.
        /// </summary>
        private Dictionary<string, FieldMapField> fieldMapDic = new Dictionary<string, FieldMapField>();
        /// <summary>
        /// Not filled by ReadSubXmlNode; entries arrive only through the FieldDic setter or by
        /// callers adding to the dictionary.
        /// </summary>
        private Dictionary<string, Field> fieldDic = new Dictionary<string, Field>();

        public InEventInfo()
        {
        }
        public InEventInfo(XmlNode node,string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            this.ReadSubXmlNode();
        }

        /// <summary>
        /// Browsable(false) hides this from the property grid; the identifiers below are shown
        /// under Appearance with their Chinese display names.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            set
            {
                objectGuid = value;
            }
            get { return objectGuid; }
        }
        [System.ComponentModel.Description(""), System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true), System.ComponentModel.DisplayName("交易方案号")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description(""), System.ComponentModel.Browsable(true), System.ComponentModel.DisplayName("策略号")]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Description(""), System.ComponentModel.DisplayName("版本号"), System.ComponentModel.Category("Appearance")]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        [System.ComponentModel.Description(""), System.ComponentModel.Browsable(true), System.ComponentModel.DisplayName("事件名"), System.ComponentModel.Category("Appearance")]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, FieldMapField> FieldMapDic
        {
            get { return fieldMapDic; }
            set { fieldMapDic = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, Field> FieldDic
        {
            get { return fieldDic; }
            set { fieldDic = value; }
        }

        #region IXmlObject 成员

        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Collected here and removed only after the loop, since removing children during the
            // ChildNodes enumeration would disturb it.
            List<XmlNode> needDeleteNodeList = new List<XmlNode>();
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
                foreach (XmlNode node in objectXmlNode.ChildNodes)
                {
                    // Element names are matched case-insensitively by uppercasing.
                    string nodeName = node.Name.ToUpper();
                    string nodeValue = node.InnerText.Trim();
                    if (nodeValue.StartsWith("\n"))
                    {
                        nodeValue = nodeValue.Substring(1);
                        node.InnerText = nodeValue;
                    }
                    switch (nodeName)
                    {
                        // Identifier values are assigned through the public setters, after their
                        // surrounding whitespace is trimmed.
                        case "PORTFOLIOID":
                            this.PortfolioID = nodeValue;
                            break;
                        case "STRATEGYID":
                            this.StrategyID = nodeValue;
                            break;
                        case "VERSIONID":
                            this.VersionID = nodeValue;
                            break;
                        case "EVENTID":
                            this.EventID = nodeValue;
                            break;
                        case "FIELDMAP":
                            // The current dictionary goes in and the returned one replaces it, so
                            // repeated FIELDMAP elements each pass through GetFieldMap with the
                            // previous result.
                            this.FieldMapDic = BaseForm.GetXmlHandler(objectGuid).GetFieldMap(node, this.FieldMapDic);
                            break;
                        // CLASS is recognized but ignored, which keeps it out of the removal list.
                        case "CLASS":
                            break;
                        default:
                            // Unknown elements are queued for removal, except XML comments;
                            // Contains prevents listing a node twice.
                            if (node.NodeType != XmlNodeType.Comment && !needDeleteNodeList.Contains(node))
                            {
                                needDeleteNodeList.Add(node);
                            }
                            break;
                    }
                    // Under OptimizeFlag a known element with blank text is removed too: an empty
                    // <EVENTID/> sets EventID to "" and then disappears from the node.
                    if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !needDeleteNodeList.Contains(node))
                    {
                        needDeleteNodeList.Add(node);
                    }
                }
                //add  clear other node
                foreach (XmlNode node in needDeleteNodeList)
                {
                    objectXmlNode.RemoveChild(node);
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

        [System.ComponentModel.Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        /// <summary>
        /// Describes one field: its name, an integer display type and an untyped component object,
        /// all editable in the property grid under Appearance.
        /// </summary>
        public class Field
        {
            private string fieldName = string.Empty;
            private int displayType;
            private object fieldComponent;
            [System.ComponentModel.Browsable(true), System.ComponentModel.Description(""), System.ComponentModel.Category("Appearance"), System.ComponentModel.DisplayName("字段名")]
            public string FieldName
            {
                get { return fieldName; }
                set { fieldName = value; }
            }
            [System.ComponentModel.Description(""), System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true), System.ComponentModel.DisplayName("显示类型")]
            public int DisplayType
            {
                get { return displayType; }
                set { displayType = value; }
            }
            [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Appearance"), System.ComponentModel.Description(""), System.ComponentModel.DisplayName("字段组")]
            public object FieldComponent
            {
                get { return fieldComponent; }
                set { fieldComponent = value; }
            }
        }
        #endregion
    }
}
