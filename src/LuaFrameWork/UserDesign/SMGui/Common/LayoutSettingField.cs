/*
 * Holds one layout setting as four strings, Field, Param, Function and a style Class, exposed with
 * property-grid attributes so they can be edited. SetDefaultValue finds or creates a
 * "layoutSetting" element, stores it in an, seeds it with a "field" child of "FieldName" and
 * mirrors that value into the field. WriteXmlNode then appends Field, Param and Function children
 * to the same an. Name and Field share one backing field, but only Name's setter pushes the new
 * value into the "Field" child of ObjectXmlNode.
 */
using System;
using System.ComponentModel;
using System.Xml;
using UserDesign.SMGui.Common;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 属性配置
    /// </summary>
    [Serializable]
    public class LayoutSettingField : IXmlObject
    {

        public LayoutSettingField()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// Stores the node in an without reading any children, unlike the constructor that also
        /// takes a tree node.
        /// </summary>
        public LayoutSettingField(XmlNode node)
        {
            IsClassChange = false;
            an = node;

        }

        public LayoutSettingField(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();

        }
        /// <summary>
        /// 属性名
        /// </summary>
        public string Name
        {
            get
            {
                return this.field;
            }
            set
            {
                // Writes XML only on a real change; an equal value leaves the Field child
                // untouched.
                if (this.field != value)
                {
                    this.field = value;
                    // GetXmlNode locates the "Field" child under ObjectXmlNode, and its text is
                    // replaced with the new name.
                    XmlNode fieldNode = XmlHandler.GetInstance4XML().GetXmlNode(ObjectXmlNode, "Field");
                    fieldNode.InnerText = this.field;
                }
            }

        }
        string field;
        /// <summary>
        /// Shares its backing field with Name, but this setter only updates memory, so a value set
        /// here reaches XML only through WriteXmlNode.
        /// </summary>
        [Description("属性名")]

        [DisplayName("Field")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Category("Appearance")]
        public string Field
        {
            get { return this.field; }
            set { this.field = value; }
        }
        string param;
        /// <summary>
        /// 属性值
        /// </summary>
        [Browsable(true)]
        [Description("属性值")]

        [DisplayName("Param")]
        [ReadOnly(false)]
        [Category("Appearance")]
        public string Param
        {
            get { return param; }
            set { param = value; }
        }
        string function;
        [Description("属性的处理")]

        [DisplayName("Function")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]    
        public string Function
        {
            get { return function; }
            set { function = value; }
        }
        string class_class;

        [Category("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("样式名称")]
        [DisplayName("Class")]
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetDefaultValue(object objParam)
        {
            // An XmlNode argument makes the "layoutSetting" element come from under that parent
            // via GetXmlNode. Any other argument, including null, yields a new element created
            // from the handler's document and not yet attached anywhere.
            if (objParam != null && objParam is XmlNode)
            {
                System.Xml.XmlNode oParentNode = objParam as System.Xml.XmlNode;
                this.an = XmlHandler.GetInstance4XML().GetXmlNode(oParentNode, "layoutSetting");
            }
            else
            {
                //创建对应的节点
                this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "layoutSetting", null);
            }

            // The XML child and the field get the same placeholder, so a fresh setting reads back
            // "FieldName" through both Name and Field.
            XmlHandler.GetInstance4XML().AppendXmlNode("field", "FieldName", this.an);
            this.field = "FieldName";
        }

        public override void WriteXmlNode()
        {
            //添加字段
            XmlHandler.GetInstance4XML().AppendXmlNode("Field", this.field, this.an);
            // Children are appended in the order Field, Param, Function; Function alone goes
            // through AppendXmlNodeIgn.
            XmlHandler.GetInstance4XML().AppendXmlNode("Param", this.param, this.an);
            XmlHandler.GetInstance4XML().AppendXmlNodeIgn("Function", this.function, this.an);
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
    
}
