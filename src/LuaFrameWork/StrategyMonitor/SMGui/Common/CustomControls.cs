/*
 * Builds table-related configuration objects from XML nodes and keeps the node in step with what
 * was read. Each constructor stores the node and its guid, then calls ReadSubXmlNode. That method
 * first passes the node to StyleHandler.AppendStyleToXml, then reads the known child elements into
 * properties. It collects the children to delete in a list and removes them only after the loop,
 * since ChildNodes is a live list that is being enumerated. When BaseForm.OptimizeFlag is set,
 * blank or default-valued children are also dropped, and HeadName may add a CLASS element. Reading
 * therefore also rewrites the XML in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    using StrategyMonitor.SMGui.Utils;
    using LuaFrameWork.SMGui.CustomerControls.Styles;
    using BaseForm = LuaFrameWork.SMGui.BaseForm;

    /// <summary>
    /// Holds the name, field and filter text read from one XML node. The ComponentModel attributes
    /// decide how each property appears in a property grid.
    /// </summary>
    [Serializable]
    public class ReferenceEvent : IXmlObject
    {
        /// <summary>
        /// The live node that ReadSubXmlNode both reads and prunes. Whoever shares this node sees
        /// the removals.
        /// </summary>
        private XmlNode objectXmlNode;
        /// <summary>
        /// Strings start empty, so the properties return "" rather than null until they are set.
        /// </summary>
        private string objectGuid = string.Empty;
        private string name = string.Empty;
        private string field = string.Empty;
        private string filter = string.Empty;

        public ReferenceEvent()
        {
        }

        /// <summary>
        /// The guid and node are stored before ReadSubXmlNode runs, because that method needs both.
        /// </summary>
        public ReferenceEvent(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Browsable(false) keeps the guid out of the property grid while it stays settable in
        /// code.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Description("与outEventList中的event\name 相关联")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("关联事件名")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("发事件对应的事件名")]
        public string Field
        {
            get { return field; }
            set { field = value; }
        }

        [Description("")]
        [Browsable(true)]
        [DisplayName("分割field的字符")]
        [Category("Appearance")]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Returns without any work when no node is set. Otherwise NAME, FIELD and FILTER are
        /// copied, and unknown children are pruned from the node.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Collects the nodes to delete. Removing them inside the foreach would alter the live
            // ChildNodes list during its enumeration.
            List<XmlNode> m = new List<XmlNode>();
            // Runs before the loop, so any children it appends to the node are read and pruned in
            // the same pass.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode b in objectXmlNode.ChildNodes)
            {
                // Only upper-cased, not trimmed, so an element name must match exactly apart from
                // letter case.
                string nodeName = b.Name.ToUpper();
                string c = b.InnerText.Trim();
                if (c.StartsWith("\n"))
                {
                    c = c.Substring(1);
                    b.InnerText = c;
                }
                switch (nodeName)
                {
                    // CLASS is recognised so that it is kept, but nothing is read from it.
                    case "CLASS":
                        break;
                    case "NAME":
                        Name = c;
                        break;
                    case "FIELD":
                        Field = c;
                        break;
                    case "FILTER":
                        Filter = c;
                        break;
                    default:
                        // Unknown nodes are scheduled for removal, while XML comments are kept.
                        // Text and whitespace children have names such as "#text", so they land
                        // here too.
                        if ((b.NodeType != XmlNodeType.Comment) && !m.Contains(b))
                            m.Add(b);
                        break;
                }
                // With the flag set, any child whose text is blank is dropped, even a known one
                // such as an empty FILTER. The Contains check stops a node from being added twice,
                // which would make the second RemoveChild fail.
                if (BaseForm.OptimizeFlag && b.InnerText.Trim() == string.Empty && !m.Contains(b))
                {
                    m.Add(b);
                }
            }
            // In this class removal happens whether or not OptimizeFlag is set.
            foreach (XmlNode removeNode in m)
            {
                objectXmlNode.RemoveChild(removeNode);
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }

    /// <summary>
    /// Describes one table column: its field, header text, layout, editors, sorting and images, all
    /// read from a column XML node. The table row font is passed in only so that a matching column
    /// font can be pruned.
    /// </summary>
    [Serializable]
    public class HeadName : IXmlObject
    {
        /// <summary>
        /// The table row font given to the constructor. It is used only to detect a COLUMNDATAFONT
        /// that repeats it.
        /// </summary>
        private CustomFont tableRowFont;
        private bool showComma;
        private bool key;
        private bool detailKey;
        private int columnWidth;
        private CustomRedrawCell redrawCell;
        private CustomFont columnDataFont;
        private FormatType formatType;
        private int columnIndex;
        private ComputeField computeFiled;
        private bool isComputerFiled;
        private bool frozen;
        private bool isButton;
        private bool isCheckBox;
        /// <summary>
        /// Public and set only when an ISREADONLY element is present. It lets callers tell an
        /// explicit setting from the default.
        /// </summary>
        public bool isDefineReadOnly;
        private CheckBoxProperty checkBoxProperty;
        private bool isComBox;
        private bool notSort;
        private string passwordChar;
        private bool isImage;
        private bool isSpin;
        private SpinProperty spinProperty;
        private XmlNode objectXmlNode;
        private string objectGuid = string.Empty;
        private string field = string.Empty;
        private string newName = string.Empty;
        private string headingTextAlignment = string.Empty;
        private Color headingTextColor = Color.Empty;
        private string cellChangedExecLua = "";
        private string columnDataAlignment = string.Empty;
        private string columnDataType = string.Empty;
        /// <summary>
        /// A column is read-only by default. Only an ISREADONLY element changes this, and its text
        /// must be exactly 1 to keep it true.
        /// </summary>
        private bool isReadOnly = true;
        private string comBoxChoice = string.Empty;
        /// <summary>
        /// -1 is both the default and the fallback passed to ConvertToInt, so an absent or
        /// unreadable SORT or SORTINDEX stays -1.
        /// </summary>
        private int sort = -1;
        private int sortIndex = -1;
        /// <summary>
        /// SORTTYPE text replaces this as it stands; it is not checked against ASC or any other
        /// value.
        /// </summary>
        private string sortType = "ASC";
        /// <summary>
        /// Images keyed by their Name. The map is cleared at the start of every ReadSubXmlNode.
        /// </summary>
        private Dictionary<string, HeadNameImage> imageDic = new Dictionary<string, HeadNameImage>();
        /// <summary>
        /// Stays NORMAL unless an IMAGELAYOUT element gives other text.
        /// </summary>
        private string imageLayout = "NORMAL";

        public HeadName()
        {
        }

        /// <summary>
        /// trFont may be null, in which case the COLUMNDATAFONT comparison is skipped and that node
        /// is never pruned for matching the row font.
        /// </summary>
        public HeadName(XmlNode node, string objectGuid, CustomFont trFont)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            tableRowFont = trFont;
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Description("")]
        [Browsable(true)]
        [DisplayName("表头对应的字段名称")]
        [Category("Appearance")]
        public string Field
        {
            get { return field; }
            set { field = value; }
        }

        /// <summary>
        /// Hidden from the property grid, but still read from SHOWCOMMA.
        /// </summary>
        [Browsable(false)]
        public bool ShowComma
        {
            get { return showComma; }
            set { showComma = value; }
        }

        [Browsable(true)]
        [Description("")]
        [DisplayName("表头上显示的名称")]
        [Category("Appearance")]
        public string NewName
        {
            get { return newName; }
            set { newName = value; }
        }

        [Description("")]
        [Browsable(true)]
        [DisplayName("是否关键字")]
        [Category("Appearance")]
        public bool Key
        {
            get { return key; }
            set { key = value; }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("是否detail数据的关键字")]
        [Description("")]
        public bool DetailKey
        {
            get { return detailKey; }
            set { detailKey = value; }
        }

        [Category("Appearance")]
        [DisplayName("表格列的宽度")]
        [Description("")]
        [Browsable(true)]
        public int ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }

        [Category("Appearance")]
        [DisplayName("表头文字的位置")]
        [Description("")]
        [Browsable(true)]
        public string HeadingTextAlignment
        {
            get { return headingTextAlignment; }
            set { headingTextAlignment = value; }
        }

        [DisplayName("HeadingTextColor")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("表头文字的颜色")]
        [Category("Appearance")]
        public Color HeadingTextColor
        {
            get { return headingTextColor; }
            set { headingTextColor = value; }
        }

        [Description("单元格重画")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("RedrawCell")]
        public CustomRedrawCell RedrawCell
        {
            get { return redrawCell; }
            set { redrawCell = value; }
        }

        [Category("Appearance")]
        [ReadOnly(false)]
        [Description("单元格改变执行的lua函数")]
        [Browsable(true)]
        [DisplayName("CellChangedExecLua")]
        public string CellChangedExecLua
        {
            get { return cellChangedExecLua; }
            set { cellChangedExecLua = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        [DisplayName("表格列的数据位置")]
        public string ColumnDataAlignment
        {
            get { return columnDataAlignment; }
            set { columnDataAlignment = value; }
        }

        [Description("")]
        [DisplayName("表格列的数据类型")]
        [Browsable(true)]
        [Category("Appearance")]
        public string ColumnDataType
        {
            get { return columnDataType; }
            set { columnDataType = value; }
        }

        [Browsable(false)]
        public CustomFont ColumnDataFont
        {
            get { return columnDataFont; }
            set { columnDataFont = value; }
        }

        [Browsable(false)]
        public FormatType FormatType
        {
            get { return formatType; }
            set { formatType = value; }
        }

        [DisplayName("列索引")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public int ColumnIndex
        {
            get { return columnIndex; }
            set { columnIndex = value; }
        }

        [Browsable(false)]
        public ComputeField ComputeFiled
        {
            get { return computeFiled; }
            set { computeFiled = value; }
        }

        [Category("Appearance")]
        [DisplayName("是否为计算字段")]
        [Description("")]
        [Browsable(true)]
        public bool IsComputerFiled
        {
            get { return isComputerFiled; }
            set { isComputerFiled = value; }
        }

        [DisplayName("冻结列")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        public bool Frozen
        {
            get { return frozen; }
            set { frozen = value; }
        }

        [DisplayName("是否是按钮")]
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        public bool IsButton
        {
            get { return isButton; }
            set { isButton = value; }
        }

        [Category("Appearance")]
        [DisplayName("是否是复选框")]
        [Description("")]
        [Browsable(true)]
        public bool IsCheckBox
        {
            get { return isCheckBox; }
            set { isCheckBox = value; }
        }

        [Description("")]
        [Browsable(true)]
        [DisplayName("是否是只读")]
        [Category("Appearance")]
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        [Browsable(false)]
        public CheckBoxProperty CheckBoxProperty
        {
            get { return checkBoxProperty; }
            set { checkBoxProperty = value; }
        }

        /// <summary>
        /// No ComponentModel attributes here, so the property grid shows this with its defaults.
        /// </summary>
        public bool IsComBox
        {
            get { return isComBox; }
            set { isComBox = value; }
        }

        public string ComBoxChoice
        {
            get { return comBoxChoice; }
            set { comBoxChoice = value; }
        }

        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }

        public bool NotSort
        {
            get { return notSort; }
            set { notSort = value; }
        }

        public int SortIndex
        {
            get { return sortIndex; }
            set { sortIndex = value; }
        }

        public string SortType
        {
            get { return sortType; }
            set { sortType = value; }
        }

        [Browsable(true)]
        [DisplayName("配置字段内容是否用PasswordChar代替， 且只能是一个字符")]
        [Category("Appearance")]
        [Description("")]
        public string PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; }
        }

        [Description("")]
        [Category("Appearance")]
        [DisplayName("表示是否是图像字段")]
        [Browsable(true)]
        public bool IsImage
        {
            get { return isImage; }
            set { isImage = value; }
        }

        /// <summary>
        /// Hidden from the grid. Setting it replaces the map that ReadSubXmlNode clears and fills.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, HeadNameImage> ImageDic
        {
            get { return imageDic; }
            set { imageDic = value; }
        }

        public string ImageLayout
        {
            get { return imageLayout; }
            set { imageLayout = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("是否是数字控件")]
        [DisplayName("IsSpin")]
        public bool IsSpin
        {
            get { return isSpin; }
            set { isSpin = value; }
        }

        public SpinProperty SpinProperty
        {
            get { return spinProperty; }
            set { spinProperty = value; }
        }

        /// <summary>
        /// Reads every known column element, collects unknown, blank and default-valued ones, and
        /// when OptimizeFlag is set adds a CLASS element and removes what was collected. Without
        /// the flag the node is left as it was apart from the style append.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Clearing first means a second read of the same node does not keep images from an
            // earlier one.
            imageDic.Clear();
            List<XmlNode> m = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            // Records whether the node already names a class. This decides whether the CLASS step
            // at the end runs.
            bool hasClass = false;
            foreach (XmlNode b in objectXmlNode.ChildNodes)
            {
                string nodeName = b.Name.ToUpper();
                string c = b.InnerText.Trim();
                if (c.StartsWith("\n"))
                {
                    c = c.Substring(1);
                    b.InnerText = c;
                }
                switch (nodeName)
                {
                    case "FIELD":
                        Field = c;
                        break;
                    case "NEWNAME":
                        NewName = c;
                        break;
                    case "KEY":
                        // The column is a key only when the text is exactly 1. For example, "2"
                        // gives false here, whereas ISCOMPUTEFIELD and DETAILKEY use != 0 and
                        // would give true.
                        Key = DTSTools.ConvertToInt(c, 0) == 1;
                        break;
                    case "SORT":
                        sort = DTSTools.ConvertToInt(c, -1);
                        break;
                    case "FROZEN":
                        frozen = DTSTools.ConvertToInt(c, 0) == 1;
                        break;
                    case "SHOWCOMMA":
                        ShowComma = DTSTools.ConvertToInt(c, 0) == 1;
                        break;
                    case "COLUMNWIDTH":
                        // TryParse leaves f at 0 on failure, so "abc" or an empty text sets a
                        // width of 0.
                        int f = 0;
                        int.TryParse(c, out f);
                        ColumnWidth = f;
                        break;
                    case "HEADINGTEXTALIGNMENT":
                        HeadingTextAlignment = c;
                        break;
                    case "HEADINGTEXTCOLOR":
                        headingTextColor = ColorHandler.GetColor(c);
                        break;
                    case "COLUMNDATAALIGNMENT":
                        ColumnDataAlignment = c;
                        break;
                    case "COLUMNDATATYPE":
                        ColumnDataType = c;
                        break;
                    case "COLUMNDATAFONT":
                        // The font is parsed from the whole element, so its own child elements are
                        // read by CustomFont.
                        ColumnDataFont = new CustomFont(b, objectGuid);
                        // With the flag set, a column font that is not class-based and equals the
                        // table row font in bold, colour, italic, real size and family is dropped
                        // as redundant. For example, a row font of Arial size 9 bold with an
                        // identical column font removes the COLUMNDATAFONT node.
                        if (BaseForm.OptimizeFlag && tableRowFont != null && !columnDataFont.ClassFlag && tableRowFont.Bold == columnDataFont.Bold && tableRowFont.Color == columnDataFont.Color && tableRowFont.Italic == columnDataFont.Italic && tableRowFont.RealSize == columnDataFont.RealSize && tableRowFont.FontFamilyName == columnDataFont.FontFamilyName && !m.Contains(b))
                        {
                            m.Add(b);
                        }
                        break;
                    case "REDRAWCELL":
                        redrawCell = new CustomRedrawCell(b, objectGuid);
                        break;
                    case "CELLCHANGEDEXECLUA":
                        CellChangedExecLua = c;
                        break;
                    case "FORMATTYPE":
                        FormatType = new FormatType(b, objectGuid);
                        break;
                    case "COLUMNINDEX":
                        int g = 0;
                        int.TryParse(c, out g);
                        ColumnIndex = g;
                        break;
                    case "COMPUTEFIELD":
                        ComputeFiled = new ComputeField(b, objectGuid);
                        break;
                    case "ISCOMPUTEFIELD":
                        // Any nonzero number counts as true, and a false value is dropped under
                        // the flag because it adds nothing.
                        IsComputerFiled = DTSTools.ConvertToInt(c, 0) != 0;
                        if (BaseForm.OptimizeFlag && !IsComputerFiled && !m.Contains(b))
                        {
                            m.Add(b);
                        }
                        break;
                    case "DETAILKEY":
                        detailKey = DTSTools.ConvertToInt(c, 0) != 0;
                        if (BaseForm.OptimizeFlag && !DetailKey && !m.Contains(b))
                        {
                            m.Add(b);
                        }
                        break;
                    case "ISBUTTON":
                        // Like ISCHECKBOX, ISCOMBOX, NOTSORT and ISIMAGE, only an exact 1 counts
                        // as true. A false value is pruned when the flag is set.
                        isButton = DTSTools.ConvertToInt(c, 0) == 1;
                        if (BaseForm.OptimizeFlag && !IsButton && !m.Contains(b))
                        {
                            m.Add(b);
                        }
                        break;
                    case "ISCHECKBOX":
                        IsCheckBox = DTSTools.ConvertToInt(c, 0) == 1;
                        if (BaseForm.OptimizeFlag && !IsCheckBox && !m.Contains(b))
                        {
                            m.Add(b);
                        }
                        break;
                    case "ISREADONLY":
                        // Records that read-only was set explicitly, even when the value is 0, so
                        // the node is kept whatever its value.
                        isDefineReadOnly = true;
                        isReadOnly = DTSTools.ConvertToInt(c, 0) == 1;
                        break;
                    case "CHECKBOXPROPERTY":
                        CheckBoxProperty = new CheckBoxProperty(b, objectGuid);
                        break;
                    case "ISCOMBOX":
                        isComBox = DTSTools.ConvertToInt(c, 0) == 1;
                        if (BaseForm.OptimizeFlag && !IsComBox && !m.Contains(b))
                        {
                            m.Add(b);
                        }
                        break;
                    case "COMBOXCHOICE":
                        comBoxChoice = c;
                        break;
                    case "NOTSORT":
                        notSort = DTSTools.ConvertToInt(c, 0) == 1;
                        if (BaseForm.OptimizeFlag && !NotSort && !m.Contains(b))
                        {
                            m.Add(b);
                        }
                        break;
                    case "SORTINDEX":
                        sortIndex = DTSTools.ConvertToInt(c, -1);
                        break;
                    case "SORTTYPE":
                        sortType = c;
                        break;
                    case "PASSWORDCHAR":
                        // Accepted only when the trimmed text is exactly one character. "**" or an
                        // empty text leaves passwordChar unchanged, null by default.
                        if (c.Length != 1)
                        {
                            break;
                        }
                        passwordChar = c;
                        break;
                    case "ISIMAGE":
                        isImage = DTSTools.ConvertToInt(c, 0) == 1;
                        if (BaseForm.OptimizeFlag && !isImage && !m.Contains(b))
                        {
                            m.Add(b);
                        }
                        break;
                    case "IMAGELIST":
                        // Walks the IMAGELIST children. Only IMAGE entries are used, and other
                        // children inside the list are neither read nor removed.
                        foreach (XmlNode imageNode in b.ChildNodes)
                        {
                            string imageNodeName = imageNode.Name.ToUpper();
                            string imageText = imageNode.InnerText.Trim();
                            if (imageText.StartsWith("\n"))
                            {
                                imageText = imageText.Substring(1);
                                imageNode.InnerText = imageText;
                            }
                            switch (imageNodeName)
                            {
                                case "IMAGE":
                                    HeadNameImage hni = new HeadNameImage(imageNode, objectGuid);
                                    // Entries whose Name is null are skipped. A later image with
                                    // the same name replaces an earlier one in the map.
                                    if (hni != null && hni.Name != null)
                                    {
                                        imageDic[hni.Name] = hni;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "IMAGELAYOUT":
                        imageLayout = c;
                        break;
                    case "ISSPIN":
                        isSpin = DTSTools.ConvertToInt(c, 0) == 1;
                        break;
                    case "SPINPROPERTY":
                        // Uses the ObjectGuid property, which returns the same objectGuid field
                        // the other cases use.
                        spinProperty = new SpinProperty(b, ObjectGuid);
                        break;
                    // CLASS is kept and only marks that the node already has a class.
                    case "CLASS":
                        hasClass = true;
                        break;
                    default:
                        // Unknown element, text and whitespace nodes are scheduled, but XML
                        // comments are not. They are removed only if the flag is set.
                        if ((b.NodeType != XmlNodeType.Comment) && !m.Contains(b))
                            m.Add(b);
                        break;
                }
                // Under the flag a blank child is dropped whatever its name, including a blank
                // CLASS.
                if (BaseForm.OptimizeFlag && b.InnerText.Trim() == string.Empty && !m.Contains(b))
                {
                    m.Add(b);
                }
            }
            // Both the CLASS step and the removal depend on the flag, so without it the collected
            // nodes stay in the XML.
            if (BaseForm.OptimizeFlag)
            {
                // Only a node without a CLASS child gets one. Its alignment and data-type elements
                // are then turned into style text.
                if (!hasClass)
                {
                    // The element is created from the XmlDocument held by the handler for this
                    // guid. AppendChild accepts only a node owned by the same document as the
                    // parent.
                    XmlNode classNode = BaseForm.GetXmlHandler(objectGuid).xmlDoc.CreateNode(XmlNodeType.Element, "CLASS", "");
                    objectXmlNode.AppendChild(classNode);
                    // Schedules the three style elements for removal. Their values are carried
                    // over in styleText, built below from the already-read fields.
                    foreach (XmlNode child in objectXmlNode.ChildNodes)
                    {
                        string childName = child.Name.ToUpper();
                        if (childName == "HEADINGTEXTALIGNMENT" || childName == "COLUMNDATAALIGNMENT" || childName == "COLUMNDATATYPE")
                        {
                            if (!m.Contains(child))
                            {
                                m.Add(child);
                            }
                        }
                    }
                    StringBuilder styleText = new StringBuilder();
                    // Heading alignment is written only when non-empty, while the other two are
                    // always written. For example, an empty heading alignment with "LEFT" and an
                    // empty type gives
                    // "<COLUMNDATAALIGNMENT>LEFT</COLUMNDATAALIGNMENT>\n<COLUMNDATATYPE></COLUMNDATATYPE>\n".
                    if (headingTextAlignment != string.Empty)
                    {
                        styleText.Append("<HEADINGTEXTALIGNMENT>" + headingTextAlignment + "</HEADINGTEXTALIGNMENT>\n");
                    }
                    styleText.Append("<COLUMNDATAALIGNMENT>" + columnDataAlignment + "</COLUMNDATAALIGNMENT>\n");
                    styleText.Append("<COLUMNDATATYPE>" + columnDataType + "</COLUMNDATATYPE>\n");
                    // Passes the built text, the guid, the new CLASS node and the kind "HeadName"
                    // to the handler for this guid.
                    BaseForm.GetXmlHandler(objectGuid).InsteadStyleNode(styleText, objectGuid, classNode, "HeadName");
                }
                // Runs after the CLASS step, so the style elements scheduled there are removed
                // together with the rest.
                foreach (XmlNode removeNode in m)
                {
                    objectXmlNode.RemoveChild(removeNode);
                }
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
