/*
 * Keeps the XmlNode an object was built from and reads text out of it. The XmlNode constructor
 * gives the object a fresh Guid, stores the node and then calls the virtual Read, where subclasses
 * pull values through GetNodeText and GetAttributeText. Both lookups return null when the helper
 * finds nothing and trimmed text otherwise, so a missing entry (null) differs from a blank one
 * ("").
 */
using System;
using System.Xml;
using ObdaNor.BRIVIFENGui.Helper;

namespace ObdaNor.BRIVIFENGui.Data
{
    /// <summary>
    /// Xml数据对象基类
    /// </summary>
    public abstract class BaseXmlData : IXmlData
    {
        private Guid guid;
        private XmlNode xmlNode;

        public BaseXmlData()
        {
        }

        public BaseXmlData(XmlNode xmlNode)
        {
            guid = Guid.NewGuid();
            this.xmlNode = xmlNode;
            // Read runs before any derived constructor body, so an override can rely on field
            // initializers but not on values a subclass constructor sets.
            this.Read();
        }

        public Guid Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public XmlNode XmlNode
        {
            get { return xmlNode; }
            set { xmlNode = value; }
        }

        /// <summary>
        /// 读取Xml数据
        /// </summary>
        public virtual void Read()
        {
        }

        /// <summary>
        /// 获取节点内容
        /// </summary>
        /// <param name="name">节点名称</param>
        /// <returns>节点内容</returns>
        public string GetNodeText(string name)
        {
            XmlNode textNode = XmlHelper.GetSingleNode(xmlNode, name);
            if (textNode == null)
            {
                return null;
            }
            return textNode.InnerText.Trim();
        }

        /// <summary>
        /// 获取节点属性值
        /// </summary>
        /// <param name="name">属性名称</param>
        /// <returns>属性值</returns>
        public string GetAttributeText(string name)
        {
            XmlNode textNode = XmlHelper.GetAttributeNode(xmlNode, name);
            if (textNode == null)
            {
                return null;
            }
            return textNode.InnerText.Trim();
        }
    }
}
