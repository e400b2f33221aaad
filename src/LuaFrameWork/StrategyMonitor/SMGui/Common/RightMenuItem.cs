/*
 * Reads one menu entry's settings from the children of its node in the constructor, after style
 * entries are merged into that node. The values are kept as plain properties, and nothing is
 * written back. Text fields start empty and numbers start at 0, so any child left out keeps those
 * values.
 */
using System;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// The right-click menu entry of an action (RIGHTMENUITEM node): text, name, icon, display
    /// style ("IMAGE" shows the icon alone), group and order (separators between groups and
    /// orders), whether it also shows in the menu bar, and the Lua it runs.
    /// </summary>
    [Serializable]
    public class RightMenuItem : IXmlObject
    {
        private string menuItemText = string.Empty;
        private string name = string.Empty;
        private string icon = string.Empty;
        private string displayStyle = string.Empty;
        private int groupID;
        private int orderNO;
        private bool showInMenu;
        private string onClick = string.Empty;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public RightMenuItem(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            // Runs before the loop so that any children the style appends are read as well.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode subNode in node.ChildNodes)
            {
                // Each child's text is trimmed once and shared by every case. Names are compared
                // in upper case, so matching ignores case.
                string value = subNode.InnerText.Trim();
                switch (subNode.Name.ToUpper())
                {
                    case "MENUITEMTEXT":
                        menuItemText = value;
                        break;
                    case "NAME":
                        name = value;
                        break;
                    case "ICON":
                        icon = value;
                        break;
                    case "DISPLAYSTYLE":
                        // Stored in upper case, so "image" and "Image" both compare equal to
                        // "IMAGE".
                        displayStyle = value.ToUpper();
                        break;
                    case "GROUPID":
                        // A GROUPID or ORDERNO that is left out stays 0, the same as one written
                        // as 0.
                        groupID = DTSTools.ConvertToInt(value, 0);
                        break;
                    case "ORDERNO":
                        orderNO = DTSTools.ConvertToInt(value, 0);
                        break;
                    case "SHOWINMENU":
                        // Only a value that converts to 1 turns this on; 0, 2 or any other number
                        // leaves it false.
                        showInMenu = DTSTools.ConvertToInt(value, 0) == 1;
                        break;
                    case "ONCLICK":
                    // Both names fill the same field, so when a node holds both, the one that
                    // comes later in document order wins.
                    case "EXECUTELUA":
                        onClick = value;
                        break;
                }
            }
        }

        public string MenuItemText
        {
            get { return menuItemText; }
            set { menuItemText = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        public string DisplayStyle
        {
            get { return displayStyle; }
            set { displayStyle = value; }
        }

        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        public int OrderNO
        {
            get { return orderNO; }
            set { orderNO = value; }
        }

        public bool ShowInMenu
        {
            get { return showInMenu; }
            set { showInMenu = value; }
        }

        public string OnClick
        {
            get { return onClick; }
            set { onClick = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
