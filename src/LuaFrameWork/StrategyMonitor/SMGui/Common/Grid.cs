/*
 * Holds grid-line settings (visibility, colour, width, type, alpha, interval and line count) read
 * from XML and shown in a property grid under Appearance. The XML constructor stores the node and
 * owner GUID and calls ReadSubXmlNode. That method lets StyleHandler add to the node, parses each
 * known child and queues unknown children for deletion. When BaseForm.OptimizeFlag is set and no
 * CLASS child exists yet, it also appends a CLASS element, queues six of the style children, and
 * hands their current values as XML text to the owner's XmlHandler. Only then are the queued
 * children removed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 网格线
    /// </summary>
    [Serializable]
    public class Grid : IXmlObject
    {
        #region 属性
        /// <summary>
        /// Fields start at their type defaults (false, Color.Empty and 0) and keep them when the
        /// matching child is absent.
        /// </summary>
        bool display;
        Color lineColor;//网格线颜色
        int lineWidth;//网格线宽度
        int lineType;//网格线类型
        int alpha;//透明度
        int interval;//网格线间隔
        int gridNumber;//网格线数量
        /// <summary>
        /// The GUID selects which XmlHandler BaseForm returns and is also passed to StyleHandler.
        /// </summary>
        string objectGuid = String.Empty;
        XmlNode objectXmlNode = null;
        #endregion

        #region Default构造函数
        public Grid()
        {

        }
        #endregion

        #region XmlNode有参构造函数
        /// <summary>
        /// The GUID is set before reading because ReadSubXmlNode uses it to find the XML handler
        /// and the style.
        /// </summary>
        public Grid(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }
        #endregion
        /// <summary>
        /// ObjectGuid属性
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("是否显示")]
        public bool Display
        {
            get
            {
                return display;
            }
            set
            {
                display = value;
            }
        }

        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("颜色")]
        public Color LineColor
        {
            get
            {
                return lineColor;
            }
            set
            {
                lineColor = value;
            }
        }
        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        [DisplayName("宽度")]
        public int LineWidth
        {
            get
            {
                return lineWidth;
            }
            set
            {
                lineWidth = value;
            }
        }
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("类型")]
        [Description("")]
        public int LineType
        {
            get
            {
                return lineType;
            }
            set
            {
                lineType = value;
            }
        }
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("透明度")]
        public int Alpha
        {
            get
            {
                return alpha;
            }
            set
            {
                alpha = value;
            }
        }
        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        [DisplayName("间隔")]
        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }
        [Description("")]
        [DisplayName("网格线数量")]
        [Category("Appearance")]
        [Browsable(true)]
        public int GridNumber
        {
            get
            {
                return gridNumber;
            }
            set
            {
                gridNumber = value;
            }
        }

        /// <summary>
        /// 读取XML节
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no node nothing is parsed, added or removed.
            if (objectXmlNode == null)
            {
                return;
            }
            List<XmlNode> removeNodeList = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            // A CLASS child marks that the style values were already moved out by an earlier
            // optimized read, which skips the rewrite below.
            bool isClassNodeExsit = false;//是否存在CLASS节点标记XML储存过
            string nodeName;
            string nodeText;
            foreach (System.Xml.XmlNode node in objectXmlNode.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeText = node.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {
                    nodeText = nodeText.Substring(1);
                    node.InnerText = nodeText;
                }
                switch (nodeName)
                {
                    case "DISPLAY":
                        // Display is true only when ConvertToInt returns exactly 1, with 0 passed
                        // as its second argument.
                        Display = DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                        // Under OptimizeFlag, a DISPLAY child that reads true is queued for
                        // deletion here.
                        if (BaseForm.OptimizeFlag && Display && !removeNodeList.Contains(node))
                        {
                            removeNodeList.Add(node);
                        }
                        break;
                    case "LINECOLOR":
                        LineColor = ColorHandler.GetColor(nodeText);
                        break;
                    case "LINEWIDTH":
                        // Each numeric child is converted with its own second argument: 1 for
                        // width and interval, 0 for type, 100 for alpha and 4 for grid number.
                        LineWidth = DTSTools.ConvertToInt(nodeText, 1);
                        break;
                    case "LINETYPE":
                        LineType = DTSTools.ConvertToInt(nodeText, 0);
                        break;
                    case "ALPHA":
                        Alpha = DTSTools.ConvertToInt(nodeText, 100);
                        break;
                    case "INTERVAL":
                        Interval = DTSTools.ConvertToInt(nodeText, 1);
                        break;
                    case "GRIDNUMBER":
                        GridNumber = DTSTools.ConvertToInt(nodeText, 4);
                        break;
                    case "CLASS":
                        // Seeing CLASS here suppresses the CLASS creation and style rewrite after
                        // the loop.
                        isClassNodeExsit = true;
                        break;
                    default://把非法节点暴露出来
                        // Comment nodes are kept, and any other unmatched child, text nodes
                        // included, is queued.
                        if (node.NodeType != XmlNodeType.Comment && !removeNodeList.Contains(node))
                        {
                            removeNodeList.Add(node);
                        }
                        break;
                }
                // Under OptimizeFlag, a child with blank text is queued even after being parsed.
                // The Contains checks keep each node to one entry.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !removeNodeList.Contains(node))
                {
                    removeNodeList.Add(node);
                }
            }
            // Without OptimizeFlag nothing is added or removed, so unknown children also stay in
            // the XML.
            if (BaseForm.OptimizeFlag)
            {
                if (!isClassNodeExsit)//若没有CLASS节点标记XML储存过，就将相关节点储存到XML指定节点中
                {
                    // The CLASS element is created from the document of the XmlHandler for this
                    // GUID and appended before the scan below. The scan therefore meets it but
                    // does not match it.
                    XmlNode classNode = BaseForm.GetXmlHandler(objectGuid).xmlDoc.CreateNode(XmlNodeType.Element, "CLASS", "");
                    objectXmlNode.AppendChild(classNode);

                    foreach (XmlNode node in objectXmlNode.ChildNodes)
                    {
                        nodeName = node.Name.ToUpper();
                        // Six style children are queued. GRIDNUMBER is not among them, so it stays
                        // under the node and is not written into the style text.
                        if (nodeName == "DISPLAY" || nodeName == "LINECOLOR" || nodeName == "LINEWIDTH" || nodeName == "LINETYPE" || nodeName == "ALPHA" || nodeName == "INTERVAL")
                        {
                            if (!removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                        }
                    }

                    // The text is built from the field values just parsed, one element per line.
                    // For example, display true and width 2 give "<DISPLAY>1</DISPLAY>\n" and
                    // "<LINEWIDTH>2</LINEWIDTH>\n". A field whose child was missing contributes
                    // its default, such as 0 for alpha.
                    StringBuilder sb = new StringBuilder();
                    string display = this.display ? "1" : "0";
                    sb.Append("<" + "DISPLAY" + ">" + display + "</" + "DISPLAY" + ">\n");
                    sb.Append("<" + "LINECOLOR" + ">" + ColorHandler.WriteColor(lineColor) + "</" + "LINECOLOR" + ">\n");
                    sb.Append("<" + "LINEWIDTH" + ">" + lineWidth + "</" + "LINEWIDTH" + ">\n");
                    sb.Append("<" + "LINETYPE" + ">" + lineType + "</" + "LINETYPE" + ">\n");
                    sb.Append("<" + "ALPHA" + ">" + alpha + "</" + "ALPHA" + ">\n");
                    sb.Append("<" + "INTERVAL" + ">" + interval + "</" + "INTERVAL" + ">\n");
                    // The text, the new CLASS node and the "Grid" label are passed together to
                    // InsteadStyleNode on the handler for this GUID.
                    BaseForm.GetXmlHandler(objectGuid).InsteadStyleNode(sb, objectGuid, classNode, "Grid");
                }
                // Deletion comes after the CLASS work and runs only under OptimizeFlag, so a CLASS
                // child that already existed does not stop the queued nodes from being removed.
                foreach (XmlNode node in removeNodeList)
                {
                    objectXmlNode.RemoveChild(node);
                }
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 插入XML节点到指定结构体中
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 更新XML节点到指定结构体中
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// XmlNode
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
