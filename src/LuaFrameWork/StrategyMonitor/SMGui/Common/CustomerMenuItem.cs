/*
 * Describes one menu entry, with its name, caption, group, parent, order, icon, click text,
 * background colour, action filter and ActionReceiver, read from one XML element. The XML
 * constructor stores the element and its guid, then calls ReadSubXmlNode. That method passes the
 * element to StyleHandler.AppendStyleToXml, then maps each child by upper-cased name and trimmed
 * text onto a property. Numeric children fall back to 0 when they do not parse, and ACTIONRECEIVER
 * is handed whole to a new ActionReceiver. Unknown children, plus blank ones under
 * BaseForm.OptimizeFlag, are removed from the element.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class CustomerMenuItem : IXmlObject
    {
        private int groupID;//分组Id
        /// <summary>
        /// Filled from PARENTITEMID, and 0 when that child is missing or its text does not parse as
        /// an int.
        /// </summary>
        private int parentItemID;//父节点id
        private Image icon;//配套菜单文字的图标
        /// <summary>
        /// ReadSubXmlNode changes this only for an ISNEEDDROPICON value of exactly "0" or "1";
        /// otherwise it keeps false or its earlier value.
        /// </summary>
        private bool isNeedDropIcon;//是否需要拉伸图标
        private int orderNO;//排序
        private ActionReceiver actionReceiver;//执行动作对象
        private bool isAdd=false;//是否复制添加
        private XmlNode objectXmlNode;

        //菜单子项集合
        public ToolStripItemCollection Items;

        public CustomerMenuItem()
        {

        }
        /// <summary>
        /// Stores the guid before reading, because the style call and the ActionReceiver child both
        /// receive it.
        /// </summary>
        public CustomerMenuItem(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }
        #region 变量区
        private string objectGuid = string.Empty;
        private string name = string.Empty;
        private string menuItemText = string.Empty;
        private string onclick = string.Empty;
        /// <summary>
        /// Starts as Color.Empty; unlike the other readers here, no default colour is pruned from
        /// the XML.
        /// </summary>
        private Color bgcolor = Color.Empty;
        private string actionFilter = string.Empty;
        #endregion

        #region 属性区
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [DisplayName("菜单标题")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public string MenuItemText
        {
            get { return menuItemText; }
            set { menuItemText = value; }
        }
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("组编号")]
        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("父节点编号")]
        public int ParentItemID
        {
            get { return parentItemID; }
            set { parentItemID = value; }
        }
        [Browsable(true)]
        [Description("")]
        [DisplayName("选项配套图片")]
        [Category("Appearance")]
        public Image Icon
        {
            get { return icon; }
            set { icon = value; }
        }
        [Description("")]
        [Browsable(true)]
        [DisplayName("绑定事件字段")]
        [Category("Appearance")]
        public string Onclick
        {
            get { return onclick; }
            set { onclick = value; }
        }
        [Description("")]
        [Browsable(true)]
        [DisplayName("选项背景色")]
        [Category("Appearance")]
        public Color Bgcolor
        {
            get { return bgcolor; }
            set { bgcolor = value; }
        }
        public bool IsNeedDropIcon
        {
            get { return isNeedDropIcon; }
            set { isNeedDropIcon = value; }
        }
        [Description("")]
        [Browsable(true)]
        [DisplayName("序号")]
        [Category("Appearance")]
        public int OrderNO
        {
            get { return orderNO; }
            set { orderNO = value; }
        }
        [Browsable(true)]
        [Description("")]
        [DisplayName("动作过滤条件")]
        [Category("Appearance")]
        public string ActionFilter
        {
            get { return actionFilter; }
            set { actionFilter = value; }
        }
        [Browsable(false)]
        public ActionReceiver ActionReceiver
        {
            get { return actionReceiver; }
            set { actionReceiver = value; }
        }
        public bool IsAdd
        {
            get { return isAdd; }
            set { isAdd = value; }
        }
        #endregion

        #region 成员方法区
        /// <summary>
        /// 读取xml对象的子节点
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Without an element nothing is read, so Icon and ActionReceiver stay null.
            if (objectXmlNode == null) { return; }
            List<XmlNode> optimizeList = new List<XmlNode>();

            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler sh = LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance();
            sh.AppendStyleToXml(objectXmlNode,objectGuid);

            string name;
            string value;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                name = node.Name.ToUpper();
                // Values are trimmed first, so a whitespace-only child reads as empty.
                value = node.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }

                switch (name)
                {
                    case "ISNEEDDROPICON":
                        // Any other text, such as "true" or "yes", reaches neither branch.
                        if (value == "0")
                            IsNeedDropIcon = false;
                        else if (value == "1")
                            IsNeedDropIcon = true;
                        break;
                    case "NAME":
                        Name = value;
                        break;
                    case "MENUITEMTEXT":
                        MenuItemText = value;
                        break;
                    case "ICON":
                        // Fixed keys select embedded resources: "Pic1" to "Pic3" are converted
                        // with ToBitmap, "4" is assigned as it is, and an empty or unknown key
                        // leaves Icon unchanged. Keys are case-sensitive, so "pic1" sets nothing.
                        switch (value.Trim())
                        {
                            case "":
                                break;
                            case "Pic1":
                                Icon = LuaFrameWork.Properties.Resources.DTSClient_Client_Login_XC_Index.ToBitmap();
                                break;
                            case "Pic2":
                                Icon = LuaFrameWork.Properties.Resources.DTSClient_Client_Login_SX.ToBitmap();
                                break;
                            case "Pic3":
                                Icon = LuaFrameWork.Properties.Resources.DTSClient_Client_Login_KIIIK.ToBitmap();
                                break;
                            case "4":
                                Icon = LuaFrameWork.Properties.Resources.code_redu;
                                break;

                        }
                        break;
                    case "ONCLICK":
                        Onclick = value;
                        break;
                    case "GROUPID":
                        // int.TryParse writes 0 on failure, so "12" gives 12 while "12a" or an
                        // empty value gives 0; the result is always assigned, overwriting any
                        // earlier GroupID.
                        int groupID = 0;
                        int.TryParse(value,out groupID);
                        GroupID = groupID;
                        break;
                    case "BGCOLOR":
                        // The converted colour is kept without any default comparison, so a
                        // BGCOLOR child is pruned only when its text is blank.
                        this.Bgcolor = ColorHandler.GetColor(value); break;
                    case "PARENTITEMID":
                        // The local ParentItemID shadows the property, so the result is written
                        // straight to the field; "x" gives 0.
                        int ParentItemID = 0;
                        int.TryParse(value, out ParentItemID);
                        this.parentItemID =ParentItemID;
                        break;
                    case "ORDERNO":
                        // The local OrderNO shadows the property, hence this.OrderNO to reach the
                        // setter; an unparsable value gives 0.
                        int OrderNO = 0;
                        int.TryParse(value, out OrderNO);
                        this.OrderNO =OrderNO;
                        break;
                    case "ACTIONFILTER":
                        ActionFilter = value;
                        break;
                    case "ACTIONRECEIVER":
                        // The whole child node, not its text, goes to ActionReceiver together with
                        // this item's guid.
                        this.ActionReceiver = new ActionReceiver(node, this.objectGuid);
                        break;
                    // CLASS is matched only so the default branch keeps it.
                    case "CLASS":
                        break;
                    // Any other element is queued for removal whether or not OptimizeFlag is set;
                    // comments are kept, and Contains avoids duplicates.
                    default:
                        if (node.NodeType != XmlNodeType.Comment && !optimizeList.Contains(node))
                            optimizeList.Add(node);
                        break;
                }
                // With OptimizeFlag set, a blank child is removed as well, even if a case above
                // already read it.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    if (!optimizeList.Contains(node))
                    {
                        optimizeList.Add(node);
                    }
                }
            }

            // Removal runs after the loop, since removing from ChildNodes inside the foreach would
            // disturb the enumeration and skip nodes.
            foreach (XmlNode node in optimizeList)
            {
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置xml子节点的默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 将属性对象写入xml节点树中
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 将属性对象的性能更新到xml对象树中
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [Browsable(false)]
        public System.Xml.XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }
            set
            {
                objectXmlNode = value;
            }
        }

        #endregion

    }
}
