/*
 * Turns one lay element of a designer layout into an editable object and writes its simple
 * settings back. Both the XML-node constructor and LoadFromXml end in ReadSubXmlNode, which resets
 * the collections and then handles each child element by its upper-cased name. A scalar element
 * fills a field and adds a plain text node under the XML tree node. A nested element becomes a
 * typed child object that parses itself into a node made by AddChildNodes, which links an XML-tree
 * node to a structure-tree node. ReadStyleXmlNode overlays style values and locks them in the
 * property grid, and WriteXmlNode writes only the scalar settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 区块(Sub)中的一层(lay)：它显示的表格、图形、树、网页、表单或控件面板，连同位置、颜色、字体、条件与
    /// 事件设置。读版面 XML 的 lay 元素，在 XML 树与结构树上挂出各子项，供属性表编辑。
    /// </summary>
    [Serializable]
    public class Lay : IXmlObject
    {
        /// <summary>
        /// Used only by LoadFromXml, which logs a failed template load before returning false.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private string portfolioID = string.Empty;
        private string strategyID = string.Empty;
        private string versionID = string.Empty;
        private int tabPageIndex;
        private string eventID = string.Empty;
        private int layID;
        private string layName = string.Empty;
        /// <summary>
        /// Black is also what SetDefaultValue restores for a new lay.
        /// </summary>
        private Color bgColor = Color.Black;
        private string graphOrTable = string.Empty;
        private string currentInterval = string.Empty;
        /// <summary>
        /// -1 marks the data type as unset; ReadSubXmlNode puts it back to -1 before every read.
        /// </summary>
        private int currentDataType = -1;
        private int reportID;
        private string controlEventObject = string.Empty;
        private string executeLua = string.Empty;
        private bool showMenu;
        private bool hideDropDownMenu;
        private string class_class = string.Empty;
        private string serverField = string.Empty;
        private List<Condition> condition = new List<Condition>();
        /// <summary>
        /// Rebuilt on each read; two conditions with the same name leave only the later display
        /// name.
        /// </summary>
        private Dictionary<string, string> conditionDic = new Dictionary<string, string>();
        private List<IntervalElement> interval_Event_Map = new List<IntervalElement>();
        /// <summary>
        /// Keys are the element name plus the count at insertion, so repeated names stay distinct:
        /// two Field elements become Field0 and Field1.
        /// </summary>
        private Dictionary<string, LayoutSettingField> layoutSetting = new Dictionary<string, LayoutSettingField>();

        #region 构造函数
        /// <summary>
        /// Leaves the XML element and tree nodes unset, so ReadSubXmlNode returns at once until an
        /// element is assigned.
        /// </summary>
        public Lay()
        {
            IsClassChange = false;
        }

        /// <param name="node">lay 元素</param>
        /// <param name="objectTreeNode">XML 树上的 Lay 节点</param>
        /// <param name="objectTreeNode_Structure">结构树上的 Lay 节点</param>
        public Lay(XmlNode node, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            // The XML tree node points back to this lay, so it must not be null; the structure
            // node may be null because AddChildNodes checks it.
            this.objectTreeNode.XmlObject = this;
            this.objectTreeNode_Structure = objectTreeNode_Structure;
            // Reading runs last because it hangs child nodes under both tree nodes stored just
            // above.
            ReadSubXmlNode();
        }

        /// <summary>
        /// 由模板文件（根元素 lay）建一层：元素建在当前文档里，只复制内容。文件不在、没有 lay 根或读失败时返回 false。
        /// </summary>
        public bool LoadFromXml(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);
                // The path is relative to the document, so it only matches a root element named
                // exactly lay; the name check is case-sensitive.
                XmlNode node = doc.SelectSingleNode("./lay");
                if (node == null)
                {
                    return false;
                }
                // The element is created in the shared document so it can later be inserted there.
                // Only the inner XML is copied, so attributes on the template's root are dropped.
                an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("lay");
                an.InnerXml = node.InnerXml;
                objectTreeNode = new CustomTreeNode("Lay");
                objectTreeNode.XmlObject = this;
                // The new structure node points at the new XML-tree node; neither node is attached
                // to a parent here.
                objectTreeNode_Structure = new CustomTreeNode("Lay");
                objectTreeNode_Structure.XmlTreeViewNode4Structure = objectTreeNode;
                IsClassChange = false;
                ReadSubXmlNode();
                return true;
            }
            catch (Exception ex)
            {
                // A failure while loading or while parsing children gives false, but fields filled
                // before the failure keep their values.
                log.Error(ex);
                return false;
            }
        }
        #endregion

        #region 属性
        [Browsable(false)]
        public Sub SubNode { get; set; }

        /// <summary>
        /// GetKeyValue4Display returns this same ID as the lay's key.
        /// </summary>
        [Category("Appearance"), DisplayName("LayID"), Description("层的编号"), ReadOnly(false), Browsable(true)]
        [XmlObjKeyField(true)]
        public int LayID
        {
            get { return layID; }
            set { layID = value; }
        }

        [Category("Appearance"), DisplayName("LayName"), Description("层的名称"), ReadOnly(false), Browsable(true)]
        public string LayName
        {
            get { return layName; }
            set { layName = value; }
        }

        [Category("Appearance"), DisplayName("GraphOrTable"), Description("层的内容：表格、图形、树、网页、控件面板等的类型号"), ReadOnly(false), Browsable(true)]
        public string GraphOrTable
        {
            get { return graphOrTable; }
            set { graphOrTable = value; }
        }

        [Category("Appearance"), DisplayName("BgColor"), Description("背景色"), ReadOnly(false), Browsable(true)]
        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        [Category("Appearance"), DisplayName("TabPageIndex"), Description("所在 Tab 页的序号"), ReadOnly(false), Browsable(true)]
        public int TabPageIndex
        {
            get { return tabPageIndex; }
            set { tabPageIndex = value; }
        }

        [Category("Data"), DisplayName("PortfolioID"), Description("交易方案号"), ReadOnly(false), Browsable(true)]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [Category("Data"), DisplayName("StrategyID"), Description("策略编号"), ReadOnly(false), Browsable(true)]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        [Category("Data"), DisplayName("VersionID"), Description("版本号"), ReadOnly(false), Browsable(true)]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        [Category("Data"), DisplayName("EventID"), Description("事件组编号"), ReadOnly(false), Browsable(true)]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        [Category("Data"), DisplayName("CurrentInterval"), Description("当前周期"), ReadOnly(false), Browsable(true)]
        public string CurrentInterval
        {
            get { return currentInterval; }
            set { currentInterval = value; }
        }

        [Category("Data"), DisplayName("CurrentDataType"), Description("当前数据类型，-1 为未设"), ReadOnly(false), Browsable(true)]
        public int CurrentDataType
        {
            get { return currentDataType; }
            set { currentDataType = value; }
        }

        [Category("Data"), DisplayName("ReportID"), Description("报表编号"), ReadOnly(false), Browsable(true)]
        public int ReportID
        {
            get { return reportID; }
            set { reportID = value; }
        }

        [Category("Action"), DisplayName("ControlEventObject"), Description("控件面板事件对象"), ReadOnly(false), Browsable(true)]
        public string ControlEventObject
        {
            get { return controlEventObject; }
            set { controlEventObject = value; }
        }

        [Category("Action"), DisplayName("ExecuteLua"), Description("执行的 Lua 函数"), ReadOnly(false), Browsable(true)]
        public string ExecuteLua
        {
            get { return executeLua; }
            set { executeLua = value; }
        }

        [Category("Action"), DisplayName("ShowMenu"), Description("显示右键菜单"), ReadOnly(false), Browsable(true)]
        public bool ShowMenu
        {
            get { return showMenu; }
            set { showMenu = value; }
        }

        [Category("Action"), DisplayName("HideDropDownMenu"), Description("隐藏下拉菜单"), ReadOnly(false), Browsable(true)]
        public bool HideDropDownMenu
        {
            get { return hideDropDownMenu; }
            set { hideDropDownMenu = value; }
        }

        [Category("Data"), DisplayName("ServerField"), Description("服务器数据的关键字段"), ReadOnly(false), Browsable(true)]
        public string ServerField
        {
            get { return serverField; }
            set { serverField = value; }
        }

        /// <summary>设计视图里显示本层表格的面板</summary>
        [Browsable(false)]
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CDGVLayPanel CDGVLayPanel { get; set; }

        /// <summary>
        /// The handler field is excluded from serialization, so subscribers are not stored with a
        /// serialized lay.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>属性表改了某个属性（PropertyChangedCommand 调用）。</summary>
        public void NotifyPropertyChanged(string name)
        {
            // Raised only when something has subscribed.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        [Category("Appearance"), DisplayName("Class"), Description("样式名称"), ReadOnly(false), Browsable(true)]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        /// <summary>
        /// Null until a POSITION element is read or the Size setter creates one.
        /// </summary>
        [ReadOnly(false), Browsable(true), TypeConverter(typeof(ExpandableObjectConverter))]
        public Position Position { get; set; }

        /// <summary>
        /// The lay's Position size (W, H). In a chart the width is 100 and the height is the
        /// panel's vertical percentage; GraphEditorControl sets it when panels are resized and
        /// then writes Position back.
        /// </summary>
        [Browsable(false)]
        public Size Size
        {
            // Returns Size.Empty when there is no Position or no size, so callers need no null
            // checks.
            get
            {
                if (Position == null || Position.Size == null) return Size.Empty;
                return new Size(Position.Size.W, Position.Size.H);
            }
            set
            {
                // Missing parts are created before writing. For example, setting (100, 40) stores
                // W = 100 and H = 40 in Position.Size.
                if (Position == null) Position = new Position();
                if (Position.Size == null) Position.Size = new CustomSize();
                Position.Size.W = value.Width;
                Position.Size.H = value.Height;
            }
        }

        [ReadOnly(false), Browsable(true), TypeConverter(typeof(ExpandableObjectConverter))]
        public Border Border { get; set; }

        [ReadOnly(false), Browsable(true), TypeConverter(typeof(ExpandableObjectConverter))]
        public CustomFont DrawTxtfont { get; set; }

        [Browsable(false)]
        public List<Condition> Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        /// <summary>条件名 → 显示名（没有显示名时为条件名）</summary>
        [Browsable(false)]
        public Dictionary<string, string> ConditionDic
        {
            get { return conditionDic; }
            set { conditionDic = value; }
        }

        [Browsable(false)]
        public EventCondition EventCondition { get; set; }

        [Browsable(false)]
        public List<IntervalElement> Interval_Event_Map
        {
            get { return interval_Event_Map; }
            set { interval_Event_Map = value; }
        }

        [Browsable(false)]
        public Dictionary<string, LayoutSettingField> LayoutSetting
        {
            get { return layoutSetting; }
            set { layoutSetting = value; }
        }

        /// <summary>
        /// Each content object stays null unless its element is read, and a later read without that
        /// element does not clear it.
        /// </summary>
        [Browsable(false)]
        public Graph Graph { get; set; }

        [Browsable(false)]
        public Table Table { get; set; }

        [Browsable(false)]
        public CustomTree Tree { get; set; }

        [Browsable(false)]
        public CustomWeb Web { get; set; }

        [Browsable(false)]
        public FormInfo FormInfo { get; set; }

        [Browsable(false)]
        public TradeGroup TradeGroup { get; set; }
        #endregion

        #region 读写
        /// <summary>在 XML 树与结构树上各挂一个节点（两者互相指向），返回 XML 树上的那个。</summary>
        private CustomTreeNode AddChildNodes(string text, out CustomTreeNode structureNode)
        {
            // The XML-tree node is always attached under this lay's node.
            CustomTreeNode node = new CustomTreeNode(text);
            objectTreeNode.Nodes.Add(node);
            structureNode = new CustomTreeNode(text);
            structureNode.XmlTreeViewNode4Structure = node;
            // Without a structure tree the structure node stays detached, but it is still linked
            // and returned through out.
            if (objectTreeNode_Structure != null)
            {
                objectTreeNode_Structure.Nodes.Add(structureNode);
            }
            return node;
        }

        /// <summary>
        /// Only the reference is dropped; the structure node is still added to the structure tree
        /// when one exists.
        /// </summary>
        private CustomTreeNode AddChildNode(string text)
        {
            CustomTreeNode structureNode;
            return AddChildNodes(text, out structureNode);
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // conditionDic is cleared in place, so any reference held elsewhere sees it emptied;
            // the other collections are replaced with new instances.
            condition = new List<Condition>();
            conditionDic.Clear();
            interval_Event_Map = new List<IntervalElement>();
            layoutSetting = new Dictionary<string, LayoutSettingField>();
            // Other scalar fields are not reset, so an element missing on a re-read keeps its
            // earlier value.
            currentDataType = -1;
            foreach (XmlNode node in an.ChildNodes)
            {
                // Comments, text and whitespace nodes are skipped.
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // Trimmed text, used only by the scalar cases; for a container element it joins
                // the text of its descendants.
                string nodeValue = node.InnerText.Trim();
                CustomTreeNode structureNode;
                // Names match without regard to case. A repeated scalar or object element replaces
                // the earlier value, while CONDITION elements accumulate.
                switch (node.Name.ToUpper())
                {
                    case "PORTFOLIOID":
                        portfolioID = nodeValue;
                        // Scalar settings get a plain text node under the XML tree only, not under
                        // the structure tree.
                        objectTreeNode.Nodes.Add("PortfolioID");
                        break;
                    case "STRATEGYID":
                        strategyID = nodeValue;
                        objectTreeNode.Nodes.Add("StrategyID");
                        break;
                    case "VERSIONID":
                        versionID = nodeValue;
                        objectTreeNode.Nodes.Add("VersionID");
                        break;
                    case "TABPAGEINDEX":
                        // TryParse leaves 0 on bad text, so "abc" gives tab index 0; LayID below
                        // behaves the same way.
                        int.TryParse(nodeValue, out tabPageIndex);
                        objectTreeNode.Nodes.Add("TabPageIndex");
                        break;
                    case "EVENTID":
                        eventID = nodeValue;
                        objectTreeNode.Nodes.Add("EventID");
                        break;
                    case "LAYID":
                        int.TryParse(nodeValue, out layID);
                        objectTreeNode.Nodes.Add("LayID");
                        break;
                    case "LAYNAME":
                        layName = nodeValue;
                        objectTreeNode.Nodes.Add("LayName");
                        break;
                    case "BGCOLOR":
                        bgColor = ColorHandler.GetColor(nodeValue);
                        objectTreeNode.Nodes.Add("BgColor");
                        break;
                    case "GRAPHORTABLE":
                    // Both element names set the same field.
                    case "GRAHORTABLE":
                        graphOrTable = nodeValue;
                        objectTreeNode.Nodes.Add("GraphOrTable");
                        break;
                    case "CURRENTINTERVAL":
                        currentInterval = nodeValue;
                        objectTreeNode.Nodes.Add("CurrentInterval");
                        break;
                    case "CURRENTDATATYPE":
                        // The fallback argument is the same -1 used as the unset marker.
                        currentDataType = DTSTools.ConvertToInt(nodeValue, -1);
                        objectTreeNode.Nodes.Add("CurrentDataType");
                        break;
                    case "REPORTID":
                        reportID = DTSTools.ConvertToInt(nodeValue, 0);
                        objectTreeNode.Nodes.Add("ReportID");
                        break;
                    case "CONTROLEVENTOBJECT":
                        controlEventObject = nodeValue;
                        objectTreeNode.Nodes.Add("ControlEventObject");
                        break;
                    case "SERVERFIELD":
                        serverField = nodeValue;
                        objectTreeNode.Nodes.Add("ServerField");
                        break;
                    case "EXECUTELUA":
                        executeLua = nodeValue;
                        objectTreeNode.Nodes.Add("ExecuteLua");
                        break;
                    case "SHOWMENU":
                        // The flag is on only when the converted value equals 1; any other number
                        // leaves it off.
                        showMenu = DTSTools.ConvertToInt(nodeValue, 0) == 1;
                        objectTreeNode.Nodes.Add("ShowMenu");
                        break;
                    case "HIDEDROPDOWNMENU":
                        hideDropDownMenu = DTSTools.ConvertToInt(nodeValue, 0) == 1;
                        objectTreeNode.Nodes.Add("HideDropDownMenu");
                        break;
                    case "POSITION":
                        Position = new Position(node, AddChildNode("Position"));
                        // ParentLay is set after the Position constructor has already parsed, so
                        // it is still null while Position reads. Position.WriteXmlNode needs it
                        // when it has no element, and disposing the Position also disposes this
                        // lay.
                        Position.ParentLay = this;
                        break;
                    case "BORDER":
                        Border = new Border(node, AddChildNode("Border"));
                        break;
                    case "DRAWTXTFONT":
                        DrawTxtfont = new CustomFont(node, AddChildNode("DrawTxtfont"));
                        break;
                    case "CONDITION":
                        {
                            Condition c = new Condition(node, AddChildNode("Condition"));
                            condition.Add(c);
                            // A blank ShowName falls back to the name: Name c1 with ShowName ""
                            // maps c1 to c1.
                            conditionDic[c.Name] = string.IsNullOrEmpty(c.ShowName) ? c.Name : c.ShowName;
                        }
                        break;
                    case "EVENTCONDITION":
                        EventCondition = new EventCondition(node, AddChildNode("EventCondition"));
                        break;
                    case "INTERVAL_EVENT_MAP":
                        {
                            // Each child element gets its own node, named after the element, under
                            // one Interval_Event_Map node; IntervalElement parses from that node.
                            CustomTreeNode mapNode = AddChildNode("Interval_Event_Map");
                            foreach (XmlNode item in node.ChildNodes)
                            {
                                if (item.NodeType != XmlNodeType.Element) continue;
                                CustomTreeNode itemNode = new CustomTreeNode(item.Name);
                                mapNode.Nodes.Add(itemNode);
                                interval_Event_Map.Add(new IntervalElement(item, itemNode));
                            }
                        }
                        break;
                    case "LAYOUTSETTING":
                        {
                            CustomTreeNode settingNode = AddChildNode("LayoutSetting");
                            foreach (XmlNode item in node.ChildNodes)
                            {
                                if (item.NodeType != XmlNodeType.Element) continue;
                                CustomTreeNode itemNode = new CustomTreeNode(item.Name);
                                settingNode.Nodes.Add(itemNode);
                                LayoutSettingField field = new LayoutSettingField(item, itemNode);
                                // Keys use the count before adding: elements A then B get keys A0
                                // and B1.
                                layoutSetting[item.Name + layoutSetting.Count] = field;
                            }
                        }
                        break;
                    case "GRAPH":
                    // Both spellings build the same Graph.
                    case "GRAH":
                        Graph = new Graph(node, AddChildNode("Graph"));
                        break;
                    case "TABLE":
                        {
                            CustomTreeNode tableNode = AddChildNodes("Table", out structureNode);
                            Table = new Table(node, tableNode);
                            // Table gets its structure node after construction, and its XML-tree
                            // node is pointed at it here. Tree, Web and Form receive their
                            // structure node through the constructor instead.
                            Table.ObjectTreeNode_Structure = structureNode;
                            tableNode.XmlObject = Table;
                        }
                        break;
                    case "TREE":
                        {
                            CustomTreeNode treeNode = AddChildNodes("Tree", out structureNode);
                            Tree = new CustomTree(node, treeNode, structureNode);
                        }
                        break;
                    case "WEB":
                        {
                            CustomTreeNode webNode = AddChildNodes("Web", out structureNode);
                            Web = new CustomWeb(node, webNode, structureNode);
                        }
                        break;
                    case "FORM":
                        {
                            CustomTreeNode formNode = AddChildNodes("Form", out structureNode);
                            FormInfo = new FormInfo(node, formNode, structureNode, null);
                        }
                        break;
                    case "TRADEGROUP":
                        TradeGroup = new TradeGroup(node, AddChildNode("TradeGroup"));
                        break;
                    case "CLASS":
                        // Once the style has been changed in the designer, the CLASS element is
                        // ignored, so the chosen style is not overwritten.
                        if (IsClassChange) break;
                        class_class = nodeValue;
                        objectTreeNode.Nodes.Add("Class");
                        // Receives the style name after class_class has been set.
                        ApplyStyleClass(nodeValue);
                        break;
                }
            }
        }

        /// <summary>样式可设背景色与层名，设过的属性在属性表中只读。</summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            // Non-element children have names such as #text, which match no case, so no type
            // filter is needed.
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                string nodeValue = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "BGCOLOR":
                        bgColor = ColorHandler.GetColor(nodeValue);
                        // A value taken from the style is locked in the property grid.
                        DTSTools.SetAttributeReadOnly(this, "BgColor", true);
                        break;
                    case "LAYNAME":
                        layName = nodeValue;
                        DTSTools.SetAttributeReadOnly(this, "LayName", true);
                        break;
                }
            }
        }

        /// <summary>写回本层的简单设置；子对象（位置、字体、表格……）各自写自己的元素。</summary>
        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // The first four values below are always written with SetXmlNodeValue; the rest go
            // through SetXmlNodeValueIgn.
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "LayID", layID.ToString());
            handler.SetXmlNodeValue(an, "LayName", layName);
            handler.SetXmlNodeValue(an, "GraphOrTable", graphOrTable);
            handler.SetXmlNodeValue(an, "BgColor", ColorHandler.WriteColor(bgColor));
            // A tab index of 0 is passed as null instead of "0".
            handler.SetXmlNodeValueIgn(an, "TabPageIndex", tabPageIndex == 0 ? null : tabPageIndex.ToString());
            handler.SetXmlNodeValueIgn(an, "PortfolioID", portfolioID);
            handler.SetXmlNodeValueIgn(an, "StrategyID", strategyID);
            handler.SetXmlNodeValueIgn(an, "VersionID", versionID);
            handler.SetXmlNodeValueIgn(an, "EventID", eventID);
            handler.SetXmlNodeValueIgn(an, "CurrentInterval", currentInterval);
            handler.SetXmlNodeValueIgn(an, "ControlEventObject", controlEventObject);
            handler.SetXmlNodeValueIgn(an, "ExecuteLua", executeLua);
            handler.SetXmlNodeValueIgn(an, "ServerField", serverField);
            // Written as lowercase class; reading upper-cases names, so the element is still found
            // as CLASS.
            handler.SetXmlNodeValueIgn(an, "class", class_class);
        }

        /// <summary>新层：编号 0、黑底。</summary>
        public override void SetDefaultValue(object objParam)
        {
            // Only the ID, name and colour are reset; objParam is ignored and other fields keep
            // their values.
            layID = 0;
            layName = string.Empty;
            bgColor = Color.Black;
        }

        public override string GetKeyValue4Display()
        {
            // Matches the LayID property marked as the key field.
            return layID.ToString();
        }

        public override string ToString()
        {
            // An empty or null name shows as Lay.
            return string.IsNullOrEmpty(layName) ? "Lay" : layName;
        }
        #endregion
    }
}
