/*
 * Describes how one field's title is shown: which field through Index, its color, and the number
 * of decimal places used when the value is a floating-point number. All three can be edited in a
 * property grid under Appearance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class TitleTextFieldColor : IXmlObject
    {
        public TitleTextFieldColor()
        {
        }
        private string objectGuid = string.Empty;
        
        /// <summary>
        /// ObjectGuid and ObjectXmlNode are hidden from the grid, so only Index, TitleColor and
        /// TitleDigit are shown; Index starts at 0 and TitleColor at Color.Empty until set.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        private int index;
        [DisplayName("字段索引")]
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        private Color titleColor;
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("颜色")]
        [Description("")]
        public Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; }
        }
        /// <summary>
        /// Two decimal places unless set otherwise; the value is only stored here, and nothing in
        /// this class applies it.
        /// </summary>
        private int titleDigit = 2;
        /// <summary>
        /// 用来指定当字段值为浮点数时的精度
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("精确度")]
        [Description("")]
        public int TitleDigit
        {
            get { return titleDigit; }
            set { titleDigit = value; }
        }



        #region IXmlObject 成员

        public void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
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
        private XmlNode objectXmlNode;
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion
    }
}
