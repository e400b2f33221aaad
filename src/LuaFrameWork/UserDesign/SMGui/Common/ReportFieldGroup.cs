/*
 * Holds the layout settings of one report field group and the ordered list of its fields, and
 * exposes them to a property grid through component-model attributes. The XML constructor stores a
 * node and a tree node, then calls ReadSubXmlNode. That method walks the node's child elements,
 * sets the matching property and adds one child tree node per element it reads. A CLASS element,
 * unless IsClassChange is set, looks up a style node with Tools.AppendStyleToXml, and
 * ReadStyleXmlNode then overwrites the properties that style supplies and marks them read-only.
 * Both readers work on the same inherited node fields and the same tree node, so these must be set
 * before either runs.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// The readers override members of IXmlObject and use state it provides: an, objectTreeNode,
    /// IsClassChange and the style node fields.
    /// </summary>
    public class ReportFieldGroup : IXmlObject
    {
        //**************表格类型**********************
        private bool tableStyle;
        [DisplayName("表格显示"),
       Category("Appearance"),
       ReadOnly(false),
       Browsable(true),Description("当此项为1时，是以表格显示； 当此项为0时，以组形式显示。")]
        public bool TableStyle
        {
            get { return tableStyle; }
            set { tableStyle = value; }
        }
        //**************字段组的标题******************
        private string groupTitle;
        /// <summary>
        /// Stays null on a new object until a GROUPTITLE element is read.
        /// </summary>
        [DisplayName("字段组的标题"),
        Browsable(true),
        ReadOnly(false),
        Description(""),
        Category("Appearance")]
        public string GroupTitle
        {
            get { return groupTitle; }
            set { groupTitle = value; }
        }
        //**************字段属性**********************
        private List <ReportField> fieldMap;
         /// <summary>
         /// Replaced by a new list at the start of each ReadSubXmlNode; ReadStyleXmlNode appends to
         /// it instead of replacing it.
         /// </summary>
         [DisplayName("字段属性"),
       Category("Appearance"),
       ReadOnly(false),
       Browsable(true),Description("")]
        public List<ReportField> FieldMap
        {
            get { return fieldMap; }
            set { fieldMap = value; }
        }
        //**************每行的高度********************
        private int rowHeight;
        /// <summary>
        /// On a new object this and the other int settings hold the int default 0 until their
        /// element is read.
        /// </summary>
        [DisplayName("每行的高度"),
        ReadOnly(false),
        Browsable(true),
        Description(""),
        Category("Appearance")]
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }
        //*************每列的宽度*********************
        private int columnWidth;
        [Description(""),
        DisplayName("每列的宽度"),
        Category("Appearance"),
        ReadOnly(false),
        Browsable(true)]
        public int ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }
        //*************表格头的排列方式******************
        private string headAlign;
        [ReadOnly(false),
        Description(""),
        Browsable(true),
        DisplayName("表格头的排列方式"),
        Category("Appearance")]
        public string HeadAlign
        {
            get { return headAlign; }
            set { headAlign = value; }
        }
        //*************表格内容的排列方式******************
        private string valueAlign;
        [Category("Appearance"),
        Browsable(true),
        DisplayName("表格内容的排列方式"),
        Description(""),
        ReadOnly(false)]
        public string ValueAlign
        {
            get { return valueAlign; }
            set { valueAlign = value; }
        }
        //*************表格文字的大小******************
        private int fontSize;
        [Category("Appearance"),
        ReadOnly(false),
        Description(""),
        Browsable(true),
        DisplayName("表格文字的大小")]
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        //**************显示的表格顶部横线的样式*************
        private int showHeadLine;
        [Description(""),
        DisplayName("显示的表格顶部横线的样式"),
        ReadOnly(false),
        Browsable(true),
        Category("Appearance")]
        public int ShowHeadLine
        {
            get { return showHeadLine; }
            set { showHeadLine = value; }
        }

        //****************标题的大小******************
        private int titleSize;
        [DisplayName("标题的大小"),
        ReadOnly(false),
        Category("Appearance"),
        Description(""),
        Browsable(true)]
        public int TitleSize
        {
            get { return titleSize; }
            set { titleSize = value; }
        }
        //*************标题的行高度******************
        private int titleHeight;
        [Description(""),
        Browsable(true),
        ReadOnly(false),
        DisplayName("标题的行高度"),
        Category("Appearance")]
        public int TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }
        //***************显示的表格顶部横线的宽度**************
        private int headLineWidth;
         [DisplayName("显示的表格顶部横线的宽度"),
       Category("Appearance"),
       ReadOnly(false),
       Browsable(true),Description("")]
        public int HeadLineWidth
        {
            get { return headLineWidth; }
            set { headLineWidth = value; }
        }
        //******************样式类别*******************
        private string class_class;
        
        /// <summary>
        /// StyleContentConverter is the converter a property grid uses for this value. When read
        /// from a CLASS element, the value is the style name passed to Tools.AppendStyleToXml.
        /// SetPropertiesReadOnly does not touch this property.
        /// </summary>
        [TypeConverter(typeof(StyleContentConverter)),
        ReadOnly(false),
        Browsable(true),
        DisplayName("Class"),
        Category("Appearance"),
        Description("样式名称")]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }
        
        /// <summary>
        /// 构造方法
        /// </summary>
        public ReportFieldGroup()
        {
            // Leaving IsClassChange false lets a CLASS element load and apply its style during
            // ReadSubXmlNode.
            this.IsClassChange = false;

        }
        /// <summary>
        /// objectTreeNode must be non-null whenever node has a recognised child, because every
        /// recognised element adds a tree node to it.
        /// </summary>
        public ReportFieldGroup(XmlNode node,CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            // Reading starts only after both fields are stored, because ReadSubXmlNode uses both.
            ReadSubXmlNode();
        }


        /// <summary>
        /// 读取节点内容
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // With no node nothing is reset, so FieldMap keeps its earlier value, which is null on
            // a fresh object.
            if (an == null)
            {
                return;
            }
            // A new list on each call means a second read replaces the fields of the first read
            // instead of appending to them.
            this.FieldMap = new List<ReportField>();
            // Clears the read-only marks left by a style applied earlier, so after this pass only
            // the properties a style supplies now are locked again.
            this.SetPropertiesReadOnly(false);

            foreach (XmlNode xn in an.ChildNodes)
            {
                string strName = xn.Name;
                string value = xn.InnerText;

                // Names are compared in upper case, so FontSize, FONTSIZE and fontsize all match;
                // unknown names fall to default and are skipped.
                switch (strName.ToUpper())
                {
                    case "GROUPTITLE":
                        this.GroupTitle = value;
                        // Each recognised element adds one child tree node named after its
                        // property, so a repeated element adds a repeated node.
                        this.objectTreeNode.Nodes.Add("GroupTitle");
                        break;
                    case "FIELDMAP":
                        CustomTreeNode childTreeNode = new CustomTreeNode("FieldMap");
                        this.objectTreeNode.Nodes.Add(childTreeNode);
                        ReportField objr = null;
                        // Each field is built from a run of sibling elements. NAME starts a new
                        // ReportField, TITLE and SEPERATOR fill in the current one, and LINEWIDTH
                        // completes it and appends it to FieldMap. NAME must come first in each
                        // run, because the others write into the object it creates. For NAME a,
                        // TITLE t, LINEWIDTH 2, NAME b, the list ends with one field, a, since b
                        // never reaches a LINEWIDTH.
                        foreach (XmlNode field in xn.ChildNodes)
                        {
                            switch(field.Name.ToUpper())
                            {
                                case "NAME":
                                    objr=new ReportField();
                                    objr.Name=field.InnerText;
                                    // Nodes are added per element, so two fields add two Name
                                    // nodes under the FieldMap node.
                                    childTreeNode.Nodes.Add("Name");
                                    break;
                                case "TITLE":
                                    objr.Title=field.InnerText;
                                    childTreeNode.Nodes.Add("Title");
                                    break;
                                case "SEPERATOR":
                                    objr.Seperator=Utils.DTSTools.ConvertToInt(field.InnerText,0);
                                    childTreeNode.Nodes.Add("Seperator");
                                    break;
                                case "LINEWIDTH":
                                    objr.LineWidth=Utils.DTSTools.ConvertToInt(field.InnerText,1);
                                    // This is the only step that adds to the list. A run of NAME
                                    // a, LINEWIDTH 1, LINEWIDTH 2 adds the same object twice, and
                                    // both entries then show LineWidth 2.
                                    FieldMap.Add(objr);
                                    childTreeNode.Nodes.Add("LineWidth");
                                    break;
                                default:
                                    break;
                            }

                        }
                        break;
                    case "ROWHEIGHT":
                        // The second argument to ConvertToInt varies by property: 30 for RowHeight
                        // and TitleHeight, 100 for ColumnWidth, 12 for FontSize and TitleSize, 1
                        // for HeadLineWidth, and 0 for ShowHeadLine and TableStyle.
                        RowHeight = Utils.DTSTools.ConvertToInt(value, 30);
                        this.objectTreeNode.Nodes.Add("RowHeight");
                        break;
                    case "TABLESTYLE":
                        // Only a converted value of exactly 1 gives true; 0, 2 and -1 all give
                        // false.
                        TableStyle = (Utils.DTSTools.ConvertToInt(value, 0)==1 ? true : false);
                        this.objectTreeNode.Nodes.Add("TableStyle");
                        break;
                    case "COLUMNWIDTH":
                        ColumnWidth = Utils.DTSTools.ConvertToInt(value, 100);
                        this.objectTreeNode.Nodes.Add("ColumnWidth");
                        break;
                    case "HEADALIGN":
                        // Alignment values are stored as the raw element text, with no conversion
                        // or checking.
                        HeadAlign = value;
                        this.objectTreeNode.Nodes.Add("HeadAlign");
                        break;
                    case "VALUEALIGN":
                        ValueAlign = value;
                        this.objectTreeNode.Nodes.Add("ValueAlign");
                        break;
                    case "FONTSIZE":
                        FontSize = Utils.DTSTools.ConvertToInt(value, 12);
                        this.objectTreeNode.Nodes.Add("FontSize");
                        break;
                    case "TITLESIZE":
                        TitleSize = Utils.DTSTools.ConvertToInt(value, 12);
                        this.objectTreeNode.Nodes.Add("TitleSize");
                        break;
                    case "SHOWHEADLINE":
                        ShowHeadLine = Utils.DTSTools.ConvertToInt(value, 0);
                        this.objectTreeNode.Nodes.Add("ShowHeadLine");
                        break;
                    case "TITLEHEIGHT":
                        TitleHeight = Utils.DTSTools.ConvertToInt(value, 30);
                        this.objectTreeNode.Nodes.Add("TitleHeight");
                        break;
                    case "HEADLINEWIDTH":
                        HeadLineWidth = Utils.DTSTools.ConvertToInt(value, 1);
                        this.objectTreeNode.Nodes.Add("HeadLineWidth");
                        break;
                    case "CLASS":
                        // With IsClassChange set, the CLASS element is skipped entirely:
                        // Class_class keeps its value, no Class tree node is added and no style is
                        // applied.
                        if (!IsClassChange)
                        {
                            Class_class = value;
                            this.objectTreeNode.Nodes.Add("Class");
                            // A null result leaves the properties as read from the element's own
                            // children.
                            XmlNode tmpNode = Tools.AppendStyleToXml(value);
                            if (tmpNode != null)
                            {
                                this.StyleObjectXmlNode = tmpNode;
                                // Style values overwrite what was read before the CLASS element.
                                // Elements after CLASS overwrite the style values again, while the
                                // property stays marked read-only. Style fields are appended to
                                // FieldMap after the fields already read.
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                    default:
                        break;
                }
              
            }
        }

        /// <summary>
        /// Calling this always throws.
        /// </summary>
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// Calling this always throws, so this type cannot be written back through this method.
        /// </summary>
        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        /// 读取xml样式节点
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // The CLASS branch assigns through StyleObjectXmlNode before calling here, and this
            // check reads the styleObjectXmlNode field.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            // The list is created only if missing, so style fields are added after fields already
            // read instead of replacing them.
            if (fieldMap == null)
            {
              FieldMap = new List<ReportField>();
            }

            foreach (XmlNode xn in styleObjectXmlNode.ChildNodes)
            {
                string strName = xn.Name;
                string value = xn.InnerText;

                switch (strName.ToUpper())
                {
                    case "GROUPTITLE":
                        GroupTitle = value;
                        // Looks for an existing child keyed with the property name before adding
                        // one, whereas ReadSubXmlNode adds without checking.
                        if (this.objectTreeNode.Nodes.Find("GroupTitle", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("GroupTitle");
                        }

                        // Each property the style supplies is marked read-only. The
                        // SetPropertiesReadOnly(false) at the start of the next ReadSubXmlNode
                        // clears this mark.
                        DTSTools.SetAttributeReadOnly(this, "GroupTitle", true);
                        break;
                    case "FIELDMAP":
                        CustomTreeNode childTreeNode = new CustomTreeNode("FieldMap");
                        // Any tree node keyed FieldMap is removed and a fresh one takes its place,
                        // while the FieldMap list itself is kept.
                        if (this.objectTreeNode.Nodes.Find("FieldMap", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.RemoveByKey("FieldMap");
                        }
                        this.objectTreeNode.Nodes.Add(childTreeNode);
                        ReportField objr = null;

                        DTSTools.SetAttributeReadOnly(this, "FieldMap", true);
                        // Fields follow the same run rules as in ReadSubXmlNode: NAME must come
                        // first and creates the field, and LINEWIDTH appends it.
                        foreach (XmlNode field in xn.ChildNodes)
                        {
                            switch (field.Name.ToUpper())
                            {
                                case "NAME":
                                    objr = new ReportField();
                                    objr.Name = field.InnerText;
                                    if (childTreeNode.Nodes.Find("Name", false).Length == 0)
                                    {//不存在,才进行添加
                                        childTreeNode.Nodes.Add("Name");
                                    }
                                    break;
                                case "TITLE":
                                    objr.Title = field.InnerText;
                                    if (childTreeNode.Nodes.Find("Title", false).Length == 0)
                                    {//不存在,才进行添加
                                        childTreeNode.Nodes.Add("Title");
                                    }
                                    break;
                                case "SEPERATOR":
                                    objr.Seperator = Utils.DTSTools.ConvertToInt(field.InnerText, 0);
                                    if (childTreeNode.Nodes.Find("Seperator", false).Length == 0)
                                    {//不存在,才进行添加
                                        childTreeNode.Nodes.Add("Seperator");
                                    }
                                    break;
                                case "LINEWIDTH":
                                    objr.LineWidth = Utils.DTSTools.ConvertToInt(field.InnerText, 1);
                                    FieldMap.Add(objr);
                                    if (childTreeNode.Nodes.Find("LineWidth", false).Length == 0)
                                    {//不存在,才进行添加
                                        childTreeNode.Nodes.Add("LineWidth");
                                    }
                                    break;
                                default:
                                    break;
                            }

                        }
                        break;
                    case "ROWHEIGHT":
                        RowHeight = Utils.DTSTools.ConvertToInt(value, 30);
                        if (this.objectTreeNode.Nodes.Find("RowHeight", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("RowHeight");
                        }

                        DTSTools.SetAttributeReadOnly(this, "RowHeight", true);
                        break;
                    case "TABLESTYLE":
                        // As in ReadSubXmlNode, only a converted value of 1 gives true.
                        TableStyle = (Utils.DTSTools.ConvertToInt(value, 0) == 1 ? true : false);
                        if (this.objectTreeNode.Nodes.Find("TableStyle", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("TableStyle");
                        }

                        DTSTools.SetAttributeReadOnly(this, "TableStyle", true);
                        break;
                    case "COLUMNWIDTH":
                        ColumnWidth = Utils.DTSTools.ConvertToInt(value, 100);
                        if (this.objectTreeNode.Nodes.Find("ColumnWidth", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("ColumnWidth");
                        }

                        DTSTools.SetAttributeReadOnly(this, "ColumnWidth", true);
                        break;
                    case "HEADALIGN":
                        HeadAlign = value;
                        if (this.objectTreeNode.Nodes.Find("HeadAlign", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("HeadAlign");
                        }

                        DTSTools.SetAttributeReadOnly(this, "HeadAlign", true);
                        break;
                    case "VALUEALIGN":
                        ValueAlign = value;
                        if (this.objectTreeNode.Nodes.Find("ValueAlign", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("ValueAlign");
                        }

                        DTSTools.SetAttributeReadOnly(this, "ValueAlign", true);
                        break;
                    case "FONTSIZE":
                        FontSize = Utils.DTSTools.ConvertToInt(value, 12);
                        if (this.objectTreeNode.Nodes.Find("FontSize", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("FontSize");
                        }

                        DTSTools.SetAttributeReadOnly(this, "FontSize", true);
                        break;
                    case "TITLESIZE":
                        TitleSize = Utils.DTSTools.ConvertToInt(value, 12);
                        if (this.objectTreeNode.Nodes.Find("TitleSize", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("TitleSize");
                        }

                        DTSTools.SetAttributeReadOnly(this, "TitleSize", true);
                        break;
                    case "SHOWHEADLINE":
                        ShowHeadLine = Utils.DTSTools.ConvertToInt(value, 0);
                        if (this.objectTreeNode.Nodes.Find("ShowHeadLine", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("ShowHeadLine");
                        }

                        DTSTools.SetAttributeReadOnly(this, "ShowHeadLine", true);
                        break;
                    case "TITLEHEIGHT":
                        TitleHeight = Utils.DTSTools.ConvertToInt(value, 30);
                        if (this.objectTreeNode.Nodes.Find("TitleHeight", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("TitleHeight");
                        }

                        DTSTools.SetAttributeReadOnly(this, "TitleHeight", true);
                        break;
                    case "HEADLINEWIDTH":
                        HeadLineWidth = Utils.DTSTools.ConvertToInt(value, 1);
                        if (this.objectTreeNode.Nodes.Find("HeadLineWidth", false).Length == 0)
                        {//不存在,才进行添加
                            this.objectTreeNode.Nodes.Add("HeadLineWidth");
                        }

                        DTSTools.SetAttributeReadOnly(this, "HeadLineWidth", true);
                        break;
                    // Unknown names, CLASS among them, are skipped here, so applying one style
                    // never loads another.
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// 设置所有属性为只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Passes the same flag for twelve properties, every browsable group property except
            // Class_class; FieldMap is locked as a whole, not per field.
            DTSTools.SetAttributeReadOnly(this, "GroupTitle", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FieldMap", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RowHeight", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TableStyle", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ColumnWidth", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "HeadAlign", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ValueAlign", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FontSize", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleSize", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShowHeadLine", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleHeight", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "HeadLineWidth", isReadOnly);
        }

        /// <summary>
        /// One FieldMap entry. Its four properties mirror the NAME, TITLE, SEPERATOR and LINEWIDTH
        /// elements, and the readers create one for each NAME element.
        /// </summary>
        public class ReportField
        {
            //*************字段名称***********************
            private string name;
            [Category("Appearance"),
            Browsable(true),
            ReadOnly(false),
            DisplayName("字段名称"),
            Description("")]
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            //*************标题**************************
            private string title;
            /// <summary>
            /// Stays null if the field's run has no TITLE element.
            /// </summary>
            [DisplayName("标题"),
            Category("Appearance"),
            ReadOnly(false),
            Browsable(true),
            Description("")]
            public string Title
            {
                get { return title; }
                set { title = value; }
            }
            //*************分割线的类型********************
            private int seperator;
            /// <summary>
            /// Stays 0 if the field's run has no SEPERATOR element.
            /// </summary>
            [Description(""),
            ReadOnly(false),
            Browsable(true),
            DisplayName("分割线的类型"),
            Category("Appearance")]
            public int Seperator
            {
                get { return seperator; }
                set { seperator = value; }
            }
            //*************分割线的宽度**********************
            private int lineWidth;
            /// <summary>
            /// Every field the readers add has this set, because the field is appended in the same
            /// step that reads LINEWIDTH.
            /// </summary>
            [ReadOnly(false),
            Description(""),
            Browsable(true),
            DisplayName("分割线的宽度"),
            Category("Appearance")]
            public int LineWidth
            {
                get { return lineWidth; }
                set { lineWidth = value; }
            }

        }
    }
   
}
