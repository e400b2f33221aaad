/*
 * Holds the display and behaviour settings of one data grid and fills them from an XML node whose
 * child elements are matched by upper-cased name. The constructor that takes a node stores it with
 * its guid and calls ReadSubXmlNode. That method merges the style sheet into the node, reads
 * ROWFONT in a first pass and everything else in a second, and builds the head-name, flash, sound,
 * condition, action and tip collections. When BaseForm.OptimizeFlag is on, the same method also
 * rewrites the node. It drops children that hold default values, are empty or are not recognised,
 * and moves eight layout values into a CLASS child. The font wrappers convert between CustomFont
 * and Font through StringHandler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls;
using StrategyMonitor.SMGui.CustomerControls;
using System.Windows.Forms;
using LuaFrameWork.SMGui.Common;
namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class Table : IXmlObject
    {
        #region 成员变量
        /// <summary>
        /// Public as a field and also exposed through DisableMode. The DISABLEMODE node sets it
        /// only when its text is exactly "1".
        /// </summary>
        public bool disableMode;
        private bool multiSelect;
        private bool isGroupRow;
        /// <summary>
        /// Stays null until a SUMMARYROW node is read. Because only the collections are recreated
        /// on each read, a re-read without that node keeps the earlier object.
        /// </summary>
        private GroupRow summaryRow;
        /// <summary>
        /// Stays null until a DETAILROW node is read, and a re-read without that node keeps the
        /// earlier object.
        /// </summary>
        private GroupRow detailRow;
        private bool isAutoExpandTable;
   
        /// <summary>
        /// Filled from a node named ALTERNATINGROWSBACKCOLOR, which is shorter than this property's
        /// name.
        /// </summary>
        private Color alternatingRowsDefaultCellStyleBackColor;
        private bool needStatisticsRow;
        private int leftBlank;
        private int titleHeight;
        private Color headingBackColor;
        /// <summary>
        /// -1 is the value while no HEADINGHEIGHT node has been read. In optimise mode that -1 is
        /// written as it is into the new CLASS node.
        /// </summary>
        private int headingHeight = -1;
        /// <summary>
        /// Stays null without a HEADINGFONT node. HeadingFontProperty then returns
        /// Control.DefaultFont, because ProcessCustomFont handles null that way.
        /// </summary>
        private CustomFont headingFont;
        private int rowHeight;
        /// <summary>
        /// Set in the first pass of ReadSubXmlNode. If the node has no ROWFONT, every HeadName is
        /// built with a null row font.
        /// </summary>
        private CustomFont rowFont;
        private Color gridLineColor;
        private int girdLineWidth;
        private Color highLightRowColor;
        private GridMutiHead gridMutiHead;
        /// <summary>
        /// Keyed by each HeadName's Field.
        /// </summary>
        private Dictionary<string, HeadName> headName;
        /// <summary>
        /// DRAWMODE text is stored upper-cased, so "flat" and "Flat" both end up as "FLAT".
        /// </summary>
        private string drawMode = "FLAT";
        /// <summary>
        /// Stored trimmed and upper-cased, so "top" in the XML is held as "TOP".
        /// </summary>
        private string insertRowType = "";
        private string dataChangedSound = "";
        /// <summary>
        /// Replaced by a new empty list on every read, so this initial list lasts only until the
        /// first ReadSubXmlNode with a node.
        /// </summary>
        private List<TipType> tipTypeList = new List<TipType>();
        /// <summary>
        /// Starts true. In optimise mode a node that leaves it true is removed, since it only
        /// repeats this default.
        /// </summary>
        private bool selectedFontReverseColor = true;
        /// <summary>
        /// Starts true, but its node turns it on only with the exact text "1", unlike the font
        /// flag.
        /// </summary>
        private bool selectedBackReverseColor = true;
        private GradientBrush headGradientColor;
        private Position position;
        /// <summary>
        /// Starts true, and a VISIBLE node that leaves it true is removed in optimise mode.
        /// </summary>
        private bool visible = true;
        /// <summary>
        /// Starts false, and a CTRLENABLE node that leaves it false is removed in optimise mode.
        /// </summary>
        private bool ctrlEnable = false;
        private string tabPageIndex = "";

        private string groupBoxName = "";
        private string panelName = "";
        /// <summary>
        /// Without a DOCKSTYLE node this keeps the enum's zero value, DockStyle.None.
        /// </summary>
        private DockStyle dockStyleType;
        /// <summary>
        /// This and the following collections are null until ReadSubXmlNode runs with a non-null
        /// node.
        /// </summary>
        private Dictionary<string, GlitterCell> glitterCell;
        private Dictionary<string, GlitterCellFilter> glitterCellFilter;
        private Dictionary<string, SoundCell> soundCellDic;
        private Dictionary<string, SoundCellFilter> soundCellFilter;
        /// <summary>
        /// Filled in XML order; duplicates are kept because this is a list.
        /// </summary>
        private List<CommonAction> tableAction;
        #endregion
        #region 成员属性
        /// <summary>
        /// 如果ObjectGuid是“”。 程序会根据名字创建有一个新的guid，否则，会使用这个guid
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            // Every child object parsed by ReadSubXmlNode gets this guid. The style handler and
            // BaseForm.GetXmlHandler are also called with it.
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        private string objectGuid = "";
        /// <summary>
        /// Table的名字
        /// </summary>
        [Category("Appearance")]
        [Description("Table的名字")]
        [Browsable(true)]
        [DisplayName("Table的名字")]
        public string Name
        {
            // Filled from the trimmed text of the NAME node, which is written straight to the
            // field.
            get { return name; }
            set { name = value; }
        }
        private string name = "";
        /// <summary>
        /// 为真时显示。
        /// 现在支持多条件筛选。条件间用“&amp;”（与）或“|”（或）分隔，从左到右依次判断。
        /// 若值为string型则需加双引号（如600001），若值为数字型则直接输入
        /// </summary>
        [Browsable(true)]
        [Description(" 为真时显示。现在支持多条件筛选。条件间用“&amp;”（与）或“|”（或）分隔，从左到右依次判断。若值为string型则需加双引号（如600001），若值为数字型则直接输入")]
        [DisplayName("表格内容行物理过滤条件设置")]
        [Category("Appearance")]
        public string RowFilter
        {
            // Holds the raw expression text; this class does not evaluate it.
            get { return rowFilter; }
            set { rowFilter = value; }
        }
        private string rowFilter = "";
        /// <summary>
        /// Raw text of the FORZENROWFILTER node; the spelling of the node name must match for it to
        /// be read.
        /// </summary>
        private string forzenRowFilter = "";
        /// <summary>
        /// Raw expression text of ISROWSUMMARY, stored without checks.
        /// </summary>
        private string isRowSummary = "";
        /// <summary>
        /// Raw expression text of DISABLEFILTER, stored without checks.
        /// </summary>
        private string disableFilter = "";
        private string clearTableFilter = "";
        /// <summary>
        /// Raw text of the CLEARTABLEFILTER node, empty when the node is absent.
        /// </summary>
        public string ClearTableFilter
        {
            get { return clearTableFilter; }
            set { clearTableFilter = value; }
        }
        private string defaultPrintTitle = "";
        /// <summary>
        /// Raw text of the DEFAULTPRINTTITLE node, empty when the node is absent.
        /// </summary>
        public string DefaultPrintTitle
        {
            get { return defaultPrintTitle; }
            set { defaultPrintTitle = value; }
        }
        public bool NeedStatisticsRow
        {
            // Set only when the NEEDSTATISTICSROW text is exactly "1".
            get { return needStatisticsRow; }
            set { needStatisticsRow = value; }
        }
        /// <summary>
        /// 表示table的默认筛选条件，不同于rowfilter是物理删除，只是隐藏row。可以和面板中的checkbox配套使用。
        /// 条件之间用;隔开，多个表达式之间是或的关系。
        /// </summary>
        [Browsable(true)]
        [Description(" 表示table的默认筛选条件，不同于rowfilter是物理删除，只是隐藏row。可以和面板中的checkbox配套使用。条件之间用;隔开，多个表达式之间是或的关系。")]
        [DisplayName("表格内容行虚拟过滤条件设置")]
        [Category("Appearance")]
        public string TableFilter
        {
            // Raw expression text; this class does not split it on ';'.
            get { return tableFilter; }
            set { tableFilter = value; }
        }
        private string tableFilter = "";
        /// <summary>
        /// 表格左边离Lay的左边的距离
        /// </summary>
        [Browsable(true)]
        [Description("")]
        [DisplayName("表格左边离Lay的左边的距离")]
        [Category("Appearance")]
        public int LeftBlank
        {
            // An unparsable LEFTBLANK value gives 0 here.
            get { return leftBlank; }
            set { leftBlank = value; }
        }
        /// <summary>
        /// 表格标题的文字位置
        /// center，left，right，top，bottom，vcenter        /// </summary>
        [DisplayName("表格标题的文字位置")]
        [Description("center，left，right，top，bottom，vcenter")]
        [Browsable(true)]
        [Category("Appearance")]
        public string TitleAlignment
        {
            // Kept as written, not checked against the listed values. In optimise mode this text
            // is copied into the CLASS node.
            get { return titleAlignment; }
            set { titleAlignment = value; }
        }

        private string titleAlignment = "";

        /// <summary>
        /// 表格标题名字的高度
        /// 单位是像素点
        /// </summary>
        [DisplayName("表格标题的高度")]

        [Description("单位是像素点")]
        [Browsable(true)]
        [Category("Appearance")]
        public int TitleHeight
        {
            // In optimise mode the parsed number, not the original text, is written to the CLASS
            // node, so "20px" becomes 0.
            get { return titleHeight; }
            set { titleHeight = value; }
        }
        /// <summary>
        /// 表头的背景
        /// </summary>
        [DisplayName("表头背景色")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public Color HeadingBackColor
        {
            // In optimise mode this is written back through ColorHandler.WriteColor into the CLASS
            // node.
            get { return headingBackColor; }
            set { headingBackColor = value; }
        }
        /// <summary>
        /// 表头的字体大小
        /// 单位是像素点
        /// </summary>
        [DisplayName("表头的高度")]
        [Description("单位是像素点")]
        [Browsable(true)]
        [Category("Appearance")]
        public int HeadingHeight
        {
            // -1 means no HEADINGHEIGHT node was read; 0 means the node was present but did not
            // parse.
            get { return headingHeight; }
            set { headingHeight = value; }
        }
        /// <summary>
        /// 表头的字体属性
        /// </summary>
        [Browsable(false)]
        public CustomFont HeadingFont
        {
            // Replaced by a new CustomFont each time a HEADINGFONT node is read.
            get { return headingFont; }
            set { headingFont = value; }
        }
        /// <summary>
        /// Builds a Font from headingFont each time it is read. The setter writes into the existing
        /// headingFont, so that object must already exist.
        /// </summary>
        public Font HeadingFontProperty
        {
            // A new Font object is built on every read.
            get
            {
                return StringHandler.ProcessCustomFont(headingFont);
            }
            set
            {
                // Only bold, italic, family name and size are copied. Underline or strikeout on
                // the incoming Font are not kept, which matches the two style bits that
                // ProcessCustomFont rebuilds.
                headingFont.Bold = value.Bold;
                headingFont.Italic = value.Italic;
                this.headingFont.FontFamilyName = value.FontFamily.Name;
                this.headingFont.Size = value.Size;
            }
        }
        /// <summary>
        /// 行的高度
        /// 单位是像素点
        /// </summary>
        [DisplayName("表格内容行的高度")]
        [Description("单位是像素点")]
        [Browsable(true)]
        [Category("Appearance")]
        public int RowHeight
        {
            // An unparsable ROWHEIGHT value gives 0. That 0 is also what optimise mode writes into
            // the CLASS node.
            get { return rowHeight; }
            set { rowHeight = value; }
        }
        /// <summary>
        /// 行的字体属性
        /// </summary>
        [Browsable(false)]
        public CustomFont RowFont
        {
            // Set in the first pass; the last ROWFONT node in the XML wins.
            get { return rowFont; }
            set { rowFont = value; }
        }
        public Font rowFontProperty
        {
            get
            {
                // A new Font is built on every read, and Control.DefaultFont is used while rowFont
                // is null.
                return StringHandler.ProcessCustomFont(rowFont);
            }
            set
            {
                // Copies only bold, italic, family name and size into the existing rowFont object.
                rowFont.Bold = value.Bold;
                rowFont.Italic = value.Italic;
                this.rowFont.FontFamilyName = value.FontFamily.Name;
                this.rowFont.Size = value.Size;
            }
        }
        /// <summary>
        /// grid 线的颜色
        /// </summary>
        [DisplayName("表格线的颜色")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public Color GridLineColor
        {
            // Read through ColorHandler.GetColor and written back with WriteColor when optimise
            // mode builds the CLASS node.
            get { return gridLineColor; }
            set { gridLineColor = value; }
        }
        /// <summary>
        /// grid 绘制类型
        /// </summary>
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("grid表现模式平面或3D")]
        public string DrawMode
        {
            // Always upper-cased after a read, so callers compare against upper-case text.
            get { return drawMode; }
            set { drawMode = value; }
        }
        
        /// <summary>
        /// grid 线的宽度
        /// 单位是象素点
        /// </summary>
        [DisplayName("表格线的粗细设置")]
        [Description("单位是像素点")]
        [Category("Appearance")]
        [Browsable(true)]
        public int GirdLineWidth
        {
            // Filled from a node named GRIDLINEWIDTH, not GIRDLINEWIDTH; an unparsable value gives
            // 0.
            get { return girdLineWidth; }
            set { girdLineWidth = value; }
        }
        /// <summary>
        /// 选中行的颜色
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        [DisplayName("高亮显示选中行的颜色")]
        public Color HighLightRowColor
        {
            // Copied into the CLASS node in optimise mode along with the other seven layout
            // values.
            get { return highLightRowColor; }
            set { highLightRowColor = value; }
        }
        /// <summary>
        /// grid的表头设置
        /// </summary>
        [Browsable(false)]
        public GridMutiHead GridMutiHead
        {
            // Each GRIDMUTIHEAD node creates a fresh object. Columns that were added to an earlier
            // tree are not carried over.
            get { return gridMutiHead; }
            set { gridMutiHead = value; }
        }
        /// <summary>
        /// grid的表头设置
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, HeadName> HeadName
        {
            // Recreated empty on every read, then filled from HEADNAME nodes keyed by Field.
            get { return headName; }
            set { headName = value; }
        }
        /// <summary>
        /// 插入新数据的位置：top,normal,bottom. 
        /// top：新数据插入到第一行，并选中
        ///normal：新数据插入到最后行
        ///bottom：新数据插入到最后行，并选中
        ///如果没有配置， table根据key来排序显示
        /// </summary>
        [DisplayName("高亮显示选中行的颜色")]
        [Description("插入新数据的位置：top,normal,bottom.  top：新数据插入到第一行，并选中normal：新数据插入到最后行bottom：新数据插入到最后行，并选中如果没有配置， table根据key来排序显示")]
        [Browsable(true)]
        [Category("Appearance")]
        public string InsertRowType
        {
            // Stored trimmed and upper-cased; empty when no INSERTROWTYPE node was read.
            get { return insertRowType; }
            set { insertRowType = value; }
        }
        /// <summary>
        /// grid 是否可以选行
        /// </summary>
        [Browsable(true)]
        [Description("0为false,1为true")]
        [Category("Appearance")]
        [DisplayName("是否可以选择多行")]
        public bool MultiSelect
        {
            // True only when the MULTISELECT text is exactly "1".
            get { return multiSelect; }
            set { multiSelect = value; }
        }

        /// <summary>
        /// grid 的表格的判定条件，保留为以后的更改颜色
        /// </summary>
        private List<TableCondition> tableCondition;
        [Browsable(false)]
        public List<TableCondition> TableCondition
        {
            // Every TABLECONDITION node is appended in XML order, so duplicates stay as separate
            // entries.
            get { return tableCondition; }
            set { tableCondition = value; }
        }

        /// <summary>
        /// gird 的闪烁单元格
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("闪烁配置")]
        public Dictionary<string, GlitterCell> GlitterCell
        {
            // Keyed by Field; a later GLITTERCELL with the same Field replaces the earlier one.
            get { return glitterCell; }
            set { glitterCell = value; }
        }        /// <summary>
        /// grid 的闪烁单元格
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("闪烁条件配置")]
        public Dictionary<string, GlitterCellFilter> GlitterCellFilter
        {
            // Keyed by filter Name; filters whose Name is null are not stored.
            get { return glitterCellFilter; }
            set { glitterCellFilter = value; }
        }

        // 声音过滤条件
        [Browsable(false)]
        public Dictionary<string, SoundCell> SoundCellDic
        {
            // Keyed by Field; entries whose Field is null are not stored.
            get { return soundCellDic; }
            set { soundCellDic = value; }
        }
        // 声音播放条件
        [Browsable(false)]
        public Dictionary<string, SoundCellFilter> SoundCellFilter
        {
            // Keyed by Name; entries whose Name is null are not stored.
            get { return soundCellFilter; }
            set { soundCellFilter = value; }
        }
        /// <summary>
        /// grid触发的动作
        /// </summary>
        [Browsable(false)]
        public List<CommonAction> TableAction
        {
            // Every TABLEACTION node adds one CommonAction, in XML order.
            get { return tableAction; }
            set { tableAction = value; }
        }

        /// <summary> 
        ///  如果 Workspace 中配置 soundDevice 是 SoundCard，程序会在 表格数据发生变化时播放
        ///  相应的 wav文件。如果 soundDevice 配置为 PCSpeaker，程序会在 表格数据发生变化时播放时让主板上的喇叭
        ///  响一下， 主板喇叭的音量无法控制。
        /// </summary>
        [Browsable(true)]
        [Description("<dataChangedSound>d:\\s1.wav</dataChangedSound>  如果 Workspace 中配置 soundDevice 是 SoundCard，程序会在 表格数据发生变化时播放 相应的 wav文件。如果 soundDevice 配置为 PCSpeaker，程序会在 表格数据发生变化时播放时让主板上的喇叭 响一下， 主板喇叭的音量无法控制。")]
        [DisplayName("音频配置")]
        [Category("Appearance")]
        public string DataChangedSound
        {
            // The path or value is stored exactly as trimmed from the node; it is not checked
            // here.
            get { return dataChangedSound; }
            set { dataChangedSound = value; }
        }

        /// <summary>
        /// tip 配置表达式， 用逗号分割
        /// </summary>
        [DisplayName("控制表格的Tip显示")]
        [Description("可填参数：rc，value，row，column。 rc： Col:列号 Row:行号；value： Value:单元格的值；row： Row:行号；col： Col:列号；默认显示 Col:列号 Row:行号；")]
        [Browsable(true)]
        [Category("Appearance")]
        public List<TipType> TipTypeList
        {
            // May hold repeats: "row;row" gives two Row entries, and two TIPTYPE nodes add to the
            // same list.
            get { return tipTypeList; }
            set { tipTypeList = value; }
        }
        /// <summary>
        /// 选中行字体属性
        /// </summary>
        [Browsable(false)]
        public CustomFont SelectedRowFont
        {
            // Null until a SELECTEDROWFONT node is read. The wrapper below then returns
            // Control.DefaultFont.
            get { return selectedRowFont; }
            set { selectedRowFont = value; }
        }
        private CustomFont selectedRowFont;
        public Font selectedRowFontProperty
        {
            get
            {
                // Builds a new Font on every read from selectedRowFont.
                return StringHandler.ProcessCustomFont(selectedRowFont);
            }
            set
            {
                // Copies only bold, italic, family name and size into the existing selectedRowFont
                // object.
                selectedRowFont.Bold = value.Bold;
                selectedRowFont.Italic = value.Italic;
                this.selectedRowFont.FontFamilyName = value.FontFamily.Name;
                this.selectedRowFont.Size = value.Size;
            }
        }
        
        /// <summary>
        /// 选中行frame宽度
        /// </summary>
        [DisplayName("选中框的宽度")]

        [Description("单位为像素。")]
        [Browsable(true)]
        [Category("Appearance")]
        public int SelectedRowFrameWidth
        {
            // Taken from DTSTools.ConvertToInt with fallback 0.
            get { return selectedRowFrameWidth; }
            set { selectedRowFrameWidth = value; }
        }
        /// <summary>
        /// 选中行frame颜色
        /// </summary>
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("选中框的颜色")]
        public Color SelectedRowFrameColor
        {
            // Read through ColorHandler.GetColor from SELECTEDROWFRAMECOLOR.
            get { return selectedRowFrameColor; }
            set { selectedRowFrameColor = value; }
        }
        /// <summary>
        /// Both fields keep their type defaults, 0 and Color.Empty, until their nodes are read.
        /// </summary>
        private int selectedRowFrameWidth;
        private Color selectedRowFrameColor;

        /// <summary>
        /// 1：选中行后， 字体显示原来的反色；
        /// 0： 如果配置selectedRowFont使用selectedRowFont； 如果没有配置， 原来什么颜色就什么颜色。
        /// 默认是1。
        /// </summary>
        [Description("1：选中行后， 字体显示原来的反色； 0： 如果配置selectedRowFont使用selectedRowFont； 如果没有配置， 原来什么颜色就什么颜色。默认是1。")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("选中行文字的反色")]
        public bool SelectedFontReverseColor
        {
            // An empty SELECTEDFONTREVERSECOLOR value counts as on; only "0" turns it off.
            get { return selectedFontReverseColor; }
            set { selectedFontReverseColor = value; }
        }

        /// <summary>
        /// 1：选中行后， 背景显示原来的反色；
        /// 0： 选中行后，显示配置颜色。
        /// 默认为1
        /// </summary>
        [Description("1：选中行后， 背景显示原来的反色； 0： 选中行后，显示配置颜色。 默认为1")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("选中行背景的反色")]
        public bool SelectedBackReverseColor
        {
            // Only the text "1" turns it on, so a node with "true" sets it to false.
            get { return selectedBackReverseColor; }
            set { selectedBackReverseColor = value; }
        }
        /// <summary>
        /// 冻结表达式为真的粗的行
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("表格行冻结条件")]
        public string ForzenRowFilter
        {
            // Raw expression text from FORZENROWFILTER; not parsed here.
            get { return forzenRowFilter; }
            set { forzenRowFilter = value; }
        }
        /// <summary>
        /// Table折叠显示
        /// </summary>
        [Category("Appearance")]
        [Description("1：表格折叠显示； 0：表格正常显示。默认是0。")]
        [Browsable(true)]
        [DisplayName("表格折叠显示")]
        public bool IsGroupRow
        {
            // Any value other than "0", including an empty one, turns grouping on.
            get { return isGroupRow; }
            set { isGroupRow = value; }
        }
        /// <summary>
        /// 是否允许grid禁止某一行
        /// </summary>
        [Category("Appearance")]
        [Description("是否允许grid禁止某一行")]
        [Browsable(true)]
        [DisplayName("表格禁止模式")]
        public bool DisableMode
        {
            // Reads and writes the public disableMode field.
            get { return disableMode; }
            set { disableMode = value; }
        }
        /// <summary>
        /// 该行是否是summary行
        /// </summary>
        [Browsable(true)]
        [Description("为真时该行表示summary行")]
        [Category("Appearance")]
        [DisplayName("此项内容只有在isGroupRow为true的时候有效， 表格内容行summary条件设置")]
        public string IsRowSummary
        {
            // Holds the ISROWSUMMARY expression text as written.
            get { return isRowSummary; }
            set { isRowSummary = value; }
        }
        /// <summary>
        /// 禁止grid显示的行
        /// </summary>
        [Description("为真时该行被禁止")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("此项内容只有在DisableMode为true的时候有效")]
        public string DisableFilter
        {
            // Holds the DISABLEFILTER expression text as written.
            get { return disableFilter; }
            set { disableFilter = value; }
        }

        /// <summary>
        /// Table折叠显示
        /// </summary>
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("此项内容只有在isGroupRow为true的时候有效， summary行的样式配置")]
        public GroupRow SummaryRow
        {
            // Null unless a SUMMARYROW node was read.
            get { return summaryRow; }
            set { summaryRow = value; }
        }
        /// <summary>
        /// Table折叠显示
        /// </summary>
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("此项内容只有在isGroupRow为true的时候有效， detail行的样式配置")]
        public GroupRow DetailRow
        {
            // Null unless a DETAILROW node was read.
            get { return detailRow; }
            set { detailRow = value; }
        }
        /// <summary>
        /// 表格折叠时如果新数据自动展开
        /// </summary>
        [Description("1：数据更新时折叠表自动展开所属节点； 0：保持原样。默认是0。")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("数据更新时折叠表自动展开所属节点")]
        public bool IsAutoExpandTable
        {
            // True only when the AUTOEXPANDTABLE text is exactly "1".
            get { return isAutoExpandTable; }
            set { isAutoExpandTable = value; }
        }
    
        /// <summary>
        /// 隔行变色的颜色
        /// </summary>
        [Description("1：隔行的颜色")]
        [Browsable(true)]
        [DisplayName("隔行的颜色")]
        [Category("Appearance")]
        public Color AlternatingRowsDefaultCellStyleBackColor
        {
            // Filled from the ALTERNATINGROWSBACKCOLOR node.
            get { return alternatingRowsDefaultCellStyleBackColor; }
            set { alternatingRowsDefaultCellStyleBackColor = value; }
        }
        public GradientBrush HeadGradientColor
        {
            // Built from the whole HEADGRADIENTCOLOR node, which parses its own children.
            get { return headGradientColor; }
            set { headGradientColor = value; }
        }
        public Position Position
        {
            // Built from the whole POSITION node; null when it is absent.
            get { return position; }
            set { position = value; }
        }
        public bool Visible
        {
            // Defaults to true until a VISIBLE node is read.
            get { return visible; }
            set { visible = value; }
        }
        public bool CtrlEnable
        {
            // True only when CTRLENABLE converts to the integer 1.
            get { return ctrlEnable; }
            set { ctrlEnable = value; }
        }
        public string TabPageIndex{
             // Raw text of TABPAGEINDEX, kept as a string rather than parsed as a number.
             get { return tabPageIndex; }
                set { tabPageIndex = value; }
        }
        public string GroupBoxName{
            // Raw text of GROUPBOXNAME, empty when the node is absent.
            get { return groupBoxName; }
            set { groupBoxName = value; }
        }
        public string PanelName
        {
            // Raw text of PANELNAME, empty when the node is absent.
            get { return panelName; }
            set { panelName = value; }
        }
        public DockStyle DockStyleType
        {
            // DOCKSTYLE text is mapped case-insensitively; see the switch in ReadSubXmlNode.
            get { return dockStyleType; }
            set { dockStyleType = value; }
        }
        /// <summary>
        /// This and the next four values start null rather than empty. A table without the matching
        /// nodes keeps null, which callers have to handle.
        /// </summary>
        private string m_portfolioID = null;
        public string PortfolioID
        {
            get
            {
                // Holds the trimmed PORTFOLIOID text.
                return m_portfolioID;
            }
            set
            {
                m_portfolioID = value;
            }
        }
        private string m_strategyID = null;
        public string StrategyID
        {
            get
            {
                // Holds the trimmed STRATEGYID text.
                return m_strategyID;
            }
            set
            {
                m_strategyID = value;
            }
        }
        private string m_versionID = null;
        public string VersionID
        {
            get
            {
                // Holds the trimmed VERSIONID text.
                return m_versionID;
            }
            set
            {
                m_versionID = value;
            }
        }
        private string m_eventID = null;
        public string EventID
        {
            get
            {
                // Holds the trimmed EVENTID text.
                return m_eventID;
            }
            set
            {
                m_eventID = value;
            }
        }
        private string m_condition = null;
        public string Condition
        {
            get
            {
                // Holds the trimmed CONDITION text, stored without parsing.
                return m_condition;
            }
            set
            {
                m_condition = value;
            }
        }
        #endregion 成员属性
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public Table()
        {

        }
        /// <summary>
        /// 构造方法，根据XML节点读取配置
        /// </summary>
        public Table(XmlNode node, string objectGuid)
        {
            // Guid and node must be stored before the read, because ReadSubXmlNode uses both and
            // returns early on a null node.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }
        /// <summary>
        /// Parses objectXmlNode into this table's fields. Style-sheet values are merged into the
        /// node first, so a style applies unless the node overrides it. The node is read in two
        /// passes because HEADNAME entries need RowFont, and ROWFONT may appear after them in
        /// document order. In optimise mode the XML is also rewritten; see the block after the
        /// loop.
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no node nothing is read, and the collections keep their previous values, which
            // may be null.
            if (objectXmlNode == null)
            {
                return;
            }
            // Collects children to delete so that removal can wait until the loop over ChildNodes
            // has finished.
            List<XmlNode> removeNode = new List<XmlNode>();
            //将样式表中数值附加到XML节点
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            // All collections are recreated on each call, so a second call replaces earlier
            // entries instead of adding to them.
            HeadName = new Dictionary<string, HeadName>();
            TableCondition = new List<TableCondition>();
            GlitterCell = new Dictionary<string, GlitterCell>();
            this.GlitterCellFilter = new Dictionary<string, GlitterCellFilter>();
            SoundCellDic = new Dictionary<string, SoundCell>();
            SoundCellFilter = new Dictionary<string, SoundCellFilter>();
            TableAction = new List<CommonAction>();

            // The tip list is reset too, so repeated reads do not pile up TipType entries.
            TipTypeList = new List<TipType>();
            // These two locals are shared by both passes and by the CLASS loop, and are
            // overwritten on each child.
            string strNodeName;//节点nama
            string strNodeValue;//节点value
            //所有标签转成大写，内容保留
            foreach (XmlNode subNode in objectXmlNode.ChildNodes)
            {
                // Upper-casing lets "rowFont" and "ROWFONT" match the same case.
                strNodeName = subNode.Name.ToUpper();
                strNodeValue = subNode.InnerText.Trim();
                //去除前面是/n的字符， 兼容style 会自动格式化的情况
                if (strNodeValue.StartsWith("\n"))
                {
                    strNodeValue = strNodeValue.Substring(1);
                }
                // Only ROWFONT is handled here. If several exist, the last one read wins before
                // any HEADNAME sees it.
                if (strNodeName == "ROWFONT")
                {
                    this.RowFont = new CustomFont(subNode, objectGuid);
                }
            }
            // Stays false unless a CLASS child is met in the second pass; it decides whether
            // optimise mode creates one.
            bool haveClass = false;
                    foreach (XmlNode subNode in objectXmlNode.ChildNodes)
                { 
                    
                    strNodeName = subNode.Name.ToUpper();
                    strNodeValue = subNode.InnerText.Trim();
                    //去除前面是/n的字符， 兼容style 会自动格式化的情况s
                    if (strNodeValue.StartsWith("\n"))
                    {
                        strNodeValue = strNodeValue.Substring(1);
                        // Unlike the first pass, this writes the shortened value back into the XML
                        // node, which replaces any child elements of that node with plain text.
                        subNode.InnerText = strNodeValue;
                    }
                    switch (strNodeName)
                    {
                        case "NAME":
                            // Written to the field directly, which has the same effect as the Name
                            // setter.
                            this.name = strNodeValue;
                            break;
                        case "FORZENROWFILTER":
                            this.forzenRowFilter = strNodeValue;
                            break;
                        case "ROWFILTER":
                            this.RowFilter = strNodeValue;
                            break;
                        case "TABLEFILTER":
                            this.TableFilter = strNodeValue;
                            break;
                        case "LEFTBLANK":
                            int leftBlank = 0;
                            // TryParse leaves 0 when the text is not a number, so "abc" or an
                            // empty value gives a left blank of 0. The same holds for the other
                            // int cases below.
                            int.TryParse(strNodeValue, out leftBlank);
                            this.LeftBlank = leftBlank;
                            break;
                        case "TITLEALIGNMENT":
                            this.TitleAlignment = strNodeValue;
                            break;
                        case "TITLEHEIGHT":
                            // Trimmed text such as " 24 " parses to 24, while "24px" fails and
                            // gives 0.
                            int titleHeight = 0; int.TryParse(strNodeValue, out titleHeight);
                            this.TitleHeight = titleHeight;
                            break;
                        case "HEADINGBACKCOLOR":
                            // The text is turned into a Color by ColorHandler; the same helper
                            // serves the other colour cases.
                            this.HeadingBackColor = ColorHandler.GetColor(strNodeValue);
                            break;
                        // If the HEADINGHEIGHT node is absent, headingHeight keeps -1. If it is
                        // present but unparsable, it becomes 0.
                        case "HEADINGHEIGHT":
                             int headingHeight = 0; int.TryParse(strNodeValue, out headingHeight);
                            this.HeadingHeight = headingHeight;
                            break;
                        case "HEADINGFONT":
                            // CustomFont parses the whole HEADINGFONT element itself, using the
                            // same guid.
                            this.HeadingFont = new CustomFont(subNode, objectGuid);
                            break;
                        
                        case "ROWHEIGHT":
                            int rowHeight = 0; int.TryParse(strNodeValue, out rowHeight);
                            this.RowHeight = rowHeight;
                            break;
                        case "GRIDLINECOLOR":
                            this.GridLineColor = ColorHandler.GetColor(strNodeValue);
                            break;
                        case "DRAWMODE":
                            // The value is already trimmed, so the extra Trim has no effect on the
                            // result.
                            this.DrawMode= strNodeValue.Trim().ToUpper();
                            break;
                        case "GRIDLINEWIDTH":
                             int gridLineWidth = 0; int.TryParse(strNodeValue, out gridLineWidth);
                            this.GirdLineWidth = gridLineWidth;
                            break;
                        case "HIGHLIGHTROWCOLOR":
                            this.HighLightRowColor = ColorHandler.GetColor(strNodeValue);
                            break;
                        case "GRIDMUTIHEAD":
                            // A later GRIDMUTIHEAD node replaces this object, and only HEADNAME
                            // nodes after it reach the new tree.
                            this.GridMutiHead = new GridMutiHead(subNode, objectGuid);
                            break;
                        // HEADNAME entries are keyed by Field, so a later entry with the same
                        // Field replaces the earlier one. In that case HeadName.Count stays the
                        // same but the tree is still built again with it.
                        case "HEADNAME":
                            // rowFont here comes from the first pass, even when ROWFONT appears
                            // later in the XML.
                            HeadName headName = new HeadName(subNode, objectGuid, rowFont);
                            this.HeadName[headName.Field] = headName;
                            // The multi-head tree only gets columns that are read after
                            // GRIDMUTIHEAD. HEADNAME nodes that come earlier in the XML are not
                            // added to it.
                            if (GridMutiHead != null)
                            {
                                // The count is taken after the insert. For the third distinct
                                // Field it is 3; a repeated Field passes the unchanged count.
                                GridMutiHead.BuildMutiHeadTree(HeadName.Count, headName);
                            }
                            break;
                        case "INSERTROWTYPE":
                            // Trimmed and upper-cased, so " bottom " is stored as "BOTTOM".
                            InsertRowType = strNodeValue.Trim().ToUpper();
                        break;
                        case "MULTISELECT":
                            // Only the exact text "1" enables multi-select. Any other value,
                            // including "true", disables it.
                            MultiSelect = strNodeValue.Trim().Equals("1") ? true : false;
                        //没有改成true的都可以移除
                           if (BaseForm.OptimizeFlag && !multiSelect && !removeNode.Contains(subNode))
                           {
                               // In optimise mode a MULTISELECT node that leaves the flag false,
                               // such as "0", is removed. "1" is kept because it differs from the
                               // default.
                               removeNode.Add(subNode);
                           }
                            break;
                        case "TABLECONDITION":
                            TableCondition tableCondition = new TableCondition(subNode,objectGuid);
                            // Conditions are appended, so every TABLECONDITION node yields one
                            // entry.
                            this.TableCondition.Add(tableCondition);
                            break;
                        case "GLITTERCELL":
                            GlitterCell glitterCell = new GlitterCell(subNode,objectGuid);
                            // Keyed by Field, so the last GLITTERCELL for a field wins.
                            this.GlitterCell[glitterCell.Field]=glitterCell;
                            break;
                        case "GLITTERCELLFILTER":
                            GlitterCellFilter glitterCellfilter = new GlitterCellFilter(subNode, objectGuid);
                            // Filters without a Name are skipped, and the last filter with a given
                            // name wins. The same applies to the sound entries below.
                            if (glitterCellfilter != null && glitterCellfilter.Name != null)
                            {
                                // Writes through the field, which points to the same dictionary
                                // that was just created through the property.
                                this.glitterCellFilter[glitterCellfilter.Name] = glitterCellfilter;
                            }
                            break;
                        case "SOUNDCELL":
                            SoundCell soundCell = new SoundCell(subNode, objectGuid);
                            if (soundCell != null && soundCell.Field != null)
                            {
                                this.SoundCellDic[soundCell.Field] = soundCell;
                            }
                            break;
                        case "SOUNDCELLFILTER":
                            SoundCellFilter soundCellfilter = new SoundCellFilter(subNode, objectGuid);
                            if (soundCellfilter != null && soundCellfilter.Name != null)
                            {
                                this.soundCellFilter[soundCellfilter.Name] = soundCellfilter;
                            }
                            break;
                        case "TABLEACTION":
                            CommonAction commonAction = new CommonAction(subNode, objectGuid);
                            // Actions keep their XML order.
                            TableAction.Add(commonAction);
                            break;
                        case "DATACHANGEDSOUND":
                            // Stored as written; nothing here checks the path or sound device.
                            this.DataChangedSound = strNodeValue;
                            break;
                        case "TIPTYPE":
                            // With ';' each part is matched case-insensitively. Unknown parts are
                            // skipped, and a repeated part is added again. For "row;value;xyz" the
                            // list becomes Row, Value.
                            if (strNodeValue.IndexOf(';') != -1)
                            {
                                // Parts are not trimmed, so "row; value" yields only Row, because
                                // " value" matches no case. Empty parts from "row;;value" are
                                // skipped.
                                string[] strs = strNodeValue.Split(';');
                                foreach (string str in strs)
                                {
                                    TipType tipType1 = TipType.RC;
                                    bool isKnownTipType = false;
                                    // Lower-casing makes "ROW" and "Row" both match "row".
                                    switch (str.ToLower())
                                    {
                                        case "row":
                                            tipType1 = TipType.Row;
                                            isKnownTipType = true;
                                            break;
                                        case "column":
                                            tipType1 = TipType.Column;
                                            isKnownTipType = true;
                                            break;
                                        case "value":
                                            tipType1 = TipType.Value;
                                            isKnownTipType = true;
                                            break;
                                        case "rc":
                                            tipType1 = TipType.RC;
                                            isKnownTipType = true;
                                            break;
                                        case "display":
                                            tipType1 = TipType.Display;
                                            isKnownTipType = true;
                                            break;
                                        case "description":
                                            tipType1 = TipType.Description;
                                            isKnownTipType = true;
                                            break;
                                    }
                                    if (isKnownTipType)
                                    {
                                        // Only recognised parts are added, so a value like
                                        // "xyz;abc" adds nothing.
                                        this.TipTypeList.Add(tipType1);
                                    }
                                }
                            }
                            else
                            {
                                {

                                    // A single value that is not recognised falls back to RC, so
                                    // the list is never left empty by a TIPTYPE node with no ';'.
                                    string str = strNodeValue;
                                    // RC is the starting value, which also covers an empty TIPTYPE
                                    // node.
                                    TipType tipType1 = TipType.RC;
                                    switch (str.ToLower())
                                    {
                                        case "row":
                                            tipType1 = TipType.Row;
                                            break;
                                        case "column":
                                            tipType1 = TipType.Column;
                                            break;
                                        case "value":
                                            tipType1 = TipType.Value;
                                            break;
                                        case "rc":
                                            tipType1 = TipType.RC;
                                            break;
                                        case "display":
                                            tipType1 = TipType.Display;
                                            break;
                                        case "description":
                                            tipType1 = TipType.Description;
                                            break;
                                    }
                                    // Exactly one entry is added for a value without ';'.
                                    this.TipTypeList.Add(tipType1);
                                }
                            } break;
                        case "SELECTEDFONTREVERSECOLOR":
                            // Anything other than "0" turns this on, so an empty value also means
                            // true.
                            SelectedFontReverseColor = (strNodeValue != "0") ? true : false;
                          //没有改成false的都可以移除
                           if (BaseForm.OptimizeFlag && selectedFontReverseColor && !removeNode.Contains(subNode))
                           {
                               // In optimise mode the node is removed when the result is true, the
                               // default. So "1" and "" are dropped and "0" is kept.
                               removeNode.Add(subNode);
                           }
                            break;
                        case "SELECTEDBACKREVERSECOLOR":
                            // Unlike the font flag above, only "1" turns this on, so an empty or
                            // other value gives false and the node is kept.
                            SelectedBackReverseColor = (strNodeValue == "1") ? true : false;
                          //没有改成false的都可以移除， 其实没有必要判断true， 因为在构造函数中已经默认生成是true
                           if (BaseForm.OptimizeFlag && selectedBackReverseColor && !removeNode.Contains(subNode))
                           {
                               // Removal happens only when the flag ends up true, that is for the
                               // text "1"; any other value keeps its node.
                               removeNode.Add(subNode);
                           }
                            break;
                        case "SELECTEDROWFONT":
                            // CustomFont reads the whole SELECTEDROWFONT element.
                            SelectedRowFont = new CustomFont(subNode, objectGuid);
                            break;
                        case "SELECTEDROWFRAMEWIDTH":
                            // Falls back to 0 when the value cannot be converted, as far as the
                            // default argument shows.
                            SelectedRowFrameWidth = DTSTools.ConvertToInt(strNodeValue, 0);
                            break;
                        case "SELECTEDROWFRAMECOLOR":
                            // Parsed with ColorHandler.GetColor like the other colours.
                            SelectedRowFrameColor = ColorHandler.GetColor(strNodeValue);
                            break;
                        case "ISGROUPROW":
                            // Anything other than "0" enables grouping, so an empty value turns
                            // grouping on. In optimise mode that empty node is still removed by
                            // the empty-node rule below, so the setting is lost on save.
                            isGroupRow = (strNodeValue == "0") ? false : true;
                              //没有改成true的都可以移除
                           if (BaseForm.OptimizeFlag && !isGroupRow && !removeNode.Contains(subNode))
                           {
                               // Removed in optimise mode only for "0", since every other value
                               // leaves grouping on.
                               removeNode.Add(subNode);
                           }
                            break;
                        case "DISABLEMODE":
                            // Only the exact text "1" enables it. This flag has no default-value
                            // removal, only the empty-node rule.
                            disableMode = (strNodeValue == "1") ? true : false;
                            break;
                        case "ISROWSUMMARY":
                            // Stored as raw text, like the disable filter below.
                            this.isRowSummary = strNodeValue;
                            break;
                        case "DISABLEFILTER":
                            this.disableFilter = strNodeValue;
                            break;
                         
                        case "SUMMARYROW":
                            // Passes the ObjectGuid property, which returns the same objectGuid
                            // field used elsewhere.
                            summaryRow = new GroupRow(subNode, ObjectGuid);
                            break;
                        case "DETAILROW":
                            // GroupRow parses the DETAILROW element itself.
                            detailRow = new GroupRow(subNode, objectGuid);
                            break;
                        case "CLEARTABLEFILTER":
                            // Raw text, empty when the node is absent.
                            this.clearTableFilter = strNodeValue;
                            break;
                        case "DEFAULTPRINTTITLE":
                            this.defaultPrintTitle = strNodeValue;
                            break;
                        case "NEEDSTATISTICSROW":
                            // Only "1" enables it, and in optimise mode any other value gets the
                            // node removed.
                            needStatisticsRow = (strNodeValue == "1") ? true : false;
                            //没有改成true的都可以移除
                            if (BaseForm.OptimizeFlag && !needStatisticsRow && !removeNode.Contains(subNode))
                            {
                                removeNode.Add(subNode);
                            }
                            break;
                        // Only records that a CLASS child exists, which stops a second one from
                        // being created in optimise mode.
                        case "CLASS":
                            haveClass = true;
                            break;
                        case "AUTOEXPANDTABLE":
                            // Only "1" enables it. Any other value is the default, and that node
                            // is removed in optimise mode.
                            isAutoExpandTable = (strNodeValue == "1") ? true : false;
                            //没有改成true的都可以移除
                           if (BaseForm.OptimizeFlag && !isAutoExpandTable && !removeNode.Contains(subNode))
                            {
                                removeNode.Add(subNode);
                            }
                            break;
                        case "ALTERNATINGROWSBACKCOLOR":
                            // Written through the field directly from ALTERNATINGROWSBACKCOLOR.
                            this.alternatingRowsDefaultCellStyleBackColor = ColorHandler.GetColor(strNodeValue);
                            break;
                        case "HEADGRADIENTCOLOR":
                            // GradientBrush parses the whole HEADGRADIENTCOLOR element.
                            headGradientColor = new GradientBrush(subNode, objectGuid);
                            break;
                        case "POSITION":
                            // Position parses the whole POSITION element.
                            this.Position = new Position(subNode, objectGuid);
                            break;
                        case "VISIBLE":
                            // Only the integer 1 means visible. An empty or unparsable value hides
                            // the table while the node is being read, and the flag is never reset
                            // to its true default on a re-read.
                            Visible = DTSTools.ConvertToInt(strNodeValue, 0) == 1 ? true : false;
                            //没有改成false的都可以移除， 其实没有必要判断true， 因为在构造函数中已经默认生成是true
                           if (BaseForm.OptimizeFlag && visible && !removeNode.Contains(subNode))
                           {
                               // In optimise mode a VISIBLE node that gives true, such as "1", is
                               // removed as matching the default.
                               removeNode.Add(subNode);
                           }
                            break;
                        case "CTRLENABLE":
                            // Only a value that converts to 1 enables it; "true" or empty leaves
                            // it false.
                            CtrlEnable = DTSTools.ConvertToInt(strNodeValue, 0)  == 1? true : false;
                            //没有改成true的都可以移除
                           if (BaseForm.OptimizeFlag && !ctrlEnable && !removeNode.Contains(subNode))
                           {
                               // Removed in optimise mode whenever the flag ends up false.
                               removeNode.Add(subNode);
                           }
                            break;
                        case "TABPAGEINDEX":
                            // Kept as a string, so "01" and "1" stay distinct.
                            TabPageIndex= strNodeValue;
                           
                            break;
                        case "GROUPBOXNAME":
                            // Raw text written to the field.
                            groupBoxName = strNodeValue;
                            break;
                        case "PANELNAME":
                            // Raw text written to the field.
                            panelName = strNodeValue;
                            break;
                        // Matching is case-insensitive. Any unknown text gives DockStyle.None.
                        // Without the node the field keeps its default value.
                        case "DOCKSTYLE":
                            switch (strNodeValue.ToUpper())
                            {
                                case "TOP":
                                    this.dockStyleType = DockStyle.Top;
                                    break;
                                case "BOTTOM":
                                    this.dockStyleType = DockStyle.Bottom;
                                    break;
                                case "LEFT":
                                    this.DockStyleType = DockStyle.Left;
                                    break;
                                case "RIGHT":
                                    this.DockStyleType = DockStyle.Right;
                                    break;
                                case "FILL":
                                    this.DockStyleType = DockStyle.Fill;
                                    break;
                                default:
                                    this.DockStyleType = DockStyle.None;
                                    break;
                            }
                            break;
                        case "PORTFOLIOID":
                            // The five identifier values below are stored as the trimmed node
                            // text.
                            this.PortfolioID = strNodeValue;
                            break;
                        case "STRATEGYID":
                            this.StrategyID = strNodeValue;
                            break;
                        case "VERSIONID":
                            this.VersionID = strNodeValue;
                            break;
                        case "EVENTID":
                            this.EventID = strNodeValue;
                            break;
                        case "CONDITION":
                            this.Condition = strNodeValue;
                            break;
                        // Already read in the first pass; this case keeps ROWFONT out of the
                        // default removal branch.
                        case "ROWFONT":
                            //has done
                            break;
                        // Listed so PAGINGDATA is not queued by the default branch. It is still
                        // removed in optimise mode if its text is empty.
                        case "PAGINGDATA":
                            // No value is read from PAGINGDATA in this method.
                            break;

                        // Any child not handled above is queued, except comments. This runs even
                        // when OptimizeFlag is false, but removal only happens inside the
                        // OptimizeFlag block, so outside optimise mode the list is simply dropped.
                        default://任何不属于自己要处理的非comment节点都应该添加到优化删除节点集合
                            if (subNode.NodeType != XmlNodeType.Comment && !removeNode.Contains(subNode))
                            {
                                removeNode.Add(subNode);
                            }
                            break;
                    }
                    //空节点全部移除
                    if (BaseForm.OptimizeFlag && subNode.InnerText.Trim() == "" && !removeNode.Contains(subNode))
                    {
                        removeNode.Add(subNode);
                    }
               }
                // Pruning runs only after the whole child list has been read, because removing
                // children while iterating ChildNodes would disturb the loop. Nodes are gathered
                // in removeNode and removed at the end.
                if (BaseForm.OptimizeFlag)
                {
                    // When the node has no CLASS child, one is created and the eight style values
                    // read above are moved into it. The originals are queued for removal, so after
                    // optimising they are held only by the class node.
                    if (!haveClass)//确保一定有CLASS节点
                    {
                        // The new node comes from the document held by the XML handler for this
                        // guid. AppendChild only accepts it if that is the same document that owns
                        // objectXmlNode.
                        XmlNode classXmlNode = BaseForm.GetXmlHandler(objectGuid).xmlDoc.CreateNode(XmlNodeType.Element, "CLASS", "");
                        // Appended after the main loop, so the switch above never sees this CLASS
                        // node.
                        objectXmlNode.AppendChild(classXmlNode);
                        // This loop also visits the CLASS node just appended, but its name matches
                        // none of the eight style names, so it is never queued.
                        foreach (XmlNode node in objectXmlNode.ChildNodes)
                        {
                            strNodeName = node.Name.ToUpper();
                            if (
                                strNodeName == "TITLEALIGNMENT" ||
                                strNodeName == "TITLEHEIGHT" ||
                                strNodeName == "HEADINGBACKCOLOR" ||
                                strNodeName == "HEADINGHEIGHT" ||
                                strNodeName == "ROWHEIGHT" ||
                                strNodeName == "GRIDLINECOLOR" ||
                                strNodeName == "GRIDLINEWIDTH" ||
                                strNodeName == "HIGHLIGHTROWCOLOR"
                                )
                            {
                                //添加到删除节点集合
                                if (!removeNode.Contains(node))
                                {
                                    removeNode.Add(node);
                                }
                            }
                        }
                        //移动节点到class节点
                        StringBuilder stringBuilder = new StringBuilder();
                          //添加读取到的
                        stringBuilder.Append("<TITLEALIGNMENT>" + this.titleAlignment + "</TITLEALIGNMENT>\n");
                        stringBuilder.Append("<TITLEHEIGHT>" + this.titleHeight + "</TITLEHEIGHT>\n");
                        // Colours are turned back into text with ColorHandler.WriteColor, the
                        // counterpart of GetColor used during reading.
                        stringBuilder.Append("<HEADINGBACKCOLOR>" + ColorHandler.WriteColor(this.headingBackColor) + "</HEADINGBACKCOLOR>\n");
                        stringBuilder.Append("<HEADINGHEIGHT>" + this.headingHeight + "</HEADINGHEIGHT>\n");
                        stringBuilder.Append("<ROWHEIGHT>" + this.RowHeight + "</ROWHEIGHT>\n");
                        stringBuilder.Append("<GRIDLINECOLOR>" + ColorHandler.WriteColor(this.gridLineColor) + "</GRIDLINECOLOR>\n");
                        stringBuilder.Append("<GRIDLINEWIDTH>" + this.girdLineWidth + "</GRIDLINEWIDTH>\n");
                        stringBuilder.Append("<HIGHLIGHTROWCOLOR>" + ColorHandler.WriteColor(this.highLightRowColor) + "</HIGHLIGHTROWCOLOR>\n");
                        //加入样式
                        BaseForm.GetXmlHandler(objectGuid).InsteadStyleNode(stringBuilder, objectGuid, classXmlNode, "Table");

                    }
                    // Every queued node is removed from objectXmlNode. Each case checks
                    // removeNode.Contains before adding, so no node is removed twice.
                    foreach (XmlNode removeNode1 in removeNode)
                    {
                        // Each queued node was a direct child of objectXmlNode when it was
                        // collected.
                        objectXmlNode.RemoveChild(removeNode1);
                    }
                }      
            
        }
        #endregion
        #region IXMLObject 成员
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
        /// <summary>
        /// Setting this through the property does not re-read anything; ReadSubXmlNode has to be
        /// called afterwards.
        /// </summary>
        XmlNode objectXmlNode = null;
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get
            {
                // Returns the node passed to the constructor or set later. In optimise mode that
                // node has already been rewritten by ReadSubXmlNode.
                return objectXmlNode;
            }
            set
            {
                // The new node replaces the old one for the next ReadSubXmlNode; current field
                // values are kept until then.
                this.objectXmlNode = value;
            }
        }
        #endregion
    }
}
