/*
 * Reads text layout settings for a drawn string from its XML element: format flags plus horizontal
 * and vertical alignment. These stay at NoFontFallback and centred alignment until the element
 * says otherwise. The XML constructor lets DrawBase read the pen colour and position first, then
 * parses the three enum values with Enum.Parse and removes any other non-comment child. Children
 * with blank text are dropped in either pass when BaseForm.OptimizeFlag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    /// 场景设计器中的绘制样式对象,继承自DrawBase类
    ///</summary>
    [Serializable]
    public class GDIStringFormat : DrawBase
    {
        /// <summary>
        /// 对应控件的唯一资源号
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// 格式化标签
        /// </summary>
        private StringFormatFlags formatFlags = StringFormatFlags.NoFontFallback;

        /// <summary>
        /// 垂直格式化类型
        /// </summary>
        private StringAlignment lineAlignment = StringAlignment.Center;

        /// <summary>
        /// 水平格式化类型
        /// </summary>
        private StringAlignment alignment = StringAlignment.Center;
        #region 构造函数

        /// <summary>
        /// 创建一个<see cref="GDIStringFormat"/> 类的实例
        /// </summary>
        public GDIStringFormat()
        {
        }

        /// <summary>
        /// 创建一个<see cref="GDIStringFormat"/> 类的实例
        ///</summary>
        public GDIStringFormat(XmlNode node, string objectGuid)
        {
            // This class's objectGuid and objectXmlNode hide the base's, so the constructor fills
            // both; the unqualified ReadSubXmlNode call below runs this class's pass.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            base.ReadSubXmlNode();
            ReadSubXmlNode();
        }
        #endregion

        /// <summary>
        /// 对应控件的唯一资源号
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            // Only this class's copy changes; base.ObjectGuid keeps the value from the
            // constructor.
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// 格式化标签
        /// </summary>
        public StringFormatFlags FormatFlags
        {
            get { return formatFlags; }
            set { formatFlags = value; }
        }

        /// <summary>
        /// 垂直格式化类型
        /// </summary>
        public StringAlignment LineAlignment
        {
            get { return lineAlignment; }
            set { lineAlignment = value; }
        }

        /// <summary>
        /// 水平格式化类型
        /// </summary>
        public StringAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        #region IXmlObject 成员

        /// <summary>
        /// 对应的Xml节点
        /// </summary>
        private XmlNode objectXmlNode;
        /// <summary>
        ///  读取Xml节点的子节属性
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Without an attached node the pass returns at once, and the three settings keep their
            // defaults: NoFontFallback, Center and Center.
            if (objectXmlNode == null) return;
            List<XmlNode> ls = new List<XmlNode>();
            //添加窗体布局样式
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            string name = "";
            string val = "";
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                name = child.Name.ToUpper();
                val = child.InnerText.Trim();
                switch (name)
                {
                    case "FORMATFLAGS":
                        // Enum.Parse is case-sensitive and accepts names or a number. Because
                        // StringFormatFlags is a flags enum, a comma list combines values, e.g.
                        // "NoWrap, NoClip" gives NoWrap | NoClip.
                        formatFlags = (StringFormatFlags)Enum.Parse(typeof(StringFormatFlags), val);
                        break;
                    case "LINEALIGNMENT":
                        // An empty or unknown name makes Enum.Parse throw ArgumentException, so
                        // "center" fails where "Center" succeeds. The exception leaves this loop
                        // before this pass removes any child and propagates out of the
                        // constructor; the base pass has already run by then.
                        lineAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), val);
                        break;
                    case "ALIGNMENT":
                        // Alignment is the horizontal setting and LineAlignment the vertical one;
                        // both take the StringAlignment names Near, Center or Far.
                        alignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), val);
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        // Comment nodes are kept; every other child name not listed above is
                        // queued for removal.
                        if (child.NodeType != XmlNodeType.Comment)
                        {
                            if (!ls.Contains(child))
                            {
                                ls.Add(child);
                            }
                        }
                        break;
                }
                //用于去除冗余的节点
                if (BaseForm.OptimizeFlag && child.InnerText.Trim() == String.Empty && !ls.Contains(child))
                    ls.Add(child);
            }
            //循环移除冗余的节点
            foreach (XmlNode node in ls)
            {
                // This runs after the loop so the removals do not change ChildNodes while it is
                // being walked.
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置XML节点的默认值
        /// </summary>
        public void SetDefaultValue()
        {
        }

        /// <summary>
        /// 写入XML节点属性
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新XML节点属性
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 对应的Xml节点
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
