/*
 * Holds one configurable action, bound to an XML element in an and shown as labelled child nodes
 * of objectTreeNode. The XML constructor stores both and calls ReadSubXmlNode, which copies each
 * known child element into a property. A CLASS element fetches a style node through
 * AppendStyleToXml and applies it at once with ReadStyleXmlNode, which overwrites values and locks
 * them read-only. WriteXmlNode later pushes edited values back into an and lets RightMenuItem and
 * ActionReceiver write their own elements. SetDefaultValue and SetGraphDefaultValue instead build
 * a fresh element with default children.
 */
using System;
using System.Xml;
using System.ComponentModel;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using UserDesign.SMGui.Common;
using System.Drawing.Design;

namespace UserDesign.SMGui.Common
{
    [Serializable()]
    public class CommonAction : IXmlObject
	{
        private string actionName;
        private string actionType;
        private string field;
        private string actionFilter;
        private string vkKey;
        /// <summary>
        /// Starts as an empty string while the other text fields start null, so WriteXmlNode passes
        /// an empty ExecuteLua unless one was read or set.
        /// </summary>
        private string executeLua = string.Empty;
        /// <summary>
        /// Null until a RIGHTMENUITEM element is read or a default setup runs; WriteXmlNode skips
        /// it while null.
        /// </summary>
        private RightMenuItem rightMenuItem; 
        /// <summary>
        /// Same lifecycle as rightMenuItem, filled from an ACTIONRECEIVER element or a default
        /// setup.
        /// </summary>
        private ActionReceiver actionReceiver;
        /// <summary>
        /// Style name from a CLASS element. SetPropertiesReadOnly never locks it, and
        /// ReadStyleXmlNode never sets it.
        /// </summary>
        private string class_class;


        /// <summary>
        /// Leaves an and objectTreeNode unset; SetDefaultValue or SetGraphDefaultValue builds the
        /// element.
        /// </summary>
        public CommonAction()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// Both fields must be assigned before ReadSubXmlNode, which reads the children of an and
        /// adds nodes under objectTreeNode. IsClassChange is cleared first so that a CLASS element
        /// is applied rather than skipped.
        /// </summary>
        public CommonAction(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        #region 属性

        #region Name

        /// <summary>
        /// Unlike ActionName, whose setter only changes the field, this setter also writes the new
        /// text into the ActionName child at once. WriteXmlNode does not write ActionName, so only
        /// this path or a default setup puts a renamed action into the XML.
        /// </summary>
        [Browsable(true)]
        public string Name
        {
            get
            {
                 return this.ActionName;
            }
            set 
            {
                // Assigning the current value again does no lookup and writes nothing.
                if (this.actionName != value)
                {
                    this.actionName = value;
                    // The node is looked up under ObjectXmlNode by name on every change rather
                    // than cached.
                    XmlHandler h = XmlHandler.GetInstance4XML();
                    XmlNode actionNameNode = h.GetXmlNode(this.ObjectXmlNode, "ActionName");
                    actionNameNode.InnerText = this.actionName;
                }
            }
        }

        #endregion

        #region ActionName

        /// <summary>
        /// 动作的名称
        /// </summary>
		[DisplayName("ActionName"),
        Browsable(true),
        ReadOnly(false),
        Description("动作的名称"),
         Category("Appearance")]
		public string ActionName
        {
            get
            {
                return this.actionName;
            }
            set
            {
                this.actionName = value;
            }
        }

        #endregion

        #region ActionType

        /// <summary>
        /// 动作的类型
        /// </summary>
		[DisplayName("ActionType"),
         Browsable(true),
         ReadOnly(false),
         TypeConverter(typeof(ActionTypeContentConverter)),
         Description("动作的类型"),
         Category("Appearance")]
		public string ActionType
        {
            get
            {
                return this.actionType;
            }
            set
            {
                this.actionType = value;
            }
        }

        #endregion

        #region Field

        /// <summary>
        /// 响应该事件的表格字段名称,如果不填任何内容表示所有字段
        /// </summary>
		[DisplayName("Field"),
         Browsable(true),
         ReadOnly(false),
         Editor(typeof(CommonActionField), typeof(UITypeEditor)),
         Description("响应该事件的表格字段名称,如果不填任何内容表示所有字段"),
         Category("Appearance")]
		public string Field
        {
            get
            {
                return this.field;
            }
            set
            {
                this.field = value;
            }
        }

        #endregion

        #region ActionFilter

        /// <summary>
        /// 动作过滤条件,当actionFilter是true时，会触发action，否则不会触发，如果为空字符串时，action总是触发，RowType为试例字段名
        /// </summary>
		[DisplayName("ActionFilter"),
         Browsable(true),
         ReadOnly(false),
         Description("动作过滤条件,当actionFilter是true时，会触发action，否则不会触发，如果为空字符串时，action总是触发，RowType为试例字段名")]
		[Category("Appearance")]
        public string ActionFilter
        {
            get
            {
                return this.actionFilter;
            }
            set
            {
                this.actionFilter = value;
            }
        }

        #endregion

        #region VkKey

        /// <summary>
        /// 快捷键
        /// </summary>
		[DisplayName("VkKey"),
         Browsable(true),
         ReadOnly(false),
         Description("快捷键"),
         Category("Appearance")]
		public string VkKey
        {
            get
            {
                return this.vkKey;
            }
            set
            {
                this.vkKey = value;
            }
        }

        #endregion

        #region RightMenuItem

        /// <summary>
        /// 右键菜单配置
        /// </summary>
		[DisplayName("RightMenuItem"),
         Browsable(true),
         ReadOnly(false),
         Description("右键菜单配置"),
         TypeConverter(typeof(ExpandableObjectConverter)),
         Category("Appearance")]
		public RightMenuItem RightMenuItem
        {
            get
            {
                return this.rightMenuItem;
            }
            set
            {
                this.rightMenuItem = value;
            }
        }

        #endregion

        #region ActionReceiver

        /// <summary>
        /// 动作接收者配置
        /// </summary>
		[DisplayName("ActionReceiver"),
         Browsable(true),
         ReadOnly(false),
         Description("动作接收者配置"),
         TypeConverter(typeof(ExpandableObjectConverter)),
         Category("Appearance")]
		public ActionReceiver ActionReceiver
        {
            get
            {
                return this.actionReceiver;
            }
            set
            {
                this.actionReceiver = value;
            }
        }
        #endregion

        #region ExecuteLua

        /// <summary>
        /// 执行Lua脚本的函数
        /// </summary>
        [ZentaTix.Admin.Windows.Module.UserDesign.Design.DisplayNameArributes("ExecuteLua"),
        Browsable(true),
        ReadOnly(false),
        Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.LuaScriptUITypeEditor), typeof(UITypeEditor)),
        ZentaTix.Admin.Windows.Module.UserDesign.Design.DescriptionArributes("执行Lua脚本的函数"),
        ZentaTix.Admin.Windows.Module.UserDesign.Design.CategoryAttributes("Appearance")]
        public string ExecuteLua
        {
            get
            {
                return this.executeLua;
            }
            set
            {
                this.executeLua = value;
            }
        }
        #endregion
      

        #region Class_class

        /// <summary>
        /// 样式名称
        /// </summary>
		[DisplayName("Class"),
         Browsable(true),
         ReadOnly(false),
         TypeConverter(typeof(StyleContentConverter)),
         Description("样式名称"),
        Category("Appearance")]
        public string Class_class
        {

            get { return class_class; }
            set
            {
                this.class_class = value;
            }
        }


        #endregion

        #endregion


        public override void ReadSubXmlNode()
        {
            // With no element to read, properties and tree stay as they are.
            if (an == null)
            {
                return;
            }
            // Unlocks all eight properties first, because an earlier style read through
            // ReadStyleXmlNode may have locked them.
            this.SetPropertiesReadOnly(false);

            string key;
            string val;

            foreach (XmlNode item in an.ChildNodes)
            {
                // Upper-casing makes element names match regardless of case, so <actionName> and
                // <ACTIONNAME> reach the same case.
                key = item.Name.ToUpper();
                // Trimming keeps surrounding whitespace and line breaks in the XML out of the
                // properties.
                val = item.InnerText.Trim();

               
                if (val.StartsWith("\n"))
                {
                    val = val.Substring(1);
                }
                switch (key)
                {
                    // Each plain element sets its property and adds a leaf tree node labelled with
                    // the property name. A repeated element sets the property again, so the last
                    // one wins, and it adds another node.
                    case "ACTIONNAME":  //动作的名称
                        this.ActionName = val;
                        objectTreeNode.Nodes.Add("ActionName");
                        break;
                    case "ACTIONTYPE":  //动作的类型
                        this.ActionType = val;
                        objectTreeNode.Nodes.Add("ActionType");
                        break;
                    case "FIELD": //响应该事件的表格字段名称,如果不填任何内容表示所有字段
                        this.Field = val;
                        objectTreeNode.Nodes.Add("Field");
                        break;
                    case "ACTIONFILTER": //动作过滤条件,当actionFilter是true时，会触发action，否则不会触发，如果为空字符串时，action总是触发，RowType为试例字段名
                        this.ActionFilter = val;
                        objectTreeNode.Nodes.Add("ActionFilter");
                        break;
                    case "VKKEY": //Vkkey    需要按下的键盘快捷键
                        this.VkKey = val;
                        objectTreeNode.Nodes.Add("VkKey");
                        break;
                    // The child tree node is created and attached first, and then passed with the
                    // XML element to build the RightMenuItem.
                    case "RIGHTMENUITEM":
                        CustomTreeNode treeNodeRightMenuItem = new CustomTreeNode("RightMenuItem");
                        this.objectTreeNode.Nodes.Add(treeNodeRightMenuItem);
                        this.RightMenuItem = new RightMenuItem(item, treeNodeRightMenuItem);
                        break;
                    case "ACTIONRECEIVER":
                        CustomTreeNode treeNodeActionReceiver = new CustomTreeNode("ActionReceiver");
                        this.objectTreeNode.Nodes.Add(treeNodeActionReceiver);
                        this.ActionReceiver = new ActionReceiver(item, treeNodeActionReceiver);
                        break;
                    case "CLASS":
                        // continue moves on to the next child element, so while IsClassChange is
                        // set the whole CLASS element, style included, is ignored.
                        if (IsClassChange)
                        {
                            continue;
                        }
                        // Class keeps its value even when no style node is found below.
                        Class_class = val;
                        objectTreeNode.Nodes.Add("Class");
                        XmlNode styleNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(val);
                        if (styleNode == null)
                        {
                            continue;
                        }
                        // Style values overwrite whatever was read before CLASS, but elements
                        // after CLASS still overwrite the style values. For example,
                        // <VkKey>A</VkKey><Class>s</Class><VkKey>B</VkKey> with a style VkKey of C
                        // ends with B, still marked read-only.
                        StyleObjectXmlNode = styleNode;
                        ReadStyleXmlNode();
                        break;
                    // ONCLICK and EXECUTELUA fill the same field under the same ExecuteLua label,
                    // so whichever comes later wins.
                    case "ONCLICK":
                    case "EXECUTELUA":
                        executeLua = val;
                        objectTreeNode.Nodes.Add("ExecuteLua");
                        break;
                    // Unknown elements are ignored and left as they are in the XML.
                    default:
                        break;
                }
            }

           
        }

        public override void SetDefaultValue(object objParam)
        {
            // Defaults to a table action. Only an XmlNode argument named tree, in any letter case,
            // switches to TreeAction; null or any other object keeps the default.
            string commonActionType = "TableAction"; //TableAction
            if (objParam != null
                && objParam is XmlNode)
            {
                XmlNode node = (XmlNode)objParam;
                if (node.Name.ToLower() == "tree")
                {//树表格
                    commonActionType = "TreeAction";
                }

            }

            // Replaces an with a new element created in the shared document; it is not attached to
            // a parent here, and objectTreeNode is not touched.
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement(commonActionType);

            // Writes an ActionName child and keeps actionName equal to the text just written.
            XmlHandler.GetInstance4XML().AppendXmlNode("ActionName", "ActionName", this.an);
            this.actionName = "ActionName";

            // Empty RightMenuItem and ActionReceiver elements are appended and bound to new
            // objects, so WriteXmlNode writes both instead of skipping them.
            XmlNode childNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("RightMenuItem");
            this.rightMenuItem = new RightMenuItem();
            this.rightMenuItem.ObjectXmlNode = childNode;
            this.an.AppendChild(childNode);


            this.actionReceiver = new ActionReceiver();
            childNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("ActionReceiver");
            this.actionReceiver.ObjectXmlNode = childNode;
            this.an.AppendChild(childNode);


        }

        /// <summary>
        /// Same setup as SetDefaultValue, but always with a GraphAction element and no argument to
        /// inspect.
        /// </summary>
        public void SetGraphDefaultValue()
        {
            string commonActionType = "GraphAction";
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement(commonActionType);

            XmlHandler.GetInstance4XML().AppendXmlNode("ActionName", "ActionName", this.an);
            this.actionName = "ActionName";

            XmlNode childNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("RightMenuItem");
            this.rightMenuItem = new RightMenuItem();
            this.rightMenuItem.ObjectXmlNode = childNode;
            this.an.AppendChild(childNode);


            this.actionReceiver = new ActionReceiver();
            childNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("ActionReceiver");
            this.actionReceiver.ObjectXmlNode = childNode;
            this.an.AppendChild(childNode);
        }

        /// <summary>
        /// Writes ActionType, ActionFilter, Field, VkKey, ExecuteLua and Class into an, then lets
        /// the receiver and the menu item write their own elements. Both stay null when the XML
        /// they were read from lacked those elements, hence the checks.
        /// </summary>
        public override void WriteXmlNode()
        {
            // ActionName is not in this list; it reaches the XML only through the Name setter or a
            // default setup.
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(this.an, "ActionType", this.ActionType);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(this.an, "ActionFilter", this.actionFilter);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(this.an, "Field", this.field);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(this.an, "VkKey", this.vkKey);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(this.an, "ExecuteLua", this.executeLua);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(this.an, "Class", this.class_class);

            if (this.actionReceiver != null)
            {
                this.actionReceiver.WriteXmlNode();
            }
            if (this.rightMenuItem != null)
            {
                this.rightMenuItem.WriteXmlNode();
            }
        }

        /// <summary>
        /// Fixed label, whatever the action's name or type.
        /// </summary>
        public override string ToString()
        {
            return "Action";
        }


        public override void ReadStyleXmlNode()
        {
            // Without a style node nothing changes and no property is locked.
            if (styleObjectXmlNode == null)
            {
                return;
            }

            string key;
            string val;

            foreach (XmlNode item in styleObjectXmlNode.ChildNodes)
            {
                key = item.Name.ToUpper();
                val = item.InnerText.Trim();

                if (val.StartsWith("\n"))
                {
                    val = val.Substring(1);
                }
                switch (key)
                {
                    // Each style element sets its property and adds the tree node only when Find
                    // reports none with that key among direct children. It then marks the property
                    // read-only in the designer, so styled values can't be edited there.
                    case "ACTIONNAME":
                        //动作的名称
                        ActionName = val;
                        if (this.objectTreeNode.Nodes.Find("ActionName", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("ActionName");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ActionName", true);
                        break;
                    case "ACTIONTYPE":  
                        ActionType = val;
                        if (this.objectTreeNode.Nodes.Find("ActionType", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("ActionType");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ActionType", true);
                        break;
                    case "FIELD": //响应该事件的表格字段名称,如果不填任何内容表示所有字段
                        Field = val;
                        if (this.objectTreeNode.Nodes.Find("Field", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Field");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Field", true);
                        break;
                    case "ACTIONFILTER": //动作过滤条件,当actionFilter是true时，会触发action，否则不会触发，如果为空字符串时，action总是触发，RowType为试例字段名
                        ActionFilter = val;
                        if (this.objectTreeNode.Nodes.Find("ActionFilter", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("ActionFilter");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ActionFilter", true);
                        break;
                    case "VKKEY": 
                        VkKey = val;
                        if (this.objectTreeNode.Nodes.Find("VkKey", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("VkKey");
                        }
                        DTSTools.SetAttributeReadOnly(this, "VkKey", true);
                        break;
                    // The first RightMenuItem tree node found is removed and replaced, and the
                    // menu item is rebuilt from the style element, discarding the one read from
                    // the action's own XML.
                    case "RIGHTMENUITEM":
                        CustomTreeNode treeNodeRightMenuItem = new CustomTreeNode("RightMenuItem");
                        if (this.objectTreeNode.Nodes.Find("RightMenuItem", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("RightMenuItem", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(treeNodeRightMenuItem);
                        this.RightMenuItem = new RightMenuItem(item, treeNodeRightMenuItem);
                        DTSTools.SetAttributeReadOnly(this, "RightMenuItem", true);
                        break;
                    case "ACTIONRECEIVER":
                        CustomTreeNode treeNodeActionReceiver = new CustomTreeNode("ActionReceiver");
                        if (this.objectTreeNode.Nodes.Find("ActionReceiver", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("ActionReceiver", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(treeNodeActionReceiver);
                        this.ActionReceiver = new ActionReceiver(item, treeNodeActionReceiver);
                        DTSTools.SetAttributeReadOnly(this, "ActionReceiver", true);
                        break;
                    // Both names set executeLua directly, bypassing the ExecuteLua setter.
                    case "ONCLICK":
                    case "EXECUTELUA":
                        executeLua = val;
                        if (this.objectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("ExecuteLua");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                        break;
                    // CLASS falls here too, so a style's own CLASS element is not followed.
                    default:
                        break;
                }
            }
        }

        

        /// <summary>
        /// Toggles the designer read-only flag on eight properties; Name and Class_class are not
        /// among them.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "ActionName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ActionType", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Field", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ActionFilter", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VkKey", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RightMenuItem", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ActionReceiver", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);
        }
	} 
}
