/*
 * Maps a REPORTCONTROL XML node to a visibility flag, an in-event and an out-event (each a
 * ReportEvent holding portfolio, strategy, version and event IDs) and a style class name, and
 * mirrors each element it reads as an entry in a CustomTreeNode tree. The only constructor stores
 * the node and the tree node and then parses through ReadSubXmlNode. A CLASS child loads the named
 * style through Tools.AppendStyleToXml and ReadStyleXmlNode; the style's values overwrite the
 * parsed ones and mark Visible, InEvent or OutEvent as read-only. The nested ReportEvent is a
 * plain holder of four strings shown in the property grid.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using System.Windows.Forms;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 解析<c>REPORTCONTROL</c>结点的自定义类
    /// </summary>
    [Serializable()]
    public class ReportControl : IXmlObject
    {
        #region 声明字段

        /// <summary>
        /// 是否显示<c>true or false</c>
        /// </summary>
        private bool visible;

        /// <summary>
        /// 事件控件
        /// </summary>
        private ReportControl.ReportEvent inEvent;

        /// <summary>
        /// 事件控件
        /// </summary>
        private ReportControl.ReportEvent outEvent;

        /// <summary>
        /// 样式sheet的名字
        /// </summary>
        private string class_class;

        #endregion 声明字段

        #region 构造函数

        /// <summary>
        /// 此构造函数用于为给定的节点创建一个树形节点
        /// </summary>
        /// <param name="node">节点</param>
        public ReportControl(XmlNode node, CustomTreeNode objectTreeNode)
        {
            // Set before parsing, because ReadSubXmlNode reads a CLASS child only while
            // IsClassChange is false.
            IsClassChange = false;
            an = node;
            // The tree node must be assigned before ReadSubXmlNode, which adds every entry under
            // it.
            this.objectTreeNode = objectTreeNode;
            this.ReadSubXmlNode();
        }

        #endregion 构造函数

        #region 属性

        /// <summary>
        /// 属性<c>visible</c>:是否显示true or false
        /// </summary>
        [Browsable(true),
        Description(""),
        DisplayName("是否显示控件"),
        ReadOnly(false),
        Category("Appearance")]
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                // Changes only this object; the XML node is not touched.
                visible = value;
            }
        }

        /// <summary>
        /// 属性<c>inEvent</c>：事件控件
        /// </summary>
        [Browsable(false),
        ReadOnly(false)]
        public ReportControl.ReportEvent InEvent
        {
            // Hidden from the property grid by Browsable(false). Stays null when neither the node
            // nor its style has an INEVENT child.
            get
            {
                return inEvent;
            }
            set
            {
                inEvent = value;
            }
        }

        /// <summary>
        /// 属性<c>outEvent</c>：事件控件
        /// </summary>
        [Browsable(false),
        ReadOnly(false)]
        public ReportControl.ReportEvent OutEvent
        {
            // Like InEvent, hidden from the grid, and null until an OUTEVENT child is read from
            // the node or from the style.
            get
            {
                return outEvent;
            }
            set
            {
                outEvent = value;
            }
        }

        /// <summary>
        /// 属性<c>class</c>:样式
        /// </summary>
        [Browsable(true),
        Description("样式名称"),
        DisplayName("Class"),
        ReadOnly(false),
        TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter)),
        Category("Appearance")]
        public string Class_class
        {
            get { return class_class; }
            // Holds the CLASS text exactly as read. Setting it does not load a style; that happens
            // only while reading the node.
            set { class_class = value; }
        }

        #endregion 属性

        #region 继承自IXmlObject类接口定义

        /// <summary>
        /// 读取节点信息，生成各属性值。
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // Without a node nothing is read and the current values stay.
            if (an == null)
            {
                return;
            }
            // Visible, InEvent and OutEvent are unlocked first; only a style applied later in this
            // loop locks them again.
            SetPropertiesReadOnly(false);
            foreach (XmlNode childNode in an.ChildNodes)
            {
                String attributer = childNode.Name;
                // InnerText is taken without trimming, so any whitespace around the value stays in
                // the class name and reaches DTSTools.ConvertToInt as it is.
                String attributeic = childNode.InnerText;
                switch (attributer.ToUpper())
                {
                    case ("VISIBLE"):
                        // Visible is true only when the conversion yields 1. "1" gives true; "0",
                        // "2" or any text that converts to 0 gives false.
                        Visible = (DTSTools.ConvertToInt(attributeic, 0) == 1 ? true : false);
                        // Each VISIBLE child adds its own entry, so a repeated element adds a
                        // second entry and the last value wins.
                        objectTreeNode.Nodes.Add("Visible");
                        break;
                    case ("INEVENT"):
                        // A new ReportEvent replaces any earlier one, so with two INEVENT children
                        // only the IDs of the second remain, while both tree entries stay.
                        CustomTreeNode inEventTn = new CustomTreeNode("InEvent");
                        objectTreeNode.Nodes.Add(inEventTn);
                        InEvent = new UserDesign.SMGui.Common.ReportControl.ReportEvent();
                        foreach (XmlNode childNode2 in childNode.ChildNodes)
                        {
                            // Names are compared as written, without ToUpper, so only upper-case
                            // element names such as PORTFOLIOID match in this branch.
                            switch (childNode2.Name)
                            {
                                // Each recognized ID stores the raw inner text and adds a tree
                                // entry of the same name; child elements with any other name are
                                // skipped and leave that ID null.
                                case ("PORTFOLIOID"):
                                    InEvent.PortfolioID = childNode2.InnerText;
                                    inEventTn.Nodes.Add("PortfolioID");
                                    break;
                                case ("STRATEGYID"):
                                    InEvent.StrategyID = childNode2.InnerText;
                                    inEventTn.Nodes.Add("StrategyID");
                                    break;
                                case ("VERSIONID"):
                                    InEvent.VersionID = childNode2.InnerText;
                                    inEventTn.Nodes.Add("VersionID");
                                    break;
                                case ("EVENTID"):
                                    InEvent.EventID = childNode2.InnerText;
                                    inEventTn.Nodes.Add("EventID");
                                    break;
                            }
                        }
                        break;
                    case ("OUTEVENT"):
                        CustomTreeNode outEventTn = new CustomTreeNode("OutEvent");
                        objectTreeNode.Nodes.Add(outEventTn);
                        // Same parsing as INEVENT, except that the ID names are upper-cased first,
                        // so an element written as PortfolioID also matches here.
                        OutEvent = new UserDesign.SMGui.Common.ReportControl.ReportEvent();
                        foreach (XmlNode childNode2 in childNode.ChildNodes)
                        {
                            switch (childNode2.Name.ToUpper())
                            {
                                case ("PORTFOLIOID"):
                                    OutEvent.PortfolioID = childNode2.InnerText;
                                    outEventTn.Nodes.Add("PortfolioID");
                                    break;
                                case ("STRATEGYID"):
                                    OutEvent.StrategyID = childNode2.InnerText;
                                    outEventTn.Nodes.Add("StrategyID");
                                    break;
                                case ("VERSIONID"):
                                    OutEvent.VersionID = childNode2.InnerText;
                                    outEventTn.Nodes.Add("VersionID");
                                    break;
                                case ("EVENTID"):
                                    OutEvent.EventID = childNode2.InnerText;
                                    outEventTn.Nodes.Add("EventID");
                                    break;
                            }
                        }
                        break;
                    case ("CLASS"):
                        // While IsClassChange is true, the CLASS child is skipped, leaving the
                        // current class name and style values in place.
                        if (!IsClassChange)
                        {
                            Class_class = attributeic;
                            objectTreeNode.Nodes.Add("Class");
                            // A null result keeps the class name but applies no style values.
                            XmlNode objectNode = Tools.AppendStyleToXml(attributeic);
                            if (objectNode != null)
                            {
                                StyleObjectXmlNode = objectNode;
                                // Runs inside the loop, so a VISIBLE, INEVENT or OUTEVENT child
                                // that comes after CLASS still overwrites the style's value, while
                                // the property stays marked read-only.
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 此方法用于设置属性初始化值
        /// </summary>
        /// <param name="objParam">传入参数</param>
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion 继承自IXmlObject类接口定义

        #region 样式
        /// <summary>
        /// Layers the style node in StyleObjectXmlNode over the parsed values. Each VISIBLE,
        /// INEVENT or OUTEVENT child replaces the current value and marks that property read-only;
        /// other children are ignored, and a null style node changes nothing.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode childNode in this.styleObjectXmlNode.ChildNodes)
            {
                String attributer = childNode.Name;
                String attributeic = childNode.InnerText;
                switch (attributer.ToUpper())
                {
                    case ("VISIBLE"):
                        // Same rule as in ReadSubXmlNode: only a converted value of 1 makes the
                        // control visible.
                        Visible = (DTSTools.ConvertToInt(attributeic, 0) == 1 ? true : false);
                        // Adds a Visible entry only when a search by that key finds none, so
                        // applying a style is meant not to add a second entry.
                        if (objectTreeNode.Nodes.Find("Visible", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Visible");
                        }
                        // The lock is lifted at the start of the next ReadSubXmlNode through
                        // SetPropertiesReadOnly(false).
                        DTSTools.SetAttributeReadOnly(this, "Visible", true);
                        break;
                    case ("INEVENT"):
                        // The tree entry is rebuilt from scratch, and the ReportEvent created
                        // below starts empty, so IDs missing from the style are not carried over.
                        // For example, a parsed INEVENT with EVENTID and a style INEVENT with only
                        // PORTFOLIOID leave EventID null.
                        CustomTreeNode inEventTn = new CustomTreeNode("InEvent");
                        // When an InEvent node already exists, the node found is removed, wherever
                        // it stands among the children.
                        if (objectTreeNode.Nodes.Find("InEvent", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("InEvent", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(inEventTn);
                        DTSTools.SetAttributeReadOnly(this, "InEvent", true);
                        InEvent = new UserDesign.SMGui.Common.ReportControl.ReportEvent();
                        foreach (XmlNode childNode2 in childNode.ChildNodes)
                        {
                            // As in ReadSubXmlNode, names in this branch are compared without
                            // upper-casing, so only upper-case element names match.
                            switch (childNode2.Name)
                            {
                                case ("PORTFOLIOID"):
                                    InEvent.PortfolioID = childNode2.InnerText;
                                    // inEventTn is brand new, so these checks matter only when the
                                    // same ID element appears twice in one INEVENT; the value of
                                    // the later element is kept.
                                    if (inEventTn.Nodes.Find("PortfolioID", false).Length == 0)
                                    {
                                        inEventTn.Nodes.Add("PortfolioID");
                                    }
                                    break;
                                case ("STRATEGYID"):
                                    InEvent.StrategyID = childNode2.InnerText;
                                    if (inEventTn.Nodes.Find("StrategyID", false).Length == 0)
                                    {
                                        inEventTn.Nodes.Add("StrategyID");
                                    }
                                    break;
                                case ("VERSIONID"):
                                    InEvent.VersionID = childNode2.InnerText;
                                    if (inEventTn.Nodes.Find("VersionID", false).Length == 0)
                                    {
                                        inEventTn.Nodes.Add("VersionID");
                                    }
                                    break;
                                case ("EVENTID"):
                                    InEvent.EventID = childNode2.InnerText;
                                    if (inEventTn.Nodes.Find("EventID", false).Length == 0)
                                    {
                                        inEventTn.Nodes.Add("EventID");
                                    }
                                    break;
                            }
                        }
                        break;
                    case ("OUTEVENT"):
                        CustomTreeNode outEventTn = new CustomTreeNode("OutEvent");
                        // Replaces any existing OutEvent entry in the same way as the InEvent
                        // branch.
                        if (objectTreeNode.Nodes.Find("OutEvent", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("OutEvent", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(outEventTn);
                        // Starts empty, so only the IDs present in the style's OUTEVENT are set;
                        // the others are null.
                        this.OutEvent = new ReportEvent();
                        DTSTools.SetAttributeReadOnly(this, "OutEvent", true);
                        foreach (XmlNode childNode2 in childNode.ChildNodes)
                        {
                            // Unlike the INEVENT branch, names are upper-cased here, so mixed-case
                            // ID elements also match.
                            switch (childNode2.Name.ToUpper())
                            {
                                case ("PORTFOLIOID"):
                                    OutEvent.PortfolioID = childNode2.InnerText;
                                    // Guards only against a repeated ID element within this one
                                    // OUTEVENT, since outEventTn is new; the later value wins.
                                    if (outEventTn.Nodes.Find("PortfolioID", false).Length == 0)
                                    {
                                        outEventTn.Nodes.Add("PortfolioID");
                                    }
                                    break;
                                case ("STRATEGYID"):
                                    OutEvent.StrategyID = childNode2.InnerText;
                                    if (outEventTn.Nodes.Find("StrategyID", false).Length == 0)
                                    {
                                        outEventTn.Nodes.Add("StrategyID");
                                    }
                                    break;
                                case ("VERSIONID"):
                                    OutEvent.VersionID = childNode2.InnerText;
                                    if (outEventTn.Nodes.Find("VersionID", false).Length == 0)
                                    {
                                        outEventTn.Nodes.Add("VersionID");
                                    }
                                    break;
                                case ("EVENTID"):
                                    OutEvent.EventID = childNode2.InnerText;
                                    if (outEventTn.Nodes.Find("EventID", false).Length == 0)
                                    {
                                        outEventTn.Nodes.Add("EventID");
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
        }
        #endregion 样式
        /// <summary>
        /// 设置属性只读。
        /// </summary>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Class is not in this list, so it stays editable whether or not a style has been
            // applied.
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "InEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "OutEvent", isReadOnly);
        }

        #region 子类
        /// <summary>
        /// 解析<c>event</c>事件
        /// </summary>
        [Serializable()]
        public class ReportEvent
        {
            /// <summary>
            /// *组合号
            /// </summary>
            private string portfolioID;

            /// <summary>
            /// *策略号
            /// </summary>
            private string strategyID;

            /// <summary>
            /// *版本号
            /// </summary>
            private string versionID;

            /// <summary>
            /// *事件ID
            /// </summary>
            private string eventID;

            #region 实现事件参数控件属性的自定义类

            /// <summary>
            /// 属性<c>portfolioID</c>:*组合号
            /// </summary>
            [Browsable(true),
                  Description(""),
                  DisplayName("模型号"),
                  ReadOnly(false),
                  Category("Appearance")]
            public string PortfolioID
            {
                // The inner text of the PORTFOLIOID element, or null when that element was absent.
                get
                {
                    return portfolioID;
                }
                set
                {
                    portfolioID = value;
                }
            }

            /// <summary>
            /// 属性<c>strategyID</c>:*策略号
            /// </summary>
                      [Browsable(true),
                Description(""),
                DisplayName("策略号"),
                ReadOnly(false),
                Category("Appearance")]
            public string StrategyID
            {
                // The inner text of the STRATEGYID element, or null when that element was absent.
                get
                {
                    return strategyID;
                }
                set
                {
                    strategyID = value;
                }
            }

            /// <summary>
            /// 属性<c>versionID</c>:*版本号
            /// </summary>
                      [Browsable(true),
                Description(""),
                DisplayName("版本号"),
                ReadOnly(false),
                Category("Appearance")]
            public string VersionID
            {
                // The inner text of the VERSIONID element, or null when that element was absent.
                get
                {
                    return versionID;
                }
                set
                {
                    versionID = value;
                }
            }

            /// <summary>
            /// 属性<c>eventID</c>:*事件ID
            /// </summary>
                      [Browsable(true),
                Description(""),
                DisplayName("事件名"),
                ReadOnly(false),
                Category("Appearance")]
            public string EventID
            {
                // The inner text of the EVENTID element, or null when that element was absent.
                get
                {
                    return eventID;
                }
                set
                {
                    eventID = value;
                }
            }

            #endregion
        }
        #endregion
    }
}
