/*
 * Stores the settings of one designer tab page for editing in a PropertyGrid and raises events
 * when the tab text or page size changes. SetPageNameChange handles a grid edit of the tab text:
 * it rejects a name already held in the shared AdminSetting.PageInfo list and otherwise records
 * the new name and makes it AdminSetting.NowPageName. The three attribute classes at the end
 * supply grid display names, descriptions and categories by looking up a key in
 * Strings.ResourceManager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using System.Windows.Forms;
using StrategyStudio.UserDesign.Language;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// 页面属性类 存储TabPage的属性
    /// </summary>
    public class PageProperty
    {
        #region 公共属性

        /// <summary>
        /// 页标签名称
        /// </summary>
        private string tabText = string.Empty;
        [DisplayNameArributes("TabText")]
        public string TabText
        {
            get { return tabText; }
            set
            {
                // The event fires before tabText is updated, so a handler receives the new text as
                // its argument while TabText still returns the old one.
                if (TabTextChanged != null)
                {
                    TabTextChanged(value);
                }
                tabText = value;
            }
        }

        /// <summary>
        /// 页排序码
        /// </summary>
        private int tabOrder = 1;
        [DisplayNameArributes("TabOrder")]
        public int TabOrder
        {
            get { return tabOrder; }

            set { tabOrder = value; }
        }

        /// <summary>
        /// 页尺寸
        /// </summary>
        private Size size = Size.Empty;
        [DisplayNameArributes("PageSize")]
        public Size PageSize
        {
            get { return size; }
            set
            {
                // Here the order is reversed: size is stored first, so a handler reading PageSize
                // already sees the new value.
                size = value;
                if (PageSizeChanged != null)
                {
                    PageSizeChanged(size);
                }
            }
        }

        private string notes = string.Empty;
        /// <summary>
        /// 备注
        /// </summary>
        [DisplayNameArributes("Notes")]
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// 页类型
        /// </summary>
        private PageType pageType = PageType.NoSystemPage;
        [DisplayNameArributes("PageType")]
        public PageType PageType
        {
            get { return pageType; }
            set { pageType = value; }
        }

        private bool isVisible;

        /// <summary>
        /// 是否可见
        /// </summary>
        [Browsable(true)]
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        private int pageID;

        /// <summary>
        /// 页ID
        /// </summary>
        [Browsable(false)]
        public int PageID
        {
            get { return pageID; }
            set { pageID = value; }
        }

        #endregion

        #region 事件 
        /// <summary>
        /// 页名称修改事件
        /// </summary>
        public event PagerTabTextChangeHandler TabTextChanged;

        /// <summary>
        /// 页尺寸修改事件
        /// </summary>
        public event PagerSizeChangeHandler PageSizeChanged;

        #endregion
        /// <summary>
        /// 修改页面属性event
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="item"></param>
        /// <param name="oldvalue"></param>
        public void SetPageNameChange(PropertyGrid grid, GridItem item, object oldvalue)
        {
            // Only an edit whose grid label equals the localized TabText name is handled; edits of
            // other properties pass through unchanged.
            if (item.Label.Equals(Strings.TabText))
            {
                // The old name is removed before the check, so keeping the same name is not
                // reported as a clash with itself.
                AdminSetting.PageInfo.Remove((string)oldvalue);
                // Example: with PageInfo holding A and B, renaming A to B removes A, finds B,
                // warns, puts A back and resets TabText to A.
                if (AdminSetting.PageInfo.Contains(item.Value.ToString()))
                {
                    MessageBox.Show(Strings.PageNameExist,
                        Strings.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AdminSetting.PageInfo.Add((string)oldvalue);
                    // Reverting through the TabText setter fires TabTextChanged again, this time
                    // with the old name.
                    this.TabText = (string)oldvalue;
                    return;
                }
                // On success the new name takes the old one's place in PageInfo and becomes the
                // current page name.
                AdminSetting.PageInfo.Add(item.Value.ToString());
                AdminSetting.NowPageName = item.Value.ToString();
            }

        }
    }

    /// <summary>
    /// 描述标签属性
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private string m_Text = "";

        public LocalizedDisplayNameAttribute(string Text)
        {
            m_Text = Text;
        }

        /// <summary>
        /// The key is looked up on every read; ResourceManager.GetString returns null when the key
        /// has no resource.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                ResourceManager resMngr = Strings.ResourceManager;
                return resMngr.GetString(m_Text);
            }
        }
    }

    /// <summary>
    /// 描述说明属性
    /// </summary> 
    [AttributeUsage(AttributeTargets.All)]
    class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private bool m_initialized;

        public LocalizedDescriptionAttribute(string key)
            : base(key)
        {
        }
        public override string Description
        {
            get
            {
                // The lookup runs only once; its result, or an empty string when the key is
                // missing, is kept in DescriptionValue for later reads.
                if (!m_initialized)
                {
                    // This is where we get the string from the RESX file by 
                    // calling the GetString method of the RM. 
                    string description = base.Description;
                    ResourceManager resMngr = Strings.ResourceManager;
                    DescriptionValue = resMngr.GetString(description);
                    if (DescriptionValue == null)
                        DescriptionValue = string.Empty;
                    m_initialized = true;
                }
                // Return the desired string to make it appear in the 
                // PropertyGrid. 
                return DescriptionValue;
            }
        }
    }

    /// <summary>
    /// 分组标签属性
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string key)
            : base(key)
        {
        }
        /// <summary>
        /// CategoryAttribute calls this the first time Category is read; a null result leaves the
        /// key itself as the category name.
        /// </summary>
        protected override string GetLocalizedString(string key)
        {
            ResourceManager resMngr = Strings.ResourceManager;
            return resMngr.GetString(key);
        }
    }


}
