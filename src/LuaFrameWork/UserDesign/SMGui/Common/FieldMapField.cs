/*
 * Holds one field-map entry made of a field name, a parameter, a processing function and a style
 * class, and exposes them as editable properties in a property grid. The entry is stored as an XML
 * element: SetDefaultValue finds or creates a FieldMap element and seeds it with a default field,
 * and WriteXmlNode appends Field, Param and Function children to that element. Reading an existing
 * element or its style back in is not done; both read methods only show a notice box.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using System.Drawing.Design;

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class FieldMapField : IXmlObject
    {
        /// <summary>
        /// Backing store shared by both Name and Field, so setting either one changes the other.
        /// </summary>
        private string field;
        private string param;
        private string function;
        private string class_class;

        #region 属性定义

        /// <summary>
        /// Alias of Field that reads and writes the same backing field.
        /// </summary>
        public string Name
        {
            get { return this.field; }
            set { this.field = value; }
        }

        [Description("字段")]
        [DisplayName("Field")]
        [ReadOnly(false)]
        [Category("Appearance"), Browsable(true)]
        public string Field
        {
            get { return this.field; }
            set { this.field = value; }
        }

        [Description("参数")]
        [DisplayName("Param")]
        [ReadOnly(false)]
        [Category("Appearance"), Browsable(true)]
        public string Param
        {
            get { return param; }
            set { param = value; }
        }

        /// <summary>
        /// Turns the Function property into a drop-down of four fixed entries: an empty entry plus
        /// three entries that each have a method name, a hyphen and a label.
        /// </summary>
        public class FieldMapFunction : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override TypeConverter.StandardValuesCollection
                GetStandardValues(ITypeDescriptorContext context)
            {
                // The label after the hyphen is only for display; the Function setter removes it
                // before the value is stored.
                return new TypeConverter.StandardValuesCollection(new string[] { string.Empty, "GetReverseBS-买卖取反", 
                                                "GetSameSidePriceTypeByBS-买卖价格不变",
                                                "GetReverseSidePriceTypeByBS-买卖价格取反"});
            }
        }

        [Description("字段处理函数 当Param为Table.BuySell时：GetReverseBS（买卖取反）;GetSameSidePriceTypeByBS（买卖价格不变）;GetReverseSidePriceTypeByBS 买卖价格取反）")]
        [DisplayName("Function")]
        [ReadOnly(false)]
        [TypeConverter(typeof(FieldMapFunction))]
        [Category("Appearance"), Browsable(true)]
        public string Function
        {
            get { return function; }
            // Keeps only the trimmed text before the first hyphen, so "GetReverseBS-买卖取反" is
            // stored as "GetReverseBS", and a string.Empty choice stays empty.
            set { function = value.Split('-')[0].Trim(); }
        }

        [Description("样式名称")]
        [DisplayName("Class")]
        [ReadOnly(false)]
        [TypeConverter(typeof(StyleContentConverter))]
        [Category("Appearance"), Browsable(true)]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }


        #endregion

        public FieldMapField()
        {
        }

        public FieldMapField(XmlNode xmlNode)
        {
            this.NodeXml = xmlNode;
        }

        public override void ReadSubXmlNode()
        {
            // Reads nothing from NodeXml; the object keeps whatever values it already has.
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// An XmlNode argument makes the handler resolve a FieldMap node from it; any other
        /// argument, including null, creates a new FieldMap element from the handler's shared
        /// document.
        /// </summary>
        public override void SetDefaultValue(object objParam)
        {
            if (objParam != null && objParam is XmlNode)
            {
                XmlNode xmlNode = objParam as XmlNode;
                this.NodeXml = XmlHandler.GetInstance4XML().GetXmlNode(xmlNode, "FieldMap");
            }
            else
                this.NodeXml = XmlHandler.GetInstance4XML().XmlDoc
                    .CreateNode(XmlNodeType.Element, "FieldMap", null);
            // Seeds the element with a default field child and keeps the in-memory field in step
            // with it.
            XmlHandler.GetInstance4XML().AppendXmlNode("field", "FieldName", this.NodeXml);
            this.field = "FieldName";
        }

        /// <summary>
        /// Appends new children on each call rather than updating existing ones, and Function goes
        /// through the handler's other append variant.
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler.GetInstance4XML().AppendXmlNode("Field", field, this.NodeXml);
            XmlHandler.GetInstance4XML().AppendXmlNode("Param", param, this.NodeXml);
            XmlHandler.GetInstance4XML().AppendXmlNodeIgn("Function", function, this.NodeXml);
        }

        public override string ToString()
        {
            // Returns a fixed label, so every entry shows the same text whatever its contents.
            return "FieldMap";
        }

        #region 样式

        public override void ReadStyleXmlNode()
        {
            // Shows the same notice as ReadSubXmlNode and applies no style values.
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
    }
}
