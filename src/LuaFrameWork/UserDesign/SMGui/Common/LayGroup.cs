/*
 * Holds one lay group's settings (alignment, a value string of lay IDs, toolbar and table-or-graph
 * flags, style class) for editing in a property grid, and writes them to XML through the shared
 * XmlHandler document. WriteXmlNode builds a new "group" element from the fields. SaveValueToXml
 * updates only the value attribute on the existing node. SetDefaultValue swaps in a "GroupID"
 * element with default children.
 */
using System;
using System.Xml;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class LayGroup : IXmlObject
    {
        private int groupID;
        private string align;
        private bool displayBar;
        private bool layOrGraph;
        private string class_class;
        private string value = string.Empty;

        public LayGroup()
        {
            this.IsClassChange = false;
        }

        #region LayGroup的构造函数
        /// <summary>
        /// Stores the node and tree node. Because ReadSubXmlNode is empty, the fields keep their
        /// defaults (value is an empty string) instead of being read from the node.
        /// </summary>
        public LayGroup(XmlNode node, CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false;
            ObjectXmlNode = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }
        #endregion

        /// <summary>
        /// Name is the text form of groupID; the setter converts it with DTSTools.ConvertToInt,
        /// passing -1 as the second argument. For example, "3" sets groupID to 3.
        /// </summary>
        public string Name
        {
            get { return this.groupID.ToString(); }
            set
            {
                this.groupID = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(value, -1);
            }
        }

        [Browsable(true),
        ReadOnly(false),
        Description("集合编号"),
        DisplayName("GroupID"),
        Category("Appearance")]
        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        [ReadOnly(false),
        Browsable(true),
        DisplayName("Align"),
        Description("align为h时表示图像的横向split之间存在联系，当align为v时表示图像的纵向split有联系"),
        Category("Appearance")]
        public string Align
        {
            get { return align; }
            set { align = value; }
        }

        [ReadOnly(false),
        Browsable(true),
        DisplayName("Value"),
        Description("layID的集合"),
        Category("Appearance")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        [ReadOnly(false),
        Browsable(true),
        DisplayName("DisplayBar"),
        Description("显示ToolBar"),
        Category("Appearance")]
        public bool DisplayBar
        {
            get { return displayBar; }
            set { displayBar = value; }
        }

        [ReadOnly(false),
        Browsable(true),
        DisplayName("LayOrGraph"),
        Description("显示表格还是图像"),
        Category("Appearance")]
        public bool LayOrGraph
        {
            get { return layOrGraph; }
            set { layOrGraph = value; }
        }

        /// <summary>
        /// The converter supplies a drop-down of style names for this property.
        /// </summary>
        [ReadOnly(false),
        TypeConverter(typeof(StyleContentConverter)),
        Browsable(true),
        DisplayName("Class"),
        Description("样式名称"),
        Category("Appearance")]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        /// <summary>
        /// Copies value into any attribute whose name is "value" in any letter case. Nothing is
        /// written if there is no such attribute, and the other fields are not saved. ObjectXmlNode
        /// must already be set.
        /// </summary>
        public void SaveValueToXml()
        {
            foreach (XmlAttribute att in ObjectXmlNode.Attributes)
            {
                if (att.Name.ToUpper() == "VALUE")
                {
                    att.Value = this.value;
                }
            }
        }

        public override void ReadSubXmlNode()
        {
        }

        public override void SetDefaultValue(object objParam)
        {
            // Replaces ObjectXmlNode with a new "GroupID" element, then appends an empty GroupID
            // child and an Align child set to "v". objParam is not used.
            ObjectXmlNode = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "GroupID", null);

            XmlHandler.GetInstance4XML().AppendXmlNode("GroupID", "", ObjectXmlNode);

            this.groupID = 0;


            XmlHandler.GetInstance4XML().AppendXmlNode("Align", "v", ObjectXmlNode);
            this.align = "v";
        }

        public override void WriteXmlNode()
        {
            // Each call builds a new, unattached "group" element and drops the previous node.
            // groupID and class_class are not written. Booleans are stored as "1" or "0":
            // displayBar true and layOrGraph false give displayBar="1" layOrGraph="0".
            ObjectXmlNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("group");
            XmlAttribute xaAlign = XmlHandler.GetInstance4XML().XmlDoc.CreateAttribute("align");
            xaAlign.Value = this.align;
            ObjectXmlNode.Attributes.Append(xaAlign);

            xaAlign = XmlHandler.GetInstance4XML().XmlDoc.CreateAttribute("value");
            xaAlign.Value = this.value;
            ObjectXmlNode.Attributes.Append(xaAlign);

            xaAlign = XmlHandler.GetInstance4XML().XmlDoc.CreateAttribute("displayBar");
            xaAlign.Value = this.displayBar ? "1" : "0";
            ObjectXmlNode.Attributes.Append(xaAlign);

            xaAlign = XmlHandler.GetInstance4XML().XmlDoc.CreateAttribute("layOrGraph");
            xaAlign.Value = this.layOrGraph ? "1" : "0";
            ObjectXmlNode.Attributes.Append(xaAlign);
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
