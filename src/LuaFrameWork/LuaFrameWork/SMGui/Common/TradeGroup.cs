/*
 * Builds a trade group from its XML node and, when a reference event with a non-empty name is
 * found, registers a ComboBox EventCondition for it in the part returned by
 * BaseForm.GetSingleXmlPart for the same ObjectGuid. The XML constructor stores the node and guid
 * and then calls ReadSubXmlNode. That method applies styles, parses the REFERENCEEVENT and
 * REFERENCEINEVENT children, and prunes unrecognised non-comment children. With
 * BaseForm.OptimizeFlag set it also prunes any child whose text is blank. The node is edited in
 * place, so the pruning is visible to anything else holding it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;


namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// 交易组
    /// </summary>
    [Serializable]
    public class TradeGroup : IXmlObject
    {
        
        /// <summary>
        /// 交易组的Xmlnode
        /// </summary>
        private XmlNode objectXmlNode;

        /// <summary>
        /// 所属交易组的ObjectGuid
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// Filled from a REFERENCEINEVENT child; it stays null when the node has none and is then
        /// copied into the registered condition as null.
        /// </summary>
        private InEventInfo referenceInEvent = null;

        /// <summary>
        /// Filled from a REFERENCEEVENT child; a non-null value with a non-empty Name is what
        /// causes the ComboBox condition to be registered.
        /// </summary>
        private ReferenceEvent referenceEvent = null;


        /// <summary>
        /// 构造函数
        /// </summary>
        public TradeGroup()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public TradeGroup(XmlNode node, string objectGuid)
        {
            // Both fields must be set before ReadSubXmlNode runs, because it returns at once on a
            // null node and passes objectGuid to the style handler and to the condition registry.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// 读取子节点
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
                return;
            // Removals are collected and applied after the loop, because removing children from
            // ChildNodes while it is being enumerated would disturb the enumeration.
            List<XmlNode> removenodes = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, objectGuid);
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
                    // CLASS is kept in the XML but otherwise ignored; every other unrecognised
                    // child that is not a comment is queued for removal.
                    case "CLASS":
                        break;
                    case "REFERENCEEVENT":
                        this.ReferenceEvent = new ReferenceEvent(node, objectGuid);
                        break;
                    case "REFERENCEINEVENT":
                        this.ReferenceInEvent = new InEventInfo(node, objectGuid);
                        break;
                    default:
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if(!removenodes.Contains(node))
                            removenodes.Add(node);
                        }
                        break;

                }

                // This check sits inside the loop, so once a named reference event has been read,
                // the condition is rebuilt and stored after every later child and the last write
                // wins; this is what lets a REFERENCEINEVENT that comes after REFERENCEEVENT still
                // reach the stored condition.
                if ((this.referenceEvent!=null) && (this.referenceEvent.Name.Length > 0))
                {
                    EventCondition con = new EventCondition();

                    //Name属性是事件的名称
                    con.Name = "tradeGroup";

                    //ComboBox
                    con.DisplayType = 31;
                    con.ComboxChoice = "";
                    con.Value = "";
                    Position positionCondition = new Position(57, 174, 91, 20);
                    con.Position = positionCondition;
                    con.AllowNull = false;
                    con.Visible = true;
                    con.CtrlEnable = false;
                    // The entry is keyed by ReferenceEvent.Name, so an existing entry under that
                    // name in the same part is replaced rather than added to.
                    con.ReferenceEvent = this.ReferenceEvent;
                    con.ReferenceInEvent = this.ReferenceInEvent;
                    //将设置好的控件放置在父（交易组）的Hashtable<string,EventCondition>中组件描绘时使用
                    BaseForm.GetSingleXmlPart(objectGuid).ComboBoxCondition[ReferenceEvent.Name] = con;
                }

                //优化读取的代码
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !removenodes.Contains(node))
                    removenodes.Add(node);

            }

            //脚本优化，去掉无用的标记
            foreach (XmlNode removeNode in removenodes)
                this.objectXmlNode.RemoveChild(removeNode);
            
        }
        #region IXmlObject 成员

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 写XmlNode
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新XmlNode
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 所属交易组的ObjectGuid
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            // Setting this after construction re-registers nothing; ReadSubXmlNode has to run
            // again before the new guid is used.
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        /// <summary>
        /// 交易组的Xmlnode
        /// </summary>
        public XmlNode ObjectXmlNode
        {
            // Assigning a node does not parse it; call ReadSubXmlNode afterwards, as the XML
            // constructor does.
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        [Browsable(false)]
        public InEventInfo ReferenceInEvent
        {
            // A condition that is already registered keeps its own reference, so replacing this
            // value later does not change that condition.
            get { return referenceInEvent; }
            set { referenceInEvent = value; }
        }
        [Browsable(false)]
        public ReferenceEvent ReferenceEvent
        {
            get { return referenceEvent; }
            set { referenceEvent = value; }
        }
        #endregion
    }
}
