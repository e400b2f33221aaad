/*
 * Holds a trader entry's background image, its quantity value strings and its layout setting
 * fields for a property grid. Init must run before code that expects non-null collections.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Common.SMDataObjects;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common.SMDataObjects
{
    public class StandardTraderEntry
    {
        #region 字段属性

        private Image backgroundImage;
        /// <summary>
        /// Null until set or until Init runs.
        /// </summary>
        private string[] quantityValuesConfig;
        private List<LayoutSettingField> layoutSetting;

        [Browsable(false)]
        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("QuantityValuesConfig")]
        [DisplayName("QuantityValuesConfig")]
        public string[] QuantityValuesConfig
        {
            get { return quantityValuesConfig; }
            set { quantityValuesConfig = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("LayoutSettingField")]
        [DisplayName("LayoutSettingField")]
        [EditorAttribute(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.ListCollectionEditor), typeof(UITypeEditor))]
        public List<LayoutSettingField> LayoutSetting
        {
            get { return layoutSetting; }
            set { layoutSetting = value; }
        }
        #endregion

        /// <summary>
        /// Only fills in missing collections with empty ones and keeps any that are already set, so
        /// calling it more than once is harmless.
        /// </summary>
        public void Init()
        {
            if (quantityValuesConfig == null)
                quantityValuesConfig = new string[] { };

            if (layoutSetting == null)
                layoutSetting = new List<LayoutSettingField>();
        }
    }
}
