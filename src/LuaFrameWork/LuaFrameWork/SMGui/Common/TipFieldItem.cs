/*
 * Turns each element child of a tooltip field's node into one name/value pair. It reads that
 * child's NAME and VALUE children case-insensitively and trims their text.
 */
using System.Collections.Generic;
using System.Xml;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// One name/value line of a tooltip field: an ITEMS child with NAME and VALUE elements.
    /// </summary>
    public class TipFieldItem
    {
        public string Name = string.Empty;
        public string Value = string.Empty;

        public static List<TipFieldItem> GetItems(XmlNode node, string objectGuid)
        {
            List<TipFieldItem> items = new List<TipFieldItem>();
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                // Text, whitespace and comment children are skipped, so they never produce items.
                if (itemNode.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // An element with neither NAME nor VALUE still yields an item, with both left
                // empty.
                TipFieldItem item = new TipFieldItem();
                foreach (XmlNode child in itemNode.ChildNodes)
                {
                    // When NAME or VALUE appears more than once, the last one wins.
                    switch (child.Name.ToUpper())
                    {
                        case "NAME":
                            item.Name = child.InnerText.Trim();
                            break;
                        case "VALUE":
                            item.Value = child.InnerText.Trim();
                            break;
                    }
                }
                items.Add(item);
            }
            return items;
        }
    }
}
