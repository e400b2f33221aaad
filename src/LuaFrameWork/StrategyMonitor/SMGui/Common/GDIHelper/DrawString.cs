/*
 * Describes a text item drawn with GDI+: the text, its font, a StringFormat, a fill flag and a
 * text brush, on top of what DrawBase reads. Its XML constructor hands the node and guid to both
 * the base and this class and runs the base parse. It then reads the text-specific children and
 * removes any it does not know. DrawTxtfontProperty bridges the stored CustomFont and a
 * System.Drawing.Font so a property grid can edit the font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.ComponentModel;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    /// DrawString元素配置项，处理字符串样式。派生于DrawBase
    /// </summary>
    [Serializable]
    public class DrawString : DrawBase
    {
        #region 构造函数
        public DrawString()
        {

        }
        public DrawString(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            // ObjectGuid and ObjectXmlNode here hide the base members, so the base copies are set
            // separately before base.ReadSubXmlNode uses them.
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            // The base parse runs first; this class then passes over the PENCOLOR and POSITION
            // children the base handles.
            base.ReadSubXmlNode();
            this.ReadSubXmlNode();
        }
        #endregion


        #region 属性
        private string objectGuid = string.Empty;
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// Null until a TEXT child is read.
        /// </summary>
        private string text;
        /// <summary>
        /// 显示字符
        /// </summary>
        [Browsable(false)]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Null until a DRAWTXTFONT child is read; DrawTxtfontProperty reads and writes through
        /// this object.
        /// </summary>
        private CustomFont drawTxtfont;
        /// <summary>
        /// 绘制文本的字体
        /// </summary>
        [Browsable(false)]
        public CustomFont DrawTxtfont
        {
            get { return drawTxtfont; }
            set { drawTxtfont = value; }
        }

        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("字体")]
        public Font DrawTxtfontProperty
        {
            // Needs DrawTxtfont to be set already, for example from a DRAWTXTFONT tag. Bold and
            // Italic follow the chosen font, so a plain font clears the current flags.
            set 
            {
                if (value.Bold)
                {
                    drawTxtfont.Bold = true;
                }
                else
                {
                    drawTxtfont.Bold = false;
                }
                if (value.Italic)
                {
                    drawTxtfont.Italic = true;
                }
                else
                {
                    drawTxtfont.Italic = false;
                }
                // Only Bold, Italic, family name and size are copied from the chosen Font; other
                // Font settings such as Underline or Strikeout are not carried over.
                drawTxtfont.FontFamilyName = value.FontFamily.Name;
                drawTxtfont.Size = value.Size;
            }
            get 
            {
                // The getter returns whatever StringHandler.ProcessCustomFont makes of
                // drawTxtfont; nothing is cached in this class.
                return StringHandler.ProcessCustomFont(drawTxtfont);
            }
        }

        /// <summary>
        /// Raw ISFILL text, "0" until the XML supplies another value.
        /// </summary>
        private string isFill = "0";
        /// <summary>
        /// 是否填充
        /// </summary>
        public string IsFill
        {
            get { return isFill; }
            set { isFill = value; }
        }

        /// <summary>
        /// Null unless a STRINGFORMAT child was read.
        /// </summary>
        private StringFormat stringFormat;
        /// <summary>
        /// 文本的样式
        /// </summary>
        [Browsable(false)]
        public StringFormat StringFormat
        {
            get { return stringFormat; }
            set { stringFormat = value; }
        }



        /// <summary>
        /// Null until a TEXTCOLOR child is read, at which point the colour text becomes a
        /// SolidBrush.
        /// </summary>
        private Brush textColor;
        /// <summary>
        /// 画刷颜色
        /// </summary>
        public Brush TextColor
        {
            get { return textColor; }
            set { textColor = value; }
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

        #endregion

        #region Xml相关
        /// <summary>
        /// 读取子DrawString配置信息
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no bound node, nothing is read and the current values stay.
            if (objectXmlNode == null)
            {
                return;
            }
            // Removals are gathered here and applied after the loop so ChildNodes is not changed
            // during enumeration.
            List<XmlNode> RemoveNodeList = new List<XmlNode>();
            // Called first so the children read below are those left by the style handler for this
            // guid.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            //初始化动态参数
            string nodeName = "";
            string nodeValue = "";
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeValue = node.InnerText.Trim();
                switch (nodeName)
                {
                    case "TEXT":
                        // Stored trimmed, so leading and trailing spaces in the text to draw are
                        // lost.
                        this.text = nodeValue;
                        break;
                    case "DRAWTXTFONT":
                        // CustomFont parses the whole DRAWTXTFONT child with this object's guid.
                        this.DrawTxtfont = new CustomFont(node, objectGuid);
                        break;
                    case "STRINGFORMAT":
                        GDIStringFormat gDIStringFormat = new GDIStringFormat(node, objectGuid);
                        // A fresh StringFormat gets only FormatFlags, LineAlignment and Alignment
                        // from the parsed GDIStringFormat; its other settings keep StringFormat's
                        // defaults.
                        this.StringFormat = new StringFormat();
                        this.StringFormat.FormatFlags = gDIStringFormat.FormatFlags;
                        this.StringFormat.LineAlignment = gDIStringFormat.LineAlignment;
                        this.StringFormat.Alignment = gDIStringFormat.Alignment;
                        break;
                    case "ISFILL":
                        this.IsFill = nodeValue;
                        break;
                    case "TEXTCOLOR":
                        // Each TEXTCOLOR tag makes a new SolidBrush from the colour ColorHandler
                        // returns; a repeated tag replaces the earlier brush.
                        this.textColor = new SolidBrush(ColorHandler.GetColor(nodeValue));
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        // Any other child that is not an XML comment, text nodes included, is
                        // queued for removal.
                        if (node.NodeType != XmlNodeType.Comment && !RemoveNodeList.Contains(node))
                        {
                            RemoveNodeList.Add(node);
                        }
                        break;
                }

                // 以下优化程序，删除没用的节点
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    // With OptimizeFlag on, empty children such as an empty TEXT tag are dropped
                    // too; a node already queued is not added again, so each gets one RemoveChild.
                    if (!RemoveNodeList.Contains(node))
                    {
                        RemoveNodeList.Add(node);
                    }
                }
            }
            foreach (XmlNode node in RemoveNodeList)
            {
                // Removes the queued children from the bound node in place, changing the document
                // that owns it.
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
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新xmlNode内容
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
