/*
 * Provides a check box that, on click, can add itself to or remove itself from the filters of a
 * grid lay panel, and then runs a Lua snippet. Filtering reads a CheckBoxProperty from Tag:
 * TableScope says where the panel lives and TableFilter is the filter passed on. GetScopeDic
 * parses the scope into form, panel and lay IDs. GetCDGVLayPanel walks the dialog workspace's
 * forms and panels to find the first CDGVLayPanel whose lay ID is listed. SetCheckBoxSelect then
 * hands OnClickStr to the workspace selected by the GUID given at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;

using log4net;

namespace StrategyMonitor.SMGui.CustomerControls
{//CheckBox控件的具体实现

    public class CustomerCheckBox : CheckBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                // Designer components are disposed only on the Dispose path, not when called from
                // a finalizer.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// GUID behind every BaseForm lookup in this control; the IContainer constructor leaves it
        /// empty.
        /// </summary>
        private string guid = string.Empty;
        private string onClick = string.Empty;

        public CustomerCheckBox(string guid)
        {
            this.guid = guid;

            InitializeComponent();
            initCheckBox();
        }

        public CustomerCheckBox(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            initCheckBox();
        }

        /// <summary> 
        /// 初始化所有通用组件
        /// </summary>
        private void initCheckBox()
        {
            // Both constructors call this exactly once, so each instance has a single Click
            // handler.
            this.Click += new EventHandler(CustomerCheckBox_Click);
        }

        /// <summary>
        /// Gets or sets the OnClick CheckBox string.
        /// </summary>
        /// <value>The on click CheckBox string.</value>
        public string OnClickStr
        {
            get { return onClick; }
            set { onClick = value; }
        }

        //xml中适用于LuaCheckBox控件的属性TableScope，TableFilter
        //用于控制对应范围的表格进行过滤，分别是范围scope，范围中过滤的依据字段TableFilter
        private void CustomerCheckBox_Click(object sender, EventArgs e)
        {
            // Tag, when set, must be a CheckBoxProperty, because the cast throws otherwise; a null
            // Tag skips filtering but still runs the Lua below.
            if (this.Tag != null)
            {
                CheckBoxProperty checkboxAm = (CheckBoxProperty)this.Tag;

                if (checkboxAm.TableFilter != null && checkboxAm.TableFilter.Length > 0
                    && checkboxAm.TableScope != null && checkboxAm.TableScope.Length > 0)
                {
                    CDGVLayPanel cdgvLayPanel = GetCDGVLayPanel(checkboxAm.TableScope);

                    // A scope that matches no panel leaves the filters unchanged.
                    if (cdgvLayPanel != null)
                    {
                        // Checked already holds the new state here, because CheckBox toggles it
                        // before raising Click when AutoCheck is on; checked adds this box as a
                        // filter and unchecked deletes it.
                        if (Checked)
                        {
                            cdgvLayPanel.AddFilterData(checkboxAm.TableFilter, this);
                        }
                        else
                        {
                            cdgvLayPanel.DeleteFilterData(checkboxAm.TableFilter, this);
                        }
                    }
                }
            }

            // Runs whether or not a filter was applied or a panel was found.
            SetCheckBoxSelect();
        }

        /// <summary>
        /// 设置CheckBox选中
        /// </summary>
        public void SetCheckBoxSelect()
        {
            // Nothing runs when no workspace exists for the GUID; the box itself is passed to
            // ExecuteLua together with the OnClickStr text.
            if (BaseForm.GetDialogWorkSpace(guid) != null)
            {
                BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this, onClick);
            }
        }

        /// <summary>
        /// 获取符合范围receiverScope要求的当前最上层的CDGVLayPanel容器
        /// </summary>
        /// <param name="receiverScope"></param>
        private CDGVLayPanel GetCDGVLayPanel(string receiverScope)
        {
            // Returns null when there is no system data handler, when the scope yields no entries,
            // or when no listed lay ID is found.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                //<formID, <panelID, <cdgvlayID>>>
                Dictionary<string, Dictionary<string, List<int>>> scopeDic = GetScopeDic(receiverScope);
                FormSubInfo formSub = null;

                if (scopeDic == null)
                {
                    return null;
                }

                //filterScope格式如formID.panelID.cdgvLayID, 本for循环作用是依次找到ess.xml定义的lay:scope
                foreach (string formID in scopeDic.Keys)
                {
                    Dictionary<string, List<int>> panelIDDic = scopeDic[formID];

                    if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(formID))
                    {
                        formSub = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[formID];
                    }

                    if (formSub != null)
                    {
                        foreach (string panelID in panelIDDic.Keys)
                        {
                            CustomPanel customPanel = null;

                            if (formSub.SubPanelDic.ContainsKey(panelID))
                            {
                                customPanel = formSub.SubPanelDic[panelID];
                            }

                            // Only the panel's direct controls are examined, plus the direct
                            // controls of each tab page of a DTSTabControl; a CDGVLayPanel nested
                            // deeper is not reached.
                            if (customPanel != null && customPanel.Controls != null && customPanel.Controls.Count > 0
                                && customPanel.Controls != null && customPanel.Controls.Count > 0)
                            {
                                List<int> cdgvLayIDlist = panelIDDic[panelID];

                                foreach (Control c in customPanel.Controls)
                                {
                                    if (c is DTSTabControl)
                                    {
                                        DTSTabControl dtsTabControl = (DTSTabControl)c;

                                        if (dtsTabControl.TabPages.Count > 0)
                                        {
                                            foreach (DTSTabPage dtsTabPage in dtsTabControl.TabPages)
                                            {
                                                foreach (Control child in dtsTabPage.Controls)
                                                {
                                                    if (child is CDGVLayPanel)
                                                    {
                                                        int layID = ((CDGVLayPanel)child).GetLayID();

                                                        // The first match ends the search, so with several
                                                        // listed IDs the panel met first in control order
                                                        // wins, not the first one written in the scope
                                                        // string.
                                                        if (cdgvLayIDlist.Contains(layID))
                                                        {
                                                            return (CDGVLayPanel)child;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (c is CDGVLayPanel)
                                    {
                                        int layID = ((CDGVLayPanel)c).GetLayID();

                                        if (cdgvLayIDlist.Contains(layID))
                                        {
                                            return (CDGVLayPanel)c;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 以字典的数据格式返回关于scope的数据范围
        /// </summary>
        /// <param name="receiverScope"></param>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, List<int>>> GetScopeDic(string receiverScope)
        {
            // A dictionary is always returned; it is empty when there is no system data handler or
            // when no entry has two or three parts.
            Dictionary<string, Dictionary<string, List<int>>> scopeDic = new Dictionary<string, Dictionary<string, List<int>>>();

            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Example with workspace ID W: main.2;F1.P3.5 gives W, main, [2] and F1, P3, [5];
                // entries with one part or more than three parts are ignored.
                string[] filterScopeStrArr = receiverScope.Split(';');

                if (filterScopeStrArr != null && filterScopeStrArr.Length > 0)
                {
                    foreach (string filterScope in filterScopeStrArr)
                    {
                        string[] filterScopeArr = filterScope.Split('.');

                        if (filterScopeArr != null && filterScopeArr.Length > 1)
                        {
                            // A two-part entry is filed under the current workspace ID, used as
                            // the form key.
                            if (filterScopeArr.Length == 2)//filterScopeArr有两个数据则分别是panelID，cdgvLayID
                            {
                                Dictionary<string, List<int>> panelIDDic;

                                if (scopeDic.ContainsKey(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID))
                                {
                                    panelIDDic = scopeDic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID];
                                }
                                else
                                {
                                    panelIDDic = new Dictionary<string, List<int>>();
                                    // A form entry is created on first use, so later entries for
                                    // the same form merge into it.
                                    scopeDic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID] = panelIDDic;
                                }

                                string panelID = filterScopeArr[0];

                                // int.Parse throws on a non-numeric or out-of-range lay ID, and
                                // the exception propagates out of the click handler.
                                int cdgvLayID = int.Parse(filterScopeArr[1]);

                                if (panelIDDic.ContainsKey(panelID))
                                {
                                    List<int> cdgvLayIDlist = panelIDDic[panelID];

                                    // A repeated ID is appended again, so a list may hold
                                    // duplicates; the lookup only uses Contains, so duplicates
                                    // make no difference.
                                    cdgvLayIDlist.Add(cdgvLayID);
                                }
                                else
                                {
                                    List<int> cdgvLayIDlist = new List<int>();

                                    cdgvLayIDlist.Add(cdgvLayID);
                                    panelIDDic[panelID] = cdgvLayIDlist;
                                }
                            }
                            else if (filterScopeArr.Length == 3)//filterScopeArr有三个数据则分别是formSubID，panelID，cdgvLayID
                            {
                                Dictionary<string, List<int>> panelIDDic;

                                string formSubID = filterScopeArr[0];

                                if (scopeDic.ContainsKey(formSubID))
                                {
                                    panelIDDic = scopeDic[formSubID];
                                }
                                else
                                {
                                    panelIDDic = new Dictionary<string, List<int>>();
                                    scopeDic[formSubID] = panelIDDic;
                                }

                                // A three-part entry is read as form ID, panel ID and lay ID, in
                                // that order.
                                string panelID = filterScopeArr[1];

                                int cdgvLayID = int.Parse(filterScopeArr[2]);

                                if (panelIDDic.ContainsKey(panelID))
                                {
                                    List<int> cdgvLayIDlist = panelIDDic[panelID];

                                    cdgvLayIDlist.Add(cdgvLayID);
                                }
                                else
                                {
                                    List<int> cdgvLayIDlist = new List<int>();

                                    cdgvLayIDlist.Add(cdgvLayID);
                                    panelIDDic[panelID] = cdgvLayIDlist;
                                }
                            }
                        }
                    }
                }
            }

            return scopeDic;
        }
    }
}
