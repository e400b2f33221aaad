/*
 * Holds the settings of a tab control inside a Sub block and moves them between XML and the
 * designer. A constructor given an element stores it, ties itself to the tree node and calls
 * ReadSubXmlNode. That method fills the fields from the element's children, adds a child tree node
 * per setting, and builds TitleFont, ControlEventPosition and one CustomTabPage per TabPage
 * element. ReadStyleXmlNode takes values from a style element instead and marks those properties
 * read-only. WriteXmlNode pushes the fields back into the same element and does nothing when no
 * element is held.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 区块(Sub)里的 Tab 控件：颜色、页签字体与位置，以及各页。
    /// </summary>
    [Serializable]
    public class CustomTabControl : IXmlObject
    {
        /// <summary>
        /// Key value of the control: the Name property carries XmlObjKeyField, and
        /// GetKeyValue4Display returns this field.
        /// </summary>
        private string m_name = string.Empty;
        /// <summary>
        /// Colors start as Color.Empty and keep it unless a matching element or style sets them;
        /// WriteXmlNode passes them to ColorHandler.WriteColor as they are.
        /// </summary>
        private Color m_bgColor = Color.Empty;
        private Color m_selectedBgColor = Color.Empty;
        private Color m_selectedFgColor = Color.Empty;
        private Color m_tabBgColor = Color.Empty;
        private Color m_tabLineColor = Color.Empty;
        /// <summary>
        /// Null until a TitleFont element is read; WriteXmlNode skips it while it is null.
        /// </summary>
        private CustomFont m_titleFont = null;
        private string m_controlEventObject = string.Empty;
        /// <summary>
        /// Null until a ControlEventPosition element is read; WriteXmlNode skips it while it is
        /// null.
        /// </summary>
        private Position m_controlEventPosition = null;
        /// <summary>
        /// Pages in document order; ReadSubXmlNode replaces this list on each read.
        /// </summary>
        private System.Collections.Generic.List<CustomTabPage> tabPages = new System.Collections.Generic.List<CustomTabPage>();

        public CustomTabControl()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// Reads without a structure tree: the null third argument means TabPage nodes are attached
        /// only under the XML tree node.
        /// </summary>
        public CustomTabControl(XmlNode node, CustomTreeNode objectTreeNode)
            : this(node, objectTreeNode, null)
        {
        }

        public CustomTabControl(XmlNode node, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            // The tree node is tied back to this object before ReadSubXmlNode adds child nodes
            // under it.
            this.objectTreeNode.XmlObject = this;
            this.objectTreeNode_Structure = objectTreeNode_Structure;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("Name"), Description("Tab 控件名称"), ReadOnly(false), Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [Category("Appearance"), DisplayName("BgColor"), Description("背景色"), ReadOnly(false), Browsable(true)]
        public Color BgColor
        {
            get { return m_bgColor; }
            set { m_bgColor = value; }
        }

        [Category("Appearance"), DisplayName("SelectedBgColor"), Description("选中页签的背景色"), ReadOnly(false), Browsable(true)]
        public Color SelectedBgColor
        {
            get { return m_selectedBgColor; }
            set { m_selectedBgColor = value; }
        }

        [Category("Appearance"), DisplayName("SelectedFgColor"), Description("选中页签的文字颜色"), ReadOnly(false), Browsable(true)]
        public Color SelectedFgColor
        {
            get { return m_selectedFgColor; }
            set { m_selectedFgColor = value; }
        }

        [Category("Appearance"), DisplayName("TabBgColor"), Description("页签背景色"), ReadOnly(false), Browsable(true)]
        public Color TabBgColor
        {
            get { return m_tabBgColor; }
            set { m_tabBgColor = value; }
        }

        [Category("Appearance"), DisplayName("TabLineColor"), Description("页的边线颜色"), ReadOnly(false), Browsable(true)]
        public Color TabLineColor
        {
            get { return m_tabLineColor; }
            set { m_tabLineColor = value; }
        }

        [Category("Appearance"), DisplayName("TitleFont"), Description("页签字体"), ReadOnly(false), Browsable(true)]
        public CustomFont TitleFont
        {
            get { return m_titleFont; }
            set { m_titleFont = value; }
        }

        [Category("Action"), DisplayName("ControlEventObject"), Description("控件面板事件对象"), ReadOnly(false), Browsable(true)]
        public string ControlEventObject
        {
            get { return m_controlEventObject; }
            set { m_controlEventObject = value; }
        }

        [Category("Appearance"), DisplayName("ControlEventPosition"), Description("控件面板的位置"), ReadOnly(false), Browsable(true)]
        public Position ControlEventPosition
        {
            get { return m_controlEventPosition; }
            set { m_controlEventPosition = value; }
        }

        /// <summary>页签在上还是在下（XML 中写 Top 或 Bottom）</summary>
        [Category("Appearance"), DisplayName("TabHeadStyle"), Description("页签的位置：Top 或 Bottom"), ReadOnly(false), Browsable(true)]
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.HeadStyle TabHeadStyle { get; set; }

        /// <summary>各页（TabPage 元素）</summary>
        [Category("Appearance"), DisplayName("TabPages"), Description("Tab 页"), ReadOnly(false), Browsable(true)]
        [Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.ListCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public System.Collections.Generic.List<CustomTabPage> TabPages
        {
            get { return tabPages; }
            set { tabPages = value; }
        }

        /// <summary>所属区块</summary>
        [Browsable(false)]
        public Sub Sub { get; set; }

        /// <summary>设计视图中的标识（区块的 SubID）</summary>
        [Browsable(false)]
        public string Identifier { get; set; }

        /// <summary>设计视图里画出本控件的 Tab 控件</summary>
        [Browsable(false)]
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.DTSTabControl SMTabControlObject { get; set; }

        public override void ReadSubXmlNode()
        {
            // With no element held there is nothing to read, and the existing values and pages
            // stay as they are.
            if (an == null)
            {
                return;
            }
            // A fresh list on each read stops pages from piling up when the same element is read
            // again; a list obtained earlier from TabPages keeps the old pages.
            tabPages = new System.Collections.Generic.List<CustomTabPage>();
            foreach (XmlNode node in an.ChildNodes)
            {
                // Comments, text and whitespace between elements are skipped.
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // Values are trimmed and names are matched after upper-casing, so the casing in
                // the XML does not matter. A repeated element overwrites the earlier value, except
                // TabPage, which adds one more page each time.
                string text = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "NAME":
                        m_name = text;
                        AddTreeNode("Name");
                        break;
                    case "BGCOLOR":
                        m_bgColor = ColorHandler.GetColor(text);
                        AddTreeNode("BgColor");
                        break;
                    case "SELECTEDBGCOLOR":
                        m_selectedBgColor = ColorHandler.GetColor(text);
                        AddTreeNode("SelectedBgColor");
                        break;
                    case "SELECTEDFGCOLOR":
                        m_selectedFgColor = ColorHandler.GetColor(text);
                        AddTreeNode("SelectedFgColor");
                        break;
                    case "TABBGCOLOR":
                        m_tabBgColor = ColorHandler.GetColor(text);
                        AddTreeNode("TabBgColor");
                        break;
                    case "TABLINECOLOR":
                        m_tabLineColor = ColorHandler.GetColor(text);
                        AddTreeNode("TabLineColor");
                        break;
                    case "TITLEFONT":
                        {
                            // TitleFont gets its own tree node and reads its own child elements
                            // from this element; the tree node is attached only when this control
                            // has one.
                            CustomTreeNode childNode = new CustomTreeNode("TitleFont");
                            if (objectTreeNode != null) objectTreeNode.Nodes.Add(childNode);
                            m_titleFont = new CustomFont(node, childNode);
                        }
                        break;
                    case "CONTROLEVENTOBJECT":
                        m_controlEventObject = text;
                        AddTreeNode("ControlEventObject");
                        break;
                    case "CONTROLEVENTPOSITION":
                        {
                            CustomTreeNode childNode = new CustomTreeNode("ControlEventPosition");
                            if (objectTreeNode != null) objectTreeNode.Nodes.Add(childNode);
                            m_controlEventPosition = new Position(node, childNode);
                        }
                        break;
                    case "TABHEADSTYLE":
                        // Only BOTTOM, in any casing, gives Bottom; Top, an empty value or any
                        // other text gives Top. WriteXmlNode writes the enum name, for example
                        // Bottom, which reads back the same.
                        TabHeadStyle = text.ToUpper() == "BOTTOM" ? ZentaTix.Admin.Windows.Module.UserDesign.SMControls.HeadStyle.Bottom : ZentaTix.Admin.Windows.Module.UserDesign.SMControls.HeadStyle.Top;
                        AddTreeNode("TabHeadStyle");
                        break;
                    case "TABPAGE":
                        {
                            // Each page gets two tree nodes: one under the XML tree node, and one
                            // for the structure tree that points back to it through
                            // XmlTreeViewNode4Structure. The structure node is still created when
                            // there is no structure tree, but it is then attached nowhere.
                            CustomTreeNode pageNode = new CustomTreeNode("TabPage");
                            if (objectTreeNode != null) objectTreeNode.Nodes.Add(pageNode);
                            CustomTreeNode pageNodeS = new CustomTreeNode("TabPage");
                            pageNodeS.XmlTreeViewNode4Structure = pageNode;
                            if (objectTreeNode_Structure != null) objectTreeNode_Structure.Nodes.Add(pageNodeS);
                            tabPages.Add(new CustomTabPage(node, pageNode, pageNodeS));
                        }
                        break;
                    case "CLASS":
                        // The class name goes to ApplyStyleClass; no tree node is added for it
                        // here.
                        ApplyStyleClass(text);
                        break;
                }
            }
        }

        /// <summary>样式设了的属性取样式的值，在属性表中只读。</summary>
        public override void ReadStyleXmlNode()
        {
            // Without a style element nothing is taken and no property is made read-only.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            // Only the scalar settings can come from a style. TitleFont, ControlEventPosition,
            // TabHeadStyle and TabPage elements there match no case and are ignored. Non-element
            // children fall through the same way, because their names, such as #text, match
            // nothing.
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                string text = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "NAME":
                        m_name = text;
                        DTSTools.SetAttributeReadOnly(this, "Name", true);
                        break;
                    case "BGCOLOR":
                        m_bgColor = ColorHandler.GetColor(text);
                        DTSTools.SetAttributeReadOnly(this, "BgColor", true);
                        break;
                    case "SELECTEDBGCOLOR":
                        m_selectedBgColor = ColorHandler.GetColor(text);
                        DTSTools.SetAttributeReadOnly(this, "SelectedBgColor", true);
                        break;
                    case "SELECTEDFGCOLOR":
                        m_selectedFgColor = ColorHandler.GetColor(text);
                        DTSTools.SetAttributeReadOnly(this, "SelectedFgColor", true);
                        break;
                    case "TABBGCOLOR":
                        m_tabBgColor = ColorHandler.GetColor(text);
                        DTSTools.SetAttributeReadOnly(this, "TabBgColor", true);
                        break;
                    case "TABLINECOLOR":
                        m_tabLineColor = ColorHandler.GetColor(text);
                        DTSTools.SetAttributeReadOnly(this, "TabLineColor", true);
                        break;
                    case "CONTROLEVENTOBJECT":
                        m_controlEventObject = text;
                        DTSTools.SetAttributeReadOnly(this, "ControlEventObject", true);
                        break;
                }
            }
        }

        /// <summary>建 TabControl 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("TabControl", objParam);
        }

        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // Each setting is written to a child element of the held element, chosen by name;
            // colors are turned into text by ColorHandler.WriteColor.
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "Name", m_name);
            handler.SetXmlNodeValue(an, "BgColor", ColorHandler.WriteColor(m_bgColor));
            handler.SetXmlNodeValue(an, "SelectedBgColor", ColorHandler.WriteColor(m_selectedBgColor));
            handler.SetXmlNodeValue(an, "SelectedFgColor", ColorHandler.WriteColor(m_selectedFgColor));
            handler.SetXmlNodeValue(an, "TabBgColor", ColorHandler.WriteColor(m_tabBgColor));
            handler.SetXmlNodeValue(an, "TabHeadStyle", TabHeadStyle.ToString());
            handler.SetXmlNodeValue(an, "TabLineColor", ColorHandler.WriteColor(m_tabLineColor));
            // TitleFont and ControlEventPosition are written only when present. A child that has
            // no element yet first gets the one named after it from GetXmlNode, then writes
            // itself.
            if (m_titleFont != null)
            {
                if (m_titleFont.ObjectXmlNode == null) m_titleFont.ObjectXmlNode = handler.GetXmlNode(an, "TitleFont");
                m_titleFont.WriteXmlNode();
            }
            handler.SetXmlNodeValue(an, "ControlEventObject", m_controlEventObject);
            if (m_controlEventPosition != null)
            {
                if (m_controlEventPosition.ObjectXmlNode == null) m_controlEventPosition.ObjectXmlNode = handler.GetXmlNode(an, "ControlEventPosition");
                m_controlEventPosition.WriteXmlNode();
            }
        }

        /// <summary>
        /// The name serves as the display key, so a control with no name shows an empty string.
        /// </summary>
        public override string GetKeyValue4Display()
        {
            return m_name;
        }
    }
}
