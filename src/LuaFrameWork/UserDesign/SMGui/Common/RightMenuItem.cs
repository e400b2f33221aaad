/*
 * Holds how one action appears in a context menu and on a toolbar, as six values kept in child
 * elements of an XML element. Loading goes through ReadValue, which fills the fields directly,
 * while the public setters raise PropertyChanged so bound views can refresh. WriteXmlNode writes
 * all six values back as text, with ShowInMenu as "1" or "0" so it reads back the same way. The
 * XML-node constructor stores the node and tree node before it calls ReadSubXmlNode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 动作在右键菜单与工具条上的样子：文字、图标、显示方式、分组与顺序。改动时通知（工具条据此刷新）。
    /// </summary>
    [Serializable]
    public class RightMenuItem : IXmlObject, INotifyPropertyChanged
    {
        private string m_menuItemText = string.Empty;
        private string m_icon = string.Empty;
        private string m_displayStyle = string.Empty;
        private bool m_showInMenu = false;
        private int m_groupID = 0;
        private int m_orderNO = 0;

        /// <summary>
        /// The event's backing field is skipped by binary serialization, so subscribers are not
        /// serialized along with the item, and the event is null on a deserialized copy until
        /// something subscribes again.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            // Raises the event only when at least one handler is attached. The setters call this
            // even when the new value equals the old one, so handlers can see repeated
            // notifications.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public RightMenuItem()
        {
            IsClassChange = false;
        }

        public RightMenuItem(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("MenuItemText"), Description("菜单项或工具条按钮的文字"), ReadOnly(false), Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string MenuItemText
        {
            get { return m_menuItemText; }
            set { m_menuItemText = value; OnPropertyChanged("MenuItemText"); }
        }

        [Category("Appearance"), DisplayName("Icon"), Description("图标文件名"), ReadOnly(false), Browsable(true)]
        public string Icon
        {
            get { return m_icon; }
            set { m_icon = value; OnPropertyChanged("Icon"); }
        }

        [Category("Appearance"), DisplayName("DisplayStyle"), Description("显示方式：Text、Image 或 ImageAndText"), ReadOnly(false), Browsable(true)]
        public string DisplayStyle
        {
            get { return m_displayStyle; }
            set { m_displayStyle = value; OnPropertyChanged("DisplayStyle"); }
        }

        [Category("Appearance"), DisplayName("ShowInMenu"), Description("是否显示在右键菜单中"), ReadOnly(false), Browsable(true)]
        public bool ShowInMenu
        {
            get { return m_showInMenu; }
            set { m_showInMenu = value; OnPropertyChanged("ShowInMenu"); }
        }

        [Category("Appearance"), DisplayName("GroupID"), Description("工具条上的分组"), ReadOnly(false), Browsable(true)]
        public int GroupID
        {
            get { return m_groupID; }
            set { m_groupID = value; OnPropertyChanged("GroupID"); }
        }

        [Category("Appearance"), DisplayName("OrderNO"), Description("组内的顺序"), ReadOnly(false), Browsable(true)]
        public int OrderNO
        {
            get { return m_orderNO; }
            set { m_orderNO = value; OnPropertyChanged("OrderNO"); }
        }

        /// <summary>One child element, from the object's own element or (fromStyle) from its style.</summary>
        protected override bool ReadValue(string name, string text, bool fromStyle)
        {
            // The case labels are upper case, so the caller must pass an upper-cased name. A name
            // that matches none of the six returns false and leaves every field unchanged. Fields
            // are set directly, so nothing raises PropertyChanged while loading.
            switch (name)
            {
                case "MENUITEMTEXT":
                    m_menuItemText = text;
                    MarkRead("MenuItemText", fromStyle);
                    return true;
                case "ICON":
                    m_icon = text;
                    MarkRead("Icon", fromStyle);
                    return true;
                case "DISPLAYSTYLE":
                    m_displayStyle = text;
                    MarkRead("DisplayStyle", fromStyle);
                    return true;
                case "SHOWINMENU":
                    // Only text that converts to exactly 1 gives true. "0", "2", or text that does
                    // not convert (and so falls back to 0) all give false.
                    m_showInMenu = DTSTools.ConvertToInt(text, 0) == 1;
                    MarkRead("ShowInMenu", fromStyle);
                    return true;
                case "GROUPID":
                    m_groupID = DTSTools.ConvertToInt(text, 0);
                    MarkRead("GroupID", fromStyle);
                    return true;
                case "ORDERNO":
                    m_orderNO = DTSTools.ConvertToInt(text, 0);
                    MarkRead("OrderNO", fromStyle);
                    return true;
            }
            return false;
        }

        /// <summary>建 RightMenuItem 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("RightMenuItem", objParam);
        }

        public override void WriteXmlNode()
        {
            // While the item has no element there is nothing to write into, so the call does
            // nothing and the values stay only in the fields.
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "MenuItemText", m_menuItemText);
            handler.SetXmlNodeValue(an, "Icon", m_icon);
            handler.SetXmlNodeValue(an, "DisplayStyle", m_displayStyle);
            // Writing "1" or "0" matches the == 1 test in ReadValue. The element names here are
            // mixed case, and they match the upper-case labels there once the names are
            // upper-cased.
            handler.SetXmlNodeValue(an, "ShowInMenu", m_showInMenu ? "1" : "0");
            handler.SetXmlNodeValue(an, "GroupID", m_groupID.ToString());
            handler.SetXmlNodeValue(an, "OrderNO", m_orderNO.ToString());
        }

        public override string GetKeyValue4Display()
        {
            // The menu text is the label shown for this item, and it is the same property that is
            // marked as the key field.
            return m_menuItemText;
        }
    }
}
