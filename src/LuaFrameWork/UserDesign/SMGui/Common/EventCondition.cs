/*
 * Loads one event condition control definition from XML into an object edited in a property grid,
 * and mirrors each recognised element as an entry in a tree under objectTreeNode. The node
 * constructor calls ReadSubXmlNode, which walks the element's direct children in order. When that
 * walk meets CLASS, it fetches a shared style through Tools.AppendStyleToXml and runs
 * ReadStyleXmlNode on it at that point, with readingClassStyle set so that the style pass leaves
 * registration to the outer read. After all children, an object whose DisplayType is 21 is
 * recorded by Name in the per-workspace ComboBoxCondition table of the XmlHandler singleton.
 * SetPropertiesReadOnly switches editability for most properties and is called with false before
 * each inline read.
 */
namespace UserDesign.SMGui.Common
{
    using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using UserDesign.SMGui.Utils;

    /// <summary>
    /// Most fields start null, false or 0 and stay so when their element is absent. The exceptions
    /// are Visible, CtrlEnable and AllowNull, which start true; TextAlign, which starts as Center;
    /// DisplayType, which starts as -1; and several strings that start empty.
    /// </summary>
    [Serializable]
    public class EventCondition : IXmlObject
    {
        /// <summary>
        /// Starts as empty text rather than null, so an object with neither EXECUTELUA nor ONCLICK
        /// exposes empty text here.
        /// </summary>
        private string executeLua = string.Empty;
        private string outEventField;
        private bool autoSize;
        private Color backColor = Color.Empty;
        private bool modifyColorByZero;
        private int maxLength;
        private bool alwaysEquals;
        private string panelName;
        private string groupBoxName;
        private bool realTimeCheck;
        private string controlName;
        [ReadOnly(false), Browsable(false)]
        private CommonProperty label;
        private string name;
        /// <summary>
        /// -1 marks an object whose DISPLAYTYPE was never read. A DISPLAYTYPE whose text does not
        /// convert becomes the fallback 0, so -1 and 0 stay distinguishable.
        /// </summary>
        private int displayType = -1;
        private string comboxChoice;
        private string value;
        /// <summary>
        /// Null until a read creates it. ReadSubXmlNode always replaces it with a new list, while
        /// ReadStyleXmlNode creates one only when it is still null and otherwise appends.
        /// </summary>
        private List<ComboxItemColor> comboxItemColorList;
        private TemperatureProperty temProperty;
        private Position position;
        /// <summary>
        /// visible, ctrlEnable and allowNull start true, so a definition without those elements
        /// gives a visible, enabled control whose AllowNull is true.
        /// </summary>
        private bool visible = true;
        private bool ctrlEnable = true;
        private string applyObject;
        private string property;
        private string applyObjectScope;
        private SpinProperty spinProperty;
        private CheckBoxProperty checkBoxProperty;
        private string displayName;
        private string tabPageIndex;
        /// <summary>
        /// Follows the same lifetime as comboxItemColorList: null at first, renewed by each inline
        /// read, appended to by a style.
        /// </summary>
        private List<CustomTabPageInfo> tabPageInfo;
        private InEventInfo referenceInEvent;
        private ReferenceEvent referenceEvent;
        private bool allowNull = true;
        private CustomFont font;
        private string formatType;
        private bool showRMB;
        private string regularExpression = string.Empty;
        private string errorMessage = string.Empty;
        /// <summary>
        /// Stays Center until a TEXTALIGN element names left, center or right in any letter case.
        /// </summary>
        private HorizontalAlignment textAlign = HorizontalAlignment.Center;
        private bool filtrate;
        private bool subBit;
        private RadioButtonProperty radioButtonProperty;
        /// <summary>
        /// Holds the style name from CLASS. It is set only when IsClassChange is false at the
        /// moment CLASS is read.
        /// </summary>
        private string class_class;

        /// <summary>
        /// Read through DTSTools.ConvertToInt in both passes, so unparsable text becomes 0.
        /// </summary>
        private int borderStyle;
        private bool dockStyleFill;

        /// <summary>
        /// src, sizeMode and passwordChar are set only from the object's own elements.
        /// ReadStyleXmlNode has no case for SRC, SIZEMODE or PASSWORDCHAR, so a style cannot change
        /// them.
        /// </summary>
        private string src = string.Empty;
        private string sizeMode = string.Empty;
        private string passwordChar = string.Empty;
        /// <summary>
        /// True only while a CLASS style is being read inside ReadSubXmlNode, so that
        /// ReadStyleXmlNode leaves drop-down registration to the outer read. If the style pass
        /// throws, the flag is not reset.
        /// </summary>
        private bool readingClassStyle;

        /// <summary>
        /// Leaves an, objectTreeNode and both lists unset. No reading happens until ReadSubXmlNode
        /// or ReadStyleXmlNode is called, and ReadSubXmlNode returns at once while an is null.
        /// </summary>
        public EventCondition()
        {
        }

        /// <summary>
        /// Clears IsClassChange before reading so that a CLASS child is applied on this first read.
        /// </summary>
        public EventCondition(XmlNode node, CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            // objectTreeNode is stored before the read because every recognised child adds an
            // entry under it. A null tree node here fails at the first recognised child.
            this.ReadSubXmlNode();
        }

        [ReadOnly(false)]
        public string ExecuteLua
        {
            get
            {
                return this.executeLua;
            }
            set
            {
                this.executeLua = value;
            }
        }

        /// <summary>
        /// OutEventField, AutoSize, ModifyColorByZero, MaxLength, AlwaysEquals and PanelName are
        /// written directly to their fields by the inline read and through these properties by the
        /// style pass. The setters are plain assignments, so both paths give the same value.
        /// </summary>
        [ReadOnly(false)]
        public string OutEventField
        {
            get
            {
                return this.outEventField;
            }
            set
            {
                this.outEventField = value;
            }
        }

        [ReadOnly(false)]
        public bool AutoSize
        {
            get
            {
                return this.autoSize;
            }
            set
            {
                this.autoSize = value;
            }
        }

        [ReadOnly(false)]
        public bool ModifyColorByZero
        {
            get
            {
                return this.modifyColorByZero;
            }
            set
            {
                this.modifyColorByZero = value;
            }
        }

        /// <summary>
        /// Unparsable text and "0" both end as 0 here, so the two cannot be told apart after
        /// reading.
        /// </summary>
        [ReadOnly(false)]
        public int MaxLength
        {
            get
            {
                return this.maxLength;
            }
            set
            {
                this.maxLength = value;
            }
        }

        [ReadOnly(false)]
        public bool AlwaysEquals
        {
            get
            {
                return this.alwaysEquals;
            }
            set
            {
                this.alwaysEquals = value;
            }
        }

        [ReadOnly(false)]
        public string PanelName
        {
            get
            {
                return this.panelName;
            }
            set
            {
                this.panelName = value;
            }
        }

        /// <summary>
        /// An inline GROUPBOXNAME also copies into a Label read earlier, but setting this property
        /// directly does not touch Label.
        /// </summary>
        [ReadOnly(false)]
        public string GroupBoxName
        {
            get
            {
                return this.groupBoxName;
            }
            set
            {
                this.groupBoxName = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps this out of the property grid even though DisplayName and
        /// Category are given. It is still read from XML in both passes and is included in
        /// SetPropertiesReadOnly.
        /// </summary>
        [ReadOnly(false), Browsable(false), Description("True：一边输入一边检查;False：输完再检查"), DisplayName("RealTimeCheck"), Category("Appearance")]
        public bool RealTimeCheck
        {
            get
            {
                return this.realTimeCheck;
            }
            set
            {
                this.realTimeCheck = value;
            }
        }

        /// <summary>
        /// Color.Empty until a BACKCOLOR element is read. A style BACKCOLOR replaces an inline one
        /// read before CLASS.
        /// </summary>
        [ReadOnly(false)]
        public Color BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                this.backColor = value;
            }
        }
        [ReadOnly(false)]
        public string ControlName
        {
            get
            {
                return controlName;
            }
            set
            {
                controlName = value;
            }
        }

        /// <summary>
        /// Replaced as a whole by each LABEL element, inline or in a style, so the last LABEL read
        /// decides every label setting.
        /// </summary>
        public CommonProperty Label
        {
            get
            {
                return this.label;
            }
            set
            {
                this.label = value;
            }
        }

        [Description("数据控件的数据源"), ReadOnly(false), DisplayName("Name"), Category("Appearance"), Browsable(true)]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// A plain int rather than the DisplayType enum, which names only 6 and 11. Other numbers,
        /// such as 21, pass through unchanged, and 21 triggers drop-down registration after a read.
        /// </summary>
        [Category("Appearance"), Description("控件的类型"), Browsable(true), ReadOnly(false), DisplayName("DisplayType")]
        public int DisplayType
        {
            get
            {
                return this.displayType;
            }
            set
            {
                this.displayType = value;
            }
        }

        [Category("Appearance"), ReadOnly(false), DisplayName("ComboxChoice"), Browsable(true), Description("下拉控件选项")]
        public string ComboxChoice
        {
            get
            {
                return this.comboxChoice;
            }
            set
            {
                this.comboxChoice = value;
            }
        }

        /// <summary>
        /// Both passes trim element text, so leading and trailing spaces in a VALUE element are
        /// lost; this holds for every string read here.
        /// </summary>
        [Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("Value"), Description("控件的值")]
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {

                this.value = value;
            }
        }
        /// <summary>
        /// The public setter can replace the list. A null set here is recreated by the next read.
        /// </summary>
        [Browsable(false), ReadOnly(false)]
        public List<ComboxItemColor> ComboxItemColorList
        {
            get
            {
                return this.comboxItemColorList;
            }
            set
            {
                this.comboxItemColorList = value;
            }
        }

        [ReadOnly(false), Browsable(false)]
        public TemperatureProperty TemProperty
        {
            get
            {
                return this.temProperty;
            }
            set
            {
                this.temProperty = value;
            }
        }

        /// <summary>
        /// Holds the object built from the latest POSITION element. A style POSITION discards an
        /// inline one entirely instead of merging their settings.
        /// </summary>
        [Browsable(false), ReadOnly(false)]
        public Position Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        [Browsable(true), ReadOnly(false), Description("输入框是否可见"), DisplayName("Visible"), Category("Appearance")]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
            }
        }

        [Browsable(true), ReadOnly(false), DisplayName("CtrlEnable"), Category("Appearance"), Description("是否可用")]
        public bool CtrlEnable
        {
            get
            {
                return this.ctrlEnable;
            }
            set
            {
                this.ctrlEnable = value;
            }
        }

        [ReadOnly(false), Category("Appearance"), Description("响应对象"), DisplayName("ApplyObject"), Browsable(true)]
        public string ApplyObject
        {
            get
            {
                return this.applyObject;
            }
            set
            {
                this.applyObject = value;
            }
        }
        [ReadOnly(false), Category("Appearance"), Browsable(true), Description("设置的属性"), DisplayName("Property")]
        public string Property
        {
            get
            {
                return this.property;
            }
            set
            {
                this.property = value;
            }
        }

        [ReadOnly(false), Description("选中的图像或表格"), DisplayName("ApplyObjectScope"), Browsable(true), Category("Appearance")]
        public string ApplyObjectScope
        {
            get
            {
                return this.applyObjectScope;
            }
            set
            {
                this.applyObjectScope = value;
            }
        }

        /// <summary>
        /// Like the other nested groups (Label, CheckBoxProperty, Position, ReferenceInEvent,
        /// ReferenceEvent, Font, RadioButtonProperty and TemProperty), it stays null when its
        /// element is absent. Each later element of the same tag replaces the object whole.
        /// </summary>
        [Browsable(false), ReadOnly(false)]
        public SpinProperty SpinProperty
        {
            get
            {
                return this.spinProperty;
            }
            set
            {
                this.spinProperty = value;
            }
        }

        [Browsable(false), ReadOnly(false)]
        public CheckBoxProperty CheckBoxProperty
        {
            get
            {
                return this.checkBoxProperty;
            }
            set
            {
                this.checkBoxProperty = value;
            }
        }

        /// <summary>
        /// Separate from Name: Name is the key used for drop-down registration, while this holds
        /// the text of DISPLAYNAME.
        /// </summary>
        [Description("显示名称"), ReadOnly(false), DisplayName("DisplayName"), Browsable(true), Category("Appearance")]
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        /// Kept as text and not parsed as a number during the read.
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("对应的Tab索引"), Category("Appearance"), DisplayName("TabPageIndex")]
        public string TabPageIndex
        {
            get
            {
                return this.tabPageIndex;
            }
            set
            {
                this.tabPageIndex = value;
            }
        }

        /// <summary>
        /// Entries follow the point at which each TABPAGE is met. For example, TABPAGE a, then
        /// CLASS whose style holds TABPAGE s, then TABPAGE b gives a, s, b.
        /// </summary>
        [Browsable(false), ReadOnly(false)]
        public List<CustomTabPageInfo> TabPageInfo
        {
            get
            {
                return this.tabPageInfo;
            }
            set
            {
                this.tabPageInfo = value;
            }
        }

        [Browsable(false), ReadOnly(false)]
        public InEventInfo ReferenceInEvent
        {
            get
            {
                return this.referenceInEvent;
            }
            set
            {
                this.referenceInEvent = value;
            }
        }

        [ReadOnly(false), Browsable(false)]
        public ReferenceEvent ReferenceEvent
        {
            get
            {
                return this.referenceEvent;
            }
            set
            {
                this.referenceEvent = value;
            }
        }

        [Browsable(true), ReadOnly(false), Description("允许为空"), DisplayName("AllowNull"), Category("Appearance")]
        public bool AllowNull
        {
            get
            {
                return this.allowNull;
            }
            set
            {
                this.allowNull = value;
            }
        }

        [ReadOnly(false), Browsable(false)]
        public CustomFont Font
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
            }
        }

        [ReadOnly(false), Browsable(true), Description("格式化配置"), Category("Appearance"), DisplayName("FormatType")]
        public string FormatType
        {
            get
            {
                return this.formatType;
            }
            set
            {
                this.formatType = value;
            }
        }

        /// <summary>
        /// Cleared at the start of each inline read and again at the start of each style pass. It
        /// ends true only when a SHOWRMB element with 1 is read after the most recent clearing.
        /// </summary>
        [Category("Appearance"), DisplayName("ShowRMB"), Browsable(true), Description("显示人民币大写提示框"), ReadOnly(false)]
        public bool ShowRMB
        {
            get
            {
                return this.showRMB;
            }
            set
            {
                this.showRMB = value;
            }
        }

        /// <summary>
        /// Starts as empty text rather than null. The pattern is only stored during the read and is
        /// not compiled or checked.
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("正则表达式"), Category("Appearance"), DisplayName("RegularExpression")]
        public string RegularExpression
        {
            get
            {
                return this.regularExpression;
            }
            set
            {
                this.regularExpression = value;
            }
        }

        [Category("Appearance"), ReadOnly(false), Description("错误提示内容"), Browsable(true), DisplayName("ErrorMessage")]
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }

        [Browsable(true), Category("Appearance"), Description("文字排列"), DisplayName("TextAlign"), ReadOnly(false)]
        public HorizontalAlignment TextAlign
        {
            get
            {
                return this.textAlign;
            }
            set
            {
                this.textAlign = value;
            }
        }

        [ReadOnly(false), Browsable(true), Category("Appearance"), Description("下拉列表过滤配置"), DisplayName("Filtrate")]
        public bool Filtrate
        {
            get
            {
                return this.filtrate;
            }
            set
            {
                this.filtrate = value;
            }
        }

        [DisplayName("SubBit"), Browsable(true), ReadOnly(false), Description("是否支持千分位显示"), Category("Appearance")]
        public bool SubBit
        {
            get
            {
                return this.subBit;
            }
            set
            {
                this.subBit = value;
            }
        }

        /// <summary>
        /// Unlike the other nested group properties, this one is Browsable(true), so the property
        /// grid shows it.
        /// </summary>
        [ReadOnly(false), Category("Appearance"), Browsable(true), Description("单选按钮属性设置"), DisplayName("RadioButtonProperty")]
        public RadioButtonProperty RadioButtonProperty
        {
            get
            {
                return this.radioButtonProperty;
            }
            set
            {
                this.radioButtonProperty = value;
            }
        }
        /// <summary>
        /// Setting this in code does not apply a style. A style is fetched and merged only when
        /// ReadSubXmlNode reads a CLASS element.
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("样式名称"), Category("Appearance"), DisplayName("Class")]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return this.class_class;
            }
            set
            {
                this.class_class = value;
            }
        }

        [ReadOnly(false), Category("Appearance"), Description("边框样式"), Browsable(true), DisplayName("BorderStyle")]
        public int BorderStyle
        {
            get
            {
                return this.borderStyle;
            }
            set
            {
                this.borderStyle = value;
            }
        }

        [Browsable(true), ReadOnly(false), DisplayName("DockStyleFill"), Description("控件是否自动充满面板"), Category("Appearance")]
        public bool DockStyleFill
        {
            get
            {
                return this.dockStyleFill;
            }
            set
            {
                this.dockStyleFill = value;
            }
        }
        [DisplayName("图片相对路径"), Description(""), Category("Appearance"), Browsable(true)]
        public string Src
        {
            get
            {
                return this.src;
            }
            set
            {
                this.src = value;
            }
        }
        [Browsable(true), DisplayName("图片尺寸模型"), Description(""), Category("Appearance")]
        public string SizeMode
        {
            get
            {
                return this.sizeMode;
            }
            set
            {
                this.sizeMode = value;
            }
        }

        /// <summary>
        /// Holds the trimmed PASSWORDCHAR text with no length check and carries no property grid
        /// attributes.
        /// </summary>
        public string PasswordChar
        {
            get
            {
                return this.passwordChar;
            }
            set
            {
                this.passwordChar = value;
            }
        }

        /// <summary>
        /// Fills this object and adds one entry per recognised child element under objectTreeNode.
        /// Child elements are read in document order, and when a tag repeats, the later one
        /// overwrites single-valued fields. A null node returns at once, leaving the lists and
        /// ShowRMB untouched.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (this.an == null)
            {
                return;
            }
            // Both lists are rebuilt on every read, so entries from an earlier read never carry
            // over. ShowRMB is reset so that a definition without a SHOWRMB element ends up false.
            ComboxItemColorList = new List<ComboxItemColor>();
            TabPageInfo = new List<CustomTabPageInfo>();
            ShowRMB = false;
            // Every listed property is made editable again before reading, whatever state a
            // previous call left.
            this.SetPropertiesReadOnly(false);

            // Only direct children are visited. Elements nested inside LABEL, FONT and the other
            // groups are passed whole to the property objects built from them.
            foreach (XmlNode node in this.an.ChildNodes)
            {
                // Tag matching is case-insensitive; "displayType" and "DISPLAYTYPE" land in the
                // same case.
                var nodeName = node.Name.ToUpper();
                // Values are trimmed before parsing, so " 1 " counts as 1 for the integer flags
                // below.
                var innerText = node.InnerText.Trim();
                if (innerText.StartsWith("\n"))
                {
                    //Note: 字符串"&#x0d;&#x0a;"的打印结果为"\n"....
                    innerText = innerText.Substring(1);
                }
                // Unrecognised tags fall to default and leave no tree entry. Each recognised
                // simple tag adds an entry every time it appears, so two NAME elements give two
                // Name entries while Name keeps the second value.
                switch (nodeName)
                {
                    // PAGESIZE is accepted here and ignored, so it adds no tree entry.
                    case "PAGESIZE":
                        break;
                    case "LABEL":
                        {
                            // The group's tree node is added under objectTreeNode first and then
                            // handed, with the whole element, to the CommonProperty constructor. A
                            // later LABEL replaces Label but leaves this earlier tree node in
                            // place.
                            CustomTreeNode labelTreeNode = new CustomTreeNode("Label");
                            this.objectTreeNode.Nodes.Add(labelTreeNode);
                            // A GROUPBOXNAME element copies its value into Label only if LABEL
                            // came earlier in the document. If LABEL comes later, the label keeps
                            // whatever its own element holds.
                            this.Label = new CommonProperty(node, labelTreeNode);
                        }
                        break;
                    case "NAME":
                        this.Name = innerText;
                        this.objectTreeNode.Nodes.Add("Name");
                        break;
                    case "DISPLAYTYPE":
                        this.DisplayType = DTSTools.ConvertToInt(innerText, 0);
                        this.objectTreeNode.Nodes.Add("DisplayType");
                        break;
                    case "SHOWRMB":
                        // Integer flags are true only for exactly 1. Values such as 2, "true" or
                        // text that does not parse give false, with 0 passed as the fallback
                        // value.
                        this.ShowRMB = DTSTools.ConvertToInt(innerText, 0) == 1;
                        this.objectTreeNode.Nodes.Add("ShowRMB");
                        break;
                    case "ERRORMESSAGE":
                        this.ErrorMessage = innerText;
                        this.objectTreeNode.Nodes.Add("ErrorMessage");
                        break;
                    case "REGULAREXPRESSION":
                        this.RegularExpression = innerText;
                        this.objectTreeNode.Nodes.Add("RegularExpression");
                        break;
                    case "TEXTALIGN":
                        // An unknown or empty alignment leaves TextAlign as it was, which is
                        // Center unless set earlier.
                        switch (innerText.ToLower())
                        {
                            case "left":
                                this.TextAlign = HorizontalAlignment.Left;
                                break;
                            case "center":
                                this.TextAlign = HorizontalAlignment.Center;
                                break;
                            case "right":
                                this.TextAlign = HorizontalAlignment.Right;
                                break;
                        }
                        // The TextAlign entry is added even when the text matched none of the
                        // three alignments.
                        this.objectTreeNode.Nodes.Add("TextAlign");
                        break;
                    case "SPINPROPERTY":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("SpinProperty");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            this.SpinProperty = new SpinProperty(node, treeNode);
                        }
                        break;
                    case "CHECKBOXPROPERTY":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("CheckBoxProperty");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            this.CheckBoxProperty = new CheckBoxProperty(node, treeNode);
                        }
                        break;
                    case "COMBOXCHOICE":
                        // The choice text is kept as one string; nothing here splits it into
                        // items.
                        this.ComboxChoice = innerText;
                        this.objectTreeNode.Nodes.Add("ComboxChoice");
                        break;
                    case "COMBOXITEMCOLOR":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("ComboxItemColor");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            // Each COMBOXITEMCOLOR element appends one entry with its own tree
                            // node, so repeated elements accumulate instead of replacing.
                            ComboxItemColorList.Add(new ComboxItemColor(node, treeNode));
                        }
                        break;
                    case "VALUE":
                        this.Value = innerText;
                        this.objectTreeNode.Nodes.Add("Value");
                        break;
                    case "POSITION":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("Position");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            this.Position = new Position(node, treeNode);
                        }
                        break;
                    case "VISIBLE":
                        // An empty VISIBLE element means visible. This differs from CTRLENABLE
                        // below, where empty means disabled.
                        if (innerText.Length == 0)
                        {
                            Visible = true;
                        }
                        else
                        {
                            // Any non-empty text other than 1 hides the control, for example
                            // "true" or "2".
                            Visible = DTSTools.ConvertToInt(innerText, 0) == 1;
                        }
                        this.objectTreeNode.Nodes.Add("Visible");
                        break;
                    case "CTRLENABLE":
                        // An empty CTRLENABLE element disables the control, although the field
                        // default is true when the element is absent. For example: absent gives
                        // true, empty gives false and "1" gives true.
                        if (innerText.Length == 0)
                        {
                            CtrlEnable = false;
                        }
                        else
                        {
                            CtrlEnable = DTSTools.ConvertToInt(innerText, 0) == 1;
                        }
                        this.objectTreeNode.Nodes.Add("CtrlEnable");
                        break;
                    case "APPLYOBJECT":
                        this.ApplyObject = innerText;
                        this.objectTreeNode.Nodes.Add("ApplyObject");
                        break;
                    case "PROPERTY":
                        this.Property = innerText;
                        this.objectTreeNode.Nodes.Add("Property");
                        break;
                    case "APPLYOBJECTSCOPE":
                        this.ApplyObjectScope = innerText;
                        this.objectTreeNode.Nodes.Add("ApplyObjectScope");
                        break;
                    case "DISPLAYNAME":
                        this.DisplayName = innerText;
                        this.objectTreeNode.Nodes.Add("DisplayName");
                        break;
                    case "TABPAGEINDEX":
                        this.TabPageIndex = innerText;
                        this.objectTreeNode.Nodes.Add("TabPageIndex");
                        break;
                    case "TABPAGE":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("TabPage");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            // Repeated TABPAGE elements accumulate in TabPageInfo in document
                            // order.
                            TabPageInfo.Add(new CustomTabPageInfo(node, treeNode));
                        }
                        break;
                    case "REFERENCEINEVENT":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("ReferenceInEvent");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            this.ReferenceInEvent = new InEventInfo(node, treeNode);
                        }
                        break;
                    case "REFERENCEEVENT":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("ReferenceEvent");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            this.ReferenceEvent = new ReferenceEvent(node, treeNode);
                        }
                        break;
                    case "ALLOWNULL":
                        // Only the exact text "0" turns AllowNull off. Empty text, "false" or "00"
                        // all leave it true.
                        this.AllowNull = !innerText.Equals("0");
                        this.objectTreeNode.Nodes.Add("AllowNull");
                        break;
                    case "FONT":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("Font");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            this.Font = new CustomFont(node, treeNode);
                        }
                        break;
                    case "FORMATTYPE":
                        this.FormatType = innerText;
                        this.objectTreeNode.Nodes.Add("FormatType");
                        break;
                    case "FILTRATE":
                        // Filtrate, SubBit, AutoSize, RealTimeCheck, AlwaysEquals,
                        // ModifyColorByZero and DockStyleFill all follow the same exactly-1 rule
                        // as SHOWRMB, in both passes.
                        this.Filtrate = DTSTools.ConvertToInt(innerText, 0) == 1;
                        this.objectTreeNode.Nodes.Add("Filtrate");
                        break;
                    case "SUBBIT":
                        this.SubBit = DTSTools.ConvertToInt(innerText, 0) == 1;
                        this.objectTreeNode.Nodes.Add("SubBit");
                        break;
                    case "GROUPBOXNAME":
                        // Writes the field directly and mirrors the value to an already-read
                        // Label, as noted for LABEL above.
                        this.groupBoxName = innerText;
                        this.objectTreeNode.Nodes.Add("GroupBoxName");
                        if (Label != null)
                        {
                            Label.GroupBoxName = this.groupBoxName;
                        }
                        break;
                    case "OUTEVENTFIELD":
                        // From here on, several cases write the backing field instead of the
                        // property. The setters are plain assignments, so the result is the same.
                        this.outEventField = innerText;
                        this.objectTreeNode.Nodes.Add("OutEventField");
                        break;
                    case "AUTOSIZE":
                        this.autoSize = DTSTools.ConvertToInt(innerText, 0) == 1;
                        this.objectTreeNode.Nodes.Add("AutoSize");
                        break;
                    case "BACKCOLOR":
                        // An empty or unrecognised color text becomes whatever
                        // ColorHandler.GetColor returns for it.
                        this.backColor = ColorHandler.GetColor(innerText);
                        this.objectTreeNode.Nodes.Add("BackColor");
                        break;
                    case "REALTIMECHECK":
                        this.realTimeCheck = DTSTools.ConvertToInt(innerText, 0) == 1;
                        this.objectTreeNode.Nodes.Add("RealTimeCheck");
                        break;
                    case "MAXLENGTH":
                        this.maxLength = DTSTools.ConvertToInt(innerText, 0);
                        this.objectTreeNode.Nodes.Add("MaxLength");
                        break;
                    case "ALWAYSEQUALS":
                        this.alwaysEquals = DTSTools.ConvertToInt(innerText, 0) == 1;
                        this.objectTreeNode.Nodes.Add("AlwaysEquals");
                        break;

                    case "PANELNAME":
                        this.panelName = innerText;
                        this.objectTreeNode.Nodes.Add("PanelName");
                        break;
                    // BORDERSTYLE is stored without a tree entry here, unlike in ReadStyleXmlNode.
                    case "BORDERSTYLE":
                        this.borderStyle = DTSTools.ConvertToInt(innerText, 0);
                        break;
                    case "CONTROLNAME":
                        this.ControlName = innerText;
                        this.objectTreeNode.Nodes.Add("ControlName");
                        break;
                    // EXECUTELUA and ONCLICK feed the same field and tree label, so whichever
                    // appears last in the document wins.
                    case "EXECUTELUA":
                    case "ONCLICK":
                        this.executeLua = innerText;
                        this.objectTreeNode.Nodes.Add("ExecuteLua");
                        break;
                    case "MODIFYCOLORBYZERO":
                        this.modifyColorByZero = DTSTools.ConvertToInt(innerText, 0) == 1;
                        this.objectTreeNode.Nodes.Add("ModifyColorByZero");
                        break;
                    case "RADIOBUTTONPROPERTY":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("RadioButtonProperty");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            this.radioButtonProperty = new RadioButtonProperty(node, treeNode);
                        }
                        break;
                    // The style is merged at the point where CLASS appears. Elements before CLASS
                    // can be overwritten by the style, and elements after it overwrite the style's
                    // values, so moving CLASS within the XML changes the result.
                    case "CLASS":

                        // Skips the whole style lookup when IsClassChange is set, leaving
                        // Class_class and the style values as they were.
                        if (IsClassChange)
                        {
                            break;
                        }

                        // Worked example: inline Visible=0, then CLASS s, then ErrorMessage=x,
                        // with style s holding Visible=1 and ErrorMessage=y. The result is Visible
                        // true from the style and ErrorMessage x from the later inline element.
                        this.Class_class = innerText;
                        this.objectTreeNode.Nodes.Add("Class");
                        // A null result means no style definition was found, and the object keeps
                        // only its own elements.
                        XmlNode styleNode = Tools.AppendStyleToXml(innerText);
                        if (styleNode != null)
                        {
                            this.StyleObjectXmlNode = styleNode;
                            // The flag is set only for the duration of the nested call. A second
                            // CLASS element repeats the lookup, merges its own style at its own
                            // position and leaves Class_class holding the second name.
                            this.readingClassStyle = true;
                            this.ReadStyleXmlNode();
                            this.readingClassStyle = false;
                        }
                        break;
                    case "TEMPERATUREPROPERTY":
                        {
                            CustomTreeNode treeNode = new CustomTreeNode("TemperatureProperty");
                            this.objectTreeNode.Nodes.Add(treeNode);
                            // Unlike the style pass, the inline read builds TemperatureProperty on
                            // the same tree node it adds under objectTreeNode.
                            this.temProperty = new TemperatureProperty(node, treeNode);
                        }
                        break;
                    case "DOCKSTYLEFILL":
                        this.dockStyleFill = DTSTools.ConvertToInt(innerText, 0) == 1;
                        this.objectTreeNode.Nodes.Add("DockStyleFill");
                        break;
                    // SRC, SIZEMODE and PASSWORDCHAR are stored without adding tree entries.
                    case "SRC":
                        this.src = innerText;
                        break;
                    case "SIZEMODE":
                        this.sizeMode = innerText;
                        break;
                    case "PASSWORDCHAR":
                        this.passwordChar = innerText;
                        break;
                    default:
                        break;
                }
            }


            // A display type of 21 registers this object as a drop-down for the current workspace
            // under its Name. Only the first object with a given Name is kept; later ones with the
            // same Name are not registered. The check runs after every child has been read, so
            // DisplayType and Name from both the XML and any style are already final.
            if (DisplayType == 21)
            {
                // Both the table and the workspace id are taken from the XmlHandler singleton at
                // the time of the read, so an object goes into the table of whichever workspace is
                // current then.
                if (!XmlHandler.GetInstance4XML().ComboBoxCondition[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(this.Name))
                {
                    // Stores this object itself, not a copy, so later changes to its fields are
                    // seen through the table.
                    XmlHandler.GetInstance4XML().ComboBoxCondition[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][this.Name] = this;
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
        /// Applies a shared style definition on top of the current values. Unlike ReadSubXmlNode,
        /// it keeps existing list contents and only adds a tree entry when none with that text
        /// exists yet, so a field set by both the object and its style shows once.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // With no style node, nothing changes, including ShowRMB.
            if (this.styleObjectXmlNode == null)
            {
                return;
            }

            // 由样式引用时，comboxItemColorList,tabPageInfo 有可能会为null
            if (this.ComboxItemColorList == null)
            {
                this.ComboxItemColorList = new List<ComboxItemColor>();
            }
            if (this.TabPageInfo == null)
            {
                this.TabPageInfo = new List<CustomTabPageInfo>();
            }
            // ShowRMB is reset again, so a style without SHOWRMB turns off a SHOWRMB=1 read from
            // the object's elements before CLASS.
            this.ShowRMB = false;

            // As in the inline read, only direct children of the style element are visited, and
            // tags are upper-cased, so letter case in the style does not matter.
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                string nodeName = node.Name.ToUpper();
                string innerText = node.InnerText.Trim();
                // Uses the same trimming and leading newline stripping as ReadSubXmlNode, so a
                // style value parses the same way as an inline one.
                if (innerText.StartsWith("\n"))
                {
                    //Note: 字符串"&#x0d;&#x0a;"的打印结果为"\n"....
                    innerText = innerText.Substring(1);
                }
                switch (nodeName)
                {
                    // For nested groups such as this one, an existing entry is removed before the
                    // new one is added and the property object is rebuilt from the style element.
                    case "LABEL":

                        CustomTreeNode labelTreeNode = new CustomTreeNode("Label");
                        // Find with false searches only the direct children of objectTreeNode.
                        if (this.objectTreeNode.Nodes.Find("Label", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("Label", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(labelTreeNode);
                        this.Label = new CommonProperty(node, labelTreeNode);

                        break;
                    case "NAME":
                        // A style Name overwrites an inline Name read before CLASS. This also
                        // changes the key under which a DisplayType 21 object registers once the
                        // read ends.
                        this.Name = innerText;
                        // For simple values the style always overwrites the field, but only adds
                        // the tree entry when it is not already there.
                        if (this.objectTreeNode.Nodes.Find("Name", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Name");
                        }
                        break;
                    case "DISPLAYTYPE":
                        this.DisplayType = DTSTools.ConvertToInt(innerText, 0);
                        if (this.objectTreeNode.Nodes.Find("DisplayType", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("DisplayType");
                        }
                        break;
                    case "SHOWRMB":
                        this.ShowRMB = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("ShowRMB", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ShowRMB");
                        }
                        break;
                    case "ERRORMESSAGE":
                        this.ErrorMessage = innerText;
                        if (this.objectTreeNode.Nodes.Find("ErrorMessage", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ErrorMessage");
                        }
                        break;
                    case "REGULAREXPRESSION":
                        this.RegularExpression = innerText;
                        if (this.objectTreeNode.Nodes.Find("RegularExpression", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("RegularExpression");
                        }
                        break;
                    case "TEXTALIGN":
                        switch (innerText.ToLower())
                        {
                            case "left":
                                this.TextAlign = HorizontalAlignment.Left;
                                break;
                            case "center":
                                this.TextAlign = HorizontalAlignment.Center;
                                break;
                            case "right":
                                this.TextAlign = HorizontalAlignment.Right;
                                break;
                        }
                        if (this.objectTreeNode.Nodes.Find("TextAlign", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("TextAlign");
                        }
                        break;
                    case "SPINPROPERTY":
                        CustomTreeNode spinPropertyTreeNode = new CustomTreeNode("SpinProperty");
                        if (this.objectTreeNode.Nodes.Find("SpinProperty", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("SpinProperty", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(spinPropertyTreeNode);
                        // The spin settings come from the style element alone. An inline
                        // SPINPROPERTY read before CLASS is discarded, not merged.
                        this.SpinProperty = new SpinProperty(node, spinPropertyTreeNode);
                        break;
                    case "CHECKBOXPROPERTY":
                        CustomTreeNode checkBoxPropertyTreeNode = new CustomTreeNode("CheckBoxProperty");
                        if (this.objectTreeNode.Nodes.Find("CheckBoxProperty", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("CheckBoxProperty", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(checkBoxPropertyTreeNode);
                        this.CheckBoxProperty = new CheckBoxProperty(node, checkBoxPropertyTreeNode);
                        break;
                    case "COMBOXCHOICE":
                        this.ComboxChoice = innerText;
                        if (this.objectTreeNode.Nodes.Find("ComboxChoice", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ComboxChoice");
                        }
                        break;
                    case "COMBOXITEMCOLOR":
                        CustomTreeNode comboxItemColorTreeNode = new CustomTreeNode("ComboxItemColor");
                        if (this.objectTreeNode.Nodes.Find("ComboxItemColorList", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("ComboxItemColorList", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(comboxItemColorTreeNode);
                        // Appends to the list kept from the inline read, so both inline and style
                        // entries stay. For example, two inline COMBOXITEMCOLOR elements and one
                        // in the style give three entries.
                        this.ComboxItemColorList.Add(new ComboxItemColor(node, comboxItemColorTreeNode));
                        break;
                    case "VALUE":
                        this.Value = innerText;
                        if (this.objectTreeNode.Nodes.Find("Value", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Value");
                        }
                        break;
                    case "POSITION":
                        CustomTreeNode positionTreeNode = new CustomTreeNode("Position");
                        if (this.objectTreeNode.Nodes.Find("Position", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("Position", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(positionTreeNode);
                        this.Position = new Position(node, positionTreeNode);
                        break;
                    // Empty means visible, matching ReadSubXmlNode.
                    case "VISIBLE":
                        if (innerText.Length == 0)
                        {
                            Visible = true;
                        }
                        else
                        {
                            Visible = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        }
                        if (this.objectTreeNode.Nodes.Find("Visible", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Visible");
                        }
                        break;
                    // Empty means disabled, matching ReadSubXmlNode.
                    case "CTRLENABLE":
                        if (innerText.Length == 0)
                        {
                            CtrlEnable = false;
                        }
                        else
                        {
                            CtrlEnable = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        }
                        if (this.objectTreeNode.Nodes.Find("CtrlEnable", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("CtrlEnable");
                        }
                        break;
                    case "APPLYOBJECT":
                        this.ApplyObject = innerText;
                        // This Find passes true, so a node with this text anywhere below
                        // objectTreeNode, including inside nested groups, counts as already
                        // present. The same applies to PROPERTY and APPLYOBJECTSCOPE.
                        if (this.objectTreeNode.Nodes.Find("ApplyObject", true).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ApplyObject");
                        }
                        break;
                    case "PROPERTY":
                        this.Property = innerText;
                        if (this.objectTreeNode.Nodes.Find("Property", true).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Property");
                        }
                        break;
                    case "APPLYOBJECTSCOPE":
                        this.ApplyObjectScope = innerText;
                        if (this.objectTreeNode.Nodes.Find("ApplyObjectScope", true).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ApplyObjectScope");
                        }
                        break;
                    case "DISPLAYNAME":
                        this.DisplayName = innerText;
                        if (this.objectTreeNode.Nodes.Find("DisplayName", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("DisplayName");
                        }
                        break;
                    case "TABPAGEINDEX":
                        this.TabPageIndex = innerText;
                        if (this.objectTreeNode.Nodes.Find("TabPageIndex", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("TabPageIndex");
                        }
                        break;
                    case "TABPAGE":
                        CustomTreeNode tabPageTreeNode = new CustomTreeNode("TabPage");
                        if (this.objectTreeNode.Nodes.Find("TabPage", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("TabPage", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(tabPageTreeNode);
                        // Appended after any TABPAGE entries read inline before CLASS, so the list
                        // keeps both sets.
                        this.TabPageInfo.Add(new CustomTabPageInfo(node, tabPageTreeNode));
                        break;
                    case "REFERENCEINEVENT":
                        CustomTreeNode referenceInEventTreeNode = new CustomTreeNode("ReferenceInEvent");
                        if (this.objectTreeNode.Nodes.Find("ReferenceInEvent", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("ReferenceInEvent", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(referenceInEventTreeNode);
                        this.ReferenceInEvent = new InEventInfo(node, referenceInEventTreeNode);
                        break;
                    case "REFERENCEEVENT":
                        CustomTreeNode referenceEventTreeNode = new CustomTreeNode("ReferenceEvent");
                        if (this.objectTreeNode.Nodes.Find("ReferenceEvent", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("ReferenceEvent", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(referenceEventTreeNode);
                        this.ReferenceEvent = new ReferenceEvent(node, referenceEventTreeNode);
                        break;
                    case "ALLOWNULL":
                        // As in ReadSubXmlNode, only the exact text "0" clears AllowNull.
                        this.AllowNull = !innerText.Equals("0");
                        if (this.objectTreeNode.Nodes.Find("AllowNull", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("AllowNull");
                        }
                        break;
                    case "FONT":
                        CustomTreeNode fontTreeNode = new CustomTreeNode("Font");
                        if (this.objectTreeNode.Nodes.Find("Font", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("Font", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(fontTreeNode);
                        // As with SPINPROPERTY, a style FONT replaces the inline Font object as a
                        // whole, so a setting present only in the inline FONT element is lost.
                        this.Font = new CustomFont(node, fontTreeNode);
                        break;
                    case "FORMATTYPE":
                        this.FormatType = innerText;
                        if (this.objectTreeNode.Nodes.Find("FormatType", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("FormatType");
                        }
                        break;
                    case "FILTRATE":
                        this.Filtrate = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("Filtrate", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Filtrate");
                        }
                        break;
                    case "SUBBIT":
                        this.SubBit = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("SubBit", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("SubBit");
                        }
                        break;
                    case "GROUPBOXNAME":
                        // Unlike ReadSubXmlNode, the value is not copied to Label here.
                        this.GroupBoxName = innerText;
                        if (this.objectTreeNode.Nodes.Find("GroupBoxName", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("GroupBoxName");
                        }
                        break;
                    case "OUTEVENTFIELD":
                        this.OutEventField = innerText;
                        if (this.objectTreeNode.Nodes.Find("OutEventField", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("OutEventField");
                        }
                        break;
                    case "AUTOSIZE":
                        this.AutoSize = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("AutoSize", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("AutoSize");
                        }
                        break;
                    case "BACKCOLOR":
                        this.BackColor = ColorHandler.GetColor(innerText);
                        if (this.objectTreeNode.Nodes.Find("BackColor", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("BackColor");
                        }
                        break;
                    case "REALTIMECHECK":
                        this.RealTimeCheck = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("RealTimeCheck", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("RealTimeCheck");
                        }
                        break;
                    case "MAXLENGTH":
                        this.MaxLength = DTSTools.ConvertToInt(innerText, 0);
                        if (this.objectTreeNode.Nodes.Find("MaxLength", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("MaxLength");
                        }
                        break;
                    case "ALWAYSEQUALS":
                        this.AlwaysEquals = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("AlwaysEquals", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("AlwaysEquals");
                        }
                        break;
                    case "PANELNAME":
                        this.PanelName = innerText;
                        if (this.objectTreeNode.Nodes.Find("PanelName", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("PanelName");
                        }
                        break;
                    case "CONTROLNAME":
                        this.ControlName = innerText;
                        if (this.objectTreeNode.Nodes.Find("ControlName", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ControlName");
                        }
                        break;
                    // Both tags feed the single ExecuteLua value; the last one read wins.
                    case "EXECUTELUA":
                    case "ONCLICK":
                        this.executeLua = innerText;
                        if (this.objectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ExecuteLua");
                        }
                        break;
                    case "MODIFYCOLORBYZERO":
                        this.ModifyColorByZero = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("ModifyColorByZero", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ModifyColorByZero");
                        }
                        break;
                    case "RADIOBUTTONPROPERTY":
                        CustomTreeNode RadioButtonPropertyTreeNode = new CustomTreeNode("RadioButtonProperty");
                        if (this.objectTreeNode.Nodes.Find("RadioButtonProperty", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("RadioButtonProperty", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(RadioButtonPropertyTreeNode);
                        this.RadioButtonProperty = new RadioButtonProperty(node, RadioButtonPropertyTreeNode);
                        break;
                    case "TEMPERATUREPROPERTY":
                        // The property object is built on curTreeNode, while the entry added under
                        // objectTreeNode is a separate plain text node.
                        CustomTreeNode curTreeNode = new CustomTreeNode("TemperatureProperty");
                        if (this.objectTreeNode.Nodes.Find("TemperatureProperty", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("TemperatureProperty");
                        }
                        this.temProperty = new TemperatureProperty(node, curTreeNode);
                        break;
                    // Style BORDERSTYLE adds a tree entry, which the inline element does not.
                    case "BORDERSTYLE":
                        {
                            this.borderStyle = DTSTools.ConvertToInt(innerText, 0);
                            if (this.objectTreeNode.Nodes.Find("BorderStyle", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("BorderStyle");
                            }
                        }
                        break;
                    case "DOCKSTYLEFILL":
                        {
                            this.dockStyleFill = DTSTools.ConvertToInt(innerText, 0) == 1 ? true : false;
                            if (this.objectTreeNode.Nodes.Find("DockStyleFill", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("DockStyleFill");
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // When called outside a CLASS read, this runs after the style merge, so a DisplayType
            // or Name supplied only by the style can still register the drop-down; during a CLASS
            // read, ReadSubXmlNode registers once all children are read. Registration remains
            // first-come per Name within the workspace.
            if (DisplayType == 21 && !this.readingClassStyle)
            {
                // Calling this pass twice on the same object registers it at most once, since the
                // second call finds its Name already present.
                if (!XmlHandler.GetInstance4XML().ComboBoxCondition[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(this.Name))
                {
                    XmlHandler.GetInstance4XML().ComboBoxCondition[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][this.Name] = this;
                }

            }
        }

        /// <summary>
        /// Toggles the ReadOnly attribute for each property named below, which changes whether the
        /// property grid allows editing it. The strings must match the property names exactly; a
        /// property missing from the list keeps its declared ReadOnly setting. Class_class, Src,
        /// SizeMode and PasswordChar are not covered.
        /// </summary>
        public void SetPropertiesReadOnly(Boolean isReadOnly)
        {
            // Each property is handled by its own DTSTools.SetAttributeReadOnly call, given this
            // object, the property name and the flag.
            DTSTools.SetAttributeReadOnly(this, "Label", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DisplayType", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShowRMB", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ErrorMessage", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RegularExpression", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TextAlign", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SpinProperty", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "CheckBoxProperty", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ComboxChoice", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ComboxItemColorList", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Value", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Position", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ApplyObject", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Property", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ApplyObjectScope", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DisplayName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TabPageIndex", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TabPageInfo", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReferenceInEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReferenceEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "AllowNull", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Font", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FormatType", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Filtrate", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SubBit", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GroupBoxName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "OutEventField", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "AutoSize", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "BackColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RealTimeCheck", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "MaxLength", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "AlwaysEquals", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "PanelName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ControlName", isReadOnly);
            // ExecuteLua is the single entry covering text that came from either EXECUTELUA or
            // ONCLICK.
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ModifyColorByZero", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RadioButtonProperty", isReadOnly);
            // BorderStyle is included even though the inline read gives it no tree entry, because
            // editability and tree entries are handled separately.
            DTSTools.SetAttributeReadOnly(this, "BorderStyle", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DockStyleFill", isReadOnly);
        }
    }
}
