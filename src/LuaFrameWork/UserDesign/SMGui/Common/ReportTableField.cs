/*
 * Loads a report table's layout from an XML node into properties that a property grid edits, and
 * adds an entry under a tree node for each element it reads. The constructor stores the node and
 * the tree node, then runs ReadSubXmlNode. ReadSubXmlNode walks the node's children in document
 * order, parses numbers with fallbacks and builds the column list from COLUMN and COLUMNID pairs.
 * When it meets a CLASS element, it fetches the named style through Tools.AppendStyleToXml, and
 * ReadStyleXmlNode copies that style's values over the current ones and locks each copied
 * property. The read-only flags are shared state: ReadSubXmlNode clears all of them before
 * reading, and only the style pass sets them again.
 */
using System;
using System.Collections.Generic;
using UserDesign.SMGui.Utils;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class ReportTableField :IXmlObject
    {
        /// <summary>
        /// One table column. Column and ColumnID come from paired XML elements, and SumValue is
        /// hidden from the grid.
        /// </summary>
        public class TableField
        {
            /// <summary>
            /// Holds the COLUMN element's InnerText as it stands; nothing trims it, so whitespace
            /// inside the element is kept in the title.
            /// </summary>
            private string column;
            [System.ComponentModel.Description("")]
            [System.ComponentModel.ReadOnly(false)]
            [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.DisplayName("标题")]
            [System.ComponentModel.Category("Appearance")]
            public string Column
            {
                get { return this.column; }
                set { this.column = value; }
            }

            /// <summary>
            /// Parsed with Convert.ToInt32, which accepts surrounding whitespace and a leading
            /// sign, and throws on text beyond the int range, such as 3000000000.
            /// </summary>
            private int columnID;
            [System.ComponentModel.ReadOnly(false)]
            [System.ComponentModel.Description("")]
            [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.DisplayName("编号")]
            [System.ComponentModel.Category("Appearance")]
            public int ColumnID
            {
                get { return this.columnID; }
                set { this.columnID = value; }
            }

            /// <summary>
            /// Browsable(false) hides this from the grid, while ReadOnly(false) leaves it writable
            /// in code; a new field starts at 0.0.
            /// </summary>
            private double sumValue;
            [System.ComponentModel.ReadOnly(false)]
            [System.ComponentModel.Browsable(false)]
            public double SumValue
            {
                get { return sumValue; }
                set { sumValue = value; }
            }
        }

        /// <summary>
        /// 表格名称
        /// </summary>
        private string name;
        /// <summary>
        /// 表格标题
        /// </summary>
        private string title;
        /// <summary>
        /// 表格列
        /// </summary>
        private List<TableField> columns;
        /// <summary>
        /// 合计列
        /// </summary>
        private string statistic;
        /// <summary>
        /// 表格宽度
        /// </summary>
        private int width;
        /// <summary>
        /// 行高
        /// </summary>
        private int rowHeight;
        /// <summary>
        /// Left,Right,Center
        /// </summary>
        private string align;
        /// <summary>
        /// 表格的字体大小
        /// </summary>
        private int fontSize;
        /// <summary>
        /// 标题的字体大小
        /// </summary>
        private int titleSize;
        /// <summary>
        /// 标题行高
        /// </summary>
        private int titleHeight;
        /// <summary>
        /// IsClassChange must be false before ReadSubXmlNode runs, or the CLASS element would be
        /// skipped and no style applied.
        /// </summary>
        public ReportTableField(XmlNode node, CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false;
            // Both fields must be set before the read, because ReadSubXmlNode uses both.
            // objectTreeNode must be non-null whenever the node has a recognised child, or the
            // first Nodes.Add call throws.
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            // With a null node the read returns at once, leaving Columns null and every other
            // setting at its type default, such as 0 for Width and null for Name.
            ReadSubXmlNode();
        }
        /// <summary>
        /// A NAME element inside a style overwrites the table's own name and locks it, just like
        /// any other styled value.
        /// </summary>
        [System.ComponentModel.Description("")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("表格的名称")]
        [System.ComponentModel.Category("Appearance")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        /// <summary>
        /// Title, Name, Align and Statistic stay null until their element is read, because their
        /// fields have no initializer.
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("表格的标题")]
        [System.ComponentModel.Category("Appearance")]
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("表格列设置")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.ReadOnly(false)]
        public List<TableField> Columns
        {
            // The setter swaps the list reference. ReadSubXmlNode uses it to install a fresh list,
            // while ReadStyleXmlNode appends to whichever list is current.
            get { return this.columns; }
            set { this.columns = value; }
        }
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("统计字段")]
        [System.ComponentModel.Category("Appearance")]
        public string Statistic
        {
            // Stored as the raw text of the STATISTIC element; nothing here parses it or checks it
            // against the column names.
            get { return this.statistic; }
            set { this.statistic = value; }
        }
        /// <summary>
        /// None of the setters checks a range, so zero or negative values set from code or the grid
        /// are kept as given.
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("表格的宽度")]
        [System.ComponentModel.Category("Appearance")]
        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.DisplayName("内容行的高度")]
        [System.ComponentModel.Category("Appearance")]
        public int RowHeight
        {
            get { return this.rowHeight; }
            set { this.rowHeight = value; }
        }
        /// <summary>
        /// Kept as the exact text of the ALIGN element, with no check against the three names in
        /// the description, so case and spelling are whatever the XML holds.
        /// </summary>
        [System.ComponentModel.Description("Center居中,Left左,Right右")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("表格文字的排列方式")]
        [System.ComponentModel.Category("Appearance")]
        public string Align
        {
            get { return this.align; }
            set { this.align = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.DisplayName("文字的大小")]
        [System.ComponentModel.Category("Appearance")]
        public int FontSize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; }
        }

        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("标题的大小")]
        [System.ComponentModel.Category("Appearance")]
        public int TitleSize
        {
            get { return this.titleSize; }
            set { this.titleSize = value; }
        }
        [System.ComponentModel.DisplayName("标题的行高度")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.ReadOnly(false)]
        public int TitleHeight
        {
            get { return this.titleHeight; }
            set { this.titleHeight = value; }
        }

        private string class_class;
        [System.ComponentModel.Description("样式名称")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Class")]
        [System.ComponentModel.Category("Appearance")]
       [System.ComponentModel.TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return class_class;
            }
            // Assigning a new style name here only stores it. A style is read and applied only
            // when ReadSubXmlNode meets a CLASS element, so a changed value leaves the other
            // properties as they are until the next reload.
            set
            {
                class_class = value;
            }
        }

        /// <summary>
        /// Rebuilds Columns from the node and adds one tree entry per element read. Calling it
        /// twice on the same tree node duplicates the entries. Elements are applied in document
        /// order, so a style named by CLASS overrides any value that appears before it, and a value
        /// that appears after it overrides the style.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // Returning here skips the reset below, so Columns and the read-only flags keep
            // whatever they held before the call.
            if (an == null)
            {
                return;
            }
            // Columns is replaced rather than cleared, so any list handed out earlier stops
            // tracking this object.
            this.Columns = new List<TableField>();
            // Unlocks every field first so that locks left by a previous style do not survive a
            // reload.
            this.SetPropertiesReadOnly(false);
            // Non-element children such as comments and whitespace text have names like #comment,
            // so they match no case and are skipped, as are unknown element names. A repeated
            // element is applied each time and the last one wins, and each occurrence adds its own
            // tree entry.
            foreach (XmlNode node in an.ChildNodes)
            {
                string strKeyName = node.Name.ToUpper();
                // InnerText joins all descendant text, so for COLUMNS this value goes unused and
                // only the child elements matter.
                string strKeyValue = node.InnerText;

                switch (strKeyName.ToUpper())
                {
                    case "NAME":
                        this.Name = strKeyValue;
                        this.objectTreeNode.Nodes.Add("Name");
                        break;
                    case "TITLESIZE":
                        // Bad or empty numbers fall back to defaults: 12 for font sizes, 800 for
                        // width, 30 for row and title heights.
                        this.TitleSize = DTSTools.ConvertToInt(strKeyValue, 12);
                        this.objectTreeNode.Nodes.Add("TitleSize");
                        break;
                    case "WIDTH":
                        this.Width = DTSTools.ConvertToInt(strKeyValue, 800);
                        this.objectTreeNode.Nodes.Add("Width");
                        break;
                    case "ROWHEIGHT":
                        this.RowHeight = DTSTools.ConvertToInt(strKeyValue, 30);
                        this.objectTreeNode.Nodes.Add("RowHeight");
                        break;
                    case "ALIGN":
                        this.Align = strKeyValue;
                        this.objectTreeNode.Nodes.Add("Align");
                        break;
                    case "TITLE":
                        this.Title = strKeyValue;
                        this.objectTreeNode.Nodes.Add("Title");
                        break;
                    case "COLUMNS":
                        // Each COLUMNS element gets its own tree node, but all of them add to the
                        // single list created at the top; two COLUMNS blocks of two fields each
                        // give four fields.
                        CustomTreeNode node_Columns = new CustomTreeNode("Columns");
                        this.objectTreeNode.Nodes.Add(node_Columns);
                        // Columns are built from pairs. COLUMN starts a field and the next
                        // COLUMNID completes it and adds it to the list. A COLUMNID with no COLUMN
                        // before it throws a NullReferenceException. A COLUMN with no COLUMNID
                        // after it is dropped. A non-numeric id throws, because Convert.ToInt32
                        // has no fallback here.
                        TableField column = null;

                        foreach (XmlNode subNode in node.ChildNodes)
                        {
                            switch (subNode.Name.ToUpper())
                            {
                                case "COLUMN":
                                    column = new TableField();
                                    column.Column = subNode.InnerText;
                                    // Adds one Column and one ColumnID tree entry per field, so
                                    // three fields give six entries.
                                    node_Columns.Nodes.Add("Column");
                                    break;
                                case "COLUMNID":
                                    // A second COLUMNID after one COLUMN adds the same object
                                    // again, so both list entries are one object and both show the
                                    // later id.
                                    column.ColumnID = Convert.ToInt32(subNode.InnerText);
                                    Columns.Add(column);
                                    node_Columns.Nodes.Add("ColumnID");
                                    break;
                            }
                        }
                        break;
                    case "STATISTIC":
                        this.Statistic = strKeyValue;
                        this.objectTreeNode.Nodes.Add("Statistic");
                        break;
                    case "FONTSIZE":
                        this.FontSize = DTSTools.ConvertToInt(strKeyValue, 12);
                        this.objectTreeNode.Nodes.Add("FontSize");
                        break;
                    case "TITLEHEIGHT":
                        this.TitleHeight = DTSTools.ConvertToInt(strKeyValue, 30);
                        this.objectTreeNode.Nodes.Add("TitleHeight");
                        break; 
                    case "CLASS":
                        // The style is loaded only while IsClassChange is false.
                        if (!IsClassChange)
                        {
                            // The name is stored before the style is fetched, so Class_class keeps
                            // it even when the lookup returns null.
                            this.Class_class = strKeyValue;
                            this.objectTreeNode.Nodes.Add("Class");
                            // A null return means the style could not be resolved; the inline
                            // values are then kept and nothing is locked.
                            XmlNode styleNode_ReportTableField = Tools.AppendStyleToXml(strKeyValue);
                            if (styleNode_ReportTableField != null)
                            {
                                // The style node is set before ReadStyleXmlNode runs, and that
                                // method returns at once when its styleObjectXmlNode is null.
                                this.StyleObjectXmlNode = styleNode_ReportTableField;
                                // Worked order: WIDTH 600, then a CLASS whose style sets WIDTH
                                // 900, then WIDTH 700 gives a final Width of 700. Width still
                                // stays locked, because only the style pass sets locks and nothing
                                // after it unlocks them.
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

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");

        }

        /// <summary>
        /// Copies each value from the style node and marks that property read-only, so the grid
        /// shows it as supplied by the style. It adds a tree entry only when none of that name
        /// exists yet.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (this.styleObjectXmlNode == null)
            {
                return;
            }
            // Columns may still be null if the style is read without a preceding ReadSubXmlNode.
            if (this.columns == null)
            {
                this.Columns = new List<TableField>();
            }
            // Only the ten setting names below are handled. A CLASS element inside a style matches
            // no case, so one style cannot pull in another, and a setting the style omits stays
            // editable.
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                string strKeyName = node.Name.ToUpper();
                string strKeyValue = node.InnerText;

                switch (strKeyName.ToUpper())
                {
                    case "NAME":
                        this.Name = strKeyValue;
                        if (this.objectTreeNode.Nodes.Find("Name", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Name");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Name", true);
                        break;
                    case "TITLESIZE":
                        this.TitleSize = DTSTools.ConvertToInt(strKeyValue, 12);
                        if (this.objectTreeNode.Nodes.Find("TitleSize", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("TitleSize");
                        }
                        DTSTools.SetAttributeReadOnly(this, "TitleSize", true);
                        break;
                    case "WIDTH":
                        this.Width = DTSTools.ConvertToInt(strKeyValue, 800);
                        if (this.objectTreeNode.Nodes.Find("Width", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Width");
                        }
                        // The lock is applied even when the text fell back to its default, so a
                        // style whose WIDTH is not a number still locks Width at 800.
                        DTSTools.SetAttributeReadOnly(this, "Width", true);
                        break;
                    case "ROWHEIGHT":
                        this.RowHeight = DTSTools.ConvertToInt(strKeyValue, 30);
                        if (this.objectTreeNode.Nodes.Find("RowHeight", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("RowHeight");
                        }
                        DTSTools.SetAttributeReadOnly(this, "RowHeight", true);
                        break;
                    case "ALIGN":
                        this.Align = strKeyValue;
                        if (this.objectTreeNode.Nodes.Find("Align", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Align");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Align", true);
                        break;
                    case "TITLE":
                        this.Title = strKeyValue;
                        if (this.objectTreeNode.Nodes.Find("Title", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Title");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Title", true);
                        break;
                    case "COLUMNS":
                        // Unlike the scalar fields, this adds a new Columns tree node even if one
                        // exists, and appends the style's fields after any inline ones instead of
                        // replacing them.
                        CustomTreeNode node_Columns = new CustomTreeNode("Columns");
                        this.objectTreeNode.Nodes.Add(node_Columns);
                        // Columns is locked as soon as the style has a COLUMNS element, even an
                        // empty one that adds no fields.
                        DTSTools.SetAttributeReadOnly(this, "Columns", true);
                        TableField column = null;

                        foreach (XmlNode subNode in node.ChildNodes)
                        {
                            switch (subNode.Name.ToUpper())
                            {
                                case "COLUMN":
                                    column = new TableField();
                                    column.Column = subNode.InnerText;
                                    if (node_Columns.Nodes.Find("Column", false).Length == 0)
                                    {
                                        node_Columns.Nodes.Add("Column");
                                    }
                                    break;
                                case "COLUMNID":
                                    // Pairing and id parsing follow the same rules as in
                                    // ReadSubXmlNode, including the throw when a COLUMNID comes
                                    // before any COLUMN.
                                    column.ColumnID = Convert.ToInt32(subNode.InnerText);
                                    // Style fields go after any inline ones: inline columns A and
                                    // B plus style column C give the order A, B, C.
                                    this.Columns.Add(column);
                                    if (node_Columns.Nodes.Find("ColumnID", false).Length == 0)
                                    {
                                        node_Columns.Nodes.Add("ColumnID");
                                    }
                                    break;
                            }
                        }
                        break ;
                    case "STATISTIC":
                        this.Statistic = strKeyValue;
                        if (this.objectTreeNode.Nodes.Find("Statistic", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Statistic");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Statistic", true);
                        break;
                    case "FONTSIZE":
                        this.FontSize = DTSTools.ConvertToInt(strKeyValue, 12);
                        if (this.objectTreeNode.Nodes.Find("FontSize", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("FontSize");
                        }
                        DTSTools.SetAttributeReadOnly(this, "FontSize", true);
                        break;
                    case "TITLEHEIGHT":
                        this.TitleHeight = DTSTools.ConvertToInt(strKeyValue, 30);
                        if (this.objectTreeNode.Nodes.Find("TitleHeight", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("TitleHeight");
                        }
                        DTSTools.SetAttributeReadOnly(this, "TitleHeight", true);
                        break;
                }
            }
        }
        /// <summary>
        /// Covers every editable setting except Class_class, which stays editable so the style can
        /// be changed.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // The names are plain strings that match the property names above, so renaming a
            // property means changing its string here and in both read passes.
            DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleSize", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Width", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RowHeight", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Align", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Title", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Columns", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Statistic", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FontSize", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleHeight", isReadOnly);
        }
    }
}
