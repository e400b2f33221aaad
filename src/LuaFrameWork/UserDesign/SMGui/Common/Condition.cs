/*
 * Holds one condition entry (Name, Value, ShowName, FieldType and a style class) for the property
 * grid, filled from an XML node and mirrored as child entries of a tree node. The constructor
 * stores the node and tree node, then calls ReadSubXmlNode, which walks the node's child elements,
 * assigns the matching properties and adds one tree entry per element. A CLASS element looks up a
 * style node through Tools.AppendStyleToXml. If one is returned, ReadStyleXmlNode applies the
 * style's values and marks those properties read-only through DTSTools. SetPropertiesReadOnly
 * undoes such locks and runs at the start of each read.
 */
using System;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Derives from IXmlObject, whose an node, objectTreeNode and style node members carry the
    /// state this class reads from.
    /// </summary>
    [Serializable]
    public class Condition : IXmlObject
    {
        /// <summary>
        /// Leaves every property at its field default: Name and Value null, ShowName empty and
        /// FieldType GraphFieldType.Last.
        /// </summary>
        public Condition()
        {
            this.IsClassChange = false;
        }
        /// <summary>
        /// IsClassChange is cleared before ReadSubXmlNode so that a CLASS element in the node is
        /// applied. With a null node or tree node the read returns early and the properties keep
        /// their defaults.
        /// </summary>
        public Condition(System.Xml.XmlNode node, CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        private string name;
        /// <summary>
        /// Event中字段索引
        /// </summary>
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Event中字段索引")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Name")]
        [System.ComponentModel.ReadOnly(false)]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                }
            }
        }
        private string value;
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("默认值")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.DisplayName("Value")]
        [System.ComponentModel.Category("Data")]
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        string showName = string.Empty;
        [System.ComponentModel.Description("显示名")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("ShowName")]
        [System.ComponentModel.Category("Data")]
        public string ShowName
        {
            get
            {
                return this.showName;
            }
            set
            {
                this.showName = value;
            }
        }
        /// <summary>
        /// Stays GraphFieldType.Last unless a TYPE element, from the node or from the style, names
        /// another member.
        /// </summary>
        private GraphFieldType fieldType = GraphFieldType.Last;
        /// <summary>
        /// 数据类型
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("自定义周期的数据计算类型")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("FieldType")]
        public GraphFieldType FieldType
        {
            get
            {
                return this.fieldType;
            }
            set
            {
                this.fieldType = value;
            }
        }
        /// <summary>
        /// Hidden from the property grid and never read from or written to XML here; it is only set
        /// and read through this property.
        /// </summary>
        private object currentValue;
        /// <summary>
        /// 当前值
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        public object CurrentValue
        {
            get
            {
                return this.currentValue;
            }
            set
            {
                this.currentValue = value;
            }
        }
        private string class_class;
        /// <summary>
        /// Class
        /// </summary>
        [System.ComponentModel.Description("样式名称")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.DisplayName("Class")]
        [System.ComponentModel.TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public string Class_class
        {
            get
            {
                return class_class;
            }
            set
            {
                class_class = value;
            }
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // Both the XML node and the tree node are required, since every recognised element
            // also adds a child entry to the tree.
            if (base.objectTreeNode == null)
            {
                return;
            }
            // Unlocks the properties that a previously applied style may have locked, before this
            // node's values are assigned.
            this.SetPropertiesReadOnly(false);
            foreach (System.Xml.XmlNode node in an.ChildNodes)
            {
                // Element names are uppercased, so name, Name and NAME all match the NAME case;
                // unrecognised elements are ignored.
                string strKeyName = node.Name.ToUpper();
                string strKeyValue = node.InnerText.Trim();
                if (strKeyValue.StartsWith("\n"))
                {
                    strKeyValue = strKeyValue.Substring(1);
                }
                switch (strKeyName.ToUpper())
                {
                    // There is no duplicate check here: two NAME elements leave the last value and
                    // add two Name entries to the tree.
                    case "NAME":
                        this.Name = strKeyValue;
                        this.objectTreeNode.Nodes.Add("Name");
                        break;
                    case "VALUE":
                        this.Value = strKeyValue;
                        this.objectTreeNode.Nodes.Add("Value");
                        break;
                    case "TYPE":
                        // Enum.Parse is case-sensitive in this form: "Last" gives
                        // GraphFieldType.Last, while a name that is not a member throws
                        // ArgumentException and stops the read.
                        this.FieldType = (GraphFieldType)Enum.Parse(typeof(GraphFieldType), strKeyValue);
                        this.objectTreeNode.Nodes.Add("Type");
                        break;
                    case "SHOWNAME":
                        this.showName = strKeyValue;
                        this.objectTreeNode.Nodes.Add("ShowName");
                        break;
                    case "CLASS":
                        // The style is applied in the middle of the loop, so elements that come
                        // after CLASS in the node overwrite the values the style set.
                        if (!this.IsClassChange)
                        {
                            this.Class_class = strKeyValue;
                            base.objectTreeNode.Nodes.Add("Class");
                            System.Xml.XmlNode styleNode_Condition = Tools.AppendStyleToXml(strKeyValue);
                            if (styleNode_Condition != null)
                            {
                                this.StyleObjectXmlNode = styleNode_Condition;
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="objParam"></param>
        public override void SetDefaultValue(object objParam)
        {
            // Replaces the current node with a new Condition element from the shared XmlHandler
            // document; objParam is ignored and the tree node is left untouched.
            an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Condition");
            XmlHandler.GetInstance4XML().AppendXmlNode("Name", "Name", an);
            this.name = "Name";
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Relies on objectTreeNode being set, which holds when it is called from ReadSubXmlNode
        /// after that method's checks. Values taken from the style override the properties and lock
        /// them.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (this.styleObjectXmlNode == null)
            {
                return;
            }
            foreach (System.Xml.XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                string strKeyName = node.Name.ToUpper();
                string strKeyValue = node.InnerText.Trim();
                if (strKeyValue.StartsWith("\n"))
                {
                    strKeyValue = strKeyValue.Substring(1);
                }
                switch (strKeyName.ToUpper())
                {
                    case "NAME":
                        this.Name = strKeyValue;
                        // Unlike ReadSubXmlNode, this adds a tree entry only if no direct child
                        // with this key exists, so a style that repeats the node's fields adds no
                        // duplicates.
                        if (this.objectTreeNode.Nodes.Find("Name", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Name");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Name", true);
                        break;
                    case "VALUE":
                        this.Value = strKeyValue;
                        if (this.objectTreeNode.Nodes.Find("Value", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Value");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Value", true);
                        break;
                    case "SHOWNAME":
                        this.ShowName = strKeyValue;
                        if (this.objectTreeNode.Nodes.Find("ShowName", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ShowName");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ShowName", true);
                        break;
                    // The tree entry is labelled Type while the lock uses the property name
                    // FieldType. There is no CLASS case, so a style cannot point to another style.
                    case "TYPE":
                        this.FieldType = (GraphFieldType)Enum.Parse(typeof(GraphFieldType), strKeyValue);
                        if (this.objectTreeNode.Nodes.Find("Type", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Type");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "FieldType", true);
                        break;
                }
            }
        }

        /// <summary>
        /// Covers Name, Value and FieldType only; ShowName and Class_class stay editable whatever
        /// isReadOnly is.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Value", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "FieldType", isReadOnly);
        }
    }
}
