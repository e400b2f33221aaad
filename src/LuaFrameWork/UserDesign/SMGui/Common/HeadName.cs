/*
 * Holds the settings of one grid column and moves them between an XML element, the designer's
 * property grid and an object tree. The XML constructor binds the element and a tree node, and
 * then ReadSubXmlNode copies each recognised child element into a field and adds a tree entry for
 * it. ReadStyleXmlNode then overwrites fields from a separate style node and marks those
 * properties read-only by name. WriteXmlNode writes every field back to the bound element,
 * booleans as "1"/"0" and alignments by enum name, and hands the font and check box settings to
 * their own objects. Bounds, ClientRectangle, Parent and ControlParent are layout state that is
 * not part of the XML read or written here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 表格的一列：字段、标题、宽度与排序，以及显示方式（按钮、复选框、下拉框、图片……）。设计视图据 Bounds 画列头。
    /// </summary>
    [Serializable]
    public class HeadName : IXmlObject
    {
        /// <summary>
        /// These initial values are what a column has when built with the parameterless
        /// constructor, or when its XML lacks the matching element, because reading only overwrites
        /// fields whose element is present.
        /// </summary>
        private string m_field = string.Empty;
        private string m_newName = string.Empty;
        private int m_columnWidth = 0;
        private int m_columnIndex = 0;
        private bool m_key = false;
        private bool m_detailKey = false;
        /// <summary>
        /// -1 survives only when no Sort element is read. A Sort element that is present is
        /// converted by ConvertToInt with 0 as its second argument, so it does not fall back to -1.
        /// </summary>
        private int m_sort = -1;
        private int m_sortIndex = -1;
        /// <summary>
        /// Read and written as raw trimmed text, with no check here that it is ASC or DESC.
        /// </summary>
        private string m_sortType = "ASC";
        private bool m_notSort = false;
        private bool m_frozen = false;
        private bool m_showComma = false;
        /// <summary>
        /// Left matches ParseAlignment's fallback, so an absent element and unrecognised text both
        /// give left.
        /// </summary>
        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment m_headingTextAlignment = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left;
        private Color m_headingTextColor = Color.Empty;
        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment m_columnDataAlignment = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left;
        private string m_columnDataType = string.Empty;
        /// <summary>
        /// Stays null until a ColumnDataFont element is read. While it is null, WriteXmlNode writes
        /// nothing for the font.
        /// </summary>
        private CustomFont m_columnDataFont = null;
        private string m_cellChangedExecLua = string.Empty;
        /// <summary>
        /// The XML element for this flag is IsComputeField, which is read and written under that
        /// name and not under the property's name.
        /// </summary>
        private bool m_isComputerFiled = false;
        private bool m_isButton = false;
        private bool m_isCheckBox = false;
        /// <summary>
        /// Like the font, this stays null until a CheckBoxProperty element is read, and
        /// WriteXmlNode skips it while it is null.
        /// </summary>
        private CheckBoxProperty m_checkBoxProperty = null;
        /// <summary>
        /// Unlike the other flags this starts true. An IsReadOnly element holding anything that
        /// converts to a value other than 1 turns it off.
        /// </summary>
        private bool m_isReadOnly = true;
        private bool m_isComBox = false;
        private string m_comBoxChoice = string.Empty;
        private string m_passwordChar = string.Empty;
        private bool m_isImage = false;
        private string m_imageLayout = "NORMAL";
        private bool m_isSpin = false;

        /// <summary>
        /// No XML node is bound and nothing is read, so WriteXmlNode does nothing on this instance
        /// until a node is assigned.
        /// </summary>
        public HeadName()
        {
            IsClassChange = false;
        }

        public HeadName(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            // The node and tree node must both be assigned before ReadSubXmlNode runs. Reading
            // walks the node's children, and the ColumnDataFont and CheckBoxProperty cases attach
            // child entries under objectTreeNode.
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// GetKeyValue4Display returns this value, so it is also the text that identifies the
        /// column.
        /// </summary>
        [Category("Appearance"), DisplayName("Field"), Description("字段名"), ReadOnly(false), Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string Field
        {
            get { return m_field; }
            set { m_field = value; }
        }

        [Category("Appearance"), DisplayName("NewName"), Description("列标题"), ReadOnly(false), Browsable(true)]
        public string NewName
        {
            get { return m_newName; }
            set { m_newName = value; }
        }

        [Category("Appearance"), DisplayName("ColumnWidth"), Description("列宽"), ReadOnly(false), Browsable(true)]
        public int ColumnWidth
        {
            get { return m_columnWidth; }
            set { m_columnWidth = value; }
        }

        [Category("Appearance"), DisplayName("ColumnIndex"), Description("列序号"), ReadOnly(false), Browsable(true)]
        public int ColumnIndex
        {
            get { return m_columnIndex; }
            set { m_columnIndex = value; }
        }

        [Category("Data"), DisplayName("Key"), Description("是否为关键字段"), ReadOnly(false), Browsable(true)]
        public bool Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        [Category("Data"), DisplayName("DetailKey"), Description("是否为明细关键字段"), ReadOnly(false), Browsable(true)]
        public bool DetailKey
        {
            get { return m_detailKey; }
            set { m_detailKey = value; }
        }

        [Category("Data"), DisplayName("Sort"), Description("排序优先级，-1 为不排序"), ReadOnly(false), Browsable(true)]
        public int Sort
        {
            get { return m_sort; }
            set { m_sort = value; }
        }

        [Category("Data"), DisplayName("SortIndex"), Description("排序序号"), ReadOnly(false), Browsable(true)]
        public int SortIndex
        {
            get { return m_sortIndex; }
            set { m_sortIndex = value; }
        }

        [Category("Data"), DisplayName("SortType"), Description("排序方式 ASC/DESC"), ReadOnly(false), Browsable(true)]
        public string SortType
        {
            get { return m_sortType; }
            set { m_sortType = value; }
        }

        [Category("Data"), DisplayName("NotSort"), Description("禁止点列头排序"), ReadOnly(false), Browsable(true)]
        public bool NotSort
        {
            get { return m_notSort; }
            set { m_notSort = value; }
        }

        [Category("Appearance"), DisplayName("Frozen"), Description("冻结列"), ReadOnly(false), Browsable(true)]
        public bool Frozen
        {
            get { return m_frozen; }
            set { m_frozen = value; }
        }

        [Category("Appearance"), DisplayName("ShowComma"), Description("显示千分位"), ReadOnly(false), Browsable(true)]
        public bool ShowComma
        {
            get { return m_showComma; }
            set { m_showComma = value; }
        }

        [Category("Appearance"), DisplayName("HeadingTextAlignment"), Description("列头文字对齐"), ReadOnly(false), Browsable(true)]
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment HeadingTextAlignment
        {
            get { return m_headingTextAlignment; }
            set { m_headingTextAlignment = value; }
        }

        [Category("Appearance"), DisplayName("HeadingTextColor"), Description("列头文字颜色"), ReadOnly(false), Browsable(true)]
        public Color HeadingTextColor
        {
            get { return m_headingTextColor; }
            set { m_headingTextColor = value; }
        }

        [Category("Appearance"), DisplayName("ColumnDataAlignment"), Description("数据对齐"), ReadOnly(false), Browsable(true)]
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment ColumnDataAlignment
        {
            get { return m_columnDataAlignment; }
            set { m_columnDataAlignment = value; }
        }

        [Category("Appearance"), DisplayName("ColumnDataType"), Description("数据类型"), ReadOnly(false), Browsable(true)]
        public string ColumnDataType
        {
            get { return m_columnDataType; }
            set { m_columnDataType = value; }
        }

        [Category("Appearance"), DisplayName("ColumnDataFont"), Description("数据字体"), ReadOnly(false), Browsable(true)]
        public CustomFont ColumnDataFont
        {
            get { return m_columnDataFont; }
            set { m_columnDataFont = value; }
        }

        [Category("Action"), DisplayName("CellChangedExecLua"), Description("单元格值改变时执行的 Lua"), ReadOnly(false), Browsable(true)]
        public string CellChangedExecLua
        {
            get { return m_cellChangedExecLua; }
            set { m_cellChangedExecLua = value; }
        }

        /// <summary>
        /// Stored in XML as IsComputeField; the property name and the element name differ.
        /// </summary>
        [Category("Data"), DisplayName("IsComputerFiled"), Description("是否为计算字段"), ReadOnly(false), Browsable(true)]
        public bool IsComputerFiled
        {
            get { return m_isComputerFiled; }
            set { m_isComputerFiled = value; }
        }

        [Category("Appearance"), DisplayName("IsButton"), Description("显示为按钮"), ReadOnly(false), Browsable(true)]
        public bool IsButton
        {
            get { return m_isButton; }
            set { m_isButton = value; }
        }

        [Category("Appearance"), DisplayName("IsCheckBox"), Description("显示为复选框"), ReadOnly(false), Browsable(true)]
        public bool IsCheckBox
        {
            get { return m_isCheckBox; }
            set { m_isCheckBox = value; }
        }

        [Category("Appearance"), DisplayName("CheckBoxProperty"), Description("复选框设置"), ReadOnly(false), Browsable(true)]
        public CheckBoxProperty CheckBoxProperty
        {
            get { return m_checkBoxProperty; }
            set { m_checkBoxProperty = value; }
        }

        /// <summary>
        /// Defaults to true, see the backing field.
        /// </summary>
        [Category("Data"), DisplayName("IsReadOnly"), Description("只读"), ReadOnly(false), Browsable(true)]
        public bool IsReadOnly
        {
            get { return m_isReadOnly; }
            set { m_isReadOnly = value; }
        }

        [Category("Appearance"), DisplayName("IsComBox"), Description("显示为下拉框"), ReadOnly(false), Browsable(true)]
        public bool IsComBox
        {
            get { return m_isComBox; }
            set { m_isComBox = value; }
        }

        [Category("Appearance"), DisplayName("ComBoxChoice"), Description("下拉框的选项"), ReadOnly(false), Browsable(true)]
        public string ComBoxChoice
        {
            get { return m_comBoxChoice; }
            set { m_comBoxChoice = value; }
        }

        [Category("Appearance"), DisplayName("PasswordChar"), Description("密码字符"), ReadOnly(false), Browsable(true)]
        public string PasswordChar
        {
            get { return m_passwordChar; }
            set { m_passwordChar = value; }
        }

        [Category("Appearance"), DisplayName("IsImage"), Description("显示为图片"), ReadOnly(false), Browsable(true)]
        public bool IsImage
        {
            get { return m_isImage; }
            set { m_isImage = value; }
        }

        [Category("Appearance"), DisplayName("ImageLayout"), Description("图片布局"), ReadOnly(false), Browsable(true)]
        public string ImageLayout
        {
            get { return m_imageLayout; }
            set { m_imageLayout = value; }
        }

        [Category("Appearance"), DisplayName("IsSpin"), Description("显示为微调框"), ReadOnly(false), Browsable(true)]
        public bool IsSpin
        {
            get { return m_isSpin; }
            set { m_isSpin = value; }
        }

        /// <summary>设计视图中列头的位置（由表格排列）</summary>
        [Browsable(false)]
        public System.Drawing.Rectangle Bounds { get; set; }

        /// <summary>
        /// This is a public field rather than a property, and it is not read from or written to
        /// XML.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Rectangle ClientRectangle;

        /// <summary>
        /// Typed as object, so callers must cast it. It is not serialised.
        /// </summary>
        [Browsable(false)]
        public object Parent { get; set; }

        /// <summary>画列头的宿主控件</summary>
        [Browsable(false)]
        public System.Windows.Forms.Control ControlParent { get; set; }

        /// <summary>
        /// Walks the bound node's direct children once, in document order. Each recognised element
        /// sets one field from its trimmed text and adds a tree entry under the same property name.
        /// The two nested settings are built from their own element instead.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // With no bound node, every field keeps its initial value.
            if (an == null)
            {
                return;
            }
            foreach (XmlNode node in an.ChildNodes)
            {
                // Skips comments, whitespace and text nodes, so only element children reach the
                // switch.
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // The trimmed text is computed once for every case. The ColumnDataFont and
                // CheckBoxProperty cases ignore it and pass the whole element on.
                string text = node.InnerText.Trim();
                // Names are matched after upper-casing, so <field> and <Field> both hit "FIELD".
                // Unknown names fall through silently. A repeated element overwrites the earlier
                // value, so the last one wins.
                switch (node.Name.ToUpper())
                {
                    case "FIELD":
                        m_field = text;
                        AddTreeNode("Field");
                        break;
                    case "NEWNAME":
                        m_newName = text;
                        AddTreeNode("NewName");
                        break;
                    case "COLUMNWIDTH":
                        // Width and index are converted to an int with 0 as ConvertToInt's second
                        // argument. No range check is made, so negative values are kept.
                        m_columnWidth = DTSTools.ConvertToInt(text, 0);
                        AddTreeNode("ColumnWidth");
                        break;
                    case "COLUMNINDEX":
                        m_columnIndex = DTSTools.ConvertToInt(text, 0);
                        AddTreeNode("ColumnIndex");
                        break;
                    case "KEY":
                        // A flag is true only when the converted integer equals 1. For example,
                        // "1" gives true, while "0", "2" and "-1" all give false. The same rule
                        // applies to every boolean below and matches the "1"/"0" that WriteXmlNode
                        // writes.
                        m_key = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("Key");
                        break;
                    case "DETAILKEY":
                        m_detailKey = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("DetailKey");
                        break;
                    case "SORT":
                        m_sort = DTSTools.ConvertToInt(text, 0);
                        AddTreeNode("Sort");
                        break;
                    case "SORTINDEX":
                        m_sortIndex = DTSTools.ConvertToInt(text, 0);
                        AddTreeNode("SortIndex");
                        break;
                    case "SORTTYPE":
                        m_sortType = text;
                        AddTreeNode("SortType");
                        break;
                    case "NOTSORT":
                        m_notSort = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("NotSort");
                        break;
                    case "FROZEN":
                        m_frozen = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("Frozen");
                        break;
                    case "SHOWCOMMA":
                        m_showComma = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("ShowComma");
                        break;
                    case "HEADINGTEXTALIGNMENT":
                        // ParseAlignment turns the text into left, center or right, falling back
                        // to left.
                        m_headingTextAlignment = ParseAlignment(text);
                        AddTreeNode("HeadingTextAlignment");
                        break;
                    case "HEADINGTEXTCOLOR":
                        // The trimmed text is handed to ColorHandler.GetColor, and its result is
                        // stored unchanged.
                        m_headingTextColor = ColorHandler.GetColor(text);
                        AddTreeNode("HeadingTextColor");
                        break;
                    case "COLUMNDATAALIGNMENT":
                        m_columnDataAlignment = ParseAlignment(text);
                        AddTreeNode("ColumnDataAlignment");
                        break;
                    case "COLUMNDATATYPE":
                        m_columnDataType = text;
                        AddTreeNode("ColumnDataType");
                        break;
                    case "COLUMNDATAFONT":
                        {
                            // The tree entry is created before the font so that the font's
                            // constructor receives it as its own parent entry. When objectTreeNode
                            // is null, the entry is created but not attached. A repeated
                            // ColumnDataFont element adds another entry and replaces the font.
                            CustomTreeNode childNode = new CustomTreeNode("ColumnDataFont");
                            if (objectTreeNode != null) objectTreeNode.Nodes.Add(childNode);
                            m_columnDataFont = new CustomFont(node, childNode);
                        }
                        break;
                    case "CELLCHANGEDEXECLUA":
                        m_cellChangedExecLua = text;
                        AddTreeNode("CellChangedExecLua");
                        break;
                    // This case label matches the IsComputeField element that WriteXmlNode emits,
                    // which keeps the flag round-tripping.
                    case "ISCOMPUTEFIELD":
                        m_isComputerFiled = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("IsComputerFiled");
                        break;
                    case "ISBUTTON":
                        m_isButton = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("IsButton");
                        break;
                    case "ISCHECKBOX":
                        m_isCheckBox = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("IsCheckBox");
                        break;
                    case "CHECKBOXPROPERTY":
                        {
                            // The same pattern as ColumnDataFont: attach a new tree entry if a
                            // parent exists, then build the settings object from the element.
                            CustomTreeNode childNode = new CustomTreeNode("CheckBoxProperty");
                            if (objectTreeNode != null) objectTreeNode.Nodes.Add(childNode);
                            m_checkBoxProperty = new CheckBoxProperty(node, childNode);
                        }
                        break;
                    case "ISREADONLY":
                        // Overwrites the true default, so an explicit 0 is needed to make the
                        // column editable.
                        m_isReadOnly = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("IsReadOnly");
                        break;
                    case "ISCOMBOX":
                        m_isComBox = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("IsComBox");
                        break;
                    case "COMBOXCHOICE":
                        m_comBoxChoice = text;
                        AddTreeNode("ComBoxChoice");
                        break;
                    case "PASSWORDCHAR":
                        m_passwordChar = text;
                        AddTreeNode("PasswordChar");
                        break;
                    case "ISIMAGE":
                        m_isImage = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("IsImage");
                        break;
                    case "IMAGELAYOUT":
                        m_imageLayout = text;
                        AddTreeNode("ImageLayout");
                        break;
                    case "ISSPIN":
                        m_isSpin = DTSTools.ConvertToInt(text, 0) == 1;
                        AddTreeNode("IsSpin");
                        break;
                    case "CLASS":
                        // Class gets no tree entry. Its trimmed text goes to ApplyStyleClass at
                        // the point where the element appears among its siblings, so elements
                        // after it are still read afterwards.
                        ApplyStyleClass(text);
                        break;
                }
            }
        }

        /// <summary>left、center、right（不分大小写）；其他为 left。</summary>
        private static ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment ParseAlignment(string text)
        {
            // Null becomes empty, and the text is trimmed and lower-cased before matching. For
            // example, " Right " becomes "right" and gives right, while "middle" or "" gives left.
            switch ((text ?? "").Trim().ToLower())
            {
                case "center": return ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center;
                case "right": return ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.right;
                default: return ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left;
            }
        }

        /// <summary>样式设了的属性取样式的值，在属性表中只读。</summary>
        public override void ReadStyleXmlNode()
        {
            // With no style node, nothing is overridden and no property is locked.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            // Unlike ReadSubXmlNode, this loop does not filter on node type. A comment's name
            // upper-cases to "#COMMENT", which matches no case, so it is ignored anyway.
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                // ColumnDataFont, CheckBoxProperty and Class have no case here, so a style leaves
                // those settings as ReadSubXmlNode set them.
                string text = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "FIELD":
                        m_field = text;
                        // The second argument is the C# property name, not the XML element name,
                        // as the "IsComputerFiled" call below shows. Keep these strings in step if
                        // a property is renamed.
                        DTSTools.SetAttributeReadOnly(this, "Field", true);
                        break;
                    case "NEWNAME":
                        m_newName = text;
                        DTSTools.SetAttributeReadOnly(this, "NewName", true);
                        break;
                    case "COLUMNWIDTH":
                        // Conversion follows the same rules as ReadSubXmlNode, so a style value
                        // and an own value of the same text give the same field.
                        m_columnWidth = DTSTools.ConvertToInt(text, 0);
                        DTSTools.SetAttributeReadOnly(this, "ColumnWidth", true);
                        break;
                    case "COLUMNINDEX":
                        m_columnIndex = DTSTools.ConvertToInt(text, 0);
                        DTSTools.SetAttributeReadOnly(this, "ColumnIndex", true);
                        break;
                    case "KEY":
                        m_key = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "Key", true);
                        break;
                    case "DETAILKEY":
                        m_detailKey = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "DetailKey", true);
                        break;
                    case "SORT":
                        m_sort = DTSTools.ConvertToInt(text, 0);
                        DTSTools.SetAttributeReadOnly(this, "Sort", true);
                        break;
                    case "SORTINDEX":
                        m_sortIndex = DTSTools.ConvertToInt(text, 0);
                        DTSTools.SetAttributeReadOnly(this, "SortIndex", true);
                        break;
                    case "SORTTYPE":
                        m_sortType = text;
                        DTSTools.SetAttributeReadOnly(this, "SortType", true);
                        break;
                    case "NOTSORT":
                        m_notSort = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "NotSort", true);
                        break;
                    case "FROZEN":
                        m_frozen = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "Frozen", true);
                        break;
                    case "SHOWCOMMA":
                        m_showComma = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "ShowComma", true);
                        break;
                    case "HEADINGTEXTALIGNMENT":
                        m_headingTextAlignment = ParseAlignment(text);
                        DTSTools.SetAttributeReadOnly(this, "HeadingTextAlignment", true);
                        break;
                    case "HEADINGTEXTCOLOR":
                        m_headingTextColor = ColorHandler.GetColor(text);
                        DTSTools.SetAttributeReadOnly(this, "HeadingTextColor", true);
                        break;
                    case "COLUMNDATAALIGNMENT":
                        m_columnDataAlignment = ParseAlignment(text);
                        DTSTools.SetAttributeReadOnly(this, "ColumnDataAlignment", true);
                        break;
                    case "COLUMNDATATYPE":
                        m_columnDataType = text;
                        DTSTools.SetAttributeReadOnly(this, "ColumnDataType", true);
                        break;
                    case "CELLCHANGEDEXECLUA":
                        m_cellChangedExecLua = text;
                        DTSTools.SetAttributeReadOnly(this, "CellChangedExecLua", true);
                        break;
                    case "ISCOMPUTEFIELD":
                        // The element name is IsComputeField, while the read-only flag is set on
                        // the property name IsComputerFiled.
                        m_isComputerFiled = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "IsComputerFiled", true);
                        break;
                    case "ISBUTTON":
                        m_isButton = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "IsButton", true);
                        break;
                    case "ISCHECKBOX":
                        m_isCheckBox = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "IsCheckBox", true);
                        break;
                    case "ISREADONLY":
                        m_isReadOnly = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "IsReadOnly", true);
                        break;
                    case "ISCOMBOX":
                        m_isComBox = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "IsComBox", true);
                        break;
                    case "COMBOXCHOICE":
                        m_comBoxChoice = text;
                        DTSTools.SetAttributeReadOnly(this, "ComBoxChoice", true);
                        break;
                    case "PASSWORDCHAR":
                        m_passwordChar = text;
                        DTSTools.SetAttributeReadOnly(this, "PasswordChar", true);
                        break;
                    case "ISIMAGE":
                        m_isImage = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "IsImage", true);
                        break;
                    case "IMAGELAYOUT":
                        m_imageLayout = text;
                        DTSTools.SetAttributeReadOnly(this, "ImageLayout", true);
                        break;
                    case "ISSPIN":
                        m_isSpin = DTSTools.ConvertToInt(text, 0) == 1;
                        DTSTools.SetAttributeReadOnly(this, "IsSpin", true);
                        break;
                }
            }
        }

        /// <summary>建 HeadName 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            // "HeadName" is the element name passed on, and objParam is forwarded unchanged.
            CreateOwnElement("HeadName", objParam);
        }

        /// <summary>
        /// Writes each field into a child of the bound node, one call per setting, in a fixed
        /// order. It returns without writing anything when no node is bound.
        /// </summary>
        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "Field", m_field);
            handler.SetXmlNodeValue(an, "NewName", m_newName);
            handler.SetXmlNodeValue(an, "ColumnWidth", m_columnWidth.ToString());
            handler.SetXmlNodeValue(an, "ColumnIndex", m_columnIndex.ToString());
            // Booleans are written as "1" or "0". This is the only pair the reader maps back
            // exactly, since it tests for the integer 1.
            handler.SetXmlNodeValue(an, "Key", m_key ? "1" : "0");
            handler.SetXmlNodeValue(an, "DetailKey", m_detailKey ? "1" : "0");
            // -1 is written as "-1" and reads back as -1, so a column that is not sorted keeps
            // that state across a save and load.
            handler.SetXmlNodeValue(an, "Sort", m_sort.ToString());
            handler.SetXmlNodeValue(an, "SortIndex", m_sortIndex.ToString());
            handler.SetXmlNodeValue(an, "SortType", m_sortType);
            handler.SetXmlNodeValue(an, "NotSort", m_notSort ? "1" : "0");
            handler.SetXmlNodeValue(an, "Frozen", m_frozen ? "1" : "0");
            handler.SetXmlNodeValue(an, "ShowComma", m_showComma ? "1" : "0");
            // Enum ToString writes the member name, for example "center". ParseAlignment
            // lower-cases before matching, so the value reads back as the same alignment.
            handler.SetXmlNodeValue(an, "HeadingTextAlignment", m_headingTextAlignment.ToString());
            // The colour is serialised by ColorHandler.WriteColor, the writing counterpart of the
            // GetColor call used when reading.
            handler.SetXmlNodeValue(an, "HeadingTextColor", ColorHandler.WriteColor(m_headingTextColor));
            handler.SetXmlNodeValue(an, "ColumnDataAlignment", m_columnDataAlignment.ToString());
            handler.SetXmlNodeValue(an, "ColumnDataType", m_columnDataType);
            // A null font writes nothing. A font without its own node is first given the node that
            // handler.GetXmlNode returns for ColumnDataFont under this element, and then writes
            // itself into it.
            if (m_columnDataFont != null)
            {
                if (m_columnDataFont.ObjectXmlNode == null) m_columnDataFont.ObjectXmlNode = handler.GetXmlNode(an, "ColumnDataFont");
                m_columnDataFont.WriteXmlNode();
            }
            handler.SetXmlNodeValue(an, "CellChangedExecLua", m_cellChangedExecLua);
            // Written under IsComputeField, which is the name the reader's ISCOMPUTEFIELD case
            // expects.
            handler.SetXmlNodeValue(an, "IsComputeField", m_isComputerFiled ? "1" : "0");
            handler.SetXmlNodeValue(an, "IsButton", m_isButton ? "1" : "0");
            handler.SetXmlNodeValue(an, "IsCheckBox", m_isCheckBox ? "1" : "0");
            // The same lazy binding as the font: a null object is skipped, and an unbound one gets
            // the CheckBoxProperty child before writing itself.
            if (m_checkBoxProperty != null)
            {
                if (m_checkBoxProperty.ObjectXmlNode == null) m_checkBoxProperty.ObjectXmlNode = handler.GetXmlNode(an, "CheckBoxProperty");
                m_checkBoxProperty.WriteXmlNode();
            }
            handler.SetXmlNodeValue(an, "IsReadOnly", m_isReadOnly ? "1" : "0");
            handler.SetXmlNodeValue(an, "IsComBox", m_isComBox ? "1" : "0");
            handler.SetXmlNodeValue(an, "ComBoxChoice", m_comBoxChoice);
            handler.SetXmlNodeValue(an, "PasswordChar", m_passwordChar);
            handler.SetXmlNodeValue(an, "IsImage", m_isImage ? "1" : "0");
            handler.SetXmlNodeValue(an, "ImageLayout", m_imageLayout);
            handler.SetXmlNodeValue(an, "IsSpin", m_isSpin ? "1" : "0");
        }

        /// <summary>
        /// Returns the raw Field value, which is empty for a column whose Field was never set.
        /// </summary>
        public override string GetKeyValue4Display()
        {
            return m_field;
        }
    }
}
