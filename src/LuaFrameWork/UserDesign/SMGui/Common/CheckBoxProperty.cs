/*
 * Keeps a checkbox's checked and unchecked values on top of the radio-button settings it extends,
 * and moves them between the object and its XML element. ReadValue takes the TRUEVALUE and
 * FALSEVALUE names itself and passes every other name to the base reader. WriteXmlNode makes sure
 * the element exists, sets the two values on it and then lets the base write the rest.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 复选框的设置：打勾与不打勾时的值，以及它过滤的表格与过滤条件（后两项同单选按钮）。
    /// </summary>
    [Serializable]
    public class CheckBoxProperty : RadioButtonProperty
    {
        /// <summary>
        /// Both values start empty, so a checkbox whose XML has neither tag keeps empty strings.
        /// </summary>
        private string m_trueValue = string.Empty;
        private string m_falseValue = string.Empty;

        public CheckBoxProperty()
        {
        }

        public CheckBoxProperty(XmlNode node, CustomTreeNode objectTreeNode)
            : base(node, objectTreeNode)
        {
        }

        [Category("Appearance"), DisplayName("TrueValue"), Description("当复选框打勾时，代表的数据。"), ReadOnly(false), Browsable(true)]
        public string TrueValue
        {
            get { return m_trueValue; }
            set { m_trueValue = value; }
        }

        [Category("Appearance"), DisplayName("FalseValue"), Description("当复选框取消打勾时，代表的数据。"), ReadOnly(false), Browsable(true)]
        public string FalseValue
        {
            get { return m_falseValue; }
            set { m_falseValue = value; }
        }

        protected override string ElementName
        {
            get { return "CheckBoxProperty"; }
        }

        protected override bool ReadValue(string name, string text, bool fromStyle)
        {
            switch (name)
            {
                // Names are matched in upper case while the written tags are TrueValue and
                // FalseValue, so names must reach this method upper-cased for saved values to be
                // read back.
                case "TRUEVALUE":
                    m_trueValue = text;
                    MarkRead("TrueValue", fromStyle);
                    return true;
                case "FALSEVALUE":
                    m_falseValue = text;
                    MarkRead("FalseValue", fromStyle);
                    return true;
            }
            return base.ReadValue(name, text, fromStyle);
        }

        public override void WriteXmlNode()
        {
            XmlHandler handler = XmlHandler.GetInstance4XML();
            // An existing element is reused; only a new checkbox gets a fresh element, and it must
            // exist before the two values are set on it.
            if (an == null) //新增节点
            {
                an = handler.XmlDoc.CreateElement(ElementName);
            }
            handler.SetXmlNodeValue(an, "TrueValue", m_trueValue);
            handler.SetXmlNodeValue(an, "FalseValue", m_falseValue);
            base.WriteXmlNode();
        }
    }
}
