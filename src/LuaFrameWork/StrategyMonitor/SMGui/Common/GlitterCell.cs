/*
 * Configures a flashing data cell: the field it shows, the field that decides whether it flashes,
 * colours for flashing and for rising and falling values, and the flash time and interval. The XML
 * constructor stores the GUID and node and calls ReadSubXmlNode. That method lets StyleHandler
 * merge styles in, then reads the known tags, matching names without regard to case, and keeps
 * CLASS. It removes every other non-comment child from the node, and, when BaseForm.OptimizeFlag
 * is set, also every child with blank text. Colours whose tags are absent stay at the default
 * Color value, Color.Empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 闪烁数据单元
    /// </summary>
    [Serializable()]
    public class GlitterCell : IXmlObject
    {
        /// <summary>
        /// 每个对象的唯指定识别符
        /// </summary>
        private string objectGuid = string.Empty;


        /// <summary>
        /// 各子节点的XML对象
        /// </summary>
        private XmlNode objectXmlNode;

        /// <summary>
        /// 字段名
        /// </summary>
        private string field = string.Empty;
        /// <summary>
        /// 判断是否闪烁的字段
        /// </summary>
        private string glitterField = string.Empty;
        /// <summary>
        /// 闪烁时的背景色
        /// </summary>
        private Color glitterBgColor;
        /// <summary>
        /// 闪烁时的文字颜色
        /// </summary>
        private Color glitterTextColor;
        /// <summary>
        /// 数值上涨时的背景色
        /// </summary>
        private Color upColor;

        /// <summary>
        /// 数值下跌时的背景色
        /// </summary>
        private Color downColor;

        /// <summary>
        /// 闪烁的时间,单位为ms
        /// </summary>
        private int glitterTime;

        /// <summary>
        /// 闪烁间隔
        /// </summary>
        private int glitterSpan ;


        /// <summary>
        /// 构造函数
        /// </summary>
        public GlitterCell()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="node">节点</param>
        public GlitterCell(XmlNode node, string objectGuid)
        {
            // The GUID has to be assigned first, because ReadSubXmlNode passes it to StyleHandler.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            this.ReadSubXmlNode();
        }

        /// <summary>
        /// 每个对象的唯指定识别符 每个对象的唯指定识别符  
        /// </summary>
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

        /// <summary>
        /// 字段名
        /// </summary>
        [Description("")]
        [Category("Appearance"), Browsable(true), DisplayName("字段名")]
        public string Field
        {
            get
            {
                return this.field;
            }
            set
            {
                this.field = value;
            }
        }
        /// <summary>
        /// 判断是否闪烁的字段
        /// </summary>
        [Category("Appearance"), Browsable(true), DisplayName("闪烁的字段")]
        [Description("")]
        public string GlitterField
        {
            get
            {
                return this.glitterField;
            }
            set
            {
                this.glitterField = value;
            }
        }

        /// <summary>
        /// 闪烁时的背景色
        /// </summary>
        [Category("Appearance"), DisplayName("闪烁时的背景色")]
        [Description("")]
        [Browsable(true)]
        public Color GlitterBgColor
        {
            get
            {
                return this.glitterBgColor;
            }
            set
            {
                this.glitterBgColor = value;
            }
        }

        /// <summary>
        /// 闪烁时的文字颜色
        /// </summary>
         [Category("Appearance"), DisplayName("闪烁时的文字颜色")]
        [Description("")]
        [Browsable(true)]
        public Color GlitterTextColor
        {
            get
            {
                return this.glitterTextColor;
            }
            set
            {
                this.glitterTextColor = value;
            }
        }

        public Color UpColor
        {
            get
            {
                return this.upColor;
            }
            set
            {
                this.upColor = value;
            }
        }



        public Color DownColor
        {
            get
            {
                return this.downColor;
            }
            set
            {
                this.downColor = value;
            }
        }

        /// <summary>
        /// 闪烁的时间,单位为ms
        /// </summary>
        [Category("Appearance"), Browsable(true), DisplayName("闪烁的时间")]
        [Description("")]
        public int GlitterTime
        {
            // Holds the value parsed from GLITTERTIME as a whole number of milliseconds. Text that
            // does not parse gives 0.
            get
            {
                return this.glitterTime;
            }
            set
            {
                this.glitterTime = value;
            }
        }

        /// <summary>
        /// 闪烁间隔
        /// </summary>
        [Description("")]
        [Category("Appearance"), Browsable(true), DisplayName("闪烁间隔")]
        public int GlitterSpan
        {
            // Parsed the same way as GlitterTime, so text that does not parse leaves 0.
            get
            {
                return this.glitterSpan;
            }
            set
            {
                this.glitterSpan = value;
            }
        }

        /// <summary>
        /// 读各子节点中的xml节点
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (this.objectXmlNode == null)
                return;

            // Children to drop are collected during the loop and removed afterwards, so ChildNodes
            // is not changed while it is being enumerated.
            List<XmlNode> removeNodes = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, objectGuid);
            foreach (XmlNode node in this.objectXmlNode.ChildNodes)
            {
                string xmlNodeName = node.Name.ToUpper();
                string nodeText = node.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {//多了一个换行符
                    nodeText = nodeText.Substring(1);
                    node.InnerText = nodeText;
                }

                // Names were upper-cased above, so <Field> and <FIELD> both reach the FIELD case.
                switch (xmlNodeName)
                {
                    case "FIELD":
                        this.Field = nodeText;
                        break;
                    case "GLITTERFIELD":
                        this.GlitterField = nodeText;
                        break;
                    case "GLITTERBGCOLOR":
                        this.GlitterBgColor = ColorHandler.GetColor(nodeText); ;
                        break;
                    case "GLITTERTEXTCOLOR":
                        this.GlitterTextColor = ColorHandler.GetColor(nodeText); ;
                        break;
                    case "GLITTERTIME":
                        {
                            int iResult = 0;
                            // If TryParse fails it writes 0, so "500" gives 500 while "abc" or an
                            // empty tag gives 0.
                            int.TryParse(nodeText, out iResult);
                            this.GlitterTime = iResult;
                            break;
                        }
                    case "GLITTERSPAN":
                        {
                            int iResult = 0;
                            int.TryParse(nodeText, out iResult);
                            this.GlitterSpan = iResult;
                            break;
                        }
                    case "UPCOLOR":
                        {
                            // This assigns the field directly, while the other cases use setters.
                            // The setters only assign, so the effect is the same.
                            this.upColor = ColorHandler.GetColor(nodeText);
                            break;
                        }
                    case "DOWNCOLOR":
                        {
                            this.DownColor = ColorHandler.GetColor(nodeText);
                            break;
                        }
                    // CLASS is recognised only so that the default case does not remove it.
                    case "CLASS":
                        break;
                    default:
                        // Unknown elements are removed even when optimisation is off, while
                        // comment nodes stay.
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if (!removeNodes.Contains(node))
                                removeNodes.Add(node);
                        }
                        break;
                }

                // In optimise mode a blank child is queued even if it is a known tag, so an empty
                // UPCOLOR element is removed from the XML.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    if (!removeNodes.Contains(node))
                        removeNodes.Add(node);
                }
            }

            foreach (XmlNode node in removeNodes)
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

        #region IXmlObject 成员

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
