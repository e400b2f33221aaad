/*
 * Holds the index and color of one field in a figure title. The values are filled from the INDEX
 * and COLOR children of an XML element and written back as Index and Color children of that same
 * element. The XML constructor stores the element and the tree node, then reads at once.
 * WriteXmlNode only updates an element that is already set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 图形标题中一个字段的颜色：字段序号与颜色。
    /// </summary>
    [Serializable]
    public class TitleTextFieldColor : IXmlObject
    {
        private int m_index = 0;
        private Color m_titleColor = Color.Empty;

        public TitleTextFieldColor()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// The element is stored before the read, so reading and later writes both work on this
        /// same element.
        /// </summary>
        public TitleTextFieldColor(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("Index"), Description("标题字段的序号"), ReadOnly(false), Browsable(true)]
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        [Category("Appearance"), DisplayName("TitleColor"), Description("该字段的颜色"), ReadOnly(false), Browsable(true)]
        public Color TitleColor
        {
            get { return m_titleColor; }
            set { m_titleColor = value; }
        }

        /// <summary>One child element, from the object's own element or (fromStyle) from its style.</summary>
        protected override bool ReadValue(string name, string text, bool fromStyle)
        {
            // Only the exact upper-case names INDEX and COLOR are taken. For any other name false
            // is returned and neither field changes, so they keep their initial 0 and Color.Empty.
            switch (name)
            {
                case "INDEX":
                    // 0 is passed as ConvertToInt's fallback value for this child.
                    m_index = DTSTools.ConvertToInt(text, 0);
                    MarkRead("Index", fromStyle);
                    return true;
                case "COLOR":
                    m_titleColor = ColorHandler.GetColor(text);
                    MarkRead("TitleColor", fromStyle);
                    return true;
            }
            return false;
        }

        /// <summary>建 TitleTextFieldColor 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("TitleTextFieldColor", objParam);
        }

        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            // SetXmlNodeValue finds an existing child whatever its case, so an INDEX element read
            // earlier is overwritten rather than duplicated. A missing child is appended.
            handler.SetXmlNodeValue(an, "Index", m_index.ToString());
            handler.SetXmlNodeValue(an, "Color", ColorHandler.WriteColor(m_titleColor));
        }
    }
}
