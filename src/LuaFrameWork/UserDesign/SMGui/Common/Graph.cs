/*
 * Builds a chart configuration object from XML and exposes its settings for editing in a property
 * grid. An instance is created either empty, with a new "Graph" element and tree node, or from an
 * existing XmlNode, in which case ReadSubXmlNode parses each child element into a property and
 * adds a matching child to the object tree node. When a CLASS element is met, a style node is
 * looked up by that name and ReadStyleXmlNode applies its values over the current ones and marks
 * those properties read-only. SetPropertiesReadOnly resets those read-only flags in bulk before
 * each parse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using System.Drawing.Design;
using System.Xml;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using System.Windows.Forms;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Holds the axes, shapes, actions and display options of one chart. Values reach the fields
    /// from the graph's own XML element (an) and optionally from a style element
    /// (StyleObjectXmlNode). The fields it reads and writes, such as an, objectTreeNode and
    /// IsClassChange, come from IXmlObject.
    /// </summary>
    [Serializable]
    public class Graph : IXmlObject
    {
        /// <summary>
        /// X轴需要查询的字段索引
        /// </summary>
        private string xFieldIndex;
        /// <summary>
        /// Y轴需要查询的字段索引
        /// </summary>
        private string yFieldIndex;
        /// <summary>
        /// 标题绘制需要显示的字段并进行拼装
        /// </summary>
        private string titleTextFieldIndex;

        /// <summary>
        /// ReadOnly(false) is only the starting state; SetPropertiesReadOnly and ReadStyleXmlNode
        /// switch this property's flag by name through DTSTools.SetAttributeReadOnly. The same
        /// holds for every property below whose name they list.
        /// </summary>
        [Description("计算X轴需要的字段索引")]
        [Browsable(true), DisplayName("XFieldIndex"), ReadOnly(false), Category("Appearance")]

        /// <summary>
        /// X轴需要查询的字段索引
        /// </summary>
        public string XFieldIndex
        {
            // Filled from the XFIELDINDEX element text after trimming; stored as a string with no
            // parsing.
            get { return xFieldIndex; }
            set { xFieldIndex = value; }
        }

        [Browsable(true)]
        [Description("计算Y轴需要的字段索引")]
        [DisplayName("YFieldIndex")]
        [Category("Appearance")]
        [ReadOnly(false)]
        /// <summary>
        /// Y轴需要查询的字段索引
        /// </summary>
        public string YFieldIndex
        {
            // Filled from the YFIELDINDEX element text; kept as the raw trimmed string.
            get { return yFieldIndex; }
            set { yFieldIndex = value; }
        }
        [Description("图形标题显示的字段索引")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [DisplayName("TitleTextFieldIndex")]
        [Browsable(true)]
        /// <summary>
        /// 标题绘制需要显示的字段并进行拼装
        /// </summary>
        public string TitleTextFieldIndex
        {
            // Filled from TITLETEXTFIELDINDEX; pairs with TitleTextFieldColor, whose integer keys
            // are matched to the same title parts.
            get { return titleTextFieldIndex; }
            set { titleTextFieldIndex = value; }
        }
        /// <summary>
        /// 图的位置
        /// </summary>
        private CoordinateX coordinateX;
        /// <summary>
        /// 图的位置
        /// </summary>
        private CoordinateY coordinateLeftY;
        /// <summary>
        /// 图的位置
        /// </summary>
        private CoordinateY coordinateRightY;
        /// <summary>
        /// 图形列表
        /// </summary>
        private List<Shape> shape;
        /// <summary>
        /// Parsed from RELATIONID as an integer with 0 passed as the default, e.g. "12" gives 12;
        /// it stays 0 when the element is absent.
        /// </summary>
        private int relationID;
        /// <summary>
        /// Parsed from SIZERELATIONID the same way as relationID, with 0 passed as the default.
        /// </summary>
        private int sizeRelationID;
        /// <summary>
        /// Set from RETICLECOLOR through ColorHandler.GetColor; remains the default Color until
        /// that element is read.
        /// </summary>
        private Color reticleColor;
        /// <summary>
        /// Parsed from LEFTSCROLLSTEP with 0 passed as the default; rightScrollStep below reads
        /// RIGHTSCROLLSTEP the same way.
        /// </summary>
        private int leftScrollStep;
        private int rightScrollStep;

        /// <summary>
        /// 添加图的事件
        /// </summary>
        private List<CommonAction> graphAction = new List<CommonAction>();

        /// <summary>
        /// Creates a blank graph that is not read from any XML: the element is created in the
        /// shared document of XmlHandler.GetInstance4XML() but is not attached to a parent here.
        /// The tree node points back to this object so a selection in the tree can reach it.
        /// ReadSubXmlNode is not called, so every value keeps its field default.
        /// </summary>
        public Graph()
        {
            // Clearing this flag lets a later ReadSubXmlNode apply a CLASS element and its style.
            IsClassChange = false;
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Graph");
            base.objectTreeNode = new CustomTreeNode();
            base.objectTreeNode.XmlObject = this;
            // Starts with an empty list so code adding shapes never meets null on a new graph.
            this.Shape = new List<Shape>();

        }
        /// <summary>
        /// Parses the given element at once, so the object is fully populated and its tree node
        /// filled with children when the constructor returns. The tree node is supplied by the
        /// caller, who owns its place in the wider tree.
        /// </summary>
        public Graph(XmlNode node, CustomTreeNode objectTreeNode)
        {
            // Set before ReadSubXmlNode runs, because the CLASS case is skipped while this flag is
            // true.
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            this.ReadSubXmlNode();
        }
        /// <summary>
        /// ExpandableObjectConverter lets the property grid unfold the coordinate's own properties
        /// beneath this entry.
        /// </summary>
        [ReadOnly(false), Browsable(true), TypeConverter(typeof(ExpandableObjectConverter))]
        /// <summary>
        /// 图的位置
        /// </summary>
        public CoordinateX CoordinateX
        {
            // Replaced by a new CoordinateX whenever a COORDINATEX element is read, from the
            // graph's XML or from its style.
            get { return coordinateX; }
            set { coordinateX = value; }
        }
        /// <summary>
        /// 图的位置
        /// </summary>
        [Browsable(true), TypeConverter(typeof(ExpandableObjectConverter)), ReadOnly(false)]
        public CoordinateY CoordinateLeftY
        {
            // Replaced by a new CoordinateY built from a COORDINATELEFTY element.
            get { return coordinateLeftY; }
            set { coordinateLeftY = value; }
        }
        /// <summary>
        /// 图的位置
        /// </summary>
        [Browsable(true), ReadOnly(false), TypeConverter(typeof(ExpandableObjectConverter))]
        public CoordinateY CoordinateRightY
        {
            // Replaced by a new CoordinateY built from a COORDINATERIGHTY element; the left and
            // right axes use the same type.
            get { return coordinateRightY; }
            set { coordinateRightY = value; }
        }
        /// <summary>
        /// 图形列表
        /// </summary>
        [Browsable(true), Editor(typeof(ListCollectionEditor), typeof(UITypeEditor)), ReadOnly(false)]

        /// <summary>
        /// 图形列表
        /// </summary>
        public List<Shape> Shape
        {
            // May hold several shapes; each SHAPE element appends one, in document order.
            get { return shape; }
            // Accepts null; ReadStyleXmlNode guards against that case by creating a new list
            // before it appends.
            set { shape = value; }
        }
        [ReadOnly(false), Browsable(true)]
        /// <summary>
        /// 联动ID，默认为0
        /// </summary>
        public int RelationID
        {
            get
            {
                // Plain getter; the value comes from RELATIONID parsing or from the grid.
                return relationID;
            }
            set
            {
                relationID = value;
            }
        }
        [Browsable(true), ReadOnly(false)]
        public int SizeRelationID
        {
            // Plain accessors for the SIZERELATIONID value.
            get { return sizeRelationID; }
            set { sizeRelationID = value; }
        }

        [ReadOnly(false), Description("十字线颜色"), Browsable(true), DisplayName("ReticleColor"), Category("Appearance")]
        /// <summary>
        /// 十字线颜色
        /// </summary>
        public Color ReticleColor
        {
            // Plain accessors for the RETICLECOLOR value.
            get { return reticleColor; }
            set { reticleColor = value; }
        }

        [Browsable(true), Description("向左滚卷的幅度"), ReadOnly(false), DisplayName("LeftScrollStep"), Category("Appearance")]

        /// <summary>
        /// 向左滚卷的幅度
        /// </summary>
        public int LeftScrollStep
        {
            // Plain accessors for the LEFTSCROLLSTEP value.
            get { return leftScrollStep; }
            set { leftScrollStep = value; }
        }

        [Description("向右滚卷的幅度"), ReadOnly(false), Browsable(true), DisplayName("RightScrollStep"), Category("Appearance")]

        /// <summary>
        /// 向右滚卷的幅度
        /// </summary>
        public int RightScrollStep
        {
            // Plain accessors for the RIGHTSCROLLSTEP value.
            get { return rightScrollStep; }
            set { rightScrollStep = value; }
        }


        /// <summary>
        /// Each GRAPHACTION element adds one CommonAction to this list; ReadSubXmlNode clears it
        /// first, but ReadStyleXmlNode only appends.
        /// </summary>
        [Description("图的动作"), TypeConverter(typeof(ExpandableObjectConverter)), ReadOnly(false), DisplayName("GraphAction"), Browsable(true)]
        /// <summary>
        /// 添加图的事件
        /// </summary>
        public List<CommonAction> GraphAction
        {
            // Plain accessors over graphAction.
            get { return graphAction; }
            set { graphAction = value; }
        }


        /// <summary>
        /// Keys are the title part indexes read from INDEX children; values carry the colour read
        /// from the following COLOR child.
        /// </summary>
        [ReadOnly(false), Description("设置图形上的title各个字段的颜色"), Browsable(true), DisplayName("TitleTextFieldColor"), Category("Appearance")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        /// <summary>
        /// 标题各部分颜色分量
        /// </summary>
        public Dictionary<int, TitleTextFieldColor> TitleTextFieldColor
        {
            get
            {
                // Plain getter over the dictionary.
                return titleTextFieldColor;
            }
            set
            {
                // Plain setter; replacing the dictionary also drops the entries that would
                // otherwise block later duplicate indexes.
                titleTextFieldColor = value;
            }
        }
        /// <summary>
        /// Created once and never cleared by the parsing methods, so an index already present keeps
        /// its entry across repeated reads.
        /// </summary>
        private Dictionary<int, TitleTextFieldColor> titleTextFieldColor = new Dictionary<int, TitleTextFieldColor>();

        /// <summary>
        /// Style name taken from the CLASS element; it is the key passed to Tools.AppendStyleToXml
        /// to fetch the style node.
        /// </summary>
        private string class_class;
        /// <summary>
        /// StyleContentConverter supplies how the style name is shown and chosen in the grid.
        /// </summary>
        [ReadOnly(false), Category("Appearance"), Description("样式名称"), Browsable(true), DisplayName("Class")]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            // Plain accessors; setting the name here does not load or apply any style.
            get { return class_class; }
            set { class_class = value; }
        }
        /// <summary>
        /// Defaults to true, so a graph whose XML has no SHOWINDICATOR element still shows the
        /// indicator option.
        /// </summary>
        private bool showIndicator = true;
        [Description("是否可以设置指标"), ReadOnly(false), Browsable(true), DisplayName("ShowIndicator"), Category("Appearance")]
        /// <summary>
        /// 显示指标按钮
        /// </summary>
        public bool ShowIndicator
        {
            // Plain accessors over showIndicator.
            get { return showIndicator; }
            set { showIndicator = value; }
        }
        /// <summary>
        /// Defaults to true until a SHOWPAINTLINE element reads otherwise.
        /// </summary>
        private bool showPaintLine = true;
        [Browsable(true), Category("Appearance"), ReadOnly(false)]
        [Description("是否显示画线工具右键菜单"), DisplayName("ShowPaintLine")]
        /// <summary>
        /// 是否显示画线工具的右键菜单
        /// </summary>
        public bool ShowPaintLine
        {
            // Plain accessors over showPaintLine.
            get { return showPaintLine; }
            set { showPaintLine = value; }
        }

        /// <summary>
        /// Defaults to true until DISPLAYINSERIESFORM is read.
        /// </summary>
        private bool displayInSeriesForm = true;

        [Browsable(true), ReadOnly(false), Description("是否显示双击十字线的数值框"), DisplayName("DisplayInSeriesForm"), Category("Appearance")]
        public bool DisplayInSeriesForm
        {
            // Plain accessors over displayInSeriesForm.
            get { return displayInSeriesForm; }
            set { displayInSeriesForm = value; }
        }
        /// <summary>
        /// Color.Empty marks that no TITLECOLOR element has been read.
        /// </summary>
        private Color titleColor = Color.Empty;

        [Description("标题颜色"), DisplayName("TitleColor"), Category("Appearance"), ReadOnly(false), Browsable(true)]
        public Color TitleColor
        {
            // Plain accessors over titleColor.
            get { return titleColor; }
            set { titleColor = value; }
        }

        /// <summary>
        /// Neither TopSpace nor BottomSpace is in SetPropertiesReadOnly's list, so only
        /// ReadStyleXmlNode changes their flags.
        /// </summary>
        [ReadOnly(false), Description("顶部间距"), Browsable(true), DisplayName("TopSpace"), Category("Appearance")]
        public int TopSpace
        {
            // Plain accessors over topSpace.
            get { return topSpace; }
            set { topSpace = value; }
        }
        [ReadOnly(false), Description("底部间距"), Browsable(true), Category("Appearance"), DisplayName("BottomSpace")]
        public int BottomSpace
        {
            // Plain accessors over bottomSpace.
            get { return bottomSpace; }
            set { bottomSpace = value; }
        }

        /// <summary>
        /// Both spacings default to 0 and are parsed with 0 passed as the default.
        /// </summary>
        private int topSpace;
        private int bottomSpace;

        /// <summary>
        /// Rebuilds the object's state from an by walking its direct children once, in document
        /// order. Unknown element names match no case and are ignored. Because a CLASS element
        /// applies its style on the spot, values read from elements after CLASS overwrite the
        /// style's, while values before it are overwritten by the style.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // A graph created without a node has nothing to parse, so it keeps its current values.
            if (an == null)
            {
                return;
            }
            // A fresh list and the cleared action list stop a second parse from appending
            // duplicate shapes and actions.
            this.Shape = new List<Shape>();
            // Makes every listed property editable again so flags left by an earlier style do not
            // carry over; the CLASS case may set some of them back to read-only.
            SetPropertiesReadOnly(false);
            graphAction.Clear();

            // Only direct children are matched by name; nested elements are handed to CoordinateX,
            // CoordinateY, Shape or CommonAction as whole nodes.
            foreach (XmlNode node in an.ChildNodes)
            {
                // Upper-casing makes the match case-insensitive, so "xFieldIndex" and
                // "XFIELDINDEX" reach the same case.
                string nodeName = node.Name.ToUpper();
                // InnerText joins the text of all descendants, so for container elements this
                // value is unused and the node itself is passed on.
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                }
                switch (nodeName)
                {
                    
                    case "XFIELDINDEX":
                        {
                            XFieldIndex = nodeValue;
                            // Each scalar case adds a tree child labelled with the property name,
                            // so the tree lists the properties the XML actually set.
                            this.objectTreeNode.Nodes.Add("XFieldIndex");
                            break;
                        }
                    case "YFIELDINDEX":
                        {
                            YFieldIndex = nodeValue;
                            this.objectTreeNode.Nodes.Add("YFieldIndex");
                            break;
                        }
                    case "TITLETEXTFIELDINDEX":
                        {
                            TitleTextFieldIndex = nodeValue;
                            this.objectTreeNode.Nodes.Add("TitleTextFieldIndex");
                            break;
                        }
                    case "TITLETEXTFIELDCOLOR":
                        {
                            // INDEX starts a new entry and COLOR fills the latest one. Trace:
                            // INDEX 2, COLOR red, INDEX 2, COLOR blue stores red for key 2,
                            // because the second INDEX is not added to the dictionary and blue
                            // lands on an unstored object. A COLOR before any INDEX is ignored.
                            TitleTextFieldColor titleTextFieldColorValue = null;
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                switch (childNode.Name.ToUpper())
                                {
                                    case "INDEX":
                                        titleTextFieldColorValue = new TitleTextFieldColor();
                                        titleTextFieldColorValue.Index = DTSTools.ConvertToInt(childNode.InnerText, 0);
                                        if (this.TitleTextFieldColor.ContainsKey(titleTextFieldColorValue.Index))
                                        {
                                            // Continues the inner foreach over child nodes,
                                            // leaving the existing entry for this index untouched.
                                            continue;
                                        }
                                        this.TitleTextFieldColor.Add(titleTextFieldColorValue.Index, titleTextFieldColorValue);
                                        break;
                                    case "COLOR":
                                        if (titleTextFieldColorValue == null)
                                        {
                                            break;
                                        }
                                        titleTextFieldColorValue.TitleColor = ColorHandler.GetColor(childNode.InnerText);
                                        break;
                                }
                            }
                            break;
                        }
                    case "COORDINATEX":
                        {
                            // The coordinate gets its own child tree node and reads its subtree
                            // itself from the element it is handed.
                            CustomTreeNode treeNodeCoordinateX = new CustomTreeNode("CoordinateX");

                            this.objectTreeNode.Nodes.Add(treeNodeCoordinateX);
                            this.CoordinateX = new CoordinateX(node, treeNodeCoordinateX);
                            break;

                        }
                    case "COORDINATELEFTY":
                        {
                            CustomTreeNode treeNodecoordinateLeftY = new CustomTreeNode("CoordinateLeftY");

                            this.objectTreeNode.Nodes.Add(treeNodecoordinateLeftY);
                            this.CoordinateLeftY = new CoordinateY(node, treeNodecoordinateLeftY);
                            break;

                        }
                    case "COORDINATERIGHTY":
                        {
                            CustomTreeNode treenodecoordinateRightY = new CustomTreeNode("CoordinateRightY");

                            this.objectTreeNode.Nodes.Add(treenodecoordinateRightY);
                            this.CoordinateRightY = new CoordinateY(node, treenodecoordinateRightY);
                            break;

                        }
                    case "SHAPE":
                        {
                            CustomTreeNode NodeShape = new CustomTreeNode("Shape");

                            this.objectTreeNode.Nodes.Add(NodeShape);
                            // Appends rather than replaces, so a graph with three SHAPE elements
                            // ends with three shapes.
                            this.Shape.Add(new Shape(node, NodeShape, true));
                            break;

                        }
                    case "RELATIONID":
                        {
                            // e.g. "5" gives 5; an absent element leaves the current value.
                            RelationID = DTSTools.ConvertToInt(nodeValue, 0);
                            this.objectTreeNode.Nodes.Add("RelationID");
                            break;
                        }
                    case "SIZERELATIONID":
                        {
                            SizeRelationID = DTSTools.ConvertToInt(nodeValue, 0);
                            this.objectTreeNode.Nodes.Add("SizeRelationID");
                            break;
                        }
                    case "RETICLECOLOR":
                        {
                            // The colour text is converted by ColorHandler.GetColor; its accepted
                            // formats are defined there.
                            ReticleColor = ColorHandler.GetColor(nodeValue);
                            this.objectTreeNode.Nodes.Add("ReticleColor");
                            break;
                        }
                    case "LEFTSCROLLSTEP":
                        {
                            LeftScrollStep = DTSTools.ConvertToInt(nodeValue, 0);
                            this.objectTreeNode.Nodes.Add("LeftScrollStep");
                            break;
                        }
                    case "RIGHTSCROLLSTEP":
                        {
                            RightScrollStep = DTSTools.ConvertToInt(nodeValue, 0);
                            this.objectTreeNode.Nodes.Add("RightScrollStep");
                            break;
                        }

                    // Both element spellings are accepted and treated as the same action element.
                    case "GRAPHACTION":
                    case "GRAHACTION":
                        {

                            CustomTreeNode NodeGraphAction = new CustomTreeNode("GraphAction");

                            this.objectTreeNode.Nodes.Add(NodeGraphAction);

                            // The action parses its own element and fills the tree child created
                            // just above.
                            CommonAction action = new CommonAction(node, NodeGraphAction);

                            graphAction.Add(action);
                            break;
                        }
                    case "SHOWINDICATOR":
                        {
                            // True only when the value converts to exactly 1: "1" gives true,
                            // while "0" or "2" give false.
                            showIndicator = (1 == DTSTools.ConvertToInt(nodeValue, 0)) ? true : false;
                            this.objectTreeNode.Nodes.Add("ShowIndicator");
                            break;
                        }
                    case "TITLECOLOR":
                        {
                            // Writes the field directly, bypassing the property setter, with the
                            // same effect.
                            titleColor = ColorHandler.GetColor(nodeValue);
                            this.objectTreeNode.Nodes.Add("TitleColor");
                            break;
                        }
                    case "TOPSPACE":
                        {
                            // Both spacings are written to their fields directly.
                            topSpace = DTSTools.ConvertToInt(nodeValue, 0);
                            this.objectTreeNode.Nodes.Add("TopSpace");
                            break;

                        }
                    case "BOTTOMSPACE":
                        {
                            bottomSpace = DTSTools.ConvertToInt(nodeValue, 0);
                            this.objectTreeNode.Nodes.Add("BottomSpace");
                            break;
                        }
                    case "SHOWPAINTLINE":
                        {
                            showPaintLine = (1 == DTSTools.ConvertToInt(nodeValue, 0)) ? true : false;
                            this.objectTreeNode.Nodes.Add("ShowPaintLine");
                            break;
                        }
                    case "DISPLAYINSERIESFORM":
                        {
                            displayInSeriesForm = (1 == DTSTools.ConvertToInt(nodeValue, 0)) ? true : false;
                            this.objectTreeNode.Nodes.Add("DisplayInSeriesForm");
                            break;
                        }
                    case "CLASS":
                        {
                            // When IsClassChange is true the whole CLASS element is skipped: the
                            // name is not stored and no style is applied.
                            if (!IsClassChange)
                            {
                                Class_class = nodeValue;
                                this.objectTreeNode.Nodes.Add("Class");
                                //根据样式文件ID，从完整配置文件中获取具体的XmlNode并应用
                                XmlNode styleNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(nodeValue);
                                if (styleNode != null)
                                {
                                    StyleObjectXmlNode = styleNode;
                                    // Runs in the middle of the child loop, which is why element
                                    // order decides whether the graph's own values or the style's
                                    // win.
                                    ReadStyleXmlNode();
                                }
                            }
                        }
                        break;
                }
            }
        }

        public override void SetDefaultValue(Object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Gives a fixed label that does not depend on any of the graph's values.
        /// </summary>
        public override string ToString()
        {
            return "Graph";
        }

        /// <summary>
        /// 应用样式Xml文件中的类容，覆盖到当前缠中对象的相应属性
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // No style node means there is nothing to apply; current values and flags stay as they
            // are.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            // Shape can be null after the public setter is given null, and the SHAPE case below
            // appends to it.
            if (shape == null)
            {
                Shape = new List<Shape>();
            }
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                string nodeName = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                }
                switch (nodeName)
                {
                    case "XFIELDINDEX":
                        {
                            XFieldIndex = nodeValue;
                            // Find with false searches only direct children by key; a child is
                            // added only when none matches "XFieldIndex".
                            if (base.objectTreeNode.Nodes.Find("XFieldIndex", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("XFieldIndex");
                            }
                            // Marking it read-only keeps the value from the style from being
                            // edited in the grid.
                            DTSTools.SetAttributeReadOnly(this, "XFieldIndex", true);
                            break;
                        }
                    case "YFIELDINDEX":
                        {
                            YFieldIndex = nodeValue;
                            if (base.objectTreeNode.Nodes.Find("YFieldIndex", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("YFieldIndex");
                            }
                            DTSTools.SetAttributeReadOnly(this, "YFieldIndex", true);
                            break;
                        }
                    case "TITLETEXTFIELDINDEX":
                        {
                            TitleTextFieldIndex = nodeValue;
                            if (base.objectTreeNode.Nodes.Find("TitleTextFieldIndex", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("TitleTextFieldIndex");
                            }
                            DTSTools.SetAttributeReadOnly(this, "TitleTextFieldIndex", true);
                            break;
                        }
                    case "TITLETEXTFIELDCOLOR":
                        {
                            // Same INDEX/COLOR pairing as in ReadSubXmlNode on the shared
                            // dictionary, so whichever source first supplies an index keeps its
                            // colour. This case sets no read-only flag.
                            TitleTextFieldColor titleTextFieldColorValue = null;
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                switch (childNode.Name.ToUpper())
                                {
                                    case "INDEX":
                                        titleTextFieldColorValue = new TitleTextFieldColor();
                                        titleTextFieldColorValue.Index = DTSTools.ConvertToInt(childNode.InnerText, 0);
                                        if (this.TitleTextFieldColor.ContainsKey(titleTextFieldColorValue.Index))
                                        {
                                            continue;
                                        }
                                        this.TitleTextFieldColor.Add(titleTextFieldColorValue.Index, titleTextFieldColorValue);
                                        break;
                                    case "COLOR":
                                        if (titleTextFieldColorValue == null)
                                        {
                                            break;
                                        }
                                        titleTextFieldColorValue.TitleColor = ColorHandler.GetColor(childNode.InnerText);
                                        break;
                                }
                            }
                            break;
                        }
                    case "COORDINATEX":
                        {
                            // The style's coordinate replaces the current CoordinateX object, and
                            // a new tree child is added for it.
                            CustomTreeNode treeNodeCoordinateX = new CustomTreeNode("CoordinateX");
                            if ((this.objectTreeNode.Nodes.Find("CoordinateX", false).Length) > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveAt(0);
                            }
                            this.objectTreeNode.Nodes.Add(treeNodeCoordinateX);
                            this.CoordinateX = new CoordinateX(node, treeNodeCoordinateX);
                            DTSTools.SetAttributeReadOnly(this, "CoordinateX", false);
                            break;

                        }
                    case "COORDINATELEFTY":
                        {
                            CustomTreeNode treeNodecoordinateLeftY = new CustomTreeNode("CoordinateLeftY");
                            if ((this.objectTreeNode.Nodes.Find("CoordinateLeftY", false).Length) > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveAt(0);
                            }

                            this.objectTreeNode.Nodes.Add(treeNodecoordinateLeftY);
                            this.CoordinateLeftY = new CoordinateY(node, treeNodecoordinateLeftY);
                            DTSTools.SetAttributeReadOnly(this, "CoordinateLeftY", true);
                            break;

                        }
                    case "COORDINATERIGHTY":
                        {
                            CustomTreeNode treenodecoordinateRightY = new CustomTreeNode("CoordinateRightY");
                            if ((this.objectTreeNode.Nodes.Find("CoordinateRightY", false).Length) > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveAt(0);
                            }
                            this.objectTreeNode.Nodes.Add(treenodecoordinateRightY);
                            this.CoordinateRightY = new CoordinateY(node, treenodecoordinateRightY);
                            DTSTools.SetAttributeReadOnly(this, "CoordinateRightY", true);
                            break;

                        }
                    case "SHAPE":
                        {
                            // Appended after any shapes already read from the graph's own XML; the
                            // whole Shape property becomes read-only, not just the new entry.
                            CustomTreeNode NodeShape = new CustomTreeNode("Shape");

                            this.objectTreeNode.Nodes.Add(NodeShape);
                            
                            this.Shape.Add(new Shape(node, NodeShape,true));
                            DTSTools.SetAttributeReadOnly(this, "Shape", true);
                            break;

                        }
                    case "RELATIONID":
                        {
                            // Same integer parsing as in ReadSubXmlNode, with 0 passed as the
                            // default.
                            RelationID = DTSTools.ConvertToInt(nodeValue, 0);
                            if (base.objectTreeNode.Nodes.Find("RelationID", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("RelationID");
                            }
                            DTSTools.SetAttributeReadOnly(this, "RelationID", true);
                            break;
                        }
                    case "SIZERELATIONID":
                        {
                            SizeRelationID = DTSTools.ConvertToInt(nodeValue, 0);
                            if (base.objectTreeNode.Nodes.Find("SizeRelationID", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("SizeRelationID");
                            }
                            DTSTools.SetAttributeReadOnly(this, "SizeRelationID", true);
                            break;
                        }
                    case "RETICLECOLOR":
                        {
                            ReticleColor = ColorHandler.GetColor(nodeValue);
                            if (base.objectTreeNode.Nodes.Find("ReticleColor", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("ReticleColor");
                            }
                            DTSTools.SetAttributeReadOnly(this, "ReticleColor", true);
                            break;
                        }
                    case "LEFTSCROLLSTEP":
                        {
                            LeftScrollStep = DTSTools.ConvertToInt(nodeValue, 0);
                            if (base.objectTreeNode.Nodes.Find("LeftScrollStep", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("LeftScrollStep");
                            }
                            DTSTools.SetAttributeReadOnly(this, "LeftScrollStep", true);
                            break;
                        }
                    case "RIGHTSCROLLSTEP":
                        {
                            RightScrollStep = DTSTools.ConvertToInt(nodeValue, 0);
                            if (base.objectTreeNode.Nodes.Find("RightScrollStep", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("RightScrollStep");
                            }
                            DTSTools.SetAttributeReadOnly(this, "RightScrollStep", true);
                            break;
                        }

                    case "GRAPHACTION":
                    case "GRAHACTION":
                        {                          

                            // Adds a further action from the style to graphAction; the list is not
                            // cleared first.
                            CustomTreeNode NodeGraphAction = new CustomTreeNode("GraphAction");
                            if ((this.objectTreeNode.Nodes.Find("GraphAction", false).Length) > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveAt(0);
                            }

                            this.objectTreeNode.Nodes.Add(NodeGraphAction);

                            CommonAction action = new CommonAction(node, NodeGraphAction);
                            graphAction.Add(action);

                            DTSTools.SetAttributeReadOnly(this, "GraphAction", true);
                            break;
                        }
                    case "SHOWINDICATOR":
                        {
                            // As in ReadSubXmlNode, only a value converting to 1 gives true.
                            showIndicator = (1 == DTSTools.ConvertToInt(nodeValue, 0)) ? true : false;
                            if (base.objectTreeNode.Nodes.Find("ShowIndicator", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("ShowIndicator");
                            }
                            DTSTools.SetAttributeReadOnly(this, "ShowIndicator", true);
                            break;
                        }
                    case "TITLECOLOR":
                        {
                            // Overrides any title colour read earlier, then locks TitleColor.
                            titleColor = ColorHandler.GetColor(nodeValue);
                            if (base.objectTreeNode.Nodes.Find("TitleColor", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("TitleColor");
                            }
                            DTSTools.SetAttributeReadOnly(this, "TitleColor", true);
                            break;
                        }
                    case "SHOWPAINTLINE":
                        {
                            showPaintLine = (1 == DTSTools.ConvertToInt(nodeValue, 0)) ? true : false;
                            if (base.objectTreeNode.Nodes.Find("ShowPaintLine", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("ShowPaintLine");
                            }
                            DTSTools.SetAttributeReadOnly(this, "ShowPaintLine", true);
                            break;
                        }
                    case "DISPLAYINSERIESFORM":
                        {
                            displayInSeriesForm = (1 == DTSTools.ConvertToInt(nodeValue, 0)) ? true : false;
                            if (base.objectTreeNode.Nodes.Find("DisplayInSeriesForm", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("DisplayInSeriesForm");
                            }
                            DTSTools.SetAttributeReadOnly(this, "DisplayInSeriesForm", true);
                            break;
                        }
                    case "TOPSPACE":
                        {
                            // TopSpace and BottomSpace are locked only here, since
                            // SetPropertiesReadOnly never lists them.
                            topSpace = DTSTools.ConvertToInt(nodeValue, 0);
                            if (base.objectTreeNode.Nodes.Find("TopSpace", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("TopSpace");
                            }
                            DTSTools.SetAttributeReadOnly(this, "TopSpace", true);
                            break;

                        }
                    case "BOTTOMSPACE":
                        {
                            bottomSpace = DTSTools.ConvertToInt(nodeValue, 0);
                            if (base.objectTreeNode.Nodes.Find("BottomSpace", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("BottomSpace");
                            }
                            DTSTools.SetAttributeReadOnly(this, "BottomSpace", true);
                            break;

                        }
                }

            }
        }

        /// <summary>
        /// Applies one read-only flag to each listed property name through
        /// DTSTools.SetAttributeReadOnly. ReadSubXmlNode calls it with false before parsing, so a
        /// style applied during that parse is what leaves properties read-only. Class, TopSpace and
        /// BottomSpace are absent from the list, so their flags are left as they are.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "IsTransparence", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "XFieldIndex", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "YFieldIndex", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleTextFieldIndex", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleTextFieldColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "CoordinateX", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "CoordinateLeftY", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "CoordinateRightY", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Shape", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RelationID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SizeRelationID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReticleColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LeftScrollStep", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RightScrollStep", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GraphAction", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShowIndicator", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TitleColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShowPaintLine", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DisplayInSeriesForm", isReadOnly);

        }
    }
}
