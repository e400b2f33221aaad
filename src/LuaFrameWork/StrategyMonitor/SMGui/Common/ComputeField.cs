/*
 * Holds one computed-column expression taken from an XML configuration node. The node-taking
 * constructor stores the GUID and node, then ReadSubXmlNode lets StyleHandler add style data to
 * the node and copies the text of an EXPRESSION child into Expression. It also prunes that same
 * node in place: children that are neither a recognised element nor a comment are removed, and so
 * are blank children when BaseForm.OptimizeFlag is set. The node stays reachable through
 * ObjectXmlNode, so the owner of the document sees the pruning.
 */
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 计算字段的标题和数据的定义
    /// </summary>
    [Serializable]
    public class ComputeField : IXmlObject
    {
        /// <summary>
        /// 对象的唯一标识
        /// </summary>
        private string objectGuid = string.Empty;
        /// <summary>
        /// 计算的表达式
        /// </summary>
        private string expression = string.Empty;
        /// <summary>
        /// 指向对象对应的XML节点对象
        /// </summary>
        private XmlNode objectXmlNode = null;

        /// <summary>
        /// 空的构造函数
        /// </summary>
        public ComputeField()
        { }

        /// <summary>
        /// 通过传入的XML节点来得到对应的类的信息
        /// </summary>
        /// <param name="node"></param>
        public ComputeField(XmlNode node, string objectGuid)
        {
            // The GUID is assigned before ReadSubXmlNode because that method passes it to
            // StyleHandler.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region 属性的具体信息

        /// <summary>
        /// 对象的对应的GUID的值
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return this.objectGuid;
            }
            set
            {
                this.objectGuid = value;
            }
        }

        /// <summary>
        /// 计算的表达式
        /// {field1}中的field1是<headName>中<field>所填的值 例如： {IssueCode} 就是  列IssueCode所填的值，当前列的值会被“买{field1} 卖{field2}”所得到的值替代
        /// </summary>
        [Browsable(true)]
        [DisplayName("计算字段")]
        [Description("{field1}中的field1是<headName>中<field>所填的值 例如： {IssueCode} 就是  列IssueCode所填的值，当前列的值会被“买{field1} 卖{field2}”所得到的值替代")]
        [Category("Appearance")]
        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }

        #endregion

        #region 从XML节点开始读取的数据由IXml

        /// <summary>
        /// 从XML中节点中读取数据 
        /// </summary>
        public void ReadSubXmlNode()
        {
            // An instance made with the empty constructor, or given a null node, keeps its
            // defaults and no XML is touched.
            if (objectXmlNode == null)
            {
                return;
            }

            // Children to drop are collected here and removed after the loop, since removing them
            // from ChildNodes while it is being enumerated would disturb the walk.
            List<XmlNode> delNodes = new List<XmlNode>();

            //将Class属性注入到XML节点中
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Names are upper-cased so the match ignores case: <expression> and <Expression>
                // both set Expression.
                string name = node.Name.ToUpper();
                string value = node.InnerText.Trim();

                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }

                switch (name)
                {
                    case "EXPRESSION":
                        this.Expression = value;
                        break;

                    case "CLASS":
                        break;

                    default:
                        // Any other child, including text nodes and misspelled elements, is
                        // dropped; comment nodes are kept.
                        if (node.NodeType != XmlNodeType.Comment && (!delNodes.Contains(node)))
                        {
                            delNodes.Add(node);
                        }
                        break;
                }

                // With OptimizeFlag on, a recognised child with blank text is dropped as well,
                // after its value has already been read. The Contains check keeps a node from
                // being listed twice, which would make the second RemoveChild fail because the
                // node is no longer a child.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && (!delNodes.Contains(node)))
                {
                    delNodes.Add(node);
                }
            }

            foreach (XmlNode delNode in delNodes)
            {
                this.objectXmlNode.RemoveChild(delNode);
            }
        }

        /// <summary>
        /// 设置一个默认值 用于初始化
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 将当前对象值写成XML节点
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 当属性值改变时时刷新底层的XML节点数据
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 对象对应的XML的节点 
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion
    }
}
