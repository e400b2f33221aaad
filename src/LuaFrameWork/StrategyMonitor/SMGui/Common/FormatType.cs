/*
 * Holds number-formatting settings read from one XML configuration node: a divisor, the decimal
 * places to keep, a rounding flag and a unit text. The node-taking constructor stores the GUID and
 * node and calls ReadSubXmlNode. That method lets StyleHandler add style data to the node, parses
 * each known child into its property and prunes the node in place. Unknown non-comment children
 * are always removed; with BaseForm.OptimizeFlag set, blank children and an ISROUND child that
 * reads as false are removed too. Settings whose child is absent keep their field defaults: zero,
 * false and an empty unit.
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
    /// 个性化的数据格式化的信息属性定义
    /// </summary>

    [Serializable]
    public class FormatType : IXmlObject
    {
        /// <summary>
        /// 对象的唯一标识
        /// </summary>
        private string objectGuid = string.Empty;
        /// <summary>
        /// 小数点向左移动的位数
        /// </summary>
        private decimal dividedBy;
        /// <summary>
        /// 小数点的保留的位数
        /// </summary>
        private int decimalDigits;
        /// <summary>
        /// 是否做四舍五入
        /// </summary>
        private bool isRound;
        /// <summary>
        /// 指向对象对应的XML节点对象
        /// </summary>
        private XmlNode objectXmlNode = null;

        /// <summary>
        /// 单位量
        /// </summary>
        private string unit = string.Empty;

        /// <summary>
        /// 空的构造函数
        /// </summary>
        public FormatType()
        { }

        /// <summary>
        /// 通过传入的XML节点来得到对应的类的信息
        /// </summary>
        /// <param name="node"></param>
        public FormatType(XmlNode node, string objectGuid)
        {
            // The GUID is set first because ReadSubXmlNode hands it to StyleHandler.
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
        /// 小数点向左移动的位数
        /// </summary>
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("小数点向前移动的位数")]
        public decimal DividedBy
        {
            get { return dividedBy; }
            set { dividedBy = value; }
        }

        /// <summary>
        /// 小数点的保留的位数
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("小数点后保留的位数")]
        public int DecimalDigits
        {
            get { return decimalDigits; }
            set { decimalDigits = value; }
        }

        /// <summary>
        /// 是否做四舍五入
        /// </summary>
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("是否做四舍五入处理")]
        public bool IsRound
        {
            get { return isRound; }
            set { isRound = value; }
        }

        /// <summary>
        /// 单位量
        /// </summary>
        [Description("")]
        [DisplayName("单位量")]
        [Browsable(true)]
        [Category("Appearance")]
        public string Unit
        {
            get { return unit; }
            set { unit = value; ; }
        }

        #endregion

        #region 从XML节点开始读取的数据由IXml

        /// <summary>
        /// 从XML中节点中读取数据 
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Without a node there is nothing to read or prune, and all settings stay at their
            // defaults.
            if (objectXmlNode == null)
            {
                return;
            }

            // Removal is deferred until after the loop so ChildNodes is not altered while it is
            // enumerated.
            List<XmlNode> delNodes = new List<XmlNode>();

            //将Class属性注入到XML节点中
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes tag matching case-insensitive, so <DecimalDigits> and
                // <decimaldigits> both hit DECIMALDIGITS.
                string name = node.Name.ToUpper();
                string value = node.InnerText.Trim();

                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }

                switch (name)
                {
                    case "DIVIDEDBY":
                        // An empty value gives 0 directly; otherwise DTSTools.ConvertToDecimal is
                        // called with 0 as its second argument.
                        if (value.Length == 0)
                        {
                            DividedBy = 0;
                        }
                        else
                        {
                            DividedBy = DTSTools.ConvertToDecimal(value, 0);
                        }
                        break;

                    case "DECIMALDIGITS":
                        // int.TryParse leaves digits at 0 when parsing fails, so "2" gives 2 while
                        // "2.5" or "" gives 0.
                        int digits = 0;
                        int.TryParse(value, out digits);
                        this.DecimalDigits = digits;
                        break;

                    case "ISROUND":
                        // Only a converted value of 1 makes IsRound false; any other result, for
                        // example from "0", makes it true.
                        IsRound = DTSTools.ConvertToInt(value, 0) == 1 ? false : true;

                        // Under OptimizeFlag a child that set IsRound to false is removed. Once it
                        // is gone, a later read of the node leaves IsRound at its field default,
                        // false, which is the same value.
                        if (BaseForm.OptimizeFlag && !IsRound && (!delNodes.Contains(node)))
                        {
                            delNodes.Add(node);
                        }
                        break;

                    case "UNIT":
                        // Unit keeps the trimmed text exactly as written.
                        this.Unit = value;
                        break;

                    case "CLASS":
                        break;

                    default:
                        // Any other child, including text nodes, is removed; comments stay.
                        if (node.NodeType != XmlNodeType.Comment && (!delNodes.Contains(node)))
                        {
                            delNodes.Add(node);
                        }
                        break;
                }

                // With OptimizeFlag on, blank children are removed even after being parsed;
                // Contains stops a second RemoveChild of a node that is already taken out.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && (!delNodes.Contains(node)))
                {
                    delNodes.Add(node);
                }
            }

            // The removals change the referenced node itself, so the owning XmlDocument loses
            // these children.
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
