/*
 * Holds one table action read from an XML node: its name, type, target field, filter, shortcut key
 * and Lua handler, plus an optional nested right-menu item and action receiver. The XML
 * constructor stores the owner GUID and node and immediately calls ReadSubXmlNode. ReadSubXmlNode
 * copies child element text into fields and also edits the node itself. It removes unrecognised
 * children and, when BaseForm.OptimizeFlag is set, empty ones. Properties marked Browsable(true)
 * are the values shown for editing in a property grid.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable()]
    public class CommonAction : IXmlObject
    {

        /// <summary>
        /// Both stay null unless the node has a RIGHTMENUITEM or ACTIONRECEIVER child.
        /// </summary>
        private RightMenuItem rightMenuItem = null;
        private ActionReceiver actionReceiver = null;

        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;


        private string actionName = string.Empty;
        private string actionType = string.Empty;
        /// <summary>
        /// Backs the Filed property and is filled from the XML child named FIELD.
        /// </summary>
        private string filed = string.Empty;

        private string actionFilter = string.Empty;
        private string vkKey = string.Empty;

        private string onClick = string.Empty;

        private string filterType = string.Empty;
        private string luaFilter = string.Empty;

        public CommonAction()
        {

        }
        /// <summary>
        /// objectGuid is assigned before ReadSubXmlNode runs, because the style handler and the
        /// nested RightMenuItem and ActionReceiver are all given it.
        /// </summary>
        public CommonAction(XmlNode node, string objectGuid)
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

        [DisplayName("表格动作的名称"), Category("Appearance"), Description(""), Browsable(true)]
        public string ActionName
        {
            get { return actionName; }
            set { actionName = value; }
        }


        [DisplayName("动作的类型"), Category("Appearance"), Description("目前支持鼠标单击tableSingleClick,，鼠标双击tableDoubleClick，键盘KeyDown"), Browsable(true)]
        public string ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }

        [DisplayName("响应该事件的表格字段名称"), Category("Appearance"), Description("如果不填任何内容表示所有字段"), Browsable(true)]
        public string Filed
        {
            get { return filed; }
            set { filed = value; }
        }


        [DisplayName("动作过滤条件"), Category("Appearance"), Description("当actionFilter是true时，会触发action，否则不会触发，如果为空字符串时，action总是触发，RowType为试例字段名"), Browsable(true)]
        public string ActionFilter
        {
            get { return actionFilter; }
            set { actionFilter = value; }
        }
          
        [DisplayName("快捷键"), Category("Appearance"), Description(""), Browsable(true)]
        public string VkKey
        {
            get { return vkKey; }
            set { vkKey = value; }
        }

        [DisplayName("点击触发的Lua函数名"), Category("Appearance"), Description(""), Browsable(true)]
        public string OnClick
        {
            get { return onClick; }
            set { onClick = value; }
        }


        [Browsable(false)]
        public RightMenuItem RightMenuItem
        {
            get { return this.rightMenuItem; }
            set { this.rightMenuItem = value; }
        }

        [Browsable(false)]
        public ActionReceiver ActionReceiver
        {
            get { return actionReceiver; }
            set { this.actionReceiver = value; }
        }

        public string FilterType
        {
            get { return filterType; }
            set { filterType = value; }
        }

        public string LuaFilter
        {
            get { return luaFilter; }
            set { luaFilter = value; }
        }

        //读取表格事件子节点
        public void ReadSubXmlNode()
        {
            // A null node leaves every field at its empty default.
            if (null == objectXmlNode)
                return;
            // Removals are collected here and applied after the loop, because removing children
            // from ChildNodes while enumerating it would disturb the enumeration.
            List<XmlNode> deletenodelist = new List<XmlNode>();

            // Called before the child loop, so any children it adds to the node are read and
            // filtered like the rest.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);

            string nodeName = string.Empty;
            string nodeText = string.Empty;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                nodeName = node.Name;
                nodeText = node.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {
                    nodeText = nodeText.Substring(1);
                    node.InnerText = nodeText;
                }

                

                // Matching ignores case, so <actionType> and <ACTIONTYPE> both land in actionType.
                // A repeated element overwrites the earlier value.
                switch (nodeName.ToUpper())
                {
                    case "ACTIONNAME":
                        actionName = nodeText;
                        break;
                    case "ACTIONTYPE":
                        actionType = nodeText;
                        break;
                    case "FIELD":
                        this.Filed = nodeText;
                        break;
                    case "ACTIONFILTER":
                        this.ActionFilter = nodeText;
                        break;
                    case "VKKEY":
                        vkKey = nodeText;
                        break;

                    case "ONCLICK":
                    // Both element names feed the same handler field; if both are present, the
                    // later one wins.
                    case "EXECUTELUA":
                        this.onClick = nodeText;
                        break;

                    case "RIGHTMENUITEM":
                        this.RightMenuItem = new RightMenuItem(node, objectGuid);
                        break;

                    case "ACTIONRECEIVER":
                        this.ActionReceiver = new ActionReceiver(node, objectGuid);
                        break;
                    case "FILTERTYPE":
                        filterType = nodeText;
                        break;
                    case "LUAFILTER":
                        luaFilter = nodeText;
                        break;
                    // CLASS is recognised only so that it is kept rather than removed.
                    case "CLASS":
                        break;
                    default:
                        // Comment nodes are kept. Every other unrecognised node is removed from
                        // the XML, including plain text nodes, whose name is #text.
                        if (node.NodeType != XmlNodeType.Comment && !deletenodelist.Contains(node))
                            deletenodelist.Add(node);
                        break;
                }

                // InnerText includes all descendant text, so a nested element like RIGHTMENUITEM
                // is pruned only if none of its descendants has text. By then it has already been
                // parsed into its object.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty)
                    {
                        if (!deletenodelist.Contains(node))
                            deletenodelist.Add(node);
                    }
                }


            }

            // Removal changes the passed-in XmlNode in place, so every holder of that node sees
            // the pruned tree.
            foreach (XmlNode node in deletenodelist)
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

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }


    }
}
