/*
 * Holds a border's display flag, colour and line type, which are edited through a property grid
 * and filled from an XML node. Constructing with a node stores the node and its object GUID, then
 * parses it at once. ReadSubXmlNode calls the style handler on the node first, reads the known
 * child elements case-insensitively into the properties, and then strips children. Unknown
 * non-comment children are always removed. When BaseForm.OptimizeFlag is set, children holding
 * default values or empty text are removed as well, so the node keeps only settings that differ
 * from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using StrategyMonitor.SMGui.Utils;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
     [SerializableAttribute]
    public class Border : IXmlObject
    {
        public Border()
        {
        }
        /// <summary>
        /// Parsing runs immediately and may remove children from the node passed in.
        /// </summary>
        public Border(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }
        public Border(bool isDisplay, Color color, int lineType)
        {
            this.isDisplay = isDisplay;
            this.color = color;
            this.lineType = lineType;
        }
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        private string objectGuid = string.Empty;
        private bool isDisplay;
        [Browsable(true), Category("Appearance"), DisplayName("显示边界"),
Description("是否显示边界，1显示，0不显示")]
        public bool IsDisplay
        {
            get { return isDisplay; }
            set { isDisplay = value; }
        }
        /// <summary>
        /// White is the field default and is also what ReadSubXmlNode treats as the default colour
        /// under OptimizeFlag, whereas SetDefaultValue picks red.
        /// </summary>
        private Color color=Color.White ;
        [DisplayName("边界的颜色"), Category("Appearance"),
Description("0:实线 1:虚线 2:点线"),Browsable(true)]
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }
        private int lineType;
        [Browsable(true), Category("Appearance"), DisplayName("线的类型"),
Description("")]
        public int LineType
        {
            get { return lineType; }
            set { lineType = value; }
        }

        #region IXmlObject Members

        public void ReadSubXmlNode()
        {
            if (this.objectXmlNode == null)
            {
                return;
            }
            // Removals are gathered here and applied after the loop, because removing children
            // while enumerating ChildNodes would disturb the enumeration.
            List<XmlNode> removeNodes = new List<XmlNode>();
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, this.objectGuid);
            foreach (XmlNode subNode in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes element names match regardless of case, so isDisplay and
                // ISDISPLAY are handled alike.
                string subNodeName = subNode.Name.ToUpper();
                string subValue = subNode.InnerText.Trim();
                if (subValue.StartsWith("\n"))
                {
                    subValue = subValue.Substring(1);
                    subNode.InnerText = subValue;
                }
                switch (subNodeName)
                {
                    case "CLASS":
                        break;
                    case "ISDISPLAY":
                        // Only a converted value of 1 turns display on; any other value leaves it
                        // off.
                        IsDisplay = DTSTools.ConvertToInt(subValue, 0) == 1;
                        // Under OptimizeFlag, a hidden border's element is dropped, since false is
                        // the property's default.
                        if (BaseForm.OptimizeFlag && isDisplay == false)
                        {
                            if (!removeNodes.Contains(subNode))
                            {
                                removeNodes.Add(subNode);
                            }
                        }
                        break;
                    case "COLOR":
                        this.Color = ColorHandler.GetColor(subValue);
                        if (BaseForm.OptimizeFlag && this.Color == Color.White)
                        {
                            if (!removeNodes.Contains(subNode))
                            {
                                removeNodes.Add(subNode);
                            }
                        }
                        break;
                    case "LINETYPE":
                        int ltype = 0;
                        // TryParse sets ltype to 0 on bad input, so text such as abc yields line
                        // type 0, and under OptimizeFlag the element is then removed.
                        int.TryParse(subValue, out ltype);
                        this.LineType = ltype;
                        if (BaseForm.OptimizeFlag && ltype == 0)
                        {
                            if (!removeNodes.Contains(subNode))
                            {
                                removeNodes.Add(subNode);
                            }
                        }
                        break;
                    default:
                        // Unrecognised elements are removed even without OptimizeFlag, while
                        // comments are kept.
                        if (subNode.NodeType != XmlNodeType.Comment && !removeNodes.Contains(subNode))
                        {
                            removeNodes.Add(subNode);
                        }
                        break;
                }
                if (BaseForm.OptimizeFlag)
                {
                    //去除空值
                    if (subNode.InnerText.Trim() == string.Empty)
                    {
                        if (!removeNodes.Contains(subNode))
                        {
                            removeNodes.Add(subNode);
                        }
                    }
                }
            }
            foreach (XmlNode node in removeNodes)
            {
                // Each collected node is a direct child of objectXmlNode, so RemoveChild applies
                // to it, and the Contains checks above keep any node from being listed twice.
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// Resets to a shown, red border of line type 0 without touching the XML node.
        /// </summary>
        public void SetDefaultValue()
        {
            this.isDisplay = true ;
            this.color = Color.Red;
            this.lineType = 0;

        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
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
        XmlNode objectXmlNode;

        #endregion
    }
}
