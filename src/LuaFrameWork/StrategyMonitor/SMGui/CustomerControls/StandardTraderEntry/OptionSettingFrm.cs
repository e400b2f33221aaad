/*
 * Edits one strategy's trader-entry options in a tabbed dialog and stores them through
 * IniFileTools, LayoutConfig and VkKeyConfig, all keyed by the guid passed to the constructor. The
 * constructor reads the stored values into the controls and then keeps one of two sets of tabs.
 * With typeFlag true it keeps quantity items, event pop-up flags and panel visibility trees. With
 * typeFlag false it keeps drag, audio, layout reset, style and shortcut settings. Each tab has its
 * own submit, default and close buttons, and each submit handler writes only its own tab's values.
 * On the shortcut tab, node tags of the form "Kind◎WorkSpaceID◎..." are parsed on click to fill
 * the two key combo boxes; edits collect in hasChangedSource until SaveVkKeyValue applies them to
 * the model and rewrites the strategy's shortcut entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using log4net;
using VkKeyConfig = LuaFrameWork.SMGui.Utils.VkKeyConfig;
using LuaFrameWork.SystemFile;


namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    public partial class OptionSettingFrm : LuaFrameWork.BaseParentForm
    {
        /// <summary>
        /// 日志记录
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 将字符串保存为TextBox对象
        /// </summary>
        private List<TextBox> textBoxList = new List<TextBox>();

        /// <summary>
        /// 唯一标识符
        /// </summary>
        private string guid = string.Empty;

        #region Tab2 弹出对话框设置
        /// <summary>
        /// 弹出框选择项列表
        /// </summary>
        private List<CheckBox> cbList = new List<CheckBox>();

        /// <summary>
        /// The node last clicked in tvVkKey. ChangeVkKey stores the current combo selection under
        /// this node's tag. SetDefaultVkKeyValue sets it to null, so combo changes record nothing
        /// until the user clicks a node again.
        /// </summary>
        private System.Windows.Forms.TreeNode curNode;

        /// <summary>
        /// 插入事件集合
        /// </summary>
        private Dictionary<string, StrategyMonitor.SMGui.Common.CustomEvent> inEventList = new Dictionary<string, StrategyMonitor.SMGui.Common.CustomEvent>();
        #endregion
        #region Tab3 定制化面板配置功能
        /// <summary>
        /// TreeView默认填充的节点信息
        /// </summary>
        private Dictionary<string, TreeNode> visibleSettingDic = new Dictionary<string, TreeNode>();

        /// <summary>
        /// Walks the visibility trees: it collects nodes into dictionaries and applies panel
        /// visibility and style for this guid. The form's Load, the tree handlers and button1_Click
        /// all share this one instance.
        /// </summary>
        private CalSubVisibleHandler calSubVisibleHandler = new CalSubVisibleHandler();
        #endregion
        #region Tab8 快捷键设置
        /// <summary>
        /// Shortcut edits not yet saved, keyed by the full node tag string. The value is the key
        /// text, such as "F5" or "Control+A", and an empty string means the shortcut was cleared.
        /// tvVkKey_NodeMouseClick shows these values in place of the model's, so edits to several
        /// nodes survive switching between nodes until SaveVkKeyValue applies them.
        /// </summary>
        Dictionary<string, string> hasChangedSource = new Dictionary<string, string>();
        #endregion

        /// <summary>
        /// guid selects the INI store, the xml parts and the system data used by every handler.
        /// typeFlag true keeps tabs 1 to 3, and false keeps tabs 4 to 8.
        /// </summary>
        public OptionSettingFrm(string guid, bool typeFlag)
        {
            this.guid = guid;
            // Every control is created here, so it must run before any of the reads below set the
            // check boxes and radio buttons.
            InitializeComponent();

            // FLOATFLAG and AUDIO are read from the store's default section. When a value matches
            // none of the cases below, the designer defaults stay: cbDrag unchecked, rbRelay and
            // rbSound checked.
            IniFileTools iniFileToolTmp = new IniFileTools(guid);
            string floatFlag = string.Empty;
            iniFileToolTmp.GetSingleValue("FLOATFLAG", out floatFlag);
            string dbClickFlag = string.Empty;
            iniFileToolTmp.GetSingleValue("AUDIO", out dbClickFlag);
            // Only the text "1" turns dragging on. btnSubmitDrag and btnDragDefault write "1" or
            // "0" under the same key.
            if (floatFlag == "1")
            {
                cbDrag.Checked = true;
            }

            // AUDIO codes map 0 to rbRelay, 1 to rbBeepOnce and 2 to rbForbid. btnAudioSubmit
            // writes the same codes back, so a stored "2" reopens with rbForbid selected.
            if (dbClickFlag == "0")
            {
                rbRelay.Checked = true;
            }
            else if (dbClickFlag == "1")
            {
                rbBeepOnce.Checked = true;
            }
            else if (dbClickFlag == "2")
            {
                rbForbid.Checked = true;
            }

            string dataChangeSound = string.Empty;
            iniFileToolTmp.GetSingleValue("DATACHANGESOUND", out dataChangeSound);
            // Only "0" selects rbNotSound. Any other text, including an empty one, selects
            // rbSound. This matches btnAudioSubmit, which writes "1" unless rbNotSound is checked.
            if (dataChangeSound == "0")
            { rbNotSound.Checked = true; }
            else
            { rbSound.Checked = true; }

            #region Tab7 风格设置
            // The style tab is filled only when an xml part exists for this guid. Otherwise the
            // combo stays empty and every style control keeps its designer state.
            if (BaseForm.GetSingleXmlPart(guid) != null)
            {
                Dictionary<string, string> stytleDic = BaseForm.GetXmlHandler(guid).DicStyle;
                string styleNameTmp = string.Empty;

                // This loop reads only the first key. It is needed only to recognise a style
                // dictionary whose single entry is "Common".
                foreach (string key in stytleDic.Keys)
                {
                    styleNameTmp = key;
                    break;
                }

                // Example: keys {Common} or no keys disable the style choice and force the default
                // style. Keys {Common, Dark} put only "Dark" into cbStyle.
                if ((stytleDic.Count == 0)
                    || (stytleDic.Count == 1 && styleNameTmp == "Common"))
                {
                    // Disabling submit and default means no style message can be posted from this
                    // tab.
                    this.cbStyle.Enabled = false;
                    this.btnDefaultStyle.Enabled = false;
                    this.btnStyleSubmit.Enabled = false;
                    // Checking this box raises cbDefaultStyle_CheckedChanged, which also disables
                    // cbStyle and clears its selection.
                    this.cbDefaultStyle.Checked = true;
                }
                else
                {
                    // "Common" is left out, so combo index i is the i-th non-Common key in
                    // dictionary order. btnStyleSubmit sends i + 1 for that entry.
                    foreach (string key in stytleDic.Keys)
                    {
                        if (key != "Common")
                        {
                            this.cbStyle.Items.Add(key);
                        }
                    }

                    //加载系统配置中的索引值
                    try
                    {
                        // A stored StyleIndex outside the item range makes the setter throw. The
                        // empty catch swallows it, so the combo keeps SelectedIndex -1.
                        cbStyle.SelectedIndex = BaseForm.GetSystemDataHandler(guid).StyleIndex;

                    }
                    catch { }

                    // No valid selection falls back to the default style. Checking the box goes
                    // through the CheckedChanged handler, which disables the combo.
                    if (cbStyle.SelectedIndex == -1)
                    {
                        this.cbDefaultStyle.Checked = true;
                    }
                }
            }
            #endregion

            #region  Tab8 快捷键设置
            // NEED_DIALOG_VKKEY lives in the SM_CONFIG section, not the default section used
            // above. Only "1" checks the box.
            IniFileTools tIniFileTool = new IniFileTools(guid);
            {
                string needDialog = string.Empty;
                tIniFileTool.GetSingleValue("NEED_DIALOG_VKKEY", "SM_CONFIG", out needDialog);

                // The submit and default buttons of the shortcut tab write "1" or "0" here, so any
                // other text is read as off.
                if (needDialog == "1")
                {
                    cbDialogVkKey.Checked = true;
                }
            }
            #endregion

            // Removing the pages from tabControl1 hides them. Their controls still exist, which is
            // why the reads above still work for the removed tabs.
            if (typeFlag)
            {
                // Tabs 4 to 8 cover dragging, audio, layout, style and shortcuts, which this mode
                // does not offer.
                this.tabControl1.TabPages.Remove(this.tabPage4);
                this.tabControl1.TabPages.Remove(this.tabPage5);
                this.tabControl1.TabPages.Remove(this.tabPage6);
                this.tabControl1.TabPages.Remove(this.tabPage7);
                this.tabControl1.TabPages.Remove(this.tabPage8);


                // Both the quantity tab and the pop-up tab depend on the xml part. Without one,
                // the first two tabs keep only their designer controls.
                if (BaseForm.GetSingleXmlPart(guid) != null)
                {
                    // This takes the part's own dictionary, not a copy. setPopupDefault and
                    // createPopupPanel therefore read the live PopUp and ShowSelect values.
                    inEventList = BaseForm.GetSingleXmlPart(guid).InEventList;

                    //数量设置
                    if (BaseForm.GetSingleXmlPart(guid).ConfigItemsList != null && BaseForm.GetSingleXmlPart(guid).ConfigItemsList.Count > 0)
                    {
                        // Builds one row per configured quantity item inside configItemsPnl.
                        createQuantityPanel();
                    }
                    else
                    {
                        // Disposing the page also removes it from tabControl1, so the quantity tab
                        // disappears when no items are configured.
                        this.tabPage1.Dispose();
                    }


                    // Pop-up rows are built only when the part has events. An empty list leaves
                    // the tab showing only its header labels and cbAll.
                    if (BaseForm.GetSingleXmlPart(guid).InEventList != null && BaseForm.GetSingleXmlPart(guid).InEventList.Count > 0)
                    {
                        //创建弹出选择列表
                        createPopupPanel();
                    }
                }
            }
            else
            {
                // The other mode drops the quantity, pop-up and visibility tabs and fills the
                // shortcut tab instead.
                this.tabControl1.TabPages.Remove(this.tabPage1);
                this.tabControl1.TabPages.Remove(this.tabPage2);
                this.tabControl1.TabPages.Remove(this.tabPage3);
                // Subscribes the shortcut handlers and builds tvVkKey. This runs once per form,
                // because handler subscription happens inside the call.
                LoadVkKeyInfo();
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        private void setPopupDefault()
        {
            //系统配置对象
            IniFileTools iniFileTool = new IniFileTools(guid);
            // Restores each pop-up check box to its event's PopUp value from the xml part and
            // ignores the INI store. Each Tag holds the event ID set by createPopupPanel. A check
            // box whose ID is not in inEventList keeps its current state. Nothing is saved until
            // btnPopSubmit.
            if (cbList != null && cbList.Count > 0)
            {
                //不会变化所以不用取系统配置的数据
                foreach (CheckBox cb in cbList)
                {
                    // The lookup uses the same string that createPopupPanel put in the Tag and
                    // that btnPopSubmit writes as the INI key.
                    if (inEventList.ContainsKey(cb.Tag.ToString()))
                    {
                        cb.Checked = inEventList[cb.Tag.ToString()].PopUp;
                    }

                }
            }
        }

        /// <summary>
        /// 设置窗口默认数据
        /// </summary>
        private void setVisibleDefault()
        {

        }

        /// <summary>
        /// 创建弹出设置对话框
        /// </summary>
        private void createPopupPanel()
        {
            // The INI store is read once per event below, and a stored flag overrides the event's
            // built-in PopUp default.
            IniFileTools iniFileTool = new IniFileTools(guid);

            //设置checkbox位置点默认按照第一个位置点然后根据情况向下延伸
            int checkBoxTop = this.lblCheck.Top;
            // Events without ShowSelect get no row. cbList and the rows on screen keep the order
            // of inEventList.Values.
            foreach (CustomEvent customEvent in this.inEventList.Values)
            {
                if (customEvent.ShowSelect)
                {
                    // Rows step down 20 pixels from lblCheck. For example, lblCheck.Top 10 puts
                    // the first check box at y 30 and the second at y 50; each name label sits 5
                    // pixels lower, at y 35 and y 55.
                    checkBoxTop += 20;
                    CheckBox checkBox = new CheckBox();
                    checkBox.Location = new Point(this.lblCheck.Left + 20, checkBoxTop);
                    // The event ID in Tag is the only link from a check box back to its event.
                    // setPopupDefault, btnPopSubmit and the INI key all use it.
                    checkBox.Tag = customEvent.EventID;
                    this.pnlPopUp.Controls.Add(checkBox);
                    // BringToFront keeps the new rows above lblCheck and lblEvent, which were
                    // added to the panel earlier.
                    checkBox.BringToFront();
                    //label控件显示事件名称
                    Label label = new Label();
                    label.Location = new Point(this.lblEvent.Left, checkBoxTop + 5);
                    label.AutoSize = true;
                    label.Text = customEvent.EventID;
                    this.pnlPopUp.Controls.Add(label);
                    label.BringToFront();
                    // Only cbList is used afterwards. The labels are display only, and no list
                    // keeps them.
                    cbList.Add(checkBox);
                    string popFlag = string.Empty;
                    // A stored value wins over the default. "0" unchecks the box and any other
                    // stored text checks it. When no value is stored, customEvent.PopUp decides.
                    if (iniFileTool.GetSingleValue(customEvent.EventID, out popFlag))
                    {
                        if (popFlag == "0")
                        {
                            checkBox.Checked = false;
                        }
                        else
                        {
                            checkBox.Checked = true;
                        }
                    }
                    else
                    {
                        checkBox.Checked = customEvent.PopUp;
                    }
                }
            }
        }

        /// <summary>
        /// 创建数量设置对话框
        /// </summary>
        private void createQuantityPanel()
        {
            // Clearing the list stops a rebuild from leaving stale boxes that saveQuantityValues
            // would still write.
            textBoxList.Clear();

            List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
            // Items are taken from the xml part only when system data exists for this guid.
            // Otherwise the empty list makes the method return before adding any rows.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                configItemsList = BaseForm.GetSingleXmlPart(guid).ConfigItemsList;
            }

            if (configItemsList == null || configItemsList.Count < 1)
                return;

            // Rows are 30 pixels apart, and the first one sits at top 30. For i = 0 the label is
            // at y 37 and both text boxes at y 34. The read-only default box is at x 90 and the
            // editable value box at x 210.
            int top = 0;
            for (int i = 0; i < configItemsList.Count; i++)
            {
                ConfigItemBean configItemBean = configItemsList[i];

                // A null item adds no row and does not advance top, but it still counts toward the
                // scroll check below.
                if (configItemBean != null)
                {
                    top += 30;
                    Label lbl = new Label();
                    lbl.Name = configItemBean.ItemName + "lbl";
                    lbl.Text = configItemBean.Name;
                    lbl.Location = new Point(7, top + 7);
                    lbl.Size = new Size(60, 16);
                    lbl.TabIndex = i;
                    lbl.TextAlign = ContentAlignment.MiddleLeft;
                    this.configItemsPnl.Controls.Add(lbl);
                    {

                        // This box shows DefaultValue for comparison only. It is read-only, and
                        // TabStop false keeps the keyboard on the editable boxes.
                        TextBox OriginalTxt = new BaseTextBox();
                        OriginalTxt.Location = new Point(90, top + 4);
                        OriginalTxt.Name = configItemBean.ItemName + "DVaue";
                        OriginalTxt.ReadOnly = true;
                        OriginalTxt.Size = new Size(100, 21);
                        OriginalTxt.TabIndex = i;
                        OriginalTxt.TabStop = false;
                        OriginalTxt.Text = configItemBean.DefaultValue;
                        this.configItemsPnl.Controls.Add(OriginalTxt);
                    }


                    // Only these value boxes go into textBoxList. Their Tag holds the bean itself,
                    // so saving writes straight into the xml part's item objects.
                    TextBox valueTxt = new BaseTextBox();
                    valueTxt.Location = new Point(210, top + 4);
                    valueTxt.Name = configItemBean.ItemName + "Value";
                    valueTxt.Size = new Size(100, 21);
                    valueTxt.TabIndex = i;
                    valueTxt.Tag = configItemBean;
                    valueTxt.Text = configItemBean.Value;

                    textBoxList.Add(valueTxt);

                    this.configItemsPnl.Controls.Add(valueTxt);
                }
            }
            // Scrolling is turned on only when the rows need more room than the panel has.
            // Example: 5 items need 5*30+30 = 180 pixels, so a panel 150 pixels high scrolls.
            if (configItemsList.Count * 30 + 30 > this.configItemsPnl.Height)
            {
                this.configItemsPnl.AutoScroll = true;
            }
            else
            {
                this.configItemsPnl.AutoScroll = false;
            }

            this.configItemsPnl.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// 保存数量设置对话框
        /// </summary>
        private void saveQuantityValues()
        {
            // Nothing is written when no rows were built, so a form with no quantity items saves
            // nothing.
            if (this.textBoxList != null && this.textBoxList.Count > 0)
            {
                //对textbox中的数据进行获取配置修改
                foreach (TextBox txtBox in this.textBoxList)
                {
                    // Each text box's Tag holds the bean from the part's ConfigItemsList.
                    // Assigning Value changes the in-memory config even when the INI write below
                    // is skipped.
                    ConfigItemBean configItemBean = (ConfigItemBean)txtBox.Tag;
                    // Text is trimmed before storing, so " 100 " is saved as "100". No other check
                    // is made on the value.
                    configItemBean.Value = txtBox.Text.Trim();
                }
                //保存ini文件
                {
                    IniFileTools iniFileTool = new IniFileTools(this.guid);
                    // The write depends on system data existing for this guid, the same condition
                    // createQuantityPanel used to build the rows.
                    if (BaseForm.GetSystemDataHandler(guid) != null)
                    {
                        // Writes the part's whole item list, not only the edited text boxes. Items
                        // skipped as null on screen are passed along as well.
                        iniFileTool.writeQuantityValues(BaseForm.GetSingleXmlPart(guid).ConfigItemsList);
                    }
                }
            }
        }

        #region 事件定义
        /// <summary>
        /// "确定"按钮单击方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void confirmBtn_Click(object sender, EventArgs e)
        {
            //保存数量设置
            saveQuantityValues();

            // The window is closed even when nothing was saved.
            Close();
        }

        /// <summary>
        /// "取消"按钮单击方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult Cancel. When the form is shown
            // modally, that value is what the caller receives.
            Close();
        }

        /// <summary>
        /// 设置默认值按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setDefaultBun_Click(object sender, EventArgs e)
        {
            // Only the on-screen text changes. The beans keep their values until confirmBtn runs
            // saveQuantityValues.
            if (this.textBoxList != null && textBoxList.Count > 0)
            {

                ConfigItemBean tempConfigItemBean;
                foreach (TextBox txtBox in this.textBoxList)
                {
                    // The Tag bean is the same object that saving writes into, so its DefaultValue
                    // is the one shown in the read-only box.
                    tempConfigItemBean = (ConfigItemBean)txtBox.Tag;
                    txtBox.Text = tempConfigItemBean.DefaultValue;
                }
            }
        }


        /// <summary>
        /// 设置"默认"按钮单击方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPopDefault_Click(object sender, EventArgs e)
        {
            // Resets the check boxes only. The INI store changes only when btnPopSubmit runs.
            setPopupDefault();
        }

        /// <summary>
        /// Copies cbAll's state onto every event check box, overwriting any choices made one by
        /// one. Unchecking cbAll therefore unchecks all of them.
        /// </summary>
        private void cbAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbList != null && cbList.Count > 0)
            {
                foreach (CheckBox cb in this.cbList)
                {
                    cb.Checked = this.cbAll.Checked;
                }
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult Cancel as well.
        /// </summary>
        private void btnPopCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPopSubmit_Click(object sender, EventArgs e)
        {
            // With no pop-up rows nothing is written, but the form still closes below.
            if (this.cbList != null && this.cbList.Count > 0)
            {
                Dictionary<string, bool> eventPopupList = new Dictionary<string, bool>();
                // When no dialog workspace exists, the fresh dictionary is updated and then
                // dropped. In that case only the INI store changes.
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    eventPopupList = BaseForm.GetDialogWorkSpace(guid).EventPopupList;
                }
                List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
                //设置工作空间跳出对话框
                foreach (CheckBox cb in this.cbList)
                {
                    // One INI item per event, keyed by event ID, with "1" for checked and "0" for
                    // unchecked. createPopupPanel reads the same keys when the tab is next built.
                    ConfigItemBean configItemBean = new ConfigItemBean();
                    configItemBean.ItemName = cb.Tag.ToString();
                    configItemBean.Value = cb.Checked ? "1" : "0";
                    configItemsList.Add(configItemBean);
                    // Only events already in the workspace's EventPopupList are updated in memory.
                    // Unknown IDs are saved to the INI store only.
                    if (eventPopupList.ContainsKey(cb.Tag.ToString()))
                    {
                        eventPopupList[cb.Tag.ToString()] = cb.Checked;
                    }

                }
                //保存ini文件
                {
                    IniFileTools iniFileTool = new IniFileTools(guid);
                    // Calls the same writer used for quantities, so the flags are stored under the
                    // event IDs as item names.
                    iniFileTool.writeQuantityValues(configItemsList);
                }
            }
            // Reached whether or not anything was saved.
            Close();
        }
        #endregion

        #region 事件定义
        /// <summary>
        /// 设置TreeView全部节点的选中状态
        /// </summary>
        /// <param name="TV"></param>
        /// <param name="flag"></param>
        private void TreeViewSelectAll(TreeView TV, bool flag)
        {
            // Applies flag to every node of TV, depth first, starting from each top-level node.
            foreach (TreeNode node in TV.Nodes)
            {
                TreeNodeSelectAll(node, flag);
            }
        }

        /// <summary>
        /// 设置节点及其子节点的选中状态
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="flag"></param>
        private void TreeNodeSelectAll(TreeNode tn, bool flag)
        {
            // Sets the node first and then its children recursively. Each assignment raises that
            // tree's AfterCheck handler, if one is attached.
            if (tn != null)
            {
                tn.Checked = flag;
                foreach (TreeNode node in tn.Nodes)
                {
                    TreeNodeSelectAll(node, flag);
                }
            }
        }

        /// <summary>
        /// 加载TreeView节点
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="visibleDic"></param>
        public void LoadVisibleSettingDic(TreeView treeView, Dictionary<string, TreeNode> visibleDic)
        {
            // Passes each top-level node of treeView, together with visibleDic, to
            // calSubVisibleHandler.GetTreeViewNode. The form's Load calls this for treeView2 and
            // visibleSettingDic, which treeView1_AfterCheck and button1_Click then rely on.
            foreach (TreeNode node in treeView.Nodes)
            {
                calSubVisibleHandler.GetTreeViewNode(node, visibleDic);
            }
        }

        /// <summary>
        /// Saves the panel visibility chosen in treeView1 and applies it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // GetShowTreeViewNode fills this dictionary from treeView1's nodes. Each key becomes
            // one INI item with "1" or "0" taken from its node's Checked state.
            Dictionary<string, TreeNode> showVisibleDic = new Dictionary<string, TreeNode>();

            foreach (TreeNode nodeTmp in treeView1.Nodes)
            {
                calSubVisibleHandler.GetShowTreeViewNode(nodeTmp, showVisibleDic);
            }

            List<ConfigItemBean> configItemList = new List<ConfigItemBean>();

            foreach (string str in showVisibleDic.Keys)
            {
                ConfigItemBean configItemTmp = new ConfigItemBean();
                configItemTmp.ItemName = str;
                configItemTmp.Value = showVisibleDic[str].Checked ? "1" : "0";
                configItemList.Add(configItemTmp);
            }

            // This uses the same writer and default section as the other tabs, so these keys share
            // one namespace with the quantity and pop-up items.
            IniFileTools iniFileTool = new IniFileTools(guid);

            iniFileTool.writeQuantityValues(configItemList);

            // Visibility is applied only when Load has collected treeView2 nodes. An empty
            // dictionary skips it.
            if (visibleSettingDic != null && visibleSettingDic.Count > 0)
            {
                calSubVisibleHandler.SetPanelVisible(visibleSettingDic, guid);
            }
            // SetPanelStyle is called for each top-level node of treeView2 with false, after
            // visibility has been set.
            foreach (TreeNode node in treeView2.Nodes)
            {
                calSubVisibleHandler.SetPanelStyle(node, false, guid);
            }


            Close();
        }

        #endregion




        #region
        /// <summary>
        /// 修正存在框架子节点时父节点不会选中的问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Recomputes the parent after any check change: the parent is checked only when at
            // least one of its children is checked.
            TreeNode nowNode = e.Node;

            bool anyChildChecked = false;
            // Top-level nodes have no parent and are left as they are.
            if (nowNode.Parent != null)
            {
                foreach (TreeNode node in nowNode.Parent.Nodes)
                {
                    if (node.Checked)
                    {
                        anyChildChecked = true;
                        break;
                    }
                }
                // Setting the parent raises this handler again for the parent, so the rule carries
                // up to the root. Example: unchecking the last checked child unchecks the parent,
                // and then the grandparent is recomputed.
                nowNode.Parent.Checked = anyChildChecked;
            }

        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode nowNode = e.Node;
            // A node without a Tag maps to the empty key and normally matches nothing.
            string nodeTag = nowNode.Tag != null ? nowNode.Tag.ToString() : string.Empty;

            // Mirrors treeView1's check onto the treeView2 node with the same tag. That in turn
            // raises treeView2_AfterCheck, which fixes the mirrored node's parents.
            if (visibleSettingDic.ContainsKey(nodeTag))
            {
                TreeNode nodeTmp = visibleSettingDic[nodeTag];
                nodeTmp.Checked = nowNode.Checked;
            }


        }

        #endregion

        /// <summary>
        /// Runs however the form closes, through any close button or the title bar.
        /// </summary>
        private void VisibleSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both visibility trees are emptied on every close. A later showing of this instance
            // has nothing in them until they are filled again.
            this.treeView1.Nodes.Clear();
            this.treeView2.Nodes.Clear();
            // Gives control back to an owning MainForm. Any other owner, or none, is left alone.
            if (this.Owner != null && this.Owner is MainForm)
            {
                ((MainForm)this.Owner).MainFormCanBeUse(true);
            }


        }



        /// <summary>
        /// Loads treeView2's nodes into visibleSettingDic, which the treeView1 mirroring and
        /// button1_Click depend on.
        /// </summary>
        private void VisibleSettingForm_Load(object sender, EventArgs e)
        {

            // Logs through the logger created for this class.
            log.Info("form load");
            //加载treeView2
            this.LoadVisibleSettingDic(this.treeView2, visibleSettingDic);


        }


        /// <summary>
        /// Closes without saving the visibility trees.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Restores treeView1's checks from the workspace's DicPanelVisible, keyed by
        /// Tag.ToString(). Nodes with no entry keep their state. Nothing is written until button1
        /// saves.
        /// </summary>
        private void btnModuleDefaut_Click(object sender, EventArgs e)
        {
            // Both system data and a dialog workspace must exist. Without either one, the click
            // does nothing.
            if (BaseForm.GetSystemDataHandler(guid) != null && BaseForm.GetDialogWorkSpace(guid) != null)
            {
                Dictionary<string, bool> panelVisibleDicTmp = BaseForm.GetDialogWorkSpace(guid).DicPanelVisible;
                if (panelVisibleDicTmp != null)
                {

                    foreach (TreeNode node1 in treeView1.Nodes)
                    {

                        // Each change raises treeView1_AfterCheck, so the matching treeView2 node
                        // follows.
                        if (panelVisibleDicTmp.ContainsKey(node1.Tag.ToString()))
                        {
                            node1.Checked = panelVisibleDicTmp[node1.Tag.ToString()];
                        }
                        // Child levels are handled by SetModuleDefault, which recurses through the
                        // remaining depth with the same lookup.
                        if (node1.Nodes != null && node1.Nodes.Count > 0)
                        {
                            SetModuleDefault(node1);
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Applies the same DicPanelVisible lookup to every descendant of t, one level per
        /// recursive call.
        /// </summary>
        public void SetModuleDefault(TreeNode t)
        {
            // This checks system data only, yet reads the dialog workspace below.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                Dictionary<string, bool> panelVisibleDicTmp = BaseForm.GetDialogWorkSpace(guid).DicPanelVisible;
                if (panelVisibleDicTmp != null)
                {
                    foreach (TreeNode node1 in t.Nodes)
                    {
                        if (panelVisibleDicTmp.ContainsKey(node1.Tag.ToString()))
                        {
                            node1.Checked = panelVisibleDicTmp[node1.Tag.ToString()];
                        }
                        if (node1.Nodes != null && node1.Nodes.Count > 0)
                        {
                            SetModuleDefault(node1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes "0" immediately and keeps the form open. CustomPanel.DoNotPopup is not touched
        /// here; only btnSubmitDrag updates it.
        /// </summary>
        private void btnDragDefault_Click(object sender, EventArgs e)
        {
            cbDrag.Checked = false;
            IniFileTools iniFileTool = new IniFileTools(guid);
            List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
            ConfigItemBean configItemTmp = new ConfigItemBean();
            configItemTmp.ItemName = "FLOATFLAG";
            configItemTmp.Value = "0";
            configItemsList.Add(configItemTmp);
            iniFileTool.writeQuantityValues(configItemsList);

        }

        /// <summary>
        /// Closes without saving the check box.
        /// </summary>
        private void btnCloseDrag_Click(object sender, EventArgs e)
        {
            Close();
        }



        /// <summary>
        /// Saves the drag flag and applies it at once to every panel of every sub form.
        /// </summary>
        private void btnSubmitDrag_Click(object sender, EventArgs e)
        {
            IniFileTools iniFileTool = new IniFileTools(guid);
            List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
            ConfigItemBean configItemTmp = new ConfigItemBean();
            configItemTmp.ItemName = "FLOATFLAG";
            // The same "1"/"0" code that the constructor reads back into cbDrag.
            configItemTmp.Value = cbDrag.Checked ? "1" : "0";
            configItemsList.Add(configItemTmp);
            iniFileTool.writeQuantityValues(configItemsList);

            // The workspace is used without a null check, unlike in the pop-up tab.
            foreach (FormSubInfo subInfo in BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.Values)
            {
                foreach (CustomPanel panel in subInfo.SubPanelDic.Values)
                {
                    // Panels are set to DoNotPopup when dragging is off, and allowed to pop up
                    // when it is on.
                    panel.DoNotPopup = !cbDrag.Checked;
                }
            }
            Close();
        }

        /// <summary>
        /// Closes without saving the audio choices.
        /// </summary>
        private void btnCloseAudio_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Resets only the AUDIO choice to code 0 and writes it at once. The data-change sound
        /// setting and the open form stay as they are.
        /// </summary>
        private void btnAudioDefault_Click(object sender, EventArgs e)
        {
            rbRelay.Checked = true;

            IniFileTools iniFileTool = new IniFileTools(guid);
            List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
            ConfigItemBean configItemTmp = new ConfigItemBean();
            configItemTmp.ItemName = "AUDIO";
            configItemTmp.Value = "0";
            configItemsList.Add(configItemTmp);
            iniFileTool.writeQuantityValues(configItemsList);
        }

        /// <summary>
        /// Writes both audio settings in one call and updates the live data-change flag.
        /// </summary>
        private void btnAudioSubmit_Click(object sender, EventArgs e)
        {

            IniFileTools iniFileTool = new IniFileTools(guid);
            List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
            ConfigItemBean configItemTmp = new ConfigItemBean();
            configItemTmp.ItemName = "AUDIO";
            // "0" is the fallback, so rbRelay or no selection both save 0. BeepOnce saves 1 and
            // Forbid saves 2.
            string audioType = "0";
            if (rbBeepOnce.Checked)
            {
                audioType = "1";
            }
            else if (rbForbid.Checked)
            {
                audioType = "2";
            }
            configItemTmp.Value = audioType;
            configItemsList.Add(configItemTmp);

            ConfigItemBean configItemTmp1 = new ConfigItemBean();
            configItemTmp1.ItemName = "DATACHANGESOUND";
            // The data-change sound is saved as "1" unless rbNotSound is checked.
            string audioType1 = "1";
            if (rbNotSound.Checked)
            {
                audioType1 = "0";
            }
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Updated in memory as well, so the change takes effect before the INI store is
                // read again.
                BaseForm.GetSystemDataHandler(guid).isDataChangeSound = rbSound.Checked;
            }
            configItemTmp1.Value = audioType1;
            configItemsList.Add(configItemTmp1);

            iniFileTool.writeQuantityValues(configItemsList);

            Close();
        }

        /// <summary>
        /// Closes without resetting the layout.
        /// </summary>
        private void btnLayOutClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Resets the layout only when cbDefaultLayOut is checked. Otherwise the form just closes.
        /// </summary>
        private void btnLayOutSubmit_Click(object sender, EventArgs e)
        {
            if (cbDefaultLayOut.Checked)
            {

                // The list of popped-out forms is sorted with PopupFormCompare before they are
                // docked back, so they are processed in that order.
                BaseForm.GetDialogWorkSpace(guid).PopupSubFormList.Sort(new PopupFormCompare());

                //关闭视图
                foreach (Form form in BaseForm.GetDialogWorkSpace(guid).PopupSubFormList)
                {
                    // Forms whose Tag is not a CustomPanel are skipped and stay open.
                    CustomPanel panel = form.Tag as CustomPanel;
                    if (panel != null)
                    {
                        // Location and size are stored on the panel before PopDown returns it from
                        // the form. The form is then disposed.
                        panel.ParentFormLocation = form.Location;
                        panel.ParentFormSize = form.Size;
                        panel.PopDown(form);
                        form.Dispose();
                    }

                }

                //修改布局配置中的视图大小
                foreach (FormSubInfo subInfo in BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.Values)
                {
                    foreach (CustomPanel panel in subInfo.SubPanelDic.Values)
                    {
                        // Every panel of every sub form gets its OrginalSize back, not only the
                        // panels that had popped out.
                        panel.Size = panel.OrginalSize;
                    }
                }

                //删除布局配置
                {
                    // The layout entry is keyed "PortfolioID#StrategyID". The XML file is
                    // rewritten only when an entry was actually removed.
                    string productClassID = BaseForm.GetSystemDataHandler(guid).PortfolioID + "#" + BaseForm.GetSystemDataHandler(guid).StrategyID;
                    if (LayoutConfig.GetInstance().DicFormSize.ContainsKey(productClassID))
                    {
                        LayoutConfig.GetInstance().DicFormSize.Remove(productClassID);
                        LayoutConfig.GetInstance().WriteXml();
                    }

                }
            }
            Close();
        }


        /// <summary>
        /// Closes without posting a style change.
        /// </summary>
        private void btnStyleCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnDefaultStyle_Click(object sender, EventArgs e)
        {
            cbDefaultStyle.Enabled = false;
        }

        /// <summary>
        /// Checking the default style empties and disables the combo. Unchecking enables it and
        /// selects the first style when there is one.
        /// </summary>
        private void cbDefaultStyle_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDefaultStyle.Checked)
            {
                cbStyle.Enabled = false;
                // SelectedIndex -1 is what btnStyleSubmit and the constructor treat as no explicit
                // style.
                cbStyle.SelectedIndex = -1;
            }
            else
            {
                cbStyle.Enabled = true;
                if (cbStyle.Items.Count > 0)
                {
                    cbStyle.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Posts message 5124 to the main form's window handle. PostMessage only queues the
        /// message, so the style is applied after this form has closed.
        /// </summary>
        private void btnStyleSubmit_Click(object sender, EventArgs e)
        {
            if (cbDefaultStyle.Checked)
            {
                // wParam 0 stands for the default style.
                MethodFormCppDll.PostMessage(BaseForm.GetSystemDataHandler(guid).MainFormHandler, 5124, 0, 0);
            }
            else
            {
                int styleIndex = cbStyle.SelectedIndex;
                // wParam is the combo index plus one, so the first non-Common style sends 1. With
                // no selection, SelectedIndex is -1 and this also sends 0.
                MethodFormCppDll.PostMessage(BaseForm.GetSystemDataHandler(guid).MainFormHandler, 5124, styleIndex + 1, 0);
            }
            Close();
        }
        /// <summary>
        /// Closes without saving. Any edits in hasChangedSource are discarded along with the form.
        /// </summary>
        private void btnVkKeyCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Resets the dialog flag to "0" in SM_CONFIG and then restores every shortcut to its
        /// original key. This is written at once, and the form stays open.
        /// </summary>
        private void btnVkKeyDefault_Click(object sender, EventArgs e)
        {
            cbDialogVkKey.Checked = false;
            IniFileTools iniFileTool = new IniFileTools(guid);
            List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
            ConfigItemBean configItemTmp = new ConfigItemBean();
            configItemTmp.ItemName = "NEED_DIALOG_VKKEY";
            configItemTmp.Value = "0";
            configItemsList.Add(configItemTmp);
            iniFileTool.writeQuantityValues(configItemsList, "SM_CONFIG");
            SetDefaultVkKeyValue();
        }

        /// <summary>
        /// Saves the dialog flag, and then the shortcut edits, before closing.
        /// </summary>
        private void btnVkKeySubmit_Click(object sender, EventArgs e)
        {
            IniFileTools iniFileTool = new IniFileTools(guid);
            List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
            ConfigItemBean configItemTmp = new ConfigItemBean();
            configItemTmp.ItemName = "NEED_DIALOG_VKKEY";
            // The same "1"/"0" code the constructor reads from SM_CONFIG.
            configItemTmp.Value = cbDialogVkKey.Checked ? "1" : "0";
            configItemsList.Add(configItemTmp);
            iniFileTool.writeQuantityValues(configItemsList, "SM_CONFIG");
            // Writes only when hasChangedSource holds at least one edit. With no edits, the
            // shortcut file is not touched.
            SaveVkKeyValue();
            
            Close();
        }

        /// <summary>
        /// Sets up the shortcut tab once: hides the editors, subscribes the handlers, fills both
        /// combos and builds the tree. Calling it twice would subscribe the handlers twice and add
        /// every key name again, so SetDefaultVkKeyValue calls LoadTreeView instead.
        /// </summary>
        public void LoadVkKeyInfo()
        {
            this.tvVkKey.Nodes.Clear();
            this.cbVkKey1.Visible = false;
            this.cbVkKey2.Visible = false;
            this.cbVkKey1.SelectedIndexChanged += new EventHandler(cbVkKey1_SelectedIndexChanged);
            this.cbVkKey2.SelectedIndexChanged += new EventHandler(cbVkKey2_SelectedIndexChanged);
            label9.Visible = false;
            label10.Visible = false;
            this.tvVkKey.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvVkKey_NodeMouseClick);

            // Index 0 is a placeholder meaning no key. ChangeVkKey turns index 0 into an empty
            // string, and the click handler falls back to index 0 when it cannot parse a stored
            // key.
            this.cbVkKey1.Items.Add("缺省");
            this.cbVkKey2.Items.Add("缺省");
            // These assignments raise SelectedIndexChanged. The handlers ignore them because the
            // combos do not have focus.
            this.cbVkKey1.SelectedIndex = 0;
            this.cbVkKey2.SelectedIndex = 0;
            // Lists every name of the Keys enum, so names that share a value, such as Enter and
            // Return, both appear.
            string[] str = Enum.GetNames(typeof(Keys));
            for (int i = 0; i < str.Length; i++)
            {
                this.cbVkKey1.Items.Add(str[i]);
                this.cbVkKey2.Items.Add(str[i]);
            }
            LoadTreeView();
        }

        /// <summary>
        /// Builds tvVkKey with one root per xml part. Below each root are groups for dialog events,
        /// global KeyActions and button shortcuts. Only leaf nodes get a Tag; group nodes have
        /// none, so clicking them shows no editors.
        /// </summary>
        public void LoadTreeView()
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                foreach (SingleXmlPart s in BaseForm.GetSystemDataHandler(guid).XmlHandler.DicSingleXmlPart.Values)
                {
                    string title = s.WorkSpacePart.Title;
                    // An empty workspace title is replaced by a fixed placeholder caption, so the
                    // root node never has an empty text.
                    if (title.Length == 0)
                    {
                        title = "[缺省标题]";
                    }
                    System.Windows.Forms.TreeNode t1 = new System.Windows.Forms.TreeNode(title);
                    this.tvVkKey.Nodes.Add(t1);
                    #region
                    {
                        {
                            // The dialog-event group is added only when the part has In events.
                            // Inside it, only events with an original key are listed.
                            if (s.InEventList.Count > 0)
                            {
                                System.Windows.Forms.TreeNode t2 = new System.Windows.Forms.TreeNode("对话框(In事件)");
                                t1.Nodes.Add(t2);
                                foreach (CustomEvent e in s.InEventList.Values)
                                {
                                    if(e.OriginalVkKey != null && e.OriginalVkKey.Length > 0)
                                    {
                                        System.Windows.Forms.TreeNode t3 = new System.Windows.Forms.TreeNode(e.Name);
                                        t2.Nodes.Add(t3);
                                        // Tag "InEvent◎ws◎name". The click handler looks up
                                        // InEventList by the third part, so it finds the event
                                        // only when the list is keyed by the same Name.
                                        t3.Tag = "InEvent" + "◎" + s.WorkSpaceID + "◎" + e.Name;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    #region
                    {
                        // One node per KeyAction. The Tag holds its list index, which the click
                        // handler converts back to an int.
                        if (s.KeyAction.Count > 0)
                        {
                            System.Windows.Forms.TreeNode t2 = new System.Windows.Forms.TreeNode("全局快捷键(KeyAction)");
                            t1.Nodes.Add(t2);
                            for (int i = 0; i < s.KeyAction.Count; i++)
                            {
                                System.Windows.Forms.TreeNode t3 = new System.Windows.Forms.TreeNode(s.KeyAction[i].Name);
                                t2.Nodes.Add(t3);
                                // Tag "KeyAction◎ws◎index", the same string SaveVkKeyValue builds
                                // for each index i.
                                t3.Tag = "KeyAction" + "◎" + s.WorkSpaceID + "◎" + i.ToString();
                            }
                        }
                    }
                    #endregion
                    #region
                    {
                        // This group is added even when it ends up with no children.
                        System.Windows.Forms.TreeNode t2 = new System.Windows.Forms.TreeNode("按钮快捷键");
                        t1.Nodes.Add(t2);
                        {
                            if (s.InEventList.Count > 0)
                            {
                                System.Windows.Forms.TreeNode t3 = new System.Windows.Forms.TreeNode("对话框中");
                                t2.Nodes.Add(t3);
                                foreach (CustomEvent e in s.InEventList.Values)
                                {
                                    // The first pass counts the buttons that have an original key,
                                    // so an event node is added only when it will have at least
                                    // one child.
                                    int count = 0;
                                    foreach (ControlEventButton cb in e.ButtonList)
                                    {
                                        if (cb.OriVkKey != null && cb.OriVkKey.Length > 0)
                                        {
                                            count++;
                                        }
                                    }
                                    if (e.OkButton != null && e.OkButton.OriVkKey != null && e.OkButton.OriVkKey.Length > 0)
                                    {
                                        count++;
                                    }

                                    if (e.CancelButton != null && e.CancelButton.OriVkKey != null && e.CancelButton.OriVkKey.Length > 0)
                                    {
                                        count++;
                                    }
                                    if (count > 0)
                                    {
                                        System.Windows.Forms.TreeNode t4 = new System.Windows.Forms.TreeNode(e.Name);
                                        t3.Nodes.Add(t4);
                                        foreach (ControlEventButton cb in e.ButtonList)
                                        {
                                            if (cb.OriVkKey != null && cb.OriVkKey.Length > 0)
                                            {
                                                System.Windows.Forms.TreeNode t5 = new System.Windows.Forms.TreeNode(cb.DisplayName);
                                                t4.Nodes.Add(t5);
                                                // Normal buttons carry five parts: kind, workspace,
                                                // event, "NormalButton" and ButtonID. The click
                                                // handler reads ss[3] and ss[4], and SaveVkKeyValue
                                                // builds the same string.
                                                t5.Tag = "ButtonInEvent" + "◎" + s.WorkSpaceID + "◎" + e.Name + "◎" + "NormalButton" + "◎" + cb.ButtonID;
                                            }
                                        }
                                        if (e.OkButton != null && e.OkButton.OriVkKey != null && e.OkButton.OriVkKey.Length > 0)
                                        {
                                            System.Windows.Forms.TreeNode t5 = new System.Windows.Forms.TreeNode(e.OkButton.DisplayName);
                                            t4.Nodes.Add(t5);
                                            // OK and Cancel buttons are told apart by the fourth
                                            // part alone and have no button ID.
                                            t5.Tag = "ButtonInEvent" + "◎" + s.WorkSpaceID + "◎" + e.Name + "◎" + "OkButton";
                                        }

                                        if (e.CancelButton != null && e.CancelButton.OriVkKey != null && e.CancelButton.OriVkKey.Length > 0)
                                        {
                                            System.Windows.Forms.TreeNode t5 = new System.Windows.Forms.TreeNode(e.CancelButton.DisplayName);
                                            t4.Nodes.Add(t5);
                                            t5.Tag = "ButtonInEvent" + "◎" + s.WorkSpaceID + "◎" + e.Name + "◎" + "CancelButton";
                                        }
                                    }
                                }
                            }
                        }
                        {
                            // Panel buttons use four parts, with the ButtonID as the last one.
                            // There are no OK or Cancel entries here.
                            if (s.ControlEventList.Count > 0)
                            {
                                System.Windows.Forms.TreeNode t3 = new System.Windows.Forms.TreeNode("面板中");
                                t2.Nodes.Add(t3);
                                foreach (CustomEvent e in s.ControlEventList.Values)
                                {
                                    int count = 0;
                                    foreach (ControlEventButton cb in e.ButtonList)
                                    {
                                        if (cb.OriVkKey != null && cb.OriVkKey.Length > 0)
                                        {
                                            count++;
                                        }
                                    }
                                    if (count > 0)
                                    {
                                        System.Windows.Forms.TreeNode t4 = new System.Windows.Forms.TreeNode(e.Name);
                                        t3.Nodes.Add(t4);
                                        foreach (ControlEventButton cb in e.ButtonList)
                                        {
                                            if (cb.OriVkKey != null && cb.OriVkKey.Length > 0)
                                            {
                                                System.Windows.Forms.TreeNode t5 = new System.Windows.Forms.TreeNode(cb.DisplayName);
                                                t4.Nodes.Add(t5);
                                                // Tag "ButtonInPanel◎ws◎event◎buttonID". The click
                                                // handler searches ControlEventList by the event
                                                // name and then ButtonList by this ID.
                                                t5.Tag = "ButtonInPanel" + "◎" + s.WorkSpaceID + "◎" + e.Name + "◎" + cb.ButtonID;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void SetDefaultVkKeyValue()
        {
            // Copies each Original key back into VkKey for KeyActions, In events, their normal
            // buttons and panel buttons. OkButton and CancelButton are not listed here;
            // SaveVkKeyValue writes their current VkKey.
            foreach (SingleXmlPart s in BaseForm.GetSystemDataHandler(guid).XmlHandler.DicSingleXmlPart.Values)
            {
                foreach (KeyAction e in s.KeyAction)
                {
                    e.VkKey = e.OriginalVkKey;
                }
                foreach (CustomEvent e in s.InEventList.Values)
                {
                    // The casts to string do not change the value; the original key is assigned as
                    // it is.
                    e.VkKey = (string)e.OriginalVkKey;
                    foreach (ControlEventButton cb in e.ButtonList)
                    {
                        cb.VkKey = (string)cb.OriVkKey;
                    }
                }
                foreach (CustomEvent e in s.ControlEventList.Values)
                {
                    foreach (ControlEventButton cb in e.ButtonList)
                    {
                        cb.VkKey = (string)cb.OriVkKey;
                    }
                }
            }


            // Resetting the combos while they lack focus records nothing. Clearing
            // hasChangedSource drops every pending edit. Nulling curNode stops further combo
            // changes from recording until a node is clicked.
            this.cbVkKey1.SelectedIndex = 0;
            this.cbVkKey2.SelectedIndex = 0;
            hasChangedSource.Clear();
            curNode = null;
            // keysReset true forces the write even though hasChangedSource is now empty, so the
            // stored entry is rebuilt from the restored originals.
            SaveVkKeyValue(true);

            // The tree is rebuilt with LoadTreeView rather than LoadVkKeyInfo, so the handlers and
            // combo items are not added a second time.
            this.tvVkKey.Nodes.Clear();
            this.cbVkKey1.Visible = false;
            this.cbVkKey2.Visible = false;
            label9.Visible = false;
            label10.Visible = false;
            LoadTreeView();
        }


        /// <summary>
        /// Writes all shortcuts for this strategy, but only when at least one was changed or
        /// keysReset says they were all reset to the layout's. The entry for this guid is rebuilt
        /// from the whole model, not patched. Pending values are applied onto the model objects,
        /// and the captions of live buttons are updated.
        /// </summary>
        public void SaveVkKeyValue(bool keysReset = false)
        {
            // Example: after two combo edits, the count is 2 and the whole entry is rewritten. A
            // submit with no edits writes nothing.
            if (hasChangedSource.Count > 0 || keysReset)
            {
                // Any existing entry for this guid is removed by its own PrimaryKey before the new
                // one is stored, so an entry under an older key cannot remain next to the new one.
                VkKeyConfig.VkKeyInfo vkKeyInfo = VkKeyConfig.GetInstance().GetVkKeyInfoByGuid(guid);
                if (vkKeyInfo != null)
                {
                    VkKeyConfig.GetInstance().DicVkKey.Remove(vkKeyInfo.PrimaryKey);
                }

                vkKeyInfo = new VkKeyConfig.VkKeyInfo();
                // The key is "PortfolioID-StrategyID", with a hyphen. The layout config uses "#"
                // for the same pair.
                vkKeyInfo.PrimaryKey = BaseForm.GetSystemDataHandler(guid).PortfolioID + "-" + BaseForm.GetSystemDataHandler(guid).StrategyID;

                foreach (SingleXmlPart s in BaseForm.GetSystemDataHandler(guid).XmlHandler.DicSingleXmlPart.Values)
                {
                    // Each workspace gets a list in KeyAction order, so list position i matches
                    // the index in the "KeyAction◎ws◎i" tag.
                    for (int i = 0; i < s.KeyAction.Count; i++)
                    {

                        string keyActionFlag = "KeyAction" + "◎" + s.WorkSpaceID + "◎" + i.ToString();
                        if (hasChangedSource.ContainsKey(keyActionFlag))
                        {
                            // A pending edit replaces the model value first, so both the saved
                            // file and the live KeyAction use the new key.
                            s.KeyAction[i].VkKey = hasChangedSource[keyActionFlag];
                        }
                        if (!vkKeyInfo.WorkSpaceKeyAction.ContainsKey(s.WorkSpaceID))
                        {
                            vkKeyInfo.WorkSpaceKeyAction[s.WorkSpaceID] = new List<string>();
                        }
                        vkKeyInfo.WorkSpaceKeyAction[s.WorkSpaceID].Add(s.KeyAction[i].VkKey);
                    }

                    foreach (CustomEvent e in s.InEventList.Values)
                    {

                        string eventFlag = "InEvent" + "◎" + s.WorkSpaceID + "◎" + e.Name;

                        if (hasChangedSource.ContainsKey(eventFlag))
                        {
                            e.VkKey = (string)hasChangedSource[eventFlag];
                        }
                        // Keyed by event name alone. When two workspaces have events with the same
                        // name, the one processed later sets the stored value.
                        vkKeyInfo.InEventKeyAction[e.Name] = e.VkKey;


                        // Only buttons that had an original key are saved. These are the same
                        // buttons LoadTreeView lists, so every editable node has a matching entry.
                        if (e.OkButton != null && e.OkButton.OriVkKey != null && e.OkButton.OriVkKey.Length > 0)
                        {
                            string okEventFlag = "ButtonInEvent" + "◎" + s.WorkSpaceID + "◎" + e.Name + "◎" + "OkButton";
                            if (hasChangedSource.ContainsKey(okEventFlag))
                            {
                                e.OkButton.VkKey = hasChangedSource[okEventFlag];
                            }
                            vkKeyInfo.ButtonKeyAction[okEventFlag] = e.OkButton.VkKey;

                            if (e.OkButton.BtnObj != null)
                            {
                                if (e.OkButton.VkKey != null && e.OkButton.VkKey.Length > 0)
                                {
                                    // The live caption shows the key in brackets. Example:
                                    // DisplayName "Buy" and VkKey "F2" give "Buy(F2)". A cleared
                                    // key restores the bare DisplayName.
                                    e.OkButton.BtnObj.Text = e.OkButton.DisplayName + "(" + e.OkButton.VkKey + ")";
                                }
                                else
                                {
                                    e.OkButton.BtnObj.Text = e.OkButton.DisplayName;
                                }
                            }
                        }

                        if (e.CancelButton != null && e.CancelButton.OriVkKey != null && e.CancelButton.OriVkKey.Length > 0)
                        {
                            string cancelEventFlag = "ButtonInEvent" + "◎" + s.WorkSpaceID + "◎" + e.Name + "◎" + "CancelButton";
                            if (hasChangedSource.ContainsKey(cancelEventFlag))
                            {
                                e.CancelButton.VkKey = hasChangedSource[cancelEventFlag];
                            }
                            vkKeyInfo.ButtonKeyAction[cancelEventFlag] = e.CancelButton.VkKey;

                            if (e.CancelButton.BtnObj != null)
                            {
                                if (e.CancelButton.VkKey != null && e.CancelButton.VkKey.Length > 0)
                                {
                                    e.CancelButton.BtnObj.Text = e.CancelButton.DisplayName + "(" + e.CancelButton.VkKey + ")";
                                }
                                else
                                {
                                    e.CancelButton.BtnObj.Text = e.CancelButton.DisplayName;
                                }
                            }
                        }

                        if (e.ButtonList.Count > 0)
                        {
                            foreach (ControlEventButton cb in e.ButtonList)
                            {
                                if (cb.OriVkKey != null && cb.OriVkKey.Length > 0)
                                {
                                    // Built exactly like the tag in LoadTreeView, so a pending
                                    // edit found under this string belongs to this button.
                                    string normalButtonFlag = "ButtonInEvent" + "◎" + s.WorkSpaceID + "◎" + e.Name + "◎" + "NormalButton" + "◎" + cb.ButtonID;

                                    if (hasChangedSource.ContainsKey(normalButtonFlag))
                                    {
                                        cb.VkKey = hasChangedSource[normalButtonFlag];
                                    }
                                    vkKeyInfo.ButtonKeyAction[normalButtonFlag] = cb.VkKey;

                                    if (cb.BtnObj != null)
                                    {
                                        if (cb.VkKey != null && cb.VkKey.Length > 0)
                                        {
                                            cb.BtnObj.Text = cb.DisplayName + "(" + cb.VkKey + ")";
                                        }
                                        else
                                        {
                                            cb.BtnObj.Text = cb.DisplayName;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Panel buttons follow the same rule: apply any pending edit, store the value
                    // under the tag string, then refresh the live caption.
                    if (s.ControlEventList.Count > 0)
                    {
                        foreach (CustomEvent e in s.ControlEventList.Values)
                        {
                            if (e.ButtonList.Count > 0)
                            {
                                foreach (ControlEventButton cb in e.ButtonList)
                                {
                                    if (cb.OriVkKey != null && cb.OriVkKey.Length > 0)
                                    {
                                        string buttonInPanelFlag = "ButtonInPanel" + "◎" + s.WorkSpaceID + "◎" + e.Name + "◎" + cb.ButtonID;

                                        if (hasChangedSource.ContainsKey(buttonInPanelFlag))
                                        {
                                            cb.VkKey = hasChangedSource[buttonInPanelFlag];
                                        }
                                        vkKeyInfo.ButtonKeyAction[buttonInPanelFlag] = cb.VkKey;

                                        if (cb.BtnObj != null)
                                        {
                                            if (cb.VkKey != null && cb.VkKey.Length > 0)
                                            {
                                                cb.BtnObj.Text = cb.DisplayName + "(" + cb.VkKey + ")";
                                            }
                                            else
                                            {
                                                cb.BtnObj.Text = cb.DisplayName;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Stores the rebuilt entry and rewrites the whole shortcut XML file.
                VkKeyConfig.GetInstance().DicVkKey[vkKeyInfo.PrimaryKey] = vkKeyInfo;
                VkKeyConfig.GetInstance().WriteXml();

            }
        }

        /// <summary>
        /// Records the combo selection for curNode under its tag in hasChangedSource. Nothing is
        /// saved or applied to the model here.
        /// </summary>
        public void ChangeVkKey()
        {
            System.Windows.Forms.TreeNode node = curNode;
            // Clicks on group nodes leave curNode without a Tag, so changes made then record
            // nothing.
            if (node != null && node.Tag != null)
            {
                string s = node.Tag.ToString();
                string[] ss = s.Split(new string[] { "◎" }, StringSplitOptions.RemoveEmptyEntries);
                string workItem = ss[1];
                string id = ss[2];
                // The part is looked up by the system Guid, "◎" and the workspace ID taken from
                // the tag.
                SingleXmlPart single = BaseForm.GetSystemDataHandler(guid).XmlHandler.DicSingleXmlPart[BaseForm.GetSystemDataHandler(guid).Guid + "◎" + workItem];
                {
                    // Dialog events take a single key from cbVkKey1, and cbVkKey2 is hidden for
                    // them. The placeholder is stored as an empty string, which clears the key.
                    if (s.StartsWith("InEvent"))
                    {
                        if (cbVkKey1.SelectedIndex == 0)
                        {
                            hasChangedSource[s] = string.Empty;
                        }
                        else
                        {
                            hasChangedSource[s] = cbVkKey1.SelectedItem.ToString();
                        }
                    }
                    else if (s.StartsWith("KeyAction") || s.StartsWith("ButtonInEvent") || s.StartsWith("ButtonInPanel"))
                    {
                        string c1 = string.Empty;
                        if (cbVkKey1.SelectedIndex == 0)
                        {
                            c1 = string.Empty;
                        }
                        else
                        {
                            c1 = cbVkKey1.SelectedItem.ToString();
                        }

                        string c2 = string.Empty;
                        if (cbVkKey2.SelectedIndex == 0)
                        {
                            c2 = string.Empty;
                        }
                        else
                        {
                            c2 = cbVkKey2.SelectedItem.ToString();
                        }

                        // Example: "Control" and "A" give "Control+A". Only cbVkKey2 set gives
                        // "A". Both placeholders give "", which clears the shortcut.
                        string set = c1 + c2;
                        if (c1 != string.Empty && c2 != string.Empty)
                        {
                            set = c1 + "+" + c2;
                        }
                        // The latest edit for a node replaces any earlier one.
                        hasChangedSource[s] = set;

                    }
                }
            }
        }
        /// <summary>
        /// Only changes made while the combo has focus are recorded. Selections set by the click
        /// handler or by SetDefaultVkKeyValue therefore never become edits.
        /// </summary>
        void cbVkKey2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbVkKey2.Focused)
            {
                ChangeVkKey();
            }
        }

        void cbVkKey1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbVkKey1.Focused)
            {
                ChangeVkKey();
            }
        }

        /// <summary>
        /// Shows the editors that fit the clicked node and fills them from the pending edit, or
        /// else from the model.
        /// </summary>
        void tvVkKey_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // curNode is set even for group nodes, and ChangeVkKey then ignores them because they
            // have no Tag.
            curNode = e.Node;
            System.Windows.Forms.TreeNode node = e.Node;
            // Everything is hidden first. A node without a Tag, or one whose event is not found,
            // ends with no editors shown.
            this.cbVkKey1.Visible = false;
            this.cbVkKey2.Visible = false;
            label9.Visible = false;
            label10.Visible = false;
            if (node != null && node.Tag != null)
            {
                string s = node.Tag.ToString();
                // RemoveEmptyEntries drops empty parts. ss[1] is the workspace ID and ss[2] is the
                // event name or KeyAction index.
                string[] ss = s.Split(new string[] { "◎" }, StringSplitOptions.RemoveEmptyEntries);
                string workItem = ss[1];
                string id = ss[2];
                SingleXmlPart single = BaseForm.GetSystemDataHandler(guid).XmlHandler.DicSingleXmlPart[BaseForm.GetSystemDataHandler(guid).Guid + "◎" + workItem];
                {
                    if (s.StartsWith("InEvent"))
                    {
                        if (single.InEventList.ContainsKey(id))
                        {
                            CustomEvent e1 = single.InEventList[id];
                            this.cbVkKey1.Visible = true;
                            label10.Visible = true;
                            string t = e1.VkKey;

                            // A pending edit takes priority, so revisiting a node shows the
                            // unsaved value.
                            if (hasChangedSource.ContainsKey(s))
                            {
                                t = hasChangedSource[s];
                            }
                            if (t != null && t.Length > 0)
                            {
                                try
                                {
                                    // A one-character key is uppercased because Keys names are
                                    // uppercase and Enum.Parse is case sensitive here. Example:
                                    // "a" becomes "A" and selects Keys.A.
                                    if (t.Length == 1)
                                    {
                                        t = t.ToUpper();
                                    }
                                    // Parse and then ToString turn the text into the enum's own
                                    // name, which is in the combo list. Text that fails to parse
                                    // is caught and selects the placeholder.
                                    Keys key = (Keys)Enum.Parse(typeof(Keys), t);
                                    this.cbVkKey1.SelectedItem = key.ToString();
                                }
                                catch
                                {
                                    this.cbVkKey1.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                this.cbVkKey1.SelectedIndex = 0;
                            }
                        }
                    }
                    else if (s.StartsWith("KeyAction"))
                    {
                        this.cbVkKey1.Visible = true;
                        this.cbVkKey2.Visible = true;
                        label9.Visible = true;
                        label10.Visible = true;
                        // Both combos are reset to the placeholder first, so a one-key shortcut
                        // leaves cbVkKey2 showing no key.
                        this.cbVkKey1.SelectedIndex = 0;
                        this.cbVkKey2.SelectedIndex = 0;
                        // The tag's index part is converted back to the KeyAction list position.
                        KeyAction k = single.KeyAction[Convert.ToInt32(id)];
                        string t = k.VkKey;

                        if (hasChangedSource.ContainsKey(s))
                        {
                            t = hasChangedSource[s];
                        }
                        if (t != null && t.Length > 0)
                        {
                            // Keys are split on "+" or ";". Example: "Control+A" gives ["Control",
                            // "A"] for the two combos. Any third part is ignored.
                            string[] kk = t.Split(new string[] { "+", ";" }, StringSplitOptions.RemoveEmptyEntries);
                            if (kk.Length >= 1)
                            {
                                try
                                {
                                    Keys key1 = (Keys)Enum.Parse(typeof(Keys), kk[0]);
                                    this.cbVkKey1.SelectedItem = key1.ToString();
                                }
                                catch
                                {
                                    this.cbVkKey1.SelectedIndex = 0;
                                }
                            }
                            // The second combo is filled only when a second key exists.
                            if (kk.Length >= 2)
                            {
                                try
                                {
                                    Keys key1 = (Keys)Enum.Parse(typeof(Keys), kk[1]);
                                    this.cbVkKey2.SelectedItem = key1.ToString();
                                }
                                catch
                                {
                                    this.cbVkKey2.SelectedIndex = 0;
                                }
                            }
                        }
                    }
                    else if (s.StartsWith("ButtonInEvent"))
                    {
                        if (single.InEventList.ContainsKey(id))
                        {
                            this.cbVkKey1.Visible = true;
                            this.cbVkKey2.Visible = true;
                            label9.Visible = true;
                            label10.Visible = true;
                            this.cbVkKey1.SelectedIndex = 0;
                            this.cbVkKey2.SelectedIndex = 0;
                            CustomEvent inEvent = single.InEventList[id];
                            // ss[3] says which button: OkButton, CancelButton or NormalButton.
                            // Only NormalButton has a fifth part, the button ID.
                            string button = ss[3];
                            string t = string.Empty;
                            switch (button)
                            {
                                case "OkButton":
                                    t = inEvent.OkButton.VkKey;
                                    break;
                                case "CancelButton":
                                    t = inEvent.CancelButton.VkKey;
                                    break;
                                case "NormalButton":
                                    string buttonID = ss[4];
                                    // Every button whose ID matches is visited, so the last match
                                    // decides the text shown.
                                    foreach (var c in inEvent.ButtonList)
                                    {
                                        if (c.ButtonID == buttonID)
                                        {
                                            t = c.VkKey;
                                        }
                                    }
                                    break;
                            }
                            // A pending edit overrides the button's current key, just as for
                            // KeyActions.
                            if (hasChangedSource.ContainsKey(s))
                            {
                                t = hasChangedSource[s];
                            }
                            if (t != null && t.Length > 0)
                            {
                                // Splitting and parsing follow the KeyAction branch. A failed
                                // parse resets only the combo it was meant for.
                                string[] kk = t.Split(new string[] { "+", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                if (kk.Length >= 1)
                                {
                                    try
                                    {
                                        Keys key1 = (Keys)Enum.Parse(typeof(Keys), kk[0]);
                                        this.cbVkKey1.SelectedItem = key1.ToString();
                                    }
                                    catch
                                    {
                                        this.cbVkKey1.SelectedIndex = 0;
                                    }
                                }
                                if (kk.Length >= 2)
                                {
                                    try
                                    {
                                        Keys key1 = (Keys)Enum.Parse(typeof(Keys), kk[1]);
                                        this.cbVkKey2.SelectedItem = key1.ToString();
                                    }
                                    catch
                                    {
                                        this.cbVkKey2.SelectedIndex = 0;
                                    }
                                }
                            }

                        }
                    }
                    else if (s.StartsWith("ButtonInPanel"))
                    {
                        // Panel events are looked up in ControlEventList, not InEventList.
                        if (single.ControlEventList.ContainsKey(id))
                        {
                            this.cbVkKey1.Visible = true;
                            this.cbVkKey2.Visible = true;
                            label9.Visible = true;
                            label10.Visible = true;
                            this.cbVkKey1.SelectedIndex = 0;
                            this.cbVkKey2.SelectedIndex = 0;
                            CustomEvent panelEvent = single.ControlEventList[id];

                            // In panel tags the fourth part is the button ID, since panel buttons
                            // have no OK or Cancel kinds.
                            string buttonInPanelID = ss[3];
                            string t = string.Empty;
                            foreach (var c in panelEvent.ButtonList)
                            {
                                if (c.ButtonID == buttonInPanelID)
                                {
                                    t = c.VkKey;
                                }
                            }
                            // A pending edit overrides the button's key before the combos are
                            // filled.
                            if (hasChangedSource.ContainsKey(s))
                            {
                                t = hasChangedSource[s];
                            }
                            if (t != null && t.Length > 0)
                            {
                                // Same splitting as above. Example: "Shift;F3" fills cbVkKey1 with
                                // Shift and cbVkKey2 with F3.
                                string[] kk = t.Split(new string[] { "+", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                if (kk.Length >= 1)
                                {
                                    try
                                    {
                                        Keys key1 = (Keys)Enum.Parse(typeof(Keys), kk[0]);
                                        this.cbVkKey1.SelectedItem = key1.ToString();
                                    }
                                    catch
                                    {
                                        this.cbVkKey1.SelectedIndex = 0;
                                    }
                                }
                                if (kk.Length >= 2)
                                {
                                    try
                                    {
                                        Keys key1 = (Keys)Enum.Parse(typeof(Keys), kk[1]);
                                        this.cbVkKey2.SelectedItem = key1.ToString();
                                    }
                                    catch
                                    {
                                        this.cbVkKey2.SelectedIndex = 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
