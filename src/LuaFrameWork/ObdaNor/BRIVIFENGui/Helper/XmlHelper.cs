/*
 * Finds child elements by name while ignoring the case of ASCII letters, and returns null without
 * searching when given a null node.
 */
using System;
using System.Xml;

namespace ObdaNor.BRIVIFENGui.Helper
{
    public class XmlHelper
    {
        /// <summary>
        /// Only the element name is lowercased, so the name passed in must be lowercase: "Host"
        /// matches nothing, while "host" matches Host and HOST.
        /// </summary>
        public const string Ignore = "*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='{0}']";

        public static XmlNodeList GetNodes(XmlNode node, string name)
        {
            if (node == null)
                return null;
            return node.SelectNodes(string.Format(Ignore, name));
        }

        public static XmlNode GetSingleNode(XmlNode node, string name)
        {
            if (node == null)
                return null;

            return node.SelectSingleNode(string.Format(Ignore, name));
        }


        public static XmlNode GetAttributeNode(XmlNode node, string name)
        {
            if (node == null)
                return null;

            foreach (XmlNode node2 in node.Attributes)
            {
                // Attributes follow the same rule: the attribute name is lowercased and trimmed,
                // and the argument is used as is.
                if (node2.Name.ToLower().Trim() == name)
                {
                    return node2;
                }
            }

            return null;
        }
    }
}
