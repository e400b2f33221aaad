/*
 * Describes one drawing element used to draw a strategy statement: its line colour, line type,
 * width and beep text, all read from an XML node. ReadSubXmlNode lets StyleHandler merge styles
 * into the node and then reads the known tags, matching names without regard to case. When
 * BaseForm.OptimizeFlag is set, it also rewrites the node: it collects unknown children and empty
 * children for removal. If no CLASS child exists, it appends one, queues the three line tags for
 * removal and passes their current values, as XML text, to the form's XmlHandler through
 * InsteadStyleNode. When the flag is off, the node is read but left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using LuaFrameWork.SMGui;


namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 绘图的图素,用来画出策略的语句的图素
    /// </summary>
    [Serializable()]
    public  class DrawShapeElement : IXmlObject
    {
        #region 成员变量

        /// <summary>
        /// 画图的颜色
        /// </summary>
        private Color lineColor;

        /// <summary>
        /// 线的类型,0表示原始图形,1表示箭头图形
        /// </summary>
        private bool lineType;

        /// <summary>
        /// 线的宽度
        /// </summary>
        private int lineWidth ;

        /// <summary>
        /// 每个对象的唯指定识别符
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// 当前对象的XML对象
        /// </summary>
        private XmlNode objectXmlNode;




        /// <summary>
        /// 鸣叫
        /// </summary>
        private string beep = string.Empty;

        #endregion

        #region 构造函数
        /// <summary>
        /// DrawShapeElement构造函数
        /// </summary>
        public DrawShapeElement()
        {
        }

        /// <summary>
        /// DrawShapeElement构造函数
        /// </summary>
        /// <param name="node">图素节点XML数据</param>
        /// <param name="objectGuid">窗体的GUID</param>
        public DrawShapeElement(XmlNode node, string objectGuid)
        {
            // The GUID is stored before parsing because ReadSubXmlNode uses it for StyleHandler
            // and to look up the form's XmlHandler.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            this.ReadSubXmlNode();
        }
        #endregion

        #region 属性区

        /// <summary>
        /// 每个对象的唯指定识别符 每个对象的唯指定识别符  
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return this.objectGuid;
            }
            set
            {
                this.objectGuid = value;
            }
        }


        /// <summary>
        /// 画图的颜色
        /// </summary>
        [Category("Appearance"), Browsable(true), DisplayName("线的颜色")]
        [Description("")]
        public Color LineColor
        {
            get
            {
                return this.lineColor;
            }
            set
            {
                this.lineColor = value;
            }
        }

        /// <summary>
        /// 线的类型,0表示原始图形,1表示箭头图形
        /// </summary>
        [Category("Appearance"), Browsable(true), DisplayName("线的类型")]
        [Description("")]
        public bool LineType
        {
            // Stored as a bool: true means the value 1 was read, and any other value means false.
            get
            {
                return this.lineType;
            }
            set
            {
                this.lineType = value;
            }
        }



        /// <summary>
        /// 线的宽度
        /// </summary>
        [Category("Appearance"), Browsable(true), DisplayName("线的宽度")]
        [Description("")]
        public int LineWidth
        {
            get
            {
                return this.lineWidth;
            }
            set
            {
                this.lineWidth = value;
            }
        }


        #endregion

        /// <summary>
        /// 功能：将传入的XMl节点转化成DrawShapeElement对象
        /// 参数说明：图素节点XML数据
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (this.objectXmlNode == null)
                return;
            // Nodes are only collected here. They are removed after both loops, because removing
            // children while enumerating ChildNodes would disturb the enumeration.
            List<XmlNode> removeNodes = new List<XmlNode>();

            StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, objectGuid);
            // Records whether the node already has a CLASS child. This decides whether the
            // optimise step builds a new style node.
            bool classFind = false;

            foreach (XmlNode node in this.objectXmlNode.ChildNodes)
            {
                string xmlNodeName = node.Name.ToUpper();
                string nodeText = node.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {
                    nodeText = nodeText.Substring(1);
                    node.InnerText = nodeText;
                }

                switch (xmlNodeName)
                {
                    case "LINECOLOR":
                        this.LineColor = ColorHandler.GetColor(nodeText);
                        break;
                    case "LINETYPE":
                        // Only the integer 1 gives true. For example, "1" gives true, while "2" or
                        // "0" give false.
                        this.LineType = (Utils.DTSTools.ConvertToInt(nodeText, 0) == 1) ? true : false;
                        break;
                    case "LINEWIDTH":
                        {
                            int iWidth = 0;
                            // If TryParse fails it leaves 0 in iWidth, so text such as "abc" gives
                            // a width of 0.
                            int.TryParse(nodeText, out iWidth);
                            this.LineWidth = iWidth;
                            break;
                        }
                    case "BEEP":
                        beep = nodeText;
                        break;
                    case "CLASS":
                        classFind = true;
                        break;
                    // Every child that matches none of the cases above lands here, comment nodes
                    // included, and is queued. It is removed only when OptimizeFlag is set.
                    default:
                        {
                            if (!removeNodes.Contains(node))
                                removeNodes.Add(node);
                        }
                        break;
                }

                //优化去除时处理
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    // Empty comment nodes are kept by this check. Any other child with blank text
                    // is queued, even a recognised tag.
                    if (node.NodeType != XmlNodeType.Comment)
                    {
                        if (!removeNodes.Contains(node))
                            removeNodes.Add(node);

                    }
                }
            }

            {
                // Only in optimise mode is the node changed. Otherwise everything queued in
                // removeNodes is discarded.
                if (BaseForm.OptimizeFlag)
                {
                    if (!classFind)
                    {
                        // The new CLASS element is created through the XmlDocument held by the
                        // form's XmlHandler for this GUID, and then appended as the node's last
                        // child.
                        XmlNode styleNode = BaseForm.GetXmlHandler(objectGuid).xmlDoc.CreateNode(XmlNodeType.Element, "CLASS", "");
                        objectXmlNode.AppendChild(styleNode);

                        // This loop runs after the CLASS node was appended, so that node is
                        // visited too, but its name matches none of the three tags.
                        foreach (XmlNode node in objectXmlNode.ChildNodes)
                        {
                            string xmlNodeName = node.Name.ToUpper();
                            if ((xmlNodeName == "LINECOLOR") || (xmlNodeName == "LINETYPE") || (xmlNodeName == "LINEWIDTH"))
                            {
                                if (!removeNodes.Contains(node))
                                    removeNodes.Add(node);
                            }
                        }

                        // The text is built from the fields filled by the first loop. A width read
                        // as "3" is written back as <LINEWIDTH>3</LINEWIDTH>, and a missing tag
                        // writes the field's default value.
                        StringBuilder sb = new StringBuilder();
                        sb.Append("<LINECOLOR>" + ColorHandler.WriteColor(this.lineColor) + "</LINECOLOR>\n");
                        // The bool is written as 1 or 0. When read back, LINETYPE text is converted
                        // to an integer and only 1 means true.
                        sb.Append("<LINETYPE>" + (this.lineType ? 1 : 0) + "</LINETYPE>\n");
                        sb.Append("<LINEWIDTH>" + this.lineWidth + "</LINEWIDTH>\n");
                        // The string is handed to the form's XmlHandler along with the new CLASS
                        // node and the element kind "DrawShapeElement".
                        BaseForm.GetXmlHandler(objectGuid).InsteadStyleNode(sb, objectGuid, styleNode, "DrawShapeElement");
                    }

                    // Removal happens even when CLASS already existed. In that case only unknown
                    // and empty children are removed.
                    foreach (XmlNode node in removeNodes)
                    {
                        objectXmlNode.RemoveChild(node);
                    }

                }
            }

        }
        /// <summary>
        /// 鸣叫
        /// </summary>
         public string Beep
        {
            // Holds the raw BEEP text as read, without any conversion.
            get { return beep; }
            set { beep = value; }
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

      
        #region IXmlObject 成员
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            // Setting a new node does not re-parse it.
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion

    }
}
