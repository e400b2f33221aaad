/*
 * A WinForms radio button tied to a dialog workspace through the guid it is built with. Clicking
 * it runs its OnClickStr script through that workspace's ExecuteLua. Checking or unchecking it
 * adds or removes the filter held in its Tag on one table panel. That panel is found in two steps:
 * GetScopeDic turns the scope string into tab name, group name and table IDs, then GetCDGVLayPanel
 * walks the workspace's sub-forms and group panels to the first CDGVLayPanel whose lay ID is
 * listed. Only the guid constructor wires these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SMLibrary.SMGui.Common;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using log4net;


namespace LuaFrameWork.SMGui.CustomerControls
{
	public class CustomerRadioButton :RadioButton
	{
        /// <summary>
        /// log4Net 日志记录类
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 用户识别标识
        /// </summary>
        private String guid = String.Empty;
        /// <summary>
        /// Script text handed to ExecuteLua on every click; an empty value is passed on as it is.
        /// </summary>
        private String onClick = String.Empty;

        public string OnClickStr 
        {
            get { return onClick; }
            set { onClick = value; }
        }

        /// <summary>
        /// guid is stored before initRadioButton attaches the handlers, which look up the workspace
        /// and data handler by it each time they run.
        /// </summary>
        public CustomerRadioButton(string guid)
        {
            this.guid = guid;
            InitializeComponent();
            initRadioButton();
        }

        /// <summary>
        /// Designer constructor: the container takes ownership of the button for disposal, but guid
        /// stays empty and no click or checked handlers are attached.
        /// </summary>
        public CustomerRadioButton(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created in InitializeComponent; Dispose releases it only when disposing is true.
        /// </summary>
        System.ComponentModel.IContainer components;

        /// <summary>
        /// Because CheckedChanged is handled here, a change of Checked made in code also adds or
        /// removes the filter, not only a user click.
        /// </summary>
        private void initRadioButton()
        {
            this.CheckedChanged += new EventHandler(CustomerRadioButton_CheckedChanged);
            this.Click += new EventHandler(CustomerRadioButton_Click);
        }

        /// <summary>
        /// Runs the button's click script (OnClickStr), as a check box runs its own.
        /// </summary>
        private void CustomerRadioButton_Click(object sender, EventArgs e)
        {
            // The workspace is fetched on each click, so a guid with no registered workspace makes
            // the click do nothing instead of throwing.
            if (BaseForm.GetDialogWorkSpace(guid) != null)
            {
                BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this, onClick);
            }
        }

        /// <summary>
        /// radio按钮变化时，触发各公式数据的变化
        /// </summary>
        private void CustomerRadioButton_CheckedChanged(object sender , EventArgs e)
        {
            // CheckedChanged fires both when the button is checked and when it is unchecked, so
            // this one handler both adds and removes the filter. Tag must hold a
            // CheckBoxProperty (a RadioButtonProperty is one; the board writes a radio button's
            // filter as a check box's); any other type makes the cast throw.
            if(this.Tag != null)
            {
                CheckBoxProperty radioProperty = (CheckBoxProperty)Tag ;
                // Both TableFilter and TableScope must be non-empty, otherwise no table is
                // touched.
                if(radioProperty.TableFilter != null && radioProperty.TableFilter.Length > 0 && radioProperty.TableScope != null 
                    && radioProperty.TableScope.Length > 0)
                {
                    // When no table in the scope matches, the change is dropped silently.
                    CDGVLayPanel lp = this.GetCDGVLayPanel(radioProperty.TableScope) ;
                    if(lp == null)
                        return;
                    // Checked already holds the new state: true adds the filter, false removes the
                    // same filter string from the same panel.
                    if(Checked)
                        lp.AddFilterData(radioProperty.TableFilter,this) ;
                    else
                        lp.DeleteFilterData(radioProperty.TableFilter,this) ;
                }
            }
        }

        /// <summary>
        /// 根据receiverScope查找CDGVLayPanel表格
        /// </summary>
        private CDGVLayPanel GetCDGVLayPanel(string receiverScope)
        {
            // Returns null without parsing when no system data handler is registered for the guid.
            if(BaseForm.GetSystemDataHandler(guid) != null)
            {
                //key代表激活tab的名称
                Dictionary<string,Dictionary<string,List<int>>>scopeDic = this.GetScopeDic(receiverScope);
                if(scopeDic == null)
                    return null;
                //查找CDGVLayPanel
                FormSubInfo subForm = null ;
                // Tabs are visited in the dictionary's enumeration order and the first listed lay
                // ID found wins, so a scope naming several tables still yields one panel.
                foreach(string tabName in scopeDic.Keys)
                {
                    Dictionary<string,List<int>> scopeContolDic = scopeDic[tabName] ;
                    if(BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(tabName))
                        subForm = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[tabName] ;
                    if(subForm != null)
                    {
                        foreach(string groupName in scopeContolDic.Keys)
                        {
                            CustomPanel subPanel = null ;
                            if(subForm.SubPanelDic.ContainsKey(groupName))
                                subPanel = subForm.SubPanelDic[groupName] ;
                            // Groups whose panel is missing or has no child controls are skipped.
                            if(subPanel != null && subPanel.Controls != null && subPanel.Controls.Count > 0 && subPanel.Controls != null && subPanel.Controls.Count > 0)
                            {
                                List<int> tableIndexList = scopeContolDic[groupName] ;
                                foreach(Control c in subPanel.Controls)
                                {
                                    // Only two depths are searched: a CDGVLayPanel placed directly
                                    // on the group panel, or one placed directly on a page of a
                                    // DTSTabControl there; tables nested deeper are not found.
                                    if(c is DTSTabControl)
                                    {
                                        DTSTabControl tc = (DTSTabControl)c ;
                                        if(tc.TabPages.Count > 0)
                                        {
                                            foreach(DTSTabPage tp in tc.TabPages)
                                            {
                                                foreach(Control c1 in tp.Controls)
                                                {
                                                    if(c1 is CDGVLayPanel)
                                                    {
                                                        int layID = ((CDGVLayPanel)c1).GetLayID() ;
                                                        // Matching is by lay ID alone; for scope "g1.2" a
                                                        // panel reporting lay ID 2 inside group g1 is
                                                        // returned.
                                                        if(tableIndexList.Contains(layID) )
                                                            return (CDGVLayPanel)c1 ;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if(c is CDGVLayPanel)
                                    {
                                        int layID = ((CDGVLayPanel)c).GetLayID() ;
                                        if(tableIndexList.Contains(layID) )
                                            return (CDGVLayPanel)c ;
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 解析出工作空间ID对应的激活Tab页，及其对应的激活tab页中得Table存在的位置坐标
        /// g1t2t1上 g2t2t2下
        /// stock.1.
        /// </summary>
        /// <param name="receiverScope">:</param>
        /// <returns></returns>
        private Dictionary<string,Dictionary<string,List<int>>> GetScopeDic(string receiverScope)
        {
            // Outer key is a tab name, inner key a group name, value the table IDs; an empty
            // dictionary, not null, comes back when no data handler exists for the guid.
            Dictionary<string,Dictionary<string,List<int>>> dic = new Dictionary<string,Dictionary<string,List<int>>>();
            if(BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Entries are split on ';' and each entry on '.'; for example "g1.2;p1.g2.3"
                // becomes {WorkSpaceID: {g1: [2]}, p1: {g2: [3]}}.
                string[] splitScopeStrs = receiverScope.Split(';');
                if(splitScopeStrs != null && splitScopeStrs.Length > 0)
                {
                    foreach(string splitScopeStr in splitScopeStrs)
                    {
                        string[] splitStrArray = splitScopeStr.Split('.');
                        // Entries with fewer than two or more than three parts are ignored,
                        // including the empty piece left by a trailing ';'.
                        if(splitStrArray != null && splitStrArray.Length > 1)
                        {
                            if(splitStrArray.Length == 2)
                            {
                                //获取组名称
                                Dictionary<string,List<int>> scopeDic = null ;
                                // A two-part entry names no tab, so it is filed under the current
                                // workspace's WorkSpaceID as the tab key.
                                if(dic.ContainsKey(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID))
                                    scopeDic = dic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID] ;
                                else
                                {
                                    scopeDic = new Dictionary<string, List<int>>() ;
                                    dic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID] = scopeDic ;
                                }
                                string tabGroup = splitStrArray[0] ;
                                // int.Parse throws on a non-numeric or out-of-range table part,
                                // ending the whole parse and escaping from the CheckedChanged
                                // handler.
                                int tableIndex = int.Parse(splitStrArray[1]) ;
                                // A repeated group name collects all its IDs in one list;
                                // duplicate IDs are kept.
                                if(scopeDic.ContainsKey(tabGroup))
                                {
                                    List<int> indexList = scopeDic[tabGroup] ;
                                    indexList.Add(tableIndex) ;
                                }
                                else
                                {
                                    List<int> indexList = new List<int>() ;
                                    indexList.Add(tableIndex) ;
                                    scopeDic[tabGroup] = indexList ;
                                }
                            }
                            else if(splitStrArray.Length == 3)
                            {
                                //页签
                                string tabPage = splitStrArray[0] ;
                                Dictionary<string,List<int>> scopeDic = null ;
                                // A three-part entry reads tab.group.id and is filed under the
                                // named tab.
                                if(dic.ContainsKey(tabPage))
                                    scopeDic = dic[tabPage] ;
                                else
                                {
                                    scopeDic = new Dictionary<string, List<int>>() ;
                                    dic[tabPage] = scopeDic ;
                                }
                                string tabGroup = splitStrArray[1] ;
                                int tableIndex = int.Parse(splitStrArray[2]) ;
                                if(scopeDic.ContainsKey(tabGroup))
                                {
                                    List<int> indexList = scopeDic[tabGroup] ;
                                    indexList.Add(tableIndex) ;
                                }
                                else
                                {
                                    List<int> indexList = new List<int>() ;
                                    indexList.Add(tableIndex) ;
                                    scopeDic[tabGroup] = indexList ;
                                }
                            }
                        }
                    }
                }
            }
            return dic ;
        }
	}
}
