/*
 * Holds a name and a data-source index string read from an XML node. The node constructor stores
 * the node and GUID and runs ReadSubXmlNode. That method passes both to StyleHandler's
 * AppendStyleToXml and reads NAME and VALUE children matched by upper-cased name. It keeps CLASS
 * children and comments, then removes every other child from the node, plus blank ones when
 * BaseForm.OptimizeFlag is set.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class DrawPointIndex : IXmlObject
    {
        /// <summary>
        /// The node read by ReadSubXmlNode and trimmed of children by it.
        /// </summary>
        private XmlNode objectXmlNode = null;
        private string objectGuid = string.Empty;
        private string name = string.Empty;
        private string value = string.Empty;


        /// <summary>
        /// Reads no XML; Name and Value stay empty.
        /// </summary>
        public DrawPointIndex()
        {
            
        }

        /// <summary>
        /// The GUID is set first because ReadSubXmlNode hands it to AppendStyleToXml.
        /// </summary>
        public DrawPointIndex(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;


            ReadSubXmlNode();
        }
        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return objectGuid;
            }
            set
            {
                objectGuid = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("名称")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Category("Appearance")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("数据源索引")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        #region IXmlObject 成员
        /// <summary>
        /// Without a node, nothing changes.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Nodes are removed only after the loop, so ChildNodes is not changed during
            // enumeration.
            List<XmlNode> optimisedDeleteNode = new List<XmlNode>();
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            string strXmlName = "";
            string strXmlValue = "";

            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Case-insensitive tag match: name, Name and NAME are all read.
                strXmlName = node.Name.ToUpper();
                strXmlValue = node.InnerText.Trim();
                if (strXmlValue.StartsWith("\n"))
                {
                    strXmlValue = strXmlValue.Substring(1);
                    node.InnerText = strXmlValue;
                }
                switch (strXmlName)
                {
                    case "CLASS":
                        break;
                    case "NAME":
                        Name = strXmlValue;
                        break;
                    case "VALUE":
                        // Stored as text; nothing here checks that it is a number.
                        Value = strXmlValue;
                        break;
                    // Any other non-comment child is queued for removal.
                    default:
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if (!optimisedDeleteNode.Contains(node))
                            {
                                optimisedDeleteNode.Add(node);
                            }
                        }
                        break;
                }

                // A blank NAME or VALUE is first read as an empty string and then queued for
                // removal as well.
                if (BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty)
                    {
                        if (!optimisedDeleteNode.Contains(node))
                        {
                            optimisedDeleteNode.Add(node);
                        }
                    }
                }
            }
            // optimiesed the node
            foreach (XmlNode tempNode in optimisedDeleteNode)
            {
                // Runs regardless of OptimizeFlag.
                objectXmlNode.RemoveChild(tempNode);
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

        /// <summary>
        /// Assigning does not re-read the node.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        #endregion
    }
}
