/*
 * Defines a marker attribute for key properties and an event object that is read from XML and
 * edited in the designer's property grid. SpecialInEvent parses its element's children into IDs,
 * conditions, confirmation settings, a shortcut key, a Lua function name and a pop-up mode, and
 * adds a tree child for each value it reads. A CLASS child names a style. That style's XML is
 * fetched, and ReadStyleXmlNode copies its values in and marks each copied property read-only.
 * Reading begins by clearing every read-only flag, and the order of elements decides whether
 * instance or style values win.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility
{
    /// <summary>
    /// Marks a property as an object's key field. The constructor sets the flag, and IsKeyField can
    /// change it afterwards.
    /// </summary>
    public class XmlObjKeyFieldAttribute : Attribute
    {
        private bool m_isKeyField;

        public bool IsKeyField
        {
            get { return m_isKeyField; }
            set { m_isKeyField = value; }
        }

        public XmlObjKeyFieldAttribute(bool isKeyField)
        {
            m_isKeyField = isKeyField;
        }
    }
}

namespace UserDesign.SMGui.Common
{
    //关系
    [Serializable]
    public class SpecialInEvent : IXmlObject
    {
        //事件ID
        private string inEventID;
        //模型号
        private string portfolioID;
        //策略号
        private string strategyID;
        //版本号
        private string versionID;
        //事件类型
        private string eventID;
        //条件配置
        private List<EventCondition>  condition;
        //是否需要用户确认
        private bool isOKConfirm;
        //是否需要用户确认框显示文本
        private string confirmText;
        //键盘的快捷键
        private string vkKey;
        //执行Lua脚本名
        private string executeLua = string.Empty;

        //弹出框是否置顶。
        private int topMost;

        // 引用的样式名
        private string class_class;

        /// <summary>
        /// IsClassChange is cleared first because ReadSubXmlNode applies a CLASS element only while
        /// that flag is false. The tree node is linked back through XmlObject and must be non-null,
        /// since parsing adds children to it.
        /// </summary>
        public SpecialInEvent(XmlNode node, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            this.objectTreeNode.XmlObject = this;
            this.objectTreeNode_Structure = objectTreeNode_Structure;
            this.ReadSubXmlNode();
        }

        /// <summary>
        /// 事件ID
        /// </summary>
        [Browsable(true)]
        [Description("事件ID")]
        [DisplayName("InEventID")]
        [Category("Appearance")]
        [XmlObjKeyField(true)]
        [ReadOnly(false)]
        public string InEventID
        {
            // This is the key field marked by XmlObjKeyField, and it is also the value
            // GetKeyValue4Display returns.
            get { return inEventID; }
            set
            {
                inEventID = value;
            }
        }

        /// <summary>
        /// 模型号
        /// </summary>
        [Browsable(true)]
        [Description("模型号")]
        [DisplayName("PortfolioID")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public string PortfolioID
        {
            get { return portfolioID; }
            set
            {
                portfolioID = value;
            }
        }

        /// <summary>
        /// 策略号
        /// </summary>
        [Browsable(true)]
        [Description("策略号")]
        [DisplayName("StrategyID")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public string StrategyID
        {
            get { return strategyID; }
            set
            {
                strategyID = value;
            }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [Browsable(true)]
        [Description("版本号")]
        [DisplayName("VersionID")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public string VersionID
        {
            get { return versionID; }
            set
            {
                versionID = value;
            }
        }

        /// <summary>
        /// 事件类型
        /// </summary>
        [Browsable(true)]
        [Description("事件类型")]
        [DisplayName("EventID")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public string EventID
        {
            get { return eventID; }
            set
            {
                eventID = value;
            }
        }

        /// <summary>
        /// 条件配置
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        public List<EventCondition> Condition
        {
            // Hidden from the grid. It stays null until ReadSubXmlNode or ReadStyleXmlNode creates
            // the list, so it is still null after construction from a null node.
            get { return condition; }
            set { condition = value; }
        }

        /// <summary>
        /// 是否需要确认
        /// </summary>
        [Browsable(true)]
        [Description("1表示在 按下ok按钮后弹出一个提示确认窗口,0则不是")]
        [DisplayName("IsOKConfirm")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public bool IsOKConfirm
        {
            get { return isOKConfirm; }
            set { isOKConfirm = value; }
        }

        /// <summary>
        /// 确认窗口中显示的文本
        /// </summary>
        [Browsable(true)]
        [Description("确认窗口中显示的文本")]
        [DisplayName("ConfirmText")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public string ConfirmText
        {
            get { return confirmText; }
            set { confirmText = value; }
        }

        /// <summary>
        /// 键盘的快捷键
        /// </summary>
        [Browsable(true)]
        [Description("键盘的快捷键")]
        [DisplayName("VkKey")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public string VkKey
        {
            get { return vkKey; }
            set { vkKey = value; }
        }

        /// <summary>
        /// 执行Lua脚本名
        /// </summary>
        [Browsable(true)]
        [Description("执行Lua脚本的函数")]
        [DisplayName("ExecuteLua")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Editor(typeof(LuaScriptUITypeEditor), typeof(UITypeEditor))]
        public string ExecuteLua
        {
            get { return executeLua; }
            set { executeLua = value; }
        }

        /// <summary>
        /// 弹出框是否置顶。
        /// </summary>
        [Browsable(true)]
        [Description("弹出框是否置顶。有4种模式， 0: 依赖于主界面，且不置顶。1：不依赖于主界面， 且置顶。2：不依赖于主界面， 且不置顶。3:依赖于主界面，且置顶。默认值为0。")]
        [DisplayName("TopMost")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public int TopMost
        {
            // Stored as converted, with no range check. The Description lists modes 0 to 3, yet an
            // element value of 5 is kept as 5.
            get { return topMost; }
            set { topMost = value; }
        }



        /// <summary>
        /// 样式名称
        /// 
        /// </summary>
        [Browsable(true)]
        [Description("样式名称")]
        [DisplayName("Class")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            // This property is neither in SetPropertiesReadOnly nor read by ReadStyleXmlNode, so
            // it stays editable whatever style it names.
            get
            {
                return class_class;
            }
            set
            {
                class_class = value;
            }
        }


        /// <summary>
        /// Returns without creating Condition when there is no element. Otherwise Condition is
        /// replaced by an empty list, so calling this again drops earlier conditions instead of
        /// appending to them.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            //解析子节点赋值
            if (an == null)
            {
                return;
            }

            this.Condition = new List<EventCondition>();

            // Clears any read-only flags that an earlier style read set. The CLASS branch below
            // sets them again for whatever the style supplies.
            SetPropertiesReadOnly(false);

            string itemName, itemValue;
            foreach (XmlNode childNode in an.ChildNodes)
            {
                // Upper-casing makes matching ignore case. Unknown elements are skipped, and a
                // repeated element overwrites the earlier value while adding another tree child.
                itemName = childNode.Name.ToUpper();
                itemValue = childNode.InnerText.Trim();

                if (itemValue.StartsWith("\n"))
                {
                    itemValue = itemValue.Substring(1);

                }

                switch (itemName)
                {
                    case "INEVENTID":
                        InEventID = itemValue;
                        objectTreeNode.Nodes.Add("InEventID");
                        break;
                    case "PORTFOLIOID":
                        PortfolioID = itemValue;
                        objectTreeNode.Nodes.Add("PortfolioID");
                        break;
                    case "STRATEGYID":
                        StrategyID = itemValue;
                        objectTreeNode.Nodes.Add("StrategyID");
                        break;
                    case "VERSIONID":
                        VersionID = itemValue;
                        objectTreeNode.Nodes.Add("VersionID");
                        break;
                    case "EVENTID":
                        EventID = itemValue;
                        objectTreeNode.Nodes.Add("EventID");
                        break;
                    case "CONDITION":
                        {
                            //从这儿开始，开始解析条件 条件可能有多个
                            CustomTreeNode tmpCustomTreeNode = new CustomTreeNode("Condition");
                            objectTreeNode.Nodes.Add(tmpCustomTreeNode);
                            // Each CONDITION element adds one EventCondition with its own tree
                            // child, so several conditions build up in document order.
                            Condition.Add(new EventCondition(childNode, tmpCustomTreeNode));
                        }
                        break;
                    case "ISOKCONFIRM":
                        // Only text that converts to 1 sets true. For example, "1" gives true
                        // while "0" or "2" give false.
                        IsOKConfirm = DTSTools.ConvertToInt(itemValue, 0) == 1 ? true : false;
                        objectTreeNode.Nodes.Add("IsOKConfirm");
                        break;
                    case "CONFIRMTEXT":
                        ConfirmText = itemValue;
                        objectTreeNode.Nodes.Add("ConfirmText");
                        break;
                    // VkKey is filled from an element named CKKEY, both here and in the style
                    // reader.
                    case "CKKEY":
                        VkKey = itemValue;
                        objectTreeNode.Nodes.Add("VkKey");
                        break;
                    case "EXECUTELUA":
                        executeLua = itemValue;
                        objectTreeNode.Nodes.Add("ExecuteLua");
                        break;
                    case "TOPMOST":
                        TopMost = DTSTools.ConvertToInt(itemValue, 0);
                        objectTreeNode.Nodes.Add("TopMost");
                        break;
                    case "CLASS":
                        // Order matters here. With <Class> before <InEventID>, the style's
                        // InEventID is applied first and the instance value then overwrites it
                        // through the plain setter, yet the property stays marked read-only. With
                        // <Class> last, the style's value wins.
                        if (!IsClassChange)
                        {
                            Class_class = itemValue;
                            objectTreeNode.Nodes.Add("Class");

                            // AppendStyleToXml returns the style's XML node or null. On null, the
                            // class name is still kept and shown, but no style values are applied.
                            XmlNode tmpStyleObjectXmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(itemValue);
                            if (tmpStyleObjectXmlNode != null)
                            {
                                // styleObjectXmlNode must be set before ReadStyleXmlNode is
                                // called, because that method returns at once when it is null.
                                this.StyleObjectXmlNode = tmpStyleObjectXmlNode;
                                ReadStyleXmlNode();

                            }
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This can run outside ReadSubXmlNode, which is why it has its own null checks. Condition
        /// is created only when it is missing, so style conditions are appended rather than
        /// replacing existing ones. Each recognised element sets its property, adds a tree child
        /// when Find on that key returns nothing, and marks the property read-only. CLASS has no
        /// case here, so a style that names another style has no effect.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (this.styleObjectXmlNode == null)
            {
                return;
            }

            if (this.Condition == null)
            {
                this.Condition = new List<EventCondition>();
            }
            string itemName, itemValue;
            
            foreach (XmlNode childNode in styleObjectXmlNode.ChildNodes)
            {
                itemName = childNode.Name.ToUpper();
                itemValue = childNode.InnerText.Trim();

                if (itemValue.StartsWith("\n"))
                {
                    itemValue = itemValue.Substring(1);
                }

                switch (itemName)
                {
                    case "INEVENTID":
                        InEventID = itemValue;
                        {
                            if (this.objectTreeNode.Nodes.Find("InEventID", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("InEventID");
                            }
                            // The string passed is the property name, so it must change whenever
                            // the property is renamed. The same holds for every case below and for
                            // SetPropertiesReadOnly.
                            DTSTools.SetAttributeReadOnly(this, "InEventID", true);
                            break;
                        }
                    case "PORTFOLIOID":
                        PortfolioID = itemValue;
                        {
                            if (this.objectTreeNode.Nodes.Find("PortfolioID", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("PortfolioID");
                            }
                            DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                            break;
                        }
                    case "STRATEGYID":
                        StrategyID = itemValue;
                        {
                            if (this.objectTreeNode.Nodes.Find("StrategyID", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("StrategyID");
                            }
                            DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                            break;
                        }
                    case "VERSIONID":
                        VersionID = itemValue;
                        {
                            if (this.objectTreeNode.Nodes.Find("VersionID", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("VersionID");
                            }
                            DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                            break;
                        }
                    case "EVENTID":
                        EventID = itemValue;
                        {
                            if (this.objectTreeNode.Nodes.Find("EventID", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("EventID");
                            }
                            DTSTools.SetAttributeReadOnly(this, "EventID", true);
                            break;
                        }
                    case "CONDITION":
                        {
                            //从这儿开始，开始解析条件 条件可能有多个
                            CustomTreeNode tmpCustomTreeNode = new CustomTreeNode("Condition");
                            if (this.objectTreeNode.Nodes.Find("Condition", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveAt(0);
                            }
                            objectTreeNode.Nodes.Add(tmpCustomTreeNode);
                            // Conditions from the instance and the style add up. Two instance
                            // CONDITION elements plus one in the style leave three entries, in the
                            // order their elements are reached.
                            Condition.Add(new EventCondition(childNode, tmpCustomTreeNode));
                            DTSTools.SetAttributeReadOnly(this, "Condition", true);
                            break;
                        }
                    case "ISOKCONFIRM":
                        IsOKConfirm = DTSTools.ConvertToInt(itemValue, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("IsOKConfirm", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("IsOKConfirm");
                        }
                        DTSTools.SetAttributeReadOnly(this, "IsOKConfirm", true);
                        break;
                    case "CONFIRMTEXT":
                        ConfirmText = itemValue;
                        {
                            if (this.objectTreeNode.Nodes.Find("ConfirmText", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("ConfirmText");
                            }
                            DTSTools.SetAttributeReadOnly(this, "ConfirmText", true);
                            break;
                        }
                    case "CKKEY":
                        VkKey = itemValue;
                        {
                            if (this.objectTreeNode.Nodes.Find("VkKey", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("VkKey");
                            }
                            DTSTools.SetAttributeReadOnly(this, "VkKey", true);
                            break;
                        }
                    case "EXECUTELUA":
                        executeLua = itemValue;
                        {
                            if (this.objectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("ExecuteLua");
                            }
                            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                            break;
                        }
                    case "TOPMOST":
                        TopMost = DTSTools.ConvertToInt(itemValue, 0);
                        {
                            if (this.objectTreeNode.Nodes.Find("TopMost", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("TopMost");
                            }
                            DTSTools.SetAttributeReadOnly(this, "TopMost", true);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the flag on the same eleven properties the style reader can lock, and Class_class
        /// is not among them. A property the style reader locks but this list leaves out would not
        /// be unlocked when ReadSubXmlNode runs again.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "InEventID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "PortfolioID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "StrategyID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VersionID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "EventID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Condition", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "IsOKConfirm", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ConfirmText", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VkKey", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TopMost", isReadOnly);
        }

        /// <summary>
        /// Returns the raw event ID, which stays null until an INEVENTID element is read from the
        /// instance or from its style.
        /// </summary>
        public override string GetKeyValue4Display()
        {
            return this.inEventID;
        }
    }

}
