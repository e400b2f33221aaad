/*
 * Holds number-format settings that a property grid edits: a divisor, a count of decimal digits, a
 * rounding flag, a unit text and a style class name, all loaded from an XML node. The XML
 * constructor stores the node and the tree node, then ReadSubXmlNode walks the node's children by
 * upper-cased name, sets the matching property and adds a child tree entry for each handled
 * element. A Class element names a style, and when AppendStyleToXml returns a node for it,
 * ReadStyleXmlNode reads that node the same way. Each property the style sets is then marked
 * read-only through DTSTools.SetAttributeReadOnly, and SetPropertiesReadOnly(false) clears those
 * marks at the start of every read.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using UserDesign.SMGui.Utils;
using System.Windows.Forms;

#endregion 

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 用于指定某些指标控件的数字格式
    /// </summary>
    [Serializable]
    public class FormatType : IXmlObject 
    {
        /// <summary>
        /// An empty DividedBy element sets this to 0, and no range is checked, so 0 and negative
        /// values are stored as read.
        /// </summary>
        private decimal dividedBy;
        private int decimalDigits;
        private bool isRound;
        private string unit;
        /// <summary>
        /// Style name as read from the Class element; it is stored even when no style node is found
        /// for it.
        /// </summary>
        private string class_class;

        /// <summary>
        /// Only clears IsClassChange, so a later ReadSubXmlNode call will still apply a Class
        /// element.
        /// </summary>
        public FormatType()
        {
            IsClassChange = false;
        }
        /// <summary>
        /// 用Xml的节点初始化
        /// </summary>
        /// <param name="objectNode"></param>
        public FormatType(XmlNode objectNode, CustomTreeNode objectTreeNode)
        {
            // IsClassChange is cleared so the Class element is applied during this first read. The
            // tree node is stored before ReadSubXmlNode because the read adds child entries to it.
            IsClassChange = false;
            an = objectNode;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }
        /// <summary>
        /// SetPropertiesReadOnly and ReadStyleXmlNode refer to this property by the string
        /// "DividedBy", so renaming it means changing those strings too.
        /// </summary>
        [Browsable(true),
        DisplayName("DividedBy"),
        Description("小数点向前移动的位数"), 
        Category("Appearance"),
        ReadOnly(false)]
        public decimal DividedBy
        {
            get 
            { 
                return dividedBy; 
            }
            set 
            { 
                dividedBy = value; 
            }
        }

        /// <summary>
        /// No bound is enforced here. XML text that int.TryParse rejects reads as 0.
        /// </summary>
        [Browsable(true),
        DisplayName("DecimalDigits"),
        Description("小数点后保留的位数"),
        Category("Appearance"),
        ReadOnly(false)]
        public int DecimalDigits
        {
            get 
            { 
                return decimalDigits; 
            }
            set 
            { 
                decimalDigits = value; 
            }
        }

        /// <summary>
        /// Filled from an ISROUND element whose stored 1 maps to false; see the readers.
        /// </summary>
        [Browsable(true),
        DisplayName("IsRound"),
        Description("是否做四舍五入处理"),
        Category("Appearance"),
        ReadOnly(false)]
        public bool IsRound
        {
            get 
            { 
                return isRound; 
            }
            set 
            { 
                isRound = value; 
            }
        }

        /// <summary>
        /// Free text copied from the Unit element after Trim; an empty element stores an empty
        /// string.
        /// </summary>
        [Browsable(true),
        DisplayName("Unit"),
        Description("单位量"),
        Category("Appearance"),
        ReadOnly(false)]
        public string Unit
        {
            get 
            { 
                return unit; 
            }
            set 
            { 
                unit = value; 
            }
        }

        /// <summary>
        /// Not among the names that SetPropertiesReadOnly or ReadStyleXmlNode lock, so it stays
        /// editable after a style is applied.
        /// </summary>
        [Browsable(true),
        DisplayName("Class"),
        Description("样式名称"),
        Category("Appearance"),
        ReadOnly(false),
        TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }




        /// <summary>
        /// Element names are upper-cased before matching, so "dividedby" and "DividedBy" both reach
        /// the DIVIDEDBY case; unknown elements are skipped. A null node leaves every value
        /// unchanged.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // Unlocks the four format properties first, so read-only marks left by an earlier
            // style read do not carry into this read.
            SetPropertiesReadOnly(false);

            string name, strValue;
            foreach (XmlNode node in an.ChildNodes )
            {
                name = node.Name.ToUpper();
                // Trim removes surrounding whitespace and line breaks, so indented XML text
                // compares and parses without them.
                strValue = node.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                {
                    strValue = strValue.Substring(1);
                }
                switch (name)
                {
                    case "DIVIDEDBY":
                        // Example: <DividedBy></DividedBy> gives 0 without calling the converter,
                        // while <DividedBy>100</DividedBy> passes "100" to
                        // DTSTools.ConvertToDecimal with 0 as its second argument.
                        if (strValue.Length == 0)
                        {
                            this.DividedBy = 0;
                        }
                        else 
                            this.DividedBy = DTSTools.ConvertToDecimal(strValue, 0);
                        // Each handled element adds a tree entry without checking for an existing
                        // one, so the same element appearing twice yields two entries.
                        this.objectTreeNode.Nodes.Add("DividedBy");
                        break;
                    case "DECIMALDIGITS":
                        int decimalDigit = 0;
                        // TryParse leaves decimalDigit at 0 when the text is not an integer: "2"
                        // gives 2, while "" or "2.5" gives 0.
                        int.TryParse(strValue, out decimalDigit);
                        this.DecimalDigits = decimalDigit;
                        this.objectTreeNode.Nodes.Add("DecimalDigits");
                        break;
                    case "ISROUND":
                        // A value that converts to 1 gives false, and any other integer, such as
                        // "0", gives true. ReadStyleXmlNode uses the same mapping.
                        this.IsRound = DTSTools.ConvertToInt(strValue, 0) == 1 ? false : true;
                        this.objectTreeNode.Nodes.Add("IsRound");
                        break;
                    case "UNIT":
                        this.Unit = strValue;
                        this.objectTreeNode.Nodes.Add("Unit");
                        break;
                    case "CLASS":
                        // When IsClassChange is true the Class element is skipped entirely,
                        // leaving Class_class and any style values as they were.
                        if (IsClassChange == false)
                        {
                            this.Class_class = strValue;
                            this.objectTreeNode.Nodes.Add("Class");
                            // Looks up a style node for the name; a null result leaves only the
                            // name stored.
                            XmlNode classNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(strValue);

                            if (classNode != null)
                            {
                                // Style values are applied at the point where Class appears in the
                                // node. Format elements that come later overwrite them through the
                                // plain setters, and the style overwrites any that came earlier.
                                this.StyleObjectXmlNode = classNode;
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
           
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns empty text whatever the settings are.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Uses the same name matching and parsing as ReadSubXmlNode. It adds a tree entry only
        /// when Find for that key at this level returns nothing, and it locks each property it
        /// sets. A Class element inside a style has no case here and is ignored.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }

            string name, strValue;
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                name = node.Name.ToUpper();
                strValue = node.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                {
                    strValue = strValue.Substring(1);
                }
                switch (name)
                {
                    case "DIVIDEDBY":
                        if (strValue.Length == 0)
                        {
                            this.DividedBy = 0;
                        }
                        else
                            this.DividedBy = DTSTools.ConvertToDecimal(strValue, 0);
                        if (this.objectTreeNode.Nodes.Find("DividedBy", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("DividedBy");
                        }
                        // Locking follows the elements present: a style that carries only Unit
                        // locks Unit and leaves the other three editable.
                        DTSTools.SetAttributeReadOnly(this, "DividedBy", true);
                        break;
                    case "DECIMALDIGITS":
                        int decimalDigit = 0;
                        int.TryParse(strValue, out decimalDigit);
                        this.DecimalDigits = decimalDigit;
                        if (this.objectTreeNode.Nodes.Find("DecimalDigits", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("DecimalDigits");
                        }
                        DTSTools.SetAttributeReadOnly(this, "DecimalDigits", true);
                        break;
                    case "ISROUND":
                        this.IsRound = DTSTools.ConvertToInt(strValue, 0) == 1 ? false : true;
                        if (this.objectTreeNode.Nodes.Find("IsRound", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("IsRound");
                        }
                        DTSTools.SetAttributeReadOnly(this, "IsRound", true);
                        break;
                    case "UNIT":
                        this.Unit = strValue;
                        if (this.objectTreeNode.Nodes.Find("Unit", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Unit");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Unit", true);
                        break;
                }
            }
        }

        /// <summary>
        /// Property names are passed as strings and must match the property names exactly;
        /// Class_class is not in the set.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "DividedBy", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DecimalDigits", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "IsRound", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Unit", isReadOnly);
        }
    }
}
