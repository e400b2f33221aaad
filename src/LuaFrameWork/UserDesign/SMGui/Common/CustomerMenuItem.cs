/*
 * Holds the settings of one workspace menu item and carries them between fields, the property grid
 * and XML. The node constructor stores the element in an and the tree node, then starts the
 * inherited read. ReadValue handles one upper-case tag at a time and converts the integer tags,
 * the 0/1 flag and the color text into fields. WriteXmlNode copies every field back onto the
 * element held in an, under mixed-case child names. While an is null it does nothing, and
 * SetDefaultValue is the path that creates the element for an item built without XML.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 工作区菜单事件列表中的一个菜单项：名称、文字、图标、分组与顺序，以及点击时执行的 Lua。
    /// </summary>
    [Serializable]
    public class CustomerMenuItem : IXmlObject
    {
        /// <summary>
        /// Every field starts as empty text, 0, false or Color.Empty. An item made with the
        /// parameterless constructor therefore writes empty strings, "0" for the numbers and the
        /// flag, and whatever ColorHandler.WriteColor gives for Color.Empty.
        /// </summary>
        private string m_name = string.Empty;
        private string m_menuItemText = string.Empty;
        private string m_icon = string.Empty;
        private string m_onclick = string.Empty;
        private int m_groupID = 0;
        private int m_parentItemID = 0;
        private int m_orderNO = 0;
        private Color m_bgcolor = Color.Empty;
        private bool m_isNeedDropIcon = false;
        private string m_actionFilter = string.Empty;

        /// <summary>
        /// Leaves an unset, and WriteXmlNode returns without writing while an is null.
        /// </summary>
        public CustomerMenuItem()
        {
            IsClassChange = false;
        }

        public CustomerMenuItem(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Name is the field marked as the key, and GetKeyValue4Display also returns it, so an item
        /// with an empty Name shows as empty text.
        /// </summary>
        [Category("Appearance"), DisplayName("Name"), Description("菜单项名称"), ReadOnly(false), Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [Category("Appearance"), DisplayName("MenuItemText"), Description("菜单项文字"), ReadOnly(false), Browsable(true)]
        public string MenuItemText
        {
            get { return m_menuItemText; }
            set { m_menuItemText = value; }
        }

        [Category("Appearance"), DisplayName("Icon"), Description("图标"), ReadOnly(false), Browsable(true)]
        public string Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        [Category("Action"), DisplayName("Onclick"), Description("点击时执行的 Lua 函数"), ReadOnly(false), Browsable(true)]
        public string Onclick
        {
            get { return m_onclick; }
            set { m_onclick = value; }
        }

        [Category("Appearance"), DisplayName("GroupID"), Description("分组"), ReadOnly(false), Browsable(true)]
        public int GroupID
        {
            get { return m_groupID; }
            set { m_groupID = value; }
        }

        [Category("Appearance"), DisplayName("ParentItemID"), Description("父菜单项编号"), ReadOnly(false), Browsable(true)]
        public int ParentItemID
        {
            get { return m_parentItemID; }
            set { m_parentItemID = value; }
        }

        [Category("Appearance"), DisplayName("OrderNO"), Description("顺序"), ReadOnly(false), Browsable(true)]
        public int OrderNO
        {
            get { return m_orderNO; }
            set { m_orderNO = value; }
        }

        [Category("Appearance"), DisplayName("Bgcolor"), Description("背景色"), ReadOnly(false), Browsable(true)]
        public Color Bgcolor
        {
            get { return m_bgcolor; }
            set { m_bgcolor = value; }
        }

        [Category("Appearance"), DisplayName("IsNeedDropIcon"), Description("是否显示下拉图标"), ReadOnly(false), Browsable(true)]
        public bool IsNeedDropIcon
        {
            get { return m_isNeedDropIcon; }
            set { m_isNeedDropIcon = value; }
        }

        [Category("Action"), DisplayName("ActionFilter"), Description("动作过滤条件"), ReadOnly(false), Browsable(true)]
        public string ActionFilter
        {
            get { return m_actionFilter; }
            set { m_actionFilter = value; }
        }

        /// <summary>One child element, from the object's own element or (fromStyle) from its style.</summary>
        protected override bool ReadValue(string name, string text, bool fromStyle)
        {
            // Names are compared only in upper case, so NAME matches and Name does not. MarkRead
            // is given the property's own spelling, such as "MenuItemText", rather than the tag.
            switch (name)
            {
                case "NAME":
                    m_name = text;
                    MarkRead("Name", fromStyle);
                    return true;
                case "MENUITEMTEXT":
                    m_menuItemText = text;
                    MarkRead("MenuItemText", fromStyle);
                    return true;
                case "ICON":
                    m_icon = text;
                    MarkRead("Icon", fromStyle);
                    return true;
                case "ONCLICK":
                    m_onclick = text;
                    MarkRead("Onclick", fromStyle);
                    return true;
                case "GROUPID":
                    // GroupID, ParentItemID and OrderNO all use DTSTools.ConvertToInt with 0
                    // passed as the fallback, so "3" gives 3.
                    m_groupID = DTSTools.ConvertToInt(text, 0);
                    MarkRead("GroupID", fromStyle);
                    return true;
                case "PARENTITEMID":
                    m_parentItemID = DTSTools.ConvertToInt(text, 0);
                    MarkRead("ParentItemID", fromStyle);
                    return true;
                case "ORDERNO":
                    m_orderNO = DTSTools.ConvertToInt(text, 0);
                    MarkRead("OrderNO", fromStyle);
                    return true;
                case "BGCOLOR":
                    // The color text is parsed by ColorHandler.GetColor and written back by
                    // ColorHandler.WriteColor, so the stored form is whatever those two helpers
                    // agree on.
                    m_bgcolor = ColorHandler.GetColor(text);
                    MarkRead("Bgcolor", fromStyle);
                    return true;
                case "ISNEEDDROPICON":
                    // True only when the text converts to exactly 1. "1" gives true, while "2" or
                    // "true" give false. WriteXmlNode saves the flag as "1" or "0", so a saved
                    // value reads back unchanged.
                    m_isNeedDropIcon = DTSTools.ConvertToInt(text, 0) == 1;
                    MarkRead("IsNeedDropIcon", fromStyle);
                    return true;
                case "ACTIONFILTER":
                    m_actionFilter = text;
                    MarkRead("ActionFilter", fromStyle);
                    return true;
            }
            // An unrecognised name leaves every field as it was and reports false.
            return false;
        }

        /// <summary>建 menuItem 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("menuItem", objParam);
        }

        public override void WriteXmlNode()
        {
            // With no element there is nowhere to write, so nothing is saved.
            if (an == null)
            {
                return;
            }
            // Each SetXmlNodeValue call takes the element, a mixed-case child name and the text.
            // Upper-cased, these names equal the tags ReadValue matches.
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "Name", m_name);
            handler.SetXmlNodeValue(an, "MenuItemText", m_menuItemText);
            handler.SetXmlNodeValue(an, "Icon", m_icon);
            handler.SetXmlNodeValue(an, "Onclick", m_onclick);
            // Numbers are written with ToString, so 0 is saved as "0" rather than as empty text.
            handler.SetXmlNodeValue(an, "GroupID", m_groupID.ToString());
            handler.SetXmlNodeValue(an, "ParentItemID", m_parentItemID.ToString());
            handler.SetXmlNodeValue(an, "OrderNO", m_orderNO.ToString());
            handler.SetXmlNodeValue(an, "Bgcolor", ColorHandler.WriteColor(m_bgcolor));
            handler.SetXmlNodeValue(an, "IsNeedDropIcon", m_isNeedDropIcon ? "1" : "0");
            handler.SetXmlNodeValue(an, "ActionFilter", m_actionFilter);
        }

        /// <summary>
        /// Returns Name as it stands, with no fallback when it is empty.
        /// </summary>
        public override string GetKeyValue4Display()
        {
            return m_name;
        }
    }
}
