/*
 * Holds a radio button's table filter and scope, read from and written back to an XML node. The
 * node constructor stores the node and tree node before reading, and ReadValue takes one child
 * element's name and text at a time. WriteXmlNode saves both values into that node, while
 * SetDefaultValue builds the element under the name that the virtual ElementName gives.
 */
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
        /// <summary>
        /// Both fields start as empty strings rather than null, so a node with neither element
        /// still writes empty values.
        /// </summary>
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
            // Reading runs only after an and objectTreeNode are set, so it sees the node and tree
            // passed in.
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

        /// <summary>Table filter and scope; CheckBoxProperty adds its values.</summary>
        protected override bool ReadValue(string name, string text, bool fromStyle)
        {
            // Names are matched only in upper case, so a caller must upper-case element names
            // first; false tells the caller the name was not handled here.
            switch (name)
            {
                case "TABLEFILTER":
                    m_tableFilter = text;
                    MarkRead("TableFilter", fromStyle);
                    return true;
                case "TABLESCOPE":
                    m_tableScope = text;
                    MarkRead("TableScope", fromStyle);
                    return true;
            }
            return false;
        }

        /// <summary>建本对象的元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            // Because ElementName is virtual, a subclass that overrides it gets its own element
            // name without overriding this method.
            CreateOwnElement(ElementName, objParam);
        }

        public override void WriteXmlNode()
        {
            // Without a node there is nowhere to write, so the current values are not saved.
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            // Names are written in mixed case, while ReadValue matches only upper-case names.
            handler.SetXmlNodeValue(an, "TableFilter", m_tableFilter);
            handler.SetXmlNodeValue(an, "TableScope", m_tableScope);
        }
    }
}
