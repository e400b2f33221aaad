/*
 * Holds one conditional-format rule for a table: a field, a boolean expression, colors for when it
 * holds or not, a background color, a Lua function name and a list of fields to recolor. An
 * instance is either built around an existing XML node and filled through ReadValue, one child
 * element at a time, or created empty and given its own element through SetDefaultValue.
 * WriteXmlNode writes every setting back as child elements of that node. Colors are converted
 * between text and Color through ColorHandler in both directions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 表格的条件格式：字段满足条件表达式时的前景色、背景色与执行的 Lua。
    /// </summary>
    [Serializable]
    public class TableCondition : IXmlObject
    {
        /// <summary>
        /// Every field starts as string.Empty or Color.Empty and keeps that value when the matching
        /// element is absent, since only ReadValue and the setters change it.
        /// </summary>
        private string m_field = string.Empty;
        private string m_boolExpression = string.Empty;
        private Color m_colorForTrue = Color.Empty;
        private Color m_colorForFalse = Color.Empty;
        private Color m_backColorForTrue = Color.Empty;
        private string m_luaFunction = string.Empty;
        private string m_fields4Change = string.Empty;

        public TableCondition()
        {
            IsClassChange = false;
        }

        public TableCondition(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            // The node is assigned before ReadSubXmlNode is called so the read works on the
            // element being loaded.
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("Field"), Description("作用的字段"), ReadOnly(false), Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string Field
        {
            get { return m_field; }
            set { m_field = value; }
        }

        [Category("Appearance"), DisplayName("BoolExpression"), Description("条件表达式"), ReadOnly(false), Browsable(true)]
        public string BoolExpression
        {
            get { return m_boolExpression; }
            set { m_boolExpression = value; }
        }

        [Category("Appearance"), DisplayName("ColorForTrue"), Description("条件成立时的颜色"), ReadOnly(false), Browsable(true)]
        public Color ColorForTrue
        {
            get { return m_colorForTrue; }
            set { m_colorForTrue = value; }
        }

        [Category("Appearance"), DisplayName("ColorForFalse"), Description("条件不成立时的颜色"), ReadOnly(false), Browsable(true)]
        public Color ColorForFalse
        {
            get { return m_colorForFalse; }
            set { m_colorForFalse = value; }
        }

        [Category("Appearance"), DisplayName("BackColorForTrue"), Description("条件成立时的背景色"), ReadOnly(false), Browsable(true)]
        public Color BackColorForTrue
        {
            get { return m_backColorForTrue; }
            set { m_backColorForTrue = value; }
        }

        [Category("Action"), DisplayName("LuaFunction"), Description("条件成立时执行的 Lua 函数"), ReadOnly(false), Browsable(true)]
        public string LuaFunction
        {
            get { return m_luaFunction; }
            set { m_luaFunction = value; }
        }

        [Category("Appearance"), DisplayName("Fields4Change"), Description("随条件变色的字段"), ReadOnly(false), Browsable(true)]
        public string Fields4Change
        {
            get { return m_fields4Change; }
            set { m_fields4Change = value; }
        }

        /// <summary>One child element, from the object's own element or (fromStyle) from its style.</summary>
        protected override bool ReadValue(string name, string text, bool fromStyle)
        {
            // Names are matched in upper case, while WriteXmlNode writes mixed-case names such as
            // "BoolExpression"; a round trip works only if the names reach here upper-cased.
            switch (name)
            {
                case "FIELD":
                    m_field = text;
                    MarkRead("Field", fromStyle);
                    return true;
                case "BOOLEXPRESSION":
                    m_boolExpression = text;
                    MarkRead("BoolExpression", fromStyle);
                    return true;
                case "COLORFORTRUE":
                    // GetColor turns the stored text back into a Color, pairing with the
                    // WriteColor call used when saving.
                    m_colorForTrue = ColorHandler.GetColor(text);
                    MarkRead("ColorForTrue", fromStyle);
                    return true;
                case "COLORFORFALSE":
                    m_colorForFalse = ColorHandler.GetColor(text);
                    MarkRead("ColorForFalse", fromStyle);
                    return true;
                case "BACKCOLORFORTRUE":
                    m_backColorForTrue = ColorHandler.GetColor(text);
                    MarkRead("BackColorForTrue", fromStyle);
                    return true;
                // The LuaFunction property lives under the element name ExecuteLua, so renaming
                // either side alone stops the value from surviving a save and reload.
                case "EXECUTELUA":
                    m_luaFunction = text;
                    MarkRead("LuaFunction", fromStyle);
                    return true;
                case "FIELDS4CHANGE":
                    m_fields4Change = text;
                    MarkRead("Fields4Change", fromStyle);
                    return true;
            }
            // False reports an unrecognised name, which this class leaves untouched.
            return false;
        }

        /// <summary>建 TableCondition 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("TableCondition", objParam);
        }

        public override void WriteXmlNode()
        {
            // An instance made with the default constructor has no element until SetDefaultValue
            // runs, so until then nothing is written and the settings exist only in memory.
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "Field", m_field);
            handler.SetXmlNodeValue(an, "BoolExpression", m_boolExpression);
            // Colors are stored as text from WriteColor, the same form GetColor reads back in
            // ReadValue.
            handler.SetXmlNodeValue(an, "ColorForTrue", ColorHandler.WriteColor(m_colorForTrue));
            handler.SetXmlNodeValue(an, "ColorForFalse", ColorHandler.WriteColor(m_colorForFalse));
            handler.SetXmlNodeValue(an, "BackColorForTrue", ColorHandler.WriteColor(m_backColorForTrue));
            handler.SetXmlNodeValue(an, "ExecuteLua", m_luaFunction);
            handler.SetXmlNodeValue(an, "Fields4Change", m_fields4Change);
        }

        /// <summary>
        /// Field is the property marked as the key field, so it names the condition in displays; an
        /// unset field shows as an empty string.
        /// </summary>
        public override string GetKeyValue4Display()
        {
            return m_field;
        }
    }
}
