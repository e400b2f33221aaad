/*
 * Wraps two XML element kinds from the designer document, a reference-event entry and a form, as
 * property-grid objects, and mirrors the child elements each one reads as nodes in the designer's
 * tree views. Each object is built from an XmlNode plus tree nodes, and its constructor calls
 * ReadSubXmlNode at once, which copies matching child elements into fields and adds a tree entry
 * for each. A CLASS element pulls in a style node through Tools.AppendStyleToXml; ReadStyleXmlNode
 * then applies the style's values and marks those properties read-only. FormInfo also builds its
 * Sub children, keyed by SplitterWndID, and its SplitterWndFrames layout, then stamps its FormID
 * on all of them.
 */
using System;
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using System.Xml;
using System.ComponentModel;
using UserDesign.SMGui.Utils;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using System.Drawing.Design;


/// <summary>
/// 指标之间通讯的结构和一些其他公共结构：用于方便.dts指标开发人员开发
/// </summary>
namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 引用事件结构
    /// </summary>
    [Serializable]
    public class ReferenceEvent : IXmlObject
    {
        // 与outEventList中的event\name 相关联
        private String name;
        /// <summary>
        /// 与outEventList中的event\name 相关联
        /// </summary>
        [Browsable(true),
        Editor(typeof(OutEventUITypeEditor), typeof(UITypeEditor)),
         ReadOnly(false),
        Description("与outEventList中的event\name 相关联"),
        DisplayName("关联事件名"),
        Category("Appearance")]
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        // 发事件对应的事件名： CalcData、LoadFTData等
        private String field;
        /// <summary>
        /// 发事件对应的事件名： CalcData、LoadFTData等
        /// </summary>
        [Description(""),
         ReadOnly(false),
         Browsable(true),
        DisplayName("发事件对应的事件名"),
        Category("Appearance")]
        public String Field
        {
            get { return this.field; }
            set { this.field = value; }
        }

        // 分割field的字符，一般为“|”
        private String filter;
        /// <summary>
        /// 分割field的字符，一般为“|”
        /// </summary>
        [Description(""),
        Browsable(true),
        DisplayName("分割field的字符"),
        Category("Appearance"),
         ReadOnly(false)]
        public String Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Style name read from the CLASS element; StyleContentConverter supplies how the property
        /// grid converts it.
        /// </summary>
        private string class_class;
        [TypeConverter(typeof(StyleContentConverter))]
        [DisplayName("Class")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Category("Appearance")]
        [Description("样式名称")]
        public String Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public ReferenceEvent()
        {
            // Leaving IsClassChange false lets a later ReadSubXmlNode process the CLASS element
            // and load its style; this constructor sets no XmlNode, so ReadSubXmlNode returns at
            // once if called on such an object.
            this.IsClassChange = false;
        }

        /// <summary>
        /// objectTreeNode must be non-null before ReadSubXmlNode runs, because every recognised
        /// child element adds an entry under it.
        /// </summary>
        public ReferenceEvent(XmlNode node, CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false; 
            this.XmlNode = node;
            this.objectTreeNode = objectTreeNode;

            // Reading starts inside the constructor, so the fields already hold the XML values
            // when the object is returned.
            ReadSubXmlNode();
        }
        /// <summary>
        /// 读取子节点
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // 判断XmlNode是否为空
            if (this.XmlNode == null) return;

            // 设置所有属性为不只读
            SetPropertiesReadOnly(false);
            // 遍历XmlNode的各个子节点，并按需求设置字符串中对应的值
            foreach (XmlNode nodeInfo in this.XmlNode.ChildNodes)
            {
                // Upper-casing the element name makes the match case-insensitive, so <name>,
                // <Name> and <NAME> all fill Name; elements with any other name are ignored.
                String upperName = nodeInfo.Name.ToUpper();
                String valueStr = nodeInfo.InnerText.Trim();
                if (valueStr.StartsWith("\n"))
                {
                    valueStr = valueStr.Substring(1);
                }
                switch (upperName)
                {
                    // 名称
                    case "NAME":
                        this.Name = valueStr;
                        // Adds one tree entry per element read, so an element that repeats adds a
                        // second entry while the field keeps the last value.
                        this.objectTreeNode.Nodes.Add("Name");
                        break;
                    // 属性
                    case "FIELD":
                        this.Field = valueStr;
                        this.objectTreeNode.Nodes.Add("Field");
                        break;
                    case "FILTER":
                        this.Filter = valueStr;
                        this.objectTreeNode.Nodes.Add("Filter");
                        break;
                    case "CLASS":
                        // The style is loaded only while IsClassChange is false; with it true the
                        // CLASS element is skipped entirely, neither storing the name nor adding a
                        // tree entry.
                        if (IsClassChange == false)
                        {
                            this.Class_class = valueStr;
                            this.objectTreeNode.Nodes.Add("Class");
                            // 有样式
                            XmlNode styleObjectNode = Tools.AppendStyleToXml(valueStr);
                            if (styleObjectNode != null)
                            {
                                this.StyleObjectXmlNode = styleObjectNode;
                                // Style values overwrite the fields read so far and lock them.
                                // Elements that come after CLASS in the same node are still read
                                // by the loop and assigned afterwards.
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        ///  设置默认值
        /// </summary>
        /// <param name="objParam"></param>
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 将控件属性原样写回Xml
        /// </summary>
        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 读取样式节点
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Without a style node set through StyleObjectXmlNode this does nothing; unlike
            // ReadSubXmlNode it has no CLASS case, so a style does not pull in another style.
            if (this.styleObjectXmlNode == null) return;
            // 遍历XmlNode的各个子节点，并按需求设置字符串中对应的值
            foreach (XmlNode nodeInfo in this.styleObjectXmlNode.ChildNodes)
            {
                String upperName = nodeInfo.Name.ToUpper();
                String valueStr = nodeInfo.InnerText.Trim();
                if (valueStr.StartsWith("\n"))
                {
                    valueStr = valueStr.Substring(1);
                }
                switch (upperName)
                {
                    // 名称
                    case "NAME":
                        this.Name = valueStr;
                        // Looks for an existing child with this key before adding one, so reading
                        // a style after the plain XML is meant to leave a single tree entry per
                        // property.
                        if (this.objectTreeNode.Nodes.Find("Name", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Name");
                        }
                        // A value that comes from the style is made read-only in the property
                        // grid. ReadSubXmlNode first unlocks all three properties, so a property
                        // the new style does not mention stays editable.
                        DTSTools.SetAttributeReadOnly(this, "Name", true);
                        break;
                    // 属性
                    case "FIELD":
                        this.Field = valueStr;
                        if (this.objectTreeNode.Nodes.Find("Field", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Field");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Field", true);
                        break;
                    case "FILTER":
                        this.Filter = valueStr;
                        if (this.objectTreeNode.Nodes.Find("Filter", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Filter");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Filter", true);
                        break;
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// 保存为Xml
        /// </summary>
        /// <param name="parentNode"></param>
        public void SaveToXml(XmlNode parentNode)
        {
            // Writes Name, Field and Filter into the children that XmlHandler.GetXmlNode returns
            // for each name under parentNode. Class_class is not written here.
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            XmlNode appendNode;

            appendNode = xmlHandler.GetXmlNode(parentNode, "Name");
            appendNode.InnerText = name;

            appendNode = xmlHandler.GetXmlNode(parentNode, "Field");
            appendNode.InnerText = field;

            appendNode = xmlHandler.GetXmlNode(parentNode, "Filter");
            appendNode.InnerText = filter;

        }

        public override String ToString()
        {
            // The text shown for this object wherever it is turned into a string; it is null until
            // a name has been read or set.
            return name;
        }

        /// <summary>
        /// 是否将Propertype设为ReadOnly
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Covers Name, Field and Filter only; Class_class is never locked by this method.
            DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Field", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Filter", isReadOnly);
        }
    }

    /// <summary>
    /// Form信息
    /// </summary>
    public class FormInfo : IXmlObject
    {
        // Form的ID号
        private String formID;
        #region 子控件信息
        // 子控件信息
        protected Dictionary<string, Sub> subs = new Dictionary<string, Sub>();
        #endregion

        // 组合模型ID号
        protected String portfolioID;
        // 策略号
        protected String strategyID;
        // 版本号
        protected String versionID;
        // 是否显示Splitter
        protected Boolean showSplitter = true;
        // 是否锁死Splitter
        protected Boolean lockSplitter;

        #region WorkSapce和Form的Splitter布局
        /// <summary>
        /// WorkSapce和Form的Splitter布局
        /// </summary>
        protected SplitterWndFrames splitterWndFrames;
        /// <summary>
        /// Raw SPLITTERWNDFRAMES element last read by ReadSubXmlNode; the style path builds a
        /// SplitterWndFrames object but leaves this field unchanged.
        /// </summary>
        protected XmlNode splitterInfoXmlNode;
        #endregion


        /// <summary>
        /// Style name read from the form's CLASS element; as in ReferenceEvent it drives the style
        /// lookup in ReadSubXmlNode.
        /// </summary>
        private string class_class;
        [TypeConverter(typeof(StyleContentConverter))]
        [DisplayName("Class")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Category("Appearance")]
        [Description("样式名称")]
        public String Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public FormInfo()
        {
            this.IsClassChange = false;
            // The new Form element is created from the shared document but not appended to any
            // parent here, so it stays detached until other code inserts it.
            this.XmlNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Form");
            this.objectTreeNode = new CustomTreeNode();
            // The tree node points back to this object, which lets tree-view code reach the form
            // from the selected node.
            this.objectTreeNode.XmlObject = this;

            // Each new form gets its own seed, so default IDs differ between forms.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            // Random.Next returns a value from 0 up to int.MaxValue - 1, so the ID looks like
            // "form_" followed by up to ten digits, e.g. "form_1234567".
            this.FormID = "form_" + random.Next(); ;
        }

        /// <summary>
        /// Builds the form from an existing Form element; treeNode and treeNode_Structure are the
        /// main and structure tree parents, and treeNode_Lua may be null.
        /// </summary>
        public FormInfo(XmlNode node, CustomTreeNode treeNode, CustomTreeNode treeNode_Structure, CustomTreeNode treeNode_Lua)
        {
            this.IsClassChange = false;
            this.XmlNode = node;
            this.objectTreeNode = treeNode;
            this.objectTreeNode.XmlObject = this;
            this.objectTreeNode_Structure = treeNode_Structure;
            // When treeNode_Lua is null the Lua tree reference is not assigned here and no back
            // link to this form is set on it.
            if (treeNode_Lua != null)
            {
                this.ObjectTreeNode_Lua = treeNode_Lua;
                this.ObjectTreeNode_Lua.XmlObject = this;
            }
            // ReadSubXmlNode needs all three tree references set first, since the SUB and
            // SPLITTERWNDFRAMES cases add nodes to each of them.
            ReadSubXmlNode();
        }
        /// <summary>
        /// 对应Form节点下的所有的属性
        /// </summary>
        [Description("FORMID")]
        [XmlObjKeyField(true)]
        [Browsable(true)]
        [DisplayName("FormID")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public virtual String FormID
        {
            get { return formID; }
            set { formID = value; }
        }

        /// <summary>
        /// CombID
        /// </summary>
        [Category("Appearance")]
        [DisplayName("PortfolioID")]
        [Description("模型号:$PortfolioID表示通用的portfolioID，通用的portfolioID是从DTSClient中传入，也可以具体指定。")]
        [ReadOnly(false)]
        [Browsable(true)]
        public String PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [DisplayName("StrategyID")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Description("策略号:$StrategyID表示通用的StrategyID，通用的strategyID是从DTSClient中传入，也可以具体指定。")]
        [Browsable(true)]
        public String StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        /// <summary>
        /// CombVer
        /// </summary>
        [ReadOnly(false)]
        [DisplayName("VersionID")]
        [Category("Appearance")]

        [Description("策略版本号:$VersionID表示通用的VersionID，通用的VersionID是从DTSClient中传入，也可以具体指定。")]
        [Browsable(true)]
        public String VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        /// <summary>
        /// ShowSplitter
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [ReadOnly(false)]

        [Description("显示分割线:显示不显示splitter, 分WorkSpace和Form， 可以分别配置。1：显示； 0：不显示， 不配置默认为1。")]
        [DisplayName("ShowSplitter")]
        public Boolean ShowSplitter
        {
            get { return showSplitter; }
            set { showSplitter = value; }
        }

        /// <summary>
        /// LockSplitter
        /// </summary>
        [ReadOnly(false)]

        [Description("固定splitter,不可以拖动.可以分别配置。1：不可拖动，0：可以拖动，不配置默认为0。")]
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("LockSplitter")]
        public Boolean LockSplitter
        {
            get { return lockSplitter; }
            set { lockSplitter = value; }
        }

        /// <summary>
        /// WorkSpace和Form的Splitter布局
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public SplitterWndFrames SplitterWndFrames
        {
            get { return splitterWndFrames; }
            set { splitterWndFrames = value; }
        }
        /// <summary>
        /// WorkSpace和Form的Splitter布局
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public XmlNode SplitterInfoXmlNode
        {
            get { return splitterInfoXmlNode; }
            set { splitterInfoXmlNode = value; }
        }
        /// <summary>
        /// SPLITTERWNDID
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        public Dictionary<String, Sub> Subs
        {
            get { return subs; }
            set { subs = value; }
        }

        /// <summary>
        /// 读取子节点
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // 判断XmlNode是否为空
            if (this.XmlNode == null) return;

            // 设置所有属性为不只读
            SetPropertiesReadOnly(false);
            // 遍历XmlNode的各个子节点，并按需求设置字符串中对应的值
            foreach (XmlNode nodeInfo in this.XmlNode.ChildNodes)
            {
                String upperName = nodeInfo.Name.ToUpper();
                String valueStr = nodeInfo.InnerText.Trim();
                if (valueStr.StartsWith("\n"))
                {
                    valueStr = valueStr.Substring(1);
                }
                switch (upperName)
                {
                    // 模型号
                    case "PORTFOLIOID":
                        // Simple values go straight to the backing fields, bypassing the property
                        // setters, while FORMID below goes through the FormID property, which
                        // subclasses may override.
                        this.portfolioID = valueStr;
                        this.objectTreeNode.Nodes.Add("PortfolioID");
                        break;
                    // 策略号
                    case "STRATEGYID":
                        this.strategyID = valueStr;
                        this.objectTreeNode.Nodes.Add("StrategyID");
                        break;
                    // 版本号
                    case "VERSIONID":
                        this.versionID = valueStr;
                        this.objectTreeNode.Nodes.Add("VersionID");
                        break;
                    // 是否显示Splitter
                    case "SHOWSPLITTER":
                        // True only when DTSTools.ConvertToInt returns 1; the 1 passed as second
                        // argument is its fallback, so "1" shows the splitter and "0" hides it.
                        this.showSplitter = (DTSTools.ConvertToInt(valueStr, 1) == 1) ? true : false;
                        this.objectTreeNode.Nodes.Add("ShowSplitter");
                        break;
                    // Form名称
                    case "FORMID":
                        // FormID can appear before or after the SUB elements; the loop after this
                        // switch hands the final value to the children, so element order does not
                        // matter for them.
                        this.FormID = valueStr;
                        this.objectTreeNode.Nodes.Add("FormID");
                        break;
                    // 是否锁死Splitter
                    case "LOCKSPLITTER":
                        // LockSplitter uses the same test as ShowSplitter, including a fallback
                        // argument of 1.
                        this.lockSplitter = (DTSTools.ConvertToInt(valueStr, 1) == 1) ? true : false;
                        this.objectTreeNode.Nodes.Add("LockSplitter");
                        break;
                    // WorkSpace内部的子控件
                    case "SUB":
                        // Each Sub gets three parallel nodes: one in the main tree, one in the
                        // structure tree that points back to the main one through
                        // XmlTreeViewNode4Structure, and one in the Lua tree.
                        CustomTreeNode treeNode1 = new CustomTreeNode("Sub");
                        this.objectTreeNode.Nodes.Add(treeNode1);
                        CustomTreeNode treeNode1_Structure = new CustomTreeNode("Sub");
                        treeNode1_Structure.XmlTreeViewNode4Structure = treeNode1;
                        this.objectTreeNode_Structure.Nodes.Add(treeNode1_Structure);
                        CustomTreeNode treeNode1_Lua = new CustomTreeNode("Sub");
                        this.ObjectTreeNode_Lua.Nodes.Add(treeNode1_Lua);
                        // The Sub reads its own element in its constructor, so SplitterWndID is
                        // known right after this call. subs is keyed by that ID: a second Sub with
                        // the same ID replaces the first in the dictionary, while the tree nodes
                        // added for the first remain.
                        Sub subInfo = new Sub(nodeInfo, treeNode1, treeNode1_Structure, treeNode1_Lua);
                        // 键为splitterWndID
                        subs[subInfo.SplitterWndID] = subInfo;
                        subs[subInfo.SplitterWndID] = subInfo;
                        break;
                    // WorkSapce和Form的Splitter布局
                    case "SPLITTERWNDFRAMES":
                        CustomTreeNode treeNode2 = new CustomTreeNode("SplitterWndFrames");
                        this.objectTreeNode.Nodes.Add(treeNode2);
                        CustomTreeNode treeNode2_Structure = new CustomTreeNode("SplitterWndFrames");
                        treeNode2_Structure.XmlTreeViewNode4Structure = treeNode2;
                        this.objectTreeNode_Structure.Nodes.Add(treeNode2_Structure);
                        // Each SPLITTERWNDFRAMES element builds a new layout object, so with
                        // several of them only the last is kept; it gets no Lua tree node, unlike
                        // a Sub.
                        splitterWndFrames = new SplitterWndFrames(nodeInfo, treeNode2, treeNode2_Structure);
                        // The raw element is kept so the layout can be rebuilt from it later.
                        this.splitterInfoXmlNode = nodeInfo;
                        break;
                    case "CLASS":
                        if (IsClassChange == false)
                        {
                            this.Class_class = valueStr;
                            this.objectTreeNode.Nodes.Add("Class");

                            // Same style lookup as in ReferenceEvent: a found style overwrites
                            // fields read so far and marks them read-only.
                            XmlNode styleObjectNode = Tools.AppendStyleToXml(valueStr);
                            if (styleObjectNode != null)
                            {
                                this.StyleObjectXmlNode = styleObjectNode;
                                this.ReadStyleXmlNode();
                            }
                            
                        }
                        break;
                    default:
                        break;
                }
            }

            // 设置所属WorkSpace或Form的ID
            if (splitterWndFrames != null)
            {
                // Runs after the loop so the children see the final FormID. Example:
                // <Form><Sub/><FormID>f1</FormID></Form> builds the Sub before f1 is read, and
                // this step then sets its WorkSpaceOrFormID to "f1".
                splitterWndFrames.WorkSpaceOrFormID = formID;
            }
            // 设置所属WorkSpace或Form的ID
            foreach (Sub subInfo in subs.Values)
            {
                subInfo.WorkSpaceOrFormID = formID;
            }
        }

        /// <summary>
        ///  设置默认值
        /// </summary>
        /// <param name="objParam"></param>
        public override void SetDefaultValue(object objParam)
        {
        }

        /// <summary>
        /// 将控件属性原样写回Xml
        /// </summary>
        public override void WriteXmlNode()
        {
        }
        /// <summary>
        /// 读取样式节点
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Does nothing when no style node is set. Unlike ReadStyleXmlNode in ReferenceEvent, a
            // style here can also contain SUB and SPLITTERWNDFRAMES elements, which add real
            // children.
            if (this.styleObjectXmlNode == null) return;
            // 遍历XmlNode的各个子节点，并按需求设置字符串中对应的值
            foreach (XmlNode nodeInfo in this.styleObjectXmlNode.ChildNodes)
            {
                String upperName = nodeInfo.Name.ToUpper();
                String valueStr = nodeInfo.InnerText.Trim();
                if (valueStr.StartsWith("\n"))
                {
                    valueStr = valueStr.Substring(1);
                }
                switch (upperName)
                {
                    // 模型号
                    case "PORTFOLIOID":
                        // Style values overwrite the fields taken from the form's own XML, since
                        // this is called from the CLASS case after those earlier elements were
                        // read.
                        this.portfolioID = valueStr;
                        if (this.objectTreeNode.Nodes.Find("PortfolioID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("PortfolioID");
                        }
                        // Locking happens after the value is assigned, so the property shows the
                        // style's value and cannot be edited in the grid.
                        DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                        break;
                    // 策略号
                    case "STRATEGYID":
                        this.strategyID = valueStr;
                        if (this.objectTreeNode.Nodes.Find("StrategyID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("StrategyID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                        break;
                    // 版本号
                    case "VERSIONID":
                        this.versionID = valueStr;
                        if (this.objectTreeNode.Nodes.Find("VersionID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("VersionID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                        break;
                    // 是否显示Splitter
                    case "SHOWSPLITTER":
                        this.showSplitter = (DTSTools.ConvertToInt(valueStr, 1) == 1) ? true : false;
                        if (this.objectTreeNode.Nodes.Find("ShowSplitter", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ShowSplitter");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ShowSplitter", true);
                        break;
                    // Form名称
                    case "FORMID":
                        this.FormID = valueStr;
                        if (this.objectTreeNode.Nodes.Find("FormID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("FormID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "FormID", true);
                        break;
                    // 是否锁死Splitter
                    case "LOCKSPLITTER":
                        this.lockSplitter = (DTSTools.ConvertToInt(valueStr, 1) == 1) ? true : false;
                        if (this.objectTreeNode.Nodes.Find("LockSplitter", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("LockSplitter");
                        }
                        DTSTools.SetAttributeReadOnly(this, "LockSplitter", true);
                        break;
                    // WorkSpace内部的子控件
                    case "SUB":
                        // A style's Sub is added alongside the form's own Subs in every tree and
                        // is not locked; a matching SplitterWndID replaces the form's entry in
                        // subs.
                        CustomTreeNode treeNode1 = new CustomTreeNode("Sub");
                        this.objectTreeNode.Nodes.Add(treeNode1);
                        CustomTreeNode treeNode1_Structure = new CustomTreeNode("Sub");
                        treeNode1_Structure.XmlTreeViewNode4Structure = treeNode1;
                        this.objectTreeNode_Structure.Nodes.Add(treeNode1_Structure);
                        CustomTreeNode treeNode1_Lua = new CustomTreeNode("Sub");
                        this.ObjectTreeNode_Lua.Nodes.Add(treeNode1_Lua);
                        Sub subInfo = new Sub(nodeInfo, treeNode1, treeNode1_Structure, treeNode1_Lua);
                        // 键为splitterWndID
                        subs[subInfo.SplitterWndID] = subInfo;
                        break;
                    // WorkSapce和Form的Splitter布局
                    case "SPLITTERWNDFRAMES":
                        CustomTreeNode treeNode2 = new CustomTreeNode("SplitterWndFrames");
                        this.objectTreeNode.Nodes.Add(treeNode2);
                        CustomTreeNode treeNode2_Structure = new CustomTreeNode("SplitterWndFrames");
                        treeNode2_Structure.XmlTreeViewNode4Structure = treeNode2;
                        this.objectTreeNode_Structure.Nodes.Add(treeNode2_Structure);
                        // Replaces any layout built from the form's own XML, but
                        // SplitterInfoXmlNode still points at the form's element, not at the
                        // style's.
                        splitterWndFrames = new SplitterWndFrames(nodeInfo, treeNode2, treeNode2_Structure);
                        break;
                    default:
                        break;
                }
            }

            // 设置所属WorkSpace或Form的ID
            if (splitterWndFrames != null)
            {
                // Repeated here because the style may have changed FormID or added children after
                // ReadSubXmlNode already stamped the ID.
                splitterWndFrames.WorkSpaceOrFormID = formID;
            }
            // 设置所属WorkSpace或Form的ID
            foreach (Sub subInfo in subs.Values)
            {
                subInfo.WorkSpaceOrFormID = formID;
            }
        }
        /// <summary>
        /// 是否将Propertype设为ReadOnly
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Covers all six scalar properties; Class_class is never locked by this method, and
            // SetAttributesReadOnly calls it first with false to unlock everything.
            DTSTools.SetAttributeReadOnly(this, "PortfolioID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "StrategyID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VersionID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShowSplitter", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FormID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LockSplitter", isReadOnly);
        }

        /// <summary>
        /// 获取关键属性的值(通常为IMDataObject的名称)
        /// </summary>
        /// <returns></returns>
        public override String GetKeyValue4Display()
        {
            // FormID is also the property marked with XmlObjKeyField, so the key shown and the key
            // field are the same value.
            return formID;
        }

        public void ReloadSplitter4TreeView(string id)
        {
            // XPath names are case-sensitive, so only a child spelled exactly splitterWndFrames is
            // found, while ReadSubXmlNode accepted any casing; with no match nothing is rebuilt.
            XmlNode xmlNode = this.XmlNode.SelectSingleNode("./splitterWndFrames");
            if (xmlNode != null)
            {
                CustomTreeNode treeNode1 = null;
                CustomTreeNode treeNode1_Structure = null;
                foreach (TreeNode node in this.objectTreeNode.Nodes)
                {
                    // Matches the first child whose text contains "splitterwndframes" in any case,
                    // e.g. "SplitterWndFrames".
                    if (node is CustomTreeNode && node.Text.ToLower().IndexOf("splitterWndFrames".ToLower()) >= 0)
                    {
                        treeNode1 = node as CustomTreeNode;
                        // The structure-tree node is reached through the XmlObject attached to the
                        // main tree node.
                        treeNode1_Structure = treeNode1.XmlObject.ObjectTreeNode_Structure;
                        break;
                    }
                }
                // Both subtrees are emptied first; the SplitterWndFrames constructor adds fresh
                // nodes, and without clearing the old ones would remain next to them.
                treeNode1.Nodes.Clear();
                treeNode1_Structure.Nodes.Clear();
                // The new layout replaces the field, so code holding the old SplitterWndFrames
                // instance keeps a copy no longer linked to this form.
                splitterWndFrames = new SplitterWndFrames(xmlNode, treeNode1, treeNode1_Structure);
                // Uses the id argument rather than formID, so a caller can assign an ID that
                // differs from the current FormID.
                this.splitterWndFrames.WorkSpaceOrFormID = id;
                if (treeNode1.TreeView != null)
                {
                    treeNode1.TreeView.Refresh();
                }
                // The structure node is refreshed only while it is attached to a TreeView.
                if (treeNode1_Structure.TreeView != null)
                {
                    treeNode1_Structure.TreeView.Refresh();
                }
                // Runs after rebuilding so the newly created nodes in both trees are included.
                Tools.TraverseAndSetKeyName(treeNode1);
                Tools.TraverseAndSetKeyName(treeNode1_Structure);
            }
            
        }
        #region 专门设置Form的Attributes是否只读，对于样式中有的Attributes设置为只读
        /// <summary>
        /// Reapplies the style's scalar values and read-only flags without touching any tree node,
        /// so it can be called repeatedly; SUB and SPLITTERWNDFRAMES in the style are ignored here.
        /// </summary>
        public void SetAttributesStyleReadOnly()
        {
            if (this.styleObjectXmlNode == null) return;
            // 遍历XmlNode的各个子节点，并按需求设置字符串中对应的值
            foreach (XmlNode nodeInfo in this.styleObjectXmlNode.ChildNodes)
            {
                String upperName = nodeInfo.Name.ToUpper();
                String valueStr = nodeInfo.InnerText.Trim();
                if (valueStr.StartsWith("\n"))
                {
                    valueStr = valueStr.Substring(1);
                }
                switch (upperName)
                {
                    // 模型号
                    case "PORTFOLIOID":
                        // Values are reassigned from the style as well, so edits made while the
                        // property was unlocked are replaced by the style's value.
                        this.portfolioID = valueStr;
                        DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                        break;
                    // 策略号
                    case "STRATEGYID":
                        this.strategyID = valueStr;
                        DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                        break;
                    // 版本号
                    case "VERSIONID":
                        this.versionID = valueStr;
                        DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                        break;
                    // 是否显示Splitter
                    case "SHOWSPLITTER":
                        this.showSplitter = (DTSTools.ConvertToInt(valueStr, 1) == 1) ? true : false;
                        DTSTools.SetAttributeReadOnly(this, "ShowSplitter", true);
                        break;
                    // Form名称
                    case "FORMID":
                        this.FormID = valueStr;
                        DTSTools.SetAttributeReadOnly(this, "FormID", true);
                        break;
                    // 是否锁死Splitter
                    case "LOCKSPLITTER":
                        this.lockSplitter = (DTSTools.ConvertToInt(valueStr, 1) == 1) ? true : false;
                        DTSTools.SetAttributeReadOnly(this, "LockSplitter", true);
                        break;
                    default:
                        break;
                }
            }
        }

        public void SetAttributesReadOnly(bool readOnly)
        {
            // Order matters: first unlock all six properties, then set FormID from the argument,
            // then let the style lock what it defines. So style locks win; with readOnly false and
            // a style holding FORMID, FormID still ends read-only.
            this.SetPropertiesReadOnly(false);
            DTSTools.SetAttributeReadOnly(this, "FormID", readOnly);
            this.SetAttributesStyleReadOnly();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            // Each Sub is disposed before the dictionary is cleared, then the base class disposes
            // its own state.
            if (subs != null)
            {
                foreach (Sub eachSub in subs.Values)
                {
                    eachSub.Dispose();
                }
                subs.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
