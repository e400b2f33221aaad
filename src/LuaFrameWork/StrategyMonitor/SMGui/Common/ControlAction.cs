/*
 * Holds one action's name, type, filter, text and order number, parsed from the XML node of a GUI
 * object identified by its GUID. The node constructor stores the GUID and node and then parses
 * right away. ReadSubXmlNode first appends style data to the node and then copies the recognised
 * child elements into properties. Afterwards it removes unrecognised elements from the node, and
 * when BaseForm.OptimizeFlag is set it also removes children whose text is empty. SetDefaultValue,
 * WriteXmlNode and UpdateXmlNode throw whenever they are called.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using System.Xml.Serialization;
using StrategyMonitor.SMGui;
using LuaFrameWork.SMGui;
using LuaFrameWork;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class ControlAction : IXmlObject
    {
        private int orderNO = 0;

        private string objectGuid = string.Empty;
        private string actionName = string.Empty;
        private string actionType = string.Empty;
        private string actionFilter = string.Empty;
        private string actionText = string.Empty;

        private XmlNode objectXmlNode = null;

        public ControlAction()
        {
            
        }

        /// <summary>
        /// objectGuid is assigned before ReadSubXmlNode because the style step inside it is passed
        /// that GUID.
        /// </summary>
        public ControlAction(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region 实现IXmlObject接口

        [Browsable(false)]
        public string ObjectGuid
        {
            set { this.objectGuid = value; }
            get { return this.objectGuid; }
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            set { objectXmlNode = value; }

            get { return objectXmlNode; }
        }

        public string ActionName
        {
            set { actionName = value; }
            get { return actionName; }
        }
        public string ActionType
        {
            set { actionType = value; }
            get { return actionType; }
        }
        public string ActionFilter
        {
            set { actionFilter = value; }
            get { return actionFilter; }
        }
        public string ActionText
        {
            set { actionText = value; }
            get { return actionText; }
        }
        public int OrderNO
        {
            set { orderNO = value; }
            get { return orderNO; }
        }

        public void ReadSubXmlNode()
        {
            // A null node means there is nothing to parse, so all properties keep their defaults.
            if (objectXmlNode == null)
            {
                return;
            }
            // Removals are collected and carried out after the loop, because removing children
            // inside the foreach would change the live ChildNodes list being enumerated.
            List<XmlNode> needRemoveNodeList = new List<XmlNode>();

            //保证将样式添加到Node里面
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode,objectGuid);

            foreach (System.Xml.XmlNode subNode in objectXmlNode.ChildNodes)
            {
                // Names are compared upper-case, so ActionName, actionname and ACTIONNAME all
                // match.
                String nodeName = subNode.Name.ToUpper();
                // Surrounding whitespace is trimmed. For example, "  Open \n" becomes "Open".
                String nodeContent = subNode.InnerText.Trim();

                if (nodeContent.StartsWith("\n"))
                {
                    nodeContent = nodeContent.Substring(1);
                    subNode.InnerText = nodeContent;
                }
                switch (nodeName)
                {
                    case "ACTIONNAME":
                        ActionName = nodeContent;
                        break;
                    case "ACTIONTYPE":
                        ActionType = nodeContent;
                        break;
                    case "ACTIONFILTER":
                        ActionFilter = nodeContent;
                        break;
                    case "ACTIONTEXT":
                        ActionText = nodeContent;
                        break;
                    case "ORDERNO":
                        {
                            int temp = 0;
                            // If parsing fails, temp stays 0, so "abc" or an empty element gives
                            // OrderNO 0.
                            int.TryParse(nodeContent, out temp);
                            OrderNO = temp;
                        }
                        break;
                    // CLASS elements stay in the node but are not stored in any property.
                    case "CLASS":
                        break;
                    default:
                        // Comment nodes survive the default branch. Every other unrecognised
                        // child, including text nodes, is queued for removal.
                        if (subNode.NodeType != XmlNodeType.Comment && !needRemoveNodeList.Contains(subNode))
                        {
                            needRemoveNodeList.Add(subNode);
                        }
                        break;
                }
                //优化配置文件会过滤当前节点
                if (BaseForm.OptimizeFlag && subNode.InnerText.Trim() == String.Empty)
                {
                    // A child may already be queued from the default branch. Queuing it twice
                    // would make the second RemoveChild throw, since the node would no longer be a
                    // child. Recognised elements are also removed here when they are empty, after
                    // their empty value has been assigned.
                    if (!needRemoveNodeList.Contains(subNode))
                    {
                        needRemoveNodeList.Add(subNode);
                    }
                }
            }



            //遍历待删除的表，执行删除
            foreach (XmlNode subNode in needRemoveNodeList )
            {
                objectXmlNode.RemoveChild(subNode);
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
        #endregion
    }
}
