/*
 * Holds the settings of a link label declared in a layout XML element and prunes that element. The
 * node constructor keeps the element and calls ReadSubXmlNode, which first applies style data to
 * it. It then reads each child, matched by its upper-cased name, into the matching field or into a
 * nested parser object. Children with unknown names are always queued for removal. When
 * BaseForm.OptimizeFlag is on, children that are blank or hold the default value are queued too.
 * All queued children are removed from the caller's XML after the loop. The properties only get
 * and set the fields.
 */
using System;
using System.Collections.Generic;
using StrategyMonitor.SMGui.Common;
using System.Xml;
using TestMonitor.Utils;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// 载入自定义控件Xml
    /// </summary>
    public class ControlEventLinkLabel : IXmlObject
    {
        #region [1]私有字段

        /// <summary>
        /// Passed unchanged to the style handler and to each nested parser built in ReadSubXmlNode.
        /// </summary>
        private string objectGuid = string.Empty;

        private string name = string.Empty;

        private string linkLabelID = string.Empty;

        private string displayName = string.Empty;

        /// <summary>
        /// False by default; under OptimizeFlag ReadSubXmlNode prunes the element when it reads as
        /// false.
        /// </summary>
        private bool dealMultiLine;

        /// <summary>
        /// 响应器
        /// </summary>
        private ActionReceiver actionReceiver;

        /// <summary>
        /// 输入消息
        /// </summary>
        private InEventInfo inEvent = new InEventInfo();

        /// <summary>
        /// 输出事件消息
        /// </summary>
        private IOEvent outEvent = new IOEvent();

        /// <summary>
        /// 位置
        /// </summary>
        private Position position;

        /// <summary>
        /// 是否可见
        /// </summary>
        private bool visible = true;

        /// <summary>
        /// 控件是否可操作
        /// </summary>
        private bool ctrlEnable;

        /// <summary>
        /// 字体
        /// </summary>
        private CustomFont font;

        /// <summary>
        /// 所属tabPage的名字
        /// </summary>
        private string tabPageIndex = String.Empty;

        /// <summary>
        /// Set from GROUPBOXNAME; ReadSubXmlNode writes this field directly instead of going
        /// through the property.
        /// </summary>
        private string groupBoxName = String.Empty;

        private string onClick = String.Empty;

        /// <summary>
        /// Filled from the VALIDLUA element, whose name is not spelled like the field.
        /// </summary>
        private string validRua = String.Empty;

        /// <summary>
        /// 所属Panel的名字
        /// </summary>
        private string panelName = string.Empty;

        /// <summary>
        /// 显示状态
        /// </summary>
        private DockStyle dockStyleType;

        /// <summary>
        /// The alignment of the text
        /// </summary>
        private string textAlignment = "left";

        /// <summary>
        /// 背景色
        /// </summary>
        System.Drawing.Color backColor = System.Drawing.Color.Empty;

        /// <summary>
        /// Each link color stays Color.Empty unless its element is present. ColorHandler.GetColor
        /// also returns Color.Empty for blank or malformed text, so those two cases cannot be told
        /// apart.
        /// </summary>
        System.Drawing.Color visitedLinkColor = System.Drawing.Color.Empty;

        System.Drawing.Color linkColor = System.Drawing.Color.Empty;

        Color activeLinkColor = System.Drawing.Color.Empty;

        System.Drawing.Color disabledLinkColor = System.Drawing.Color.Empty;

        /// <summary>
        /// 节点
        /// </summary>
        private System.Xml.XmlNode objectXmlNode;

        #endregion

        #region [2]属性

        /// <summary>
        /// Browsable(false) hides this property from a PropertyGrid.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// 组件名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string LinkLabelID
        {
            get { return linkLabelID; }
            set { linkLabelID = value; }
        }

        /// <summary>
        /// 组件标题（用与某些组件显示标题）
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        ///是否处理多行
        /// </summary>
        public bool DealMultiLine
        {
            get { return dealMultiLine; }
            set { dealMultiLine = value; }
        }

        /// <summary>
        /// 返回控件的响应器
        /// </summary>
        public ActionReceiver ActionReceiver
        {
            get { return actionReceiver; }
            set { actionReceiver = value; }
        }

        /// <summary>
        /// 返回\读控件的输入事件
        /// </summary>
        public InEventInfo InEvent
        {
            // Starts as an empty InEventInfo, so it is non-null even when the XML has no INEVENT
            // element.
            get { return inEvent; }
            set { inEvent = value; }
        }

        /// <summary>
        /// 返回\读控件输出事件
        /// </summary>
        public IOEvent OutEvent
        {
            // Likewise starts as an empty IOEvent when there is no OUTEVENT element.
            get { return outEvent; }
            set { outEvent = value; }
        }

        /// <summary>
        /// 返回\读该组件的坐标
        /// </summary>
        public Position Position
        {
            // Null unless the XML has a POSITION element; ActionReceiver and Font behave the same
            // way.
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Visible
        /// </summary>
        public bool Visible
        {
            // Defaults to true, which matches the rule that prunes a VISIBLE element reading as
            // true.
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// 返回\读控件组是否可操作
        /// </summary>
        public bool CtrlEnable
        {
            get { return ctrlEnable; }
            set { ctrlEnable = value; }
        }

        ///<summary>
        ///返回\读控件的字体
        ///</summary>
        public CustomFont Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// 所属tabPage名字
        /// </summary>
        public string TabPageIndex
        {
            get { return tabPageIndex; }
            set { tabPageIndex = value; }
        }

        /// <summary>
        /// 所属GroupBox名字
        /// </summary>
        public string GroupBoxName
        {
            get { return groupBoxName; }
            set { groupBoxName = value; }
        }

        /// <summary>
        /// 点击后的事件
        /// </summary>
        public string OnClick
        {
            get { return onClick; }
            set { onClick = value; }
        }

        /// <summary>
        /// 验证方法
        /// </summary>
        public string ValidRua
        {
            get { return validRua; }
            set { validRua = value; }
        }

        /// <summary>
        /// 所属PANEL
        /// </summary>
        public string PanelName
        {
            get { return panelName; }
            set { panelName = value; }
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        public string TextAlignment
        {
            // ReadSubXmlNode stores this lower-cased. The default "left" is also the value whose
            // element gets pruned.
            get { return textAlignment; }
            set { textAlignment = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// 已经访问过的连接的颜色
        /// </summary>
        public System.Drawing.Color VisitedLinkColor
        {
            get { return visitedLinkColor; }
            set { visitedLinkColor = value; }
        }

        /// <summary>
        /// 表示正常状态下连接的颜色
        /// </summary>
        public Color LinkColor
        {
            get { return linkColor; }
            set { linkColor = value; }
        }

        /// <summary>
        /// 表示连接单击时的活动状态颜色
        /// </summary>
        public Color ActiveLinkColor
        {
            get { return activeLinkColor; }
            set { activeLinkColor = value; }
        }

        /// <summary>
        /// 表示禁用连接的颜色
        /// </summary>
        public Color DisabledLinkColor
        {
            get { return disabledLinkColor; }
            set { disabledLinkColor = value; }
        }
        /// <summary>
        /// None unless a DOCKSTYLE element names TOP, BOTTOM, LEFT, RIGHT or FILL.
        /// </summary>
        public DockStyle DockStyleType
        {
            get { return dockStyleType; }
            set { dockStyleType = value; }
        }
        #endregion

        #region [3]构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ControlEventLinkLabel()
        {
        }

        /// <summary>
        /// Reads and prunes the node at once, so the XML passed in is changed during construction.
        /// </summary>
        public ControlEventLinkLabel(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        #endregion

        #region [4]方法
        /// <summary>
        /// Does nothing when no node is set.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (this.objectXmlNode == null)
                return;
            // Removals are collected here and applied after the loop, because removing a child
            // while enumerating ChildNodes would disturb the enumeration.
            List<XmlNode> removeNodes = new List<XmlNode>();
            // Runs before the children are enumerated, so any children it adds to the node are
            // read in this same pass.
            StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, this.objectGuid);
            string xmlName, attValue;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Names are upper-cased so matching ignores case; for example, <DisplayName> and
                // <DISPLAYNAME> both fill DisplayName.
                xmlName = node.Name.ToUpper();
                // The value is the trimmed text of the element together with all its descendants.
                attValue = node.InnerText.Trim();
                if (attValue.StartsWith("\n"))
                {
                    attValue = attValue.Substring(1);
                    node.InnerText = attValue;
                }
                switch (xmlName.ToUpper())
                {
                    case "NAME":
                        name = attValue;
                        break;
                    // ONCLICK and EXECUTELUA both set OnClick, and the later element wins. For
                    // example, <ONCLICK>a</ONCLICK> followed by <EXECUTELUA>b</EXECUTELUA> leaves
                    // "b".
                    case "ONCLICK":
                        OnClick = attValue;
                        break;
                    case "DISPLAYNAME":
                        DisplayName = attValue;
                        break;
                    case "LINKLABELID":
                        LinkLabelID = attValue;
                        break;
                    case "EXECUTELUA":
                        OnClick = attValue;
                        break;
                    case "DEALMULTILINE":
                        // Only text that converts to 1 turns this on. Under OptimizeFlag a false
                        // value, the default, is pruned.
                        DealMultiLine = DTSTools.ConvertToInt(attValue, 0) == 1 ? true : false;
                        if (BaseForm.OptimizeFlag && !dealMultiLine && !removeNodes.Contains(node))
                        {
                            removeNodes.Add(node);
                        }
                        break;
                    // Nested elements are parsed by their own classes with the same object GUID.
                    // The element itself stays unless it is pruned after the switch.
                    case "ACTIONRECEIVER":
                        ActionReceiver = new ActionReceiver(node, this.objectGuid);
                        break;
                    case "INEVENT":
                        InEvent = new InEventInfo(node, this.objectGuid);
                        break;
                    case "OUTEVENT":
                        OutEvent = new IOEvent(node, this.objectGuid);
                        break;
                    case "POSITION":
                        Position = new Position(node, this.objectGuid);
                        break;
                    case "VISIBLE":
                        // Any value not converting to 1, such as "0", hides the label. Under
                        // OptimizeFlag a true value is pruned.
                        Visible = DTSTools.ConvertToInt(attValue, 0) == 1 ? true : false;
                        if (BaseForm.OptimizeFlag && visible && !removeNodes.Contains(node))
                        {
                            removeNodes.Add(node);
                        }
                        break;
                    case "CTRLENABLE":
                        // This entry is pruned when it is false, the field's default.
                        CtrlEnable = DTSTools.ConvertToInt(attValue, 0) == 1 ? true : false;
                        if (BaseForm.OptimizeFlag && !ctrlEnable && !removeNodes.Contains(node))
                        {
                            removeNodes.Add(node);
                        }
                        break;
                    case "FONT":
                        Font = new CustomFont(node, this.objectGuid);
                        break;

                    case "TABPAGEINDEX":
                        TabPageIndex = attValue;
                        break;
                    case "GROUPBOXNAME":
                        groupBoxName = attValue;
                        break;
                    case "PANELNAME":
                        panelName = attValue;
                        break;
                    case "VALIDLUA":
                        validRua = attValue;
                        break;
                    case "TEXTALIGN":
                        // Lower-cased first, so "LEFT" and "Left" both count as the default and
                        // are pruned under OptimizeFlag.
                        this.TextAlignment = attValue.ToLower();
                        if (BaseForm.OptimizeFlag && (this.TextAlignment == "left") && !removeNodes.Contains(node))
                        {
                            removeNodes.Add(node);
                        }
                        break;
                    case "BACKCOLOR":
                        // Expects text such as RGB(r,g,b); malformed text gives Color.Empty.
                        backColor = ColorHandler.GetColor(attValue);
                        break;
                    case "VISITEDLINKCOLOR":
                        visitedLinkColor = ColorHandler.GetColor(attValue);
                        break;
                    case "LINKCOLOR":
                        linkColor = ColorHandler.GetColor(attValue);
                        break;
                    case "ACTIVELINKCOLOR":
                        activeLinkColor = ColorHandler.GetColor(attValue);
                        break;
                    case "DISABLEDLINKCOLOR":
                        disabledLinkColor = ColorHandler.GetColor(attValue);
                        break;
                    case "DOCKSTYLE":
                        // Matched case-insensitively; any other value, such as "center", gives
                        // None. This element is not pruned as a default.
                        switch (attValue.ToUpper())
                        {
                            case "TOP":
                                dockStyleType = DockStyle.Top;
                                break;
                            case "BOTTOM":
                                dockStyleType = DockStyle.Bottom;
                                break;
                            case "LEFT":
                                DockStyleType = DockStyle.Left;
                                break;
                            case "RIGHT":
                                DockStyleType = DockStyle.Right;
                                break;
                            case "FILL":
                                DockStyleType = DockStyle.Fill;
                                break;
                            default:
                                DockStyleType = DockStyle.None;
                                break;
                        }
                        break;
                    // Listed so that the default branch does not remove CLASS elements, though
                    // nothing is read from them.
                    case "CLASS":
                        break;
                    default:
                        {
                            // Unknown elements are dropped even when OptimizeFlag is off, while
                            // XML comments are kept.
                            if (node.NodeType != XmlNodeType.Comment && !removeNodes.Contains(node))
                            {
                                removeNodes.Add(node);
                            }
                        }
                        break;
                }

                //如果该节点的值为空字符串
                //同时，optimizeFlag == true
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !removeNodes.Contains(node))
                {
                    // InnerText joins all descendant text, so a container such as POSITION or FONT
                    // that holds only attributes counts as blank. It is removed here after it has
                    // already been parsed.
                    removeNodes.Add(node);
                }
            }

            foreach (XmlNode node in removeNodes)
            {
                // Each node is queued only once, because removing a node that is no longer a child
                // would fail.
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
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
        /// Setting this alone changes nothing until ReadSubXmlNode runs again on the new node.
        /// </summary>
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion
    }
}
