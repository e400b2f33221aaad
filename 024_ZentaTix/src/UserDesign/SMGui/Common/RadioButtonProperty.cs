using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 单选按钮的设置：选中时对所指表格加上的过滤条件。
    /// </summary>
    [Serializable]
    public class RadioButtonProperty : IXmlObject
    {
        private string m_tableFilter = string.Empty;
        private string m_tableScope = string.Empty;

        public RadioButtonProperty()
        {
            IsClassChange = false;
        }

        public RadioButtonProperty(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("TableFilter"), Description("对table进行过滤的条件"), ReadOnly(false), Browsable(true)]
        public string TableFilter
        {
            get { return m_tableFilter; }
            set { m_tableFilter = value; }
        }

        [Category("Appearance"), DisplayName("TableScope"), Description("table所在的{formID}.{subID}.{layID}"), ReadOnly(false), Browsable(true)]
        public string TableScope
        {
            get { return m_tableScope; }
            set { m_tableScope = value; }
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            foreach (XmlNode node in an.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string text = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "TABLEFILTER":
                        m_tableFilter = text;
                        AddTreeNode("TableFilter");
                        break;
                    case "TABLESCOPE":
                        m_tableScope = text;
                        AddTreeNode("TableScope");
                        break;
                    case "CLASS":
                        if (IsClassChange) break;
                        XmlNode styleXmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(text);
                        if (styleXmlNode != null)
                        {
                            StyleObjectXmlNode = styleXmlNode;
                            ReadStyleXmlNode();
                        }
                        break;
                }
            }
        }

        private void AddTreeNode(string text)
        {
            if (objectTreeNode != null && objectTreeNode.Nodes.Find(text, false).Length == 0)
            {
                objectTreeNode.Nodes.Add(text, text);
            }
        }

        /// <summary>样式设了的属性取样式的值，在属性表中只读。</summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                string text = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "TABLEFILTER":
                        m_tableFilter = text;
                        DTSTools.SetAttributeReadOnly(this, "TableFilter", true);
                        break;
                    case "TABLESCOPE":
                        m_tableScope = text;
                        DTSTools.SetAttributeReadOnly(this, "TableScope", true);
                        break;
                }
            }
        }

        /// <summary>建 RadioButtonProperty 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("RadioButtonProperty");
            XmlNode parent = objParam as XmlNode;
            if (parent != null) parent.AppendChild(an);
            WriteXmlNode();
        }

        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "TableFilter", m_tableFilter);
            handler.SetXmlNodeValue(an, "TableScope", m_tableScope);
        }
    }
}
