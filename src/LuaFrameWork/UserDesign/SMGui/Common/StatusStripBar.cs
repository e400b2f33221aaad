/*
 * Holds the settings of the bottom status bar, read from the child elements of an XML node:
 * whether the bar is shown, and a style class name. A CLASS element looks up the matching style
 * node through Tools.AppendStyleToXml. When one is found, ReadStyleXmlNode applies it, setting
 * ShowStatusStrip from the style and locking it read-only.
 */
using System.CodeDom.Compiler;
using System.Xml;
using UserDesign.SMGui.Utils;
using System;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.ComponentModel;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// StatusStrip底部状态栏的参数定义
    /// 因为样式(Style)是单独的TAG，所以里面的属性涉及到样式，需要单独定义
    /// 与TAG相关的类型，需要单独的XmlObject类
    /// </summary>
    [Serializable()]
    public class StatusStripBar : IXmlObject
    {

        #region StatusStripBar Properties

        bool _showStatusStrip;
        /// <summary>
        /// 是否显示底部状态栏
        /// </summary>
        [ReadOnly(false)]
        public bool ShowStatusStrip
        {
            get { return _showStatusStrip; }
            set { _showStatusStrip = value; }
        }
        /// <summary>
        /// 样式名称
        /// </summary>
        string _class;
        /// <summary>
        /// Shown under Appearance with display name Class in a property grid; values pass through
        /// StyleContentConverter.
        /// </summary>
        [Category("Appearance")]
        [ReadOnly(false), Browsable(true), Description("样式名称"), DisplayName("Class"), TypeConverterAttribute(typeof(StyleContentConverter))]
        public string Class_class
        {
            get { return _class; }
            set { _class = value; }
        }

        #endregion
        #region StatusStripBar Methods
        public StatusStripBar()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// Reads at once; a null node returns early and leaves the defaults.
        /// </summary>
        public StatusStripBar(XmlNode node)
        {
            IsClassChange = false;
            this.xn = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// 读取状态栏信息
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (this.xn == null)
                return;
            //设置状态栏的属性为可读可写
            SetPropertiesReadOnly(false);
            string subName;
            string subValue;
            foreach (XmlNode childXN in this.xn.ChildNodes)
            {
                // Element names are upper-cased, so matching is case-insensitive; values are
                // trimmed of surrounding whitespace.
                subName = childXN.Name.ToUpper();
                subValue = childXN.InnerText.Trim();
                //去除回车换行
                if (subValue.StartsWith("\n"))
                {
                    subValue = subValue.Substring(1);
                }
                // Elements are applied in document order, so a SHOWSTATUSSTRIP element placed
                // after CLASS overwrites the value the style set.
                switch (subName)
                {
                    //是否显示状态栏
                    case "SHOWSTATUSSTRIP":
                        // True only when DTSTools.ConvertToInt returns 1, so "1" shows the bar and
                        // "0" hides it.
                        this.ShowStatusStrip = DTSTools.ConvertToInt(subValue, 0) == 1 ? true : false;
                        break;
                    case "CLASS":
                        // Skipped while IsClassChange is true. Otherwise the name is stored and a
                        // Class node is added to the object tree. A style node, if found, becomes
                        // StyleObjectXmlNode and is applied immediately.
                        if (this.IsClassChange == false)
                        {
                            this.Class_class = subValue;
                            this.objectTreeNode.Nodes.Add("Class");
                            XmlNode styleXmlNode = Tools.AppendStyleToXml(subValue);
                            if (styleXmlNode != null)
                            {
                                this.StyleObjectXmlNode = styleXmlNode;
                                ReadStyleXmlNode();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 从style节点读取属性信息
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Without a style node there is nothing to apply.
            if (this.styleObjectXmlNode == null)
                return;
            foreach (XmlNode styleChildXmlNode in styleObjectXmlNode.ChildNodes)
            {
                string subName = styleChildXmlNode.Name.ToUpper();
                string subValue = styleChildXmlNode.InnerText.Trim();
                //去除回车换行
                if (subValue.StartsWith("\n"))
                {
                    subValue = subValue.Substring(1);
                }
                switch (subName)
                {
                    //是否显示状态栏
                    case "SHOWSTATUSSTRIP":
                        this.ShowStatusStrip = DTSTools.ConvertToInt(subValue, 0) == 1 ? true : false;
                        // A value from the style is locked after it is set; the next
                        // ReadSubXmlNode unlocks it through SetPropertiesReadOnly(false).
                        DTSTools.SetAttributeReadOnly(this, "ShowStatusStrip", true);
                        break;
                    default:
                        break;
                }
            }
        }

        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "ShowStatusStrip", isReadOnly);
        } 
        #endregion
    }
}
