/*
 * Holds the description of an event dialog loaded from one XML element: identifiers, title,
 * shortcut key, size, colours, Lua text for load and closing, and lists of buttons, conditions,
 * labels, link labels, key actions, input tables and menus. The three-argument constructor stores
 * the GUID, node and event type, then calls ReadSubXmlNode. That method runs the style step,
 * rebuilds every list and maps each child element to a property or child object. It assigns tab
 * indexes through IncTabIndex in document order. Afterwards it removes unknown children from the
 * node, plus blank or false-valued ones when BaseForm.OptimizeFlag is set. When that flag is off,
 * it lastly replaces the shortcut key from VkKeyConfig.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml;
using System.Collections.Generic;

using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.Utils;
using StrategyMonitor.SMGui.Utils;


namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class CustomEvent:IXmlObject
    {
        /// <summary>
        /// Leaves every list field null and the event type at its default; ReadSubXmlNode must run
        /// on an assigned ObjectXmlNode before the list properties can be added to.
        /// </summary>
        public CustomEvent()
        {
        }

        /// <summary>
        /// The event type is stored before reading because IncTabIndex, called while buttons and
        /// conditions are read, picks its counter by that type.
        /// </summary>
        public CustomEvent(XmlNode node, string objectGuid, CustomEventType customEventType)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            m_CustomEventType = customEventType;
            ReadSubXmlNode();
        }

        /// <summary>
        /// 获取通知事件所属的对象GUID
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return this.objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// Holds the OUTEVENT child, read as an InEventInfo; null when the node has none.
        /// </summary>
        private InEventInfo outEventInfo;
        private string objectGuid = string.Empty;
        private string name = string.Empty;
        private string inEventID = string.Empty;
        private string portfolioID = string.Empty;
        private string strategyID = string.Empty;
        private string versionID = string.Empty;
        private string eventID = string.Empty;
        private string describ = string.Empty;
        private string vkKey = string.Empty;
        private string confirmText = string.Empty;
        /// <summary>
        /// Null unless an INEVENTDLGSIZE or EVENTCONTROLSIZE child is read.
        /// </summary>
        private InEventDlgSize inEventDlgSize;
        /// <summary>
        /// This and the other list fields are null until ReadSubXmlNode creates them, and each read
        /// replaces them with new empty lists.
        /// </summary>
        private List<EventCondition> condition;
        private List<ControlEventButton> buttonList;
        private List<Table> inputTableList;
        private List<CustomMenu> customMenuList;
        private List<EventCondition> labelList;
        private List<ControlEventLinkLabel> linkLableList;
        private CommonProperty okButton;
        private CommonProperty cancelButton;
        /// <summary>
        /// True only when an ISOKCONFIRM child converts to 1; ConfirmText holds the dialog text
        /// read from CONFIRMTEXT.
        /// </summary>
        private bool isOKConfirm;
        private string onload = string.Empty;
        private string onClosing = string.Empty; // 控制SMGui的事件OnClosing支持Lua脚本
        private bool showSelect;
        private bool popUp;
        private bool scrollBar;
        private bool animateWindow;
        private List<KeyAction> keyAction;
        /// <summary>
        /// Starts true, so a node without a SHOWONLYONE child yields true.
        /// </summary>
        private bool showOnlyOne = true;
        private bool hasPromptTone;
        private SoundProperty soundProperty;
        /// <summary>
        /// Stays 0 unless a SHOWTIME child is read, which stores its converted integer.
        /// </summary>
        private int showTime;
        public string OriginalVkKey
        {
            get { return originalVkKey; }
            set { originalVkKey = value; }
        }
        /// <summary>
        /// Keeps the VKKEY text from the XML, so it still holds that value after vkKey is replaced
        /// from VkKeyConfig.
        /// </summary>
        private string originalVkKey = String.Empty;
        private CustomEventType m_CustomEventType;

        /// <summary>
        /// Color.Empty marks that no BACKCOLOR child was read; the gradient colours below use the
        /// same marker.
        /// </summary>
        private Color m_BackColor = Color.Empty;
        public Color BackColor
        {
            get { return this.m_BackColor; }
            set { this.m_BackColor = value; }
        }

        private Color backBeginColor = Color.Empty;
        [Browsable(true), Category("Appearance"), DisplayName("背景色渐变起始色"), Description("")]
        public Color BackBeginColor
        {
            get { return this.backBeginColor; }
            set { this.backBeginColor = value; }
        }

        private Color backEndColor = Color.Empty;
        [Browsable(true), Category("Appearance"), DisplayName("背景色渐变结束色"), Description("")]
        public Color BackEndColor
        {
            get { return this.backEndColor; }
            set { this.backEndColor = value; }
        }

        /// <summary>
        /// 90 is the angle kept when the node has no ANGLE child.
        /// </summary>
        private float angle = 90.0f;
        [Browsable(true), Category("Appearance"), DisplayName("渐变方向线的角度"), Description("")]
        public float Angle
        {
            get { return this.angle; }
            set { this.angle = value; }
        }


        /// <summary>
        /// 标示通知事件相关资料
        /// </summary>
        public InEventInfo OutEventInfo
        {
            get { return outEventInfo; }
            set { outEventInfo = value; }
        }

        [DisplayName("名称")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DisplayName("事件ID")]
        [Browsable(true), Description("")]
        [Category("Appearance")]
        public string InEventID
        {
            get { return inEventID; }
            set { inEventID = value; }
        }

        [Browsable(true), Description("")]
        [DisplayName("交易方案号")]
        [Category("Appearance")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [Category("Appearance"), Description("")]
        [Browsable(true)]
        [DisplayName("策略号")]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        [Browsable(true), Description("")]
        [DisplayName("版本号")]
        [Category("Appearance")]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        [Browsable(true), Description("")]
        [DisplayName("事件名称")]
        [Category("Appearance")]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        [Browsable(true), Description("")]
        [Category("Appearance")]
        [DisplayName("弹出界面的标题")]
        public string Describ
        {
            get { return describ; }
            set { describ = value; }
        }

        [Browsable(true), Description("")]
        [DisplayName("键盘的快捷键")]
        [Category("Appearance")]
        public string VkKey
        {
            get { return vkKey; }
            set { vkKey = value; }
        }

        /// <summary>
        /// 比如弹出界面的宽高等属性
        /// </summary>
        [Browsable(false)]
        public InEventDlgSize InEventDlgSize
        {
            get { return inEventDlgSize; }
            set { inEventDlgSize = value; }
        }


        [Browsable(false)]
        public List<EventCondition> Condition
        {
            get { return condition; }
            set { condition = value; }
        }


        [Browsable(false)]
        public List<ControlEventButton> ButtonList
        {
            get { return buttonList; }
            set { buttonList = value; }
        }

        [Browsable(false)]
        public List<Table> InputTableList
        {
            get { return inputTableList; }
            set { inputTableList = value; }
        }


        [Browsable(false)]
        public List<CustomMenu> CustomMenuList
        {
            get { return customMenuList; }
            set { customMenuList = value; }
        }


        [Browsable(false)]
        public List<EventCondition> LabelList
        {
            get { return labelList; }
            set { labelList = value; }
        }

        [Browsable(false)]
        public List<ControlEventLinkLabel> LinkLableList
        {
            get { return linkLableList; }
            set { linkLableList = value; }
        }

        [Browsable(false)]
        public CommonProperty OkButton
        {
            get { return okButton; }
            set { okButton = value; }
        }

        [Browsable(false)]
        public CommonProperty CancelButton 
        {
            get { return cancelButton; }
            set { cancelButton = value; }
        }

        /// <summary>
        /// 单击【确定】按钮时，弹出确认对话框
        /// </summary>
        [Category("Appearance"), DisplayName("显示确认对话框"), Description("")]
        [Browsable(true)]
        public bool IsOKConfirm
        {
            get { return isOKConfirm; }
            set { isOKConfirm = value; }
        }

        /// <summary>
        /// 确认对话框的文字内容
        /// </summary>
        [DisplayName("确认对话框的文字")]
        [Browsable(true), Description("")]
        [Category("Appearance")]
        public string ConfirmText
        {
            get { return confirmText; }
            set { confirmText = value; }
        }


        /// <summary>
        /// 键按下后显示按钮列表、输入框列表
        /// </summary>
        [Browsable(false)]
        public bool ShowSelect
        {
            get { return showSelect; }
            set { showSelect = value; }
        }

        /// <summary>
        /// 是否为弹出界面
        /// </summary>
        [Browsable(false)]
        public bool PopUp
        {
            get { return popUp; }
            set { popUp = value; }
        }

        /// <summary>
        /// 是否有滚动条。
        /// </summary>
        public bool ScrollBar
        {
            get { return scrollBar; }
            set { scrollBar = value; }
        }

        /// <summary>
        /// 当该属性值是true时启动SMGui改窗体的渐现渐隐功能
        /// </summary>
        public bool AnimateWindow
        {
            get { return animateWindow; }
            set { animateWindow = value; }
        }

        /// <summary>
        /// Open时执行的Lua语句
        /// </summary>
        public string Onload
        {
            get { return onload; }
            set { onload = value; }
        }

        // 控制SMGui的事件OnClosing支持Lua脚本
        public string OnClosing
        {
            get { return onClosing; }
            set { onClosing = value; }
        }

        public List<KeyAction> KeyAction
        {
            get { return keyAction; }
            set { keyAction = value; }
        }

        /// <summary>
        /// 是否为一键唯一界面（false时可重复弹出）
        /// </summary> 
        public bool ShowOnlyOne
        {
            get { return showOnlyOne; }
            set { showOnlyOne = value; }
        }

        
        /// <summary>
        /// 是否有提示音
        /// </summary>
        public bool HasPromptTone 
        {
            get { return hasPromptTone; }
            set { hasPromptTone = value; }
        }

        public SoundProperty SoundProperty
        {
            get { return soundProperty; }
            set { soundProperty = value; }
        }

        public int ShowTime
        {
            get { return showTime; }
            set { showTime = value; }
        }

        /// <summary>
        /// 自定义事件类型
        /// </summary>
        public CustomEventType CustomEventType
        {
            get { return this.m_CustomEventType; }
            set { this.m_CustomEventType = value; }
        }

        /// <summary>
        /// Calling this again replaces every list with a fresh one, so earlier entries are
        /// discarded rather than merged. Scalar properties absent from the XML keep their previous
        /// values, except ShowSelect and PopUp, which are reset.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;

            // Children to drop are collected here and removed after the loop. The style step runs
            // before the loop, so the loop reads the node as that step leaves it.
            List<XmlNode> removeXmlNodeList = new List<XmlNode>();
            // 加载当前SMGui样式XML到界面内存XmlNode中
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);

            Condition = new List<EventCondition>();
            buttonList = new List<ControlEventButton>();
            inputTableList = new List<Table>();
            customMenuList = new List<CustomMenu>();
            labelList = new List<EventCondition>();
            linkLableList = new List<ControlEventLinkLabel>();
            keyAction = new List<KeyAction>();
            // These defaults hold unless an ISSHOW child is read, which sets ShowSelect to true
            // and PopUp from its converted value.
            ShowSelect = false;
            PopUp = true;         
            string xmlName;
            string innerText;
            ControlEventButton button;
            EventCondition condition;
            EventCondition label;
            ControlEventLinkLabel linkLabel;
            // Children are handled in document order, which decides both the tab order of the
            // controls and which value wins when a name repeats.
            foreach (XmlNode subXmlNode in objectXmlNode.ChildNodes)
            {
                // Names are compared upper-cased, so <VkKey> and <VKKEY> reach the same case.
                xmlName = subXmlNode.Name.ToUpper();
                innerText = subXmlNode.InnerText.Trim();
                
                // 警告框中不显示换行符
                if (innerText.StartsWith("\n"))
                {
                    innerText = innerText.Substring(1);
                    subXmlNode.InnerText = innerText;
                }
                
                switch (xmlName)
                {
                    case "OUTEVENT":
                        outEventInfo = new InEventInfo(subXmlNode, objectGuid);
                        break;
                    case "NAME":
                        Name = innerText;
                        break;
                    case "INEVENTID":
                        InEventID = innerText;
                        break;
                    case "PORTFOLIOID":
                        PortfolioID = innerText;
                        break;
                    case "STRATEGYID":
                        StrategyID = innerText;
                        break;
                    case "VERSIONID":
                        VersionID = innerText;
                        break;
                    case "EVENTID":
                        EventID = innerText;
                        break;
                    case "DESCRIB":
                        Describ = innerText;
                        break;
                    // originalVkKey is set alongside, so it keeps the XML key even if the
                    // VkKeyConfig step below replaces vkKey.
                    case "VKKEY":
                        VkKey = innerText;
                        originalVkKey = vkKey;
                        break;
                    // Both names fill the same property; when both appear, the later one wins.
                    case "INEVENTDLGSIZE":
                    case "EVENTCONTROLSIZE":
                        InEventDlgSize = new InEventDlgSize(subXmlNode, objectGuid);
                        break;
                    // Buttons, conditions and the OK and Cancel buttons each draw the next tab
                    // index as they are met, so for children CONDITION, BUTTON, OKBUTTON the
                    // condition comes first in tab order.
                    case "BUTTON":
                        button = new ControlEventButton(subXmlNode, objectGuid);
                        button.ControlTabIndex = IncTabIndex();
                        ButtonList.Add(button);
                        break;
                    case "LABEL":
                        label = new EventCondition(subXmlNode, objectGuid);
                        // Labels get -1 instead of a drawn index, so they use no tab slot; link
                        // labels below are given no index here at all.
                        label.ControlTabIndex = -1;
                        LabelList.Add(label);
                        break;
                    case "CONDITION":
                        condition = new EventCondition(subXmlNode, objectGuid);
                        condition.ControlTabIndex = IncTabIndex();
                        Condition.Add(condition);
                        break;
                    case "OKBUTTON":
                        OkButton = new CommonProperty(subXmlNode, objectGuid);
                        okButton.ControlTabIndex = IncTabIndex();
                        break;
                    case "CANCELBUTTON":
                        CancelButton = new CommonProperty(subXmlNode, objectGuid);
                        CancelButton.ControlTabIndex = IncTabIndex();
                        break;
                    case "ISOKCONFIRM":
                        IsOKConfirm = innerText.ConvertToInt(0) == 1;
                        break;
                    case "CONFIRMTEXT":
                        ConfirmText = innerText;
                        break;
                    case "ISSHOW":
                        PopUp = innerText.ConvertToInt(0) == 1;
                        ShowSelect = true;
                        break;
                    case "SCROLLBAR":
                        this.scrollBar = innerText.ConvertToInt(0) == 1;
                        // Under BaseForm.OptimizeFlag a false SCROLLBAR node is dropped; the field
                        // starts false, so it holds the same value with or without the node.
                        if (BaseForm.OptimizeFlag 
                            && !this.scrollBar 
                            && !removeXmlNodeList.Contains(subXmlNode))
                        {
                            removeXmlNodeList.Add(subXmlNode);
                        }
                        break;
                    // All three names write the same Lua field, so the last of them in the
                    // document wins.
                    case "ONLOAD":
                    case "ONCLICK":
                    case "EXECUTELUA":
                        onload = innerText.Trim();
                        break;
                    case "ONCLOSING":
                        onClosing = innerText;
                        break;
                    case "ANIMATEWINDOW":
                        this.animateWindow = innerText.ConvertToInt(0) == 1;
                        // Same pruning as SCROLLBAR: a false value is removed from the node under
                        // OptimizeFlag, and the field's own default is also false.
                        if (BaseForm.OptimizeFlag 
                            && !this.animateWindow
                            && !removeXmlNodeList.Contains(subXmlNode))
                        {
                            removeXmlNodeList.Add(subXmlNode);
                        }
                        break;
                    case "LINKLABEL":
                        linkLabel = new ControlEventLinkLabel(subXmlNode, objectGuid);
                        linkLableList.Add(linkLabel);
                        break;
                    case "KEYACTION":
                        // Every KEYACTION child is appended, so repeated ones accumulate rather
                        // than replace each other.
                        keyAction.Add( new KeyAction(subXmlNode, objectGuid));
                        break;
                    case "SHOWONLYONE":
                        this.showOnlyOne = innerText.ConvertToInt(0) == 1;
                        // Under OptimizeFlag a false value is removed from the node; the property
                        // still holds false after this read.
                        if (BaseForm.OptimizeFlag 
                            && !this.ShowOnlyOne
                            && !removeXmlNodeList.Contains(subXmlNode))
                        {
                            removeXmlNodeList.Add(subXmlNode);
                        }
                        break;
                    case "HASPROMPTTONE":
                        // Compares the trimmed text directly, so only the exact text 1 counts as
                        // true, without the integer conversion the other flags use.
                        hasPromptTone = innerText == "1" ? true : false;
                        break;
                    case "SOUNDPROPERTY":
                        soundProperty = new SoundProperty(subXmlNode, objectGuid);
                        break;
                    case "SHOWTIME":
                        showTime = innerText.ConvertToInt(0);
                        break;
                    case "BACKCOLOR":
                        // TRANSPARENT is matched in any case and mapped to Color.Transparent; any
                        // other text goes through ColorHandler.GetColor, which the two gradient
                        // colours below use without this check.
                        if (innerText.ToUpper() == "TRANSPARENT")
                        {
                            this.m_BackColor = Color.Transparent;
                        }
                        else
                        {
                            this.m_BackColor = ColorHandler.GetColor(innerText);
                        }
                        break;
                    case "BACKBEGINCOLOR":
                        this.backBeginColor = ColorHandler.GetColor(innerText);
                        break;
                    case "BACKENDCOLOR":
                        this.backEndColor = ColorHandler.GetColor(innerText);
                        break;
                    case "ANGLE":
                        float ac = 90.0f;
                        float.TryParse(innerText, out ac);
                        this.Angle = ac;
                        break;
                    case "INPUTTABLE":
                        // Each INPUTTABLE and CUSTOMMENU child adds one entry to its list, in
                        // document order.
                        Table inputTable = new Table(subXmlNode, objectGuid);
                        inputTableList.Add(inputTable);
                        break;
                    case "CUSTOMMENU":
                        CustomMenu customMenu = new CustomMenu(subXmlNode, objectGuid);
                        CustomMenuList.Add(customMenu);
                        break;
                    // 忽略已经生成的子事件
                    case "CLASS":
                        break;
                    default:
                        // Any other non-comment child, text nodes included, is marked for removal;
                        // the Contains check keeps the list free of duplicates.
                        if (subXmlNode.NodeType == XmlNodeType.Comment || removeXmlNodeList.Contains(subXmlNode))
                        {
                            break;
                        }
                        removeXmlNodeList.Add(subXmlNode);
                        break;
                }
                // With OptimizeFlag set, blank children are dropped as well, after any value they
                // carried has been read.
                if (BaseForm.OptimizeFlag
                    && subXmlNode.InnerText.Trim() == string.Empty 
                    && !removeXmlNodeList.Contains(subXmlNode))
                {
                    removeXmlNodeList.Add(subXmlNode);
                }
            }
            // Removal waits until after the loop so the live ChildNodes list is not changed during
            // enumeration; each node is listed once, so RemoveChild is called once per node.
            foreach (XmlNode node in removeXmlNodeList)
            {
                objectXmlNode.RemoveChild(node);
            }

            // 第一阶段，不支持自定义快捷键， 故由读取InEvent.xml中的条目改为读取VkKeyConfig.xml文件
            // 界面第一次初始化时，快捷键获取的有延迟，故系统设置更改快捷键后，加载时，读取的快捷键是更改前的，
            if (!BaseForm.OptimizeFlag)
            {
                // The key configuration is reloaded on every read. If it has an entry for this
                // objectGuid whose key actions contain eventID, that value replaces vkKey;
                // otherwise the XML key stays.
                VkKeyConfig.GetInstance().LoadFromXml();
                VkKeyConfig.VkKeyInfo info = VkKeyConfig.GetInstance().GetVkKeyInfoByGuid(objectGuid);
                if (info != null
                    && info.InEventKeyAction.ContainsKey(eventID))
                {
                    vkKey = info.InEventKeyAction[eventID];
                }
            }
        }

        int m_tabIndex = 1;
        public int ControlTabIndex
        {
            set { this.m_tabIndex = value; }
        }
        
        /// <summary>
        /// <para>递增TabIndex</para>
        /// </summary>
        /// <returns></returns>
        private int IncTabIndex()
        {
            // InEvent dialogs draw from a counter kept per InEventID in the XmlPart for
            // objectGuid; other types share that part's single counter. InEventID is whatever has
            // been read so far, so a BUTTON or CONDITION placed before the INEVENTID child draws
            // with the empty string on a first read.
            if (CustomEventType == CustomEventType.InEvent)
            {
                return BaseForm.GetSingleXmlPart(objectGuid).IncTabIndex4InEvent(this.InEventID);
            }
            else
            {
                return BaseForm.GetSingleXmlPart(objectGuid).IncTabIndex();
            }            
        }

        #region IXmlObject 成员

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

        private XmlNode objectXmlNode;
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            // Setting the node does not re-read it; ReadSubXmlNode has to be called afterwards to
            // refresh the properties.
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        #endregion

    }
}
