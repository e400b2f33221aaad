/*
 * Holds one automatic popup-dialog entry read from XML: a name, a popup condition string, an
 * outgoing event and an action receiver. The XML constructor stores the node and owner GUID, then
 * calls ReadSubXmlNode. That method first lets StyleHandler add to the node, then walks the
 * children and builds InEventInfo and ActionReceiver objects from their elements. After the walk
 * it deletes unrecognised children from the live XML node, and under BaseForm.OptimizeFlag it also
 * deletes children with no text, so reading also prunes the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace SMLibrary.SMGui.Common
{
    /// <summary>
    /// 自动弹出窗口列表信息
    /// </summary>
    public class AutoPopupDialog : IXmlObject
    {
        /// <summary>
        /// The GUID is handed to StyleHandler and to every nested reader built from a child
        /// element.
        /// </summary>
        private string objectGuid;
        private XmlNode objectXmlNode;
        /// <summary>
        /// 外部事件
        /// </summary>
        private InEventInfo outEvent;
        /// <summary>
        /// 动作接收者 
        /// </summary>
        private ActionReceiver actionReceiver;
        /// <summary>
        /// 弹出动作条件
        /// </summary>
        private string popupDialogCondition = string.Empty;
        /// <summary>
        /// 名称
        /// </summary>
        private string name = string.Empty;

        public AutoPopupDialog()
        { }

        /// <summary>
        /// The GUID is stored before reading because each nested InEventInfo and ActionReceiver is
        /// constructed with it.
        /// </summary>
        public AutoPopupDialog(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// ObjectGuid属性
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        /// <summary>
        /// XmlNode
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        /// <summary>
        /// 外部事件
        /// </summary>
        public InEventInfo OutEvent
        {
            get { return outEvent; }
            set { outEvent = value; }
        }
        /// <summary>
        /// 弹出窗口条件
        /// </summary>
        public string PopupDialogCondition
        {
            get { return popupDialogCondition; }
            set { popupDialogCondition = value; }
        }
        /// <summary>
        /// 弹出窗口名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 动作接收者
        /// </summary>
        public ActionReceiver ActionReceiver
        {
            get { return actionReceiver; }
            set { actionReceiver = value; }
        }

        #region 读取XML节
        /// <summary>
        /// 读取XML节
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no node nothing is read or pruned, and the fields keep their defaults: empty
            // strings and null objects.
            if (objectXmlNode == null)
            {
                return;
            }
            // Removals are collected and applied after the loop because ChildNodes is a live list.
            // Deleting inside the foreach would shift the list and skip siblings.
            List<XmlNode> removeNodeList = new List<XmlNode>();
            // This runs before the walk so that whatever it adds to the node is seen by the loop
            // below.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // The name is upper-cased but not trimmed, since element names cannot contain
                // whitespace.
                string nodeName = node.Name.ToUpper();
                string nodeText = node.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {
                    nodeText = nodeText.Substring(1);
                    node.InnerText = nodeText;
                }
                switch (nodeName)
                {
                    // CLASS is recognised and left in place so that the default branch does not
                    // delete it.
                    case "CLASS": break;
                    case "NAME": name = nodeText; break;
                    case "OUTEVENT":
                        // A later OUTEVENT or ACTIONRECEIVER child replaces the object built from
                        // an earlier one.
                        outEvent = new InEventInfo(node, objectGuid);
                        break;
                    case "POPUPCONDITION":
                        popupDialogCondition = nodeText;
                        break;
                    case "ACTIONRECEIVER":
                        actionReceiver = new ActionReceiver(node, objectGuid);
                        break;
                    // Comment nodes are kept. Every other unrecognised child, including text nodes
                    // (whose name upper-cases to #TEXT), is queued for deletion.
                    default://把非法节点暴露出来
                        if (node.NodeType != XmlNodeType.Comment && !removeNodeList.Contains(node))
                        {
                            removeNodeList.Add(node);
                        }
                        break;
                }
                // Under OptimizeFlag, a child whose combined text is blank is also queued, even if
                // it was parsed above; for example, <POPUPCONDITION> </POPUPCONDITION> sets an
                // empty condition and is then removed. The Contains checks stop a node from being
                // queued twice.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !removeNodeList.Contains(node))
                {
                    removeNodeList.Add(node);
                }
            }
            // Deletion runs whether or not OptimizeFlag is set.
            foreach (XmlNode node in removeNodeList)
            {
                objectXmlNode.RemoveChild(node);
            }
        }
        #endregion

        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <exception cref="Exception">The method or operation is not implemented.</exception>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 插入XML节点到指定结构体中
        /// </summary>
        /// <exception cref="Exception">The method or operation is not implemented.</exception>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 更新XML节点到指定结构体中
        /// </summary>
        /// <exception cref="Exception">The method or operation is not implemented.</exception>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
