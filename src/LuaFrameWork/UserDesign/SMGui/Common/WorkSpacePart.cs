/*
 * Loads a workspace definition from its workSpace XML element into editable properties and three
 * parallel designer trees: an XML tree, a structure tree and a Lua tree. It also publishes the
 * workspace's events, styles, menus and report settings into the shared XmlHandler singleton.
 * ReadSubXmlNode does the work: it reads the style list and the workspace ID first, then walks
 * every child element, filling fields, adding tree nodes and building child objects such as Sub,
 * SplitterWndFrames and the event objects. A CLASS element pulls in a style definition through
 * ReadStyleXmlNode, whose values overwrite fields and lock the matching properties in the property
 * grid. The object only holds data after the XML-taking constructor or LoadFromXml has run, and
 * the static ErrorNodeName records which child element was being read when a failure escaped.
 */
using System;
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using System.Xml;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.Drawing.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// @2_guiDesign_SM.C-WorkSpacePart-1
    /// @2_guiDesign_SM.C-WorkSpacePart-2
    /// 
    /// </summary>
    [Serializable]
    public class WorkSpacePart : FormInfo
    {

        /// <summary>
        /// 节点属性信息
        /// </summary>

        #region 节点属性信息

        private string workSpaceID;
        private string title;
        private string helpURL;
        private string styleScheme;
        private string soundDevice;
        private bool popupTab;
        private bool defaultTitleStyle;
        private bool needZoom;
        private string luaScript;
        /// <summary>
        /// Static, so it is shared by every WorkSpacePart; ReadSubXmlNode writes it only when
        /// reading fails, and the most recent failure from any instance wins.
        /// </summary>
        private static string errorNodeName;
        /// <summary>
        /// Built by GetStyleList before the main child loop of ReadSubXmlNode runs, then attached
        /// under objectTreeNode when that loop reaches the STYLELIST element; it stays null when
        /// the workspace has no style list.
        /// </summary>
        private CustomTreeNode m_StyleListTreeNode;
        /// <summary>
        /// Structure-tree twin of m_StyleListTreeNode; its XmlTreeViewNode4Structure points back at
        /// the XML-tree node so the two trees can be matched.
        /// </summary>
        private CustomTreeNode m_StyleListTreeNode_Structure;
        #endregion

        #region 构造函数
        /// <summary>
        /// 
        /// @2_guiDesign_SM.C-WorkSpacePart-1
        /// 2010/9/15 0:12
        /// 
        /// </summary>
        public WorkSpacePart()
        {
            // Leaves the XML node and tree roots unset, so nothing is read here; LoadFromXml is
            // the path that fills such an instance.
            this.IsClassChange = false;
        }

        /// <summary>
        /// @2_guiDesign_SM.C-WorkSpacePart-2
        /// 
        /// </summary>
        /// <param name="node"></param>
        /// <param name="treeNode"></param>
        public WorkSpacePart(XmlNode node, CustomTreeNode treeNode, CustomTreeNode treeNode_Structure, CustomTreeNode treeNode_Lua)
        {
            // Cleared before reading so that a CLASS element is applied; ReadSubXmlNode skips
            // CLASS while IsClassChange is true.
            this.IsClassChange = false;
            an = node;
            objectTreeNode = treeNode;
            // Back-reference from the XML-tree node to this object, so selecting the tree node can
            // reach the workspace and its properties.
            objectTreeNode.XmlObject = this;
            this.objectTreeNode_Structure = treeNode_Structure;
            // The Lua tree root is optional here and gets the back-reference only when supplied,
            // while the structure root is stored without one.
            if (treeNode_Lua != null)
            {
                this.objectTreeNode_Lua = treeNode_Lua;
                objectTreeNode_Lua.XmlObject = this;
            }
            // Reading runs inside the constructor, so any exception from ReadSubXmlNode, with
            // ErrorNodeName already set, escapes to whoever creates the object.
            ReadSubXmlNode();
        }
        #endregion

        /// <summary>
        /// 属性信息
        /// </summary>
        #region 属性信息



        [Browsable(false)]
        public override string FormID
        {
            // Overridden only to attach Browsable(false), which hides the base FormID from the
            // property grid; the value itself is still kept by the base class.
            get
            {
                return base.FormID;
            }
            set
            {
                base.FormID = value;
            }
        }

        /// <summary>
        /// 
        /// @2_guiDesign_SM.C-workSpacePart-3
        /// 
        /// </summary>
        [DisplayName("WorkSpaceID")]
        [Browsable(true)]
        [Category("Appearance")]

        [ReadOnly(false)]
        [Description("工作区ID:可以填写任意内容,一般填写YYYYMMDD")]
        [XmlObjKeyField(true)]
        public string WorkSpaceID
        {
            // Filled from the WORKSPACEID element, or from a class style that defines one; it also
            // becomes the label of the tree node through GetKeyValue4Display.
            get { return this.workSpaceID; }
            set { this.workSpaceID = value; }
        }


        /// <summary>
        /// @2_guiDesign_SM.C-workSpacePart-4
        /// 
        /// </summary>
        [DisplayName("Title")]
        [ReadOnly(false)]
        [Description("SM标题:标题显示格式：title[useName]。如果sm的标题从DTSClient中传入，使用传入标题")]
        [Category("Appearance")]
        [Browsable(true)]
        public string Title
        {
            // Set from the TITLE element; a CLASS style that defines TITLE replaces it and locks
            // the property.
            get { return this.title; }
            set { this.title = value; }
        }


        /// <summary>
        /// 易学习，本地帮助文档名称，如talk，easy(不带后缀，且要首字母大写)
        /// </summary>
        [DisplayName("HelpURL")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Category("Appearance")]
        [Description("帮助文档名称")]
        public string HelpURL
        {
            // ReadSubXmlNode assigns this through the property rather than the field, which has
            // the same effect because the setter only stores the value.
            get { return this.helpURL; }
            set { this.helpURL = value; }
        }

        /// <summary>
        /// @2_guiDesign_SM.C-workSpacePart-7
        /// sotScheme
        /// Style
        /// 皮肤文件名称，如Highlight
        /// </summary>
        [DisplayName("StyleScheme")]
        [Category("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("演示方案")]
        [TypeConverter(typeof(StyleClassConverter))]
        public string StyleScheme
        {
            // Set from the STYLESCHEME element, at which point Tools.LoadStyleCSS is also called
            // with the same name; the grid offers its choices through StyleClassConverter.
            get { return this.styleScheme; }
            set { this.styleScheme = value; }
        }

        /// <summary>
        /// @2_guiDesign_SM.C-workSpacePart-8
        /// sotSoundDevice
        /// </summary>
        [DisplayName("SoundDevice")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Description("音频配置:有两个选项,分别是SoundCard 或者 PCSpeaker。soundCard表示声卡发声，需要配置具体的音频文件。PCSpeacker表示主板喇叭，无须配置音频文件。音频文件配置，参见dataChangedSound节点。")]
        [TypeConverter(typeof(soundDeviceTypeConverter))]
        [Browsable(true)]
        public string SoundDevice
        {
            // Stored as plain text; the grid offers choices through soundDeviceTypeConverter, and
            // the description names SoundCard and PCSpeaker as the two options.
            get { return this.soundDevice; }
            set { this.soundDevice = value; }
        }

        [Browsable(true)]
        [Description("双击弹出Tab")]
        [DisplayName("PopupTab")]
        [ReadOnly(false)]
        [Category("Appearance")]
        public bool PopupTab
        {
            // Read from POPUPTAB as true only when ConvertToInt returns 1, with 0 passed as its
            // second argument, unlike the splitter flags, which pass 1.
            get { return this.popupTab; }
            set { this.popupTab = value; }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("DefaultTitleStyle")]
        [Description("默认标题样式")]
        public bool DefaultTitleStyle
        {
            // Parsed the same way as PopupTab: true only when the converted element value equals
            // 1.
            get { return this.defaultTitleStyle; }
            set { this.defaultTitleStyle = value; }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("NeedZoom")]
        [Description("需要缩放")]
        [ReadOnly(false)]
        public bool NeedZoom
        {
            // Parsed the same way as PopupTab; a class style's NEEDZOOM value overwrites it and
            // locks the property.
            get { return this.needZoom; }
            set { this.needZoom = value; }
        }

        /// <summary>
        /// The Editor attribute makes the property grid open LuaScriptUITypeEditor for this value
        /// instead of a plain text box.
        /// </summary>
        [DisplayName("LuaScript")]
        [Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.LuaScriptUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("Lua脚本")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public string LuaScript
        {
            // Filled from the LUASCRIPT element's trimmed text; ReadStyleXmlNode sets it to an
            // empty string when the class style has LUASCRIPT or BGLUASCRIPT.
            get { return this.luaScript; }
            set { this.luaScript = value; }
        }

        [Browsable(false)]
        [DisplayNameArributes("ErrorNodeName")]
        [DescriptionArributes("错误节点名称")]
        [ReadOnly(true)]
        public static string ErrorNodeName
        {
            // Hidden from the grid and static, so callers read WorkSpacePart.ErrorNodeName after
            // catching a reading exception to find the upper-cased name of the element being
            // processed.
            get { return WorkSpacePart.errorNodeName; }
            set { WorkSpacePart.errorNodeName = value; }
        }
        #endregion


        /// <summary>
        /// Methods
        /// </summary>
        #region 方法
        /// <summary>
        /// 读取xml节点
        /// </summary>
        /// @2_guiDesign_SM.C-WorkSpacePart-2
        /// @2_guiDesign_SM.C-WorkSpacePart-6
        /// 
        /// @2_guiDesign_SM.C-WorkSpacePart-9
        public void ReadSubXmlNode()
        {
            // Without an XML node there is nothing to read; a default-constructed object stays
            // empty until LoadFromXml supplies one.
            if (an == null)
            {
                return;
            }
            // Unlocks every general property, except WorkSpaceID, before reading, so that locks
            // left by an earlier class style do not carry over into this read.
            this.SetPropertiesReadOnly(false);
            #region StyleList_START

            // The style list is read ahead of the main loop so that the styles are registered in
            // the handler, and its tree nodes exist, before any later element such as CLASS or
            // STYLESCHEME is processed; only the first STYLELIST match is used.
            XmlNodeList styleChildNodeList = XmlHandler.GetInstance4XML().SelectXmlNodeList(an, "STYLELIST");
            if (styleChildNodeList.Count > 0) this.GetStyleList(styleChildNodeList.Item(0));

            #endregion StyleList_END

            // The workspace ID is read ahead as well because the event caches below are keyed by
            // CurrentWorkSpaceID; an event list that comes before WORKSPACEID in the file is still
            // filed under the right workspace.
            XmlNode wsIDXmlNode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(an, "WORKSPACEID");
            if (wsIDXmlNode != null)
            {
                string currentWsIDValue = wsIDXmlNode.InnerText.Trim();
                workSpaceID = currentWsIDValue;
                XmlHandler.GetInstance4XML().CurrentWorkSpaceID = WorkSpaceID;
            }

            // Holds the upper-cased name of the child currently being read, so the catch block can
            // report it.
            string errorNode = string.Empty;
            try
            {
                #region 读取workSpace节点的所有子节点
                // ChildNodes also yields text and comment nodes; their names, such as #TEXT, match
                // no case and are passed over.
                foreach (XmlNode node in an.ChildNodes)
                {
                    // Upper-casing makes the element match case-insensitive, so both workSpaceID
                    // and WORKSPACEID are accepted; the nested list children below, such as Event
                    // or menuItem, are still compared case-sensitively.
                    errorNode = node.Name.ToUpper();//先取节点名称
                    //node.InnerText将节点包括子节点一次性拿出数据
                    string nodeValue = node.InnerText.Trim();//@2_guiDesign_SM.C-workSpacePart-11
                    if (nodeValue.StartsWith("\n"))
                    {
                        nodeValue = nodeValue.Substring(1);//2009-10-15,Bugfix
                    }
                    switch (errorNode)
                    {
                        #region workSpaceID
                        // Applied again in the loop, so with two WORKSPACEID elements the pre-read
                        // takes the first but the loop leaves the second as the ID, and every
                        // element after it is cached under that second ID.
                        case "WORKSPACEID"://工作区id
                            workSpaceID = nodeValue;
                            // Scalar elements only get a named leaf in the XML tree; they get no
                            // structure-tree or Lua-tree node.
                            this.objectTreeNode.Nodes.Add("WorkSpaceID");
                            XmlHandler.GetInstance4XML().CurrentWorkSpaceID = WorkSpaceID;
                            break;
                        #endregion
                        case "TITLE":
                            title = nodeValue;
                            this.objectTreeNode.Nodes.Add("Title");
                            break;
                        case "PORTFOLIOID":
                            portfolioID = nodeValue;
                            this.objectTreeNode.Nodes.Add("PortfolioID");
                            break;
                        case "STRATEGYID":
                            strategyID = nodeValue;
                            this.objectTreeNode.Nodes.Add("StrategyID");
                            break;
                        case "VERSIONID":
                            versionID = nodeValue;
                            this.objectTreeNode.Nodes.Add("VersionID");
                            break;
                        case "SHOWSPLITTER":
                            // True only when ConvertToInt returns 1; the splitter flags pass 1 as
                            // the second argument, while the popup, title-style and zoom flags
                            // pass 0.
                            this.showSplitter = (Utils.DTSTools.ConvertToInt(nodeValue, 1) == 1) ? true : false;
                            this.objectTreeNode.Nodes.Add("ShowSplitter");
                            break;
                        case "HELPURL":
                            HelpURL = nodeValue;
                            this.objectTreeNode.Nodes.Add("HelpURL");
                            break;
                        case "SOUNDDEVICE":
                            soundDevice = nodeValue;
                            this.objectTreeNode.Nodes.Add("SoundDevice");
                            break;
                        case "LOCKSPLITTER":
                            this.lockSplitter = (Utils.DTSTools.ConvertToInt(nodeValue, 1) == 1) ? true : false;
                            this.objectTreeNode.Nodes.Add("LockSplitter");
                            break;
                        case "POPUPTAB":
                            this.popupTab = (Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1) ? true : false;
                            this.objectTreeNode.Nodes.Add("PopupTab");
                            break;
                        case "DEFAULTTITLESTYLE":
                            this.defaultTitleStyle = (Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1) ? true : false;
                            this.objectTreeNode.Nodes.Add("DefaultTitleStyle");
                            break;
                        case "NEEDZOOM":
                            this.needZoom = (Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1) ? true : false;
                            this.objectTreeNode.Nodes.Add("NeedZoom");
                            break;
                        #region LuaScript
                        case "LUASCRIPT":
                            luaScript = "";
                            luaScript = nodeValue;
                            // LUASCRIPT gets a leaf in both the XML tree and the structure tree,
                            // with the structure leaf pointing back at the XML leaf.
                            CustomTreeNode resourceLuaScriptTreeNode = new CustomTreeNode("LuaScript");
                            objectTreeNode.Nodes.Add(resourceLuaScriptTreeNode);

                            CustomTreeNode structureResourceLuaScriptTreeNode = new CustomTreeNode("LuaScript");

                            structureResourceLuaScriptTreeNode.XmlTreeViewNode4Structure = resourceLuaScriptTreeNode;
                            objectTreeNode_Structure.Nodes.Add(structureResourceLuaScriptTreeNode);
                            break;
                        #endregion
                        #region SUB节点
                        // Each SUB element gets a node in all three trees, and the Sub object is
                        // built from the element with those three nodes.
                        case "SUB":
                            CustomTreeNode subTreeNode = new CustomTreeNode("Sub");
                            this.objectTreeNode.Nodes.Add(subTreeNode);
                            CustomTreeNode structureSubTreeNode = new CustomTreeNode("Sub");
                            structureSubTreeNode.XmlTreeViewNode4Structure = subTreeNode;
                            this.objectTreeNode_Structure.Nodes.Add(structureSubTreeNode);
                            CustomTreeNode luaSubTreeNode = new CustomTreeNode("Sub");
                            this.ObjectTreeNode_Lua.Nodes.Add(luaSubTreeNode);


                            Sub subClass = new Sub(node, subTreeNode, structureSubTreeNode, luaSubTreeNode);
                            // Subs are stored by their SplitterWndID, so a later SUB with the same
                            // ID replaces the earlier one in Subs while the tree nodes of both
                            // remain.
                            this.Subs[subClass.SplitterWndID] = subClass;
                            break;
                        #endregion
                        // Only one SplitterWndFrames object is kept; a second SPLITTERWNDFRAMES
                        // element replaces the first, and its workspace ID is filled in after the
                        // loop.
                        case "SPLITTERWNDFRAMES":
                            CustomTreeNode splitterWndFramesTreeNode = new CustomTreeNode("SplitterWndFrames");
                            this.objectTreeNode.Nodes.Add(splitterWndFramesTreeNode);
                            CustomTreeNode structureSplitterWndFramesTreeNode = new CustomTreeNode("SplitterWndFrames");
                            structureSplitterWndFramesTreeNode.XmlTreeViewNode4Structure = splitterWndFramesTreeNode;
                            this.objectTreeNode_Structure.Nodes.Add(structureSplitterWndFramesTreeNode);
                            this.splitterWndFrames = new SplitterWndFrames(node, splitterWndFramesTreeNode, structureSplitterWndFramesTreeNode);
                            break;

                        #region inEvent列表
                        case "INEVENTLIST":
                            //xml节点树
                            CustomTreeNode inEventListTreeNode = new CustomTreeNode("InEventList");
                            objectTreeNode.Nodes.Add(inEventListTreeNode);
                            CustomTreeNode structureInEventListTreeNode = new CustomTreeNode("InEventList");
                            structureInEventListTreeNode.XmlTreeViewNode4Structure = inEventListTreeNode;
                            inEventListTreeNode.XmlTreeViewNode4Structure = structureInEventListTreeNode;
                            this.objectTreeNode_Structure.Nodes.Add(structureInEventListTreeNode);
                            //增加lua
                            CustomTreeNode luaInEventListTreeNode = new CustomTreeNode("InEventList");
                            this.ObjectTreeNode_Lua.Nodes.Add(luaInEventListTreeNode);
                            // Only children named exactly Event are turned into events; anything
                            // else inside INEVENTLIST is skipped.
                            foreach (XmlNode inEventXmlNode in node.ChildNodes)
                            {
                                if (inEventXmlNode.Name == "Event")
                                {
                                    CustomTreeNode xmlTreeNode = new CustomTreeNode("Event");
                                    inEventListTreeNode.Nodes.Add(xmlTreeNode);
                                    CustomTreeNode structureXmlTreeNode = new CustomTreeNode("Event");
                                    structureXmlTreeNode.XmlTreeViewNode4Structure = xmlTreeNode;
                                    structureInEventListTreeNode.Nodes.Add(structureXmlTreeNode);
                                    CustomEvent events = new CustomEvent(inEventXmlNode, xmlTreeNode, structureXmlTreeNode);
                                    xmlTreeNode.XmlObject = events;
                                    xmlTreeNode.Tag = events;
                                    //增加lua
                                    CustomTreeNode luaXmlTreeNode = new CustomTreeNode("Event");
                                    // The Lua-tree leaf only carries the event name for display;
                                    // unlike the XML-tree leaf, it gets no XmlObject or Tag.
                                    luaXmlTreeNode.KeyValue4Display = events.Name;
                                    luaInEventListTreeNode.Nodes.Add(luaXmlTreeNode);


                                    //直接缓存到系统中
                                    XmlHandler.GetInstance4XML().InEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][events.Name] = events;
                                }
                            }
                            break;
                        #endregion

                        #region outEvent列表
                        // The out-event list is also recorded as single slots on the handler: its
                        // XML node and both tree nodes, which a later workspace's list replaces.
                        case "OUTEVENTLIST":
                            CustomTreeNode outEventListTreeNode = new CustomTreeNode("OutEventList");
                            objectTreeNode.Nodes.Add(outEventListTreeNode);
                            CustomTreeNode structureOutEventListTreeNode = new CustomTreeNode("OutEventList");
                            structureOutEventListTreeNode.XmlTreeViewNode4Structure = outEventListTreeNode;
                            this.objectTreeNode_Structure.Nodes.Add(structureOutEventListTreeNode);

                            XmlHandler.GetInstance4XML().OutEventListNode = node;
                            XmlHandler.GetInstance4XML().OutEventListTreeNode = outEventListTreeNode;
                            XmlHandler.GetInstance4XML().OutEventListTreeNode_Structure = structureOutEventListTreeNode;
                            foreach (XmlNode outEventNode in node.ChildNodes)
                            {
                                switch (outEventNode.Name)
                                {
                                    case "Event":
                                        CustomTreeNode xmlTreeNode = new CustomTreeNode("Event");
                                        outEventListTreeNode.Nodes.Add(xmlTreeNode);
                                        CustomTreeNode structureXmlTreeNode = new CustomTreeNode("Event");
                                        structureXmlTreeNode.XmlTreeViewNode4Structure = xmlTreeNode;
                                        structureOutEventListTreeNode.Nodes.Add(structureXmlTreeNode);
                                        IOEvent ie = new IOEvent(outEventNode, xmlTreeNode, structureXmlTreeNode);

                                        // Out-events are cached by workspace and name like the
                                        // in-events; the XML-tree leaf is not given the IOEvent as
                                        // XmlObject or Tag.
                                        XmlHandler.GetInstance4XML().OutEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][ie.Name] = ie;
                                        break;
                                }
                            }
                            break;
                        #endregion

                        #region specialInEvent
                        // A single INEVENT element becomes a SpecialInEvent attached to both of
                        // its tree nodes and cached by its InEventID rather than by a name.
                        case "INEVENT":
                            CustomTreeNode specialInEventTreeNode = new CustomTreeNode("InEvent");
                            objectTreeNode.Nodes.Add(specialInEventTreeNode);
                            CustomTreeNode structureSpecialInEventTreeNode = new CustomTreeNode("InEvent");
                            structureSpecialInEventTreeNode.XmlTreeViewNode4Structure = specialInEventTreeNode;
                            this.objectTreeNode_Structure.Nodes.Add(structureSpecialInEventTreeNode);
                            SpecialInEvent specialInEvent = new SpecialInEvent(node, specialInEventTreeNode, structureSpecialInEventTreeNode);
                            specialInEventTreeNode.XmlObject = specialInEvent;
                            specialInEventTreeNode.Tag = specialInEvent;
                            XmlHandler.GetInstance4XML().SpecialInEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][specialInEvent.InEventID] = specialInEvent;
                            break;
                        #endregion

                        #region 菜单事件列表
                        // Menu items are matched on the element name menuItem and are shown as
                        // MenuItem nodes in both trees.
                        case "MENUEVENTLIST":
                            CustomTreeNode menuEventListTreeNode = new CustomTreeNode("MenuEventList");
                            objectTreeNode.Nodes.Add(menuEventListTreeNode);

                            CustomTreeNode structureMenuEventListTreeNode = new CustomTreeNode("MenuEventList");
                            structureMenuEventListTreeNode.XmlTreeViewNode4Structure = menuEventListTreeNode;
                            this.objectTreeNode_Structure.Nodes.Add(structureMenuEventListTreeNode);

                            foreach (XmlNode itemNode in node.ChildNodes)
                            {
                                if (itemNode.Name == "menuItem")
                                {
                                    CustomTreeNode itemTreeNode = new CustomTreeNode("MenuItem");
                                    menuEventListTreeNode.Nodes.Add(itemTreeNode);

                                    CustomTreeNode structureItemTreeNode = new CustomTreeNode("MenuItem");
                                    structureItemTreeNode.XmlTreeViewNode4Structure = itemTreeNode;
                                    structureMenuEventListTreeNode.Nodes.Add(structureItemTreeNode);
                                    CustomerMenuItem menu = new CustomerMenuItem(itemNode, itemTreeNode);

                                    // The per-workspace dictionary is created the first time a
                                    // menu item is cached for that workspace, and later items with
                                    // the same name replace earlier ones.
                                    if (!XmlHandler.GetInstance4XML().MenuEventList.ContainsKey(XmlHandler.GetInstance4XML().CurrentWorkSpaceID))
                                    {
                                        XmlHandler.GetInstance4XML().MenuEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID] = new Dictionary<string, CustomerMenuItem>();
                                    }
                                    XmlHandler.GetInstance4XML().MenuEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][menu.Name] = menu;
                                }
                            }
                            break;
                        #endregion

                        #region GuiEvents列表
                        // Gui events are cached by workspace and name like the out-events; only
                        // their XML-tree and structure-tree nodes are created.
                        case "GUIEVENTLIST":
                            CustomTreeNode guiEventListTreeNode = new CustomTreeNode("GuiEventList");


                            objectTreeNode.Nodes.Add(guiEventListTreeNode);
                            CustomTreeNode structureGuiEventListTreeNode = new CustomTreeNode("GuiEventList");
                            structureGuiEventListTreeNode.XmlTreeViewNode4Structure = guiEventListTreeNode;

                            this.objectTreeNode_Structure.Nodes.Add(structureGuiEventListTreeNode);
                            foreach (XmlNode guiEventNode in node.ChildNodes)
                            {
                                switch (guiEventNode.Name)
                                {
                                    case "Event":
                                        CustomTreeNode xmlTreeNode = new CustomTreeNode("Event");
                                        guiEventListTreeNode.Nodes.Add(xmlTreeNode);
                                        CustomTreeNode structureXmlTreeNode = new CustomTreeNode("Event");
                                        structureXmlTreeNode.XmlTreeViewNode4Structure = xmlTreeNode;
                                        structureGuiEventListTreeNode.Nodes.Add(structureXmlTreeNode);
                                        CustomEvent events = new CustomEvent(guiEventNode, xmlTreeNode, structureXmlTreeNode);
                                        XmlHandler.GetInstance4XML().GuiEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][events.Name] = events;
                                        break;
                                }
                            }
                            break;
                        #endregion GuiEvent列表

                        #region 模态报表配置
                        // Only a display node is added for this element; its children are not
                        // parsed here.
                        case "MODALREPORT_CONFIG":
                            CustomTreeNode modalReportConfigTreeNode = new CustomTreeNode("ModalReport_Config");
                            objectTreeNode.Nodes.Add(modalReportConfigTreeNode);
                            break;
                        #endregion

                        #region report config list
                        // Report configurations get no structure-tree node, and they go into one
                        // flat list on the handler that is not split by workspace.
                        case "REPORTCONFIGLIST":
                            CustomTreeNode reportConfigListTreeNode = new CustomTreeNode("ReportConfigList");
                            objectTreeNode.Nodes.Add(reportConfigListTreeNode);
                            foreach (XmlNode reportConfigNode in node.ChildNodes)
                            {
                                if (reportConfigNode.Name == "Report_Config")
                                {
                                    CustomTreeNode reportConfigTreeNode = new CustomTreeNode("Report_Config");
                                    reportConfigListTreeNode.Nodes.Add(reportConfigTreeNode);
                                    // The list is created lazily and only appended to, so reading
                                    // the same workspace twice adds every Report_Config again.
                                    if (XmlHandler.GetInstance4XML().ReportConfigList == null)
                                    {
                                        XmlHandler.GetInstance4XML().ReportConfigList = new List<ReportConfig>();
                                    }
                                    XmlHandler.GetInstance4XML().ReportConfigList.Add(new ReportConfig(reportConfigNode, reportConfigTreeNode));
                                }
                            }
                            break;

                        #endregion report config list

                        #region ControlEventList
                        // Control events, like in-events, are linked in both directions between
                        // the XML tree and the structure tree.
                        case "CONTROLEVENTLIST":
                            CustomTreeNode controlEventListTreeNode = new CustomTreeNode("ControlEventList");
                            objectTreeNode.Nodes.Add(controlEventListTreeNode);

                            CustomTreeNode structControlEventListTreeNode = new CustomTreeNode("ControlEventList");
                            structControlEventListTreeNode.XmlTreeViewNode4Structure = controlEventListTreeNode;
                            this.objectTreeNode_Structure.Nodes.Add(structControlEventListTreeNode);

                            controlEventListTreeNode.XmlTreeViewNode4Structure = structControlEventListTreeNode;


                            // Unlike the out-event slots, the control-event XML node and tree
                            // nodes are stored per workspace ID, so several workspaces can keep
                            // their own.
                            XmlHandler.GetInstance4XML().ControlEventListNode[XmlHandler.GetInstance4XML().CurrentWorkSpaceID] = node;
                            XmlHandler.GetInstance4XML().ControlEventListTreeNode[XmlHandler.GetInstance4XML().CurrentWorkSpaceID] = controlEventListTreeNode;
                            XmlHandler.GetInstance4XML().ControlEventListTreeNode_Structure[XmlHandler.GetInstance4XML().CurrentWorkSpaceID] = structControlEventListTreeNode;

                            foreach (XmlNode controlEventNode in node.ChildNodes)
                            {
                                if (controlEventNode.Name == "Event")
                                {
                                    CustomTreeNode xmlTreeNode = new CustomTreeNode("Event");
                                    controlEventListTreeNode.Nodes.Add(xmlTreeNode);
                                    CustomTreeNode structureXmlTreeNode = new CustomTreeNode("Event");

                                    structureXmlTreeNode.XmlTreeViewNode4Structure = xmlTreeNode;
                                    structControlEventListTreeNode.Nodes.Add(structureXmlTreeNode);

                                    CustomEvent controlEvent = new CustomEvent(controlEventNode, xmlTreeNode, structureXmlTreeNode);
                                    xmlTreeNode.Tag = controlEvent;
                                    // Replacing an existing name and adding a new one lead to the
                                    // same state: the last event read with a given name is the one
                                    // cached.
                                    if (XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(controlEvent.Name))
                                    {
                                        XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][controlEvent.Name] = controlEvent;
                                    }
                                    else
                                    {
                                        XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].Add(controlEvent.Name, controlEvent);
                                    }

                                }
                            }
                            break;
                        #endregion
                        // Attaches the nodes that GetStyleList already built during the pre-read
                        // instead of parsing the element again.
                        case "STYLELIST":
                            this.objectTreeNode.Nodes.Add(this.m_StyleListTreeNode);
                            this.objectTreeNode_Structure.Nodes.Add(this.m_StyleListTreeNode_Structure);
                            break;
                        // Loads the named scheme's style sheet at once, so the scheme takes effect
                        // while the file is still being read.
                        case "STYLESCHEME":
                            styleScheme = nodeValue;
                            this.objectTreeNode.Nodes.Add("StyleScheme");
                            Tools.LoadStyleCSS(nodeValue);
                            break;
                        case "CLASS":
                            // While IsClassChange is true, the CLASS element is skipped entirely,
                            // including its tree leaf, leaving Class_class and the style node as
                            // they are.
                            if (this.IsClassChange) break;
                            Class_class = nodeValue;
                            this.objectTreeNode.Nodes.Add("Class");
                            // Resolves the class name to a style XML node; when none comes back,
                            // the class name is still recorded but no style values are applied.
                            XmlNode styleXmlNode = Tools.AppendStyleToXml(nodeValue);
                            if (styleXmlNode == null)
                            {
                                break;
                            }
                            // ReadStyleXmlNode overwrites fields and locks properties at the
                            // moment CLASS is reached, so an element after CLASS in the file
                            // overrides the style value, e.g. TITLE after CLASS wins, though Title
                            // stays locked.
                            this.StyleObjectXmlNode = styleXmlNode;
                            this.ReadStyleXmlNode();
                            break;

                        #region keyAction 快捷键列表
                        // Key actions only get nodes in the XML tree and the structure tree; the
                        // child actions are not parsed here.
                        case "KEYACTIONS":
                            //加入XmlTreeNode
                            CustomTreeNode keyactionsTreeNode = new CustomTreeNode("KeyActions");


                            objectTreeNode.Nodes.Add(keyactionsTreeNode);
                            CustomTreeNode structureKeyactionsTreeNode = new CustomTreeNode("KeyActions");
                            structureKeyactionsTreeNode.XmlTreeViewNode4Structure = keyactionsTreeNode;
                            this.objectTreeNode_Structure.Nodes.Add(structureKeyactionsTreeNode);
                            break;
                        #endregion 快捷键列表
                    }

                }
                #endregion
            }
            catch (Exception e)
            {
                // Records the element that failed before rethrowing, so the caller can name it;
                // anything the loop had already cached stays in XmlHandler.
                errorNodeName = errorNode;
                throw e;
            }

            // Passes the final workspace ID to the child objects after the loop, because a SUB or
            // SPLITTERWNDFRAMES element may come before WORKSPACEID in the file.
            if(this.splitterWndFrames!=null)
            {
                this.splitterWndFrames.WorkSpaceOrFormID = workSpaceID;
            }
            foreach (Sub pSub in this.subs.Values)
            {
                pSub.WorkSpaceOrFormID = workSpaceID;
            }
        }


        //StyleList节点处理
        private void GetStyleList(XmlNode node)
        {
            //读取cyl数据结构的所有类型节点
            this.m_StyleListTreeNode = new CustomTreeNode("styleList");


            // The XML-tree node is labelled styleList and the structure node StyleList;
            // ReadSubXmlNode attaches both later when it meets the STYLELIST element.
            this.m_StyleListTreeNode_Structure = new CustomTreeNode("StyleList");
            this.m_StyleListTreeNode_Structure.XmlTreeViewNode4Structure = this.m_StyleListTreeNode;

            //缓存
            XmlHandler.GetInstance4XML().StyleListNode = node;
            // The handler keeps one style-list node and one pair of tree nodes, so reading a
            // second workspace replaces them.
            XmlHandler.GetInstance4XML().StyleListTreeNode = this.m_StyleListTreeNode;
            XmlHandler.GetInstance4XML().StyleListTreeNode_Structure = this.m_StyleListTreeNode_Structure;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                // Style children are matched case-insensitively here, unlike the event children,
                // which must be named exactly Event.
                if (childNode.Name != null && childNode.Name.ToUpper() == "STYLE")
                {
                    CustomTreeNode styleTreeNode = new CustomTreeNode("style");
                    m_StyleListTreeNode.Nodes.Add(styleTreeNode);

                    CustomTreeNode structStyleTreeNode = new CustomTreeNode("Style");
                    structStyleTreeNode.XmlTreeViewNode4Structure = styleTreeNode;
                    this.m_StyleListTreeNode_Structure.Nodes.Add(structStyleTreeNode);

                    ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.CustomerStyle style = new ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.CustomerStyle(childNode, styleTreeNode);

                    styleTreeNode.Tag = style;
                    // Styles go into the handler's shared StyleList by name, so styles from every
                    // workspace read share one namespace.
                    XmlHandler.GetInstance4XML().StyleList.Add(style.Name, style);

                }
            }

            //加载common
            foreach (string styleName in XmlHandler.GetInstance4XML().StyleList.Keys)
            {
                // Looks for a style named Common in any letter case; only the first match is
                // considered.
                if (styleName.ToLower() == "Common".ToLower())
                {
                    // The common style is applied only while the current one has blank content, so
                    // the first workspace that supplies a non-empty Common style keeps it, and
                    // Tools.LoadCommonStyle runs just then.
                    if (XmlHandler.GetInstance4XML().CommonStyle.Content.Trim() == "")
                    {
                        XmlHandler.GetInstance4XML().CommonStyle = XmlHandler.GetInstance4XML().StyleList[styleName];
                        Tools.LoadCommonStyle();
                    }
                    break;
                }
            }

        }

        /// <summary>
        /// 设置style属性只读
        /// </summary>
        public void SetAttributesStyleReadOnly()
        {
            // The style node exists only after a CLASS element has resolved to a style, so without
            // one there is nothing to lock.
            if(this.styleObjectXmlNode==null)
            {
                return;
            }
            // Walks the class style's elements and locks the property for each one, so values that
            // come from the class cannot be edited in the grid.
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                string errorNode = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);//2009-10-15,Bugfix
                }
                // For the string and splitter elements this also copies the style value into the
                // field; for the popup, title-style, zoom and script elements it only locks the
                // property.
                switch (errorNode)
                {
                    #region workSpaceID
                    case "WORKSPACEID":
                        workSpaceID = nodeValue;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "WorkSpaceID", true);
                        break;
                    #endregion
                    case "TITLE":
                        title = nodeValue;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Title", true);
                        break;
                    case "PORTFOLIOID":
                        portfolioID = nodeValue;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                        break;
                    case "STRATEGYID":
                        strategyID = nodeValue;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                        break;
                    case "VERSIONID":
                        versionID = nodeValue;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                        break;
                    case "SHOWSPLITTER":
                        this.showSplitter = (Utils.DTSTools.ConvertToInt(nodeValue, 1) == 1) ? true : false;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ShowSplitter", true);
                        break;
                    case "HELPURL":
                        HelpURL = nodeValue;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "HelpURL", true);
                        break;
                    case "SOUNDDEVICE":
                        soundDevice = nodeValue;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SoundDevice", true);
                        break;
                    case "LOCKSPLITTER":
                        this.lockSplitter = (Utils.DTSTools.ConvertToInt(nodeValue, 1) == 1) ? true : false;
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "LockSplitter", true);
                        break;
                    case "POPUPTAB":
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PopupTab", true);
                        break;
                    case "DEFAULTTITLESTYLE":
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DefaultTitleStyle", true);
                        break;
                    case "NEEDZOOM":
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "NeedZoom", true);
                        break;
                    case "LUASCRIPT":
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "LuaScript", true);
                        break;
                    case "BGLUASCRIPT":
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "BGLuaScript", true);
                        break;
                }

            }

        }

        /// <summary>
        /// 设置属性信息只读
        /// </summary>
        public void SetAttributesReadOnly(bool readOnly)//设置workspace节点下所有属性只读
        {
            // Unlocks the general properties first, so the later style pass decides which ones end
            // up locked.
            this.SetPropertiesReadOnly(false);

            // WorkSpaceID is not in SetPropertiesReadOnly's list, so it is the one property set
            // from the argument here.
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "WorkSpaceID", readOnly);
            

               
            #region set style read only
            // Runs last, so a property the class style defines stays locked whatever the argument;
            // e.g. with readOnly false and TITLE in the style, Title ends up read-only.
            this.SetAttributesStyleReadOnly();
            #endregion

        }

        /// <summary>
        /// SetPropertiesReadOnly
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Each call toggles the read-only state of one named property through DTSTools;
            // WorkSpaceID is left out and is handled by SetAttributesReadOnly.
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Title", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PortfolioID", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "StrategyID", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "VersionID", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ShowSplitter", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "HelpURL", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SoundDevice", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "LockSplitter", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PopupTab", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DefaultTitleStyle", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "NeedZoom", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "LuaScript", isReadOnly);
            SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "BgLuaScript", isReadOnly);
        }

        /// <summary>
        /// ReadStyleXmlNode
        /// </summary>
        public void ReadStyleXmlNode()
        {
            // Called from ReadSubXmlNode when a CLASS element resolves to a style node; with no
            // style node it changes nothing.
            if (this.styleObjectXmlNode == null)
            {
                return;
            }
            // Uses the same upper-cased, case-insensitive element matching as ReadSubXmlNode, so
            // style files can use either casing.
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                string errorNode = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);//2009-10-15,Bugfix
                }
                // Each recognised element overwrites the matching field and locks the property;
                // unlike SetAttributesStyleReadOnly, the popup, title-style and zoom flags also
                // get values here.
                switch (errorNode)
                {
                    #region workSpaceID
                    case "WORKSPACEID":
                        workSpaceID = nodeValue;
                        if (this.objectTreeNode.Nodes.Find("WorkSpaceID", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("WorkSpaceID");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "WorkSpaceID", true);
                        break;
                    #endregion
                    case "TITLE":
                        title = nodeValue;


                        if (this.objectTreeNode.Nodes.Find("Title", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("Title");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Title", true);
                        break;
                    case "PORTFOLIOID":
                        portfolioID = nodeValue;

                        if (this.objectTreeNode.Nodes.Find("PortfolioID", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("PortfolioID");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                        break;
                    case "STRATEGYID":
                        strategyID = nodeValue;

                        if (this.objectTreeNode.Nodes.Find("StrategyID", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("StrategyID");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                        break;
                    case "VERSIONID":
                        versionID = nodeValue;


                        if (this.objectTreeNode.Nodes.Find("VersionID", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("VersionID");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                        break;
                    case "SHOWSPLITTER":
                        // Parsed with 1 as the second argument, like the main reader, so both
                        // readers turn the same text into the same flag.
                        this.showSplitter = (Utils.DTSTools.ConvertToInt(nodeValue, 1) == 1) ? true : false;

                        if (this.objectTreeNode.Nodes.Find("ShowSplitter", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("ShowSplitter");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ShowSplitter", true);
                        break;
                    case "HELPURL":
                        HelpURL = nodeValue;

                        if (this.objectTreeNode.Nodes.Find("HelpURL", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("HelpURL");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "HelpURL", true);
                        break;
                    case "SOUNDDEVICE":
                        soundDevice = nodeValue;

                        if (this.objectTreeNode.Nodes.Find("SoundDevice", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("SoundDevice");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SoundDevice", true);
                        break;
                    case "LOCKSPLITTER":
                        this.lockSplitter = (Utils.DTSTools.ConvertToInt(nodeValue, 1) == 1) ? true : false;

                        if (this.objectTreeNode.Nodes.Find("LockSplitter", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("LockSplitter");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "LockSplitter", true);
                        break;
                    case "POPUPTAB":
                        this.popupTab = (Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1) ? true : false;

                        if (this.objectTreeNode.Nodes.Find("PopupTab", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("PopupTab");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PopupTab", true);
                        break;
                    case "DEFAULTTITLESTYLE":
                        this.defaultTitleStyle = (Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1) ? true : false;


                        if (this.objectTreeNode.Nodes.Find("DefaultTitleStyle", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("DefaultTitleStyle");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DefaultTitleStyle", true);
                        break;
                    case "NEEDZOOM":
                        this.needZoom = (Utils.DTSTools.ConvertToInt(nodeValue, 0) == 1) ? true : false;

                        if (this.objectTreeNode.Nodes.Find("NeedZoom", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Add("NeedZoom");
                        }
                        SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "NeedZoom", true);
                        break;
                    // For either script element, the style does not supply a script; the stored
                    // Lua script is set to an empty string instead.
                    case "LUASCRIPT":
                        this.luaScript = "";
                        break;
                    case "BGLUASCRIPT":
                        this.luaScript = "";
                        break;


                }

            }
            // Passes the workspace ID on again because the style may have changed it; e.g. a style
            // WORKSPACEID of B replaces A on the splitter frames and on every Sub.
            if (this.splitterWndFrames != null)
            {
                this.splitterWndFrames.WorkSpaceOrFormID = workSpaceID;
            }
            foreach (Sub pSub in this.subs.Values)
            {
                pSub.WorkSpaceOrFormID = workSpaceID;
            }
        }
        /// <summary>
        /// 用于构造树上节点的显示名称
        /// </summary>
        public override string GetKeyValue4Display()
        {
            // Supplies the tree-node label; it is null until a WORKSPACEID element has been read.
            return workSpaceID;
        }
        /// <summary>
        /// LoadFromXml
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool LoadFromXml(string fileName)
        {
            // A missing file returns false without touching this object; a file that exists but is
            // not well-formed makes Load throw instead.
            if (!System.IO.File.Exists(fileName))
            {
                return false;
            }
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps the document from fetching external DTDs or entities while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            // The descendant search finds the first workSpace element anywhere in the file, with
            // exact case, so a root named WorkSpace is rejected with false.
            XmlNode xmlNode = xmlDoc.SelectSingleNode(".//workSpace");
            if (xmlNode == null)
            {
                return false;
            }
            // The new element is created by the handler's shared document so it belongs to the
            // same document as the rest of the design, and its content is copied in as text
            // through InnerXml.
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("workSpace");
            this.objectTreeNode = new CustomTreeNode("WorkSpace");

            this.an.InnerXml = xmlNode.InnerXml;
            this.objectTreeNode.XmlObject = this;
            // Fresh roots are created for all three trees, with the structure root pointing back
            // at the XML root, replacing any roots this object had before.
            this.objectTreeNode_Structure = new CustomTreeNode("WorkSpace");
            this.objectTreeNode_Structure.XmlTreeViewNode4Structure = this.objectTreeNode;

            this.objectTreeNode_Lua = new CustomTreeNode("WorkSpace");
            objectTreeNode_Lua.XmlObject = this;
            // Only the Lua root is registered in the handler's luaTreeNodeList here; the other two
            // roots are left for the caller to place.
            XmlHandler.GetInstance4XML().luaTreeNodeList.Add(objectTreeNode_Lua);
            this.IsClassChange = false;

            // Reading the content fills the properties and caches and can throw, with
            // ErrorNodeName set; true is returned only after a full read.
            ReadSubXmlNode();
            return true;
        }


        #endregion
    }

}
