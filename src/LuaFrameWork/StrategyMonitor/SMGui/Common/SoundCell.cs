/*
 * Reads a field name and an audio file name from the children of an XML node, and prunes that node
 * in place. The node constructor applies styles first, then matches FIELD and AUDIOFILE in any
 * letter case using trimmed text. It queues unknown element tags for deletion and, when
 * OptimizeFlag is set, queues blank children as well; all queued nodes are removed after the loop.
 * The parameterless constructor leaves both strings empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class SoundCell : IXmlObject
    {
        private XmlNode objectXmlNode;
        private string objectGuid = string.Empty;
        private string field = string.Empty;
        private string audioFile = string.Empty;

        public SoundCell()
        {
        }

        public SoundCell(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Browsable(true)]
        [Description("")]
        [DisplayName("字段")]
        [Category("Appearance")]
        public string Field
        {
            get { return field; }
            set { field = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        [DisplayName("文件")]
        public string AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }


        /// <summary>
        /// Calling this again reads the already pruned node, so any tag removed before stays gone.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
            List<XmlNode> forDelete = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string name = node.Name;
                string value = node.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }
                switch (name.ToUpper())
                {

                    case "FIELD":
                        Field = value;
                        break; 
                    case "AUDIOFILE":
                        AudioFile = value;
                        break;
                    case "CLASS":
                        break;
                    // Anything other than FIELD, AUDIOFILE and CLASS is deleted from the XML
                    // unless it is a comment.
                    default:
                        if (node.NodeType != XmlNodeType.Comment && !forDelete.Contains(node))
                            forDelete.Add(node);
                        break;
                }
                // Under OptimizeFlag, even a FIELD or AUDIOFILE child with blank text is removed,
                // after its empty value has been stored.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !forDelete.Contains(node))
                {
                    forDelete.Add(node);
                }
            }
            // Deletion is deferred until after the loop so that the child list is not modified
            // while it is being enumerated.
            foreach (XmlNode node in forDelete)
            {
                objectXmlNode.RemoveChild(node);
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
