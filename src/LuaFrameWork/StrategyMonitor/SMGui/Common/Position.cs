/*
 * Holds the layout of a form or panel: an upper-left point, a size, and layout values read from
 * and written back to an XML node. Reading has StyleHandler append style data for the guid, then
 * parses known children into fields. Upleft and CustomSize are built from their own sub-nodes, and
 * unknown or, with BaseForm.OptimizeFlag, blank children are removed. WriteXmlNode goes the other
 * way: it rebuilds the node from the current fields and has the Upleft and CustomSize objects
 * write their own child nodes. Both directions look up the style and XML handler by ObjectGuid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// CustomForm的坐标信息
    /// </summary>
    [Serializable]
    public class Position : IXmlObject
    {
        /// <summary>
        /// Null until parsed from XML, built by the four-number constructor, or created by
        /// SetDefaultValue; WriteXmlNode skips writing whichever of upleft and size is still null.
        /// </summary>
        private Upleft upleft;
        private CustomSize size;
        private string objectGuid = string.Empty;
        /// <summary>
        /// Defaults to true, so a node with no AUTO element leaves automatic layout on;
        /// isSizeAlwaysRelative below defaults to true the same way.
        /// </summary>
        private bool auto = true;
        private double locationPercent = 0;
        private int size4ControlEvent = 0;
        private XmlNode objectXmlNode = null;
        private bool isSizeAlwaysRelative = true;
        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        /// <summary>
        /// FromOrPanel的左上角
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Upleft Upleft
        {
            get { return upleft; }
            set { upleft = value; }
        }
        /// <summary>
        /// FromOrPanel的大小
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CustomSize Size
        {
            get { return size; }
            set { size = value; }
        }

        public Position() { }
        /// <summary>
        /// 自动布局
        /// </summary>
         public bool Auto
        {
            get { return auto; }
            set { auto = value; }
        }
        /// <summary>
        /// 大小自动布局模式
        /// </summary>
        public bool IsSizeAlwaysRelative
        {
            get { return isSizeAlwaysRelative; }
            set { isSizeAlwaysRelative = value; }
        }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description(""), System.ComponentModel.Browsable(true), System.ComponentModel.DisplayName("control event panel 位于tab标签页的位置，使用百分比例表示")]
        public double LocationPercent
        {
            get { return locationPercent; }
            set { locationPercent = value; }
        }

        [System.ComponentModel.DisplayName("如果tabheadstyle为top,bottom,此属性为controlpanel的宽度；若tabheaderstyle为left，right，此属性为controlpanel的高度"), System.ComponentModel.Browsable(true), System.ComponentModel.Description(""), System.ComponentModel.Category("Appearance")]
        public int Size4ControlEvent
        {
            get { return size4ControlEvent; }
            set { size4ControlEvent = value; }
        }
        /// <summary>
        /// Builds a position without XML: Position(10, 20, 300, 200) gives upper-left (10, 20) and
        /// a size of 300 by 200, with no node, so WriteXmlNode writes nothing until ObjectXmlNode
        /// is set.
        /// </summary>
        public Position(int x, int y, int w, int h)
        {
            this.Size = new CustomSize();
            this.Upleft = new Upleft();
            this.Size.W = w;
            this.Size.H = h;
            this.Upleft.X = x;
            this.Upleft.Y = y;
        }
        public Position(XmlNode objectNode,string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = objectNode;
            this.ReadSubXmlNode();
        }
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            List<XmlNode> needDeleteNodeList = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            //判断是否解析，如果解析，返回
            if (objectXmlNode.InnerText.Contains(";"))
            {
            }
            else
            {
                foreach (XmlNode node in objectXmlNode.ChildNodes)
                {
                    // The raw name is kept here and uppercased in the switch, so matching is still
                    // case-insensitive.
                    string nodeName = node.Name;
                    string nodeValue = node.InnerText.Trim();
                    if (nodeValue.StartsWith("\n"))
                    {
                        nodeValue = nodeValue.Substring(1);
                        node.InnerText = nodeValue;
                    }
                    switch (nodeName.ToUpper())
                    {
                        case "UPLEFT":
                            // Each UPLEFT or SIZE element replaces the object with a new one
                            // parsed from that element's own children.
                            this.upleft = new Upleft(node,this.objectGuid);
                            break;
                        case "SIZE":
                            this.size = new CustomSize(node,this.objectGuid);
                            break;
                        case "LOCATIONPERCENT":
                            double locationPercent = 0;
                            // TryParse leaves 0 when the text is not a number in the current
                            // culture: "0.35" gives 0.35, "abc" gives 0.
                            double.TryParse(nodeValue, out locationPercent);
                            this.locationPercent = locationPercent;
                            break;
                        case "SIZE4CONTROLEVENT":
                            this.size4ControlEvent = DTSTools.ConvertToInt(nodeValue, 0);
                            break;
                        case "AUTO":
                            this.auto = SetterHelper.GetBool(nodeValue);
                            break;
                        case "ISSIZEALWAYSRELATIVE":
                            this.isSizeAlwaysRelative = SetterHelper.GetBool(nodeValue);
                            break;
                        case "CLASS":
                            break;
                        default:
                            // Unknown elements, except XML comments, are queued and removed after
                            // the loop so the ChildNodes enumeration is not disturbed.
                            if (node.NodeType != XmlNodeType.Comment && !needDeleteNodeList.Contains(node))
                            {
                                needDeleteNodeList.Add(node);
                            }
                            break;
                    }
                    // With OptimizeFlag on, a blank known element is removed as well, after its
                    // value has been read.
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
        }
        public void SetDefaultValue()
        {
            // Replaces both child objects with fresh defaults; Auto, LocationPercent and the other
            // layout values are left as they are.
            this.upleft = new Upleft();
            this.upleft.SetDefaultValue();
            this.size = new CustomSize();
            this.size.SetDefaultValue();
        }

        public void WriteXmlNode()
        {
            // Without a node there is nowhere to write, so nothing happens.
            if (objectXmlNode != null)
            {
                // RemoveAll clears every child and attribute first; after that the attributes,
                // UPLEFT, SIZE and the layout values are written back.
                XmlAttribute[] savedAttributes = objectXmlNode.Attributes != null ? objectXmlNode.Attributes.Cast<XmlAttribute>().ToArray() : new XmlAttribute[0];
                objectXmlNode.RemoveAll();
                foreach (XmlAttribute attribute in savedAttributes)
                {
                    objectXmlNode.Attributes.Append(attribute);
                }
                // Booleans are lowercased, so true is written as "true" rather than "True";
                // numbers use ToString in the current culture.
                BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("AUTO", objectXmlNode).InnerText = this.auto.ToString().ToLower();
                BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("LOCATIONPERCENT", objectXmlNode).InnerText = this.locationPercent.ToString();
                BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("SIZE4CONTROLEVENT", objectXmlNode).InnerText = this.size4ControlEvent.ToString();
                BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("ISSIZEALWAYSRELATIVE", objectXmlNode).InnerText = this.isSizeAlwaysRelative.ToString().ToLower();
                if (this.upleft != null)
                {
                    // The child object is pointed at a freshly appended UPLEFT node and writes
                    // itself into it; the old child node was already discarded by RemoveAll.
                    this.upleft.ObjectXmlNode = BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("UPLEFT", objectXmlNode);
                    this.upleft.WriteXmlNode();
                }
                if (this.size != null)
                {
                    this.size.ObjectXmlNode = BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("SIZE", objectXmlNode);
                    this.size.WriteXmlNode();
                }
            }
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [System.ComponentModel.Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            set
            {
                objectXmlNode = value;
            }
            get { return objectXmlNode; }
        }
    }
}
