/*
 * Extends the BaseDGV grid with its right-click menu handling, its sort and filter setup, and the
 * path that moves queued data onto the grid. A menu click reads the CommonAction stored in the
 * clicked item's Tag and dispatches on its receiver. Event dialogs, workspace panels, a control
 * found by GetCCEPanel and av get a field map built from the first selected row, while a popup
 * dialog is only opened or re-shown. The click then runs the action's Lua function through
 * ProcessLuaScript. initSort fills sortInclude and SortExclude from the header definitions, and
 * initDataSource turns sortInclude into a DataView sort string. A polling loop or a single call
 * posts updateDataToTable to the UI thread, which drains m_toProcData under dataTableDummyLockObj
 * and passes each row through filters evaluated by getFilterFlag.
 */
namespace LuaFrameWork.SMGui.CustomerControls
{
    using log4net;
    using Microsoft.CSharp;
    using StrategyMonitor.Server;
    using StrategyMonitor.SMGui;
    using StrategyMonitor.SMGui.Common;
    using StrategyMonitor.SMGui.CustomerControls;
    using StrategyMonitor.SMGui.Utils;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public partial class BaseDGV : DataGridView
    {
        #region 右键响应函数
        /// <summary>
        /// 右键菜单选择表
        /// </summary>
        public virtual void RightMenu_Click(object sender, EventArgs e)
        {
            // Only ToolStripItem senders whose Tag holds a CommonAction are handled; any other
            // click has no effect and runs no Lua script.
            if (sender is ToolStripItem)//检查参数并处理
            {
                ToolStripItem mi = (ToolStripItem)sender;
                if (mi.Tag is CommonAction)
                {
                    CommonAction commonAction = (CommonAction)mi.Tag;
                    // receiverObj stays empty when the action has no receiver or an empty
                    // ReceiverObject; an empty value matches none of the prefixes below, so only
                    // the Lua step at the end runs.
                    string receiverObj = string.Empty;
                    if (commonAction != null 
                        && commonAction.ActionReceiver != null
                        && commonAction.ActionReceiver.ReceiverObject != null 
                        && commonAction.ActionReceiver.ReceiverObject.Length > 0)
                    {
                        receiverObj = commonAction.ActionReceiver.ReceiverObject;//接收对象(作用对象)
                    }
                    if (receiverObj != null)
                    {
                        // The comparison is case-insensitive, so "SelectAll" also matches. The
                        // early return skips the Lua OnClick step that the other branches reach.
                        if (receiverObj.ToUpper() == "SELECTALL")//全选
                        {
                             SelectAllVisibleRow();
                             return;
                        }

                        #region 变量定义
                        // Locals shared by the branches below; each branch uses only its own
                        // group.
                        string receiverObjEvent;
                        EventDialog eventDialog;
                        Dictionary<string, string> eventDialogFields;
                        string field;
                        string param;
                        int tableIndex;
                        string columnName;
                        DataGridViewRow selectedRow;
                        EventPanel eventPanel;
                        string receiverObjPanelName;
                        Dictionary<string, string> panelFields;
                        string panelField;
                        string panelParam;
                        int panelParamIndex;
                        string panelColumnName;
                        DataGridViewRow panelSelectedRow;
                        DialogMainForm form;
                        string receiverScope;
                        string dialogName;
                        string dialogKey;
                        Dictionary<string, string> linkDictionary;
                        string linkField;
                        string linkParam;
                        int linkIndex;
                        string linkColumnName;
                        DataGridViewRow linkSelectedRow;
                        CustomerControlEvent ccePanelToShow;
                        Dictionary<string, string> scriptMap;
                        string refreshField;
                        string refreshParam;
                        int refreshParamIndex;
                        string refreshColumnName;
                        DataGridViewRow refreshSelectedRow;
                        #endregion

                        // Prefixes are tried in this order and are case-sensitive: "InEvent.",
                        // "Panel.", "Dialog", "link", then a case-insensitive "REFRESHTABLE". A
                        // receiver matching none of them does nothing here, and only the Lua step
                        // runs.
                        if (receiverObj.StartsWith("InEvent."))
                        {
                            int pos = receiverObj.IndexOf(".");
                            // Takes everything after the first '.', so "InEvent.Order.New" yields
                            // "Order.New".
                            receiverObjEvent = receiverObj.Substring(pos + 1, receiverObj.Length - (pos + 1));
                            if (BaseForm.GetDialogWorkSpace(m_guid).ShowOneEventDialogs.ContainsKey(receiverObjEvent))
                            {
                                EventDialog openedDialog = (EventDialog)BaseForm.GetDialogWorkSpace(m_guid).ShowOneEventDialogs[receiverObjEvent];
                                openedDialog.Close();
                            }
                            // visiableEventDialogList keeps one open dialog per receiver
                            // name. A second click while it is open does nothing until
                            // dlg_Disposed removes the name.
                            if (!this.visiableEventDialogList.Contains(receiverObjEvent))
                            {
                                this.visiableEventDialogList.Add(receiverObjEvent);
                                eventDialogFields = new Dictionary<string, string>();

                                // Builds Field-to-value pairs from FieldMap. Values are stored by
                                // Field name, so two entries with the same Field leave only the
                                // later value.
                                foreach (FieldMapField mapField in commonAction.ActionReceiver.FieldMap.Values)
                                {
                                    //遍历FieldMap中的键值对，对param域的数据进行转换，
                                    //从表(RcvTable)中的特定位置、特定数据输出到表(SdpTable)的特定位置上去
                                    //这样，右键菜单显示表就与Cell位置的数据建立了联系。
                                    field = mapField.Field;
                                    param = mapField.Param;
                                    // Only params starting with "Table." are resolved from the
                                    // grid; any other Param is passed on literally, and its
                                    // Function is not applied.
                                    if (mapField.Param.StartsWith("Table."))
                                    {
                                        tableIndex = mapField.Param.IndexOf(".");
                                        if (tableIndex != -1)
                                        {
                                            // The column name is everything after the first '.',
                                            // e.g. "Table.Price" gives "Price".
                                            columnName = mapField.Param.Substring(tableIndex + 1);
                                            // If the grid has no such column, the literal
                                            // "Table.Price" text is kept, and Function is still
                                            // applied to it below. With the column present but no
                                            // selected row, the value becomes empty.
                                            if (this.Columns.Contains(columnName))
                                            {
                                                if (this.SelectedRows.Count > 0)
                                                {
                                                    // Only the first entry of SelectedRows is read, so
                                                    // other selected rows are ignored; a null cell value
                                                    // becomes an empty string.
                                                    selectedRow = this.SelectedRows[0];

                                                    param = (selectedRow.Cells[columnName] != null) && (selectedRow.Cells[columnName].Value != null) ? selectedRow.Cells[columnName].Value.ToString() : string.Empty;
                                                }
                                                else
                                                {
                                                    param = string.Empty;
                                                }
                                            }
                                            if (mapField.Function != null)
                                            {
                                                // Only these three names transform the value through
                                                // DTSTools; any other Function name leaves param
                                                // unchanged.
                                                switch (mapField.Function)
                                                {
                                                    case "GetReverseBS":
                                                        param = DTSTools.GetReverseBS(param);
                                                        break;
                                                    case "GetSameSidePriceTypeByBS":
                                                        param = DTSTools.GetSameSidePriceTypeByBS(param);
                                                        break;
                                                    case "GetReverseSidePriceTypeByBS":
                                                        param = DTSTools.GetReverseSidePriceTypeByBS(param);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    //将捕捉到的字段名和数据值以k-v格式储存
                                    eventDialogFields[field] = param;
                                }
                                // The dialog and its workspace registration both use the full
                                // receiverObj with its "InEvent." prefix, while
                                // visiableEventDialogList holds the name without it.
                                eventDialog = new EventDialog(receiverObj, eventDialogFields, m_guid);
                                BaseForm.GetDialogWorkSpace(m_guid).AddLuaDealWithForm(receiverObj, eventDialog);
                                // Without this handler nothing would take the name off
                                // visiableEventDialogList, and later clicks for this receiver
                                // would never open the dialog again.
                                eventDialog.Disposed += new EventHandler(this.dlg_Disposed);
                                DTSTools.ShowFormByTopMost(eventDialog, commonAction.ActionReceiver.TopMostType, m_guid);
                            }
                        }
                        else if (receiverObj.StartsWith("Panel."))
                        {
                            int panelFlagIndex = receiverObj.IndexOf(".");
                            // Same suffix rule as the event branch: "Panel.Quote" gives "Quote".
                            receiverObjPanelName = receiverObj.Substring(panelFlagIndex + 1, receiverObj.Length - (panelFlagIndex + 1));
                            if (!this.visiableEventDialogList.Contains(receiverObjPanelName))
                            {
                                this.visiableEventDialogList.Add(receiverObjPanelName);
                                panelFields = new Dictionary<string, string>();
                                // Field mapping follows the event-dialog rules. "Table." params
                                // read the first selected row, a missing column keeps the literal
                                // text, and Function applies only to "Table." params.
                                foreach (FieldMapField mapField2 in commonAction.ActionReceiver.FieldMap.Values)
                                {
                                    panelField = mapField2.Field;
                                    panelParam = mapField2.Param;
                                    if (mapField2.Param.StartsWith("Table."))
                                    {
                                        panelParamIndex = mapField2.Param.IndexOf(".");
                                        if (panelParamIndex != -1)
                                        {
                                            panelColumnName = mapField2.Param.Substring(panelParamIndex + 1);
                                            if (this.Columns.Contains(panelColumnName))
                                            {
                                                if (this.SelectedRows.Count > 0)
                                                {
                                                    panelSelectedRow = this.SelectedRows[0];
                                                    panelParam = (panelSelectedRow.Cells[panelColumnName] != null) && (panelSelectedRow.Cells[panelColumnName].Value != null) ? panelSelectedRow.Cells[panelColumnName].Value.ToString() : string.Empty;
                                                }
                                                else
                                                {
                                                    panelParam = string.Empty;
                                                }
                                            }
                                            if (mapField2.Function != null)
                                            {
                                                switch (mapField2.Function)
                                                {
                                                    case "GetReverseBS":
                                                        panelParam = DTSTools.GetReverseBS(panelParam);
                                                        break;
                                                    case "GetSameSidePriceTypeByBS":
                                                        panelParam = DTSTools.GetSameSidePriceTypeByBS(panelParam);
                                                        break;
                                                    case "GetReverseSidePriceTypeByBS":
                                                        panelParam = DTSTools.GetReverseSidePriceTypeByBS(panelParam);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    // A later FieldMap entry with the same Field overwrites an
                                    // earlier one, as in the event branch.
                                    panelFields[panelField] = panelParam;
                                }
                                // receiverObj now holds the same bare panel name as
                                // receiverObjPanelName, used as the SubLayPanel key.
                                receiverObj = receiverObj.Substring(panelFlagIndex + 1, receiverObj.Length - (panelFlagIndex + 1));
                                // The panel is filled and shown only when the system data handler
                                // for m_guid exists; otherwise the mapped values are discarded,
                                // but the name is still released below.
                                if (BaseForm.GetSystemDataHandler(m_guid) != null)
                                {
                                    // Unlike the event branch, no earlier instance is closed; the
                                    // same SubLayPanel panel is refilled and shown again.
                                    eventPanel = BaseForm.GetDialogWorkSpace(m_guid).SubLayPanel[receiverObj];
                                    eventPanel.SetFieldValues(panelFields);
                                    eventPanel.ShowPanel();
                                }
                                // A panel has no Disposed to release its name, so it is released
                                // once the panel is shown.
                                this.visiableEventDialogList.Remove(receiverObjPanelName);
                            }
                        }
                        else if (receiverObj.StartsWith("Dialog"))
                        {
                            // This branch reads ReceiverScope, not ReceiverObject, and ignores
                            // FieldMap; a scope not starting with "Dialog." does nothing.
                            receiverScope = commonAction.ActionReceiver.ReceiverScope;
                            if (receiverScope.StartsWith("Dialog."))
                            {
                                // The second dot-separated part is the dialog name, e.g.
                                // "Dialog.Trade" gives "Trade"; a scope of just "Dialog." gives an
                                // empty name.
                                dialogName = receiverScope.Split(new char[] { '.' })[1];
                                // The key joins the part of m_guid before its first '◎' with the
                                // dialog name. Dialogs are therefore found by that leading part of
                                // m_guid, not by the whole value.
                                dialogKey = m_guid.Split(new char[] { '◎' })[0] + "◎" + dialogName;
                                // An existing dialog under this key is shown again instead of
                                // creating a second one.
                                if (BaseForm.GetSystemDataHandler(m_guid).ShowOneWSDialogs.ContainsKey(dialogKey))
                                {
                                    DTSTools.ShowFormByTopMost(BaseForm.GetSystemDataHandler(m_guid).ShowOneWSDialogs[dialogKey], commonAction.ActionReceiver.TopMostType, m_guid);
                                }
                                else
                                {
                                    // The new DialogMainForm is shown, then recorded in
                                    // PopUpDialogs under its window handle; reading Handle creates
                                    // the handle if showing has not already done so.
                                    form = new DialogMainForm(dialogKey);
                                    DTSTools.ShowFormByTopMost(form, commonAction.ActionReceiver.TopMostType, m_guid);
                                    BaseForm.GetDialogWorkSpace(m_guid).PopUpDialogs.Add(form.Handle, form);
                                }
                            }
                        }
                        else if (receiverObj.StartsWith("link"))
                        {
                            // Here a "Table." param is read from the first selected row without a
                            // Columns check. With no selection, the literal text stays; Function
                            // is applied to "Table." params either way, and other params pass
                            // through unchanged.
                            linkDictionary = new Dictionary<string, string>();
                            foreach (FieldMapField mapField5 in commonAction.ActionReceiver.FieldMap.Values)
                            {
                                linkField = mapField5.Field;
                                linkParam = mapField5.Param;
                                if (mapField5.Param.StartsWith("Table."))
                                {
                                    linkIndex = mapField5.Param.IndexOf(".");
                                    if (linkIndex != -1 && this.SelectedRows.Count > 0)
                                    {
                                        linkSelectedRow = this.SelectedRows[0];
                                        linkColumnName = mapField5.Param.Substring(linkIndex + 1);
                                        linkParam = (linkSelectedRow.Cells[linkColumnName] != null) && (linkSelectedRow.Cells[linkColumnName].Value != null) ? linkSelectedRow.Cells[linkColumnName].Value.ToString() : string.Empty;
                                    }
                                    if (mapField5.Function != null)
                                    {
                                        switch (mapField5.Function)
                                        {
                                            case "GetReverseBS":
                                                linkParam = DTSTools.GetReverseBS(linkParam);
                                                break;
                                            case "GetSameSidePriceTypeByBS":
                                                linkParam = DTSTools.GetSameSidePriceTypeByBS(linkParam);
                                                break;
                                            case "GetReverseSidePriceTypeByBS":
                                                linkParam = DTSTools.GetReverseSidePriceTypeByBS(linkParam);
                                                break;
                                        }
                                    }
                                }
                                linkDictionary[linkField] = linkParam;
                            }
                            // GetCCEPanel finds the target control from ReceiverScope and may
                            // switch a tab page to show it; when nothing matches, the mapped
                            // values are dropped.
                            ccePanelToShow = this.GetCCEPanel(commonAction.ActionReceiver.ReceiverScope);
                            if (ccePanelToShow != null)
                            {
                                ccePanelToShow.SetFieldValues(linkDictionary);
                            }
                        }
                        else if (receiverObj.ToUpper().StartsWith("REFRESHTABLE"))
                        {
                            // The refresh mapping reads "Table." params from the first selected
                            // row but applies no Function, and it skips the loop when FieldMap is
                            // null. The scope and the map are then passed to av.
                            receiverScope = commonAction.ActionReceiver.ReceiverScope;
                            scriptMap = new Dictionary<string, string>();
                            if (commonAction.ActionReceiver.FieldMap != null)
                            {
                                foreach (FieldMapField mapField6 in commonAction.ActionReceiver.FieldMap.Values)
                                {
                                    refreshField = mapField6.Field;
                                    refreshParam = mapField6.Param;
                                    if (mapField6.Param.StartsWith("Table."))
                                    {
                                        refreshParamIndex = mapField6.Param.IndexOf(".");
                                        if (refreshParamIndex != -1 && this.SelectedRows.Count > 0)
                                        {
                                            refreshSelectedRow = this.SelectedRows[0];
                                            refreshColumnName = mapField6.Param.Substring(refreshParamIndex + 1);
                                            refreshParam = (refreshSelectedRow.Cells[refreshColumnName] != null) && (refreshSelectedRow.Cells[refreshColumnName].Value != null) ? refreshSelectedRow.Cells[refreshColumnName].Value.ToString() : string.Empty;
                                        }
                                    }
                                    // Literal params, and "Table." params with no selected row,
                                    // are stored as written.
                                    scriptMap[refreshField] = refreshParam;
                                }
                            }
                            this.av(receiverScope, scriptMap);
                        }
                    }

                    // Reached by every branch except SELECTALL. The menu item's own OnClick takes
                    // priority, and the action-level OnClick is the fallback; ProcessLuaScript
                    // ignores an empty one.
                    if (commonAction.RightMenuItem.OnClick != null && commonAction.RightMenuItem.OnClick.Length > 0)
                    {
                        ProcessLuaScript(commonAction.RightMenuItem.OnClick);
                    }
                    else
                    {
                        ProcessLuaScript(commonAction.OnClick);
                    }
                }
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAllVisibleRow()
        {
            // Marks every visible row selected. Nothing is deselected first, so hidden rows keep
            // their current selection state.
            foreach (DataGridViewRow row in this.Rows)
            {
                if (row.Visible)
                {
                    row.Selected = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Releases the entry named by the dialog's ReceiverObject from visiableEventDialogList,
        /// which RightMenu_Click checks before it opens a dialog.
        /// </summary>
        protected void dlg_Disposed(object sender, EventArgs e)
        {
            EventDialog dlg = sender as EventDialog;
            visiableEventDialogList.Remove(dlg.ReceiverObject);
        }

        /// <summary>
        /// Returns the first CustomerControlEvent whose GetLayID is in the lay-ID list of its
        /// sub-panel, searching the FormSubInfo entries named by the scope. In a panel, or in its
        /// PopupForm when HasPopup is set, it checks direct child controls and the ControlList of
        /// each page of a DTSTabControl child; deeper nesting is not searched. A match on a tab
        /// page also brings that page forward through ShowTabPages. Returns null when nothing
        /// matches.
        /// </summary>
        protected CustomerControlEvent GetCCEPanel(string receiverScope)
        {
            #region 变量定义
            // Outer keys name FormSubInfo entries, inner keys name sub-panels in SubPanelDic, and
            // the lists hold the lay IDs to match.
            Dictionary<string, Dictionary<string, List<int>>> sendScopeDic = GetScopeDic(receiverScope);
            Dictionary<string, List<int>> subPanelLayID;
            FormSubInfo fsi = null;
            CustomPanel ccePanel;
            List<int> layIDList;
            DTSTabControl tabControlShowOn;
            int panelLayID;
            DTSTabControl dtsTabControl;
            int ccePanelLayID;
            #endregion

            // An empty scope string parses to no outer keys, so the loops are skipped and null is
            // returned.
            if (sendScopeDic == null)
            {
                return null;
            }

            foreach (string sendScopeDicKey in sendScopeDic.Keys)
            {
                subPanelLayID = sendScopeDic[sendScopeDicKey];
                // The FormSubInfo is looked up in the workspace's AllFormSubInfoDic only when the
                // system data handler exists.
                if (BaseForm.GetSystemDataHandler(m_guid) != null && BaseForm.GetDialogWorkSpace(m_guid).AllFormSubInfoDic.ContainsKey(sendScopeDicKey))
                {
                    fsi = BaseForm.GetDialogWorkSpace(m_guid).AllFormSubInfoDic[sendScopeDicKey];
                }
                if (fsi == null)
                {
                    continue;
                }
                foreach (string subPanelLayIDKey in subPanelLayID.Keys)
                {
                    ccePanel = null;
                    if (fsi.SubPanelDic.ContainsKey(subPanelLayIDKey))
                    {
                        ccePanel = fsi.SubPanelDic[subPanelLayIDKey];
                    }
                    if (ccePanel == null)
                    {
                        continue;
                    }
                    // A panel with a popup is searched only through its PopupForm controls; its
                    // own Controls are skipped by the continue below.
                    if (ccePanel.HasPopup)   // hasPopup
                    {
                        if ((ccePanel.PopupForm != null) && (ccePanel.PopupForm.Controls != null) && (ccePanel.PopupForm.Controls.Count > 0))
                        {
                            layIDList = subPanelLayID[subPanelLayIDKey];
                            foreach (Control popupControl in ccePanel.PopupForm.Controls)
                            {
                                if (popupControl is DTSTabControl) // is DTSTabControl
                                {
                                    tabControlShowOn = (DTSTabControl)popupControl;
                                    if (tabControlShowOn.TabPages.Count > 0)
                                    {
                                        foreach (DTSTabPage tabPage in tabControlShowOn.TabPages)
                                        {
                                            foreach (Control tabPageControl in tabPage.ControlList)
                                            {
                                                if (tabPageControl is CustomerControlEvent) //is CustomerControlEvent
                                                {
                                                    panelLayID = ((CustomerControlEvent)tabPageControl).GetLayID();
                                                    if (layIDList.Contains(panelLayID))
                                                    {
                                                        // The tab control switches to the page that holds
                                                        // the match before the control is returned, so the
                                                        // found control is on the visible page.
                                                        tabControlShowOn.ShowTabPages(tabPage.Index);
                                                        return (CustomerControlEvent)tabPageControl;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    continue;
                                }
                                if (popupControl is CustomerControlEvent) //is CustomerControlEvent
                                {
                                    ccePanelLayID = ((CustomerControlEvent)popupControl).GetLayID();
                                    if (layIDList.Contains(ccePanelLayID))
                                    {
                                        return (CustomerControlEvent)popupControl;
                                    }
                                }
                            }
                        }
                        continue;
                    }
                    // A panel without child controls has nothing to search.
                    if ((ccePanel.Controls == null) || (ccePanel.Controls.Count <= 0))
                    {
                        continue;
                    }
                    layIDList = subPanelLayID[subPanelLayIDKey];

                    // Same search as the popup case, over the panel's own controls; the first
                    // match in control order wins.
                    foreach (Control panelControl in ccePanel.Controls)
                    {
                        if (panelControl is DTSTabControl) // is DTSTabControl
                        {
                            dtsTabControl = (DTSTabControl)panelControl;
                            if (dtsTabControl.TabPages.Count > 0)
                            {
                                foreach (DTSTabPage dtsTabPage in dtsTabControl.TabPages)
                                {
                                    foreach (Control panelTabPageControl in dtsTabPage.ControlList)
                                    {
                                        if (panelTabPageControl is CustomerControlEvent) //is CustomerControlEvent
                                        {
                                            panelLayID = ((CustomerControlEvent)panelTabPageControl).GetLayID();
                                            if (layIDList.Contains(panelLayID))
                                            {
                                                dtsTabControl.ShowTabPages(dtsTabPage.Index);
                                                return (CustomerControlEvent)panelTabPageControl;
                                            }
                                        }
                                    }
                                }
                            }
                            continue;
                        }
                        if (panelControl is CustomerControlEvent) //is CustomerControlEvent
                        {
                            ccePanelLayID = ((CustomerControlEvent)panelControl).GetLayID();
                            if (layIDList.Contains(ccePanelLayID))
                            {
                                return (CustomerControlEvent)panelControl;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Parses a ';'-separated scope list into outer key, then sub-panel name, then lay IDs. A
        /// two-part item "Name.ID" goes under the current workspace's WorkSpaceID, and a three-part
        /// item "Outer.Name.ID" uses its first part as the outer key. Items with one part or more
        /// than three are ignored, and a non-numeric ID makes int.Parse throw. Example:
        /// "Sub1.2;Sub1.5;FormA.Sub2.7" gives {WorkSpaceID: {Sub1: [2, 5]}, FormA: {Sub2: [7]}}.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<int>>> GetScopeDic(string receiverScope)
        {
            Dictionary<string, Dictionary<string, List<int>>> scopeDic = new Dictionary<string, Dictionary<string, List<int>>>();
            string[] scopes = receiverScope.Split(new char[] { ';' });
            if ((scopes != null) && (scopes.Length > 0))
            {
                foreach(string scopeStr in scopes)
                {
                    string[] split = scopeStr.Split(new char[] { '.' });
                    if ((split != null) && (split.Length > 1))
                    {
                        if (split.Length == 2)
                        {
                            //初始化
                            Dictionary<string, List<int>> dicNameAndLayID = new Dictionary<string, List<int>>();
                            // When the system data handler is absent, dicNameAndLayID is a fresh
                            // dictionary that is never stored in scopeDic, so this item's ID is
                            // lost.
                            if (BaseForm.GetSystemDataHandler(m_guid) != null)
                            {
                                if (scopeDic.ContainsKey(BaseForm.GetDialogWorkSpace(m_guid).WorkSpaceID))
                                {
                                    dicNameAndLayID = scopeDic[BaseForm.GetDialogWorkSpace(m_guid).WorkSpaceID];
                                }
                                else
                                {
                                    dicNameAndLayID = new Dictionary<string, List<int>>();
                                    scopeDic[BaseForm.GetDialogWorkSpace(m_guid).WorkSpaceID] = dicNameAndLayID;
                                }
                            }

                            string key = split[0];
                            int layID = int.Parse(split[1]);
                            // Repeated names collect their IDs in one list; duplicate IDs are
                            // kept.
                            if (dicNameAndLayID.ContainsKey(key))
                            {
                                List<int> list = dicNameAndLayID[key];
                                list.Add(layID);
                            }
                            else
                            {
                                List<int> idList = new List<int>();
                                idList.Add(layID);
                                dicNameAndLayID[key] = idList;
                            }
                        }
                        else if (split.Length == 3)
                        {
                            // The first part names the outer entry directly, so one scope string
                            // can target sub-panels of several FormSubInfo entries.
                            Dictionary<string, List<int>> dicNameAndLayID;
                            string strHandleAndName = split[0];
                            if (scopeDic.ContainsKey(strHandleAndName))
                            {
                                dicNameAndLayID = scopeDic[strHandleAndName];
                            }
                            else
                            {
                                dicNameAndLayID = new Dictionary<string, List<int>>();
                                scopeDic[strHandleAndName] = dicNameAndLayID;
                            }

                            string key = split[1];
                            int layID = int.Parse(split[2]);
                            if (dicNameAndLayID.ContainsKey(key))
                            {
                                List<int> list = dicNameAndLayID[key];
                                list.Add(layID);
                            }
                            else
                            {
                                List<int> idList = new List<int>();
                                idList.Add(layID);
                                dicNameAndLayID[key] = idList;
                            }
                        }
                    }
                }
            }
            return scopeDic;
        }

        /// <summary>
        /// 执行LUA脚本
        /// </summary>
        protected void ProcessLuaScript(string scope)
        {
            // A null or empty script does nothing, and so does a missing workspace or LuaTools.
            if ((scope != null) && (scope.Length > 0))
            {
                DialogWorkSpace workSpace = BaseForm.GetDialogWorkSpace(m_guid);
                if (workSpace == null)
                {
                    return;
                }
                // luaTools is a field, so the instance fetched here stays stored on the grid after
                // the call.
                luaTools = workSpace.LuaTools;
                if (luaTools == null)
                {
                    return;
                }
                string funcName = string.Empty;
                string[] args = null;
                // GetFunctionAndArgs splits the script text into a function name and argument
                // strings. When args comes back null, Execute still runs with null arguments.
                luaTools.GetFunctionAndArgs(scope, ref funcName, ref args);
                if (args != null)
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        string arg = args[i];
                        // Arguments shaped Object.Property are replaced before the call. The
                        // object part is trimmed and matched case-insensitively, while the
                        // property part is kept as written. Arguments without a '.' or naming
                        // another object pass through unchanged.
                        if (arg.Contains("."))
                        {
                            // Only the first '.' splits: "CurrentColumn.Text" gives
                            // "CURRENTCOLUMN" and "Text", while "CurrentCell.Value.X" keeps
                            // "Value.X", which names no property and yields an empty string.
                            string objectname = arg.Substring(0, arg.IndexOf(".")).Trim().ToUpper();
                            string propertyname = arg.Remove(0, arg.IndexOf(".") + 1);
                            if (objectname == "CURRENTCOLUMN")
                            {
                                //是否存在以及处于什么范围
                                if (colIndexOfRightMenu > 0 && colIndexOfRightMenu < this.Columns.Count)
                                {
                                    // FIELD and TEXT are aliases for the column's Name and
                                    // HeaderText. Any other name is looked up on
                                    // DataGridViewColumn by reflection, e.g. "CurrentColumn.Width"
                                    // yields the width as text.
                                    if (propertyname.Trim().ToUpper() == "FIELD")
                                    {
                                        propertyname = "Name";
                                    }
                                    else if (propertyname.Trim().ToUpper() == "TEXT")
                                    {
                                        propertyname = "HeaderText";
                                    }
                                    DataGridViewColumn dgvc = this.Columns[colIndexOfRightMenu];
                                    // The substituted text replaces the argument in the same array
                                    // that Execute receives.
                                    args[i] = getProperty(dgvc, propertyname);
                                }
                            }
                            else if (objectname == "CURRENTCELL")
                            {
                                // With no current cell the argument stays as written; otherwise
                                // "CurrentCell.Value", for example, becomes the cell's value as
                                // text.
                                if (this.CurrentCell != null)
                                {
                                    args[i] = getProperty(this.CurrentCell, propertyname);
                                }
                            }
                        }
                    }
                }
                luaTools.Execute(funcName, args);
            }
        }

        #region 反射DataGridViewColumn的属性

        /// <summary>
        /// Reads a public property through reflection by exact, case-sensitive name and returns its
        /// ToString text. An unknown property name or a null value yields an empty string.
        /// </summary>
        private string getProperty(object target, string name)
        {
            System.Reflection.PropertyInfo pi;
            if ((pi = target.GetType().GetProperty(name)) == null)
            {
                return string.Empty;
            }
            object value = pi.GetValue(target, null);
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString();
        }

        #region 排序相关
        /// <summary>
        /// Filled by initSort with sortable fields that are left out of the default sort.
        /// </summary>
        public List<string> SortExclude
        {
            get
            {
                return this.sortExclude;
            }
            set
            {
                this.sortExclude = value;
            }
        }

        /// <summary>
        /// Maps each default sort field to true for ascending or false for descending;
        /// initDataSource builds the DataView sort from it in key enumeration order.
        /// </summary>
        public Dictionary<string, bool> SortInclude
        {
            get
            {
                return this.sortInclude;
            }
            set
            {
                this.sortInclude = value;
            }
        }

        /// <summary>
        /// Orders the header definitions, then splits the sortable ones between sortInclude and
        /// SortExclude. If any head has Sort == 1, only those heads enter sortInclude and the other
        /// sortable heads go to SortExclude. Otherwise heads flagged Key enter sortInclude and the
        /// rest go to SortExclude.
        /// </summary>
        protected virtual void initSort()
        {
            if ((tableInformation.HeadName != null) && (tableInformation.HeadName.Count > 0))
            {
                // Heads with a SortIndex above 0 come first; a SortIndex of 0 or below counts as
                // unindexed.
                List<StrategyMonitor.SMGui.Common.HeadName> indexedHeads = new List<StrategyMonitor.SMGui.Common.HeadName>();
                List<StrategyMonitor.SMGui.Common.HeadName> otherHeads = new List<StrategyMonitor.SMGui.Common.HeadName>();
                foreach (StrategyMonitor.SMGui.Common.HeadName snh in tableInformation.HeadName.Values)
                {
                    if (snh.SortIndex > 0)
                    {
                        indexedHeads.Add(snh);
                    }
                    else
                    {
                        otherHeads.Add(snh);
                    }
                }
                indexedHeads.Sort(new HeadNameSortIndexCompare());

                // Unindexed heads keep their HeadName enumeration order and follow the indexed
                // ones sorted by HeadNameSortIndexCompare.
                foreach (StrategyMonitor.SMGui.Common.HeadName snh in otherHeads)
                {
                    indexedHeads.Add(snh);
                }

                {
                    // Example: A (Sort 1, SortType "desc"), B (Key) and C give sortInclude {A:
                    // false} and SortExclude [B, C]. If A's Sort were not 1, the result would be
                    // sortInclude {B: true} and SortExclude [A, C].
                    bool hasSortHead = false;
                    foreach (StrategyMonitor.SMGui.Common.HeadName headName in indexedHeads)
                    {
                        if (headName.Sort == 1)
                        {
                            hasSortHead = true;
                            break;
                        }
                    }

                    foreach (StrategyMonitor.SMGui.Common.HeadName headName in indexedHeads)
                    {
                        // NotSort heads are skipped and land in neither sortInclude nor
                        // SortExclude.
                        if (!headName.NotSort)
                        {

                            if (hasSortHead)
                            {
                                if (headName.Sort == 1)
                                {
                                    // SortType is compared case-insensitively. Anything other than
                                    // "DESC", including null, means ascending.
                                    if (headName.SortType != null && headName.SortType.ToUpper() == "DESC")
                                    {
                                        // Dictionary.Add throws on a repeated key, so sortInclude
                                        // must not already hold these fields when initSort runs.
                                        sortInclude.Add(headName.Field, false);
                                    }
                                    else
                                    {
                                        sortInclude.Add(headName.Field, true);
                                    }

                                }
                                else
                                {
                                    SortExclude.Add(headName.Field);
                                }
                            }
                            else if (headName.Key)
                            {
                                // Without any Sort == 1 head, Key heads form the default sort and
                                // use the same DESC rule.
                                if (headName.SortType != null && headName.SortType.ToUpper() == "DESC")
                                {
                                    sortInclude.Add(headName.Field, false);
                                }
                                else
                                {
                                    sortInclude.Add(headName.Field, true);
                                }
                            }
                            else
                            {
                                SortExclude.Add(headName.Field);
                            }
                        }
                    }
                }
            }
        }

        protected void initDataSource()
        {
            // commonDV is taken from commonDT even when the sort below is not applied.
            commonDV = commonDT.DefaultView;

                StringBuilder sortBuilder = new StringBuilder();
                // The order of sortInclude keys sets sort priority; empty field names are skipped.
                foreach (string field in sortInclude.Keys)
                {
                    if (field.Length > 0)
                    {
                        if (sortInclude[field])
                        {
                            // A field typed "number" in sortDataTypeDic gets a companion term, the
                            // field name plus "_number", placed before the field's own term and
                            // sorted in the same direction.
                            if (sortDataTypeDic.ContainsKey(field) && sortDataTypeDic[field] == "number")
                            {
                                sortBuilder.Append(field + "_number ASC,");
                            }
                            sortBuilder.Append(field + " ASC,");
                        }
                        else
                        {
                            if (sortDataTypeDic.ContainsKey(field) && sortDataTypeDic[field] == "number")
                            {
                                sortBuilder.Append(field + "_number DESC,");
                            }
                            sortBuilder.Append(field + " DESC,");
                        }
                    }
                }

                {
                    string sort = string.Empty;
                    if (sortBuilder.ToString().Length > 0)
                    {
                        // Example: {Price: true, typed "number"; Qty: false} builds "Price_number
                        // ASC,Price ASC,Qty DESC,", and the trailing comma is cut. An empty
                        // sortInclude leaves the sort empty.
                        sort = sortBuilder.ToString().Substring(0, sortBuilder.ToString().Length - 1);
                    }
                    // The sort is applied and the grid bound to commonDV only when isSortByKey is
                    // true. The Sort assignment runs inside commonDTLockObj, which the finally
                    // block releases even if the assignment throws.
                    if (isSortByKey())
                    {
                        object commonTableLock;
                        System.Threading.Monitor.Enter(commonTableLock = commonDTLockObj);
                        try
                        {
                            // DataView.Sort rejects a term that names a column commonDT lacks,
                            // including a missing "_number" companion.
                            commonDV.Sort = sort;
                        }
                        finally
                        {
                            System.Threading.Monitor.Exit(commonTableLock);
                        }

                        // The grid is bound after the sort is set and outside the lock.
                        this.DataSource = commonDV;
                    }
                }
        }

        /// <summary>
        /// 初始化默认的表格数据过滤器...
        /// </summary>
        protected void initDefaultTableFilter()
        {
            // Each ';'-separated TableFilter item becomes a FilterInfo appended to filterList,
            // with empty items skipped. Existing entries are kept, so a second call adds the items
            // again. SetTableDataByFilter runs whenever filterList ends up non-empty, including
            // when only earlier entries are present.
            if (tableInformation.TableFilter != null)
            {
                // Example: "A;;B" gives two filters, A and B.
                string[] filters = tableInformation.TableFilter.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (filters != null && filters.Length > 0)
                {
                    foreach (string item in filters)
                    {
                        FilterInfo info = new FilterInfo(item, null);

                        filterList.Add(info);
                    }
                }
                if (filterList != null && filterList.Count > 0)
                {
                    SetTableDataByFilter();
                }

            }
        }
        #endregion

        protected void baseDGVUpdateDate()
        {
        }

        /// <summary>
        /// 不挂起线程的数据处理
        /// </summary>
        private void threadUpdateData()
        {
            // The delegate is built once and reused on every pass. On each pass the loop holds
            // dataTableDummyLockObj and posts updateDataToTable with BeginInvoke when m_toProcData
            // has items. BeginInvoke returns at once, so the lock is held only while checking and
            // posting, and the UI thread takes the same lock later to drain the queue. If the UI
            // thread lags, several posts can be pending; later ones find the queue empty.
            UpdateDataToTableDelegate dataUpdateDelegate = updateDataToTable;
            try
            {
                // The loop ends when isThreadRunning turns false or when an exception reaches the
                // outer handlers.
                while (this.isThreadRunning)
                {
                    object dummyTableLock;
                    System.Threading.Monitor.Enter(dummyTableLock = dataTableDummyLockObj);
                    try
                    {
                        // Nothing is posted until the grid's window handle exists, because
                        // BeginInvoke needs one.
                        if (this.IsHandleCreated)
                        {
                            try
                            {
                                //只有在队列内有数据的情况下才工作！
                                if (m_toProcData.Count > 0)
                                {
                                    if ((this.IsHandleCreated) && (!this.IsDisposed))
                                    {
                                        this.BeginInvoke(dataUpdateDelegate);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors raised while posting are only logged, so the polling loop
                                // keeps running.
                                log.Error(ex);
                            }
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(dummyTableLock);
                    }

                    // The sleep comes after the lock is released, so the UI thread can take the
                    // lock during the 25 ms wait.
                    Thread.Sleep(25);//毫秒...
                }
            }
            catch (ThreadAbortException)
            {
                // ResetAbort stops the abort from being raised again, so the thread ends quietly
                // once it has left the loop.
                Thread.ResetAbort();
            }
            catch (OutOfMemoryException oe)
            {
                log.Error(oe);
                // An out-of-memory failure has already ended the loop. When BatchProcessMode is 1,
                // LuaTools.ReOpenSM is also called; otherwise only the log entry remains.
                if (BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.BatchProcessMode == 1)
                {
                    BaseForm.GetDialogWorkSpace(m_guid).LuaTools.ReOpenSM();
                }
            }
            catch (Exception exception)
            {
                // Any other failure is recorded and also ends the loop.
                SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "threadUpdateData", exception);
            }

        }

        /// <summary>
        /// 线程自己更新数据...
        /// </summary>
        private void ThreadUpdateDataSync()
        {
            // A single pass of the same posting step, taking no lock. The delegate is cached in
            // m_UpdateDataDeleImp on first use, and m_last_threadUpdateData records when a post is
            // made. Nothing is posted when the queue is empty or the grid has no live handle.
            if (m_UpdateDataDeleImp == null)
            {
                m_UpdateDataDeleImp = updateDataToTable;
            }
            try
            {
                //只有在队列内有数据的情况下才工作！
                if (m_toProcData.Count > 0)
                {
                    if ((this.IsHandleCreated) && (!this.IsDisposed))
                    {
                        m_last_threadUpdateData = DateTime.Now;
                        this.BeginInvoke(m_UpdateDataDeleImp);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch (OutOfMemoryException oe)
            {
                log.Error(oe);
                if (BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.BatchProcessMode == 1)
                {
                    //自动重启服务...
                    BaseForm.GetDialogWorkSpace(m_guid).LuaTools.ReOpenSM();
                }
            }
            catch (Exception exception)
            {
                SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "threadUpdateData", exception);
            }

        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke and drains m_toProcData under
        /// dataTableDummyLockObj, the lock the polling loop holds while posting. An exception is
        /// logged and stops the drain, leaving later items queued for the next call and
        /// dataTableDummy not cleared.
        /// </summary>
        private void updateDataToTable()
        {
            try
            {
                object o; //用于锁定dataTableDummy的局部变量
                System.Threading.Monitor.Enter(o = dataTableDummyLockObj);
                try
                {
                    if (m_toProcData.Count > 0)   // 队列迭代...
                    {
                        while (m_toProcData.Count > 0)
                        {
                            object item = m_toProcData.Dequeue();  // 队列出列...
                            if (item is EEventCommandType)
                            {
                                // Only the Clear command does anything; other command values are
                                // dequeued and dropped.
                                if ((EEventCommandType)item == EEventCommandType.Clear)
                                {
                                    this.ClearTable();
                                    // Set runs after ClearTable returns, so a waiter on
                                    // waitCommandProcComplete resumes with the table already
                                    // cleared.
                                    this.waitCommandProcComplete.Set();
                                }
                            }
                            else
                            {
                                // Non-command items are treated as DataRow.
                                DataRow dr = item as DataRow;

                                // A row that matches ClearTableFilter clears the table and is
                                // itself discarded; later rows in the queue are still processed.
                                if (tableInformation.ClearTableFilter != null && tableInformation.ClearTableFilter.Length > 0)   // 清空表过滤条件不为空时...
                                {
                                    bool clearFlag = getFilterFlag(tableInformation.ClearTableFilter, dr);
                                    if (clearFlag)
                                    {
                                        this.ClearTable();  //清空过滤...
                                        continue;
                                    }
                                }
                                // Without a RowFilter every row passes, and without
                                // ForzenRowFilter no row is frozen. Both flags are passed on, so
                                // rows that fail the filter still reach the processing method.
                                bool filterFlag = true;
                                bool frozeFlag = false;
                                if (tableInformation.RowFilter != null && tableInformation.RowFilter.Length > 0)
                                {
                                    filterFlag = getFilterFlag(tableInformation.RowFilter, dr);
                                }
                                if (tableInformation.ForzenRowFilter != null && tableInformation.ForzenRowFilter.Length > 0)
                                {
                                    frozeFlag = getFilterFlag(tableInformation.ForzenRowFilter, dr);
                                }
                                // isSortByKey selects ProcessDataSourceDGV, the mode in which
                                // initDataSource binds commonDV as DataSource; otherwise
                                // ProcessRowsDGV handles the row.
                                if (isSortByKey())
                                {
                                    ProcessDataSourceDGV(dr, filterFlag, frozeFlag);
                                }
                                else
                                {
                                    ProcessRowsDGV(dr, filterFlag, frozeFlag);
                                }
                            }
                        }
                        // dataTableDummy is emptied once, after the whole queue has been drained,
                        // not once per row.
                        dataTableDummy.Clear();
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(o);
                }
            }
            catch (Exception ee)
            {
                log.Error(ee);
            }
        }
        /// <summary>
        /// 过滤数据：与(&amp;)、或(|)
        /// </summary>
        /// <param name="filterString"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool getFilterFlag(string filterString, DataRow dr)
        {
            // Splits the filter on '&' and '|', evaluates each segment with GetRowFilterResult and
            // combines the results in the order found. "A&B" gives A && B, and "A|B|C" gives A ||
            // B || C. The C# operators short-circuit: once the running result is false an '&'
            // skips its segment, and once it is true an '|' skips its segment. There is no
            // quoting, so an '&' or '|' inside a value splits it.
            bool returnFlag = true;
            string leftStr = filterString;
            char[] leftChar = leftStr.ToCharArray();
            StringBuilder sb = new StringBuilder();
            bool andFlag = true;
            for (int i = 0; i < leftChar.Length; i++)
            {
                char c = leftChar[i];
                if (c == '&' || c == '|')
                {
                    if (c == '&')
                    {
                        returnFlag = returnFlag && GetRowFilterResult(sb.ToString(), dr);
                        // The first '|' joins the segment before it with '&&', as that segment
                        // ends the '&' chain and returnFlag starts true (true || x would always
                        // be true). For "A&B|C" this gives A && B there, then (A && B) || C.
                        sb = new StringBuilder();
                        andFlag = true;
                        continue;
                    }
                    else
                    {
                        if (leftStr.IndexOf("|") == i)
                        {
                            returnFlag = returnFlag && GetRowFilterResult(sb.ToString(), dr);
                        }
                        else
                        {
                            returnFlag = returnFlag || GetRowFilterResult(sb.ToString(), dr);
                        }
                        // sb restarts for the next segment, and andFlag records which operator
                        // came before it.
                        sb = new StringBuilder();
                        andFlag = false;
                        continue;
                    }
                }
                sb.Append(c);
            }
            // The last segment is joined by the operator that came before it: && after an '&', ||
            // after an '|'. With no operator at all the result is true && A for a filter "A".
            if (andFlag)
            {
                returnFlag = returnFlag && GetRowFilterResult(sb.ToString(), dr);
            }
            else
            {
                if (leftStr.Contains("|"))
                {
                    returnFlag = returnFlag || GetRowFilterResult(sb.ToString(), dr);
                }
                else
                {
                    returnFlag = GetRowFilterResult(sb.ToString(), dr);
                }
            }
            return returnFlag;
        }
        #endregion
    }
}
