/*
 * Holds display settings for one field (its index name, default value, calculation type, shown
 * name, colours, digits, reticle-dialog flag and two line values), read from an XML node. The node
 * constructor stores the node and GUID. ReadSubXmlNode then hands both to StyleHandler's
 * AppendStyleToXml and maps each child element, matched by upper-cased name, onto a field.
 * Children it does not recognise, and under BaseForm.OptimizeFlag any child with blank text, are
 * collected and removed from the node once the loop ends, so the caller's XML is changed in place.
 * CurrentValue is never read from XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using System.ComponentModel;
using StrategyMonitor.SMGui.CustomerControls;
using System.Drawing;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// holding style information for draw chart line legend
    /// </summary>
    [Serializable]
    public class Condition : IXmlObject
    {
        private string objectGuid = string.Empty;
        private string name = string.Empty;
        private string value = string.Empty;
        private GraphFieldType fieldType = GraphFieldType.Last; //字段变量的计算类型
        private string showName = string.Empty;
        /// <summary>
        /// Runtime value only: ReadSubXmlNode never sets it, and it is hidden from the property
        /// grid.
        /// </summary>
        private object currentValue = null;
        private Color fieldColor = Color.Empty;
        private Color valueColor = Color.Empty;
        private string digits = string.Empty;
        private bool isShowInReticleDialog = true; //在十字光标对话返回中是否显示

        /// <summary>
        /// TopLine and DownLine stay 0 unless TOPLINE or DOWNLINE children are read. Both go
        /// through DTSTools.ConvertToInt with 0 as the second argument.
        /// </summary>
        private int topLine;
        private int downLine;
        /// <summary>
        /// The node ReadSubXmlNode reads from and strips children out of. It holds the caller's
        /// node reference, not a copy.
        /// </summary>
        private XmlNode objectXmlNode = null;


        /// <summary>
        /// Leaves every field at its initial value (FieldType Last, IsShowInReticleDialog true,
        /// colours Color.Empty) and reads no XML.
        /// </summary>
        public Condition()
        { }

        /// <summary>
        /// The GUID is assigned before ReadSubXmlNode because that method passes it to
        /// AppendStyleToXml.
        /// </summary>
        public Condition(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Event中字段索引")]
        [System.ComponentModel.Category("Data")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [System.ComponentModel.Description("")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("默认值")]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        [System.ComponentModel.Description("")]
        [System.ComponentModel.DisplayName("自定义周期的数据计算类型")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Data")]
        public GraphFieldType FieldType
        {
            get { return fieldType; }
            set { fieldType = value; }
        }

        public string ShowName
        {
            get { return showName; }
            set { this.showName = value; }
        }

        [Browsable(false)]
        public object CurrentValue
        {
            get { return this.currentValue; }
            set { this.currentValue = value; }
        }

        public Color FieldColor
        {
            get { return fieldColor; }
            set { fieldColor = value; }
        }

        public Color ValueColor
        {
            get { return valueColor; }
            set { this.valueColor = value; }
        }

        public string Digits
        {
            get { return digits; }
            set { this.digits = value; }
        }

        public bool IsShowInReticleDialog
        {
            get { return isShowInReticleDialog; }
            set { this.isShowInReticleDialog = value; }
        }

        public int TopLine
        {
            get { return topLine; }
            set { topLine = value; }
        }

        public int DownLine
        {
            get { return downLine; }
            set { downLine = value; }
        }

        #region IXmlObject 成员

        /// <summary>
        /// With no node set, it returns without changing any field.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Nodes are only collected during the loop and removed afterwards, so ChildNodes is
            // not altered while it is being enumerated.
            List<XmlNode> optimisedDeleteNode = new List<XmlNode>();
            // Runs before the loop, so anything it adds to the node's children is read by the same
            // loop.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            string strXmlName = "";
            string strXmlValue = "";

            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes tag matching case-insensitive: Name, name and NAME all hit
                // the NAME case.
                strXmlName = node.Name.ToUpper();
                strXmlValue = node.InnerText.Trim();
                if (strXmlValue.StartsWith("\n"))
                {
                    strXmlValue = strXmlValue.Substring(1);
                    node.InnerText = strXmlValue;
                }

                switch (strXmlName)
                {
                    case "NAME":
                        this.Name = strXmlValue;
                        break;
                    case "VALUE":
                        this.value = strXmlValue;
                        break;
                    case "TYPE":
                        // Enum.Parse here is case-sensitive and throws ArgumentException for an
                        // empty or unknown name. The exception leaves later children unread and
                        // nothing removed.
                        this.FieldType = (GraphFieldType)Enum.Parse(typeof(GraphFieldType), strXmlValue);
                        break;
                    case "SHOWNAME":
                        this.showName = strXmlValue;
                        break;
                    case "FIELDCOLOR":
                        this.fieldColor = Common.ColorHandler.GetColor(strXmlValue);
                        break;
                    case "VALUECOLOR":
                        this.valueColor = Common.ColorHandler.GetColor(strXmlValue);
                        break;
                    case "DIGITS":
                        this.digits = strXmlValue;
                        break;
                    case "ISSHOWINRETICLEDIALOG":
                        // Any number other than 0 gives true, so "2" and "1" both show the field
                        // in the reticle dialog and only "0" hides it.
                        this.isShowInReticleDialog = (DTSTools.ConvertToInt(strXmlValue, 1) == 0) ? false : true;
                        break;
                    case "TOPLINE":
                        this.topLine = DTSTools.ConvertToInt(strXmlValue, 0);
                        break;
                    case "DOWNLINE":
                        this.downLine = DTSTools.ConvertToInt(strXmlValue, 0);
                        break;
                    // CLASS children are kept in the node but set nothing.
                    case "CLASS":
                        break;
                    default:
                        // Unknown tags are queued for removal from the node, but XML comments are
                        // left in place.
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if (!optimisedDeleteNode.Contains(node))
                            {
                                optimisedDeleteNode.Add(node);
                            }
                        }
                        break;
                }

                // Runs after the switch, so a recognised but blank child, such as an empty Digits
                // element, still sets digits to an empty string before it is queued for removal.
                if (BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty)
                    {
                        if (!optimisedDeleteNode.Contains(node))
                        {
                            optimisedDeleteNode.Add(node);
                        }
                    }
                }
            }
            // optimiesed the node
            foreach (XmlNode tempNode in optimisedDeleteNode)
            {
                // Removal happens whether or not OptimizeFlag is set, so unknown non-comment
                // children are always stripped from the node.
                objectXmlNode.RemoveChild(tempNode);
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

        /// <summary>
        /// Assigning a new node does not re-read it; ReadSubXmlNode must be called afterwards to
        /// load its values.
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        #endregion
    }
}
