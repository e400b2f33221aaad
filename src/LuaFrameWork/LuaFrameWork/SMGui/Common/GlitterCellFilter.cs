/*
 * Holds one blink rule for a grid cell: a name, a filter expression, the field it applies to, and
 * the background and text colours used while it blinks. The XML constructor stores the node and
 * guid, then fills the properties from the node's children. While doing so it prunes children it
 * does not recognise from that node in place. Attributes show the four settings in a property grid
 * and hide the guid and node.
 */
using System;
using System.Collections.Generic;
using StrategyMonitor.SMGui.Common;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// 闪烁单元的过滤条件
    /// </summary>
    [Serializable]
    public class GlitterCellFilter : IXmlObject
    {
        #region 构造函数
        public GlitterCellFilter()
        {

        }

        /// <summary>
        /// Guid and node must be assigned before ReadSubXmlNode, which reads both fields; a null
        /// node leaves every property at its default.
        /// </summary>
        public GlitterCellFilter(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }
        #endregion

        #region 属性


        private string objectGuid = string.Empty;
        /// <summary>
        /// 对象的编号
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        private XmlNode objectXmlNode;
        /// <summary>
        /// 对象xmlnode
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }


        private string name = string.Empty;
        /// <summary>
        /// 闪烁过滤条件的名称
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        [DisplayName("闪烁过滤条件的唯一标识")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string glitterFilter = string.Empty;
        /// <summary>
        ///  闪烁的过滤条件
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        [DisplayName("判断闪烁开始的条件表达式")]
        public string GlitterFilter
        {
            get { return glitterFilter; }
            set { glitterFilter = value; }
        }

        private string glitterField = string.Empty;
        /// <summary>
        /// 闪烁的字段
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("闪烁的字段。如果不填表示整行。")]
        public string GlitterField
        {
            get { return glitterField; }
            set { glitterField = value; }
        }

        /// <summary>
        /// Stays at default(Color), which is Color.Empty, when the XML has no GLITTERBGCOLOR child.
        /// </summary>
        private Color glitterBgColor;
        /// <summary>
        /// 闪烁时的背景色
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("闪烁时的背景色。")]
        public Color GlitterBgColor
        {
            get { return glitterBgColor; }
            set { glitterBgColor = value; }
        }

        /// <summary>
        /// Likewise Color.Empty until a GLITTERTEXTCOLOR child is read.
        /// </summary>
        private Color glitterTextColor;
        /// <summary>
        /// 闪烁时的文字颜色
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("闪烁时的文字颜色。")]
        public Color GlitterTextColor
        {
            get { return glitterTextColor; }
            set { glitterTextColor = value; }
        }
        #endregion

        #region Xml相关
        /// <summary>
        /// 读取子GlitterCell配置信息
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Without a bound node there is nothing to read, so the object keeps the values it
            // already has.
            if (objectXmlNode == null)
            {
                return;
            }
            // Children to delete are collected here and removed only after the loop, so the live
            // ChildNodes list being enumerated is not changed mid-iteration.
            List<XmlNode> RemoveNodeList = new List<XmlNode>();
            // Runs before the children are read, so the loop sees the node as it stands after the
            // style handler has worked on it for this guid.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes tag matching case-insensitive: <glitterFilter> and
                // <GLITTERFILTER> reach the same case.
                string nodeName = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    node.InnerText = nodeValue;
                }
                // A repeated tag overwrites the earlier value, so the last occurrence wins.
                switch (nodeName)
                {
                    case "NAME":
                        this.name = nodeValue;
                        break;
                    case "GLITTERFILTER":
                        this.GlitterFilter = nodeValue;
                        break;
                    case "GLITTERFIELD":
                        this.glitterField = nodeValue;
                        break;
                    case "GLITTERBGCOLOR":
                        this.GlitterBgColor = ColorHandler.GetColor(nodeValue);
                        break;
                    case "GLITTERTEXTCOLOR":
                        this.GlitterTextColor = ColorHandler.GetColor(nodeValue);
                        break;
                    // CLASS is recognised only so that it is kept in the XML; its value is not
                    // stored.
                    case "CLASS":
                        break;
                    default:
                        // Any other child that is not an XML comment is marked for removal,
                        // including text nodes, whose name #text matches no case.
                        if (node.NodeType != XmlNodeType.Comment && !RemoveNodeList.Contains(node))
                        {
                            RemoveNodeList.Add(node);
                        }
                        break;
                }
                // With BaseForm.OptimizeFlag on, any child whose trimmed text is empty is dropped
                // as well, even a recognised tag: for <NAME> </NAME> the name is first set to an
                // empty string and then the node is removed.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    // The node may already be listed by the default case; listing it twice would
                    // make the second RemoveChild fail because it is no longer a child.
                    if (!RemoveNodeList.Contains(node))
                    {
                        RemoveNodeList.Add(node);
                    }
                }
            }
            foreach (XmlNode node in RemoveNodeList)
            {
                // Deletes from the bound node itself, so the document that owns it loses these
                // children too.
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
        }

        /// <summary>
        /// 将属性写入XML
        /// </summary>        
        public void WriteXmlNode()
        {
        }

        /// <summary>
        /// 更新xmlNode内容
        /// </summary>
        public void UpdateXmlNode()
        {
        }
        #endregion
    }
}
