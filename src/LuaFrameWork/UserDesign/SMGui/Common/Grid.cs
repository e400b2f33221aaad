/*
 * Holds the settings of a grid for editing in a property grid: visibility, line colour, width,
 * type, alpha, interval, line count and a style class name. It is loaded from an XML node and
 * written back to one. The XML constructor keeps the node and tree node, then ReadSubXmlNode maps
 * each child element by upper-cased name onto a property and adds a tree entry for it. A Class
 * element fetches a style node through AppendStyleToXml, and ReadStyleXmlNode applies that node's
 * values and marks those properties read-only. WriteXmlNode puts seven values back into
 * ObjectXmlNode, and SetPropertiesReadOnly(false) unlocks those same seven at the start of each
 * read.
 */
#region Using directives

using System;
using System.Xml;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using UserDesign.SMGui.Utils;
using System.Drawing;
using System.Windows.Forms;

#endregion 

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 网格
    /// </summary>
    [Serializable]
    public class Grid : IXmlObject
    {
        private bool display;
        /// <summary>
        /// These starting values are kept for any element the XML lacks: Red, width 0, type 0,
        /// alpha 0, interval 3 and grid number 0. The readers pass different second arguments to
        /// DTSTools.ConvertToInt (1, 0, 100, 1, 4), so editing one set does not change the other.
        /// </summary>
        private Color lineColor = Color.Red;
        private int lineWidth = 0;
        private int lineType = 0;
        private int alpha = 0;
        private int interval = 3;
        private int gridNumber = 0;
        private string class_class;

        /// <summary>
        /// Does no reading: fields keep their initial values and no tree entries are added.
        /// </summary>
        public Grid()
        {
        }
        /// <summary>
        /// 用Xml的节点初始化
        /// </summary>
        /// <param name="node"></param>
        public Grid(XmlNode node, CustomTreeNode objectTreeNode)
        {
            // The tree node must be stored before ReadSubXmlNode, since every handled element adds
            // an entry to it.
            IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Stored as a bool but held in XML as an integer. The readers give true only for text that
        /// converts to 1, so "0" or "2" both give false.
        /// </summary>
        [Browsable(true), DisplayName("Display"), Description("是否显示"), Category("Appearance"), ReadOnly(false)]
        public bool Display
        {
            get
            {
                return display;
            }
            set
            {
                display = value;
            }
        }

        /// <summary>
        /// Converted from text by ColorHandler.GetColor when read and back to text by
        /// ColorHandler.WriteColor when written.
        /// </summary>
        [Browsable(true),
        DisplayName("LineColor"),
        Description("颜色"), Category("Appearance"),
        ReadOnly(false)]
        public Color LineColor
        {
            get
            {
                return lineColor;
            }
            set
            {
                lineColor = value;
            }
        }

        /// <summary>
        /// The readers pass 1 as the second argument to DTSTools.ConvertToInt, while the field
        /// itself starts at 0.
        /// </summary>
        [Browsable(true),
        DisplayName("LineWidth"),
        Description("宽度"),
        Category("Appearance"),
        ReadOnly(false)]
        public int LineWidth
        {
            get
            {
                return lineWidth;
            }
            set
            {
                lineWidth = value;
            }
        }

        /// <summary>
        /// An integer code with no range check; no meanings for the codes are defined in this
        /// class.
        /// </summary>
        [Browsable(true),
        DisplayName("LineType"),
        Description("类型"),
        Category("Appearance"),
        ReadOnly(false)]
        public int LineType
        {
            get
            {
                return lineType;
            }
            set
            {
                lineType = value;
            }
        }

        /// <summary>
        /// No range check is applied, so a stored 250 or -5 is kept as given.
        /// </summary>
        [Browsable(true),
        DisplayName("Alpha"),
        Description("透明度"),
        Category("Appearance"),
        ReadOnly(false)]
        public int Alpha
        {
            get
            {
                return alpha;
            }
            set
            {
                alpha = value;
            }
        }


        /// <summary>
        /// Starts at 3 when no Interval element is read; the readers pass 1 as the second argument
        /// to ConvertToInt.
        /// </summary>
        [Browsable(true),
        DisplayName("Interval"),
        Description("间隔"),
        Category("Appearance"),
        ReadOnly(false)]
        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }

        /// <summary>
        /// Starts at 0 when no GridNumber element is read; the readers pass 4 as the second
        /// argument to ConvertToInt.
        /// </summary>
        [Browsable(true),
        DisplayName("GridNumber"),
        Description("网格线数量"),
        Category("Appearance"),
        ReadOnly(false)]
        public int GridNumber
        {
            get
            {
                return gridNumber;
            }
            set
            {
                gridNumber = value;
            }
        }

        /// <summary>
        /// Not among the seven names that SetPropertiesReadOnly handles, so a style never locks it.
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
        /// Element names are matched after upper-casing, so "Linecolor" as written by WriteXmlNode
        /// still hits LINECOLOR. A null node returns at once and leaves every value unchanged.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }

            // Clears any locks from an earlier style read before the new values arrive.
            SetPropertiesReadOnly(false);

            string name, strValue;
            foreach (XmlNode node in this.an.ChildNodes)
            {
                name = node.Name.ToUpper();
                // Trim strips indentation and line breaks around the text before it is parsed.
                strValue = node.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                {
                    strValue = strValue.Substring(1);
                }
                switch (name)
                {
                    case "DISPLAY":
                        this.Display = DTSTools.ConvertToInt(strValue, 0) == 1 ? true : false;
                        // No check is made for an existing entry, so a repeated element adds a
                        // second tree entry.
                        this.objectTreeNode.Nodes.Add("Display");
                        break;
                    case "LINECOLOR":
                        // The colour text is parsed by ColorHandler, in the same form WriteXmlNode
                        // produces with WriteColor.
                        this.LineColor = ColorHandler.GetColor(strValue);
                        this.objectTreeNode.Nodes.Add("LineColor");
                        break;
                    case "LINEWIDTH":
                        this.LineWidth = DTSTools.ConvertToInt(strValue, 1);
                        this.objectTreeNode.Nodes.Add("LineWidth");
                        break;
                    case "LINETYPE":
                        this.LineType = DTSTools.ConvertToInt(strValue, 0);
                        this.objectTreeNode.Nodes.Add("LineType");
                        break;
                    case "ALPHA":
                        this.Alpha = DTSTools.ConvertToInt(strValue, 100);
                        this.objectTreeNode.Nodes.Add("Alpha");
                        break;
                    case "INTERVAL":
                        this.Interval = DTSTools.ConvertToInt(strValue, 1);
                        this.objectTreeNode.Nodes.Add("Interval");
                        break;
                    case "GRIDNUMBER":
                        this.GridNumber = DTSTools.ConvertToInt(strValue, 4);
                        this.objectTreeNode.Nodes.Add("GridNumber");
                        break;
                    case "CLASS":
                        // When IsClassChange is true the whole Class element is ignored, including
                        // its name.
                        if (IsClassChange == false)
                        {
                            this.Class_class = strValue;
                            this.objectTreeNode.Nodes.Add("Class");
                            XmlNode classNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(strValue);

                            if (classNode != null)
                            {
                                // The style is applied where Class sits among the children. Grid
                                // elements after it replace the style's values through the plain
                                // setters, and those before it are replaced by the style.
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
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Writes seven values into ObjectXmlNode. Names such as Linecolor differ in case from the
        /// reader's, and still read back because the reader upper-cases names. Display is written
        /// as 1 or 0 to fit the reader's test for 1.
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler.GetInstance4XML().
            SetXmlNodeValue(this.ObjectXmlNode,
                "Display",
                this.display ? "1" : "0");

            XmlHandler.GetInstance4XML().
            SetXmlNodeValue(this.ObjectXmlNode,
                "Linecolor",
                ColorHandler.WriteColor(this.lineColor));

            // LineWidth is read through its property here while the others use fields; both return
            // the same stored value.
            XmlHandler.GetInstance4XML().
            SetXmlNodeValue(this.ObjectXmlNode,
                "Linewidth",
                this.LineWidth.ToString());

            XmlHandler.GetInstance4XML().
            SetXmlNodeValue(this.ObjectXmlNode,
                "Linetype",
                this.lineType.ToString());

            XmlHandler.GetInstance4XML().
            SetXmlNodeValue(this.ObjectXmlNode,
                "Alpha",
                this.alpha.ToString());

            XmlHandler.GetInstance4XML().
            SetXmlNodeValue(this.ObjectXmlNode,
                "Interval",
                this.interval.ToString());

            XmlHandler.GetInstance4XML().
            SetXmlNodeValue(this.ObjectXmlNode,
                "GridNumber",
                this.gridNumber.ToString());
        }


        /// <summary>
        /// Returns fixed text whatever the settings are.
        /// </summary>
        public override string ToString()
        {
            return "Grid";
        }

        /// <summary>
        /// Uses the same conversions as ReadSubXmlNode, with two differences: a tree entry is added
        /// only when Find for that key at this level returns nothing, and each property set here is
        /// then locked.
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
                    case "DISPLAY":
                        this.Display = DTSTools.ConvertToInt(strValue, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("Display", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Display");
                        }
                        // Locks only the properties whose elements appear in the style; a style
                        // without Alpha leaves Alpha editable.
                        DTSTools.SetAttributeReadOnly(this, "Display", true);
                        break;
                    case "LINECOLOR":
                        this.LineColor = ColorHandler.GetColor(strValue);
                        if (this.ObjectTreeNode.Nodes.Find("LineColor", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("LineColor");
                        }
                        DTSTools.SetAttributeReadOnly(this, "LineColor", true);
                        break;
                    case "LINEWIDTH":
                        this.LineWidth = DTSTools.ConvertToInt(strValue, 1);
                        if (this.objectTreeNode.Nodes.Find("LineWidth", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("LineWidth");
                        }
                        DTSTools.SetAttributeReadOnly(this, "LineWidth", true);
                        break;
                    case "LINETYPE":
                        this.LineType = DTSTools.ConvertToInt(strValue, 0);
                        if (this.objectTreeNode.Nodes.Find("LineType", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("LineType");
                        }
                        DTSTools.SetAttributeReadOnly(this, "LineType", true);
                        break;
                    case "ALPHA":
                        this.Alpha = DTSTools.ConvertToInt(strValue, 100);
                        if (this.objectTreeNode.Nodes.Find("Alpha", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Alpha");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Alpha", true);
                        break;
                    case "INTERVAL":
                        this.Interval = DTSTools.ConvertToInt(strValue, 1);
                        if (this.objectTreeNode.Nodes.Find("Interval", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Interval");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Interval", true);
                        break;
                    case "GRIDNUMBER":
                        this.GridNumber = DTSTools.ConvertToInt(strValue, 4);
                        if (this.objectTreeNode.Nodes.Find("GridNumber", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("GridNumber");
                        }
                        DTSTools.SetAttributeReadOnly(this, "GridNumber", true);
                        break;
                }
            }
        }

        /// <summary>
        /// Names are passed as strings and must match the property names exactly; Class_class is
        /// not in the list.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "Display", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LineColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LineWidth", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LineType", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Alpha", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Interval", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GridNumber", isReadOnly);
        }
    }
}
