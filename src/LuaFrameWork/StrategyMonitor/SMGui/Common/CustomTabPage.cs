/*
 * Holds one tab page's settings (title, display order, shortcut key, visibility script, top-most
 * flag, name and click script), read from an XML node. The node constructor stores the node and
 * GUID and runs ReadSubXmlNode. That method passes both to StyleHandler's AppendStyleToXml, then
 * maps each child element, matched by upper-cased name, onto a field. Unknown children, and under
 * BaseForm.OptimizeFlag blank ones, are removed from the node after the loop. ToString returns the
 * title, so controls that show objects through ToString display it.
 */
using System;
using System.Collections.Generic;
using StrategyMonitor.SMGui.Utils;
using System.Xml;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class CustomTabPage : IXmlObject
    {
        private int index;	// 显示顺序
        private string objectGuid = string.Empty;
        private string title = string.Empty;
        /// <summary>
        /// Kept as an int. TOPMOST is read through ConvertToInt with 0 as the second argument, and
        /// 0 is also the value when no such child exists.
        /// </summary>
        private int topMost = 0;
        private string vkKey = string.Empty;
        /// <summary>
        /// Raw script text, stored as read and not evaluated here.
        /// </summary>
        private string visibleSetting = string.Empty;
        private string name = string.Empty;
        /// <summary>
        /// Filled from either an ONCLICK or an EXECUTELUA child.
        /// </summary>
        private string onclick = string.Empty;
        private XmlNode objectXmlNode = null;
        /// <summary>
        /// Reads no XML; every string stays empty and Index and TopMost stay 0.
        /// </summary>
        public CustomTabPage()
        {

        }
        /// <summary>
        /// The GUID is stored first because ReadSubXmlNode passes it to AppendStyleToXml.
        /// </summary>
        public CustomTabPage(XmlNode node, string objectGuid)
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

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("标题")]
        [System.ComponentModel.Description("")]
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        [System.ComponentModel.DisplayName("索引")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("快捷键")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        public string VkKey
        {
            get { return vkKey; }
            set { this.vkKey = value; }
        }

        /// <summary>
        /// 可视化控制脚本的配置
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("可视化配置")]
        public string VisibleSetting
        {
            get { return visibleSetting; }
            set { visibleSetting = value; }
        }

        /// <summary>
        /// 弹出显示时置顶
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("弹出时置顶")]
        public int TopMost
        {
            get { return topMost; }
            set { topMost = value; }
        }

        /// <summary>
        /// Returns an empty string when no TITLE child was read.
        /// </summary>
        public override string ToString()
        {
            return title;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.DisplayName("选项卡页的名称")]
        [System.ComponentModel.Category("Appearance")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Onclick
        {
            get { return onclick; }
            set { onclick = value; }
        }

        #region IXmlObject 成员

        /// <summary>
        /// Returns at once when no node is set.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Removal is deferred until after the loop so ChildNodes is not modified while it is
            // enumerated.
            List<XmlNode> optimisedDeleteNode = new List<XmlNode>();
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            string strXmlName = "";
            string strXmlValue = "";
            int temp = 0;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes matching case-insensitive, so VkKey and VKKEY hit the same
                // case.
                strXmlName = node.Name.ToUpper();
                strXmlValue = node.InnerText.Trim();
                if (strXmlValue.StartsWith("\n"))
                {
                    strXmlValue = strXmlValue.Substring(1);
                    node.InnerText = strXmlValue;
                }
                switch (strXmlName)
                {
                    case "TITLE":
                        Title = strXmlValue;
                        break;
                    case "INDEX":
                        temp = 0;
                        // TryParse gives 0 for text that is not an integer, so an Index of "x"
                        // becomes 0, while "-1" stays -1.
                        int.TryParse(strXmlValue, out temp);
                        Index = temp;
                        break;
                    case "VKKEY":
                        VkKey = strXmlValue;
                        break;
                    case "VISIBLESETTING":
                        VisibleSetting = strXmlValue;
                        break;
                    case "TOPMOST":
                        TopMost = DTSTools.ConvertToInt(strXmlValue, 0);
                        break;
                    case "CLASS":
                        break;
                    case "NAME":
                        name = strXmlValue;
                        break;
                    // Both tags write the same field, so when both appear the later one wins:
                    // Onclick "a" followed by ExecuteLua "b" leaves "b".
                    case "ONCLICK":
                    case "EXECUTELUA":
                        onclick = strXmlValue;
                        break;
                    default:
                        // Unknown non-comment children are queued for removal; comments stay.
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if (!optimisedDeleteNode.Contains(node))
                            {
                                optimisedDeleteNode.Add(node);
                            }
                        }
                        break;
                }

                // Blank children are queued even if recognised, after their value has already been
                // stored.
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
                // Runs whatever OptimizeFlag is, so unknown children are always removed from the
                // node.
                objectXmlNode.RemoveChild(tempNode);
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            XmlNode node = objectXmlNode;
        }

        public void UpdateXmlNode()
        {
            XmlNode node = objectXmlNode;
        }

        /// <summary>
        /// Replacing the node does not re-read it.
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
