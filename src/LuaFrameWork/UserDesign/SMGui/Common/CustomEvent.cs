/*
 * Holds the settings of one Event panel, reads them from an XML Event node into fields and
 * designer tree nodes, and writes the scalar settings and the size object back into that node.
 * Loading starts in the node constructor, SetDefaultControlEvent or LoadFromXml. Each of these
 * stores an Event node and tree nodes, then calls ReadSubXmlNode, which dispatches on every child
 * tag by its upper-cased name. A Class tag fetches a style node through Tools.AppendStyleToXml,
 * and ReadStyleXmlNode applies that style over the current values and marks the styled properties
 * read-only. SetPropertiesReadOnly, SetAttributesStyleReadOnly and SetAttributesReadOnly manage
 * those read-only flags through DTSTools.SetAttributeReadOnly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using UserDesign.SMGui.Utils;
using LuaInterface;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;


namespace UserDesign.SMGui.Common
{
    /// <summary>
    ///  定制面板对象
    /// </summary>
    [Serializable]
    public class CustomEvent : IXmlObject
    {
        /// <summary>
        /// Shared logger for the class. ReadSubXmlNode logs an error and then rethrows it;
        /// LoadFromXml logs an error and turns it into a false return.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //面板名称
        private string name;

        //面板遵从的接口事件ID
        private string inEventID;

        //模型号
        private string portfolioID;

        //策略号
        private string strategyID;

        //版本号
        private string versionID;

        //事件名称
        private string eventID;

        //面板显示的文字
        private string describ;

        //热键
        private string vkKey;

        //面板窗口的大小
        private InEventDlgSize inEventDlgSize;

        //面板背景色
        private Color backColor;

        //按钮列表
        private List<ControlEventButton> buttonList;

        //标签列表
        private List<EventCondition> labelList;

        //链接标签列表
        private List<ControlEventLinkLabel> linkLabelList;

        //确认按钮
        private CommonProperty okButton;

        //取消按钮
        private CommonProperty cancelButton;

        //是否再显示确认框
        private bool isOKConfirm;

        //确认框弹出文字
        private string confirmText;

        //是否允许用户选择表是否显示
        private bool showSelect;

        //是否显示
        private bool isShow = true;

        //输出事件
        private InEventInfo outEventInfo;

        //是否增加滚动条
        private bool scrollBar;

        //执行的InEventDialog的lua函数
        private string onload = string.Empty;

        //执行的InEventDialog关闭时的lua函数
        private string onClosing = string.Empty;

        //是否显示对话框的动画特效
        private bool animateWindow;

        //快捷键设置
        private List<KeyAction> keyAction;

        //是否只允许同一个PopWin打开一个实例
        private bool showOnlyOne;

        //是否需要提示声功能
        private bool hasPromptTone;

        //声音属性
        private SoundProperty soundProperty;

        //界面持续的时间
        private int showTime;

        //样式名称
        private string class_class;

        #region Condition
        //里面包含的条件
        private List<EventCondition> condition = new List<EventCondition>();
        #endregion

        #region Fore Color

        /// <summary>
        /// Gradient start and end colours begin as Color.Empty. Only BackBeginColor and
        /// BackEndColor tags in the panel XML, or the property setters, change them.
        /// ReadStyleXmlNode does not read them, WriteXmlNode does not write them, and no read-only
        /// method here locks them.
        /// </summary>
        private Color backBeginColor = Color.Empty;
        private Color backEndColor = Color.Empty;

        /// <summary>
        /// 渐变方向线的角度
        /// </summary>
        private float angle = 90;

        #endregion

        #region PropertyFormItems For Design
        //条件
        [ReadOnly(false), Browsable(false)]
        public List<EventCondition> Condition
        {
            // The field initializer gives an empty list, but ReadSubXmlNode assigns a new list on
            // every read, so entries added before a reread are dropped.
            get { return condition; }
            set { condition = value; }
        }

        //按钮
        [ReadOnly(false), Browsable(false)]
        public List<ControlEventButton> ButtonList
        {
            // Stays null after the parameterless constructor until ReadSubXmlNode or
            // ReadStyleXmlNode creates the list. Each Button tag appends one ControlEventButton,
            // in document order.
            get { return buttonList; }
            set { buttonList = value; }
        }

        //标签
        [ReadOnly(false), Browsable(false)]
        public List<EventCondition> LabelList
        {
            // Holds EventCondition objects, the same type as Condition. Label tags fill this list
            // and Condition tags fill the other, so the two differ only by the tag they came from.
            get { return labelList; }
            set { labelList = value; }
        }

        //链接标签
        [ReadOnly(false), Browsable(false)]
        public List<ControlEventLinkLabel> LinkLabelList
        {
            // One ControlEventLinkLabel per LinkLabel tag, appended in document order by both the
            // panel read and the style read.
            get { return linkLabelList; }
            set { linkLabelList = value; }
        }

        //确认按钮
        [ReadOnly(false), Browsable(false)]
        public CommonProperty OkButton
        {
            // Holds a single CommonProperty. A later OkButton tag, whether in the panel XML or in
            // its style, replaces the earlier object rather than adding a second one.
            get { return okButton; }
            set { okButton = value; }
        }

        //取消按钮
        [ReadOnly(false), Browsable(false)]
        public CommonProperty CancelButton
        {
            // Same single-object rule as OkButton: the last CancelButton tag read wins.
            get { return cancelButton; }
            set { cancelButton = value; }
        }


        /// <summary>
        /// 名称
        /// </summary>
        [XmlObjKeyField(true), ReadOnly(false), Browsable(true), DisplayName("Name"), Category("Appearance"), Description("名称")]
        public string Name
        {
            // Returned by GetKeyValue4Display and written to the Name tag. It is the one property
            // that SetPropertiesReadOnly leaves alone, so only SetAttributesReadOnly or a style
            // Name tag changes its read-only flag.
            get { return name; }
            set { name = value; }
        }



        /// <summary>
        ///事件ID
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("InEventID"), Category("Appearance"), Description("事件ID")]
        public string InEventID
        {
            // Plain text from the InEventID tag, written back unchanged. A style InEventID tag
            // overwrites it and locks it.
            get { return inEventID; }
            set { inEventID = value; }
        }


        /// <summary>
        ///模型号
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("PortfolioID"), Category("Appearance"), Description("模型号")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        /// <summary>
        ///策略号
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("StrategyID"), Category("Appearance"), Description("策略号")]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        /// <summary>
        ///版本号
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("VersionID"), Category("Appearance"), Description("版本号")]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }




        /// <summary>
        ///事件名称
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("EventID"), Category("Appearance"), Description("事件名称")]
        public string EventID
        {
            // Unlike the other styled identifiers, EventID stays editable even when the style
            // supplies it.
            get { return eventID; }
            set { eventID = value; }
        }



        /// <summary>
        ///显示文字
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("Describ"), Category("Appearance"), Description("弹出界面的标题")]
        public string Describ
        {
            // Read from the Describ tag as trimmed text and written back as InnerText. A style
            // Describ tag overwrites it and locks it.
            get { return describ; }
            set { describ = value; }
        }



        /// <summary>
        ///键盘热键
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("VkKey"), Category("Appearance"), Description("键盘的快捷键")]
        public string VkKey
        {
            // Kept as the raw trimmed text of the VkKey tag; nothing in this class parses it into
            // a key.
            get { return vkKey; }
            set { vkKey = value; }
        }


        /// <summary>
        ///窗体大小
        /// </summary> 
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(false), Browsable(true), DisplayName("eventControlSize"), Category("Appearance"), Description("面板窗口的大小")]
        public InEventDlgSize InEventDlgSize
        {
            // Filled by either an InEventDlgSize tag or an EventControlSize tag, and whichever
            // comes last wins. It stays null when neither tag is present, and WriteXmlNode then
            // skips the size step.
            get { return inEventDlgSize; }
            set { inEventDlgSize = value; }
        }


        /// <summary>
        ///背景色
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("BackColor"), Category("Appearance"), Description("面板背景色")]
        public Color BackColor
        {
            // The panel read falls back to 160,160,160 when the parsed colour matches Color.Empty.
            // The style read falls back to 240,240,240, and SetDefaultControlEvent writes
            // 240,240,240.
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// 渐变的起始颜色
        /// </summary>
        [DisplayName("LinearBackBeginColor")]
        [Description("背景色渐变起始色")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color BackBeginColor
        {
            get { return backBeginColor; }
            set { backBeginColor = value; }
        }

        /// <summary>
        /// 渐变的结束颜色
        /// </summary>
        [DisplayName("LinearBackEndColor")]
        [Description("背景色渐变结束色")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color BackEndColor
        {
            get { return backEndColor; }
            set { backEndColor = value; }
        }

        /// <summary>
        /// 渐变方向线的角度
        /// </summary>
        [DisplayName("LinearAngle")]
        [Description("渐变方向线的角度")]
        [Category("Appearance")]
        [Browsable(true)]
        public float Angle
        {
            // The default of 90 comes from the field initializer. An Angle tag sets the value
            // through float.TryParse.
            get { return angle; }
            set { angle = value; }
        }


        /// <summary>
        /// 显示确认框 
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("IsOKConfirm"), Category("Appearance"), Description("显示确认对话框")]
        public bool IsOKConfirm
        {
            // True only when the IsOKConfirm tag converts to 1. It is written back as "1" or "0".
            get { return isOKConfirm; }
            set { isOKConfirm = value; }
        }

        /// <summary>
        /// 显示确认框 内容
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("ConfirmText"), Category("Appearance"), Description("确认对话框的文字")]
        public string ConfirmText
        {
            // Plain text, written back as InnerText. A null value is written as an empty tag.
            get { return confirmText; }
            set { confirmText = value; }
        }

        /// <summary>
        /// ShowSelect becomes true only when the panel XML or its style contains an IsShow tag,
        /// whatever that tag's value is. Each ReadSubXmlNode call resets it to false first, and
        /// WriteXmlNode never writes it.
        /// </summary>
        [ReadOnly(false), Browsable(false)]
        public bool ShowSelect
        {
            get { return showSelect; }
            set { showSelect = value; }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("IsShow"), Category("Appearance"), Description("是否显示面板")]
        public bool IsShow
        {
            // Defaults to true. WriteXmlNode writes it only when it is false or when an IsShow tag
            // already exists, so a panel read without the tag and left visible is saved without
            // one.
            get { return isShow; }
            set { isShow = value; }
        }

        /// <summary>
        /// Holds a CustomerControlEvent that is set only through the CustomerControlEvent property,
        /// never inside this class. Dispose disposes it when it is set and not yet disposed.
        /// </summary>
        CustomerControlEvent ce = null;
        [ReadOnly(false), Browsable(false)]
        public CustomerControlEvent CustomerControlEvent
        {
            get { return ce; }
            set { ce = value; }
        }

        /// <summary>
        /// 输出事件
        /// </summary>
        [ReadOnly(false), Browsable(true), DisplayName("OutEvent"), Category("Appearance"), Description("面板上绑定的outEvent事件。")]
        public InEventInfo OutEventInfo
        {
            // Built from an OutEvent tag by InEventInfo, which reads its own child tags.
            // WriteXmlNode does not write it.
            get { return outEventInfo; }
            set { outEventInfo = value; }
        }

        /// <summary>
        /// 是否滚动条
        /// </summary>
        [DisplayName("ScrollBar")]
        [Description("是否需要滚动条。")]
        [Category("Appearance")]
        [ReadOnly(false), Browsable(true)]
        public bool ScrollBar
        {
            // True only when the ScrollBar tag converts to 1. It is saved as "1" or "0".
            get { return scrollBar; }
            set { scrollBar = value; }
        }

        /// <summary>
        /// 鼠标点击执行的LUA脚本
        /// </summary>
        [ZentaTix.Admin.Windows.Module.UserDesign.Design.CategoryAttributes("Appearance")]
        [ZentaTix.Admin.Windows.Module.UserDesign.Design.DisplayNameArributes("OnLoad")]
        [ZentaTix.Admin.Windows.Module.UserDesign.Design.DescriptionArributes("执行Lua脚本的函数")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Editor(typeof(LuaScriptUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Onload
        {
            // Holds the Lua function text from whichever of the OnLoad, OnClick or ExecuteLua tags
            // appears last. WriteXmlNode stores it under an Onload tag, which reads back correctly
            // because tag matching upper-cases names.
            get { return onload; }
            set { onload = value; }
        }

        /// <summary>
        /// 关闭时执行的LUA脚本
        /// </summary>
        [ZentaTix.Admin.Windows.Module.UserDesign.Design.CategoryAttributes("Appearance")]
        [ZentaTix.Admin.Windows.Module.UserDesign.Design.DescriptionArributes("执行Lua脚本的函数")]
        [ZentaTix.Admin.Windows.Module.UserDesign.Design.DisplayNameArributes("OnClosing")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Editor(typeof(LuaScriptUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string OnClosing
        {
            // Text of the OnClosing tag, written back under the same tag name.
            get { return onClosing; }
            set { onClosing = value; }
        }


        /// <summary>
        /// Read with DTSTools.ConvertToInt, so only a value that converts to 1 turns the effect on.
        /// It is saved as "1" or "0".
        /// </summary>
        [DisplayName("AnimateWindow")]
        [Description("如果配置为1，表示InEventDialog弹出框从屏幕的右下角由下至上浮出。配置为0没有该特效，与原来一样。不配置默认为0。")]
        [Category("Appearance")]
        [ReadOnly(false), Browsable(true)]
        public bool AnimateWindow
        {
            get { return animateWindow; }
            set { animateWindow = value; }
        }

        /// <summary>
        /// 快捷键设置
        /// </summary>
        [DisplayName("KeyAction")]
        [Description("快捷键设置。")]
        [Category("Appearance")]
        [ReadOnly(false), Browsable(true)]
        public List<KeyAction> KeyAction
        {
            // One KeyAction per KeyAction tag. Entries from the panel and from its style are
            // appended to the same list, and WriteXmlNode does not write them.
            get { return keyAction; }
            set { keyAction = value; }
        }

        /// <summary>
        /// iNTERFACE是否只允许打开一个相同的InEVENT控件
        /// </summary>
        [DisplayName("ShowOnlyOne")]
        [Description("相同的InEventDialog是否只能打开一个。")]
        [Category("Appearance")]
        [ReadOnly(false), Browsable(true)]
        public bool ShowOnlyOne
        {
            // True only when the ShowOnlyOne tag converts to 1. It is saved as "1" or "0".
            get { return showOnlyOne; }
            set { showOnlyOne = value; }
        }

        /// <summary>
        /// iNTERFACE发行的时候，是否需要声音提示。
        /// </summary>
        [DisplayName("HasPromptTone")]
        [Description("在打开InEventDialog时，是否需要发声功能。0表示无提示音，1表示有提示音。默认为0。")]
        [Category("Appearance")]
        [ReadOnly(false), Browsable(true)]
        public bool HasPromptTone
        {
            // Unlike the other flags, this one is true only when the trimmed tag text is exactly
            // "1", because it skips DTSTools.ConvertToInt.
            get { return hasPromptTone; }
            set { hasPromptTone = value; }
        }

        /// <summary>
        /// 声音属性
        /// </summary>
        [DisplayName("SoundProperty")]
        [Description("当HasPromptTone为1时有效")]
        [Category("Appearance")]
        [ReadOnly(false), Browsable(true)]
        public SoundProperty SoundProperty
        {
            // Built from a SoundProperty tag, which reads its own child tags. It is replaced when
            // the style has the same tag, and WriteXmlNode does not write it.
            get { return soundProperty; }
            set { soundProperty = value; }
        }



        /// <summary>
        /// 界面持续的时间
        /// </summary>
        [DisplayName("ShowTime")]
        [Description("界面持续时间，按照毫秒计算。 如果为0或者不配置，表示不关闭窗口。")]
        [Category("Appearance")]
        [ReadOnly(false), Browsable(true)]
        public int ShowTime
        {
            // Read through DTSTools.ConvertToInt with 0 as the fallback argument. It is written
            // back with ToString, so a panel that never set it is saved as "0".
            set { showTime = value; }
            get { return showTime; }
        }

        /// <summary>
        ///样式名称
        /// </summary>
        [TypeConverter(typeof(StyleContentConverter)), ReadOnly(false), Browsable(true), DisplayName("Class"), Category("Appearance"), Description("样式名称")]
        public string Class_class
        {
            // Set only while IsClassChange is false during reading. Tools.AppendStyleToXml turns
            // this name into the style node. WriteXmlNode does not write it back.
            get { return class_class; }
            set { class_class = value; }
        }
        #endregion

        /// <summary>
        /// CustomEvent类的构造函数
        /// </summary>
        public CustomEvent()
            : base()
        {
            // IsClassChange is cleared so a later ReadSubXmlNode honours a Class tag. Every list
            // except Condition stays null until a read creates it.
            IsClassChange = false;
        }

        /// <summary>
        /// 根据节点构造对象
        /// </summary>
        /// <param name="node">Xmlnode表示的Event</param>
        /// <param name="objectTreeNode">界面节点</param>
        /// <param name="objectTreeNode_Structure">结构树节点</param>
        public CustomEvent(XmlNode node, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure)
        {
            // IsClassChange must be false before reading; otherwise ReadSubXmlNode skips the Class
            // tag and its style.
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            // The tree node is linked back to this object before reading. It must not be null,
            // because every case in ReadSubXmlNode adds child nodes to it.
            this.objectTreeNode.XmlObject = this;
            this.objectTreeNode_Structure = objectTreeNode_Structure;
            // Reading happens during construction, so any exception from ReadSubXmlNode, after it
            // is logged, escapes from this constructor.
            ReadSubXmlNode();
        }

        /// <summary>
        /// Rebuilds the object from the stored Event node. First it replaces the collections,
        /// resets IsShow and ShowSelect, and unlocks every listed property. Then it dispatches each
        /// child tag by upper-cased name. Repeated scalar or single-object tags overwrite earlier
        /// ones, while Button, Label, LinkLabel, Condition and KeyAction tags append. Unrecognised
        /// tags are ignored.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            string tagName, value;
            CustomTreeNode itemNode;
            ControlEventButton controlEventButton;
            EventCondition controlCondition;
            CustomTreeNode labelCondition;
            ControlEventLinkLabel labelLinkLabel;
            CustomTreeNode newCustomTreeNode;
            KeyAction key;
            CustomTreeNode customTreeNode;
            CustomTreeNode customTreeNode2;
            CustomTreeNode customTreeNode3;
            CustomTreeNode customTreeNode4;
            XmlNode styleNode;//样式Node。

            try
            {

                // With no Event node there is nothing to read, so the current state, including the
                // lists, is left as it was.
                if (an == null)
                {
                    return;
                }

                //初始化各集合属性
                this.Condition = new List<EventCondition>();
                // The lists are replaced before the loop, so a reread starts empty instead of
                // adding the same items a second time.
                this.ButtonList = new List<ControlEventButton>();
                this.LabelList = new List<EventCondition>();
                this.LinkLabelList = new List<ControlEventLinkLabel>();
                this.KeyAction = new List<KeyAction>();

                // Resetting these two before the loop makes a panel without an IsShow tag read as
                // shown, with ShowSelect false.
                this.ShowSelect = false;
                this.IsShow = true;
                // Every listed property is unlocked before reading. ReadStyleXmlNode, reached
                // through a Class tag, locks the styled ones again later in the same loop.
                this.SetPropertiesReadOnly(false);
                float angle;

                foreach (XmlNode SingleNode in an.ChildNodes)
                {
                    // ToUpper makes tag matching case-insensitive, so Name, NAME and name all
                    // reach the same case. The tree node labels use the fixed spelling written in
                    // each case.
                    tagName = SingleNode.Name.ToUpper();
                    // Trimming removes surrounding spaces and line breaks from the text. For
                    // element tags such as Button, InnerText joins all nested text, but those
                    // cases ignore the value and read SingleNode themselves.
                    value = SingleNode.InnerText.Trim();
                    if (value.StartsWith("\n"))
                    {
                        value = value.Substring(1);
                    }
                    switch (tagName)
                    {
                        case "NAME":
                            // Scalar tags set the property and add a leaf tree node labelled with
                            // the property name. The node holds only that label, not the value,
                            // and marks that the tag was present.
                            this.Name = value;
                            objectTreeNode.Nodes.Add("Name");
                            break;
                        case "INEVENTID":
                            this.InEventID = value;
                            objectTreeNode.Nodes.Add("InEventID");
                            break;
                        case "PORTFOLIOID":
                            this.PortfolioID = value;
                            objectTreeNode.Nodes.Add("PortfolioID");
                            break;
                        case "STRATEGYID":
                            this.StrategyID = value;
                            objectTreeNode.Nodes.Add("StrategyID");
                            break;
                        case "VERSIONID":
                            this.VersionID = value;
                            objectTreeNode.Nodes.Add("VersionID");
                            break;
                        case "EVENTID":
                            this.EventID = value;
                            objectTreeNode.Nodes.Add("EventID");
                            break;
                        case "DESCRIB":
                            this.Describ = value;
                            objectTreeNode.Nodes.Add("Describ");
                            break;
                        case "VKKEY":
                            this.VkKey = value;
                            objectTreeNode.Nodes.Add("VkKey");
                            break;
                        case "INEVENTDLGSIZE":
                            //面板窗口的大小

                            itemNode = new CustomTreeNode("InEventDlgSize");
                            objectTreeNode.Nodes.Add(itemNode);
                            // The size object reads its own child tags from SingleNode and fills
                            // itemNode with its own children.
                            this.InEventDlgSize = new InEventDlgSize(SingleNode, itemNode);
                            break;
                        case "EVENTCONTROLSIZE"://组件窗口的大小
                            itemNode = new CustomTreeNode("EventControlSize");
                            objectTreeNode.Nodes.Add(itemNode);
                            // EventControlSize reads into the same InEventDlgSize property. If a
                            // panel has both tags, the later object replaces the earlier one,
                            // while the tree keeps a node for each tag.
                            this.InEventDlgSize = new InEventDlgSize(SingleNode, itemNode);
                            break;
                        case "BUTTON":
                            //初始化按钮
                            itemNode = new CustomTreeNode("Button");
                            objectTreeNode.Nodes.Add(itemNode);
                            controlEventButton = new ControlEventButton(SingleNode, itemNode);
                            // Each Button tag appends a new entry and a new tree node, so three
                            // Button tags give three buttons in their XML order.
                            this.ButtonList.Add(controlEventButton);
                            break;
                        case "LABEL":
                            //初始化标签
                            labelCondition = new CustomTreeNode("Label");
                            objectTreeNode.Nodes.Add(labelCondition);
                            controlCondition = new EventCondition(SingleNode, labelCondition);
                            // Label tags are parsed by EventCondition just like Condition tags,
                            // but they land in LabelList.
                            LabelList.Add(controlCondition);
                            break;
                        case "LINKLABEL":
                            //初始化链接标签
                            labelCondition = new CustomTreeNode("LinkLabel");
                            objectTreeNode.Nodes.Add(labelCondition);
                            labelLinkLabel = new ControlEventLinkLabel(SingleNode, labelCondition);
                            this.LinkLabelList.Add(labelLinkLabel);
                            break;
                        case "CONDITION":
                            newCustomTreeNode = new CustomTreeNode("Condition");
                            objectTreeNode.Nodes.Add(newCustomTreeNode);
                            // Each Condition tag adds one EventCondition to the list that was
                            // freshly created above.
                            this.Condition.Add(new EventCondition(SingleNode, newCustomTreeNode));
                            break;
                        case "OKBUTTON":
                            //“确定”按钮
                            customTreeNode = new CustomTreeNode("OkButton");
                            objectTreeNode.Nodes.Add(customTreeNode);
                            // A second OkButton tag replaces this object; the property keeps only
                            // one.
                            this.OkButton = new CommonProperty(SingleNode, customTreeNode);
                            break;
                        case "CANCELBUTTON":
                            //取消按钮
                            customTreeNode2 = new CustomTreeNode("CancelButton");
                            objectTreeNode.Nodes.Add(customTreeNode2);
                            this.CancelButton = new CommonProperty(SingleNode, customTreeNode2);
                            break;
                        case "ISOKCONFIRM":
                            //是否弹出确认框
                            this.IsOKConfirm = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                            objectTreeNode.Nodes.Add("IsOKConfirm");
                            break;
                        case "CONFIRMTEXT":
                            //弹出确认框的文字
                            this.ConfirmText = value;
                            objectTreeNode.Nodes.Add("ConfirmText");
                            break;
                        case "ISSHOW":
                            //是否显示
                            this.IsShow = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                            // ShowSelect records that an IsShow tag was present, whether its value
                            // is 0 or 1.
                            this.ShowSelect = true;
                            objectTreeNode.Nodes.Add("IsShow");
                            break;
                        case "OUTEVENT":
                            customTreeNode3 = new CustomTreeNode("OutEvent");
                            objectTreeNode.Nodes.Add(customTreeNode3);
                            // InEventInfo reads the OutEvent children into its own fields and
                            // fills the new tree node.
                            this.outEventInfo = new InEventInfo(SingleNode, customTreeNode3);

                            break;
                        case "SCROLLBAR":
                            //是否显示滚动条  		
                            this.scrollBar = (DTSTools.ConvertToInt(value, 0) == 1 ? true : false);
                            objectTreeNode.Nodes.Add("ScrollBar");
                            break;
                        case "ONLOAD":
                        case "ONCLICK":
                        case "EXECUTELUA":
                            // OnLoad, OnClick and ExecuteLua all feed the same onload field, so
                            // the last of them in the XML decides the script. Each occurrence adds
                            // an OnLoad tree node.
                            this.onload = value;
                            objectTreeNode.Nodes.Add("OnLoad");
                            break;
                        case "ONCLOSING":
                            this.onClosing = value;
                            ObjectTreeNode.Nodes.Add("OnClosing");
                            break;

                        case "ANIMATEWINDOW"://动画特效属性
                            // Same conversion rule as the other flags: only a value that converts
                            // to 1 turns the animation on.
                            this.animateWindow = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                            objectTreeNode.Nodes.Add("AnimateWindow");
                            break;
                        case "KEYACTION":
                            customTreeNode4 = new CustomTreeNode("KeyAction");
                            objectTreeNode.Nodes.Add(customTreeNode4);
                            key = new KeyAction(SingleNode, customTreeNode4);
                            // Key actions accumulate in document order. Style key actions read
                            // later are appended after them.
                            this.KeyAction.Add(key);
                            break;
                        case "SHOWONLYONE"://是否只允许打开一个InEvent控件
                            this.showOnlyOne = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                            ObjectTreeNode.Nodes.Add("ShowOnlyOne");
                            break;
                        case "HASPROMPTTONE"://是否需要打开InEvent的提示声音
                            // This is an exact string comparison: the trimmed text must be "1", so
                            // "01" gives false here, although DTSTools.ConvertToInt is used for
                            // the other flags.
                            this.hasPromptTone = value == "1" ? true : false;
                            objectTreeNode.Nodes.Add("HasPromptTone");
                            break;
                        case "SOUNDPROPERTY":
                            // Unlike the other object tags, this tree node is attached only after
                            // SoundProperty has read into it.
                            CustomTreeNode soundTreeNode = new CustomTreeNode("SoundProperty");
                            this.soundProperty = new SoundProperty(SingleNode, soundTreeNode);
                            objectTreeNode.Nodes.Add(soundTreeNode);
                            break;
                        case "SHOWTIME":
                            // For example, a ShowTime tag with text 3000 gives 3000.
                            this.showTime = DTSTools.ConvertToInt(value, 0);
                            objectTreeNode.Nodes.Add("ShowTime");
                            break;
                        case "BACKCOLOR":
                            // ColorHandler.GetColor parses the text. When IsRGBEqual matches the
                            // result to Color.Empty, the colour becomes mid grey 160,160,160.
                            backColor = ColorHandler.GetColor(value);
                            if (ColorHandler.IsRGBEqual(backColor, Color.Empty))
                            {
                                backColor = Color.FromArgb(160, 160, 160);
                            }
                            objectTreeNode.Nodes.Add("BackColor");
                            break;
                        case "BACKBEGINCOLOR":
                            // The gradient colour tags add no tree node and change no read-only
                            // flag.
                            this.backBeginColor = ColorHandler.GetColor(value);
                            break;

                        case "BACKENDCOLOR":
                            this.backEndColor = ColorHandler.GetColor(value);
                            break;

                        case "ANGLE":
                            angle = 90;
                            // float.TryParse here uses the current culture's number format, so the
                            // decimal separator follows the machine settings.
                            float.TryParse(value, out angle);
                            this.Angle = angle;
                            break;

                        case "CLASS":
                            // When IsClassChange is true, the Class tag is skipped entirely:
                            // neither the style name nor its tags are applied.
                            if (!IsClassChange)
                            {
                                Class_class = value;
                                objectTreeNode.Nodes.Add("Class");

                                // Tools.AppendStyleToXml supplies the style node for this name. A
                                // null result leaves the values and locks read so far unchanged.
                                styleNode = Tools.AppendStyleToXml(value);
                                if (styleNode != null)
                                {
                                    StyleObjectXmlNode = styleNode;
                                    // The style is applied in the middle of the loop. Tags before
                                    // Class are overwritten by matching style tags, and tags after
                                    // Class overwrite the style values. For example, Describ A
                                    // followed by Class S whose style holds Describ B gives B;
                                    // with Class first it gives A. Describ stays read-only in both
                                    // cases.
                                    ReadStyleXmlNode();
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and passed on. LoadFromXml catches it and returns false,
                // while the node constructor lets it escape.
                log.Error(e);
                throw e;
            }
        }

        /// <summary>
        /// 设置为默认参数
        /// </summary>
        /// <param name="Name"></param>
        public void SetDefaultControlEvent(string Name)
        {
            // The new Event element is created in the shared XmlHandler document but is not
            // appended to any parent here. GetXmlNode supplies its Name and BackColor children.
            System.Xml.XmlNode defaultEventNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Event");
            System.Xml.XmlNode childnode;
            childnode = XmlHandler.GetInstance4XML().GetXmlNode(defaultEventNode, "Name");
            // InnerXml parses the name as markup, so it must be well-formed XML content; plain
            // text such as a<b raises an XmlException.
            childnode.InnerXml = Name;

            childnode = XmlHandler.GetInstance4XML().GetXmlNode(defaultEventNode, "BackColor");
            // The default background is 240,240,240, written by ColorHandler.WriteColor and read
            // back by ColorHandler.GetColor during the read below.
            childnode.InnerText = ColorHandler.WriteColor(Color.FromArgb(240, 240, 240));
            an = defaultEventNode;

            // New tree nodes replace any earlier ones. The structure node points at the main node,
            // and the main node's Tag points back to this object.
            this.objectTreeNode = new CustomTreeNode("Event");
            this.objectTreeNode_Structure = new CustomTreeNode("Event");
            this.objectTreeNode_Structure.XmlTreeViewNode4Structure = this.objectTreeNode;
            this.objectTreeNode.Tag = this;

            this.IsClassChange = false;
            // The read sees only the Name and BackColor tags, so every other setting takes the
            // default that ReadSubXmlNode resets or leaves.
            this.ReadSubXmlNode();
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }



        /// <summary>
        /// 写XML节点的内容.
        /// </summary>
        public override void WriteXmlNode()
        {
            // Writes back into the same Event node that was read, placing each value in the child
            // tag returned by GetXmlNode for that name. Only the scalar settings below and the
            // size object are written. Lists, OkButton, CancelButton, OutEvent, SoundProperty,
            // Class and the gradient values are not written by this method.
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            System.Xml.XmlNode eventInfoNode;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "Name");
            eventInfoNode.InnerText = this.Name;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "InEventID");
            eventInfoNode.InnerText = this.inEventID;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "PortfolioID");
            eventInfoNode.InnerText = this.portfolioID;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "StrategyID");
            eventInfoNode.InnerText = this.strategyID;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "VersionID");
            eventInfoNode.InnerText = this.versionID;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "EventID");
            eventInfoNode.InnerText = this.eventID;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "Describ");
            eventInfoNode.InnerText = this.describ;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "VkKey");
            eventInfoNode.InnerText = this.vkKey;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "IsOKConfirm");
            // Booleans are stored as "1" or "0", the form that the reader's ConvertToInt check
            // turns back into true or false.
            eventInfoNode.InnerText = this.isOKConfirm ? "1" : "0";

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "ConfirmText");
            eventInfoNode.InnerText = this.confirmText;

            // Example: a panel read without an IsShow tag and still shown gets no tag. If IsShow
            // is set to false, the tag is added with "0". Once the tag exists, it is kept and
            // updated, even after IsShow returns to true.
            if (this.isShow == false || xmlHandler.HasXmlNode(this.an, "IsShow"))
            {
                eventInfoNode = xmlHandler.GetXmlNode(this.an, "IsShow");
                eventInfoNode.InnerText = this.isShow ? "1" : "0";
            }

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "ScrollBar");
            eventInfoNode.InnerText = this.scrollBar ? "1" : "0";

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "Onload");
            // The tag name Onload differs in case from the OnLoad tree label, but both match the
            // same case on reading because names are upper-cased.
            eventInfoNode.InnerText = this.onload;

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "OnClosing");
            eventInfoNode.InnerText = this.onClosing;

            //动画特效属性
            eventInfoNode = xmlHandler.GetXmlNode(this.an, "AnimateWindow");
            eventInfoNode.InnerText = this.animateWindow ? "1" : "0";
            //是否只允许打开一个同样的InEvent控件
            eventInfoNode = xmlHandler.GetXmlNode(this.an, "ShowOnlyOne");
            eventInfoNode.InnerText = this.showOnlyOne ? "1" : "0";
            //是否需要打开InEvent的提示声音
            eventInfoNode = xmlHandler.GetXmlNode(this.an, "HasPromptTone");
            eventInfoNode.InnerText = this.hasPromptTone ? "1" : "0";

            //界面持续时间
            eventInfoNode = xmlHandler.GetXmlNode(this.an, "ShowTime");
            // Written with the current culture's integer format; the value is 0 when it was never
            // set.
            eventInfoNode.InnerText = this.ShowTime.ToString();

            eventInfoNode = xmlHandler.GetXmlNode(this.an, "BackColor");
            // The background colour goes through ColorHandler.WriteColor, the counterpart of the
            // ColorHandler.GetColor call used when reading.
            eventInfoNode.InnerText = ColorHandler.WriteColor(this.backColor);

            // The size object writes its own node first. Its node is then attached to this Event
            // element only when it has no parent or a different parent. This keeps a reread size
            // node from being appended twice. This step is skipped when InEventDlgSize is not set,
            // which happens when the XML had no InEventDlgSize or EventControlSize tag.
            if (this.inEventDlgSize != null)
            {
                this.inEventDlgSize.WriteXmlNode();
                if (this.inEventDlgSize.ObjectXmlNode.ParentNode == null
                    || !this.inEventDlgSize.ObjectXmlNode.ParentNode.Equals(this.an))
                {
                    this.an.AppendChild(this.inEventDlgSize.ObjectXmlNode);
                    // The size tree node is added only together with the XML append, so the tree
                    // and the XML gain the size node in the same step.
                    this.objectTreeNode.Nodes.Add(this.inEventDlgSize.ObjectTreeNode);
                }
            }
        }

        /// <summary>
        /// Applies the style node over the current values. Lists are created only when null and are
        /// never cleared, so style items are added after the panel's own. Scalar tags overwrite the
        /// value, add a tree node only if none with that label exists yet, and lock the property.
        /// Single-object tags replace their tree node, and list tags always append. Class and
        /// gradient tags are not handled, so one style cannot pull in another.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Without a style node, nothing changes.
            if (styleObjectXmlNode == null)
            {
                return;
            }

            //初始化各集合属性
            if (condition == null)
            {
                this.Condition = new List<EventCondition>();
            }
            if (buttonList == null)
            {
                this.ButtonList = new List<ControlEventButton>();
            }
            if (labelList == null)
            {
                this.LabelList = new List<EventCondition>();
            }
            if (linkLabelList == null)
            {
                this.LinkLabelList = new List<ControlEventLinkLabel>();
            }
            if (keyAction == null)
            {
                this.keyAction = new List<KeyAction>();
            }

            // IsShow and ShowSelect keep what the panel's own tags set (ReadSubXmlNode reset them
            // first); a style changes them only with its own IsShow tag.
            

            string tagName, value;
            CustomTreeNode itemNode;
            ControlEventButton controlEventButton;
            EventCondition controlCondition;
            CustomTreeNode labelCondition;
            ControlEventLinkLabel labelLinkLabel;
            CustomTreeNode newCustomTreeNode;
            KeyAction key;
            CustomTreeNode customTreeNode;
            CustomTreeNode customTreeNode2;
            CustomTreeNode customTreeNode3;
            CustomTreeNode customTreeNode4;

            //遍历所有节点
            foreach (XmlNode SingleNode in styleObjectXmlNode.ChildNodes)
            {
                // Uses the same case folding and trimming as ReadSubXmlNode, so a style uses the
                // same tag names as a panel.
                tagName = SingleNode.Name.ToUpper();
                value = SingleNode.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                }
                switch (tagName)
                {
                    case "NAME":
                        this.Name = value;
                        // Find with false searches only direct children, so a Name node already
                        // added by the panel read is reused instead of duplicated.
                        if (objectTreeNode.Nodes.Find("Name",false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Name");
                        }
                        // Each styled property has its read-only flag set to true through
                        // DTSTools.SetAttributeReadOnly, and the flag stays set even if a later
                        // panel tag changes the value.
                        DTSTools.SetAttributeReadOnly(this, "Name", true);
                        break;
                    case "INEVENTID":
                        this.InEventID = value;
                        if (objectTreeNode.Nodes.Find("InEventID", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("InEventID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "InEventID", true);
                        break;
                    case "PORTFOLIOID":
                        this.PortfolioID = value;
                        if (objectTreeNode.Nodes.Find("PortfolioID", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("PortfolioID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                        break;
                    case "STRATEGYID":
                        this.StrategyID = value;
                        if (objectTreeNode.Nodes.Find("StrategyID", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("StrategyID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                        break;
                    case "VERSIONID":
                        this.VersionID = value;
                        if (objectTreeNode.Nodes.Find("VersionID", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("VersionID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                        break;
                    case "EVENTID":
                        this.EventID = value;
                        if (objectTreeNode.Nodes.Find("EventID", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("EventID");
                        }
                        // EventID is the exception: the style value is applied, but the read-only
                        // flag is set to false, here and in SetAttributesStyleReadOnly.
                        DTSTools.SetAttributeReadOnly(this, "EventID", false);
                        break;
                    case "DESCRIB":
                        this.Describ = value;
                        if (objectTreeNode.Nodes.Find("Describ", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Describ");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Describ", true);
                        break;
                    case "VKKEY":
                        this.VkKey = value;
                        if (objectTreeNode.Nodes.Find("VkKey", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("VkKey");
                        }
                        DTSTools.SetAttributeReadOnly(this, "VkKey", true);
                        break;
                    case "INEVENTDLGSIZE":
                        itemNode = new CustomTreeNode("InEventDlgSize");
                        // For object-valued tags the existing tree node is replaced: the matching
                        // child node is removed before the new one is added.
                        if (objectTreeNode.Nodes.Find("InEventDlgSize", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("InEventDlgSize", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(itemNode);
                        this.InEventDlgSize = new InEventDlgSize(SingleNode, itemNode);
                        // Both size tags lock the single InEventDlgSize property.
                        DTSTools.SetAttributeReadOnly(this, "InEventDlgSize", true);
                        break;
                    case "EVENTCONTROLSIZE"://组件窗口的大小
                        itemNode = new CustomTreeNode("EventControlSize");
                        if (objectTreeNode.Nodes.Find("EventControlSize", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("EventControlSize", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(itemNode);
                        this.InEventDlgSize = new InEventDlgSize(SingleNode, itemNode);
                        DTSTools.SetAttributeReadOnly(this, "InEventDlgSize", true);
                        break;
                    case "BUTTON":
                        //初始化按钮
                        itemNode = new CustomTreeNode("Button");
                        // List tags from a style append new entries and tree nodes without
                        // removing any, so style buttons follow the panel's own buttons in the
                        // list.
                        objectTreeNode.Nodes.Add(itemNode);
                        controlEventButton = new ControlEventButton(SingleNode, itemNode);
                        this.ButtonList.Add(controlEventButton);
                        DTSTools.SetAttributeReadOnly(this, "ButtonList", true);
                        break;
                    case "LABEL":
                        //初始化标签
                        labelCondition = new CustomTreeNode("Label");
                        objectTreeNode.Nodes.Add(labelCondition);
                        controlCondition = new EventCondition(SingleNode, labelCondition);
                        LabelList.Add(controlCondition);
                        DTSTools.SetAttributeReadOnly(this, "LabelList", true);
                        break;
                    case "LINKLABEL":
                        //初始化链接标签
                        labelCondition = new CustomTreeNode("LinkLabel");
                        objectTreeNode.Nodes.Add(labelCondition);
                        labelLinkLabel = new ControlEventLinkLabel(SingleNode, labelCondition);
                        this.LinkLabelList.Add(labelLinkLabel);
                        DTSTools.SetAttributeReadOnly(this, "LinkLabelList", true);
                        break;
                    case "CONDITION":
                        newCustomTreeNode = new CustomTreeNode("Condition");
                        objectTreeNode.Nodes.Add(newCustomTreeNode);
                        this.Condition.Add(new EventCondition(SingleNode, newCustomTreeNode));
                        DTSTools.SetAttributeReadOnly(this, "Condition", true);
                        break;
                    case "OKBUTTON":
                        //“确定”按钮
                        customTreeNode = new CustomTreeNode("OkButton");
                        if (objectTreeNode.Nodes.Find("OkButton", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("OkButton", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(customTreeNode);
                        this.OkButton = new CommonProperty(SingleNode, customTreeNode);
                        DTSTools.SetAttributeReadOnly(this, "OkButton", true);
                        break;
                    case "CANCELBUTTON":
                        //取消按钮
                        customTreeNode2 = new CustomTreeNode("CancelButton");
                        if (objectTreeNode.Nodes.Find("CancelButton", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("CancelButton", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(customTreeNode2);
                        this.CancelButton = new CommonProperty(SingleNode, customTreeNode2);
                        DTSTools.SetAttributeReadOnly(this, "CancelButton", true);
                        break;
                    case "ISOKCONFIRM":
                        //是否弹出确认框
                        this.IsOKConfirm = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                        if (objectTreeNode.Nodes.Find("IsOKConfirm", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("IsOKConfirm");
                        }
                        DTSTools.SetAttributeReadOnly(this, "IsOKConfirm", true);
                        break;
                    case "CONFIRMTEXT":
                        //弹出确认框的文字
                        this.ConfirmText = value;
                        if (objectTreeNode.Nodes.Find("ConfirmText", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("ConfirmText");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ConfirmText", true);
                        break;
                    case "ISSHOW":
                        //是否显示
                        this.IsShow = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                        // As in the panel read, an IsShow tag from the style also sets ShowSelect.
                        this.ShowSelect = true;
                        if (objectTreeNode.Nodes.Find("IsShow", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("IsShow");
                        }
                        DTSTools.SetAttributeReadOnly(this, "IsShow", true);
                        break;
                    case "OUTEVENT":
                        customTreeNode3 = new CustomTreeNode("OutEvent");
                        if (objectTreeNode.Nodes.Find("OutEvent", false).Length > 0)
                        {
                            this.ObjectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("OutEvent", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(customTreeNode3);
                        this.outEventInfo = new InEventInfo(SingleNode, customTreeNode3);
                        DTSTools.SetAttributeReadOnly(this, "OutEvent", true);
                        break;
                    case "SCROLLBAR":
                        //是否显示滚动条  		
                        this.scrollBar = (DTSTools.ConvertToInt(value, 0) == 1 ? true : false);
                        if (objectTreeNode.Nodes.Find("ScrollBar", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("ScrollBar");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ScrollBar", true);
                        break;
                    case "ONLOAD":
                    case "ONCLICK":
                    case "EXECUTELUA":
                        // Any of the three script tags in a style sets onload. The OnLoad tree
                        // node is added only if it is missing.
                        this.onload = value;
                        if (ObjectTreeNode.Nodes.Find("OnLoad", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("OnLoad");
                        }
                        DTSTools.SetAttributeReadOnly(this, "OnLoad", true);
                        break;
                    case "ONCLOSING":
                        this.onClosing = value;
                        if (ObjectTreeNode.Nodes.Find("OnClosing", false).Length == 0)
                        {
                            ObjectTreeNode.Nodes.Add("OnClosing");
                        }
                        DTSTools.SetAttributeReadOnly(this, "OnClosing", true);
                        break;

                    case "ANIMATEWINDOW"://动画特效属性
                        this.animateWindow = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                        if (objectTreeNode.Nodes.Find("AnimateWindow", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("AnimateWindow");
                        }
                        DTSTools.SetAttributeReadOnly(this, "AnimateWindow", true);
                        break;
                    case "KEYACTION":
                        customTreeNode4 = new CustomTreeNode("KeyAction");
                        objectTreeNode.Nodes.Add(customTreeNode4);
                        key = new KeyAction(SingleNode, customTreeNode4);
                        this.KeyAction.Add(key);
                        DTSTools.SetAttributeReadOnly(this, "KeyAction", true);
                        break;
                    case "SHOWONLYONE"://是否只允许打开一个InEvent控件
                        this.showOnlyOne = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                        if (objectTreeNode.Nodes.Find("ShowOnlyOne", false).Length == 0)
                        {
                            ObjectTreeNode.Nodes.Add("ShowOnlyOne");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ShowOnlyOne", true);
                        break;
                    case "HASPROMPTTONE"://是否需要打开InEvent的提示声音
                        // Same exact-text rule as the panel read: only "1" turns the prompt tone
                        // on.
                        this.hasPromptTone = value == "1" ? true : false;
                        if (objectTreeNode.Nodes.Find("HasPromptTone", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("HasPromptTone");
                        }
                        DTSTools.SetAttributeReadOnly(this, "HasPromptTone", true);
                        break;
                    case "SOUNDPROPERTY":
                        CustomTreeNode soundTreeNode = new CustomTreeNode("SoundProperty");
                        if (objectTreeNode.Nodes.Find("SoundProperty", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("SoundProperty", false)[0]);
                        }
                        // The old SoundProperty tree node is removed first. The new one is filled
                        // by SoundProperty and attached afterwards.
                        this.soundProperty = new SoundProperty(SingleNode, soundTreeNode);
                        objectTreeNode.Nodes.Add(soundTreeNode);
                        DTSTools.SetAttributeReadOnly(this, "SoundProperty", true);
                        break;
                    case "SHOWTIME":
                        this.showTime = DTSTools.ConvertToInt(value, 0);
                        if (objectTreeNode.Nodes.Find("ShowTime", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("ShowTime");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ShowTime", true);
                        break;
                    case "BACKCOLOR":
                        // Style colours fall back to 240,240,240 when IsRGBEqual matches
                        // Color.Empty, lighter than the 160,160,160 fallback of the panel read.
                        this.backColor = ColorHandler.GetColor(value);
                        if (ColorHandler.IsRGBEqual(backColor, Color.Empty))
                        {
                            backColor = Color.FromArgb(240, 240, 240);
                        }
                        if (objectTreeNode.Nodes.Find("BackColor", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("BackColor");
                        }
                        DTSTools.SetAttributeReadOnly(this, "BackColor", true);
                        break;
                    default:
                        break;
                }
            }
        }
        public override string GetKeyValue4Display()
        {
            // The display key is the Name, which stays null when no Name tag was read and the
            // setter was never called.
            return this.Name;
        }

        /// <summary>
        /// 根据文件加一个事件
        /// </summary>
        /// <param name="fileName"></param>
        public bool LoadFromXml(string fileName)
        {
            // A missing file returns false at once, before any state is touched.
            if (System.IO.File.Exists(fileName) == false)
            {
                return false;
            }

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Load errors, such as malformed XML, are caught below and turned into a false
                // return.
                xmlDoc.Load(fileName);
                // The path ./Event, taken from the document, matches only a root element named
                // Event; any other root gives false.
                XmlNode eventNode = xmlDoc.SelectSingleNode("./Event");
                if (eventNode == null)
                {
                    return false;
                }
                // The content is copied as markup into a new element of the shared XmlHandler
                // document, because xmlDoc's nodes belong to another document. Attributes on the
                // file's root Event element are not carried over.
                this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Event");
                this.an.InnerXml = eventNode.InnerXml;
                this.objectTreeNode = new CustomTreeNode("Event");
                this.objectTreeNode_Structure = new CustomTreeNode("Event");
                this.objectTreeNode_Structure.XmlTreeViewNode4Structure = this.objectTreeNode;

                this.IsClassChange = false;
                // A failure inside ReadSubXmlNode is logged and rethrown, then caught here, so the
                // caller sees only false while the object may already be partly filled.
                this.ReadSubXmlNode();
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }

        }


        
        public void SetAttributesStyleReadOnly()
        {
            // Without a style node, no flags change.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            //遍历所有节点
            foreach (XmlNode SingleNode in styleObjectXmlNode.ChildNodes)
            {
                string tagName = SingleNode.Name.ToUpper();
                string value = SingleNode.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                }
                switch (tagName)
                {
                    case "INEVENTID":
                        DTSTools.SetAttributeReadOnly(this, "InEventID", true);
                        break;
                    case "PORTFOLIOID":
                        DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                        break;
                    case "STRATEGYID":
                        DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                        break;
                    case "VERSIONID":
                        DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                        break;
                    case "EVENTID":
                        // EventID is explicitly unlocked, matching ReadStyleXmlNode.
                        DTSTools.SetAttributeReadOnly(this, "EventID", false);
                        break;
                    case "DESCRIB":
                        DTSTools.SetAttributeReadOnly(this, "Describ", true);
                        break;
                    case "VKKEY":
                        DTSTools.SetAttributeReadOnly(this, "VkKey", true);
                        break;
                    case "INEVENTDLGSIZE":
                        DTSTools.SetAttributeReadOnly(this, "InEventDlgSize", true);
                        break;
                    case "EVENTCONTROLSIZE"://组件窗口的大小
                        // Both size tags map to the one InEventDlgSize property.
                        DTSTools.SetAttributeReadOnly(this, "InEventDlgSize", true);
                        break;
                    case "BUTTON":
                        DTSTools.SetAttributeReadOnly(this, "ButtonList", true);
                        break;
                    case "LABEL":
                        DTSTools.SetAttributeReadOnly(this, "LabelList", true);
                        break;
                    case "CONDITION":
                        DTSTools.SetAttributeReadOnly(this, "Condition", true);
                        break;
                    case "OKBUTTON":
                        DTSTools.SetAttributeReadOnly(this, "OkButton", true);
                        break;
                    case "CANCELBUTTON":
                        DTSTools.SetAttributeReadOnly(this, "CancelButton", true);
                        break;
                    case "ISOKCONFIRM":
                        DTSTools.SetAttributeReadOnly(this, "IsOKConfirm", true);
                        break;
                    case "CONFIRMTEXT":
                        DTSTools.SetAttributeReadOnly(this, "ConfirmText", true);
                        break;
                    case "ISSHOW":
                        DTSTools.SetAttributeReadOnly(this, "IsShow", true);
                        break;
                    case "BACKCOLOR":
                        DTSTools.SetAttributeReadOnly(this, "BackColor", true);
                        break;
                    default:
                        break;
                }
            }
        }

        public void SetAttributesReadOnly(bool readOnly)
        {
            // Everything except Name is unlocked first. Locks left by earlier calls are cleared,
            // so a property that the style no longer names becomes editable.
            this.SetPropertiesReadOnly(false);

            // Name is the only property whose flag follows the argument, because
            // SetPropertiesReadOnly does not include it.
            DTSTools.SetAttributeReadOnly(this, "Name", readOnly);
            // The style locks are applied last. Calling this before the unlock above would let
            // that unlock wipe them. For example, with readOnly false on a styled panel, all
            // properties open, then the styled ones are locked again.
            this.SetAttributesStyleReadOnly();

        }

        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Sets the same read-only flag on every property listed here, one
            // DTSTools.SetAttributeReadOnly call each. Name is not in the list.
            DTSTools.SetAttributeReadOnly(this, "InEventID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "PortfolioID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "StrategyID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VersionID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "EventID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Describ", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VkKey", isReadOnly);
            // InEventDlgSize covers both size tags, since both read into this one property.
            DTSTools.SetAttributeReadOnly(this, "InEventDlgSize", isReadOnly);

            DTSTools.SetAttributeReadOnly(this, "ButtonList", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LabelList", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Condition", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "OkButton", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "CancelButton", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "IsOKConfirm", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ConfirmText", isReadOnly);

            DTSTools.SetAttributeReadOnly(this, "IsShow", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "OutEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ScrollBar", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "OnLoad", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "OnClosing", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "AnimateWindow", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "KeyAction", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShowOnlyOne", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "HasPromptTone", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "SoundProperty", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShowTime", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "BackColor", isReadOnly);
        }

        protected override void Dispose(bool disposing)
        {
            // The attached CustomerControlEvent is disposed whatever the disposing argument is,
            // but only when it is set and its IsDisposed is false.
            if (ce != null && ce.IsDisposed == false)
            {
                ce.Dispose();
            }
            // The base Dispose runs last with the same disposing flag.
            base.Dispose(disposing);
        }
    }
}
