/*
 * Describes a special event read from an XML element. It holds the ids of the event, portfolio,
 * strategy, version and event type, and the conditions that trigger it. It also holds whether
 * pressing OK asks for a further confirmation and with what text, a keyboard shortcut, a Lua
 * function to run and a top-most setting. The XML constructor stores the node and guid and reads
 * at once. The read pass rebuilds the Condition list with one EventCondition per CONDITION child
 * and maps each other known child onto its property. Unknown non-comment children are removed and
 * CLASS is kept; under BaseForm.OptimizeFlag, blank children and a false ISOKCONFIRM are dropped
 * too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using System.ComponentModel;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 特殊事件的对象
    /// </summary>
    [Serializable]
    public class SpecialInEvent : IXmlObject
    {
        /// <summary>
        /// The control's resource id; it is passed to StyleHandler and handed to every
        /// EventCondition built during the read.
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// 事件ID
        /// </summary>
        private string inEventID = string.Empty;

        /// <summary>
        /// 生成特殊事件的交易方案号
        /// </summary>
        private string portfolioID = string.Empty;

        /// <summary>
        /// 生成特殊事件的策略ID
        /// </summary>
        private string strategyID = string.Empty;

        /// <summary>
        /// 生成特殊事件的策略版本ID
        /// </summary>
        private string versionID = string.Empty;

        /// <summary>
        /// 事件类型
        /// </summary>
        private string eventID = string.Empty;

        /// <summary>
        /// 触发特殊事件的条件
        /// </summary>
        private List<EventCondition> condition;

        /// <summary>
        /// 按下ok按钮后是否需要再弹出提示框
        /// </summary>
        private bool isOKConfirm;

        /// <summary>
        /// 要显示的消息
        /// </summary>
        private string confirmText = string.Empty;

        /// <summary>
        /// 键盘的快捷键
        /// </summary>
        private string vkKey = string.Empty;

        /// <summary>
        /// 执行的lua函数
        /// </summary>
        private string executeLua = string.Empty;

        /// <summary>
        /// 是否最顶部显示
        /// </summary>
        private int topMost;


        /// <summary>
        /// The element the event was read from; reading it also edits it by removing children.
        /// </summary>
        private XmlNode objectXmlNode;   

        /// <summary>
        /// 创建一个<see cref="SpecialInEvent"/> 类的实例
        ///</summary>
        public SpecialInEvent()
	    {
	    }
        /// <summary>
        /// 创建一个<see cref="SpecialInEvent"/> 类的实例
        ///</summary>
        public SpecialInEvent(XmlNode node, string objectGuid)
	    {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            // Reading runs in the constructor, so anything thrown by EventCondition or the
            // converters surfaces from new SpecialInEvent(...).
            ReadSubXmlNode();
	    }

        /// <summary>
         /// 对应控件的唯一资源号
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }


        /// <summary>
        /// 事件ID
        /// </summary>
        [Browsable(true),
     Category("Appearance"),
     Description(""),
     DisplayName("事件ID")
     ]
        public string InEventID
        {
            get { return inEventID; }
            set { inEventID = value; }
        }

        /// <summary>
        /// 生成特殊事件的交易方案号
        /// </summary>
        [Browsable(true),
    Category("Appearance"),
    Description(""),
    DisplayName("交易方案号")
    ]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        /// <summary>
        /// 生成特殊事件的策略ID
        /// </summary>
        [Browsable(true),
    Category("Appearance"),
    Description(""),
    DisplayName("策略号")
    ]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        /// <summary>
        /// 生成特殊事件的策略版本ID
        /// </summary>
        [Browsable(true),
    Category("Appearance"),
    Description(""),
    DisplayName("版本号")
    ]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        /// <summary>
        /// 事件类型
        /// </summary>
        [Browsable(true),
    Category("Appearance"),
    Description(""),
    DisplayName("事件类型")
    ]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        /// <summary>
        /// 触发特殊事件的条件
        /// </summary>
        [Browsable(false)]
        public List<EventCondition> Condition
        {
            // Null on an object made with the default constructor; each read replaces it with a
            // fresh list.
            get { return condition; }
            set { condition = value; }
        }

        /// <summary>
        /// 按下ok按钮后是否需要再弹出提示框
        /// </summary>
        [Browsable(true),
    Category("Appearance"),
    Description("1表示在 按下ok按钮后弹出一个提示确认窗口,0则不是"),
    DisplayName("确认对话框")
    ]
        public bool IsOKConfirm
        {
            // Read from ISOKCONFIRM as 1 for true and anything else for false, matching the 1/0
            // wording of the grid description.
            get { return isOKConfirm; }
            set { isOKConfirm = value; }
        }

        /// <summary>
        /// 要显示的消息
        /// </summary>
        [Browsable(true),
    Category("Appearance"),
    Description(""),
    DisplayName("确认窗口中显示的文本")
    ]
        public string ConfirmText
        {
            get { return confirmText; }
            set { confirmText = value; }
        }

        /// <summary>
        /// 键盘的快捷
        /// </summary>
        [Browsable(true),
    Category("Appearance"),
    Description(""),
    DisplayName("键盘的快捷键")
    ]
        public string VkKey
        {
            // Filled from an element named CKKEY, not VKKEY; a VkKey element would fall into the
            // default branch and be removed.
            get { return vkKey; }
            set { vkKey = value; }
        }

        /// <summary>
        /// 要执行的lua函数
        /// </summary>
        
        public string ExecuteLua
        {
            // ExecuteLua and TopMost carry no Browsable attribute, unlike the properties above, so
            // a property grid shows them by default.
            get { return executeLua; }
            set { executeLua = value; }
        }

        /// <summary>
        /// 是否总是在最顶部显示
        /// </summary>
        public int TopMost
        {
            get { return topMost; }
            set { topMost = value; }
        }


        #region IXmlObject 成员

        /// <summary>
        /// 读取Xml节点的子节属性
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
            List<XmlNode> ls = new List<XmlNode>();
            //添加窗体布局样式
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            // A new list on each read, so conditions from an earlier read are dropped; with no
            // CONDITION child it stays empty rather than null.
            this.Condition = new List<EventCondition>();
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                string name = child.Name.ToUpper();
                // Text is trimmed, so ids and the confirm text lose leading and trailing
                // whitespace, e.g. "  P01 " becomes "P01".
                string val = child.InnerText.Trim();
                if (val.StartsWith("\n"))
                {
                    val = val.Substring(1);
                    child.InnerText = val;
                }
                switch (name)
                {
                    // ToUpper on the name lets <InEventId> and <INEVENTID> both match here.
                    case "INEVENTID":
                        this.InEventID = val;
                        break;
                    case "PORTFOLIOID":
                        this.PortfolioID = val;
                        break;
                    case "STRATEGYID":
                        this.StrategyID = val;
                        break;
                    case "VERSIONID":
                        this.VersionID = val;
                        break;
                    case "EVENTID":
                        this.EventID = val;
                        break;
                    case "CONDITION":
                        // Each CONDITION child adds one EventCondition, in document order, so
                        // three CONDITION elements give three conditions.
                        this.Condition.Add(new EventCondition(child, objectGuid));
                        break;
                    case "ISOKCONFIRM":
                        // Only a result of exactly 1 from ConvertToInt gives true; any other
                        // result, 0 or 2 alike, gives false.
                        this.IsOKConfirm = (DTSTools.ConvertToInt(val, 0) == 1)
                                               ? true
                                               : false;
                        // Under OptimizeFlag a false setting is removed from the XML. The field
                        // also starts false, so reading the pruned element into a new object gives
                        // the same value.
                        if (BaseForm.OptimizeFlag && !IsOKConfirm && !ls.Contains(child))
                            ls.Add(child);
                        break;
                    case "CONFIRMTEXT":
                        this.ConfirmText = val;
                        break;
                    case "CKKEY":
                        this.VkKey = val;
                        break;
                    case "EXECUTELUA" :
                        // Assigns the field directly, with the same effect as the ExecuteLua
                        // setter.
                        executeLua = val;
                        break;
                    case "TOPMOST":
                        // Stored as the converted int, with 0 passed as the second argument; it is
                        // not reduced to a bool.
                        this.topMost = DTSTools.ConvertToInt(val, 0);
                        break;
                    case "CLASS":  //兼容Splitter的子控件
                        break;
                    default:
                        // Comment nodes are kept; other unlisted children, including a VkKey
                        // element, are queued for removal.
                        if (child.NodeType != XmlNodeType.Comment)
                        {
                            if (!ls.Contains(child))
                            {
                                ls.Add(child);
                            }
                        }
                        break;
                }
                //用于去除冗余的节点
                if (BaseForm.OptimizeFlag && child.InnerText.Trim() == String.Empty && !ls.Contains(child))
                    ls.Add(child);
            }
            //循环移除冗余的节点
            foreach (XmlNode node in ls)
            {
                // Removal waits until after the loop so ChildNodes is not changed while it is
                // walked. The Contains checks, including the one under ISOKCONFIRM, stop a node
                // from being queued twice, which would make RemoveChild throw.
                objectXmlNode.RemoveChild(node);
            }

        }

        /// <summary>
        /// 设置XML节点的默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 写入XML节点属性
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新XML节点属性
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 对应的Xml节点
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
