using System;
using System.Collections.Generic;
using System.Xml;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui.CustomerControls.Styles
{
    /// <summary>
    /// Styles of a workspace: a control's CLASS element names a style of the workspace's
    /// STYLELIST, and AppendStyleToXml gives the control that style's settings. A style list's
    /// CONTENT holds the styles as "name#BEGINSTYLE\n...settings...#ENDSTYLE\n" blocks.
    /// </summary>
    public class StyleHandler
    {
        private const string BeginStyle = "#BEGINSTYLE\n";
        private const string EndStyle = "#ENDSTYLE";
        private static readonly StyleHandler m_instance = new StyleHandler();

        /// <summary>
        /// The system's status strip settings (XML), which replace a workspace's own when set.
        /// </summary>
        public string sysStatusStrip = string.Empty;

        public static StyleHandler GetInstance()
        {
            return m_instance;
        }

        /// <summary>
        /// The styles of a CONTENT text by name.
        /// </summary>
        public Dictionary<string, string> GetStyleCSS(string content)
        {
            Dictionary<string, string> styles = new Dictionary<string, string>();
            int pos = 0;
            while (content != null)
            {
                int begin = content.IndexOf(BeginStyle, pos, StringComparison.Ordinal);
                if (begin < 0)
                {
                    break;
                }
                int end = content.IndexOf(EndStyle, begin, StringComparison.Ordinal);
                if (end < 0)
                {
                    break;
                }
                string name = content.Substring(pos, begin - pos).Trim();
                styles[name] = content.Substring(begin + BeginStyle.Length, end - begin - BeginStyle.Length);
                pos = end + EndStyle.Length;
            }
            return styles;
        }

        /// <summary>
        /// Adds to the node each setting of the style its CLASS element names that the node does
        /// not set itself.
        /// </summary>
        public void AppendStyleToXml(XmlNode objectXmlNode, string objectGuid)
        {
            if (objectXmlNode == null)
            {
                return;
            }
            XmlHandler handler = BaseForm.GetXmlHandler(objectGuid) as XmlHandler;
            if (handler == null)
            {
                return;
            }
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                string content;
                if (child.Name.ToUpper() != "CLASS" || !handler.DicStyleCSS.TryGetValue(child.InnerText.Trim(), out content))
                {
                    continue;
                }
                XmlDocumentFragment fragment = objectXmlNode.OwnerDocument.CreateDocumentFragment();
                fragment.InnerXml = content;
                foreach (XmlNode setting in new List<XmlNode>(EnumerateNodes(fragment.ChildNodes)))
                {
                    if (setting.NodeType == XmlNodeType.Element && !HasChild(objectXmlNode, setting.Name))
                    {
                        objectXmlNode.AppendChild(setting);
                    }
                }
                return;
            }
        }

        private static IEnumerable<XmlNode> EnumerateNodes(XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                yield return node;
            }
        }

        private static bool HasChild(XmlNode node, string name)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
