/*
 * Holds one page's index and title for a tab control on an In event panel and maps them to and
 * from a TabPage element. The constructor stores the element and reads it, ReadValue maps one
 * upper-cased child name and its text onto the fields, and WriteXmlNode writes both values back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// In 事件面板上 Tab 控件的一页：序号（从 1 起）与标题。
    /// </summary>
    [Serializable]
    public class CustomTabPageInfo : IXmlObject
    {
        /// <summary>
        /// Defaults to 0 even though the property text counts pages from 1, and it stays 0 when no
        /// index is read.
        /// </summary>
        private int m_tabPageIndex = 0;
        private string m_tabPageTitle = string.Empty;

        public CustomTabPageInfo()
        {
            IsClassChange = false;
        }

        public CustomTabPageInfo(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("TabPageIndex"), Description("Tab 页序号，从 1 开始"), ReadOnly(false), Browsable(true)]
        public int TabPageIndex
        {
            get { return m_tabPageIndex; }
            set { m_tabPageIndex = value; }
        }

        [Category("Appearance"), DisplayName("TabPageTitle"), Description("Tab 页标题"), ReadOnly(false), Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string TabPageTitle
        {
            get { return m_tabPageTitle; }
            set { m_tabPageTitle = value; }
        }

        /// <summary>One child element, from the object's own element or (fromStyle) from its style.</summary>
        protected override bool ReadValue(string name, string text, bool fromStyle)
        {
            // Only the upper-case names below match; any other name returns false, meaning the
            // value was not taken.
            switch (name)
            {
                case "TABPAGEINDEX":
                    // ConvertToInt is given 0, the field's initial value, as its second argument.
                    m_tabPageIndex = DTSTools.ConvertToInt(text, 0);
                    MarkRead("TabPageIndex", fromStyle);
                    return true;
                case "TABPAGETITLE":
                    m_tabPageTitle = text;
                    MarkRead("TabPageTitle", fromStyle);
                    return true;
            }
            return false;
        }

        /// <summary>建 TabPage 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("TabPage", objParam);
        }

        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            // The index is written as plain digits; for example, 2 is written as "2".
            handler.SetXmlNodeValue(an, "TabPageIndex", m_tabPageIndex.ToString());
            handler.SetXmlNodeValue(an, "TabPageTitle", m_tabPageTitle);
        }

        public override string GetKeyValue4Display()
        {
            // The title is the display key, matching the XmlObjKeyField mark on TabPageTitle.
            return m_tabPageTitle;
        }
    }
}
