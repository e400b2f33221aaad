/*
 * Handles a DataGridView's tooltips, content clicks, filtering, sorting and cell formatting, in
 * one of two modes chosen by isSortByKey(). In row-by-row mode, filters are evaluated on each grid
 * row to show or hide it. In that mode group rows can also be expanded: their detail rows are
 * copied from detailDT and inserted below them, and the image cell records the state as "plus",
 * "minus" or "blank". In key-sorted mode, filtering and sorting are handed to commonDV through its
 * RowFilter and Sort under commonDTLockObj. Sorting grouped rows removes the detail rows first,
 * reorders detailDT, then adds the details back under the expanded groups. filterList and
 * refreshTableFilter feed both GetRowFilter and the per-row check, which follow the same OR/AND
 * rules.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using ListSortDirection = System.ComponentModel.ListSortDirection;
using Table = StrategyMonitor.SMGui.Common.Table;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public partial class BaseDGV : DataGridView
    {
        #region 基本事件相关方法

        /// <summary>
        /// 表格单元格被鼠标进入时触发Tip提示事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseDGV_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Any exception while building the tip, including a null cell value reaching ToString,
            // is logged and the tooltip keeps its previous text.
            try
            {
                // Header cells have index -1 on one axis, so they never get a tip.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    DataGridViewCell dgvc = Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // With no configured tip types, the tip falls back to the column and row
                    // indexes only, as in the else branch.
                    if (tableInformation.TipTypeList != null && tableInformation.TipTypeList.Count > 0)
                    {
                        StringBuilder tipText = new StringBuilder();
                        // GetDisplyaAndDes splits the raw cell text into a display part at index 0
                        // and a description part at index 1; only the Display and Description tip
                        // types use them.
                        String [] disAndDes = GetDisplyaAndDes(dgvc.Value.ToString());
                        String display = disAndDes[0];
                        String description = disAndDes[1];

                        // Parts are appended in the order of TipTypeList, each followed by a
                        // space, so the configured order decides the text; e.g., [Row, Column] on
                        // column 2, row 5 gives "行:5 列:2 ".
                        foreach (TipType tipType in tableInformation.TipTypeList)
                        {
                            switch (tipType)
                            {
                                case TipType.RC:
                                    tipText.Append(string.Format("列:{0} 行:{1} ",
                                        dgvc.ColumnIndex, dgvc.RowIndex));
                                    break;
                                case TipType.Value:
                                    tipText.Append(string.Format("值:{0} ", dgvc.Value.ToString()));
                                    break;
                                case TipType.Row:
                                    tipText.Append(string.Format("行:{0} ", dgvc.RowIndex));
                                    break;
                                case TipType.Column:
                                    tipText.Append(string.Format("列:{0} ", dgvc.ColumnIndex));
                                    break;
                                case TipType.Display:
                                    // Empty display or description parts are left out rather than
                                    // shown with a blank label.
                                    if (!string.IsNullOrEmpty(display))
                                    {
                                        tipText.Append(string.Format("内容：{0} ", display));
                                    }
                                    break;
                                case TipType.Description:
                                    if (!string.IsNullOrEmpty(description))
                                    {
                                        tipText.Append(string.Format("说明：{0} ", description));
                                    }
                                    break;
                            }


                        }
                        // The tooltip is set on the whole grid control, not per cell, so each cell
                        // entered replaces the previous text.
                        tip.SetToolTip(this, tipText.ToString());
                    }
                    else
                    {
                        tip.SetToolTip(this, string.Format("列:{0} 行:{1}",
                        dgvc.ColumnIndex, dgvc.RowIndex));
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("CellMouseEnter", ex);
            }
        }

        /// <summary>
        /// Expand/collapse runs before the configured click actions, so a click on the image column
        /// of a group row toggles its details first and then fires any action bound to that column
        /// name.
        /// </summary>
        protected void BaseDGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            log.Info("BaseDGV_CellContentClick");
            try
            {
                ExpandOrCollapse(e.ColumnIndex, e.RowIndex);
                DoCheckBoxClick(sender, e, checkBoxClickDic);
            }
            catch (Exception ex)
            {
                log.Error("CellContentClick", ex);
            }
        }

        /// <summary>
        /// Runs every action bound to the clicked column's name, in list order. Each action may run
        /// a Lua snippet and, when its receiver starts with "InEvent.", open an event dialog filled
        /// from the first selected row.
        /// </summary>
        private void DoCheckBoxClick(object sender, DataGridViewCellEventArgs e, Dictionary<string, List<CommonAction>> clickDic)
        {

            // Header clicks (row -1) and columns with no bound actions do nothing.
            if (e.RowIndex > -1 && clickDic.ContainsKey(Columns[e.ColumnIndex].Name))
            {
                List<CommonAction> actionList = clickDic[Columns[e.ColumnIndex].Name];
                string receiver = string.Empty;
                foreach (CommonAction ca in actionList)
                {
                    string actionFilter = ca.ActionFilter;

                    // An action with a filter runs only if the filter passes on the first selected
                    // row; with nothing selected the result stays false and the action is skipped.
                    // An action without a filter always runs.
                    if (actionFilter != null && actionFilter.Length > 0)
                    {
                        bool result = false;
                        if (SelectedRows.Count > 0)
                        {
                            result = GetActionFilterResult(actionFilter, SelectedRows[0]);
                        }
                        if (!result)
                        {
                            continue;
                        }
                    }

                    // The Lua script runs before the receiver is handled, whatever the receiver
                    // is.
                    if(ca.OnClick != null && ca.OnClick.Length > 0){
                        ProcessLuaScript(ca.OnClick);
                    }

                    // The receiver is reset for each action, so an action without a receiver never
                    // reuses the previous one's; an empty receiver then fails the StartsWith test
                    // below.
                    receiver = string.Empty;
                    if (ca != null && ca.ActionReceiver != null && ca.ActionReceiver.ReceiverObject != null && ca.ActionReceiver.ReceiverObject.Length > 0)
                    {
                        receiver = ca.ActionReceiver.ReceiverObject;

                    }

                    // The dialog name is the text after the first dot; e.g., "InEvent.Abc" gives
                    // "Abc".
                    if (receiver.StartsWith("InEvent."))
                    {
                        //表示onClick事件打开该类型窗体
                        int i = receiver.IndexOf(".");
                        String eventDialogName = receiver.Substring(i + 1, receiver.Length - i - 1);
                        // A dialog already registered under that name is closed first, so opening
                        // it again replaces the old instance.
                        if (BaseForm.GetDialogWorkSpace(m_guid).ShowOneEventDialogs.ContainsKey(eventDialogName))
                        {
                            EventDialog eDialog = (EventDialog)BaseForm.GetDialogWorkSpace(m_guid).ShowOneEventDialogs[eventDialogName];
                            eDialog.Close();
                        }

                        Dictionary<string, String> fieldValuePairs = new Dictionary<string, string>();
                        // Each map entry sends its literal Param, unless Param reads
                        // "Table.<column>". In that case it sends that column's value in the first
                        // selected row, and a null cell becomes an empty string.
                        foreach (FieldMapField fmf in ca.ActionReceiver.FieldMap.Values)
                        {
                            string receiveField = fmf.Field;
                            string sendValue = fmf.Param;
                            if (fmf.Param.StartsWith("Table."))
                            {
                                int index = fmf.Param.IndexOf(".");
                                // With no selected row, sendValue stays the literal
                                // "Table.<column>" text.
                                if (index != -1 && SelectedRows.Count > 0)
                                {
                                    DataGridViewRow selectedRow = SelectedRows[0];
                                    string fieldName = fmf.Param.Substring(index + 1);
                                    sendValue = selectedRow.Cells[fieldName] != null && selectedRow.Cells[fieldName].Value != null ? selectedRow.Cells[fieldName].Value.ToString() : string.Empty;
                                }
                                // Function conversions apply only to "Table." params; a function
                                // name not listed in the switch leaves the value as read.
                                if (fmf.Function != null)
                                {
                                    switch (fmf.Function)
                                    {
                                        case "GetReverseBS":
                                            //获取当前方向值的相反的方向
                                            sendValue = DTSTools.GetReverseBS(sendValue);
                                            break;
                                        case "GetSameSidePriceTypeByBS":
                                            sendValue = DTSTools.GetSameSidePriceTypeByBS(sendValue);
                                            break;
                                        case "GetReverseSidePriceTypeByBS":
                                            sendValue = DTSTools.GetReverseSidePriceTypeByBS(sendValue);
                                            break;
                                    }
                                }
                            }
                            // A later entry with the same receiving field overwrites an earlier
                            // one.
                            fieldValuePairs[receiveField] = sendValue;
                        }

                        // The new dialog is registered under the full receiver string, not the
                        // short name, and then shown with the action's top-most setting.
                        EventDialog eDialog1 = new EventDialog(receiver, fieldValuePairs, m_guid);
                        BaseForm.GetDialogWorkSpace(m_guid).AddLuaDealWithForm(receiver, eDialog1);  
                        DTSTools.ShowFormByTopMost(eDialog1, ca.ActionReceiver.TopMostType, m_guid);                        
                    }
                }
            }
        }

        /// <summary>
        /// Toggles a group row. "plus" in the image cell inserts the group's detail rows below it
        /// and changes the marker to "minus"; "minus" removes them and changes it back to "plus".
        /// Inserted detail rows carry "blank".
        /// </summary>
        private void ExpandOrCollapse(int columnIndex, int rowIndex)
        {
            // detailDT is locked while it is queried and rows are inserted or removed; layout is
            // suspended for the whole toggle and resumed at the end.
            lock (detailDT)
            {
                this.SuspendLayout();
                // This acts only in row-by-row mode with grouping and only on the column named
                // "image"; the index-0 check below also requires that column to be first.
                if (!isSortByKey() && tableInformation.IsGroupRow && Columns[columnIndex].Name == "image")
                {
                    if (rowIndex > -1)
                    {
                        int rowCount = 0;
                        DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)Rows[rowIndex].Cells[0];
                        // Image values are compared by reference, which matches the literals
                        // "blank", "plus" and "minus" assigned in this class, since identical
                        // literals share one instance. Detail rows ("blank") are never toggled,
                        // and without primary keys no group can be matched.
                        if (columnIndex == 0 && cell.Value != (object)"blank" && primaryKeyList != null && primaryKeyList.Count > 0)
                        {
                            StringBuilder whereClause = new StringBuilder();
                            foreach (string keyName in primaryKeyList)
                            {
                                // Single quotes in key values are doubled so each value stays
                                // inside its quoted literal in the Select expression.
                                whereClause.Append(string.Format(keyName + " = '{0}' and ", Rows[rowIndex].Cells[keyName].Value.ToString().Replace("'", "''")));
                            }
                            if (whereClause.Length > 0)
                            {
                                // Cuts the final "and " (four characters); e.g., keys A and B give
                                // "A = 'x' and B = 'y' ".
                                string queryString = whereClause.ToString().Substring(0, whereClause.Length - 4);
                                DataRow[] rows = detailDT.Select(queryString);
                                if (cell.Value == (object)"plus")
                                {
                                    if (rows != null && rows.Length > 0)
                                    {
                                        // Inserted rows start right after the group row; e.g., a
                                        // group at index 4 with two details fills indexes 5 and 6.
                                        rowCount = rowIndex;
                                        foreach (DataRow dr in rows)
                                        {
                                            rowCount++;
                                            // Detail columns are shifted one place right, behind
                                            // the image column. For example, with 3 head names the
                                            // values are ["blank", dr[0], dr[1], dr[2]], so
                                            // detailDT's column order must match the grid columns
                                            // after "image".
                                            Object[] rowValues = new Object[tableInformation.HeadName.Count + 1];
                                            for (int i = 0; i < tableInformation.HeadName.Count; i++)
                                            {
                                                if (i == 0)
                                                {
                                                    rowValues[0] = "blank";
                                                }
                                                rowValues[i + 1] = dr[i];
                                            }
                                            if (rowValues != null)
                                            {
                                                Rows.Insert(rowCount, rowValues);
                                                this.PerformLayout();
                                                // Each inserted detail row is checked against the
                                                // current filters, so details that fail them stay
                                                // hidden.
                                                SetTableRowVisible(Rows[rowCount]);
                                            }
                                        }
                                    }
                                    cell.Value = "minus";
                                }
                                else
                                {
                                    // Collapsing removes as many rows below the group row as
                                    // detailDT now holds for its keys. This requires the details
                                    // to still be contiguous and their count unchanged; e.g., a
                                    // group at 4 with 3 details removes index 5 three times.
                                    rowCount = rowIndex + 1;
                                    for (int i = 0; i < rows.Length; i++)
                                    {
                                        // Remove a line.
                                        Rows.RemoveAt(rowCount);
                                    }
                                    cell.Value = "plus";
                                }
                            }
                        }
                    }
                }
                this.ResumeLayout();
            }
        }
        #endregion
        #region 过滤器相关方法

        #region 属性

        /// <summary>
        /// Filter definitions read by GetRowFilter and the per-row check. Assigning only stores the
        /// list; rows change once SetTableDataByFilter or SetTableRowVisible runs.
        /// </summary>
        public List<FilterInfo> FilterList
        {
            get { return filterList; }
            set { filterList = value; }
        }
        #endregion

        /// <summary>
        /// Decides one row's visibility in row-by-row mode. In key-sorted mode it instead pushes
        /// the combined filter into commonDV.RowFilter, and the row argument is not used.
        /// </summary>
        public void SetTableRowVisible(DataGridViewRow row)
        {
            if (!isSortByKey())
            {
                bool boolFilter = getCheckBoxFilterResult(row, filterList);
                bool isDetailRow = false;
                if (TableInformation.IsGroupRow)
                {
                    // A summary row that fails the filters still shows when any detail row in
                    // detailDT with the same keys passes the row filter, so a group stays visible
                    // while it has matching details.
                    bool isRowSumm = GetActionFilterResult(tableInformation.IsRowSummary, row);
                    if (isRowSumm && primaryKeyList != null && primaryKeyList.Count > 0)
                    {
                        StringBuilder whereClause = new StringBuilder();
                        foreach (string keyName in primaryKeyList)
                        {
                            // Keys missing from the grid or holding null are skipped, so the match
                            // uses fewer keys.
                            if (Columns.Contains(keyName) && row.Cells[keyName].Value != null)
                            {
                                whereClause.Append(string.Format(keyName + " = '{0}' and ", row.Cells[keyName].Value.ToString().Replace("'", "''")));
                            }
                        }

                        string rowFilter = GetRowFilter();
                        // The filter goes in parentheses after the last "and "; e.g., "K = 'a' and
                        // (x = 1)". When it is empty nothing is added, and the trailing "and " is
                        // trimmed below.
                        whereClause.Append(string.IsNullOrEmpty(rowFilter) ? rowFilter : "(" + rowFilter + ")");
                        if (whereClause.Length > 0)
                        {
                            lock (detailDT)
                            {
                                String queryString = whereClause.ToString();
                                if (queryString.EndsWith("and "))
                                {
                                    queryString = queryString.Substring(0, queryString.Length - 4);
                                }

                                // Detail rows are tested with DataTable.Select on the built
                                // string, while the grid row itself was tested with
                                // GetActionFilterResult.
                                DataRow[] rows = detailDT.Select(queryString);
                                isDetailRow = rows != null && rows.Length > 0;

                            }
                        }
                    }
                }
                bool isVisibleRow = boolFilter || isDetailRow; ;
                // The current cell is cleared before hiding, so it is not left on a row that
                // becomes invisible.
                if (!isVisibleRow && row.Cells.Contains(CurrentCell))
                {
                    CurrentCell = null;
                }
                row.Visible = isVisibleRow;
            }
            else
            {
                string rowFilter = GetRowFilter();
                lock (commonDTLockObj)
                {
                    // Assigning RowFilter makes the view re-filter, so it is only set when the
                    // expression changed.
                    if (commonDV.RowFilter != rowFilter)
                    {
                        commonDV.RowFilter = rowFilter;
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the filters to every grid row in row-by-row mode; in key-sorted mode it
        /// assigns RowFilter unconditionally, which forces a re-filter even when the text is the
        /// same.
        /// </summary>
        public void SetTableDataByFilter()
        {
            if (!isSortByKey())
            {
                foreach (DataGridViewRow row in Rows)
                {
                    SetTableRowVisible(row);
                }
            }
            else
            {
                string rowFilter = GetRowFilter();
                lock (commonDTLockObj)
                {
                    commonDV.RowFilter = rowFilter;
                }
            }
        }

        /// <summary>
        /// Builds one DataView filter expression. Check-box, null-component and logic-operator
        /// filters are joined with OR; text-box and radio-button filters are joined with AND. The
        /// two groups are ANDed, and refreshTableFilter is ANDed on last; filters with any other
        /// component type are ignored.
        /// </summary>
        public string GetRowFilter()
        {
            StringBuilder strWhere = new StringBuilder();
            if (filterList != null && filterList.Count > 0)
            {
                List<FilterInfo> checkFilterList = new List<FilterInfo>();
                List<FilterInfo> inputFilterList = new List<FilterInfo>();
                foreach (FilterInfo fi in filterList)
                {
                    if (fi.Component is CustomerCheckBox || fi.Component == null || fi.Component is LogicOperator)
                    {
                        checkFilterList.Add(fi);
                    }
                    else if (fi.Component is TableFilterTextBox || fi.Component is CustomerRadioButton)
                    {
                        inputFilterList.Add(fi);
                    }
                }
                StringBuilder advancedConditionFilter = new StringBuilder();
                for (int i = 0; i < checkFilterList.Count; i++)
                {
                    // Empty filters are skipped so they add no stray OR.
                    if (checkFilterList[i].RowFilter != string.Empty)
                    {
                        if (advancedConditionFilter.Length > 0)
                        {
                            advancedConditionFilter.Append(" OR ");
                        }
                        advancedConditionFilter.Append(checkFilterList[i].RowFilter);
                    }
                }

                StringBuilder simpleConditionFilter = new StringBuilder();
                for (int i = 0; i < inputFilterList.Count; i++)
                {
                    if (inputFilterList[i].RowFilter != string.Empty)
                    {
                        if (simpleConditionFilter.Length > 0)
                        {
                            simpleConditionFilter.Append(" AND ");
                        }
                        simpleConditionFilter.Append(inputFilterList[i].RowFilter);
                    }
                }
                // Example: check filters "a = 1" and "b = 2" with input filter "c = 3" give " (c =
                // 3) AND (a = 1 OR b = 2)".
                if (checkFilterList.Count > 0 && inputFilterList.Count > 0)
                {
                    strWhere.Append(" (" + simpleConditionFilter.ToString() + ")");
                    strWhere.Append(" AND ");
                    strWhere.Append("(" + advancedConditionFilter.ToString() + ")");
                }
                else if (checkFilterList.Count > 0)
                {
                    strWhere.Append(advancedConditionFilter);
                }
                else if (inputFilterList.Count > 0)
                {
                    strWhere.Append(simpleConditionFilter);
                }

            }
            // Example: a refreshTableFilter of "r = 1" turns that into "... AND (r = 1)"; with no
            // other filters the result is just "r = 1".
            if (refreshTableFilter != null && refreshTableFilter.Length > 0)
            {
                if (strWhere.Length > 0)
                {
                    strWhere.Append(" AND (" + refreshTableFilter + ")");
                }
                else
                {
                    strWhere.Append(refreshTableFilter);
                }

            }
            // DataView expressions quote strings with single quotes and write inequality as <>, so
            // filters written with double quotes and != are converted to that form.
            strWhere = strWhere.Replace("\"", "'");
            strWhere = strWhere.Replace("!=", "<>");
            return strWhere.ToString();
        }


        /// <summary>
        /// Applies the same rules as GetRowFilter to one grid row. At least one check filter must
        /// pass (or there are none), and every input filter must pass. Every AND part of
        /// refreshTableFilter must also have at least one passing OR term.
        /// </summary>
        private bool getCheckBoxFilterResult(DataGridViewRow row, List<FilterInfo> filterInfoList)
        {
            //[[part01列名 = "high" OR 列名 = "high" OR 列名 = "01"] AND [part02列名 = "high" OR 列名 = "high" OR 列名 = "01"]]

            bool isVisibleRow = true;

            bool advancedCondition = true;
            bool simpleCondition = true;
            bool isCachedConditionFilter = true;
            List<FilterInfo> checkFilterList, inputFilterList;
            if (filterInfoList != null && filterInfoList.Count > 0)
            {
                checkFilterList = new List<FilterInfo>();
                inputFilterList = new List<FilterInfo>();
                foreach (FilterInfo fi in filterInfoList)
                {
                    if (fi.Component is CustomerCheckBox || fi.Component == null || fi.Component is LogicOperator)
                    {
                        checkFilterList.Add(fi);
                    }
                    else if (fi.Component is TableFilterTextBox || fi.Component is CustomerRadioButton)
                    {
                        inputFilterList.Add(fi);
                    }
                }

                // advancedCondition stays true when there are no check filters; otherwise it ends
                // true on the first passing filter and false only when all of them fail.
                foreach (FilterInfo fi in checkFilterList)
                {
                    bool result = GetActionFilterResult(fi.RowFilter, row);
                    if (result)
                    {
                        advancedCondition = true;
                        break;
                    }
                    else
                    {
                        advancedCondition = false;
                    }
                }


                // Every input filter is evaluated; any failure makes simpleCondition false.
                foreach (FilterInfo fi in inputFilterList)
                {
                    bool result = GetActionFilterResult(fi.RowFilter, row);
                    if (!result)
                    {
                        simpleCondition = false;
                    }
                }
            }
            if (refreshTableFilter != null && refreshTableFilter.Length > 0)
            {
                //[[part01列名 = "high" OR 列名 = "high" OR 列名 = "01"] AND [part02列名 = "high" OR 列名 = "high" OR 列名 = "01"]]
                string[] conditionArr = refreshTableFilter.Split(new string[] { ") AND (" }, StringSplitOptions.RemoveEmptyEntries);
                isCachedConditionFilter = true;
                if (conditionArr != null && conditionArr.Length > 0)
                {

                    foreach (string str in conditionArr)
                    {
                        string str1 = str;
                        // Replace removes every "(" or ")" in the segment, not only the outer one.
                        if (str.StartsWith("("))
                        {
                            str1 = str.Replace("(", string.Empty);
                        }
                        if (str1.EndsWith(")"))
                        {
                            str1 = str1.Replace(")", string.Empty);
                        }
                        // A segment passes as soon as any one of its OR terms passes on the row.
                        string[] con = str1.Split(new string[] { " OR " }, StringSplitOptions.RemoveEmptyEntries);
                        bool advancedRes = false;
                        if (con != null && con.Length > 0)
                        {

                            foreach (string str2 in con)
                            {
                                bool r = GetActionFilterResult(str2, row);
                                if (GetActionFilterResult(str2, row))
                                {
                                    advancedRes = r;
                                    break;
                                }
                            }
                        }

                        // The first segment with no passing term makes the row fail and ends the
                        // loop.
                        if (!advancedRes)
                        {
                            isCachedConditionFilter = advancedRes;
                            break;

                        }
                    }
                }
                bool rrrr = isCachedConditionFilter;
                if (!rrrr)
                {
                    isCachedConditionFilter = false;
                }
            }
            // The row is visible only when all three checks pass; with no filters of any kind it
            // stays visible.
            if (!advancedCondition || !simpleCondition || !isCachedConditionFilter)
            {
                isVisibleRow = false;
            }

            return isVisibleRow;
        }
        #endregion

        #region 排序相关方法
        /// <summary>
        /// Sorts on a left click of a header. Clicking the current ascending column again sorts
        /// descending; any other click sorts ascending and clears the previous column's glyph. The
        /// chosen column and order are saved in cdgvOldColumnName and cdgvSortOrder for the next
        /// click.
        /// </summary>
        protected void BaseDGV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Info("BaseDGV_ColumnHeaderMouseClick");
            try
            {
                if (Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                {
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    // Detail rows are removed before sorting so only group rows are reordered;
                    // they are added back after detailDT is reordered below.
                    if (!isSortByKey() && tableInformation.IsGroupRow)
                    {
                        RemoveDetailRow();
                    }
                    DataGridViewColumn newColumn = Columns[e.ColumnIndex];

                    ListSortDirection direction;
                    if (cdgvOldColumnName != null && cdgvOldColumnName != string.Empty)
                    {
                        if (cdgvOldColumnName == newColumn.Name && cdgvSortOrder == SortOrder.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                            //取消上一个排序列的排序状态
                            if (Columns.Contains(cdgvOldColumnName))
                            {
                                Columns[cdgvOldColumnName].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else
                            {
                                // If the previous sort column no longer exists, the click returns
                                // without sorting and without updating the saved column and order.
                                return;
                            }
                        }
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }

                    SortOrder sortOrder = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;

                    // A column whose recorded type is null is sorted as text.
                    string fieldDataType = sortDataTypeDic[newColumn.Name];
                    if (fieldDataType == null)
                    {
                        fieldDataType = "string";
                    }
                    if (isSortByKey())
                    {
                        lock (commonDTLockObj)
                        {
                            // Numeric columns sort on a companion column named "<column>_number"
                            // in the view's table; e.g., "Price" sorts by "Price_number asc", so
                            // that column must exist for numeric sorts.
                            if (fieldDataType == "number")
                            {
                                if (sortOrder == SortOrder.Ascending)
                                {
                                    commonDV.Sort = newColumn.Name + "_number asc";
                                }
                                else
                                {
                                    commonDV.Sort = newColumn.Name + "_number desc";
                                }
                            }
                            else
                            {
                                if (sortOrder == SortOrder.Ascending)
                                {
                                    commonDV.Sort = newColumn.Name + " asc";
                                }
                                else
                                {
                                    commonDV.Sort = newColumn.Name + " desc";
                                }
                            }
                        }
                        // After the view is re-sorted, each row's visibility is rechecked. When
                        // ForzenRowFilter is set, rows matching it are frozen and all others
                        // unfrozen.
                        foreach (DataGridViewRow row in Rows)
                        {
                            SetTableRowVisible(row);
                            if (tableInformation.ForzenRowFilter != null && tableInformation.ForzenRowFilter.Length > 0)
                            {
                                bool result = GetActionFilterResult(tableInformation.ForzenRowFilter, row);
                                if (result)
                                {
                                    row.Frozen = true;
                                }
                                else
                                {
                                    row.Frozen = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // In row-by-row mode the grid's own Sort reorders its rows.
                        Sort(newColumn, direction);
                    }
                    if (!isSortByKey() && tableInformation.IsGroupRow)
                    {
                        // The sort string follows the same rule as the view sort above, including
                        // the "_number" companion column for numeric types.
                        String sortString = string.Empty;
                        if (fieldDataType == "number")
                        {
                            if (sortOrder == SortOrder.Ascending)
                            {
                                sortString = newColumn.Name + "_number asc";
                            }
                            else
                            {
                                sortString = newColumn.Name + "_number desc";
                            }
                        }
                        else
                        {
                            if (sortOrder == SortOrder.Ascending)
                            {
                                sortString = newColumn.Name + " asc";
                            }
                            else
                            {
                                sortString = newColumn.Name + " desc";
                            }
                        }

                        lock (detailDT)
                        {
                            // detailDT is rebuilt in the new order, so expanded groups list their
                            // detail rows in that order when they are added back. The sorted rows
                            // are copied back into the same table, and the primary key and case
                            // sensitivity are set on it again.
                            detailDT.DefaultView.Sort = sortString;
                            DataTable sortedDT = detailDT.DefaultView.ToTable();
                            detailDT.Clear();
                            foreach (DataRow sortedRow in sortedDT.Rows)
                            {
                                detailDT.ImportRow(sortedRow);
                            }
                            SetDataTablePrimaryKey(detailDT, detailPrimaryKeyList);
                            detailDT.CaseSensitive = true;
                            // AddDetailRows puts the details back under the group rows marked
                            // "minus", which now sit at their new sorted positions.
                            AddDetailRows();
                        }
                    }
                    // The glyph and saved state are updated only after sorting completes; an
                    // exception earlier is logged and leaves them as they were.
                    newColumn.HeaderCell.SortGlyphDirection = sortOrder;
                    cdgvOldColumnName = newColumn.Name;
                    cdgvSortOrder = sortOrder;
                }

            }
            catch (Exception ex)
            {
                log.Error("ColumnHeaderMouseClick", ex);
            }
        }

        /// <summary>
        /// Removes every row whose image cell holds "blank", i.e. the detail rows, collecting them
        /// first because Rows cannot change while it is enumerated. Group rows keep their "minus"
        /// marker so AddDetailRows can restore them.
        /// </summary>
        public void RemoveDetailRow()
        {
            lock (detailDT)
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                foreach (DataGridViewRow dr in Rows)
                {
                    if (dr.Cells["image"].Value == (object)"blank")
                    {
                        rows.Add(dr);
                    }
                }
                foreach (DataGridViewRow dr in rows)
                {
                    //Remove a Line
                    Rows.Remove(dr);
                }
            }
        }

        /// <summary>
        /// Re-inserts detail rows below each group row marked "minus", matching detailDT by the
        /// primary keys and using the same value layout as ExpandOrCollapse.
        /// </summary>
        public void AddDetailRows()
        {
            lock (detailDT)
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                foreach (DataGridViewRow dr in Rows)
                {
                    if (dr.Cells["image"].Value == (object)"minus")
                    {
                        rows.Add(dr);
                    }
                }
                foreach (DataGridViewRow dr in rows)
                {
                    StringBuilder whereClause = new StringBuilder();
                    // dr.Index is read when each group is handled, after earlier groups' inserts,
                    // so positions account for rows added above; its details go to index+1,
                    // index+2 and so on.
                    int index = dr.Index;
                    foreach (string keyName in primaryKeyList)
                    {
                        whereClause.Append(string.Format(keyName + " = '{0}' and ", dr.Cells[keyName].Value.ToString().Replace("'", "''")));
                    }
                    if (whereClause.Length > 0)
                    {
                        string queryString = whereClause.ToString().Substring(0, whereClause.Length - 4);
                        DataRow[] rows1 = detailDT.Select(queryString);

                        if (rows1 != null && rows1.Length > 0)
                        {
                            for (int j = 0; j < rows1.Length; j++)
                            {
                                Object[] rowValues = new Object[tableInformation.HeadName.Count + 1];
                                for (int i = 0; i < tableInformation.HeadName.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        rowValues[0] = "blank";
                                    }
                                    rowValues[i + 1] = rows1[j][i];
                                }
                                if (rowValues != null)
                                {
                                    Rows.Insert(index + j + 1, rowValues);
                                    this.PerformLayout();
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 格式化类型相关方法

        /// <summary>
        /// 每一行被选中后均保持相同的字体和背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseDGV_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Invalidating repaints the grid, which runs CellFormatting again for painted cells so
            // the selection colours set there are applied.
            this.Invalidate();
        }

        /// <summary>
        /// Formats a cell in stages, and each stage works on the e.Value left by the one before.
        /// Display-part replacement comes first; image columns then skip the rest. The remaining
        /// stages are spin-cell updates, divisor formatting, thousand separators, password masking,
        /// glitter handling, condition colours and selection colour.
        /// </summary>
        protected void BaseDGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null) { return; }
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && tableInformation.TipTypeList != null &&
                tableInformation.TipTypeList.Count > 0)
            {
                // When display or description tips are on, the cell shows only the display part;
                // the tooltip still reads the full value from the cell.
                if (tableInformation.TipTypeList.Contains(TipType.Display)
                    || tableInformation.TipTypeList.Contains(TipType.Description))
                {
                    String[] disAndDes = GetDisplyaAndDes(e.Value.ToString());
                    String display = disAndDes[0];
                    e.Value = display;
                }
            }
            string columnNameText = Columns[e.ColumnIndex].Name;
            // Image columns skip all text formatting and styling below.
            if (tableInformation.HeadName.ContainsKey(columnNameText) && tableInformation.HeadName[columnNameText].IsImage)
            {
                return;
            }

            // spinPropertyDic maps this column to numeric up-down columns that depend on it. When
            // this value differs from such a cell's RelyField, RelyField is updated and
            // DealPriceTick is called with the new value.
            if (spinPropertyDic != null && spinPropertyDic.Count > 0 && spinPropertyDic.ContainsKey(columnNameText))
            {
                List<string> list = spinPropertyDic[columnNameText];
                foreach (string columnName in list)
                {
                    if (Rows[e.RowIndex].Cells[columnName] is DataGridViewNumericUpDownCell)
                    {
                        DataGridViewNumericUpDownCell cell =
                            Rows[e.RowIndex].Cells[columnName] as DataGridViewNumericUpDownCell;
                        if (cell.RelyField != e.Value.ToString())
                        {
                            cell.RelyField = e.Value.ToString();
                            DealPriceTick(e.Value.ToString(), cell);
                        }
                    }
                }
            }

            #region 扩展功能的格式化

            #region 显示格式

            if (columnFormatTypeDic.ContainsKey(columnNameText))
            {
                FormatType ft = columnFormatTypeDic[columnNameText];
                // DealFormatType returns non-numeric text unchanged, so such cells pass through
                // this stage.
                string strResult = DealFormatType(e.Value.ToString(), ft.DividedBy, ft.IsRound, ft.DecimalDigits, ft.Unit);
                try
                {
                    e.Value = strResult;
                    e.FormattingApplied = true;
                }
                catch (FormatException)
                {
                    e.FormattingApplied = false;
                }
            }

            #endregion

            #region 千位数显示","

            //设置单元格格式  千位数显示
            if (showCommaColumnsList.Contains(columnNameText))
            {
                // When a column also has a format type, separators are added to the already
                // formatted value.
                string tempStr = DTSTools.FormatNum(e.Value.ToString());
                try
                {
                    e.Value = tempStr;
                    e.FormattingApplied = true;
                }
                catch (FormatException)
                {
                    e.FormattingApplied = false;
                }
            }

            #endregion

            #region 密码显示

            //设置单元格格式  改变为指定显示值
            if (passwordCharDic.ContainsKey(columnNameText))
            {
                // One mask character is written per source character; e.g., "abc" with mask "*"
                // shows "***".
                string tempStr = e.Value == null ? string.Empty : e.Value.ToString();
                StringBuilder passwordStr = new StringBuilder();
                for (int i = 0; i < tempStr.Length; i++)
                {
                    passwordStr.Append(passwordCharDic[columnNameText]);
                }
                 
                try
                {
                    e.Value = passwordStr.ToString();
                    e.FormattingApplied = true;
                }
                catch (FormatException)
                {
                    e.FormattingApplied = false;
                }
            }

            #endregion

            #region 闪烁提示条件格式

            //设置单元格格式  闪烁
            bool isSetDefaultStyle = false;

            // A glitter cell with FontGlitterFlag set keeps its current style for this pass. The
            // flag is cleared so the next formatting pass applies the condition or default styles
            // again.
            if (Rows[e.RowIndex].Cells[e.ColumnIndex] is CustomerGlitterCell)
            {
                CustomerGlitterCell fig = Rows[e.RowIndex].Cells[e.ColumnIndex] as CustomerGlitterCell;
                isSetDefaultStyle = !fig.FontGlitterFlag;
                fig.FontGlitterFlag = false;
            }

            #endregion

            #endregion

            // Non-glitter cells are always styled here; glitter cells only when their flag was not
            // set.
            if (isSetDefaultStyle || !(Rows[e.RowIndex].Cells[e.ColumnIndex] is CustomerGlitterCell))
            {
                #region 条件格式

                //设置条件格式  cell背景色需要手动改变为默认色
                if (tableConditionDic.ContainsKey(columnNameText))
                {
                    List<TableCondition> conditionList = tableConditionDic[columnNameText];

                    //标志fore及back是否已经处理
                    bool isCfr = false;
                    bool isCbr = false;
                    if (conditionList != null && conditionList.Count > 0)
                    {
                        // Conditions are tried in list order, and the first one that sets a fore
                        // or back colour ends the loop, so later conditions never apply, even for
                        // the other colour.
                        foreach (TableCondition tc in conditionList)
                        {
                            ProcessCellByTableCondition(e, tc, out isCfr, out isCbr);
                            if (isCfr || isCbr)
                            {
                                break;
                            }
                        }
                    }
                    //没走条件格式则默认字体颜色
                    if (!isCfr)
                    {
                        // The column's default fore colour is used only while the index is within
                        // the column count.
                        if(Columns.Count > e.ColumnIndex)
                        {
                            e.CellStyle.ForeColor = Columns[e.ColumnIndex].DefaultCellStyle.ForeColor;
                        }
                        
                    }

                    //背景色，没走条件格式则默认背景
                    if (!isCbr)
                    {

                        if (AlternatingRowsDefaultCellStyle.BackColor != System.Drawing.Color.Empty)
                        {
                            // Odd row indexes get the alternating back colour and even ones the
                            // normal row colour; e.g., row 3 uses AlternatingRowsDefaultCellStyle.
                            if (e.RowIndex%2 == 1)
                            {
                                e.CellStyle.BackColor = AlternatingRowsDefaultCellStyle.BackColor;
                            }
                            else
                            {
                                e.CellStyle.BackColor = RowsDefaultCellStyle.BackColor;
                            }
                        }
                        else
                        {
                            e.CellStyle.BackColor = RowsDefaultCellStyle.BackColor;
                        }
                    }
                }

                #endregion

                #region 行选择时突出颜色

                // Selected text colour priority: the reversed fore colour, then the configured
                // selected font colour, else the normal fore colour.
                if (tableInformation.SelectedFontReverseColor)
                {
                    e.CellStyle.SelectionForeColor = DTSTools.GetReverseColor(e.CellStyle.ForeColor);
                }
                else if (tableInformation.SelectedRowFont != null)
                {
                    e.CellStyle.SelectionForeColor = tableInformation.SelectedRowFont.Color;
                }
                else
                {
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                }

                #endregion
            }
        }

        /// <summary>
        /// 单元格数值格式化处理
        /// </summary>
        /// <param name="text">单元格原值</param>
        /// <param name="dividedBy">除数</param>
        /// <param name="isRound">是否四舍五入</param>
        /// <param name="decimalDigits">小数位数</param>
        /// <param name="unit">单位</param>
        /// <returns>处理后的值</returns>
        private string DealFormatType(string text, decimal dividedBy, bool isRound, int decimalDigits, string unit)
        {
            // Divides numeric text and formats it with a fixed number of decimals plus the unit;
            // e.g., "12340" with divisor 1000, 2 digits and unit "K" gives "12.34K".
            try
            {
                // A zero divisor returns the text unchanged before any division is attempted.
                if (dividedBy == 0) { return text; }
                if (DTSTools.IsNumber(text))
                {
                    string strResult = "F" + decimalDigits;
                    decimal dResult = decimal.Parse(text);
                    dResult = dResult / dividedBy;
                    if (isRound)
                    {
                        decimal.Round(dResult);
                    }
                    return dResult.ToString(strResult) + unit;
                }
            }
            catch (Exception)
            {
            }
            // Non-numeric text, or a parse or format exception swallowed above, returns the
            // original text.
            return text;
        }
        #endregion
    }
}
