/*
 * Holds the settings of a reticle window read from an XML node: its placement, back colour, a
 * default digits string and default field and value colours. The XML constructor binds the node
 * and guid, then parses each child by upper-cased tag name. The POSITION child is handed to a
 * Position object built on that child node with the same guid. Unrecognised children are cut from
 * the node, and with BaseForm.OptimizeFlag set, so are empty ones.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using System.Drawing;
using System.ComponentModel;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using LuaFrameWork.SMGui.Common;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// 准星窗口的配置
    /// </summary>
    [Serializable]
    public class ReticleDialog : IXmlObject
    {
        #region 构造函数
        public ReticleDialog()
        {

        }

        /// <summary>
        /// Assigns both fields before parsing because ReadSubXmlNode reads objectXmlNode and
        /// objectGuid; a null node leaves all settings at their initial values.
        /// </summary>
        public ReticleDialog(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        #endregion

        #region 属性
        private string objectGuid = string.Empty;
        /// <summary>
        /// 对象的编号
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }


        private XmlNode objectXmlNode = null;
        /// <summary>
        /// 对象xmlnode
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        /// <summary>
        /// Remains null when the XML has no POSITION child, so callers need a null check before
        /// using it.
        /// </summary>
        private Position position = null;
        /// <summary>
        /// 准星窗口的位置，这个位置包含两个信息，1.在相对哪个anchor进行定位,2.距离此anchor的偏移
        /// </summary>
        [Browsable(false)]
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Starts as Color.Empty and keeps that value unless a BACKCOLOR child is read.
        /// </summary>
        private Color backColor = Color.Empty;
        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// Stored as the trimmed text of DEFAULTDIGITS, with no numeric parsing.
        /// </summary>
        private string defaultDigits = string.Empty;
        public string DefaultDigits
        {
            get { return defaultDigits; }
            set { defaultDigits = value; }
        }

        private Color defaultFieldColor = Color.Empty;
        public Color DefaultFieldColor
        {
            get { return defaultFieldColor; }
            set { defaultFieldColor = value; }
        }

        private Color defaultValueColor = Color.Empty;
        public Color DefaultValueColor
        {
            get { return defaultValueColor; }
            set { defaultValueColor = value; }
        }

        #endregion

        #region Xml相关

        /// <summary>
        /// 读取子ReticleDialog配置信息
        /// </summary>
        public void ReadSubXmlNode()
        {
            // No bound node means nothing is parsed or removed.
            if (objectXmlNode == null)
            {
                return;
            }
            // Removal waits until after the loop so the ChildNodes collection is not modified
            // while it is being enumerated.
            List<XmlNode> RemoveNodeList = new List<XmlNode>();
            // Called ahead of the loop so the children read below already reflect what the style
            // handler does for this guid.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string nodeName = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    node.InnerText = nodeValue;
                }
                switch (nodeName)
                {
                    case "POSITION":
                        // The Position object receives the POSITION child itself, not its text,
                        // and parses it with this object's guid; a second POSITION child replaces
                        // the first.
                        this.Position = new StrategyMonitor.SMGui.Common.Position(node, this.ObjectGuid);
                        break;
                    case "BACKCOLOR":
                        this.backColor = ColorHandler.GetColor(nodeValue);
                        break;
                    case "DEFAULTDIGITS":
                        this.defaultDigits = nodeValue;
                        break;
                    case "DEFAULTFIELDCOLOR":
                        this.defaultFieldColor = ColorHandler.GetColor(nodeValue);
                        break;
                    case "DEFAULTVALUECOLOR":
                        this.defaultValueColor = ColorHandler.GetColor(nodeValue);
                        break;
                    // RETICLECONDTION is matched with exactly this spelling and kept in the XML
                    // without being read here; any other spelling falls to the default case and is
                    // removed.
                    case "RETICLECONDTION":
                        break;
                    default:
                        // Every other non-comment child, text nodes included (their name is
                        // #text), is queued for removal.
                        if (node.NodeType != XmlNodeType.Comment && !RemoveNodeList.Contains(node))
                        {
                            RemoveNodeList.Add(node);
                        }
                        break;
                }
                // Under OptimizeFlag an empty child is dropped even when its tag was just applied,
                // for example an empty BACKCOLOR node after its colour was computed from an empty
                // string.
                if (BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty)
                    {
                        // The Contains check stops a node already queued by the default case from
                        // being queued again, which would make its second RemoveChild fail.
                        if (!RemoveNodeList.Contains(node))
                        {
                            RemoveNodeList.Add(node);
                        }
                    }
                }
            }
            foreach (XmlNode node in RemoveNodeList)
            {
                // Removes from the shared node in place, so the change shows in the document that
                // owns it.
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 将属性写入XML
        /// </summary>        
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新xmlNode内容
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
