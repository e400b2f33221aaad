/*
 * Holds the settings shared by a button: name, caption, position, visibility, font, colours,
 * alignment, click text, key, tab index and docking. The XML constructor stores the element and
 * its guid, then calls ReadSubXmlNode. That method passes the element to
 * StyleHandler.AppendStyleToXml and maps each child by upper-cased name and trimmed text onto a
 * field. It builds Position and CustomFont objects from their own child nodes with the same guid.
 * Children are removed from the element as it is read: unknown ones and a false VISIBLE always,
 * and default-valued or blank ones when BaseForm.OptimizeFlag is set.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 这个数据对象含有一个按钮控件共有的属性
    /// </summary>
    public class CommonProperty:IXmlObject
    {
        private Position position;//按钮的位置属性
        private ReferenceEvent referenceEvent;//绑定对象
        /// <summary>
        /// Defaults to false, so an element with no VISIBLE child reads as not visible; a VISIBLE
        /// child that reads false is also removed, which gives the same result on later reads.
        /// </summary>
        private bool visible;//是否可见
        private CustomFont labelFont;//按钮的字体属性
        /// <summary>
        /// Defaults to Left, the zero value of HorizontalAlignment, which is also the value pruned
        /// from the XML under OptimizeFlag.
        /// </summary>
        private System.Windows.Forms.HorizontalAlignment textAlign;//文本按钮中文字的排列方式
        /// <summary>
        /// ReadSubXmlNode does not set this; only the public setter fills it.
        /// </summary>
        private System.Windows.Forms.Button btnObj;
        private int m_controlTabIndex;
        /// <summary>
        /// Starts as DockStyle.None, the enum's zero value, until a DOCKSTYLE child is read.
        /// </summary>
        private System.Windows.Forms.DockStyle dockStyleType;
        public CommonProperty()
        {
        }

        /// <summary>
        /// Stores the guid before reading, since the style call and the Position and CustomFont
        /// children all receive it.
        /// </summary>
        public CommonProperty(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }
        #region 变量区
        private XmlNode objectXmlNode;
        private string objectGuid = string.Empty;
        private string name = string.Empty;
        private string displayName = string.Empty;
        /// <summary>
        /// SystemColors.Control is the default that the BACKCOLOR case compares against when
        /// pruning.
        /// </summary>
        private Color backColor = SystemColors.Control;
        private string onClick = string.Empty;
        private string vkKey = string.Empty;
        /// <summary>
        /// Keeps the key as read from XML: ReadSubXmlNode copies vkKey here, so later changes to
        /// VkKey leave this value as it was.
        /// </summary>
        private string oriVkKey = string.Empty;
        
        #endregion

        #region 属性区

        /// <summary>
        /// 初始化时将对象的guid赋值
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// 按钮的名称
        /// </summary>
        [DisplayName("按钮的名称")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 按钮上显示的文字
        /// </summary>
        [DisplayName("按钮上显示的文字")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// 按钮的位置信息
        /// </summary>
        [Browsable(false)]
        public Position Position
        {
            // Null until a POSITION child is read; ReadSubXmlNode assigns it only from that child.
            get { return position; }
            set { position = value; }
        }
        /// <summary>
        /// 当前按钮所属的父节点对象
        /// </summary>
        [Browsable(false)]
        public ReferenceEvent ReferenceEvent
        {
            get { return referenceEvent; }
            set { referenceEvent = value; }
        }
        /// <summary>
        /// 按钮是否可见
        /// </summary>
        [Category("Appearance")]
        [Description("1:显示 0:显示")]
        [Browsable(true)]
        [DisplayName("是否显示")]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        /// <summary>
        /// 按钮的标题字体设置,包括样式，大小，颜色
        /// </summary>
        [Category("Appearance")]
        [DisplayName("字体设置")]
        [Description("")]
        [Browsable(true)]
        public CustomFont LabelFont
        {
            get { return labelFont; }
            set { labelFont = value; }
        }
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("背景色")]
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("文字排列")]
        public System.Windows.Forms.HorizontalAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }

        public string OnClick
        {
            get
            {
                return onClick;
            }
            set
            {
                onClick = value;
            }
        }

        public string VkKey
        {
            get
            {
                return vkKey;
            }
            set
            {
                vkKey = value;
            }

        }

        public string OriVkKey
        {
            get
            {
                return oriVkKey;
            }
            set
            {
                oriVkKey = value;
            }

        }

        public System.Windows.Forms.Button BtnObj
        {
            get
            {
                return this.btnObj;
            }

            set
            {
                this.btnObj = value;
            }
        }

        public int ControlTabIndex
        {
            get
            {
                return this.m_controlTabIndex;
            }

            set
            {
                this.m_controlTabIndex = value;
            }

        }

        public System.Windows.Forms.DockStyle DockStyleType
        {
            get
            {
                return this.dockStyleType;
            }

            set
            {
                this.dockStyleType = value;
            }
        }
        #endregion

        #region 成员方法区
        /// <summary>
        /// 读取xml对象的子节点
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Without an element nothing is read, so Position and LabelFont stay null and the
            // other fields keep their initial values.
            if (objectXmlNode == null) { return; }
            List<XmlNode> optimizeList = new List<XmlNode>();

            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler sh = LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance();
            sh.AppendStyleToXml(objectXmlNode, objectGuid);

            // The local name shadows the field of the same name, which is why the NAME case writes
            // through this.name.
            string name;
            string value;

            bool visibleVale;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                name = node.Name.ToUpper();
                // Values are trimmed, so surrounding whitespace never reaches a field and a
                // whitespace-only child reads as empty.
                value = node.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }

                switch (name)
                {
                    case "DISPLAYNAME":
                        DisplayName = value;
                        break;
                    case "POSITION":
                        // The child node itself, not its text, is handed to Position along with
                        // this object's guid.
                        this.Position = new Position(node, this.objectGuid);
                        break;
                    case "VISIBLE":
                        // Only a value that converts to 1 means visible: "1" gives true, while "0"
                        // or "2" give false. A false result queues the node for removal even when
                        // OptimizeFlag is off.
                        visibleVale = Utils.DTSTools.ConvertToInt(value,0) == 1 ? true : false;
                        Visible = visibleVale;
                        if (visible == false && !optimizeList.Contains(node))
                        {
                            optimizeList.Add(node);
                        }
                        break;
                    case "LABELFONT":
                        // Builds the font from the whole child node with this guid, as the
                        // POSITION case does.
                        labelFont = new CustomFont(node, objectGuid);
                        break;
                    case "BACKCOLOR":
                        // After conversion, a colour equal to SystemColors.Control is pruned under
                        // OptimizeFlag, since the field already starts with that colour.
                        backColor = ColorHandler.GetColor(value);
                        if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && backColor == SystemColors.Control)
                        {
                            if (!optimizeList.Contains(node))
                            {
                                optimizeList.Add(node);
                            }
                        }
                        break;
                    case "TEXTALIGN":
                        // Matching is case-insensitive; an unrecognised value such as "justify"
                        // leaves TextAlign unchanged, which is Left unless an earlier child set
                        // it.
                        switch (value.ToLower())
                        {
                            case "left":
                                TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                                break;
                            case "center":
                                TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                                break;
                            case "right":
                                TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                                break;
                            default:
                                break;
                        }
                        // Under OptimizeFlag the node is pruned whenever the result is Left, so
                        // both "left" and an unrecognised value like "justify" are dropped from
                        // the XML.
                        if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && this.textAlign == System.Windows.Forms.HorizontalAlignment.Left)
                        {
                            if (!optimizeList.Contains(node))
                            {
                                optimizeList.Add(node);
                            }
                        }
                        break;
                    case "NAME":
                        this.name = value;
                        break;
                    case "EXECUTELUA":
                    // EXECUTELUA and ONCLICK both write onClick, so if both are present the one
                    // later in the element wins.
                    case "ONCLICK":

                        onClick = value;
                        break;
                    case "VKKEY":
                        vkKey = value;
                        oriVkKey = vkKey;
                        break;
                    case "DOCKSTYLE":
                        // Unlike TEXTALIGN, an unrecognised dock value resets the field to None
                        // instead of keeping the previous one; "fill" and "FILL" both give Fill.
                        switch (value.ToUpper())
                        {
                            case "TOP":
                                dockStyleType = System.Windows.Forms.DockStyle.Top;
                                break;
                            case "BOTTOM":
                                dockStyleType = System.Windows.Forms.DockStyle.Bottom;
                                break;
                            case "LEFT":
                                dockStyleType = System.Windows.Forms.DockStyle.Left;
                                break;
                            case "RIGHT":
                                dockStyleType = System.Windows.Forms.DockStyle.Right;
                                break;
                            case "FILL":
                                dockStyleType = System.Windows.Forms.DockStyle.Fill;
                                break;
                            default:
                                dockStyleType = System.Windows.Forms.DockStyle.None;
                                break;
                        }
                        break;
                    // CLASS is listed only so the default branch leaves it in place.
                    case "CLASS":
                        break;
                    // Any other element is queued for removal regardless of OptimizeFlag; comment
                    // nodes are kept, and Contains keeps each node in the list once.
                    default:
                        if (node.NodeType != XmlNodeType.Comment && !optimizeList.Contains(node))
                            optimizeList.Add(node);
                        break;
                }
                // With OptimizeFlag set, any child whose text is blank is queued too, including
                // recognised ones whose values were already read.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    if (!optimizeList.Contains(node))
                    {
                        optimizeList.Add(node);
                    }
                }

            }

            // Removal is deferred until the loop ends, because removing children from ChildNodes
            // while the foreach walks it would disturb the enumeration and skip nodes.
            foreach (XmlNode node in optimizeList)
            {
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置xml子节点的默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 将属性对象写入xml节点树中
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 将属性对象的性能更新到xml对象树中
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [Browsable(false)]
        public System.Xml.XmlNode ObjectXmlNode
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
