/*
 * Loads one link-label control's settings from an XML element. Each recognised child element fills
 * one property and adds a matching entry under a supplied tree node. The constructor stores the
 * element and tree node, then calls ReadSubXmlNode. That method clears the read-only flags on the
 * listed properties and passes every child element to SetAttributeValue. When a Class element
 * names a style, the style's XML element is fetched and ReadStyleXmlNode applies its values the
 * same way, and also marks those properties read-only. Children are read in document order, so
 * later elements overwrite earlier values, including values taken from the style.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using UserDesign.SMGui.Utils;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects
{
    /// <summary>
    /// Holds plain values and sub-objects for one control. Because of the Serializable attribute,
    /// runtime binary serialization can include instances, but only if every stored field type is
    /// itself serializable.
    /// </summary>
    [Serializable]
    public class ControlEventLinkLabel : IXmlObject
    {
        /// <summary>
        /// 多语言转译LUA
        /// </summary>
        private string  executeLua=string.Empty;
        /// <summary>
        /// 多语言转译LUA
        /// </summary>
        [ReadOnly(false)]
        public string ExecuteLua
        {
            // Starts as an empty string rather than null. It is filled from either an ExecuteLua
            // or an OnClick element, whichever of the two is read last.
            get
            { return executeLua; }
            // Assigns the backing field with no checks, so null is accepted and later reads then
            // return null.
            set
            { executeLua = value; }
        }
        /// <summary>
        ///名字 
        /// </summary>
        private string name;
        /// <summary>
        ///名字 
        /// </summary>
        [ReadOnly(false)]
        public string Name
        {
            // Filled only from a Name element of the instance XML. ReadStyleXmlNode has no Name
            // case, so a style never changes it.
            get
            { return name; }
            set
            { name = value; }
        }
        /// <summary>
        ///名字 
        /// </summary>
        private string panelName;
        /// <summary>
        ///名字 
        /// </summary>
        [ReadOnly(false)]
        public string PanelName
        {
            // Set from a PanelName element in the instance or in the style. Both readers write the
            // backing field directly rather than going through this setter.
            get
            { return panelName; }
            set
            { panelName = value; }
        }
        /// <summary>
        ///名字 
        /// </summary>
        private string  groupBoxName;
        /// <summary>
        ///名字 
        /// </summary>
        [ReadOnly(false)]
        public string GroupBoxName
        {
            // Set from a GroupBoxName element in the instance or in the style. The readers write
            // the backing field directly, as they do for PanelName.
            get
            { return groupBoxName; }
            set
            { groupBoxName = value; }
        }
        /// <summary>
        ///名字 
        /// </summary>
        private string linkLabelID;
        /// <summary>
        ///名字 
        /// </summary>
        [ReadOnly(false)]
        public string LinkLabelID
        {
            // Stays null unless a LinkLabelID element is read from the instance XML or from the
            // style.
            get
            { return linkLabelID; }
            set
            { linkLabelID = value; }
        }
        /// <summary>
        ///名字 
        /// </summary>
        private string displayName;
        /// <summary>
        ///名字 
        /// </summary>
        [ReadOnly(false)]
        public string DisplayName
        {
            // Takes the text of a DisplayName element. If both the instance and the style supply
            // one, the one read later wins.
            get
            { return displayName; }
            set
            { displayName = value; }
        }
        /// <summary>
        ///文本溢出时处理 
        /// </summary>
        private bool dealMultiLine;
        /// <summary>
        ///文本溢出时处理 
        /// </summary>
        [ReadOnly(false)]
        public bool DealMultiLine
        {
            // Becomes true only when the element text converts to exactly 1. It is false by
            // default and for any other value.
            get
            { return dealMultiLine; }
            set
            { dealMultiLine = value; }
        }
        /// <summary>
        ///消息接收器
        /// </summary>
        private ActionReceiver actionReceiver;
        /// <summary>
        ///消息接收器
        /// </summary>
        [ReadOnly(false)]
        public ActionReceiver ActionReceiver
        {
            // Null until an ActionReceiver element is read. Each read builds a new instance from
            // that element and its own tree node, replacing the previous one.
            get
            { return actionReceiver; }
            set
            { actionReceiver = value; }
        }
        /// <summary>
        ///输入事件 
        /// </summary>
        private InEventInfo inEvent = new InEventInfo();
        /// <summary>
        ///输入事件 
        /// </summary>
        [ReadOnly(false)]
        public InEventInfo InEvent
        {
            // Starts as an empty InEventInfo, so it is not null when the XML has no InEvent
            // element. An InEvent element replaces it with an instance built from that element.
            get
            { return inEvent; }
            set
            { inEvent = value; }
        }
        /// <summary>
        ///输出事件
        /// </summary>
        private IOEvent outEvent = new IOEvent();
        /// <summary>
        ///输出事件
        /// </summary>
        [ReadOnly(false)]
        public IOEvent OutEvent
        {
            // Starts as an empty IOEvent, so it is not null without an OutEvent element. An
            // OutEvent element replaces it with an instance built from that element and a new tree
            // node.
            get
            { return outEvent; }
            set
            { outEvent = value; }
        }
        /// <summary>
        ///位置 
        /// </summary>
        private Position position;
        /// <summary>
        ///位置 
        /// </summary>
        [ReadOnly(false)]
        public Position Position
        {
            // Null until a Position element is read, so callers must handle a control whose XML
            // has no position.
            get
            { return position; }
            set
            { position = value; }
        }
        /// <summary>
        ///是否可见 
        /// </summary>
        private bool visible = true;
        /// <summary>
        ///是否可见 
        /// </summary>
        [ReadOnly(false)]
        public bool Visible
        {
            // Defaults to true, so a control without a Visible element stays visible. An element
            // whose text does not convert to exactly 1 sets it to false, e.g. "0" or "2".
            get
            { return visible; }
            set
            { visible = value; }
        }
        /// <summary>
        ///控件可操作 
        /// </summary>
        private bool ctrlEnable;
        /// <summary>
        ///控件可操作 
        /// </summary>
        [ReadOnly(false)]
        public bool CtrlEnable
        {
            // Defaults to false, so the control counts as not operable unless a CtrlEnable element
            // converts to 1.
            get
            { return ctrlEnable; }
            set
            { ctrlEnable = value; }
        }
        /// <summary>
        ///字体 
        /// </summary>
        private CustomFont font;
        /// <summary>
        ///字体 
        /// </summary>
        [ReadOnly(false)]
        public CustomFont Font
        {
            // Null until a Font element is read. The CustomFont then reads its own settings from
            // that element.
            get
            { return font; }
            set
            { font = value; }
        }
        /// <summary>
        ///对应的选项卡 
        /// </summary>
        private string tabPageIndex;
        /// <summary>
        ///对应的选项卡 
        /// </summary>
        [ReadOnly(false)]
        public string TabPageIndex
        {
            // Stored as the raw trimmed text, with no numeric conversion or range check.
            get
            { return tabPageIndex; }
            set
            { tabPageIndex = value; }
        }
        /// <summary>
        ///样式类名 
        /// </summary>
        private string class_class;
        /// <summary>
        ///样式类名 
        /// </summary>
        [TypeConverter(typeof(Utility.StyleContentConverter))]
        [Browsable(true)]
        [DisplayName("Class")]
        [ReadOnly(false)]
        [Description("样式名称")]
        [Category("Appearance")]
        public string Class_class
        {
            // The attributes above make a property grid show this as "Class" under the Appearance
            // category, with values handled by Utility.StyleContentConverter. It holds the style
            // name taken from a Class element.
            get
            { return class_class; }
            set
            { class_class = value; }
        }
        /// <summary>
        ///背景色
        /// </summary>
        private Color backColor;
        /// <summary>
        ///背景色
        /// </summary>
        [ReadOnly(false)]
        public Color BackColor
        {
            // Defaults to Color.Empty, since Color is a struct. Element text is converted by
            // ColorHandler.GetColor.
            get
            { return backColor; }
            set
            { backColor = value; }
        }
        /// <summary>
        ///文本水平对齐方式 
        /// </summary>
        private Alignment textAlign = Alignment.center;
        /// <summary>
        ///文本水平对齐方式 
        /// </summary>
        [ReadOnly(false)]
        public Alignment TextAlign
        {
            // Defaults to center. The readers recognise only left, center and right, in any letter
            // case. Any other text leaves the current value unchanged.
            get
            { return textAlign; }
            set
            { textAlign = value; }
        }
        /// <summary>
        ///造访过的超链接的颜色 
        /// </summary>
        private Color visitedLinkColor;
        /// <summary>
        ///造访过的超链接的颜色 
        /// </summary>
        [ReadOnly(false)]
        public Color VisitedLinkColor
        {
            // Defaults to Color.Empty until a VisitedLinkColor element is converted by
            // ColorHandler.GetColor.
            get
            { return visitedLinkColor; }
            set
            { visitedLinkColor = value; }
        }
        /// <summary>
        ///链接的颜色 
        /// </summary>
        private Color linkColor;
        /// <summary>
        ///链接的颜色 
        /// </summary>
        [ReadOnly(false)]
        public Color LinkColor
        {
            // Defaults to Color.Empty until a LinkColor element is read from the instance XML or
            // the style.
            get
            { return linkColor; }
            set
            { linkColor = value; }
        }
        /// <summary>
        ///起作用的链接颜色 
        /// </summary>
        private Color activeLinkColor;
        /// <summary>
        ///起作用的链接颜色 
        /// </summary>
        [ReadOnly(false)]
        public Color ActiveLinkColor
        {
            // Defaults to Color.Empty until an ActiveLinkColor element is read.
            get
            { return activeLinkColor; }
            set
            { activeLinkColor = value; }
        }
        /// <summary>
        ///禁止链接颜色 
        /// </summary>
        private Color disabledLinkColor;
        /// <summary>
        ///禁止链接颜色 
        /// </summary>
        [ReadOnly(false)]
        public Color DisabledLinkColor
        {
            // Defaults to Color.Empty until a DisabledLinkColor element is read.
            get
            { return disabledLinkColor; }
            set
            { disabledLinkColor = value; }
        }
        /// <summary>
        ///校验LUA 
        /// </summary>
        private string validLua = string.Empty;
        /// <summary>
        ///校验LUA 
        /// </summary>
        [ReadOnly(false)]
        public string ValidLua
        {
            // Starts as an empty string rather than null, and is replaced by the trimmed text of a
            // ValidLua element.
            get
            { return validLua; }
            set
            { validLua = value; }
        }
        /// <summary>
        /// Reading happens at once, so the tree node passed in receives its child entries during
        /// construction. If node is null, ReadSubXmlNode returns early and the properties keep
        /// their defaults.
        /// </summary>
        public ControlEventLinkLabel(XmlNode node, CustomTreeNode objectTreeNode)
        {
            // Cleared before reading, so the Class handling will load the named style during this
            // read.
            IsClassChange = false;
            // The element and the tree node must both be stored before ReadSubXmlNode runs. It
            // iterates the element's children and adds entries to the tree node, so a null tree
            // node fails as soon as a recognised element is found.
            an = node;
            this.objectTreeNode = objectTreeNode;
            this.ReadSubXmlNode();
        }
        /// <summary>
        /// 读索引孩子节点
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // Without an element there is nothing to read, and the read-only flags are left as
            // they were.
            if (an == null)
                return;
            // Makes the listed properties editable first, so flags set by an earlier style read
            // are cleared before a style may be applied again.
            this.SetPropertiesReadOnly(false);
            string strNodeName, strNodeText;
            // Children are handled in document order, so for a repeated element the last one wins.
            // For example, two Name elements with "a" then "b" leave Name as "b".
            foreach (XmlNode node in this.an.ChildNodes)
            {
                // Upper-casing makes element matching case-insensitive, so <linkColor> and
                // <LINKCOLOR> both reach the LINKCOLOR case.
                strNodeName = node.Name.ToUpper();
                // InnerText joins all nested text, and Trim removes the surrounding whitespace
                // left by indented XML. Composite elements also yield a string here, but their
                // cases read the element itself instead.
                strNodeText = node.InnerText.Trim();
                if (strNodeText.StartsWith("\n"))
                    strNodeText = strNodeText.Substring(1);
                // Every child goes through SetAttributeValue. Names that match no case fall
                // through its switch with no effect.
                SetAttributeValue(node, strNodeName, strNodeText);
                /*
                 * 将样式中的值赋予控件
                 */
                #region Class
                if (node.Name.ToUpper() == "CLASS")
                {
                    if (strNodeText.StartsWith("\n"))
                        strNodeText = strNodeText.Substring(1);
                    if (!this.IsClassChange)//第一个定义的Class生效， 忽略后续Class
                    {
                        // Records the style name before the lookup, so the name is kept even when
                        // no style element is found.
                        this.Class_class = strNodeText;
                        this.objectTreeNode.Nodes.Add("Class");
                        // Tools.AppendStyleToXml is given the style name. A null result skips the
                        // style read and leaves only the name recorded.
                        XmlNode nodeClass = Tools.AppendStyleToXml(strNodeText);
                        if (nodeClass != null)
                        {
                            // The style element is stored first because ReadStyleXmlNode reads the
                            // style element held by this object rather than taking a parameter.
                            this.StyleObjectXmlNode = nodeClass;
                            // Style values are applied at this point in the loop. Instance
                            // elements after the Class element overwrite them, and instance
                            // elements before it are overwritten by them.
                            this.ReadStyleXmlNode();
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 将xml中的子节点的值赋予对象的属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="nodeName"></param>
        /// <param name="nodeText"></param>
        private void SetAttributeValue(XmlNode node, string nodeName, string nodeText)
        {
            // Upper-cased here as well, so a caller passing a mixed-case name still matches the
            // switch labels.
            nodeName = nodeName.ToUpper();
            // Each case stores one value, then adds a tree entry named after the property only
            // when Find reports none under that key.
            switch (nodeName)
            {
                case "NAME":
                    // Writes the backing field directly. The Name entry is the tree's record that
                    // the element was present.
                    name = nodeText;
                    if (objectTreeNode.Nodes.Find("Name", false).Length == 0)
                        objectTreeNode.Nodes.Add("Name");
                    break;
                case "DISPLAYNAME":
                    this.DisplayName = nodeText;
                    if (objectTreeNode.Nodes.Find("DisplayName", false).Length == 0)
                        objectTreeNode.Nodes.Add("DisplayName");
                    break;
                case "LINKLABELID":
                    this.LinkLabelID = nodeText;
                    if (objectTreeNode.Nodes.Find("LinkLabelID", false).Length == 0)
                        objectTreeNode.Nodes.Add("LinkLabelID");
                    break;
                case "DEALMULTILINE":
                    // ConvertToInt is given 0 as its fallback, and only a result of 1 yields true.
                    // For example, "1" gives true, while "0" or "2" give false.
                    this.DealMultiLine = DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                    if (objectTreeNode.Nodes.Find("DealMultiLine", false).Length == 0)
                        objectTreeNode.Nodes.Add("DealMultiLine");
                    break;
                case "ACTIONRECEIVER":
                    // A fresh tree node is created on every read and handed to the sub-object,
                    // even when it is not added because an entry already exists.
                    CustomTreeNode customTreeNode1 = new CustomTreeNode("ActionReceiver");
                    if (objectTreeNode.Nodes.Find("ActionReceiver", false).Length == 0)
                        objectTreeNode.Nodes.Add(customTreeNode1);
                    // The sub-object reads the whole XML element itself, so nested content is
                    // parsed there rather than from nodeText.
                    this.ActionReceiver = new ActionReceiver(node, customTreeNode1);
                    break;
                case "INEVENT":
                    CustomTreeNode customTreeNode2 = new CustomTreeNode("InEvent");
                    if (objectTreeNode.Nodes.Find("InEvent", false).Length == 0)
                        objectTreeNode.Nodes.Add(customTreeNode2);
                    // Replaces the default empty InEventInfo set on the field, so InEvent always
                    // refers to the most recently read element.
                    this.InEvent = new InEventInfo(node, customTreeNode2);
                    break;
                case "OUTEVENT":
                    CustomTreeNode customTreeNode3 = new CustomTreeNode("OutEvent");
                    if (objectTreeNode.Nodes.Find("OutEvent", false).Length == 0)
                        objectTreeNode.Nodes.Add(customTreeNode3);
                    this.OutEvent = new IOEvent(node, customTreeNode3, null);
                    break;
                case "POSITION":
                    CustomTreeNode customTreeNode4 = new CustomTreeNode("Position");
                    if (objectTreeNode.Nodes.Find("Position", false).Length == 0)
                        objectTreeNode.Nodes.Add(customTreeNode4);
                    // The Position is built from the element and its new tree node, replacing any
                    // earlier Position.
                    this.Position = new Position(node, customTreeNode4);
                    break;
                case "VISIBLE":
                    this.Visible = DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                    if (objectTreeNode.Nodes.Find("Visible", false).Length == 0)
                        objectTreeNode.Nodes.Add("Visible");
                    break;
                case "CTRLENABLE":
                    this.CtrlEnable = DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                    if (objectTreeNode.Nodes.Find("CtrlEnable", false).Length == 0)
                        objectTreeNode.Nodes.Add("CtrlEnable");
                    break;
                case "FONT":
                    CustomTreeNode customTreeNode5 = new CustomTreeNode("Font");
                    if (objectTreeNode.Nodes.Find("Font", false).Length == 0)
                        objectTreeNode.Nodes.Add(customTreeNode5);
                    // The font settings are read by CustomFont from the element, not from the
                    // joined nodeText.
                    this.Font = new CustomFont(node, customTreeNode5);
                    break;
                case "TABPAGEINDEX":
                    this.TabPageIndex = nodeText;
                    if (objectTreeNode.Nodes.Find("TabPageIndex", false).Length == 0)
                        objectTreeNode.Nodes.Add("TabPageIndex");
                    break;
                // OnClick and ExecuteLua share one field and one tree entry named ExecuteLua. When
                // both appear, the one later in the document is kept.
                case "ONCLICK"://支持触发器语句
                case "EXECUTELUA":
                    this.executeLua = nodeText;
                    if (objectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                        objectTreeNode.Nodes.Add("ExecuteLua");
                    break;
                case "CLASS":
                    if (!this.IsClassChange)
                    {
                        // Records the style name and, when Tools.AppendStyleToXml returns an
                        // element, applies it through ReadStyleXmlNode as described in
                        // ReadSubXmlNode.
                        this.Class_class = nodeText;
                        this.objectTreeNode.Nodes.Add("Class");
                        XmlNode nodeClass = Tools.AppendStyleToXml(nodeText);
                        if (nodeClass != null)
                        {
                            this.StyleObjectXmlNode = nodeClass;
                            this.ReadStyleXmlNode();
                        }
                    }
                    break;
                case "TEXTALIGN":
                    // Matching is case-insensitive. Unknown text such as "justify" leaves
                    // TextAlign unchanged (center unless set earlier), but the TextAlign entry is
                    // still added.
                    switch (nodeText.ToLower())
                    {
                        case "left":
                            this.TextAlign = Alignment.left;
                            break;
                        case "center":
                            this.TextAlign = Alignment.center;
                            break;
                        case "right":
                            this.TextAlign = Alignment.right;
                            break;
                    }
                    if (objectTreeNode.Nodes.Find("TextAlign", false).Length == 0)
                        objectTreeNode.Nodes.Add("TextAlign");
                    break;
                case "BACKCOLOR":
                    // ColorHandler.GetColor turns the text into a Color, and the result is written
                    // straight to the backing field.
                    this.backColor = ColorHandler.GetColor(nodeText);
                    if (objectTreeNode.Nodes.Find("BackColor", false).Length == 0)
                        objectTreeNode.Nodes.Add("BackColor");
                    break;
                case "VISITEDLINKCOLOR":
                    this.visitedLinkColor = ColorHandler.GetColor(nodeText);
                    if (objectTreeNode.Nodes.Find("VisitedLinkColor", false).Length == 0)
                        objectTreeNode.Nodes.Add("VisitedLinkColor");
                    break;
                case "LINKCOLOR":
                    this.linkColor = ColorHandler.GetColor(nodeText);
                    if (objectTreeNode.Nodes.Find("LinkColor", false).Length == 0)
                        objectTreeNode.Nodes.Add("LinkColor");
                    break;
                case "ACTIVELINKCOLOR":
                    // Unlike the neighbouring colour cases, this one assigns through the property
                    // setter, which stores the same value.
                    this.ActiveLinkColor = ColorHandler.GetColor(nodeText);
                    if (objectTreeNode.Nodes.Find("ActiveLinkColor", false).Length == 0)
                        objectTreeNode.Nodes.Add("ActiveLinkColor");
                    break;
                case "DISABLEDLINKCOLOR":
                    this.DisabledLinkColor = ColorHandler.GetColor(nodeText);
                    if (objectTreeNode.Nodes.Find("DisabledLinkColor", false).Length == 0)
                        objectTreeNode.Nodes.Add("DisabledLinkColor");
                    break;
                case "GROUPBOXNAME":
                    this.groupBoxName = nodeText;
                    if (objectTreeNode.Nodes.Find("GroupBoxName", false).Length == 0)
                        objectTreeNode.Nodes.Add("GroupBoxName");
                    break;
                case "PANELNAME":
                    this.panelName = nodeText;
                    if (objectTreeNode.Nodes.Find("PanelName", false).Length == 0)
                        objectTreeNode.Nodes.Add("PanelName");
                    break;
                case "VALIDLUA":
                    // Stores the trimmed text as is. An empty element gives an empty string,
                    // matching the field's default.
                    validLua = nodeText;
                    if (objectTreeNode.Nodes.Find("ValidLua", false).Length == 0)
                        objectTreeNode.Nodes.Add("ValidLua");
                    break;
            }
        }
        /// <summary>
        /// 根据相关的参数给变量赋默认值
        /// </summary>
        /// <param name="objParam">变量参数</param>
        public override void SetDefaultValue(object objParam)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 衍指孩子节点样式
        /// </summary>
        public override void WriteXmlNode()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 读索引孩子节点
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // With no style element there is nothing to apply, and no property is marked
            // read-only.
            if (styleObjectXmlNode == null) return;
            string strNodeName, strNodeText;
            // Uses the same parsing as ReadSubXmlNode, but each case also marks its property
            // read-only by name through DTSTools.SetAttributeReadOnly. Those marks do not stop
            // later instance elements from assigning new values in code.
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                strNodeName = node.Name.ToUpper();
                strNodeText = node.InnerText.Trim();
                if (strNodeText.StartsWith("\n"))
                    strNodeText = strNodeText.Substring(1);
                // There is no Name or Class case here, so a style cannot rename the control or
                // name another style.
                switch (strNodeName.ToUpper())
                {
                    case "DISPLAYNAME":
                        this.DisplayName = strNodeText;
                        if (objectTreeNode.Nodes.Find("DisplayName", false).Length == 0)
                            objectTreeNode.Nodes.Add("DisplayName");
                        // Marks DisplayName read-only because its value now comes from the style.
                        // SetPropertiesReadOnly(false) clears this on the next ReadSubXmlNode.
                        DTSTools.SetAttributeReadOnly(this, "DisplayName", true);
                        break;
                    case "LINKLABELID":
                        this.LinkLabelID = strNodeText;
                        if (objectTreeNode.Nodes.Find("ButtonID", false).Length == 0)
                            objectTreeNode.Nodes.Add("ButtonID");
                        DTSTools.SetAttributeReadOnly(this, "ButtonID", true);
                        break;
                    case "DEALMULTILINE":
                        this.DealMultiLine = DTSTools.ConvertToInt(strNodeText, 0) == 1 ? true : false;
                        if (objectTreeNode.Nodes.Find("DealMultiLine", false).Length == 0)
                            objectTreeNode.Nodes.Add("DealMultiLine");
                        DTSTools.SetAttributeReadOnly(this, "DealMultiLine", true);
                        break;
                    case "ACTIONRECEIVER":
                        CustomTreeNode customTreeNode = new CustomTreeNode("ActionReceiver");
                        // Composite entries are replaced rather than kept. Any entry under the key
                        // is removed and a new node is always added, so the tree shows the style's
                        // sub-object.
                        if (objectTreeNode.Nodes.Find("ActionReceiver", false).Length > 0)
                            objectTreeNode.Nodes.RemoveByKey("ActionReceiver");
                        objectTreeNode.Nodes.Add(customTreeNode);
                        // Replaces any ActionReceiver read earlier from the instance XML, linking
                        // it to the newly added tree node.
                        this.ActionReceiver = new ActionReceiver(node, customTreeNode);
                        DTSTools.SetAttributeReadOnly(this, "ActionReceiver", true);
                        break;
                    case "INEVENT":
                        CustomTreeNode customTreeNode2 = new CustomTreeNode("InEvent");
                        if (objectTreeNode.Nodes.Find("InEvent", false).Length > 0)
                            objectTreeNode.Nodes.RemoveByKey("InEvent");
                        objectTreeNode.Nodes.Add(customTreeNode2);
                        // Rebuilt from the style element, so an InEvent read from the instance
                        // before the Class element is discarded.
                        this.InEvent = new InEventInfo(node, customTreeNode2);
                        DTSTools.SetAttributeReadOnly(this, "InEvent", true);
                        break;
                    case "OUTEVENT":
                        CustomTreeNode customTreeNode3 = new CustomTreeNode("OutEvent");
                        if (objectTreeNode.Nodes.Find("OutEvent", false).Length > 0)
                            objectTreeNode.Nodes.RemoveByKey("OutEvent");
                        objectTreeNode.Nodes.Add(customTreeNode3);
                        this.OutEvent = new IOEvent(node, customTreeNode3, null);
                        DTSTools.SetAttributeReadOnly(this, "OutEvent", true);
                        break;
                    case "POSITION":
                        CustomTreeNode customTreeNode4 = new CustomTreeNode("Position");
                        if (objectTreeNode.Nodes.Find("Position", false).Length > 0)
                            objectTreeNode.Nodes.RemoveByKey("Position");
                        objectTreeNode.Nodes.Add(customTreeNode4);
                        // The style's Position overrides any instance Position read before the
                        // Class element.
                        this.Position = new Position(node, customTreeNode4);
                        DTSTools.SetAttributeReadOnly(this, "Position", true);
                        break;
                    case "VISIBLE":
                        // Uses the same conversion as the instance path: only text converting to 1
                        // makes the control visible.
                        this.Visible = DTSTools.ConvertToInt(strNodeText, 0) == 1 ? true : false;
                        if (objectTreeNode.Nodes.Find("Visible", false).Length == 0)
                            objectTreeNode.Nodes.Add("Visible");
                        DTSTools.SetAttributeReadOnly(this, "Visible", true);
                        break;
                    case "CTRLENABLE":
                        this.CtrlEnable = DTSTools.ConvertToInt(strNodeText, 0) == 1 ? true : false;
                        if (objectTreeNode.Nodes.Find("CtrlEnable", false).Length == 0)
                            objectTreeNode.Nodes.Add("CtrlEnable");
                        DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                        break;
                    case "FONT":
                        CustomTreeNode customTreeNode5 = new CustomTreeNode("Font");
                        if (objectTreeNode.Nodes.Find("Font", false).Length > 0)
                            objectTreeNode.Nodes.RemoveByKey("Font");
                        objectTreeNode.Nodes.Add(customTreeNode5);
                        this.Font = new CustomFont(node, customTreeNode5);
                        DTSTools.SetAttributeReadOnly(this, "Font", true);
                        break;
                    case "TABPAGEINDEX":
                        this.TabPageIndex = strNodeText;
                        if (objectTreeNode.Nodes.Find("TabPageIndex", false).Length == 0)
                            objectTreeNode.Nodes.Add("TabPageIndex");
                        DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                        break;
                    // As in SetAttributeValue, OnClick and ExecuteLua both fill the ExecuteLua
                    // field and both lock the ExecuteLua property.
                    case "ONCLICK":
                    case "EXECUTELUA":
                        this.executeLua = strNodeText;
                        if (objectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                            objectTreeNode.Nodes.Add("ExecuteLua");
                        DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                        break;
                    case "LINKCOLOR":
                        // Uses ColorHandler.GetColor on the style text, then locks LinkColor by
                        // name.
                        this.LinkColor = ColorHandler.GetColor(strNodeText);
                        if (objectTreeNode.Nodes.Find("LinkColor", false).Length == 0)
                            objectTreeNode.Nodes.Add("LinkColor");
                        DTSTools.SetAttributeReadOnly(this, "LinkColor", true);
                        break;
                    case "BACKCOLOR":
                        this.BackColor = ColorHandler.GetColor(strNodeText);
                        if (objectTreeNode.Nodes.Find("BackColor", false).Length == 0)
                            objectTreeNode.Nodes.Add("BackColor");
                        DTSTools.SetAttributeReadOnly(this, "BackColor", true);
                        break;
                    case "TEXTALIGN":
                        // Accepts the same three values as SetAttributeValue, compared
                        // case-insensitively. Other text keeps the current alignment, but the
                        // property is still locked.
                        if (strNodeText.ToLower() == "center")
                            this.TextAlign = Alignment.center;
                        else if (strNodeText.ToLower() == "right")
                            this.TextAlign = Alignment.right;
                        else if (strNodeText.ToLower() == "left")
                            this.TextAlign = Alignment.left;
                        if (objectTreeNode.Nodes.Find("TextAlign", false).Length == 0)
                            objectTreeNode.Nodes.Add("TextAlign");
                        DTSTools.SetAttributeReadOnly(this, "TextAlign", true);
                        break;
                    case "VISITEDLINKCOLOR":
                        // Writes the backing field directly, then locks VisitedLinkColor by name.
                        this.visitedLinkColor = ColorHandler.GetColor(strNodeText);
                        if (objectTreeNode.Nodes.Find("VisitedLinkColor", false).Length == 0)
                            objectTreeNode.Nodes.Add("VisitedLinkColor");
                        DTSTools.SetAttributeReadOnly(this, "VisitedLinkColor", true);
                        break;
                    case "ACTIVELINKCOLOR":
                        this.ActiveLinkColor = ColorHandler.GetColor(strNodeText);
                        if (objectTreeNode.Nodes.Find("ActiveLinkColor", false).Length == 0)
                            objectTreeNode.Nodes.Add("ActiveLinkColor");
                        DTSTools.SetAttributeReadOnly(this, "ActiveLinkColor", true);
                        break;
                    case "DISABLEDLINKCOLOR":
                        this.DisabledLinkColor = ColorHandler.GetColor(strNodeText);
                        if (objectTreeNode.Nodes.Find("DisabledLinkColor", false).Length == 0)
                            objectTreeNode.Nodes.Add("DisabledLinkColor");
                        DTSTools.SetAttributeReadOnly(this, "DisabledLinkColor", true);
                        break;
                    case "GROUPBOXNAME":
                        // Writes the backing field directly and locks GroupBoxName, just as the
                        // PanelName case does below.
                        this.groupBoxName = strNodeText;
                        if (objectTreeNode.Nodes.Find("GroupBoxName", false).Length == 0)
                            objectTreeNode.Nodes.Add("GroupBoxName");
                        DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                        break;
                    case "PANELNAME":
                        this.panelName = strNodeText;
                        if (objectTreeNode.Nodes.Find("PanelName", false).Length == 0)
                            objectTreeNode.Nodes.Add("PanelName");
                        DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                        break;
                    case "VALIDLUA":
                        // The style's validation text replaces any ValidLua read earlier from the
                        // instance XML.
                        validLua = strNodeText;
                        if (objectTreeNode.Nodes.Find("ValidLua", false).Length == 0)
                            objectTreeNode.Nodes.Add("ValidLua");
                        DTSTools.SetAttributeReadOnly(this, "ValidLua", true);
                        break;
                }
            }
        }
        /// <summary>
        /// Sets one read-only flag on a fixed list of 15 property names. ReadSubXmlNode calls it
        /// with false before each read, so the listed properties start editable.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Each call passes this object and a property name, so the flag applies to properties
            // looked up by name on this instance.
            DTSTools.SetAttributeReadOnly(this, "DisplayName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ButtonID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DealMultiLine", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ActionReceiver", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "InEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "OutEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Position", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Font", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TabPageIndex", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GroupBoxName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "PanelName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ValidLua", isReadOnly);
        }     
    }
}
