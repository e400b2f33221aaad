/*
 * Holds the settings of a search control made of a button and a text input, filled from the
 * children of one XML element. The node-and-GUID constructor stores both values and calls
 * ReadSubXmlNode. That method runs the style step first. It then maps each known child name to a
 * property and builds the button and position objects from their own child nodes under the same
 * GUID. Last, it strips from the node any unknown children and, when BaseForm.OptimizeFlag is set,
 * any blank ones.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;

using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// <para>查询文本框控件</para>
    /// 
    /// <para>包含一个查询按钮、一个文本输入框。</para>
    /// </summary>
    [Serializable]
    public class ControlSearchTextBox : IXmlObject
    {
        #region 构造
        
        public ControlSearchTextBox()  { }

        /// <summary>
        /// Both fields must be set before ReadSubXmlNode runs, because it passes objectGuid to the
        /// style step and to every child object it builds; with a null node nothing is read and all
        /// properties keep their initializers.
        /// </summary>
        public ControlSearchTextBox(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            //获取节点相关属性
            ReadSubXmlNode();            
        }

        #endregion

        #region 属性

        /// <summary>
        /// 获取查询文本框所属的对象GUID
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return this.objectGuid; }
            set { objectGuid = value; }
        }

        private string objectGuid = string.Empty;

        /// <summary>
        /// 搜索框的名字
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string name = string.Empty;

        /// <summary>
        /// 位置
        /// </summary>
        public Position Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        /// <summary>
        /// Null until a POSITION child is read; a second POSITION child replaces the first.
        /// </summary>
        private Position position;

        /// <summary>
        /// 按钮是否可见
        /// </summary>
        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }
        /// <summary>
        /// Starts true, but a VISIBLE child sets it from its text, and it stays true only when the
        /// converted value equals 1.
        /// </summary>
        private bool visible = true;
        
        /// <summary>
        /// 输入框是否可编辑键盘可用
        /// </summary>
        public bool CtrlEnable
        {
            get { return this.ctrlEnable; }
            set { this.ctrlEnable = value; }
        }

        /// <summary>
        /// Starts false and becomes true only when a CTRLENABLE child converts to 1.
        /// </summary>
        private bool ctrlEnable;        
        
        
        /// <summary>
        /// 查询按钮图片
        /// </summary>
        public string SearchButtonIco
        {
            get { return this.searchButtonIco; }
            set { this.searchButtonIco = value; }
        }

        private string searchButtonIco = "";

        /// <summary>
        /// 查询按钮
        /// </summary>
        public ControlEventButton SearchButton
        {
            get { return this.m_searchButton; }
            set { this.m_searchButton = value; }
        }

        /// <summary>
        /// Null unless the node has a BUTTON child; a later BUTTON child replaces an earlier one.
        /// </summary>
        ControlEventButton m_searchButton;


        /// <summary>
        /// 查询输入框
        /// </summary>
        public EventCondition SearchTextBox
        {
            get { return this.m_searchTextBox; }
            set { this.m_searchTextBox = value; }
        }

        /// <summary>
        /// ReadSubXmlNode never assigns this; it stays null until set through SearchTextBox.
        /// </summary>
        EventCondition m_searchTextBox;

        #endregion
        
        /// <summary>
        /// 读取子节点并初始化
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no node there is nothing to parse, and the style step is skipped as well.
            if (this.objectXmlNode == null) return;

            // Children to drop are collected here and removed after the loop, because removing
            // from the live ChildNodes list while enumerating it would disturb the iteration.
            List<XmlNode> removeXmlNodeList = new List<XmlNode>();
            
            // 加载当前SMGui样式XML到界面内存XmlNode中
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance()
                .AppendStyleToXml(objectXmlNode, objectGuid);
            
            string xmlName;
            string innerText;           
            // Names are compared upper-cased, so <Name> and <NAME> reach the same case; innerText
            // is the trimmed text that most cases store.
            foreach (XmlNode subXmlNode in this.objectXmlNode.ChildNodes)
            {
                xmlName = subXmlNode.Name.ToUpper();
                innerText = subXmlNode.InnerText.Trim();

                // 警告框中不显示换行符
                if (innerText.StartsWith("\n"))
                {
                    innerText = innerText.Substring(1);
                    subXmlNode.InnerText = innerText;
                }

                switch (xmlName.ToUpper())
                {
                    case "NAME": 
                        this.name = innerText; 
                        break;
                    case "BUTTON":
                        this.m_searchButton = new ControlEventButton(subXmlNode, this.objectGuid);
                        break;
                    case "POSITION":
                        this.Position = new Position(subXmlNode, objectGuid);
                        break;
                    case "VISIBLE":
                        this.Visible = innerText.ConvertToInt(0) == 1;
                        break;
                    case "CTRLENABLE":  // 组件禁用时的灰度显示
                        this.CtrlEnable = innerText.ConvertToInt(0) == 1;
                        break;
                    case "SEARCHBUTTONICO":
                        // Stores the untrimmed text, so surrounding whitespace stays in the icon
                        // value, unlike NAME.
                        this.searchButtonIco = subXmlNode.InnerText;
                        break;
                    default:
                        // Every other child that is not a comment is marked for removal, text
                        // nodes (named #text) included; the Contains check keeps a node from being
                        // listed twice.
                        if (subXmlNode.NodeType == XmlNodeType.Comment || removeXmlNodeList.Contains(subXmlNode))
                        {
                            break;
                        }
                        removeXmlNodeList.Add(subXmlNode);
                        break;
                }
                // With BaseForm.OptimizeFlag set, any child whose text is blank after trimming is
                // also dropped, even a recognised one such as an empty NAME whose value was
                // already read.
                if (BaseForm.OptimizeFlag
                    && subXmlNode.InnerText.Trim() == string.Empty
                    && !removeXmlNodeList.Contains(subXmlNode))
                {
                    removeXmlNodeList.Add(subXmlNode);
                }
            }

            foreach (XmlNode node in removeXmlNodeList)
            {
                // Each node is listed once, which matters because RemoveChild throws when asked to
                // remove a node that is no longer a child.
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

        private System.Xml.XmlNode objectXmlNode;
        public System.Xml.XmlNode ObjectXmlNode
        {
            get { return this.objectXmlNode; }
            // Replacing the node does not re-read it; ReadSubXmlNode has to be called afterwards
            // to refresh the properties.
            set { this.objectXmlNode = value; }
        }
        #endregion
    }
}
