using System;
using System.ComponentModel;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 单选按钮的设置：选中时对所指表格加上的过滤条件。
    /// CheckBoxProperty extends it with the checked and unchecked values.
    /// </summary>
    [Serializable]
    public class RadioButtonProperty : IXmlObject
    {
        private string m_tableFilter = string.Empty;
        private string m_tableScope = string.Empty;

        public RadioButtonProperty()
        {
            IsClassChange = false;
        }

        public RadioButtonProperty(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("TableFilter"), Description("对table进行过滤的条件"), ReadOnly(false), Browsable(true)]
        public string TableFilter
        {
            get { return m_tableFilter; }
            set { m_tableFilter = value; }
        }

        [Category("Appearance"), DisplayName("TableScope"), Description("table所在的{formID}.{subID}.{layID}"), ReadOnly(false), Browsable(true)]
        public string TableScope
        {
            get { return m_tableScope; }
            set { m_tableScope = value; }
        }

        /// <summary>The element this object is written as.</summary>
        protected virtual string ElementName
        {
            get { return "RadioButtonProperty"; }
        }

        /// <summary>
        /// Takes one child element (upper-case name) read from the object's own element
        /// (fromStyle false: the property gets a tree entry) or from its style (fromStyle true:
        /// the property becomes read-only). False when the name is not one of this object's.
        /// </summary>
        protected virtual bool ReadValue(string name, string text, bool fromStyle)
        {
            switch (name)
            {
                case "TABLEFILTER":
                    m_tableFilter = text;
                    Mark("TableFilter", fromStyle);
                    return true;
                case "TABLESCOPE":
                    m_tableScope = text;
                    Mark("TableScope", fromStyle);
                    return true;
            }
            return false;
        }

        /// <summary>A value read from the element gets a tree entry; one read from the style is locked.</summary>
        protected void Mark(string property, bool fromStyle)
        {
            if (fromStyle)
            {
                DTSTools.SetAttributeReadOnly(this, property, true);
            }
            else
            {
                AddTreeNode(property);
            }
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            foreach (XmlNode node in an.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string name = node.Name.ToUpper();
                string text = node.InnerText.Trim();
                if (name == "CLASS")
                {
                    ApplyStyleClass(text);
                }
                else
                {
                    ReadValue(name, text, false);
                }
            }
        }

        /// <summary>样式设了的属性取样式的值，在属性表中只读。</summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                ReadValue(node.Name.ToUpper(), node.InnerText.Trim(), true);
            }
        }

        /// <summary>建本对象的元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement(ElementName);
            XmlNode parent = objParam as XmlNode;
            if (parent != null) parent.AppendChild(an);
            WriteXmlNode();
        }

        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "TableFilter", m_tableFilter);
            handler.SetXmlNodeValue(an, "TableScope", m_tableScope);
        }
    }
}
