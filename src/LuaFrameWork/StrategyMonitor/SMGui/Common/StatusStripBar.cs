/*
 * Reads from an XML node whether the status bar is shown. The XmlNode constructor stores the node
 * and guid and parses at once. StyleHandler first appends style data for the guid, then
 * SHOWSTATUSSTRIP is read and other non-comment children are removed from the node. With
 * BaseForm.OptimizeFlag set, blank children are removed too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class StatusStripBar : IXmlObject
    {
        /// <summary>
        /// Defaults to false, which holds when the node is null or has no SHOWSTATUSSTRIP element.
        /// </summary>
        private bool showStatusStrip;
        private XmlNode objectXmlNode = null;
        private string objectGuid = string.Empty;
        public StatusStripBar()
        { 
        }
        public StatusStripBar(XmlNode node,string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            this.ReadSubXmlNode();
        }
        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            set
            {
                objectGuid = value;
            }
            get { return objectGuid; }
        }
        /// <summary>
        /// 是否显示状态栏
        /// </summary>
        public bool ShowStatusStrip
        {
            get { return showStatusStrip; }
            set { showStatusStrip = value; }
        }

        /// <summary>
        /// 从xml文件中解析属性值
        /// </summary>
        public void ReadSubXmlNode() {
            if (objectXmlNode == null)
            {
                return;
            }
            // Removals wait until the loop ends so ChildNodes is not changed while it is being
            // enumerated.
            List<XmlNode> needDeleteNodeList = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Uppercasing makes element names case-insensitive.
                string nodeName = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    node.InnerText = nodeValue;
                }
                switch (nodeName)
                {
                    case "CLASS":
                        break;
                    case "SHOWSTATUSSTRIP":
                        // Only a value converting to exactly 1 shows the bar: "1" gives true,
                        // while "0" or "2" gives false.
                        this.ShowStatusStrip = DTSTools.ConvertToInt(nodeValue, 0) == 1 ? true : false;
                        break;
                    default:
                        // XML comments are kept; the Contains check keeps a node from being listed
                        // twice.
                        if (node.NodeType != XmlNodeType.Comment && !needDeleteNodeList.Contains(node))
                        {
                            needDeleteNodeList.Add(node);
                        }
                        break;
                }
                // Under OptimizeFlag an empty SHOWSTATUSSTRIP is removed as well, after
                // ShowStatusStrip has been set from it.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !needDeleteNodeList.Contains(node))
                {
                    needDeleteNodeList.Add(node);
                }
            }
            //add  clear other node
            foreach (XmlNode node in needDeleteNodeList)
            {
                objectXmlNode.RemoveChild(node);
            }
        }
        #region IXmlObject 成员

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
        /// Setting this replaces the node that a later ReadSubXmlNode call parses and prunes.
        /// </summary>
        public XmlNode ObjectXmlNode
        {
            get
            {
                return this.objectXmlNode;
            }
            set
            {
                this.objectXmlNode = value;
            }
        }

        #endregion
    }
}
