using System.Xml;
using System.Windows.Forms;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 配置树节点类
    /// </summary>
    public class CustomTreeNode : TreeNode
    {
        private IXmlObject xmlObject;//IXmlObject
        private XmlNode xmlNode;//XML节点
        private CustomTreeNode xmlTreeViewNode4Structure; //结构父节点
        private string m_KeyValue4Display;
        public CustomTreeNode()
        {
        }

        public CustomTreeNode(string text):base(text) 
        {
        }

        /// <summary>
        /// 释放XML内存
        /// </summary>
        public void Dispose()
        {
            if (this.xmlObject != null)
            {
                xmlObject.Dispose();
            }
        }

        /// <summary>
        /// IXmlObject
        /// </summary>
        public IXmlObject XmlObject
        {
            get { return xmlObject; }
            set { xmlObject = value; }
        }

        /// <summary>
        /// XML节点
        /// </summary>
        public XmlNode XmlNode
        {
            get { return this.xmlNode; }
            set { this.xmlNode = value; }
        }
       

        /// <summary>
        /// 结构父节点
        /// </summary>
        public CustomTreeNode XmlTreeViewNode4Structure
        {
            get { return this.xmlTreeViewNode4Structure; }
            set { this.xmlTreeViewNode4Structure = value; }
        }
        

        /// <summary>
        /// 显示节点名称
        /// </summary>
        public string KeyValue4Display
        {
            get { return this.m_KeyValue4Display; }
            set { this.m_KeyValue4Display = value; }
        }
    }
}
