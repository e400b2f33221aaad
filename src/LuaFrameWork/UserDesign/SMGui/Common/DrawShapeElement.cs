/*
 * Holds one line element of a drawn shape and carries its settings between fields and XML: name,
 * line color, a dashed flag, width and a sound file name. ReadValue maps each upper-case tag to a
 * field. WriteXmlNode writes the fields back onto the element in an and does nothing while an is
 * null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 图形中一个画线元素：名称、线的颜色、类型与宽度、提示音。
    /// </summary>
    [Serializable]
    public class DrawShapeElement : IXmlObject
    {
        /// <summary>
        /// Defaults are empty text, Color.Empty, false and 0, and an element built without XML
        /// writes exactly these.
        /// </summary>
        private string m_name = string.Empty;
        private Color m_lineColor = Color.Empty;
        private bool m_lineType = false;
        private int m_lineWidth = 0;
        private string m_beep = string.Empty;

        public DrawShapeElement()
        {
            IsClassChange = false;
        }

        public DrawShapeElement(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("Name"), Description("元素名称"), ReadOnly(false), Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [Category("Appearance"), DisplayName("LineColor"), Description("线的颜色"), ReadOnly(false), Browsable(true)]
        public Color LineColor
        {
            get { return m_lineColor; }
            set { m_lineColor = value; }
        }

        [Category("Appearance"), DisplayName("LineType"), Description("线的类型（虚线）"), ReadOnly(false), Browsable(true)]
        public bool LineType
        {
            get { return m_lineType; }
            set { m_lineType = value; }
        }

        [Category("Appearance"), DisplayName("LineWidth"), Description("线的宽度"), ReadOnly(false), Browsable(true)]
        public int LineWidth
        {
            get { return m_lineWidth; }
            set { m_lineWidth = value; }
        }

        [Category("Appearance"), DisplayName("Beep"), Description("提示音文件"), ReadOnly(false), Browsable(true)]
        public string Beep
        {
            get { return m_beep; }
            set { m_beep = value; }
        }

        /// <summary>One child element, from the object's own element or (fromStyle) from its style.</summary>
        protected override bool ReadValue(string name, string text, bool fromStyle)
        {
            // Only upper-case names match. Anything else returns false and changes no field.
            switch (name)
            {
                case "NAME":
                    m_name = text;
                    MarkRead("Name", fromStyle);
                    return true;
                case "LINECOLOR":
                    m_lineColor = ColorHandler.GetColor(text);
                    MarkRead("LineColor", fromStyle);
                    return true;
                case "LINETYPE":
                    // True only when the text converts to exactly 1, so "0", "2" or empty text
                    // give false. WriteXmlNode saves it as "1" or "0", so it reads back unchanged.
                    m_lineType = DTSTools.ConvertToInt(text, 0) == 1;
                    MarkRead("LineType", fromStyle);
                    return true;
                case "LINEWIDTH":
                    // Width goes through DTSTools.ConvertToInt with 0 passed as the fallback.
                    // Color text goes through ColorHandler.GetColor and comes back out through
                    // ColorHandler.WriteColor.
                    m_lineWidth = DTSTools.ConvertToInt(text, 0);
                    MarkRead("LineWidth", fromStyle);
                    return true;
                case "BEEP":
                    m_beep = text;
                    MarkRead("Beep", fromStyle);
                    return true;
            }
            return false;
        }

        /// <summary>建 Drawshapeelement 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("Drawshapeelement", objParam);
        }

        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // Child names are written in mixed case, such as LineColor, which upper-cases to the
            // LINECOLOR tag that ReadValue matches.
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "Name", m_name);
            handler.SetXmlNodeValue(an, "LineColor", ColorHandler.WriteColor(m_lineColor));
            handler.SetXmlNodeValue(an, "LineType", m_lineType ? "1" : "0");
            handler.SetXmlNodeValue(an, "LineWidth", m_lineWidth.ToString());
            handler.SetXmlNodeValue(an, "Beep", m_beep);
        }

        /// <summary>
        /// Name serves as both the key field and the display text.
        /// </summary>
        public override string GetKeyValue4Display()
        {
            return m_name;
        }
    }
}
