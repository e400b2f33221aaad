/*
 * A window for managing templates grouped by template type. On load, each stored template type
 * becomes a tab. The tab's title is the type description and its Tag is the type name.
 * LoadTemplate fills a ListView on each tab with that type's templates, and each item's Tag holds
 * a template name. Menu and context-menu handlers read the selected tab's Tag or the selected
 * item's Tag. They then either open a modal dialog, which receives this form through TempForm, or
 * delete the record from the store and update the tabs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using LuaTemplate;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace LuaMaker.LuaTemplate
{
    public partial class TemplateForm : Form
    {
        public TemplateForm()
        {
            InitializeComponent();
            this.Icon = StrategyStudio.Properties.Resources.BRIVIFEN_Icon_New;
            // Tabs are built when the form first loads, not when it is constructed.
            this.Load += new EventHandler(TemplateForm_Load);
        }

        private void TemplateForm_Load(object sender, EventArgs e)
        {
            loadTemplateType();
        }

        /// <summary>
        /// 加载模板类型
        /// </summary>
        private void loadTemplateType()
        {
            // Tabs appear in the order FindAll returns the types.
            List<TemplateProjectType> lstTPT = XmlHandler_TemplateProjectType.GetInstance().FindAll();
            foreach (TemplateProjectType tpt in lstTPT)
            {
                TabPage tp = new TabPage(tpt.Description);
                this.tcTemplate.TabPages.Add(tp);
                // The type name in Tag is the key that every later lookup uses, including modify,
                // delete and LoadTemplate.
                tp.Tag = tpt.Name;
                // Tag must be set before this call, because LoadTemplate skips pages whose Tag is
                // null.
                this.LoadTemplate(tp);
            }
        }

        #region 模板类型事件
        private void tsmiAddType_Click(object sender, EventArgs e)
        {
            AddTemplateType();
        }
        public void AddTemplateType()
        {
            AddTemplateTypeDialog atmd = new AddTemplateTypeDialog();
            atmd.TempForm = this;
            // ShowDialog blocks until the dialog closes.
            atmd.ShowDialog();
        }

        public void ModifyTemplateType(TemplateProjectType tpt)
        {
            ModifyTemplateTypeDialog mtmd = new ModifyTemplateTypeDialog(tpt.Name);
            mtmd.TempForm = this;
            mtmd.ShowDialog();
        }

        #endregion
        #region 模板事件

        public void AddTemplate()
        {
            AddTemplateDialog atmd = new AddTemplateDialog();
            atmd.TempForm = this;
            atmd.ShowDialog();
        }
        public void ModifyTemplate()
        {
            // With no tab selected, nothing happens.
            if (this.tcTemplate.SelectedTab != null)
            {
                // Only the first selected item is used, and MultiSelect is turned off in
                // LoadTemplate. LoadTemplate also keeps a single ListView per page.
                foreach (Control ctrl in this.tcTemplate.SelectedTab.Controls)
                {
                    if (ctrl is ListView)
                    {
                        ListView lv = ctrl as ListView;
                        if (lv.SelectedItems != null && lv.SelectedItems.Count > 0)
                        {
                            ListViewItem lvi = lv.SelectedItems[0];
                            string tempName = lvi.Tag as string;
                            ModifyTemplateDialog mtmd = new ModifyTemplateDialog(tempName);
                            mtmd.TempForm = this;
                            mtmd.ShowDialog();
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Refreshes every tab, not just the selected one, by rerunning LoadTemplate on each.
        /// </summary>
        public void ReLoadCurrentTemplate()
        {
            foreach (TabPage tp in this.tcTemplate.TabPages)
            {
                LoadTemplate(tp);
            }
        }

        /// <summary>
        /// Reuses the page's existing ListView, or the last one found if there are several. If the
        /// page has none, it creates one that fills the page. The list is then filled with the
        /// templates whose type matches the page's Tag. A page with a null Tag is left untouched.
        /// </summary>
        public void LoadTemplate(TabPage tp)
        {
            if (tp.Tag != null)
            {
                string tempype = tp.Tag as string;
                ListView lv = null;
                foreach (Control ctrl in tp.Controls)
                {
                    if (ctrl is ListView)
                    {
                        lv = (ctrl as ListView);
                    }
                }
                if (lv == null)
                {
                    lv = new ListView();
                    lv.Dock = DockStyle.Fill;
                    tp.Controls.Add(lv);
                    lv.BringToFront();
                }
                else
                {
                    // Clearing first keeps a reload from duplicating items.
                    lv.Items.Clear();
    
                }
                lv.GridLines = false;
                lv.MultiSelect = false;
                lv.View = View.LargeIcon;
                // The list shows the template context menu, while the tab control as a whole shows
                // the type menu.
                lv.ContextMenuStrip = this.cmsTemplate;

                // If the type has no templates, the list stays empty.
                List<TemplateProject> lst = XmlHandler_TemplateProjcet.GetInstance().FindByType(tempype);
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        ListViewItem lvi = new ListViewItem(lst[i].Description);
                        // ModifyTemplate and DeleteTemplate read the template name from this Tag.
                        lvi.Tag = lst[i].Name;
                        lv.Items.Add(lvi);
                    }
                }
            }
        }

        /// <summary>
        /// Compares tempName with each tab's Tag, which holds a type name. Every tab that matches
        /// gets the new title and tooltip.
        /// </summary>
        public void SetTabPageHeaderByTempName(string tempName,string tempDescription)
        {
            foreach (TabPage tp in this.tcTemplate.TabPages)
            {
                if (tp.Tag != null)
                {
                    string tagval = tp.Tag as string;
                    if (tagval == tempName)
                    {
                        tp.Title = tempDescription;
                        tp.ToolTip = tempDescription;
                    }
                }
            }
        }

        /// <summary>
        /// The new tab has no ListView yet; it gets one when LoadTemplate runs on it, for example
        /// through ReLoadCurrentTemplate.
        /// </summary>
        public void CreateTabPageByTempType(TemplateProjectType tpt)
        {
            TabPage tp = new TabPage(tpt.Description);
            this.tcTemplate.TabPages.Add(tp);
            tp.Tag = tpt.Name;
        }

        #endregion

        #region 菜单事件
        private void tsmiModifyType_Click(object sender, EventArgs e)
        {
            if (this.tcTemplate.SelectedTab != null)
            {
                TabPage tp = this.tcTemplate.SelectedTab;
                if (tp.Tag != null)
                {
                    string tempype = tp.Tag as string;
                    // The type is looked up by the name stored in the selected tab's Tag.
                    this.ModifyTemplateType(XmlHandler_TemplateProjectType.GetInstance().Find(tempype));
                }
            }
        }

        private void tsmiDeleteType_Click(object sender, EventArgs e)
        {
            if (this.tcTemplate.SelectedTab != null)
            {
               

                TabPage tp = this.tcTemplate.SelectedTab;
                if (tp.Tag != null)
                {
                    string tempype = tp.Tag as string;
                    // The type is removed from the store first, then its tab is removed from the
                    // control.
                    XmlHandler_TemplateProjectType.GetInstance().Delete(tempype);
                    this.tcTemplate.TabPages.Remove(tp);
                }
            }
        }

        private void tsmiAddTemplate_Click(object sender, EventArgs e)
        {
            AddTemplate();
        }

        private void tsmiModifyTemplate_Click(object sender, EventArgs e)
        {
            ModifyTemplate();
        }

        /// <summary>
        /// Deletes the selected template of the selected tab from the store by its name, then
        /// reloads all tabs so the item disappears.
        /// </summary>
        public void DeleteTemplate()
        {
            if (this.tcTemplate.SelectedTab != null)
            {
                foreach (Control ctrl in this.tcTemplate.SelectedTab.Controls)
                {
                    if (ctrl is ListView)
                    {
                        ListView lv = ctrl as ListView;
                        if (lv.SelectedItems != null && lv.SelectedItems.Count > 0)
                        {
                            ListViewItem lvi = lv.SelectedItems[0];
                            string tempName = lvi.Tag as string;
                            XmlHandler_TemplateProjcet.GetInstance().Delete(tempName);
                            this.ReLoadCurrentTemplate();
                        }
                    }
                }
            }
        }

        private void tsmiDeleteTemplate_Click(object sender, EventArgs e)
        {
            DeleteTemplate();
        }
        #endregion



    }
}
