/*
 * Describes one sound rule: a name, a filter expression that decides when a sound plays, and the
 * audio file to play. Built from an XML node, it copies the node and guid, then reads the NAME,
 * SOUNDFILTER and AUDIOFILE children by case-insensitive tag. It strips unknown children from the
 * node, leaving CLASS in place. The guid and node are hidden from the property grid, and the three
 * settings are shown.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using System.ComponentModel;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// 声音单元的过滤条件
    /// </summary>
    [Serializable]
    public class SoundCellFilter : IXmlObject
    {
        #region 构造函数
        public SoundCellFilter()
        {
            
        }

        /// <summary>
        /// Goes through the ObjectXmlNode setter, which here only stores the field, so
        /// ReadSubXmlNode finds the node already set.
        /// </summary>
        public SoundCellFilter(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.ObjectXmlNode = node;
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

        private XmlNode objectXmlNode;
        /// <summary>
        /// 对象xmlnode
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        private string name = string.Empty;
        /// <summary>
        /// 配置组的名称
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        [DisplayName("soundCell的名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string soundFilter = string.Empty;
        /// <summary>
        /// 发声的过滤条件
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("发声的过滤条件，为真时发声")]
        public string SoundFilter
        {
            get { return soundFilter; }
            set { soundFilter = value; }
        }

        /// <summary>
        /// Holds the file reference as written in the XML, trimmed; nothing here checks that the
        /// file exists.
        /// </summary>
        private string audioFile = string.Empty;
        /// <summary>
        /// 音频文件
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("文件")]
        public string AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }

        #endregion

        #region Xml相关
        /// <summary>
        /// 读取子SoundCell配置信息
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Returns early when no node is bound; the properties keep their current values.
            if (objectXmlNode == null)
            {
                return;
            }
            // Queued children are removed only after the foreach ends, since ChildNodes is a live
            // list.
            List<XmlNode> RemoveNodeList = new List<XmlNode>();
            // Runs first so the loop reads the children as left by the style handler for this
            // guid.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // The original name is kept and only upper-cased for the switch, so tag matching
                // ignores case.
                string nodeName = node.Name;
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    node.InnerText = nodeValue;
                }
                switch (nodeName.ToUpper())
                {
                    // CLASS is accepted and left in the XML, but nothing is stored for it.
                    case "CLASS":
                        break;
                    case "NAME":
                        this.name = nodeValue;
                        break;
                    case "SOUNDFILTER":
                        this.soundFilter = nodeValue;
                        break;
                    case "AUDIOFILE":
                        this.AudioFile = nodeValue;
                        break;
                    default:
                        // Non-comment children with any other name, text nodes among them, are
                        // queued to be cut from the node.
                        if (node.NodeType != XmlNodeType.Comment && !RemoveNodeList.Contains(node))
                        {
                            RemoveNodeList.Add(node);
                        }
                        break;
                }
                // 以下优化程序，删除没用的节点
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    // Skips nodes the default case has already queued, so no node is passed to
                    // RemoveChild twice.
                    if (!RemoveNodeList.Contains(node))
                    {
                        RemoveNodeList.Add(node);
                    }
                }
            }
            foreach (XmlNode node in RemoveNodeList)
            {
                // Runs after the enumeration has finished, which is why removals were collected
                // instead of done inside the loop.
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
