/*
 * Turns one XML element into a layer description (Lay) or a callback event description (IOEvent),
 * for a screen-layout document identified by objectGuid. Each class's XML constructor stores the
 * node and the guid, then calls ReadSubXmlNode. That method appends style data to the node, copies
 * each known child element into a field by its upper-cased name, and queues unknown children for
 * removal. When BaseForm.OptimizeFlag is set, it also queues empty children, and the queued nodes
 * are deleted from the live XML after the loop. Lay also draws tab indices from the shared
 * per-guid part and registers its EventCondition there. IOEvent fills in missing portfolio and
 * version IDs from database lookups.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 装饰类，界面的图层
    /// </summary>
    [Serializable]
    public class Lay : IXmlObject
    {
        /// <summary>
        /// Key that every BaseForm lookup, style call and nested constructor in this class
        /// receives, so all parsed parts resolve against the same document's handlers.
        /// </summary>
        private string objectGuid = string.Empty;
        /// <summary>
        /// Held only through SubNode; ReadSubXmlNode neither reads nor sets it.
        /// </summary>
        private Sub subNode;
        private int currentPanel;

        /// <summary>
        /// 交易方案号
        /// </summary>
        private string portfolioID = string.Empty;

        /// <summary>
        /// 策略编号
        /// </summary>
        private string strategyID = string.Empty;

        /// <summary>
        /// 版本号
        /// </summary>
        private string versionID = string.Empty;

        /// <summary>
        /// tabControl专有属性
        /// </summary>
        private int tabPageIndex;

        /// <summary>
        /// 事件组编号
        /// </summary>
        private string eventID = string.Empty;

        /// <summary>
        /// 层编号
        /// </summary>
        private int layID;

        /// <summary>
        /// 层的名称
        /// </summary>
        private string layName = string.Empty;

        /// <summary>
        /// 位置
        /// </summary>
        private Position position;

        /// <summary>
        /// 背景色
        /// </summary>
        private System.Drawing.Color bgColor;

        /// <summary>
        /// 业务数据显示控件类型
        /// </summary>
        private string graphOrTable = string.Empty;

        /// <summary>
        /// 图像数据信息定义
        /// </summary>
        private CustomPlotChart plotChart;

        /// <summary>
        /// 图层边界
        /// </summary>
        private Border border;

        /// <summary>
        /// 层字体
        /// </summary>
        private CustomFont drawTxtfont;

        /// <summary>
        /// 条件区
        /// </summary>
        private List<Condition> condition = new List<Condition>();

        /// <summary>
        /// 事件组区
        /// </summary>
        private EventCondition eventCondition;

        /// <summary>
        /// 当前的周期
        /// </summary>
        private string currentInterval;

        /// <summary>
        /// 交易数据切换配置
        /// </summary>
        private List<IntervalElement> interval_Event_Map = new List<IntervalElement>();

        /// <summary>
        /// 图形展示区
        /// </summary>
        private Graph graph;

        /// <summary>
        /// 报表区
        /// </summary>
        private Table table;

        /// <summary>
        /// 图形区
        /// </summary>
        private LuaFrameWork.SMGui.CustomerControls.CustomerChart chart;

        /// <summary>
        /// 绘图区
        /// </summary>
        private GDIHelper.DrawGDI drawGDI;

        /// <summary>
        /// 树控件区
        /// </summary>
        private CustomTree tree;

        /// <summary>
        /// 窗口
        /// </summary>
        private FormInfo formInfo;

        /// <summary>
        /// 报表ID
        /// </summary>
        private int reportID;

        /// <summary>
        /// 层面板对象的名称
        /// </summary>
        private string controlEventObject = string.Empty;

        /// <summary>
        /// 关联一系列设置
        /// </summary>
        private Dictionary<string, LayoutSettingField> layoutSetting;

        /// <summary>
        /// 报单数量列表
        /// </summary>
        private List<string> quantityValuesConfigList;

        /// <summary>
        /// 默认下单数量
        /// </summary>
        private string defaultQuantityValue;

        /// <summary>
        /// 当前stockChart数据类型
        /// </summary>
        private int currentDataType;

        /// <summary>
        /// 定制化下单界面标识
        /// </summary>
        private string entryID = string.Empty;

        /// <summary>
        /// 是否是不插入SmData的事件
        /// </summary>
        private bool freeRunningEvent;

        /// <summary>
        /// 关联的合约ID
        /// </summary>
        private string serverField = string.Empty;

        /// <summary>
        /// 关联lua解释器
        /// </summary>
        private string executeLua = string.Empty;

        /// <summary>
        /// IMPORTINTERVAL 导入图层区
        /// </summary>
        private string importInterval = string.Empty;

        /// <summary>
        /// 绑定的一些控制脚本
        /// </summary>
        private TradeGroup tradeGroup;

        /// <summary>
        /// stockChart是否显示菜单
        /// </summary>
        private bool showMenu;

        /// <summary>
        /// stockChart是否显示下拉菜单
        /// </summary>
        private bool hideDropDownMenu;

        /// <summary>
        /// 备用主图层ID
        /// </summary>
        private int mainLayID = -1;

        /// <summary>
        /// 设置允许刷新时间 支持正则表达式
        /// </summary>
        private string validtime = string.Empty;

        /// <summary>
        /// 下拉菜单字典项
        /// </summary>
        private Dictionary<string, string> conditionDic = new Dictionary<string, string>();

        /// <summary>
        /// 网页对应的类对象
        /// </summary>
        private CustomWeb web;

        /// <summary>
        /// Assigned only by GetTabIndex from the shared per-guid counter, so it stays 0 unless
        /// GRAPHORTABLE or GRAHORTABLE carries one of the values GetTabIndex accepts.
        /// </summary>
        private int m_controlTabIndex;
        /// <summary>
        /// The element parsed by ReadSubXmlNode, which edits it in place: it may append styles,
        /// rewrite child text and remove children.
        /// </summary>
        private System.Xml.XmlNode objectXmlNode;

        /// <summary>
        /// 魔奇指标上显示标签的颜色
        /// </summary>
        private System.Drawing.Color m_obvitiaLableForeColor = System.Drawing.Color.White;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Lay()
        {

        }

        /// <summary>
        /// 构造带有xmlnode对象的构造函数
        /// </summary>
        /// <param name="node"></param>
        public Lay(XmlNode node, string objectGuid)
        {
            // The guid must be stored before ReadSubXmlNode runs, because that method passes it to
            // StyleHandler, BaseForm and every nested constructor.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            // Parsing happens inside the constructor, so the caller's node is already modified
            // when construction returns.
            ReadSubXmlNode();
        }

        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return objectGuid;
            }
            set
            {
                objectGuid = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Sub SubNode
        {
            get
            {
                return subNode;
            }
            set
            {
                subNode = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int CurrentPanel
        {
            get
            {
                return currentPanel;
            }
            set
            {
                currentPanel = value;
            }
        }

        /// <summary>
        /// Members marked Browsable(true) with a DisplayName appear in a property grid under
        /// Appearance, while Browsable(false) members are hidden. Members without the attribute,
        /// such as PlotChart, stay visible because browsable is the default.
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("交易方案号"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("策略号"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("版本号"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("TabControl的索引"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public int TabPageIndex
        {
            get { return tabPageIndex; }
            set { tabPageIndex = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("对应的事件号"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("层的编号"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public int LayID
        {
            get { return layID; }
            set { layID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("层的名称"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string LayName
        {
            get { return layName; }
            set { layName = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("背景色"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public System.Drawing.Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        public CustomPlotChart PlotChart
        {
            get { return plotChart; }
            set { plotChart = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Border Border
        {
            get { return border; }
            set { border = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public CustomFont DrawTxtfont
        {
            get { return drawTxtfont; }
            set { drawTxtfont = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("字体"),        
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public System.Drawing.Font DrawTxtfontProperty
        {
            // Builds the Font from drawTxtfont on every read, so a grid edit reaches the stored
            // font only through the setter below.
            get
            {
                return StringHandler.ProcessCustomFont(drawTxtfont);
            }
            set
            {
                // drawTxtfont must already exist, so this needs a DRAWTXTFONT node to have been
                // read.
                drawTxtfont.Bold = value.Bold;
                // Only Bold, Italic, the family name and Size are copied back, so Underline or
                // Strikeout chosen in the grid are not kept in drawTxtfont.
                drawTxtfont.Italic = value.Italic;

                drawTxtfont.FontFamilyName = value.FontFamily.Name;
                drawTxtfont.Size = value.Size;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string GraphOrTable
        {
            get { return graphOrTable; }
            set { graphOrTable = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("表格字段配置"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public List<Condition> Condition
        {
            // ReadSubXmlNode replaces this list with a new one, so a reference obtained before a
            // re-read no longer reflects the parsed conditions.
            get { return condition; }
            set { condition = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public EventCondition EventCondition
        {
            get { return eventCondition; }
            set { eventCondition = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("Lay当前对应的周期"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string CurrentInterval
        {
            get { return currentInterval; }
            set { currentInterval = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("周期切换配置"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public List<IntervalElement> Interval_Event_Map
        {
            // Replaced wholesale when INTERVAL_EVENT_MAP is read, and reset to an empty list at
            // the start of each read.
            get { return interval_Event_Map; }
            set { interval_Event_Map = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Graph Graph
        {
            get { return graph; }
            set { graph = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Table Table
        {
            get { return table; }
            set { table = value; }
        }

        /// <summary>
        /// 股票软件图表
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public LuaFrameWork.SMGui.CustomerControls.CustomerChart Chart
        {
            get { return chart; }
            set { chart = value; }
        }

        /// <summary>
        /// GDI绘图
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public GDIHelper.DrawGDI DrawGDI
        {
            get { return drawGDI; }
            set { drawGDI = value; }
        }

        /// <summary>
        /// 树控件
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CustomTree Tree
        {
            get { return tree; }
            set { tree = value; }
        }

        /// <summary>
        /// Form窗口
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public FormInfo FormInfo
        {
            get { return formInfo; }
            set { formInfo = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("报表ID"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public int ReportID
        {
            get { return reportID; }
            set { reportID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("面板对象的名称"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string ControlEventObject
        {
            get { return controlEventObject; }
            set { controlEventObject = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, LayoutSettingField> LayoutSetting
        {
            // Null after the parameterless constructor because the field has no initializer.
            // ReadSubXmlNode sets it to an empty dictionary before reading, so a Lay built from
            // XML never has it null.
            get { return layoutSetting; }
            set { layoutSetting = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public List<string> QuantityValuesConfigList
        {
            // Same as LayoutSetting: null until ReadSubXmlNode runs, then an empty list unless
            // QUANTITYVALUESCONFIG supplies one.
            get { return quantityValuesConfigList; }
            set { quantityValuesConfigList = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("设置默认下单数量"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string DefaultQuantityValue
        {
            get { return defaultQuantityValue; }
            set { defaultQuantityValue = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("图像时间格式"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public int CurrentDataType
        {
            // The parameterless constructor leaves this at 0, while ReadSubXmlNode first sets it
            // to -1. A Lay read from XML without CURRENTDATATYPE therefore reports -1, not 0.
            get { return currentDataType; }
            set { currentDataType = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("定制化下单界面标识"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string EntryID
        {
            get { return entryID; }
            set { entryID = value; }
        }

        public bool FreeRunningEvent
        {
            // Set by ReadSubXmlNode to true only when FREERUNNINGEVENT converts to exactly 1. For
            // example, "1" gives true, while "2" or "yes" gives false.
            get { return freeRunningEvent; }
            set { freeRunningEvent = value; }
        }

        public string ServerField
        {
            get { return serverField; }
            set { serverField = value; }
        }

        public string ExecuteLua
        {
            get { return executeLua; }
            set { executeLua = value; }
        }

        public string ImportInterval
        {
            get { return importInterval; }
            set { importInterval = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public TradeGroup TradeGroup
        {
            get { return tradeGroup; }
            set { tradeGroup = value; }
        }

        public int MainLayID
        {
            get { return mainLayID; }
            set { mainLayID = value; }
        }

        public string Validtime
        {
            get { return validtime; }
            set { validtime = value; }
        }

        public Dictionary<string, string> ConditionDic
        {
            get { return conditionDic; }
            set { conditionDic = value; }
        }

        public bool ShowMenu
        {
            get { return showMenu; }
            set { showMenu = value; }
        }

        public bool HideDropDownMenu
        {
            get { return hideDropDownMenu; }
            set { hideDropDownMenu = value; }
        }

        /// <summary>
        /// Filled only by a WEB child; ReadSubXmlNode writes the backing field directly.
        /// </summary>
        public CustomWeb Web
        {
            get { return web; }
            set { web = value; }
        }

        public int ControlTabIndex
        {
            get { return m_controlTabIndex; }
            set { m_controlTabIndex = value; }
        }

        public System.Drawing.Color ObvitiaLableForeColor
        {
            get { return m_obvitiaLableForeColor; }
            set { m_obvitiaLableForeColor = value; }
        }

        public void ReadSubXmlNode()
        {
            // A Lay made with the parameterless constructor has no node, so its fields keep their
            // initializers and nothing is registered with BaseForm.
            if (objectXmlNode == null)
            {
                return;
            }

            // Removals are collected here and applied after both loops, because deleting children
            // while foreach walks ChildNodes would change the list being enumerated.
            List<XmlNode> redundancyNodeList = new List<XmlNode>();

            // Runs before the child loops, so anything it appends to objectXmlNode is visited and
            // parsed like authored children.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);

            string suffix = string.Empty;
            // Looks for the first child whose upper-cased name ends in HORTABLE, which matches
            // both GRAPHORTABLE and GRAHORTABLE, and takes its text as the style-key suffix.
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                //object建议改为了choice,导致生成的xml的节点名称加了组件名称，去掉后缀
                if (node.Name.ToUpper().EndsWith("HORTABLE"))
                {
                    suffix = node.InnerText;
                    break;
                }
            }
            //加载标准样式
            string objName = objectXmlNode.Name.ToUpper() + suffix;
            // The second style append happens only when the document's standard style table has an
            // entry for the suffixed key.
            if (BaseForm.GetXmlHandler(objectGuid).DicStdStyleCSS.ContainsKey(objName))
            {
                LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            }


            // Resetting the collections makes a repeated call rebuild the state instead of
            // appending to what a previous read left.
            this.Condition = new List<Condition>();
            Interval_Event_Map = new List<IntervalElement>();

            LayoutSetting = new Dictionary<string, LayoutSettingField>();
            //报单数量列表
            QuantityValuesConfigList = new List<string>();

            CurrentDataType = -1;

            // These two nodes are kept so the pass after the loop can decide whether to drop them,
            // using the final graphOrTable value.
            XmlNode tmpLayOutSettingNode = null;
            XmlNode tmpDrawTxtfont = null;

            // Cleared here because CONDITION children are written into it by name below.
            conditionDic.Clear();
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Upper-casing the element name makes the case labels match regardless of the
                // letter case used in the XML.
                String nodeName = node.Name.ToUpper();
                String nodeValue = node.InnerText.Trim();

                //去掉Value值的左侧的\n
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    node.InnerText = nodeValue;
                }

                switch (nodeName)
                {
                    case "PORTFOLIOID":
                        PortfolioID = nodeValue;
                        break;
                    case "STRATEGYID":
                        StrategyID = nodeValue;
                        break;
                    case "VERSIONID":
                        VersionID = nodeValue;
                        break;
                    case "TABPAGEINDEX":
                        int tmpTabPageIndex = 0;
                        // TryParse leaves 0 on failure, so non-numeric text such as "a" gives page
                        // index 0.
                        int.TryParse(nodeValue, out tmpTabPageIndex);
                        TabPageIndex = tmpTabPageIndex;
                        break;
                    case "EVENTID":
                        EventID = nodeValue;
                        break;
                    case "ENTRYID":
                        EntryID = nodeValue;
                        break;
                    case "LAYID":
                        int tmp = 0;
                        // As with TABPAGEINDEX, an unparsable LAYID becomes 0.
                        int.TryParse(nodeValue, out tmp);
                        LayID = tmp;
                        break;
                    case "SUBCHART":
                        PlotChart = new CustomPlotChart(node, objectGuid);
                        break;
                    case "LAYNAME":
                        LayName = nodeValue;
                        break;
                    case "POSITION":
                        Position = new Position(node, objectGuid);
                        // The POSITION element is also remembered because the optimize pass may
                        // remove it from the XML after reading it.
                        tmpLayOutSettingNode = node;
                        break;
                    case "BGCOLOR":
                        BgColor = ColorHandler.GetColor(nodeValue);
                        break;
                    case "BORDER":
                        Border = new Border(node, objectGuid);
                        break;
                    case "DRAWTXTFONT":
                        DrawTxtfont = new CustomFont(node, objectGuid);
                        // Remembered for the same reason as POSITION: the optimize pass may remove
                        // it depending on graphOrTable.
                        tmpDrawTxtfont = node;
                        break;
                    case "GRAPHORTABLE":
                        // The property is set from the raw text first. In preview mode the backing
                        // field is then rewritten from "1" to "7", and GetTabIndex receives that
                        // rewritten value.
                        GraphOrTable = nodeValue;
                        //如果是预览模式，则把相应的对象显示出来
                        if (BaseForm.Preview_Flag)
                        {
                            if (graphOrTable == "1")
                            {
                                //存档模式          
                                graphOrTable = "7";
                            }
                        }
                        GetTabIndex(graphOrTable);
                        break;
                    case "GRAHORTABLE":
                        // Handles the GRAHORTABLE element name exactly like GRAPHORTABLE. If both
                        // appear, the later one decides graphOrTable, and each one can draw a tab
                        // index.
                        GraphOrTable = nodeValue;
                        //如果是预览模式，则把相应的对象显示出来
                        if (BaseForm.Preview_Flag)
                        {
                            if (graphOrTable == "1")
                            {
                                //存档模式          
                                graphOrTable = "7";
                            }
                        }
                        GetTabIndex(graphOrTable);
                        break;
                    case "CONDITION":
                        {
                            // Every CONDITION child is added to the list in document order. With
                            // duplicate names, all copies stay in the list but conditionDic keeps
                            // the last one's text.
                            Condition tmpCondition = new Condition(node, objectGuid);
                            this.Condition.Add(tmpCondition);
                            if (tmpCondition.ShowName == string.Empty)
                            {
                                // For example, a condition named "price" with an empty ShowName
                                // maps "price" to "price". With ShowName "Price" it maps "price"
                                // to "Price".
                                conditionDic[tmpCondition.Name] = tmpCondition.Name;
                            }
                            else
                            {
                                conditionDic[tmpCondition.Name] = tmpCondition.ShowName;
                            }
                        }
                        break;
                    case "EVENTCONDITION":
                        {
                            this.EventCondition = new EventCondition(node, objectGuid);
                            // The event condition takes the next value of the shared per-guid tab
                            // counter, so its index depends on how many controls in the document
                            // were parsed before it.
                            eventCondition.ControlTabIndex = BaseForm.GetSingleXmlPart(objectGuid).IncTabIndex();
                            // Registers the object in the shared part under its Name, making it
                            // reachable from outside this layer.
                            BaseForm.GetSingleXmlPart(objectGuid).ComboBoxCondition.Add(this.EventCondition.Name, this.EventCondition);
                        }
                        break;
                    case "CURRENTINTERVAL":
                        CurrentInterval = nodeValue;
                        break;
                    case "CURRENTDATATYPE":
                        // Passes -1 as the fallback, matching the reset value set before the loop.
                        CurrentDataType = Utils.DTSTools.ConvertToInt(nodeValue, -1);
                        break;
                    case "INTERVAL_EVENT_MAP":
                        // The returned map replaces the list created before the loop. With several
                        // INTERVAL_EVENT_MAP children, only the last one's result is kept.
                        Interval_Event_Map = BaseForm.GetXmlHandler(objectGuid).GetIntervalEventMap(node);
                        break;
                    case "GRAPH":
                    // Both spellings build the same Graph, and a later match replaces an earlier
                    // one.
                    case "GRAH":
                        Graph = new Graph(node, objectGuid);
                        break;
                    case "TABLE":
                        Table = new Table(node, objectGuid);
                        break;
                    case "MSCHART20":
                        // Nothing is stored for this element; it only shows the message. Because
                        // it has its own case, the node is not queued by the default branch.
                        LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("不再支持此控件，请将MSCHART20改为CHART。");
                        break;
                    case "DRAWGDI":
                        DrawGDI = new GDIHelper.DrawGDI(node, objectGuid);
                        break;
                    case "TREE":
                        Tree = new CustomTree(node, objectGuid);
                        break;
                    case "WEB":
                        web = new CustomWeb(node, objectGuid);
                        break;
                    case "FORM":
                        this.FormInfo = BaseForm.GetXmlHandler(objectGuid).GetFormInfo(node, objectGuid);
                        break;
                    case "REPORTID":
                        // Passes 0 as the fallback for a missing or unparsable REPORTID.
                        ReportID = Utils.DTSTools.ConvertToInt(nodeValue, 0);
                        break;
                    case "CONTROLEVENTOBJECT":
                        ControlEventObject = nodeValue;
                        break;
                    case "LAYOUTSETTING":
                        LayoutSetting = BaseForm.GetXmlHandler(objectGuid).GetLayoutSettingField(node);
                        break;
                    case "QUANTITYVALUESCONFIG":
                        QuantityValuesConfigList = BaseForm.GetXmlHandler(objectGuid).GetQuantityValuesConfig(node);
                        break;
                    case "DEFAULTQUANTITYVALUE":
                        // Stored as raw text with no numeric check.
                        defaultQuantityValue = nodeValue;
                        break;
                    case "FREERUNNINGEVENT":
                        FreeRunningEvent = Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1 ? true : false;
                        break;
                    case "EXECUTELUA":
                        executeLua = nodeValue;
                        break;
                    case "SERVERFIELD":
                        serverField = nodeValue;
                        break;
                    case "TRADEGROUP":
                        tradeGroup = new TradeGroup(node, objectGuid);
                        break;
                    case "MAINLAYID":
                        // Passes -1 as the fallback, so an unreadable MAINLAYID keeps the field's
                        // -1 starting value.
                        mainLayID = Utils.DTSTools.ConvertToInt(nodeValue, -1);
                        break;
                    case "VALIDTIME":
                        validtime = nodeValue;
                        break;
                    case "IMPORTINTERVAL":
                        importInterval = nodeValue;
                        break;
                    case "SHOWMENU":
                        // Like FREERUNNINGEVENT, only a value converting to exactly 1 turns the
                        // menu on.
                        ShowMenu = Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1 ? true : false; ;
                        break;
                    case "HIDEDROPDOWNMENU":
                        HideDropDownMenu = Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1 ? true : false;                            
                        break;
                    case "CHART":
                        Chart = new LuaFrameWork.SMGui.CustomerControls.CustomerChart(node, objectGuid);
                        break;
                    case "MOQILABLEFORECOLOR":
                        {
                            m_obvitiaLableForeColor = ColorHandler.GetColor(nodeValue);
                            break;
                        }
                    // CLASS and REFRESHINTERVALSLSM are recognized but not read. Listing them
                    // keeps them out of the default branch, so they survive in the XML.
                    case "CLASS":
                        break;
                    case "REFRESHINTERVALSLSM":
                        break;
                    default:                            
                        // Any other child, including text nodes but not XML comments, is queued
                        // for deletion from the document.
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if (!redundancyNodeList.Contains(node))
                            {
                                redundancyNodeList.Add(node);
                            }
                        }
                        break;
                }

                //检测冗余节点，节点名称没有特殊意义，检测节点值，并剔除
                if (BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty)
                    {
                        // The Contains check is needed because an unknown, empty child reaches
                        // both the default branch and this one.
                        if (!redundancyNodeList.Contains(node))
                        {
                            redundancyNodeList.Add(node);
                        }
                    }
                }
            }

            if (BaseForm.OptimizeFlag)
            {
                // Runs after the loop, so the element order of POSITION and GRAPHORTABLE does not
                // matter. The final graphOrTable, after any preview rewrite, decides the outcome.
                if (tmpLayOutSettingNode != null)
                {
                    //如果是图表则不拆分，其他情况都拆分
                    if (!(graphOrTable == "1" || graphOrTable == "7"))
                    {
                        if (!(redundancyNodeList.Contains(tmpLayOutSettingNode)))
                        {
                            redundancyNodeList.Add(tmpLayOutSettingNode);
                        }
                    }
                }

                //去除非报表与非业务控件的字体字段
                if (tmpDrawTxtfont != null)
                {
                    // DRAWTXTFONT is kept only for graphOrTable "0", "1", "2" or "7". For any
                    // other value, including an empty one, the element is deleted while
                    // DrawTxtfont keeps the parsed font.
                    if (!(graphOrTable == "0" || graphOrTable == "1" || graphOrTable == "2" || graphOrTable == "7"))
                    {
                        if (!redundancyNodeList.Contains(tmpDrawTxtfont))
                        {
                            redundancyNodeList.Add(tmpDrawTxtfont);
                        }
                    }
                }
            }

            //移除冗余节点
            foreach (XmlNode tmpNode in redundancyNodeList)
            {
                objectXmlNode.RemoveChild(tmpNode);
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

        /// <summary>
        /// Assigning a new node does not reparse it; ReadSubXmlNode has to be called afterwards.
        /// </summary>
        public System.Xml.XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }
            set
            {
                objectXmlNode = value;
            }
        }

        /// <summary>
        /// The parameter shadows the field of the same name, and both call sites pass that field,
        /// so the result is the same.
        /// </summary>
        private void GetTabIndex(string graphOrTable)
        {
            //图表不需要自动生成，要不然页面刷新后图表就正常了
            //曲线也需要自动生成，要不然该callback的lay出不来
            if (graphOrTable == "0" || graphOrTable == "4" || graphOrTable == "6" || graphOrTable == "8" || graphOrTable == "9")
            {
                m_controlTabIndex = BaseForm.GetSingleXmlPart(objectGuid).IncTabIndex();
            }
        }
    }

    /// <summary>
    /// IOEvent类，回调业务属性
    /// </summary>
    [Serializable]
    public class IOEvent : IXmlObject
    {
        /// <summary>
        /// Passed to every BaseForm lookup and nested constructor, and used to pick the user ID for
        /// the database lookup.
        /// </summary>
        private string objectGuid = string.Empty;
        private string name = string.Empty;

        /// <summary>
        /// 交易方案号
        /// </summary>
        private string portfolioID = string.Empty;

        /// <summary>
        /// 策略编号
        /// </summary>
        private string strategyID = string.Empty;

        /// <summary>
        /// 版本号
        /// </summary>
        private string versionID = string.Empty;

        /// <summary>
        /// 事件组编号
        /// </summary>
        private string eventID = string.Empty;

        /// <summary>
        /// 业务字段，按照key，field-value一对一组织数据，复杂情况下，允许一个IOEvent存储多条信息
        /// </summary>
        private Dictionary<string, FieldMapField> fieldMap = new Dictionary<string, FieldMapField>();

        /// <summary>
        /// 当条件数量大于1时候，条件间是并列关系，全部为真，name不能为空，必须和Entrust类，Trade类，QuoteInfo类中的name对应
        /// </summary>
        private List<Condition> condition = new List<Condition>();

        /// <summary>
        /// 确定待处理的数据
        /// </summary>
        private string keyFieldIndex = string.Empty;

        /// <summary>
        /// Parsed and edited in place by ReadSubXmlNode, as in Lay.
        /// </summary>
        private XmlNode objectXmlNode;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public IOEvent()
        {

        }

        /// <summary>
        /// 构造带有xmlnode对象的构造函数
        /// </summary>
        /// <param name="node"></param>
        public IOEvent(XmlNode node, string objectGuid)
        {
            // The guid is stored first because ReadSubXmlNode and the lookups inside it depend on
            // it.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return objectGuid;
            }
            set
            {
                objectGuid = value;
            }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("名称"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("交易方案号"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("策略号"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("版本号"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("事件"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, FieldMapField> FieldMap
        {
            // Starts as an empty dictionary, and each FIELDMAP child's result replaces it.
            get { return fieldMap; }
            set { fieldMap = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("字段配置"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public List<Condition> Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DisplayName("字段索引"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("")]
        public string KeyFieldIndex
        {
            get { return keyFieldIndex; }
            set { keyFieldIndex = value; }
        }
        /// <summary>
        /// Unlike Lay.ReadSubXmlNode, this method does not reset its collections. Conditions from
        /// an earlier call stay in the list and new ones are appended after them.
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Without a node, the fields keep their initializers and no ID resolution or database
            // lookup happens.
            if (objectXmlNode == null)
            {
                return;
            }

            // Removals wait until after the loop so ChildNodes is not changed while it is
            // enumerated.
            List<XmlNode> redundancyNodeList = new List<XmlNode>();

            // Applied before the loop so that any styled children are read with the authored ones.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);

            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                String nodeName = node.Name.ToUpper();
                String nodeValue = node.InnerText.Trim();

                //去掉Value值的左侧的\n
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    node.InnerText = nodeValue;
                }

                // Names are compared after upper-casing, so the element case in the XML does not
                // affect matching.
                switch (nodeName)
                {
                    case "NAME":
                        Name = nodeValue;
                        break;
                    case "PORTFOLIOID":
                        PortfolioID = nodeValue;
                        break;
                    case "STRATEGYID":
                        StrategyID = nodeValue;
                        break;
                    case "VERSIONID":
                        VersionID = nodeValue;
                        break;
                    case "EVENTID":
                        EventID = nodeValue;
                        break;
                    case "FIELDMAP":
                        // The current map is handed in and the result stored back, so each
                        // FIELDMAP child builds on what earlier ones produced.
                        FieldMap = BaseForm.GetXmlHandler(objectGuid).GetFieldMap(node, fieldMap);
                        break;
                    case "CONDITION":
                        // Conditions are appended in document order, and all of them are kept even
                        // when names repeat.
                        Condition tmpCondition = new Condition(node, objectGuid);
                        this.Condition.Add(tmpCondition);
                        break;
                    case "KEYFIELDINDEX":
                        KeyFieldIndex = nodeValue;
                        break;
                    // CLASS is accepted and ignored so the default branch does not delete it.
                    case "CLASS":
                        break;
                    default:                            
                        // Any other non-comment child is queued for deletion from the XML.
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if (!redundancyNodeList.Contains(node))
                            {
                                redundancyNodeList.Add(node);
                            }
                        }
                        break;
                }

                //检测冗余节点，节点名称没有特殊意义，检测节点值，并剔除
                if (BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty)
                    {
                        // Prevents the same node being queued twice when it is both unknown and
                        // empty.
                        if (!redundancyNodeList.Contains(node))
                        {
                            redundancyNodeList.Add(node);
                        }
                    }
                                          
                }
            }

            //将策略组合ID，版本ID转成策略组交易ID，版本ID，方便后续遍历处理
            {
                // This runs after the loop, so the final values of all three IDs are known. Lookup
                // happens only when a strategy ID is present and the portfolio or version ID is
                // missing.
                if (strategyID != null && strategyID.Length > 0)
                {
                    if (portfolioID == "" || versionID == "")
                    {
                        string userID = BaseForm.GetSystemDataHandler(objectGuid).UserID;
                        // The first lookup uses the current user together with whatever IDs were
                        // read, including empty ones.
                        LuaFrameWork.CallBackClass.PSV psv = Utils.DTSTools.GetPSVInfoFromDB(userID, portfolioID, strategyID, versionID);
                        if (psv.portfolioID == null || psv.portfolioID.Length == 0 || psv.versionID == null || psv.versionID.Length == 0)
                        {
                            // The fallback lookup by portfolio and strategy runs only when the
                            // first result lacks a portfolio or version and a portfolio ID was
                            // read. For example, strategy "S1" with no portfolio skips it, while
                            // portfolio "P1" with no version uses it.
                            if (portfolioID != null && portfolioID.Length > 0 && strategyID != null && strategyID.Length > 0)
                            {
                                psv = Utils.DTSTools.GetPSVInfoFromDBByPS(portfolioID, strategyID, versionID);
                            }
                        }

                        // Both fields are overwritten with the lookup result, even if the lookup
                        // returned empty values. A portfolio or version read from the XML can be
                        // replaced here.
                        portfolioID = psv.portfolioID;
                        versionID = psv.versionID;
                    }
                }
            }

            //移除冗余节点
            foreach (XmlNode tmpNode in redundancyNodeList)
            {
                objectXmlNode.RemoveChild(tmpNode);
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

        public System.Xml.XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }
            set
            {
                objectXmlNode = value;
            }
        }
    }
}
