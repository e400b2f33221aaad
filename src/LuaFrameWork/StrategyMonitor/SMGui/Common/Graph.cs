/*
 * Holds chart configuration read from one XML node: field indexes for the axes and title, axis,
 * shape, menu, action, chip and drag-menu sub-objects, colours, scroll steps and spacing. The
 * node-taking constructor stores the GUID and node and calls ReadSubXmlNode. That method lets
 * StyleHandler add style data, resets the collections, then walks the children once, turning
 * simple children into values and complex ones into sub-objects that each receive the child node
 * and the same GUID. Unknown non-comment children are removed. With BaseForm.OptimizeFlag set,
 * blank children, a SHOWINDICATOR child reading false and a SHOWPAINTLINE child reading true are
 * removed too.
 */
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 作图表需要的数据配置信息
    /// </summary>
    [Serializable]
    public class Graph : IXmlObject
    {
        /// <summary>
        /// 对象的唯一标识
        /// </summary>
        private string objectGuid = string.Empty;
        /// <summary>
        /// 计数X轴的坐标的数据
        /// </summary>
        private string xFieldIndex = string.Empty;
        /// <summary>
        /// 计算Y轴的坐标的数据
        /// </summary>
        private string yFieldIndex = string.Empty;
        /// <summary>
        /// 计算标题的字段
        /// </summary>
        private string titleTextFieldIndex = string.Empty;
        /// <summary>
        /// 菜单信息
        /// </summary>
        private List<CustomerMenuItem> menuItems;
        /// <summary>
        /// X轴的信息
        /// </summary>
        private CoordinateX coordinateX;
        /// <summary>
        /// 左边Y轴的信息
        /// </summary>
        private CoordinateY coordinateLeftY;
        /// <summary>
        /// 右边Y轴的信息
        /// </summary>
        private CoordinateY coordinateRightY;
        /// <summary>
        /// 绘图数据
        /// </summary>
        private List<Shape> shape;
        /// <summary>
        /// 十字线的颜色
        /// </summary>
        private Color reticleColor;
        /// <summary>
        /// 向左滚动的幅度
        /// </summary>
        private int leftScrollStep;
        /// <summary>
        /// 向右滚动的幅度
        /// </summary>
        private int rightScrollStep;
        /// <summary>
        /// 当标题的字符串使用不同的颜色时
        /// </summary>
        private Dictionary<int, TitleTextFieldColor> titleTextFieldColor;
        /// <summary>
        /// 绘图区域上边的空白区域
        /// </summary>
        private int topSpace;
        /// <summary>
        /// 绘图区域下边距
        /// </summary>
        private int bottomSpace;
        /// <summary>
        /// 一些特殊字符
        /// </summary>
        private CustomChips customChips;
        /// <summary>
        /// 自定义拖拽菜单
        /// </summary>
        private CustomRightMenu dragMenu;
        /// <summary>
        /// 指向对象对应的XML节点对象
        /// </summary>
        private XmlNode objectXmlNode = null;

        #region Graphnew

        /// <summary>
        /// 坐标轴对齐方式
        /// </summary>
        private int yAlignment = 2;

        /// <summary>
        /// 是否显示指标行
        /// </summary>
        private bool showIndicator = true;
        /// <summary>
        /// The two action lists are created once here and only cleared on each read, so a caller
        /// holding one of these list references sees the reloaded contents; the setters can still
        /// replace them.
        /// </summary>
        private System.Collections.Generic.List<StrategyMonitor.SMGui.Common.CommonAction> graphAction = new System.Collections.Generic.List<StrategyMonitor.SMGui.Common.CommonAction>();
        private System.Collections.Generic.List<StrategyMonitor.SMGui.Common.CommonAction> graphDragActionList = new System.Collections.Generic.List<StrategyMonitor.SMGui.Common.CommonAction>();

        /// <summary>
        /// 滚轮显示X轴的值的备选索引
        /// </summary>
        private string xDisplayFieldIndex = string.Empty;

        /// <summary>
        /// 证券代码的字段索引
        /// </summary>
        private string issueCodeFieldIndex = string.Empty;

        /// <summary>
        /// DisplayInSeriesForm
        /// </summary>
        private bool displayInSeriesForm = true;

        /// <summary>
        /// TitleColor
        /// </summary>
        private Color titleColor = Color.Empty;

        /// <summary>
        /// 绘图区域2是是否绘制空白区域
        /// </summary>
        private bool showPaintLine = true;

        #endregion

        /// <summary>
        /// 空构造函数
        /// </summary>
        public Graph()
        { }

        /// <summary>
        /// 通过传入的XML节点来得到对应的类的信息
        /// </summary>
        /// <param name="node"></param>
        public Graph(XmlNode node, string objectGuid)
        {
            // The GUID is set first because ReadSubXmlNode passes it to StyleHandler and to every
            // sub-object it builds.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region 属性的具体信息

        /// <summary>
        /// 对象的对应的GUID的值
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return this.objectGuid;
            }
            set
            {
                this.objectGuid = value;
            }
        }

        /// <summary>
        /// 计数X轴的坐标的数据
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("计算X轴需要的字段索引")]
        public string XFieldIndex
        {
            get
            {
                return this.xFieldIndex;
            }
            set
            {
                this.xFieldIndex = value;
            }
        }

        /// <summary>
        /// 菜单信息
        /// </summary>
        [Browsable(false)]
        public List<CustomerMenuItem> MenuItems
        {
            // Null on an instance from the empty constructor until ReadSubXmlNode runs with a
            // node.
            get
            {
                return this.menuItems;
            }
            set
            {
                this.menuItems = value;
            }
        }

        /// <summary>
        /// 计算Y的索引
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("计算Y轴需要的字段索引")]
        public string YFieldIndex
        {
            get
            {
                return this.yFieldIndex;
            }
            set
            {
                this.yFieldIndex = value;
            }
        }

        /// <summary>
        /// 计算标题的字段的索引
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("图形标题显示的字段索引")]
        public string TitleTextFieldIndex
        {
            get
            {
                return this.titleTextFieldIndex;
            }
            set
            {
                this.titleTextFieldIndex = value;
            }
        }

        /// <summary>
        /// X轴的属性
        /// </summary>
        [Browsable(false)]
        public CoordinateX CoordinateX
        {
            get
            {
                return this.coordinateX;
            }
            set
            {
                this.coordinateX = value;
            }
        }

        /// <summary>
        /// Y轴信息
        /// </summary>
        [Browsable(false)]
        public CoordinateY CoordinateLeftY
        {
            get
            {
                return this.coordinateLeftY;
            }
            set
            {
                this.coordinateLeftY = value;
            }
        }

        /// <summary>
        /// 右边坐标轴
        /// </summary>
        [Browsable(false)]
        public CoordinateY CoordinateRightY
        {
            get
            {
                return this.coordinateRightY;
            }
            set
            {
                this.coordinateRightY = value;
            }
        }

        /// <summary>
        /// 绘图数据
        /// </summary>
        [Browsable(false)]
        public List<Shape> Shape
        {
            // Null until ReadSubXmlNode runs; afterwards it is a fresh list on every read.
            get
            {
                return this.shape;
            }
            set
            {
                shape = value;
            }
        }

        /// <summary>
        /// 十字线颜色
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("十字线颜色")]
        public Color ReticleColor
        {
            get
            {
                return this.reticleColor;
            }
            set
            {
                this.reticleColor = value;
            }
        }

        /// <summary>
        /// 向左滚动的幅度
        /// </summary>
        [DisplayName("向左滚卷的幅度")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public int LeftScrollStep
        {
            get
            {
                return leftScrollStep;
            }
            set
            {
                this.leftScrollStep = value;
            }
        }

        /// <summary>
        /// 向右滚动的幅度
        /// </summary>
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("向右滚卷的幅度")]
        public int RightScrollStep
        {
            get
            {
                return rightScrollStep;
            }
            set
            {
                this.rightScrollStep = value;
            }
        }

        /// <summary>
        /// GraphAction
        /// </summary>
        [Browsable(false)]
        public List<CommonAction> GraphAction
        {
            // Starts as an empty list from the field initialiser, but the setter can assign null.
            get { return graphAction; }
            set { graphAction = value; }
        }

        /// <summary>
        /// GraphDragActionList
        /// </summary>
        [Browsable(false)]
        public List<CommonAction> GraphDragActionList
        {
            get { return graphDragActionList; }
            set { graphDragActionList = value; }
        }

        /// <summary>
        /// 当标题的字符串使用不同的颜色时
        /// </summary>
        [Browsable(false)]
        public Dictionary<int, TitleTextFieldColor> TitleTextFieldColor
        {
            // Null until ReadSubXmlNode runs; it is rebuilt as a new dictionary on every read.
            get
            {
                return titleTextFieldColor;
            }
            set
            {
                this.titleTextFieldColor = value;
            }
        }

        /// <summary>
        /// 坐标轴对齐方式
        /// </summary>
        public int YAlignment
        {
            get { return yAlignment; }
            set { yAlignment = value; }
        }

        /// <summary>
        /// 是否显示指标行
        /// </summary>
        public bool ShowIndicator
        {
            get { return showIndicator; }
            set { showIndicator = value; }
        }

        /// <summary>
        /// 滚轮显示X轴的值的备选索引
        /// </summary>
        public string XDisplayFieldIndex
        {
            get { return xDisplayFieldIndex; }
            set { xDisplayFieldIndex = value; }
        }

        /// <summary>
        /// 证券代码的字段索引
        /// </summary>
        public string IssueCodeFieldIndex
        {
            get { return issueCodeFieldIndex; }
            set { issueCodeFieldIndex = value; }
        }

        /// <summary>
        /// DisplayInSeriesForm
        /// </summary>
        public bool DisplayInSeriesForm
        {
            get { return displayInSeriesForm; }
            set { displayInSeriesForm = value; }
        }

        /// <summary>
        /// TitleColor
        /// </summary>
        public Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; }
        }

        /// <summary>
        /// 绘图区域2是是否绘制空白区域
        /// </summary>
        public bool ShowPaintLine
        {
            get { return showPaintLine; }
            set { showPaintLine = value; }
        }

        /// <summary>
        /// 绘图区域上边的空白区域
        /// </summary>
        public int TopSpace
        {
            get { return topSpace; }
            set { topSpace = value; }
        }

        /// <summary>
        /// 绘图区域下边距
        /// </summary>
        public int BottomSpace
        {
            get { return bottomSpace; }
            set { bottomSpace = value; }
        }

        /// <summary>
        /// 一些特殊字符
        /// </summary>
        public CustomChips CustomChips
        {
            get { return customChips; }
            set { customChips = value; }
        }

        /// <summary>
        /// 自定义拖拽菜单
        /// </summary>
        public CustomRightMenu DragMenu
        {
            get { return dragMenu; }
            set { dragMenu = value; }
        }

        #endregion

        #region 从XML节点开始读取的数据由IXml

        /// <summary>
        /// 从XML中节点中读取数据 
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Without a node Shape, MenuItems and TitleTextFieldColor stay as they were, null on a
            // new object, because they are only created further down.
            if (objectXmlNode == null)
            {
                return;
            }

            // This is the deferred removal list; children are removed only after the walk over
            // ChildNodes ends.
            List<XmlNode> delNodes = new List<XmlNode>();

            //将Class属性注入到XML节点中
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            //初始化形状
            Shape = new List<Shape>();
            // Shape, MenuItems and TitleTextFieldColor get fresh instances while the action lists
            // are cleared in place. The scalar fields and single sub-objects are not reset, so a
            // second read over a node lacking, say, COORDINATEX keeps the earlier axis.
            graphAction.Clear();
            graphDragActionList.Clear();
            MenuItems = new List<CustomerMenuItem>();
            TitleTextFieldColor = new Dictionary<int, TitleTextFieldColor>();
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Tag names match case-insensitively through upper-casing.
                string name = node.Name.ToUpper();
                // Values are trimmed, so spaces and line breaks around the XML text are dropped
                // before parsing.
                string value = node.InnerText.Trim();

                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }

                switch (name)
                {
                    case "XFIELDINDEX":
                        // Index fields are stored as the trimmed text; they are not checked here.
                        XFieldIndex = value;
                        break;

                    case "YFIELDINDEX":
                        YFieldIndex = value;
                        break;

                    case "TITLETEXTFIELDINDEX":
                        TitleTextFieldIndex = value;
                        break;

                    case "MENUITEM":
                        // Each MENUITEM child adds one item, in document order.
                        CustomerMenuItem item = new CustomerMenuItem(node, this.objectGuid);
                        MenuItems.Add(item);
                        break;

                    case "TITLETEXTFIELDCOLOR":
                        // Entries are built from the children in order. INDEX starts a new entry
                        // and stores it under its index unless that key already exists, and the
                        // COLOR and DIGITS or DIGIT children that follow fill in the latest entry.
                        // For example, <Index>3</Index><Digit>4</Digit> stores key 3 with
                        // TitleDigit 4. A second <Index>3</Index> creates an entry that is filled
                        // but never stored, so the first one stays.
                        TitleTextFieldColor textFieldColor = null;
                        foreach (XmlNode child in node.ChildNodes)
                        {
                            // Inner tag names are upper-cased too, so case does not matter there
                            // either.
                            switch (child.Name.ToUpper())
                            {

                                case "INDEX":
                                    textFieldColor = new TitleTextFieldColor();
                                    // child.InnerText is passed untrimmed here, unlike the
                                    // top-level values.
                                    textFieldColor.Index = DTSTools.ConvertToInt(child.InnerText, 0);
                                    if (!this.TitleTextFieldColor.ContainsKey(textFieldColor.Index))
                                    {
                                        this.TitleTextFieldColor.Add(textFieldColor.Index, textFieldColor);
                                    }
                                    break;

                                case "COLOR":
                                    // A COLOR or DIGIT child before any INDEX has no entry to go
                                    // to and is skipped.
                                    if (textFieldColor != null)
                                    {
                                        textFieldColor.TitleColor = ColorHandler.GetColor(child.InnerText);
                                    }
                                    break;

                                case "DIGITS":
                                case "DIGIT":
                                    if (textFieldColor != null)
                                    {
                                        // ConvertToInt is called with 2 as its second argument
                                        // here, not the 0 used for the other integers.
                                        textFieldColor.TitleDigit = DTSTools.ConvertToInt(child.InnerText, 2);
                                    }
                                    break;
                            }
                        }
                        break;
                    #region

                    case "COORDINATEX":
                        // Each axis child builds a new sub-object from that child; a repeated axis
                        // tag replaces the earlier one.
                        CoordinateX = new CoordinateX(node, this.objectGuid);
                        break;

                    case "COORDINATELEFTY":
                        CoordinateLeftY = new CoordinateY(node, this.objectGuid);
                        break;

                    case "COORDINATERIGHTY":
                        CoordinateRightY = new CoordinateY(node, this.objectGuid);
                        break;

                    case "SHAPE":
                        // Shapes accumulate, one per SHAPE child, into the list created at the
                        // start of the read.
                        this.Shape.Add(new Shape(node, this.objectGuid));
                        break;

                    case "RETICLECOLOR":
                        // ColorHandler turns the already trimmed colour text into a Color.
                        ReticleColor = ColorHandler.GetColor(value);
                        break;

                    case "LEFTSCROLLSTEP":
                        // The scroll steps, like TOPSPACE and BOTTOMSPACE, are converted with 0 as
                        // the second argument.
                        LeftScrollStep = DTSTools.ConvertToInt(value, 0);
                        break;

                    case "RIGHTSCROLLSTEP":
                        RightScrollStep = DTSTools.ConvertToInt(value, 0);
                        break;

                    case "GRAPHACTION":
                    // Both spellings, GRAPHACTION and GRAHACTION, add to the same action list.
                    case "GRAHACTION":
                        CommonAction action = new CommonAction(node, this.objectGuid);
                        this.graphAction.Add(action);
                        break;

                    case "GRAPHDRAGACTION":
                        // GRAPHDRAGACTION children go to a separate list.
                        CommonAction gAction = new CommonAction(node, this.objectGuid);
                        this.graphDragActionList.Add(gAction);
                        break;

                    case "YALIGNMENT":

                        // The field default of 2 holds only while the child is absent; a present
                        // child is converted with 0 as the second argument.
                        this.yAlignment = DTSTools.ConvertToInt(value, 0);
                        break;

                    case "SHOWINDICATOR":
                        // Only a converted value of 1 turns the indicator on, and any other value
                        // such as "0" turns it off. An absent child leaves the current value,
                        // which is true on a new object.
                        this.showIndicator = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;

                        // Under OptimizeFlag a child that switched the indicator off is removed
                        // from the node.
                        if (BaseForm.OptimizeFlag && !showIndicator && (!delNodes.Contains(node)))
                        {
                            delNodes.Add(node);
                        }
                        break;
                    case "XDISPLAYFIELDINDEX":
                        this.xDisplayFieldIndex = value;
                        break;

                    case "ISSUECODEFIELDINDEX":
                        this.issueCodeFieldIndex = value;
                        break;

                    case "DISPLAYINSERIESFORM":
                        // The same rule applies here: 1 gives true, anything else false.
                        this.displayInSeriesForm = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                        break;

                    case "TITLECOLOR":
                        // This is only set when TITLECOLOR is present; otherwise a new object
                        // keeps Color.Empty.
                        titleColor = ColorHandler.GetColor(value);
                        break;

                    case "SHOWPAINTLINE":
                        // 1 gives true, anything else false.
                        this.showPaintLine = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;

                        // Under OptimizeFlag the child is removed when it reads as true, the value
                        // the field starts with, so a fresh read of the pruned node still gives
                        // true.
                        if (BaseForm.OptimizeFlag && ShowPaintLine == true && (!delNodes.Contains(node)))
                        {
                            delNodes.Add(node);
                        }
                        break;
                    #endregion

                    case "TOPSPACE":
                        this.topSpace = DTSTools.ConvertToInt(value, 0);
                        break;

                    case "BOTTOMSPACE":
                        this.bottomSpace = DTSTools.ConvertToInt(value, 0);
                        break;

                    case "CHIPS":
                        // The chips and drag-menu sub-objects are rebuilt from their child; a
                        // repeated tag replaces the earlier one.
                        this.customChips = new CustomChips(node, this.objectGuid);
                        break;

                    case "DRAGMENU":
                        this.dragMenu = new CustomRightMenu(node, this.objectGuid);
                        break;


                    case "CLASS":
                        // CLASS children are neither read nor removed.
                        break;

                    default:

                        // Every other child that is not a comment, including text nodes, is marked
                        // for removal.
                        if (node.NodeType != XmlNodeType.Comment && (!delNodes.Contains(node)))
                        {
                            delNodes.Add(node);
                        }
                        break;
                }

                // With OptimizeFlag on, a child whose whole text is blank is removed after it has
                // been parsed. For a container such as SHAPE or MENUITEM, InnerText joins all
                // descendant text, so one holding only attributes or empty children goes too.
                // Contains avoids listing a node twice, which would make the second RemoveChild
                // throw.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && (!delNodes.Contains(node)))
                {
                    delNodes.Add(node);
                }
            }

            foreach (XmlNode delNode in delNodes)
            {
                // RemoveChild changes the shared node in place.
                this.objectXmlNode.RemoveChild(delNode);
            }
        }

        /// <summary>
        /// 设置一个默认值 用于初始化
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 将当前对象值写成XML节点
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 当属性值改变时时刷新底层的XML节点数据
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 对象对应的XML的节点 
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion
    }
}
