/*
 * Holds a computed column's Expression and a style class name as property-grid values filled from
 * XML. The constructor that takes an XmlNode stores the node and the tree node, then calls
 * ReadSubXmlNode. ReadSubXmlNode walks the child elements by upper-cased name: EXPRESSION sets
 * Expression and adds an entry under the tree node, and CLASS, unless IsClassChange is set, stores
 * the class name and asks Tools.AppendStyleToXml for a style node. When a style node comes back,
 * ReadStyleXmlNode applies it and locks Expression as read-only. Elements are handled in document
 * order, so an EXPRESSION element placed after CLASS overwrites the value the style supplied.
 */
using System;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Utils;
using StyleContentConverter = ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter;

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class ComputeField: IXmlObject
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ComputeField():base()
        {
            // Cleared so that a later ReadSubXmlNode on this object processes CLASS elements
            // instead of skipping them.
            this.IsClassChange = false;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="node">标签</param>
        /// <param name="objectTreeNode">标签名</param>
        public ComputeField(System.Xml.XmlNode node, CustomTreeNode objectTreeNode)
            : base()
        {
            this.IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            // Reading comes last because ReadSubXmlNode returns at once when an is null and adds
            // its entries to objectTreeNode, so both must be assigned first.
            this.ReadSubXmlNode();
        }
        #endregion
        #region 属性
        /// <summary>
        /// 表达式
        /// </summary>
        private string expression;
        /// <summary>
        /// 样式名称
        /// </summary>
        private string class_class;
        /// <summary>
        /// ReadOnly(false) is only the starting state; SetPropertiesReadOnly and ReadStyleXmlNode
        /// change it at run time through DTSTools.SetAttributeReadOnly by the string "Expression",
        /// so renaming this property breaks those calls.
        /// </summary>
        [ReadOnly(false)]
        [Category("Appearance")]
        [Description("{field1}中的field1是<headName>中<field>所填的值 例如： {IssueCode} 就是  列IssueCode所填的值，当前列的值会被“买{field1} 卖{field2}”所得到的值替代")]
        [Browsable(true)]
        [DisplayName("Expression")]
        public string Expression
        {
            get { return this.expression; }
            set { this.expression = value; }
        }
        /// <summary>
        /// 样式名称
        /// </summary>
        [Description("样式名称")]
        [DisplayName("Class")]
        [ReadOnly(false)]
        [TypeConverter(typeof(StyleContentConverter))]
        [Browsable(true)]
        [Category("Appearance")]
        public string Class_class
        {
            get { return this.class_class; }
            set { this.class_class = value; }
        }
        #endregion
        #region IXmlObjects 函数
        /// <summary>
        ///  根据子节点的信息更新父节点的相关信息
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            //取消属性的只读
            this.SetPropertiesReadOnly(false);
            string nodeName;
            string nodeValue;
            // ReadSubXmlNode first unlocks Expression, then reads each child in turn, so a
            // property locked by a previous style read becomes editable again until a CLASS
            // element locks it anew.
            foreach (System.Xml.XmlNode node in an.ChildNodes)
            {
                // Names are upper-cased so matching ignores case: <expression> and <Expression>
                // both reach the EXPRESSION case.
                nodeName = node.Name.ToUpper();
                nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                }
                switch (nodeName)
                {
                    case "EXPRESSION":
                        {
                            this.Expression = nodeValue;
                            //为expression赋值
                            this.objectTreeNode.Nodes.Add("Expression");
                            break;
                        }
                    case "CLASS":
                        // With IsClassChange set, the CLASS element is skipped completely: class
                        // name, tree entry and style values all stay as they were.
                        if (!IsClassChange)
                        {
                            //为Class赋值
                            this.Class_class = nodeValue;
                            objectTreeNode.Nodes.Add("Class");
                            System.Xml.XmlNode node2 = Tools.AppendStyleToXml(nodeValue);
                            // A null result keeps StyleObjectXmlNode unchanged and applies no
                            // style; only the class name and its tree entry remain.
                            if (node2 != null)
                            {
                                this.StyleObjectXmlNode = node2;
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 为对象设置默认值
        /// </summary>
        /// <param name="objParam">对象参数</param>
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 根据属性写入到相应的标签中
        /// </summary>
        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IXmlObjects styleNodes
        /// <summary>
        /// 读取样式标签
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // With no style node set there is nothing to apply, and Expression keeps whatever
            // read-only state it had.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            string nodeName;
            string nodeValue;
            foreach (System.Xml.XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                }
                switch (nodeName)
                {
                    //表达式
                    case "EXPRESSION":
                        {

                            this.Expression = nodeValue;
                            // An entry is added only when Find, which searches direct children
                            // only because of the false argument, returns nothing for the key
                            // Expression.
                            if (this.ObjectTreeNode.Nodes.Find("Expression", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("Expression");
                            }
                            // A value taken from a style is locked in the grid; the next
                            // ReadSubXmlNode unlocks it again through SetPropertiesReadOnly.
                            DTSTools.SetAttributeReadOnly(this, "Expression", true);	
                            break;
                        }	
                    default:
                        break;
                }
            }
        }
        #endregion

        #region 重载基类的方法
        /// <summary>
        /// string类型的转换方法
        /// </summary>
        /// <returns>返回空字符串</returns>
        public override string ToString()
        {
            // Yields empty text, so wherever this object is turned into a string nothing is shown.
            return string.Empty;
        }
        #endregion
        #region private methods
        /// <summary>
        /// 设置属性为只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Only Expression is toggled; Class_class keeps the read-only state declared by its
            // attribute.
            DTSTools.SetAttributeReadOnly(this, "Expression", isReadOnly);
        }
        #endregion
    }
}
