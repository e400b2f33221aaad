/*
 * Provides design-time helpers for a report designer: a string converter with a fixed drop-down of
 * sound devices, static helpers that build System.Drawing fonts from CustomFont settings, write a
 * Font or Color into child XML elements, and shrink fonts on small screens, and a ReportConfig
 * object that loads its settings from an XML node. ReportConfig's constructor stores the node and
 * the tree node and calls ReadSubXmlNode at once, which fills the properties from child elements
 * and adds matching entries under the tree node. When a CLASS element names a style, the style XML
 * is applied straight away by ReadStyleXmlNode, which overrides the same properties, swaps the
 * tree entries, and marks each overridden property read-only for the property grid.
 */
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using UserDesign.SMGui.Utils;
using UserDesign.SMGui;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// String converter for property-grid fields that offers exactly two choices, "SoundCard" and
    /// "PCSpeaker". GetStandardValuesExclusive is not overridden, so the base TypeConverter returns
    /// false and the grid shows the list but still accepts any typed text.
    /// </summary>
    public class soundDeviceTypeConverter : System.ComponentModel.StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            //指示此对象支持一组可从列表中进行选择的标准的值。
            return true;
        }
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A new array is built on every call, and the order here is the order shown in the
            // drop-down.
            String[] soundDevice = new List<String> { "SoundCard", "PCSpeaker" }.ToArray();
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(soundDevice);
        }
    }
    /// <summary>
    /// Stateless static helpers; nothing is cached between calls.
    /// </summary>
    public class StringHandler
    {
        /// <summary>
        /// Builds a font from the CustomFont's Type and Size. The style value is assembled from the
        /// FontStyle bit values, Bold = 1 and Italic = 2. For example, Bold and Italic both true
        /// give 3, which is Bold | Italic. Underline and strikeout are never set.
        /// </summary>
        public static Font ProcessCustomFont(CustomFont customFont)
        {
            FontFamily fontFamily = customFont.Type;
            float size = customFont.Size;
            return new System.Drawing.Font(fontFamily, size, (System.Drawing.FontStyle)((customFont.Bold ? 1 : 0) | (customFont.Italic ? 2 : 0)));
        }
        /// <summary>
        /// Same construction as ProcessCustomFont, except that the size comes from RealSize instead
        /// of Size.
        /// </summary>
        public static Font ProcessCustomFontOriginal(CustomFont customFont)
        {
            FontFamily fontFamily = customFont.Type;
            float size = customFont.RealSize;
            return new System.Drawing.Font(fontFamily, size, (System.Drawing.FontStyle)((customFont.Bold ? 1 : 0) | (customFont.Italic ? 2 : 0)));
        }
        //写字体和前景色
        public static void WriteCustomFont(object value, XmlNode xmlNode)
        {
            // The type is compared exactly. Only a Font or a Color is written; a value of any
            // other type leaves the node unchanged.
            if (value.GetType() == typeof(Font))
            {
                StringHandler.setXmlValue(xmlNode, "type", (value as Font).FontFamily.Name);
                // The stored size is the font's Size scaled by 4/3. For example, a Font of Size 9
                // is written as 12, and 10.5 is written as 14.
                float size = (value as Font).Size * 4f / 3f;
                StringHandler.setXmlValue(xmlNode, "size", size);
                // The Bold flag is stored under the element name "bord", as "1" or "0" through
                // setXmlValue's bool branch.
                StringHandler.setXmlValue(xmlNode, "bord", (value as Font).Bold);
                StringHandler.setXmlValue(xmlNode, "italic", (value as Font).Italic);
            }
            else if (value.GetType() == typeof(Color))
            {
                // The boxed Color is passed on, so setXmlValue formats it with
                // ColorHandler.WriteColor.
                StringHandler.setXmlValue(xmlNode, "color", value);
            }
        }
        /// <summary>
        /// Sets the text of the child element called name under parentNode, creating and appending
        /// that element when it is missing. Colors are written with ColorHandler.WriteColor, bools
        /// as "1" or "0", and anything else with ToString(). A new element is created from the
        /// document held by XmlHandler.GetInstance4XML(). parentNode must belong to that same
        /// document, or AppendChild throws an ArgumentException.
        /// </summary>
        private static void setXmlValue(XmlNode parentNode, string name, object newValue)
        {
            // The XPath "./" + name matches only direct children. If several children share the
            // name, only the first one is updated.
            XmlNode node = parentNode.SelectSingleNode("./" + name);
            if (node != null)
            {
                if (newValue.GetType() == typeof(Color))
                {
                    node.InnerText = ColorHandler.WriteColor((Color)newValue);
                }
                else if (newValue != null && newValue.GetType() == typeof(bool))
                {
                    node.InnerText = (((bool)newValue) ? "1" : "0");
                }
                else
                {
                    node.InnerText = ((newValue != null) ? newValue.ToString() : string.Empty);
                }
            }
            else
            {
                // The element is created with an empty namespace URI, so it has no namespace even
                // when the parent has one.
                node = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, name, "");
                if (newValue.GetType() == typeof(Color))
                {
                    node.InnerText = ColorHandler.WriteColor((Color)newValue);
                }
                else if (newValue != null && newValue.GetType() == typeof(bool))
                {
                    node.InnerText = (((bool)newValue) ? "1" : "0");
                }
                else
                {
                    node.InnerText = newValue.ToString();
                }
                // The new element goes after any existing children of the parent.
                parentNode.AppendChild(node);
            }
        }
        /// <summary>
        /// Scales a font down for low-resolution screens. It reads the bounds of the screen that
        /// shows target. When the width is below 1280 and the height is below 1024, it returns a
        /// new font that is subSize points smaller, plus 2 more when the screen is also below
        /// 1024x768. Otherwise it returns the same font instance and ignores subSize.
        /// </summary>
        public static System.Drawing.Font GetSuitableFont(System.Drawing.Font font, Control target, float subSize = 0)
        {
            System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.GetBounds(target);
            int width = bounds.Width;
            int height = System.Windows.Forms.Screen.GetBounds(target).Height;
            // Both limits must be met. For example, a 1024x768 screen with a size-12 font and
            // subSize 1 gives 11, because 1024 < 1024 fails the inner test. An 800x600 screen
            // gives 12 - 1 - 2 = 9. A 1920x900 screen is not reduced, because its width is not
            // below 1280.
            if (width < 1280 && height < 1024)
            {
                FontFamily fontFamily = font.FontFamily;
                // The resulting size must stay above zero, because the Font constructor throws an
                // ArgumentException for an emSize of zero or less.
                float fontSize = font.Size - subSize;
                if (width < 1024 && height < 768)
                {
                    fontSize -= 2f;
                }
                bool bold = font.Bold;
                bool italic = font.Italic;
                // The combined Bold | Italic case is returned first, so the Bold-only branch below
                // is reached only when italic is false. Underline and strikeout on the source font
                // are not carried over.
                if (bold)
                {
                    if (italic)
                    {
                        return new System.Drawing.Font(fontFamily, fontSize, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));
                    }
                }
                if (bold)
                {
                    return new System.Drawing.Font(fontFamily, fontSize, System.Drawing.FontStyle.Bold);
                }
                if (italic)
                {
                    return new System.Drawing.Font(fontFamily, fontSize, System.Drawing.FontStyle.Italic);
                }
                return new System.Drawing.Font(fontFamily, fontSize, System.Drawing.FontStyle.Regular);
            }
            // This is the caller's own font object, not a copy, so callers must not assume they
            // got a new instance.
            return font;
        }
    }
    /// <summary>
    /// Report settings read from an XML node and shown in a property grid. Properties with
    /// Browsable(true) appear in the grid under the "Appearance" category. The complex parts (field
    /// groups, table fields, controls, position and font) are hidden from the grid and are built as
    /// child objects, each with its own tree node. Everything is loaded in the constructor.
    /// </summary>
    [Serializable]
    public class ReportConfig : IXmlObject
    {
        /// <summary>
        /// IsClassChange is cleared, and both the XML node and the tree node are stored, before
        /// ReadSubXmlNode runs, because that method reads all three. If node is null, reading stops
        /// at once and both lists stay null. If node has recognised children, objectTreeNode must
        /// not be null.
        /// </summary>
        public ReportConfig(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }
        private string portfolioID;
        private string strategyID;
        private string versionID;
        private string reportTitle;
        private int reportID = 0;
        private string reportTail;
        /// <summary>
        /// Can hold several groups, one per REPORTFIELDGROUP element, from the main XML and from a
        /// style.
        /// </summary>
        private List<ReportFieldGroup> fieldGroup;
        private List<ReportTableField> reportTableField;
        private string filter;
        private ReportControl menuBar;
        private ReportControl okButton;

        private ReportControl resultBrowser;
        private Position position;
        private CustomFont reportFont;
        /// <summary>
        /// Name of the style chosen through the CLASS element. ReadSubXmlNode uses it to look up
        /// the style XML.
        /// </summary>
        private string class_class;


        [DisplayName("模型号")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Description("")]
        [Browsable(true)]
        public string PortfolioID
        {
            get
            {
                return portfolioID;
            }
            set
            {
                portfolioID = value;
            }
        }
        [ReadOnly(false)]
        [DisplayName("策略号")]
        [Category("Appearance")]
        [Description("")]        
        [Browsable(true)]
        public string StrategyID
        {
            get
            {
                return strategyID;
            }
            set
            {
                strategyID = value;
            }
        }
        [DisplayName("版本号")]
        [ReadOnly(false)]
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        public string VersionID
        {
            get
            {
                return versionID;
            }
            set
            {
                versionID = value;
            }
        }
        [DisplayName("报表标题")]
        [ReadOnly(false)]
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        public string ReportTitle
        {
            get
            {
                return reportTitle;
            }
            set
            {
                reportTitle = value;
            }
        }
        [DisplayName("报表ID")]
        [ReadOnly(false)]
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        public int ReportID
        {
            get
            {
                return reportID;
            }
            set
            {
                reportID = value;
            }
        }
        [DisplayName("报表的结尾")]
        [ReadOnly(false)]
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        public string ReportTail
        {
            get
            {
                return reportTail;
            }
            set
            {
                reportTail = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public List<ReportFieldGroup> FieldGroup
        {
            get
            {
                return fieldGroup;
            }
            set
            {
                fieldGroup = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public List<ReportTableField> ReportTableField
        {
            get
            {
                return reportTableField;
            }
            set
            {
                reportTableField = value;
            }
        }
        [DisplayName("报表ID")]
        [ReadOnly(false)]
        [Category("Appearance")]
        [Description("当服务器发送字段和XML中的配置相同时,才在程序启动时显示报表")]
        [Browsable(true)]
        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public ReportControl MenuBar
        {
            get
            {
                return menuBar;
            }

            set
            {
                menuBar = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public ReportControl OkButton
        {
            get
            {
                return okButton;
            }
            set
            {
                okButton = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public ReportControl ResultBrowser
        {
            get
            {
                return resultBrowser;
            }
            set
            {
                resultBrowser = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public Position Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public CustomFont ReportFont
        {
            get
            {
                return reportFont;
            }
            set
            {
                reportFont = value;
            }
        }
        //样式
        [DisplayName("Class")]
        [Category("Appearance")]
        [Description("样式名称")]
        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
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

        /// <summary>
        /// Loads the properties from the child elements of the stored node. It first replaces both
        /// lists with empty ones, so earlier list entries are dropped, and clears every read-only
        /// mark so that locks from an earlier style are lifted. Element names are matched without
        /// regard to case through ToUpper, and unknown elements are skipped. Plain values add a
        /// text entry to the tree. Complex values get a CustomTreeNode child, which is passed with
        /// the XML element to the sub-object's constructor.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            FieldGroup = new List<ReportFieldGroup>();
            this.ReportTableField = new List<ReportTableField>();
            // This must come before the loop, because a CLASS element met during the loop locks
            // properties again through ReadStyleXmlNode.
            SetPropertiesReadOnly(false);
            foreach (XmlNode childNode in an.ChildNodes)
            {
                string nodeName = childNode.Name;
                string nodeValue = childNode.InnerText;
                switch (nodeName.ToUpper())
                {
                    case "PORTFOLIOID":
                        this.PortfolioID = nodeValue;
                        this.objectTreeNode.Nodes.Add("PortfolioID");
                        break;
                    case "STRATEGYID":
                        this.StrategyID = nodeValue;
                        this.objectTreeNode.Nodes.Add("StrategyID");
                        break;
                    case "VERSIONID":
                        this.VersionID = nodeValue;
                        this.objectTreeNode.Nodes.Add("VersionID");
                        break;
                    case "REPORTID":
                        // The element text goes through DTSTools.ConvertToInt, with 0 as the value
                        // passed for the fallback.
                        this.ReportID = DTSTools.ConvertToInt(nodeValue, 0);
                        this.objectTreeNode.Nodes.Add("ReportID");
                        break;
                    case "FILTER":
                        this.Filter = nodeValue;
                        this.objectTreeNode.Nodes.Add("Filter");
                        break;
                    case "REPORT_TITLE":
                        this.ReportTitle = nodeValue;
                        this.objectTreeNode.Nodes.Add("Report_Title");
                        break;
                    // Every REPORTFIELDGROUP element adds one tree child and one list entry, so
                    // repeated elements pile up in order. The single-valued parts below (MENUBAR,
                    // OKBUTTON, RESULTBROWSER, POSITION, REPORTFONT) are replaced instead, so a
                    // later element wins.
                    case "REPORTFIELDGROUP":
                        CustomTreeNode fieldGroupChild = new CustomTreeNode("FieldGroup");
                        this.objectTreeNode.Nodes.Add(fieldGroupChild);
                        this.FieldGroup.Add(new ReportFieldGroup(childNode, fieldGroupChild));
                        break;
                    case "REPORTTABLEFIELD":
                        CustomTreeNode reportTableFieldChild = new CustomTreeNode("ReportTableField");
                        this.objectTreeNode.Nodes.Add(reportTableFieldChild);
                        this.ReportTableField.Add(new ReportTableField(childNode, reportTableFieldChild));
                        break;
                    case "MENUBAR":
                        CustomTreeNode menuBarChild = new CustomTreeNode("MenuBar");
                        this.objectTreeNode.Nodes.Add(menuBarChild);
                        this.MenuBar = new ReportControl(childNode, menuBarChild);
                        break;
                    case "OKBUTTON":
                        CustomTreeNode okButtonChild = new CustomTreeNode("OkButton");
                        this.objectTreeNode.Nodes.Add(okButtonChild);
                        this.OkButton = new ReportControl(childNode, okButtonChild);
                        break;
                    case "RESULTBROWSER":
                        CustomTreeNode resultBrowserChild = new CustomTreeNode("ResultBrowser");
                        this.objectTreeNode.Nodes.Add(resultBrowserChild);
                        this.ResultBrowser = new ReportControl(childNode, resultBrowserChild);
                        break;
                    case "REPORT_TAIL":
                        this.ReportTail = nodeValue;
                        this.objectTreeNode.Nodes.Add("Report_Tail");
                        break;
                    case "POSITION":
                        CustomTreeNode positionChild = new CustomTreeNode("Position");
                        this.objectTreeNode.Nodes.Add(positionChild);
                        this.Position = new Position(childNode, positionChild);
                        break;
                    case "REPORTFONT":
                        CustomTreeNode reportFontChild = new CustomTreeNode("ReportFont");
                        this.objectTreeNode.Nodes.Add(reportFontChild);
                        this.ReportFont = new CustomFont(childNode, reportFontChild);
                        break;
                    // The style is applied only when IsClassChange is false.
                    // Tools.AppendStyleToXml maps the style name to a style node. If it returns a
                    // node, ReadStyleXmlNode runs right away, so style values override elements
                    // read before CLASS. Elements placed after CLASS in the document are still
                    // assigned after the style's values.
                    case "CLASS":
                        if (!IsClassChange)
                        {
                            this.Class_class = nodeValue;
                            this.objectTreeNode.Nodes.Add("Class");
                            XmlNode node = Tools.AppendStyleToXml(nodeValue);
                            if (node != null)
                            {
                                this.StyleObjectXmlNode = node;
                                ReadStyleXmlNode();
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

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Applies a style node on top of the values already read. It does nothing without a style
        /// node. It creates the lists only when they are null, so style entries are appended to the
        /// entries from the main XML. Plain values are set, get a tree entry only if none is found
        /// under that key, and are marked read-only. Complex values replace the first tree child
        /// found under their key with a fresh one. There is no CLASS case, so a style cannot pull
        /// in another style.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            if (this.fieldGroup == null)
            {
                FieldGroup = new List<ReportFieldGroup>();
            }
            if (this.ReportTableField == null)
            {
                this.ReportTableField = new List<ReportTableField>();
            }
            foreach (XmlNode childNode in styleObjectXmlNode.ChildNodes)
            {
                string nodeName = childNode.Name;
                string nodeValue = childNode.InnerText;
                switch (nodeName.ToUpper())
                {
                    case "PORTFOLIOID":
                        this.PortfolioID = nodeValue;
                        // Nodes.Find with false searches only the direct children of
                        // objectTreeNode and matches on the tree node's Name key.
                        if (this.objectTreeNode.Nodes.Find("PortfolioID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("PortfolioID");
                        }

                        // The mark is set after the value is assigned. It stays in place until
                        // SetPropertiesReadOnly(false) runs, which happens at the start of every
                        // ReadSubXmlNode call.
                        DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                        break;
                    case "STRATEGYID":
                        this.StrategyID = nodeValue;
                        if (this.objectTreeNode.Nodes.Find("StrategyID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("StrategyID");
                        }

                        DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                        break;
                    case "VERSIONID":
                        this.VersionID = nodeValue;
                        if (this.objectTreeNode.Nodes.Find("VersionID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("VersionID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                        break;
                    case "REPORTID":
                        this.ReportID = DTSTools.ConvertToInt(nodeValue, 0);
                        if (this.objectTreeNode.Nodes.Find("ReportID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ReportID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ReportID", true);
                        break;
                    case "FILTER":
                        this.Filter = nodeValue;
                        if (this.objectTreeNode.Nodes.Find("Filter", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Filter");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Filter", true);
                        break;
                    case "REPORT_TITLE":
                        this.ReportTitle = nodeValue;
                        if (this.objectTreeNode.Nodes.Find("Report_Title", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Report_Title");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ReportTitle", true);
                        break;
                    case "REPORTFIELDGROUP":
                        CustomTreeNode fieldGroupChild = new CustomTreeNode("FieldGroup");
                        // Only the first matching tree child is removed. The new ReportFieldGroup
                        // is still appended to the list, next to any groups read from the main
                        // XML.
                        if (this.objectTreeNode.Nodes.Find("FieldGroup", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("FieldGroup", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(fieldGroupChild);
                        this.FieldGroup.Add(new ReportFieldGroup(childNode, fieldGroupChild));

                        DTSTools.SetAttributeReadOnly(this, "FieldGroup", true);
                        break;
                    case "REPORTTABLEFIELD":
                        CustomTreeNode reportTableFieldChild = new CustomTreeNode("ReportTableField");
                        if (this.objectTreeNode.Nodes.Find("ReportTableField", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("ReportTableField", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(reportTableFieldChild);
                        // As with field groups, the style's table field is added to the entries
                        // that are already in the list, not put in their place.
                        this.ReportTableField.Add(new ReportTableField(childNode, reportTableFieldChild));
                        DTSTools.SetAttributeReadOnly(this, "ReportTableField", true);
                        break;
                    case "MENUBAR":
                        CustomTreeNode menuBarChild = new CustomTreeNode("MenuBar");
                        if (this.objectTreeNode.Nodes.Find("MenuBar", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("MenuBar", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(menuBarChild);
                        // For single-valued parts, the style's object fully replaces the one from
                        // the main XML, together with its tree node.
                        this.MenuBar = new ReportControl(childNode, menuBarChild);
                        DTSTools.SetAttributeReadOnly(this, "MenuBar", true);
                        break;
                    case "OKBUTTON":
                        CustomTreeNode okButtonChild = new CustomTreeNode("OkButton");
                        if (this.objectTreeNode.Nodes.Find("OkButton", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("OkButton", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(okButtonChild);
                        this.OkButton = new ReportControl(childNode, okButtonChild);
                        DTSTools.SetAttributeReadOnly(this, "OkButton", true);
                        break;
                    case "RESULTBROWSER":
                        CustomTreeNode resultBrowserChild = new CustomTreeNode("ResultBrowser");
                        if (this.objectTreeNode.Nodes.Find("ResultBrowser", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("ResultBrowser", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(resultBrowserChild);
                        this.ResultBrowser = new ReportControl(childNode, resultBrowserChild);
                        DTSTools.SetAttributeReadOnly(this, "ResultBrowser", true);
                        break;
                    case "REPORT_TAIL":
                        this.ReportTail = nodeValue;
                        if (this.objectTreeNode.Nodes.Find("Report_Tail", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Report_Tail");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Report_Tail", true);
                        break;
                    case "POSITION":
                        CustomTreeNode positionChild = new CustomTreeNode("Position");
                        if (this.objectTreeNode.Nodes.Find("Position", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("Position", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(positionChild);
                        // The Position from the style takes the place of the one from the main
                        // XML, and it is then locked.
                        this.Position = new Position(childNode, positionChild);
                        DTSTools.SetAttributeReadOnly(this, "Position", true);
                        break;
                    case "REPORTFONT":
                        CustomTreeNode reportFontChild = new CustomTreeNode("ReportFont");
                        if (this.objectTreeNode.Nodes.Find("ReportFont", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("ReportFont", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(reportFontChild);
                        // The font from the style becomes the ReportFont, and the editor locks it
                        // against changes.
                        this.ReportFont = new CustomFont(childNode, reportFontChild);
                        DTSTools.SetAttributeReadOnly(this, "ReportFont", true);
                        break;
                }

            }
        }


        /// <summary>
        /// Sets or clears the read-only mark on all fourteen style-controlled property names at
        /// once. Class_class is not in the list, so the style selector stays editable whatever
        /// isReadOnly is. ReadSubXmlNode calls this with false to undo the locks set by
        /// ReadStyleXmlNode.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "PortfolioID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "StrategyID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VersionID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReportID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Filter", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReportTitle", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FieldGroup", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReportTableField", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "MenuBar", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "OkButton", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ResultBrowser", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Report_Tail", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Position", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReportFont", isReadOnly);
        }
    }
}
