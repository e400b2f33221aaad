/*
 * Holds one table element of the layout designer. The constructors read a layout XML node into
 * typed settings and child lists, adding a tree node for each recognized element. A CLASS element
 * pulls in a style node whose values are applied on top and locked in the property grid. Before
 * painting, Init creates the child list, the pen and the brush and lays out the header cells;
 * Invalidate repeats that layout each time it is called. OnPaint draws only the header strip from
 * those computed cell rectangles. OnMouseClick maps a click to the table or to a header, which
 * GetPropertyObject then returns, and Dispose releases the drawing objects Init created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Utils;
namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Table element for the layout designer. It holds the settings read from layout and style XML,
    /// shows them in the tree and property grid, and paints the column headers.
    /// </summary>
    [Serializable]
    public class Table : IXmlObject, IDisposable
    {
        #region 私有字段
        /// <summary>
        /// These minimum sizes are not used anywhere in this class.
        /// </summary>
        private const int MINITEMWIDTH = 50;
        private const int MINITEMHEIGHT = 14;
        /// <summary>
        /// Row height in pixels from the ROWHEIGHT element or a style. Layout and painting in this
        /// class do not read it.
        /// </summary>
        private int rowHeight;
        private int selectedRowFrameWidth;
        /// <summary>
        /// Horizontal offset in pixels that InitColumn adds to bounds.Left before placing the first
        /// header cell.
        /// </summary>
        private int leftBlank;
        /// <summary>
        /// Stays -1 until the layout or a style sets it. InitColumn adds 2 * girdLineWidth to it,
        /// so with a grid width of 1 and no HEADINGHEIGHT element, each header cell is 1 pixel high
        /// (-1 + 2).
        /// </summary>
        private int headingHeight = -1;
        private int titleHeight;
        /// <summary>
        /// Serves three roles: the pen width for header borders, the padding InitColumn adds on
        /// each side of a column, and the inset OnPaint uses for left- and right-aligned heading
        /// text.
        /// </summary>
        private int girdLineWidth;
        /// <summary>
        /// True only when the XML text is exactly "1".
        /// </summary>
        private bool multiSelect;
        /// <summary>
        /// Kept as the raw filter text from XML. Nothing in this class parses or evaluates it.
        /// </summary>
        private string rowFilter;
        private string dataChangedSound;
        private string titleAlignment;
        /// <summary>
        /// Reverse coloring is on by default, and only an explicit "0" turns it off.
        /// </summary>
        private bool selectedFontReverseColor = true;
        private string changedListName = string.Empty;
        /// <summary>
        /// Created by InitColors and reused for every header cell. OnPaint changes its color and
        /// width per cell instead of allocating a new pen, and Dispose releases it.
        /// </summary>
        private Pen pen;
        /// <summary>
        /// Shared by the cell fill and the heading text in OnPaint. Its color is switched between
        /// the two draws of each cell.
        /// </summary>
        private SolidBrush brush;
        private InsertRowType insertRowType;
        /// <summary>
        /// The CustomFont read from XML. Assigning it through RowFont also fills rowFont_Font and
        /// rowFont_Color.
        /// </summary>
        private CustomFont rowFont;
        private CustomFont selectedRowFont;
        private CustomFont headingFont;
        /// <summary>
        /// The drawable font OnPaint uses for headings. If it is still null at paint time, OnPaint
        /// stores Control.DefaultFont here.
        /// </summary>
        private Font headingFont_Font;
        /// <summary>
        /// Derived from rowFont by the RowFont setter, but the grid can change it on its own
        /// afterwards.
        /// </summary>
        private Font rowFont_Font;
        private Color rowFont_Color;
        private Color selectedRowFrameColor;
        private Color headingBackColor;
        private Color highLightRowColor;
        /// <summary>
        /// Derived from headingFont by the HeadingFont setter. OnPaint draws heading text in this
        /// color.
        /// </summary>
        private Color headingFont_Color;
        private Color gridLineColor;
        /// <summary>
        /// The readers create this and the following lists. After the parameterless constructor
        /// they stay null until HeadNameList or an XML read supplies them.
        /// </summary>
        private List<CommonAction> tableActionList;
        private List<TableCondition> tableConditionList;
        /// <summary>
        /// Created by both readers like the other lists. No case in either reader adds to it.
        /// </summary>
        private List<ControlAction> controlActionList;
        private List<TipType> tipTypeList;
        /// <summary>
        /// Holds CustomList&lt;HeadName&gt; when a reader creates it. InitColumn, OnPaint and
        /// OnMouseClick all iterate it, so it must be non-null before any of them run.
        /// </summary>
        private List<HeadName> headNameList;
        private List<GlitterCell> glitterCellList;
        private List<SoundCell> soundCellList;

        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves every list, the pen and the brush null. A table made this way needs HeadNameList
        /// set, or an XML read, plus a call to Init before layout or painting.
        /// </summary>
        public Table() 
        {
            // With IsClassChange false, a CLASS element found during reading loads its style.
            IsClassChange = false;
        }
        /// <summary>
        /// Reads the layout immediately. objectTreeNode must not be null whenever the node has
        /// children, because every recognized element adds a tree node under it.
        /// </summary>
        public Table(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            // ReadSubXmlNode reads from this stored node rather than from a parameter, so it must
            // be assigned before the call below.
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            // The XML tree's table editor takes the table from its node's Tag, as a Sub's node holds its Sub.
            if (objectTreeNode != null) objectTreeNode.Tag = this;
            // Reading runs inside the constructor, so every tree node and list entry exists once
            // construction returns.
            this.ReadSubXmlNode();
        }

        /// <summary>
        /// Reads the layout like the two-argument form and also keeps the structure-tree node and
        /// the lay the table belongs to (null when the table is a detached copy, as the table
        /// editor's saved table is).
        /// </summary>
        public Table(XmlNode node, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure, Lay parentLay)
            : this(node, objectTreeNode)
        {
            // These are assigned only after the chained constructor has finished reading, so both
            // are still unset while ReadSubXmlNode and any style read it triggers are running.
            this.objectTreeNode_Structure = objectTreeNode_Structure;
            this.ParentLay = parentLay;
        }

        /// <summary>The lay this table belongs to, when known.</summary>
        [Browsable(false)]
        public Lay ParentLay { get; set; }

        #endregion

        #region 事件

        /// <summary>
        /// Raised by OnMouseClick after propertyObject is updated, so a handler can call
        /// GetPropertyObject to learn what was hit.
        /// </summary>
        public event MouseEventHandler MouseClick;

        /// <summary>设计视图里显示本表的控件（由 CDGVLayPanel 建立）</summary>
        [Browsable(false)]
        public CustomerDataGridView DataGridViewControl { get; set; }

        /// <summary>表格名称（作用域中引用表格时用）</summary>
        [ReadOnly(false), Browsable(true), DisplayName("Name"), Category("Appearance"), Description("表格名称")]
        public string Name { get; set; }

        /// <summary>属性改了、设计视图里的表格要重画时</summary>
        public event ZentaTix.Admin.Windows.Module.UserDesign.Events.InvalidateControlEventHandler InvalidateEvent;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>属性表改了某个属性（PropertyChangedCommand 调用）。</summary>
        public void NotifyPropertyChanged(string name)
        {
            // PropertyChanged is raised before InvalidateEvent. Each event is skipped when it has
            // no subscribers.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
            // The redraw request carries no arguments, so listeners must read the table's current
            // state themselves.
            if (InvalidateEvent != null) InvalidateEvent(this, EventArgs.Empty);
        }
        #endregion
        
        #region public属性
        #region Appearance
        [Description("表格列头字体颜色")]
        [ReadOnly(false), Browsable(true), DisplayName("表格列头字体颜色"), Category("Appearance")]
        public Color HeadingFont_Color
        {
            get { return headingFont_Color; }
            // Setting this directly does not touch HeadingFont. The CustomFont and the color shown
            // in the grid can differ until HeadingFont is assigned again.
            set { headingFont_Color = value; }
        }
        [Description("表格列头字体")]
        [ReadOnly(false), Browsable(true), DisplayName("表格列头字体"), Category("Appearance")]
        public Font HeadingFont_Font
        {
            get { return headingFont_Font; }
            // Like HeadingFont_Color, this does not write back to the HeadingFont CustomFont.
            set { headingFont_Font = value; }
        }
        [Description(@" 为真时显示。现在支持多条件筛选。条件间用“&amp;”（与）或“|”（或）分隔，从左到右依次判断。若值为string型则需加双引号（如600001），若值为数字型则直接输入")]
        [ReadOnly(false), Browsable(true), DisplayName("表格内容行过滤条件设置"), Category("Appearance")]
        public string RowFilter
        {
            get { return rowFilter; }
            set { rowFilter = value; }
        }
        [Description("")]
        [ReadOnly(false), Browsable(true), DisplayName("表格左边离Lay的左边的距离"), Category("Appearance")]
        public int LeftBlank
        {
            get { return leftBlank; }
            set { leftBlank = value; }
        }
        [Description("center，left，right，top，bottom，vcenter")]
        [ReadOnly(false), Browsable(true), DisplayName("表格标题的文字位置"), Category("Appearance")]
        public string TitleAlignment
        {
            get { return titleAlignment; }
            set { titleAlignment = value; }
        }
        [Description("单位是像素点")]
        [ReadOnly(false), Browsable(true), DisplayName("表格标题的高度"), Category("Appearance")]
        public int TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }
        [Description("")]
        [ReadOnly(false), Browsable(true), DisplayName("表头背景色"), Category("Appearance")]
        public Color HeadingBackColor
        {
            get { return headingBackColor; }
            set { headingBackColor = value; }
        }
        [Description("单位是像素点")]
        [ReadOnly(false), Browsable(true), DisplayName("表头的高度"), Category("Appearance")]
        public int HeadingHeight
        {
            get
            {
                return headingHeight;
            }
            set
            {
                headingHeight = value;
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public CustomFont HeadingFont
        {
            get
            {
                return headingFont;
            }
            set
            {
                headingFont = value;
                // Setting HeadingFont also refreshes the separate font and color shown in the
                // grid, so those two follow the last CustomFont assigned. Assigning null throws on
                // value.Color.
                headingFont_Color = value.Color;
                headingFont_Font = StringHandler.ProcessCustomFont(value);

            }
        }
        [Description("单位是像素点")]
        [ReadOnly(false), Browsable(true), DisplayName("表格内容行的高度"), Category("Appearance")]
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public CustomFont RowFont
        {
            get
            {
                return rowFont;
            }
            set
            {
                // As with HeadingFont, this refreshes RowFont_Font and RowFont_Color. A null value
                // throws.
                rowFont = value;
                rowFont_Font = StringHandler.ProcessCustomFont(value);
                rowFont_Color = value.Color;
            }
        }
        [Description("列字体")]
        [ReadOnly(false), Browsable(true), DisplayName("列字体"), Category("Appearance")]
        public Font RowFont_Font
        {
            get { return rowFont_Font; }
            // Changing this does not update rowFont, so the CustomFont keeps its value from XML.
            set { rowFont_Font = value; }
        }
        [Description("列字体颜色")]
        [ReadOnly(false), Browsable(true), DisplayName("列字体颜色"), Category("Appearance")]
        public Color RowFont_Color
        {
            get { return rowFont_Color; }
            // Independent of rowFont.Color once set here.
            set { rowFont_Color = value; }
        }
        [Description("")]
        [ReadOnly(false), Browsable(true), DisplayName("表格线的颜色"), Category("Appearance")]
        public Color GridLineColor
        {
            get { return gridLineColor; }
            set { gridLineColor = value; }
        }
        [Description("单位是像素点")]
        [ReadOnly(false), Browsable(true), DisplayName("表格线的粗细设置"), Category("Appearance")]
        public int GirdLineWidth
        {
            get { return girdLineWidth; }
            set { girdLineWidth = value; }
        }
        [Description("")]
        [ReadOnly(false), Browsable(true), DisplayName("高亮显示选中行的颜色"), Category("Appearance")]
        public Color HighLightRowColor
        {
            get { return highLightRowColor; }
            set { highLightRowColor = value; }
        }
        [Description("表格列")]
        [ReadOnly(false), Browsable(true), DisplayName("表格列"), Category("Appearance")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        public List<HeadName> HeadNameList
        {
            get { return headNameList; }
            set { headNameList = value; }
        }
        [Description("插入新数据的位置：top,normal,bottom.  top：新数据插入到第一行，并选中normal：新数据插入到最后行bottom：新数据插入到最后行，并选中如果没有配置， " +
            "table根据key来排序显示")]
        [ReadOnly(false), Browsable(true), DisplayName("插入新数据的位置"), Category("Appearance")]
        public InsertRowType InsertRowType
        {
            get { return insertRowType; }
            set { insertRowType = value; }
        }
        [Description("0为false,1为true")]
        [ReadOnly(false), Browsable(true), DisplayName("是否可以选择多行"), Category("Appearance")]
        public bool MultiSelect
        {
            // No validation. The XML readers only ever set this from an exact "1" test.
            get { return multiSelect; }
            set { multiSelect = value; }
        }
        [ReadOnly(false), Browsable(true), DisplayName("状态配置"), Category("Appearance")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        public List<TableCondition> TableConditionList
        {
            get { return tableConditionList; }
            set { tableConditionList = value; }
        }
        [Description("")]
        [ReadOnly(false), Browsable(true), DisplayName("闪烁配置"), Category("Appearance")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        public List<GlitterCell> GlitterCell1
        {
            get { return glitterCellList; }
            set { glitterCellList = value; }
        }
        [ReadOnly(false), Browsable(true), DisplayName("声音配置"), Category("Appearance")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        public List<SoundCell> SoundCell
        {
            get { return soundCellList; }
            set { soundCellList = value; }
        }
        [DisplayNameArributes("动作配置")]
        [ReadOnly(false), Browsable(true), LocalizedCategory("Appearance")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        public List<CommonAction> TableActionList
        {
            get { return this.tableActionList; }
            set
            {
                tableActionList = value;
            }
        }
        [DescriptionArributes(
"<dataChangedSound>d:\\s1.wav</dataChangedSound>  如果 Workspace 中配置 soundDevice 是 " +
"SoundCard，程序会在 表格数据发生变化时播放 相应的 " +
"wav文件。如果 soundDevice 配置为 " +
"PCSpeaker，程序会在 表格数据发生变化时播放时让主板上的喇叭 响一下， 主板喇叭的音量无法控制。")]
        [ReadOnly(false), Browsable(true), DisplayNameArributes("音频配置"), LocalizedCategory("Appearance")]
        public string DataChangedSound
        {
            get { return this.dataChangedSound; }
            set { this.dataChangedSound = value; }
        }
        [Description("可填参数：rc，value，row，column。 " +
 "rc： Col:列号 Row:行号；value： Value:单元格的值；" +
 "row： Row:行号；col： Col:列号；默认显示 Col:列号 Row:行号；")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        [ReadOnly(false), Browsable(false), DisplayName("控制表格的Tip显示"), Category("Appearance")]
        public List<TipType> TipTypeList
        {
            get { return tipTypeList; }
            set { tipTypeList = value; }
        }
        [ReadOnly(false), Browsable(false)]
        public CustomFont SelectedRowFont
        {
            get
            {
                return selectedRowFont;
            }
            set
            {
                selectedRowFont = value;
            }
        }

        [Description("单位为像素。")]
        [ReadOnly(false), Browsable(true), DisplayName("选中框的宽度"), Category("Appearance")]
        public int SelectedRowFrameWidth
        {
            get { return selectedRowFrameWidth; }
            set { selectedRowFrameWidth = value; }
        }

        [Description("")]
        [ReadOnly(false), Browsable(true), DisplayName("选中框的颜色"), Category("Appearance")]
        public Color SelectedRowFrameColor
        {
            get { return selectedRowFrameColor; }
            set { selectedRowFrameColor = value; }
        }

        [ReadOnly(false), Browsable(true), DisplayName("选中行文字的反色"), Category("Appearance")]
        [Description("1：选中行后， 字体显示原来的反色； " +
                "0： 如果配置selectedRowFont使用selectedRowFont； " +
                "如果没有配置， 原来什么颜色就什么颜色。" +
                "默认是1。")]
        public bool SelectedFontReverseColor
        {
            get { return selectedFontReverseColor; }
            set { selectedFontReverseColor = value; }
        }

        #endregion

        #region Class
        private string class_class;
        [Description("样式名称"), TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter)), DisplayName("Class"), Category("Appearance"), ReadOnly(false), Browsable(true)]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }
        #endregion
        #region Layout
        #endregion
        #region Others
        /// <summary>
        /// This must be called before painting. It creates the child list, lays out the columns and
        /// creates the drawing pen and brush.
        /// </summary>
        public void Init()
        {
            // A new empty list replaces any earlier one on each Init, so children added before are
            // dropped. Invalidate iterates this list, so Init must run before Invalidate.
            controls = new List<ICustomControl>();
            this.InitColumn();
            // The pen and brush are created fresh on every Init. One made by an earlier call is
            // replaced without being disposed here.
            this.InitColors();
        }

        private void InitColors()
        {
            // Black is only a starting color. OnPaint sets the brush color before every fill and
            // every text draw.
            brush = new SolidBrush(Color.Black);
            // Width and color are both overwritten per cell in OnPaint.
            pen = new Pen(Color.Black);
        }

        /// <summary>
        /// Lays out the header cells from the current bounds, leftBlank, headingHeight and
        /// girdLineWidth, then sets the client area to everything below the header strip. A
        /// top-level table with a host control takes its bounds from that control first.
        /// </summary>
        public void InitColumn()
        {
            // Only a table with no ICustomControl parent copies its bounds from the host control.
            // A nested table keeps whatever Bounds was assigned from outside.
            if (parent == null && controlParent != null)
            {
                bounds = controlParent.ClientRectangle;
            }
            // Worked example: leftBlank 5, bounds.Left 0, grid width 1, and column widths 80 and
            // 60. The first cell starts at x 5 with width 82. left then advances by 81, so the
            // second cell starts at 86. Neighbouring cells share one grid line.
            int left = leftBlank + bounds.Left;
            // Height of the header strip, later subtracted from bounds to get the body area.
            int blankHeight = 0;
            foreach (HeadName headName in HeadNameList)
            {
                // Columns with a width below 1 get no bounds and do not advance left. They are
                // hidden and take up no space.
                if (headName.ColumnWidth >= 1)
                {
                    // A column that already has a parent keeps it. Only parentless columns are
                    // attached to this table's host control.
                    if (headName.Parent == null)
                    {
                        headName.ControlParent = controlParent;
                    }
                    // The cell height is the heading height plus one grid line at the top and one
                    // at the bottom. With headingHeight 20 and a grid width of 1, each cell is 22
                    // pixels high.
                    headName.Bounds = new Rectangle(left, bounds.Top, headName.ColumnWidth + 2 * girdLineWidth, headingHeight + 2 * girdLineWidth);
                    // The header strip height comes from the first visible column. Every visible
                    // cell has the same height, headingHeight + 2 * girdLineWidth, so one sample
                    // is enough.
                    if (blankHeight == 0)
                    {
                        blankHeight = headName.Bounds.Height;
                    }
                    // The header's client rectangle starts as the same rectangle as its bounds.
                    // OnPaint positions the heading text inside it.
                    headName.ClientRectangle = new Rectangle(headName.Bounds.Location, headName.Bounds.Size);
                    headName.ClientRectangle.Inflate(-this.girdLineWidth, -this.girdLineWidth);
                    // The step is the column width plus one grid line, not two, so each cell's
                    // right border overlaps the next cell's left border.
                    left += headName.ColumnWidth + girdLineWidth;
                }
            }
            // With no visible column, blankHeight stays 0, and the client area is the whole
            // bounds.
            this.clientRectangle = new Rectangle(bounds.Left, bounds.Top + blankHeight, bounds.Width, bounds.Height - blankHeight);
        }

        #endregion
        #endregion

        #region override method

        /// <summary>
        /// Rebuilds this table from the layout XML node. All lists are replaced and every property
        /// is marked editable first. Values supplied by a style are then locked again when a CLASS
        /// child is read. Without a node, nothing changes.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // A table built with the parameterless constructor and no node set returns here,
            // keeping its lists null.
            if (an == null)
            {
                return;
            }
            this.headNameList = new CustomList<HeadName>();
            this.tableConditionList = new List<TableCondition>();
            this.glitterCellList = new List<GlitterCell>();
            this.soundCellList = new List<SoundCell>();
            this.tableActionList = new List<CommonAction>();
            this.controlActionList = new List<ControlAction>();
            this.tipTypeList = new List<TipType>();
            // This unlock has to come before the loop. Reading a CLASS child inside the loop calls
            // ReadStyleXmlNode, which locks the style-supplied properties again.
            this.SetPropertiesReadOnly(false);
            // Only direct children are visited, in document order. A later element of the same
            // kind overwrites an earlier scalar value, while list elements accumulate in order.
            foreach (XmlNode node in an.ChildNodes)
            {
                // Element names are matched case-insensitively. Unknown elements are ignored.
                string key = node.Name.ToUpper();
                // For elements with child elements, such as fonts or columns, InnerText joins the
                // text of all descendants. Those cases ignore val and pass the node itself on.
                string val = node.InnerText.Trim();
                // Trim has already removed leading whitespace, so this only drops a newline that
                // survives as a separate character.
                if (val.StartsWith("\n"))
                {
                    val = val.Substring(1);
                }
                switch (key)
                {
                    // The filter text is stored exactly as read. Any interpretation happens
                    // elsewhere.
                    case "ROWFILTER":
                        this.RowFilter = val;
                        // Each recognized element adds one child tree node labeled with the
                        // property name. The layout reader has no duplicate check, so a repeated
                        // element adds a repeated node.
                        this.objectTreeNode.Nodes.Add("RowFilter");
                        break;
                    case "LEFTBLANK":
                        {
                            int valInt = 0;
                            // Text that is not a valid integer leaves 0, because TryParse sets the
                            // out value to 0 on failure. The same applies to the other TryParse
                            // cases.
                            int.TryParse(val, out valInt); this.LeftBlank = valInt;
                            // The tree node is added even when the text did not parse and the
                            // value fell back to 0.
                            this.objectTreeNode.Nodes.Add("LeftBlank");
                            break;
                        }
                    case "TITLEALIGNMENT":
                        this.TitleAlignment = val; this.objectTreeNode.Nodes.Add("TitleAlignment");
                        break;
                    case "TITLEHEIGHT":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt);
                            this.TitleHeight = valInt;
                            this.objectTreeNode.Nodes.Add("TitleHeight");
                            break;
                        }
                    case "HEADINGBACKCOLOR":
                        // Color text is converted by ColorHandler. This class passes the trimmed
                        // text through unchanged.
                        this.HeadingBackColor = ColorHandler.GetColor(val);
                        this.objectTreeNode.Nodes.Add("HeadingBackColor");
                        break;
                    case "HEADINGHEIGHT":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt); this.HeadingHeight = valInt;
                            this.objectTreeNode.Nodes.Add("HeadingHeight");
                            break;
                        }
                    case "HEADINGFONT":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("HeadingFont");
                            this.objectTreeNode.Nodes.Add(subNode);
                            // The tree node is added before the font is built because CustomFont
                            // receives it together with the XML element. The HeadingFont setter
                            // then refreshes HeadingFont_Font and HeadingFont_Color.
                            this.HeadingFont = new CustomFont(node, subNode);
                            break;
                        }
                    case "NAME":
                        // The name set here is what the Name property shows in the property grid.
                        this.Name = val;
                        this.objectTreeNode.Nodes.Add("Name");
                        break;
                    case "ROWHEIGHT":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt);
                            this.RowHeight = valInt;
                            this.objectTreeNode.Nodes.Add("RowHeight");
                            break;
                        }
                    case "ROWFONT":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("RowFont");
                            this.objectTreeNode.Nodes.Add(subNode);
                            this.RowFont = new CustomFont(node, subNode);
                            break;
                        }
                    case "GRIDLINECOLOR":
                        this.GridLineColor = ColorHandler.GetColor(val);
                        this.objectTreeNode.Nodes.Add("GridLineColor");
                        break;
                    case "GRIDLINEWIDTH":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt);
                            this.GirdLineWidth = valInt;
                            // The tree label uses the property spelling "GirdLineWidth", not the
                            // XML element name GRIDLINEWIDTH.
                            this.objectTreeNode.Nodes.Add("GirdLineWidth");
                            break;
                        }
                    case "HIGHLIGHTROWCOLOR":
                        this.HighLightRowColor = ColorHandler.GetColor(val);
                        this.objectTreeNode.Nodes.Add("HighLightRowColor");
                        break;
                    case "HEADNAME":
                        {
                            CustomTreeNode subTreeNode = new CustomTreeNode("HeadName");
                            this.objectTreeNode.Nodes.Add(subTreeNode);
                            // Columns are added in document order, which is the left-to-right
                            // order InitColumn lays them out in.
                            HeadName column = new HeadName(node, subTreeNode);
                            this.headNameList.Add(column);
                            break;
                        }
                    case "INSERTROWTYPE":
                        // Values other than top, normal or bottom leave the current insert type
                        // unchanged, but the tree node is still added.
                        switch (val.Trim().ToUpper())
                        {
                            case "TOP":
                                // Writing the field gives the same result as the property, because
                                // the InsertRowType setter only assigns.
                                this.insertRowType = InsertRowType.Top;
                                break;
                            case "NORMAL":
                                this.InsertRowType = InsertRowType.Normal;
                                break;
                            case "BOTTOM":
                                this.InsertRowType = InsertRowType.Bottom;
                                break;
                            default:
                                break;
                        }
                        this.objectTreeNode.Nodes.Add("InsertRowType");
                        break;
                    case "MULTISELECT":
                        // Only the exact text "1" enables multi-select. Any other value, including
                        // "true", disables it.
                        this.MultiSelect = val.Trim().Equals("1") ? true : false;
                        // The tree node is added whatever the text was, so a value such as "yes"
                        // still shows a MultiSelect entry, set to false.
                        this.objectTreeNode.Nodes.Add("MultiSelect");
                        break;
                    case "TABLECONDITION":
                        {
                            CustomTreeNode subTreeNode = new CustomTreeNode("TableCondition");
                            this.objectTreeNode.Nodes.Add(subTreeNode);
                            TableCondition tableCondition = new TableCondition(node, subTreeNode);
                            // The TableConditionList property returns the same list created at the
                            // top of this method.
                            this.TableConditionList.Add(tableCondition);
                            break;
                        }
                    case "GLITTERCELL":
                        {
                            CustomTreeNode subTreeNode = new CustomTreeNode("GlitterCell");
                            this.objectTreeNode.Nodes.Add(subTreeNode);
                            GlitterCell glitterCell = new GlitterCell(node, subTreeNode);
                            this.glitterCellList.Add(glitterCell);
                            break;
                        }
                    case "SOUNDCELL":
                        {
                            CustomTreeNode subTreeNode = new CustomTreeNode("SoundCell");
                            this.objectTreeNode.Nodes.Add(subTreeNode);
                            SoundCell soundCell = new SoundCell(node, subTreeNode);
                            this.soundCellList.Add(soundCell);
                            break;
                        }
                    case "TABLEACTION":
                        {
                            CustomTreeNode subTreeNode2 = new CustomTreeNode("TableAction");
                            this.objectTreeNode.Nodes.Add(subTreeNode2);
                            CommonAction tableAction = new CommonAction(node, subTreeNode2);
                            // Actions keep document order. Each one has its own subtree built by
                            // CommonAction.
                            this.TableActionList.Add(tableAction);
                            break;
                        }
                    case "DATACHANGEDSOUND":
                        // Stored as given. Nothing here checks the path or the file.
                        this.DataChangedSound = val;
                        this.objectTreeNode.Nodes.Add("DataChangedSound");
                        break;
                    // A list separated by semicolons adds one tip type per recognized entry, and
                    // unrecognized entries are dropped. A single value with no semicolon always
                    // adds one entry, and an unrecognized value falls back to RC.
                    case "TIPTYPE":
                        // Entries are compared in lower case, but they are not trimmed, so "row;
                        // value" drops " value".
                        if (val.IndexOf(';') != -1)
                        {
                            // Split keeps empty entries. "row;;value" gives "row", "" and "value";
                            // the empty entry matches nothing and is dropped, leaving Row then
                            // Value. A trailing ";" adds nothing either.
                            string[] ss = val.Split(';');
                            foreach (string s in ss)
                            {
                                string newTemp = s as string;
                                // bSucceed records whether the entry matched one of the four
                                // names. Only matching entries reach the list.
                                TipType flag = TipType.RC;
                                bool bSucceed = false;
                                switch (newTemp.ToLower())
                                {
                                    case "row":
                                        flag = TipType.Row;
                                        bSucceed = true;
                                        break;
                                    case "column":
                                        flag = TipType.Column;
                                        bSucceed = true;
                                        break;
                                    case "value":
                                        flag = TipType.Value;
                                        bSucceed = true;
                                        break;
                                    case "rc":
                                        flag = TipType.RC;
                                        bSucceed = true;
                                        break;
                                    default:
                                        break;
                                }
                                if (bSucceed)
                                {
                                    this.TipTypeList.Add(flag);
                                }

                            }
                        }
                        else
                        {
                            // The single-value path has no success flag. For example, "cell"
                            // matches no case and RC is added.
                            string newTemp = val;
                            TipType flag = TipType.RC;
                            switch (newTemp.ToLower())
                            {
                                case "row":
                                    flag = TipType.Row;
                                    break;
                                case "column":
                                    flag = TipType.Column;
                                    break;
                                case "value":
                                    flag = TipType.Value;
                                    break;
                                case "rc":
                                    flag = TipType.RC;
                                    break;
                                default:
                                    break;
                            }
                            // Every TIPTYPE element appends to the list, so two elements "row" and
                            // "value" give Row, Value.
                            this.TipTypeList.Add(flag);
                        }
                        this.objectTreeNode.Nodes.Add("TipType");
                        break;
                    case "SELECTEDFONTREVERSECOLOR":
                        // Only the exact text "0" turns this off. Any other value, including an
                        // empty one, turns it on, which matches the field's default of true.
                        this.SelectedFontReverseColor = val == "0" ? false : true;
                        this.objectTreeNode.Nodes.Add("SelectedFontReverseColor");
                        break;
                    case "SELECTEDROWFONT":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("SelectedRowFont");

                            this.objectTreeNode.Nodes.Add(subNode);
                            this.SelectedRowFont = new CustomFont(node, subNode);
                            this.objectTreeNode.Nodes.Add("SelectedRowFont");
                            break;
                        }
                    case "SELECTEDROWFRAMEWIDTH":
                        this.SelectedRowFrameWidth = DTSTools.ConvertToInt(val, 0);
                        this.objectTreeNode.Nodes.Add("SelectedRowFrameWidth");
                        break;
                    case "SELECTEDROWFRAMECOLOR":
                        this.SelectedRowFrameColor = ColorHandler.GetColor(val);
                        this.objectTreeNode.Nodes.Add("SelectedRowFrameColor");
                        break;
                    case "CLASS":
                        // When IsClassChange is set, the class element is skipped entirely: the
                        // name is not stored, and no style is loaded.
                        if (!IsClassChange)
                        {
                            // The class name is stored before the style is looked up, so it is
                            // kept even when no style node is found.
                            this.Class_class = val;
                            this.objectTreeNode.Nodes.Add("Class");

                            // A style node that is found is read immediately, in the middle of the
                            // loop. Layout elements after CLASS still overwrite the values the
                            // style set, but those properties stay locked.
                            XmlNode tableNode = Tools.AppendStyleToXml(val);
                            // When no style node is found, StyleObjectXmlNode keeps its previous
                            // value and no style values are applied.
                            if (tableNode != null)
                            {
                                // The node must be stored first because ReadStyleXmlNode reads the
                                // stored style node, not a parameter.
                                this.StyleObjectXmlNode = tableNode;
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

        public override void WriteXmlNode()
        {
        }

        /// <summary>
        /// Applies values from the style node over the current ones and marks each one it sets as
        /// read-only in the property grid. Lists are created only when missing. Style entries are
        /// therefore appended after any entries already read from the layout, not swapped in for
        /// them.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Without a style node nothing changes, and the lists are not even created.
            if (this.styleObjectXmlNode == null)
            {
                return;
            }
            // The check goes through the property, but it tests the same field that the assignment
            // below writes.
            if (this.HeadNameList == null)
            {
                this.headNameList = new CustomList<HeadName>();
            }
            if (this.tableConditionList == null)
            {
                this.tableConditionList = new List<TableCondition>();
            }
            if (this.glitterCellList == null)
            {
                this.glitterCellList = new List<GlitterCell>();
            }
            if (this.soundCellList == null)
            {
                this.soundCellList = new List<SoundCell>();
            }
            if (this.tableActionList == null)
            {
                this.tableActionList = new List<CommonAction>();
            }
            if (this.controlActionList == null)
            {
                this.controlActionList = new List<ControlAction>();
            }
            if (this.tipTypeList == null)
            {
                this.tipTypeList = new List<TipType>();
            }

            // Same traversal as the layout reader: direct children in document order, element
            // names upper-cased.
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                string key = node.Name.ToUpper();
                // Values are normalized exactly as in ReadSubXmlNode, so the layout and the style
                // produce the same value from the same text.
                string val = node.InnerText.Trim();
                if (val.StartsWith("\n"))
                {
                    val = val.Substring(1);
                }
                switch (key)
                {
                    case "ROWFILTER":
                        {
                            this.RowFilter = val;
                            // Find with searchAllChildren false looks only at direct children. A
                            // leaf node already added from the layout is reused instead of being
                            // added twice.
                            if (this.objectTreeNode.Nodes.Find("RowFilter", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("RowFilter");
                            }
                            // The lock is applied after the assignment regardless of the text, so
                            // a style element always locks its property, even when its text is
                            // blank.
                            DTSTools.SetAttributeReadOnly(this, "RowFilter", true);
                            break;
                        }
                    case "LEFTBLANK":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt); 
                            // Unparsable text sets 0 and still locks the property, as with the
                            // other integer cases.
                            this.LeftBlank = valInt;
                            if (this.objectTreeNode.Nodes.Find("LeftBlank", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("LeftBlank");
                            }
                            DTSTools.SetAttributeReadOnly(this, "LeftBlank", true);
                            break;
                        }
                    case "TITLEALIGNMENT":
                        {
                            this.TitleAlignment = val; 
                            if (this.objectTreeNode.Nodes.Find("TitleAlignment", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("TitleAlignment");
                            }
                            DTSTools.SetAttributeReadOnly(this, "TitleAlignment", true);
                            break;
                        }
                    case "TITLEHEIGHT":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt);
                            this.TitleHeight = valInt; 
                            if (this.objectTreeNode.Nodes.Find("TitleHeight", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("TitleHeight");
                            }
                            DTSTools.SetAttributeReadOnly(this, "TitleHeight", true);
                            break;
                        }
                    case "HEADINGBACKCOLOR":
                        {
                            this.HeadingBackColor = ColorHandler.GetColor(val);
                            if (this.objectTreeNode.Nodes.Find("HeadingBackColor", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("HeadingBackColor");
                            }
                            DTSTools.SetAttributeReadOnly(this, "HeadingBackColor", true);
                            break;
                        }
                    case "HEADINGHEIGHT":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt);
                            this.HeadingHeight = valInt;
                            if (this.objectTreeNode.Nodes.Find("HeadingHeight", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("HeadingHeight");
                            }
                            DTSTools.SetAttributeReadOnly(this, "HeadingHeight", true);
                            break;
                        }
                    case "HEADINGFONT":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("HeadingFont");
                            // When a HeadingFont node already exists, one child node is removed
                            // before the new subtree is added. This keeps the tree from holding
                            // two font subtrees.
                            if (this.objectTreeNode.Nodes.Find("HeadingFont", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveByKey("HeadingFont");
                            }
                            this.objectTreeNode.Nodes.Add(subNode);
                            // The HeadingFont setter also refreshes HeadingFont_Font and
                            // HeadingFont_Color from the style's font.
                            this.HeadingFont = new CustomFont(node, subNode);
                            DTSTools.SetAttributeReadOnly(this, "HeadingFont", true);
                            break;
                        }
                    case "ROWHEIGHT":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt);
                            this.RowHeight = valInt;
                            if (this.objectTreeNode.Nodes.Find("RowHeight", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("RowHeight");
                            }
                            DTSTools.SetAttributeReadOnly(this, "RowHeight", true);
                            break;
                        }
                    case "ROWFONT":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("RowFont");
                            if (this.objectTreeNode.Nodes.Find("RowFont", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveByKey("RowFont");
                            }
                            this.objectTreeNode.Nodes.Add(subNode);
                            this.RowFont = new CustomFont(node, subNode);
                            DTSTools.SetAttributeReadOnly(this, "RowFont", true);
                            break;
                        }
                    case "GRIDLINECOLOR":
                        {
                            this.GridLineColor = ColorHandler.GetColor(val);
                            if (this.objectTreeNode.Nodes.Find("GridLineColor", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("GridLineColor");
                            }
                            DTSTools.SetAttributeReadOnly(this, "GridLineColor", true);
                            break;
                        }
                    case "GRIDLINEWIDTH":
                        {
                            int valInt = 0;
                            int.TryParse(val, out valInt);
                            this.GirdLineWidth = valInt;
                            if (this.objectTreeNode.Nodes.Find("GirdLineWidth", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("GirdLineWidth");
                            }
                            DTSTools.SetAttributeReadOnly(this, "GirdLineWidth", true);
                            break;
                        }
                    case "HIGHLIGHTROWCOLOR":
                        {
                            this.HighLightRowColor = ColorHandler.GetColor(val);
                            if (this.objectTreeNode.Nodes.Find("HighLightRowColor", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("HighLightRowColor");
                            }
                            DTSTools.SetAttributeReadOnly(this, "HighLightRowColor", true);
                            break;
                        }
                    case "HEADNAME":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("HeadName");
                            if (this.objectTreeNode.Nodes.Find("HeadName", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveByKey("HeadName");
                            }
                            this.objectTreeNode.Nodes.Add(subNode);
                            HeadName column = new HeadName(node, subNode);
                            // Style columns are appended after any layout columns, so InitColumn
                            // places them to the right of those columns.
                            this.headNameList.Add(column);
                            // The column list is locked as a whole, so a single style column makes
                            // every column read-only in the grid.
                            DTSTools.SetAttributeReadOnly(this, "HeadNameList", true);
                            break;
                        }
                    case "INSERTROWTYPE":
                        // Unrecognized insert types change nothing, but the property is still
                        // locked below.
                        switch (val.Trim().ToUpper())
                        {
                            case "TOP":
                                this.insertRowType = InsertRowType.Top;
                                break;
                            case "NORMAL":
                                this.InsertRowType = InsertRowType.Normal;
                                break;
                            case "BOTTOM":
                                this.InsertRowType = InsertRowType.Bottom;
                                break;
                            default:
                                break;
                        }
                        if (this.objectTreeNode.Nodes.Find("InsertRowType", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("InsertRowType");
                        }
                        DTSTools.SetAttributeReadOnly(this, "InsertRowType", true);
                        break;
                    case "MULTISELECT":
                        // Same rule as the layout reader: only an exact "1" enables it.
                        this.MultiSelect = val.Trim().Equals("1") ? true : false;
                        if (this.objectTreeNode.Nodes.Find("MultiSelect", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("MultiSelect");
                        }
                        DTSTools.SetAttributeReadOnly(this, "MultiSelect", true);
                        break;
                    // Conditions, glitter cells, sound cells and actions are added on every
                    // occurrence with no duplicate check. Each style entry adds both a tree node
                    // and a list item.
                    case "TABLECONDITION":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("TableCondition");
                            this.objectTreeNode.Nodes.Add(subNode);
                            TableCondition tableCondition = new TableCondition(node, subNode);
                            this.TableConditionList.Add(tableCondition);
                            // The lock is set again for each condition. Repeating it does not
                            // change the outcome.
                            DTSTools.SetAttributeReadOnly(this, "TableConditionList", true);
                            break;
                        }
                    case "GLITTERCELL":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("GlitterCell");
                            this.objectTreeNode.Nodes.Add(subNode);
                            GlitterCell glitterCell = new GlitterCell(node, subNode);
                            this.glitterCellList.Add(glitterCell);
                            DTSTools.SetAttributeReadOnly(this, "GlitterCell1", true);
                            break;
                        }
                    case "SOUNDCELL":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("SoundCell");
                            this.objectTreeNode.Nodes.Add(subNode);
                            SoundCell soundCell = new SoundCell(node, subNode);
                            this.soundCellList.Add(soundCell);
                            DTSTools.SetAttributeReadOnly(this, "SoundCell", true);
                            break;
                        }
                    case "TABLEACTION":
                        {
                            CustomTreeNode subTreeNode2 = new CustomTreeNode("TableAction");
                            this.objectTreeNode.Nodes.Add(subTreeNode2);
                            CommonAction tableAction = new CommonAction(node, subTreeNode2);
                            this.TableActionList.Add(tableAction);
                            DTSTools.SetAttributeReadOnly(this, "TableActionList", true);
                            break;
                        }
                    case "DATACHANGEDSOUND":
                        this.DataChangedSound = val;
                        if (this.objectTreeNode.Nodes.Find("DataChangedSound", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("DataChangedSound");
                        }
                        DTSTools.SetAttributeReadOnly(this, "DataChangedSound", true);
                        break;
                    case "TIPTYPE":
                        // Style tip types are appended to the entries read from the layout. A
                        // layout "row" followed by a style "value" gives Row, Value.
                        if (val.IndexOf(';') != -1)
                        {
                            string[] ss = val.Split(';');
                            foreach (string s in ss)
                            {
                                string newTemp = s as string;
                                TipType flag = TipType.RC;
                                bool bSucceed = false;
                                switch (newTemp.ToLower())
                                {
                                    case "row":
                                        flag = TipType.Row;
                                        bSucceed = true;
                                        break;
                                    case "column":
                                        flag = TipType.Column;
                                        bSucceed = true;
                                        break;
                                    case "value":
                                        flag = TipType.Value;
                                        bSucceed = true;
                                        break;
                                    case "rc":
                                        flag = TipType.RC;
                                        bSucceed = true;
                                        break;
                                    default:
                                        break;
                                }
                                if (bSucceed)
                                {
                                    this.TipTypeList.Add(flag);
                                }

                            }
                        }
                        else
                        {
                            string newTemp = val;
                            TipType flag = TipType.RC;
                            switch (newTemp.ToLower())
                            {
                                case "row":
                                    flag = TipType.Row;
                                    break;
                                case "column":
                                    flag = TipType.Column;
                                    break;
                                case "value":
                                    flag = TipType.Value;
                                    break;
                                case "rc":
                                    flag = TipType.RC;
                                    break;
                                default:
                                    break;
                            }
                            // As in the layout reader, a single unrecognized value still adds RC.
                            this.TipTypeList.Add(flag);
                        }
                        // Unlike the other checks, this one also searches nested nodes.
                        if (this.objectTreeNode.Nodes.Find("TipType", true).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("TipType");
                        }
                        // The whole tip list is locked, including entries that came from the
                        // layout.
                        DTSTools.SetAttributeReadOnly(this, "TipTypeList", true);
                        break;
                    case "SELECTEDFONTREVERSECOLOR":
                        // As in the layout reader, only "0" turns this off.
                        this.SelectedFontReverseColor = val == "0" ? false : true;
                        if (this.objectTreeNode.Nodes.Find("SelectedFontReverseColor", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("SelectedFontReverseColor");
                        }
                        DTSTools.SetAttributeReadOnly(this, "SelectedFontReverseColor", true);
                        break;
                    case "SELECTEDROWFONT":
                        {
                            CustomTreeNode subNode = new CustomTreeNode("SelectedRowFont");

                            this.objectTreeNode.Nodes.Add(subNode);
                            this.SelectedRowFont = new CustomFont(node, subNode);
                            if (this.objectTreeNode.Nodes.Find("SelectedRowFont", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("SelectedRowFont");
                            }
                            DTSTools.SetAttributeReadOnly(this, "SelectedRowFont", true);
                            break;
                        }
                    case "SELECTEDROWFRAMEWIDTH":
                        this.SelectedRowFrameWidth = DTSTools.ConvertToInt(val, 0);
                        if (this.objectTreeNode.Nodes.Find("SelectedRowFrameWidth", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("SelectedRowFrameWidth");
                        }
                        DTSTools.SetAttributeReadOnly(this, "SelectedRowFrameWidth", true);
                        break;
                    case "SELECTEDROWFRAMECOLOR":
                        this.SelectedRowFrameColor = ColorHandler.GetColor(val);
                        if (this.objectTreeNode.Nodes.Find("SelectedRowFrameColor", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("SelectedRowFrameColor");
                        }
                        DTSTools.SetAttributeReadOnly(this, "SelectedRowFrameColor", true);
                        break;
                    default:
                        break;
                }
            }


        }

        #endregion
        #region 自定义
        /// <summary>
        /// Sets the same read-only flag on every property that the style reader can lock. Property
        /// names must match the public property names, for example "GirdLineWidth" and
        /// "GlitterCell1", not the XML element names.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {

            // This covers 25 property names. Name, Class_class, HeadingFont_Font,
            // HeadingFont_Color, RowFont_Font and RowFont_Color are never passed here, so a style
            // lock never reaches them.
            DTSTools.SetAttributeReadOnly(this, "RowFilter", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LeftBlank", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleAlignment", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleHeight", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "HeadingBackColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "HeadingHeight", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "HeadingFont", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RowHeight", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RowFont", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GridLineColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GirdLineWidth", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "HighLightRowColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "HeadNameList", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "InsertRowType", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "MultiSelect", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TableConditionList", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GlitterCell1", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SoundCell", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TableActionList", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DataChangedSound", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TipTypeList", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SelectedFontReverseColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SelectedRowFont", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SelectedRowFrameWidth", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SelectedRowFrameColor", isReadOnly);
        }

        #endregion

        #region ICustomControl Members

        /// <summary>
        /// Outer rectangle of the whole table, header strip included. A top-level table takes it
        /// from its host in InitColumn.
        /// </summary>
        private Rectangle bounds;
        [ReadOnly(false), Browsable(false)]
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>
        /// The body area below the header strip, computed by InitColumn. OnPaint stops at its Right
        /// edge, and OnMouseClick treats a hit inside it as a click on the table.
        /// </summary>
        private Rectangle clientRectangle;
        [ReadOnly(false), Browsable(false)]
        public Rectangle ClientRectangle
        {
            get { return clientRectangle; }
            set { clientRectangle = value; }
        }

        private DockStyle dock;
        [ReadOnly(false), Browsable(false)]
        public DockStyle Dock
        {
            get { return dock; }
            set { dock = value; }
        }

        /// <summary>
        /// Host WinForms control. InitColumn hands it to parentless columns and reads its
        /// ClientRectangle, and Invalidate asks it to repaint.
        /// </summary>
        private Control controlParent;
        [ReadOnly(false), Browsable(false)]
        public Control ControlParent
        {
            get { return controlParent; }
            set { controlParent = value; }
        }

        /// <summary>
        /// ICustomControl parent. When it is null, InitColumn treats the table as top-level.
        /// </summary>
        private ICustomControl parent;
        [ReadOnly(false), Browsable(false)]
        public ICustomControl Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Replaced by Init. Invalidate iterates it, so it must be non-null by then.
        /// </summary>
        private List<ICustomControl> controls;
        [ReadOnly(false), Browsable(false)]
        public List<ICustomControl> Controls
        {
            get { return controls; }
            set { controls = value; }
        }

        /// <summary>
        /// What the last click selected: this table, one HeadName, or null. Only OnMouseClick sets
        /// it.
        /// </summary>
        private object propertyObject;
        public object GetPropertyObject()
        {
            // Returns the selection from the most recent OnMouseClick, or null if that click hit
            // nothing or came from another button.
            return this.propertyObject;
        }

        /// <summary>
        /// Recomputes the column layout before any repaint, so bounds changes take effect on the
        /// next paint. The host is asked to repaint only when invalidateUI is true and a host
        /// control is set.
        /// </summary>
        public void Invalidate(bool invalidateUI)
        {
            // The layout is recomputed even when invalidateUI is false, so callers can refresh
            // geometry without causing a repaint.
            this.InitColumn();
            // This foreach needs controls to be non-null, which only Init guarantees.
            foreach (ICustomControl control in this.controls)
            {
            }
            // Without a host control there is nothing to repaint, so only the layout is updated.
            if (this.controlParent != null)
            {
                if (invalidateUI)
                {
                    this.controlParent.Invalidate();
                }
            }
        }

        /// <summary>
        /// Draws only the column header strip, one cell per column with a positive width, in list
        /// order. The table body is not painted here. brush and pen are recolored and resized for
        /// each cell, so Init must have run first, or both are null.
        /// </summary>
        public void OnPaint(PaintEventArgs e)
        {
            SizeF size;
            // The fallback font is stored in the field, so it persists after this paint and
            // appears in the property grid.
            if (this.headingFont_Font == null)
            {
                this.headingFont_Font = Control.DefaultFont;
            }
            foreach (HeadName headName in HeadNameList)
            {
                // Columns are laid out left to right, so the first header that starts at or past
                // the client area's right edge ends the loop. Every header after it would be
                // off-screen as well.
                if (headName.Bounds.Left >= this.clientRectangle.Right)
                {
                    break;
                }
                // Only positive widths are drawn, which matches InitColumn giving bounds only to
                // widths of 1 or more.
                if (headName.ColumnWidth > 0)
                {
                    // The fill is drawn first and the border on top of it, so the border stays
                    // visible.
                    this.brush.Color = this.headingBackColor;
                    e.Graphics.FillRectangle(brush, headName.Bounds);
                    // The border uses the grid color and grid width, the same width InitColumn
                    // padded each cell by.
                    pen.Color = this.gridLineColor;
                    pen.Width = this.girdLineWidth;
                    e.Graphics.DrawRectangle(pen, headName.Bounds);
                    // This is a rough character budget: the column width divided by the font size
                    // in points, rounded down. For example, a width of 80 with a 9 pt font gives
                    // 80 / 9 = 8 characters.
                    int valueChars = headName.ColumnWidth / (int)this.headingFont_Font.SizeInPoints;
                    size = e.Graphics.MeasureString(headName.NewName, this.headingFont_Font);
                    // The same brush is recolored for the heading text after the fill.
                    brush.Color = this.headingFont_Color;
                    string newS = headName.NewName;
                    // A name whose length reaches the budget keeps its first budget-minus-2
                    // characters and gets ".." appended. With a budget of 8, "LastPrice1" becomes
                    // "LastPr..". With a budget of 2 or less, only ".." is left.
                    if (newS.Length >= valueChars)
                    {
                        newS = newS.Substring(0, (valueChars - 2 > 0 ? valueChars - 2 : 0)) + "..";
                    }
                    // The text is measured again after truncation, so the alignment offsets below
                    // use the width of the string that is actually drawn.
                    size = e.Graphics.MeasureString(newS, this.headingFont_Font);
                    // All three alignments center the text vertically inside the client rectangle.
                    // Left and right alignment also inset the text by one grid-line width from the
                    // edge. Any other alignment value draws no text, but the cell background and
                    // border are still drawn.
                    switch (headName.HeadingTextAlignment)
                    {
                        case Alignment.left:
                            // Vertical centering example: client top 1, height 20, text height 14
                            // gives y = 1 + 10 - 7 = 4. Height / 2 is integer division, so a
                            // height of 21 also gives 10.
                            e.Graphics.DrawString(newS, headingFont_Font, brush, headName.ClientRectangle.Left + girdLineWidth, headName.ClientRectangle.Top + headName.ClientRectangle.Height / 2 - size.Height / 2);
                            break;
                        case Alignment.center:
                            // Horizontal centering example: client left 6, width 80, text width 30
                            // gives x = 6 + 40 - 15 = 31.
                            e.Graphics.DrawString(newS, headingFont_Font, brush, headName.ClientRectangle.Left + headName.ClientRectangle.Width / 2 - size.Width / 2, headName.ClientRectangle.Top + headName.ClientRectangle.Height / 2 - size.Height / 2);
                            break;
                        case Alignment.right:
                            // Right alignment example: client right 86, text width 30, grid width
                            // 1 gives x = 86 - 30 - 1 = 55.
                            e.Graphics.DrawString(newS, this.headingFont_Font, brush, headName.ClientRectangle.Right - size.Width - this.girdLineWidth, headName.ClientRectangle.Top + headName.ClientRectangle.Height / 2 - size.Height / 2);
                            break;
                        default:
                            break;
                    }



                }
            }
        }

        public void OnPaintBackground(PaintEventArgs pevent)
        {
        }


        /// <summary>
        /// The selected object is cleared first, so a click that hits nothing selects nothing. Only
        /// left and right clicks are handled.
        /// </summary>
        public void OnMouseClick(MouseEventArgs e)
        {
            this.propertyObject = null;
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                // A click in the body selects the table itself.
                if (this.clientRectangle.Contains(e.Location))
                {
                    // Selecting the table makes GetPropertyObject return this table, so the
                    // property grid can show it.
                    this.propertyObject = this;
                    if (this.MouseClick != null)
                    {
                        this.MouseClick(this, e);
                    }
                }
                else if (this.bounds.Contains(e.Location))
                {
                    // A click in the header strip selects the first header whose bounds contain
                    // the point. A click between or past the headers, such as in the leftBlank
                    // gap, leaves propertyObject null.
                    foreach (HeadName headName in HeadNameList)
                    {
                        if (headName.Bounds.Contains(e.Location))
                        {
                            // The loop stops at the first hit, so a later header can never be
                            // selected where the cells' shared border lines overlap.
                            this.propertyObject = headName;
                            break;
                        }


                    }
                    // MouseClick is raised for any header-strip click, even one that selected
                    // nothing.
                    if (this.MouseClick != null)
                    {
                        this.MouseClick(this, e);
                    }

                }
            }
        }

        #endregion
        #region IDisposable Members

        /// <summary>
        /// Releases only the pen and brush that InitColors created. After this, OnPaint cannot run
        /// until Init is called again.
        /// </summary>
        public void Dispose()
        {
            // The null checks let Dispose run on a table whose Init was never called.
            if (this.pen != null)
            {
                this.pen.Dispose();
            }
            if (this.brush != null)
            {
                this.brush.Dispose();
            }
        }

        #endregion
    }
}
