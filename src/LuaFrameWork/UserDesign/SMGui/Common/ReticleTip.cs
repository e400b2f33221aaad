/*
 * Holds a crosshair tip's background colour and font, read from an XML node, partly overridable by
 * a named style, and written back. ReadSubXmlNode walks the node's element children: TIPCOLOR text
 * is parsed by ColorHandler, TIPFONT is handed to a CustomFont with its own tree node, and CLASS
 * goes to ApplyStyleClass. ReadStyleXmlNode takes only the colour from a style and marks it
 * read-only. WriteXmlNode writes the colour, and the font only when one exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 十字光标提示框：背景色与字体。
    /// </summary>
    [Serializable]
    public class ReticleTip : IXmlObject
    {
        /// <summary>
        /// Empty colour and a null font mean nothing was read; a null font is skipped on write, but
        /// the empty colour is still written.
        /// </summary>
        private Color m_tipColor = Color.Empty;
        private CustomFont m_tipFont = null;

        public ReticleTip()
        {
            IsClassChange = false;
        }

        public ReticleTip(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("TipColor"), Description("提示框背景色"), ReadOnly(false), Browsable(true)]
        public Color TipColor
        {
            get { return m_tipColor; }
            set { m_tipColor = value; }
        }

        [Category("Appearance"), DisplayName("TipFont"), Description("提示框字体"), ReadOnly(false), Browsable(true)]
        public CustomFont TipFont
        {
            get { return m_tipFont; }
            set { m_tipFont = value; }
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            foreach (XmlNode node in an.ChildNodes)
            {
                // Comments, whitespace and other non-element children are skipped before their
                // text is read.
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // Trimming keeps indentation and line breaks around a value out of the colour
                // parser and the style name.
                string text = node.InnerText.Trim();
                // Names match in any letter case, and unknown names are ignored.
                switch (node.Name.ToUpper())
                {
                    case "TIPCOLOR":
                        m_tipColor = ColorHandler.GetColor(text);
                        AddTreeNode("TipColor");
                        break;
                    case "TIPFONT":
                        {
                            CustomTreeNode fontNode = new CustomTreeNode("TipFont");
                            // The tree node is attached only when a tree exists, but CustomFont
                            // receives it either way; a second TIPFONT replaces the first font and
                            // adds another tree node.
                            if (objectTreeNode != null) objectTreeNode.Nodes.Add(fontNode);
                            m_tipFont = new CustomFont(node, fontNode);
                        }
                        break;
                    case "CLASS":
                        ApplyStyleClass(text);
                        break;
                }
            }
        }

        /// <summary>样式设了的属性取样式的值，在属性表中只读。</summary>
        public override void ReadStyleXmlNode()
        {
            // With no style node, nothing is overridden and every property stays editable.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                string text = node.InnerText.Trim();
                // Only TIPCOLOR is taken from a style; a font in the style is ignored, so TipFont
                // stays editable.
                switch (node.Name.ToUpper())
                {
                    case "TIPCOLOR":
                        m_tipColor = ColorHandler.GetColor(text);
                        // The property is found by name, so this string must match TipColor
                        // exactly.
                        DTSTools.SetAttributeReadOnly(this, "TipColor", true);
                        break;
                }
            }
        }

        /// <summary>建 ReticleTip 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("ReticleTip", objParam);
        }

        public override void WriteXmlNode()
        {
            // Without a node nothing is written, the font included.
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            // The colour is written even when it is still Color.Empty.
            handler.SetXmlNodeValue(an, "TipColor", ColorHandler.WriteColor(m_tipColor));
            if (m_tipFont != null)
            {
                // A font without its own node is first given the TipFont child of this node, so it
                // writes there; a font that already has a node keeps it.
                if (m_tipFont.ObjectXmlNode == null) m_tipFont.ObjectXmlNode = handler.GetXmlNode(an, "TipFont");
                m_tipFont.WriteXmlNode();
            }
        }
    }
}
