/*
 * Handles mouse and cell events for the grid and turns configured actions into UI responses. A
 * right click opens either a header menu or a row menu, and each row-menu item tagged with a
 * CommonAction is shown or hidden by evaluating its filter expression against the first selected
 * row. Left single and double clicks look up the CommonAction lists registered for the clicked
 * column in singleClickDic or doubleClickDic. Each action runs its Lua snippet and the overridable
 * receiver hook, then goes to an event dialog, table refresh, panel, link control, popup dialog or
 * batched graph refresh, depending on its receiver prefix. Cell value changes drive flashing,
 * sounds, conditional colouring and per-column Lua, and sorting compares by the type in
 * sortDataTypeDic. GetActionFilterResult is the shared expression evaluator used by the menu, the
 * click dispatch and the conditional colouring.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using SMLibrary.SMGui.Utils;
using System.Threading;
using StrategyMonitor.SMGui.CustomerControls;
using System.Text.RegularExpressions;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public partial class BaseDGV : DataGridView
    {
        /// <summary>
        /// 添加右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseDGV_MouseClick(object sender, MouseEventArgs e)
        {
            // Logged for every mouse click on the grid, whichever button was pressed; only the
            // right button leads to further work.
            log.Info("BaseDGV_MouseClick");
            try
            {
                // Any other button does nothing here after the log line.
                if (e.Button == MouseButtons.Right)//右键菜单
                {
                    // tableheight only ever receives the column header height, so the header hit
                    // box is the band from the top edge down to the bottom of the header row.
                    int tablewidth = 0, tableheight = 0;
                    // Every item is made visible again first, so that items hidden by a filter on
                    // an earlier right click don't stay hidden; items without a filter keep this
                    // visible state.
                    foreach (ToolStripItem tsi in this.rightMenu.Items)
                    {
                        tsi.Visible = true;
                    }
                    //计算整张表格的大小
                    foreach (DataGridViewColumn dgvc in this.Columns)
                    {
                        if (dgvc.Visible)
                        {
                            tablewidth += dgvc.Width;
                        }
                    }
                    // The row header strip is part of the header band's width too.
                    if (this.RowHeadersVisible)
                    {
                        tablewidth += this.RowHeadersWidth;
                    }
                    // With column headers hidden, tableheight stays 0 and the test below can never
                    // pass, so the header menu is never shown.
                    if (this.ColumnHeadersVisible)
                    {
                        tableheight += this.ColumnHeadersHeight;
                    }
                    //判断如果点击表头
                    if ((e.X > 0 && e.X < tablewidth)
                        && (e.Y > 0 && e.Y < tableheight))
                    {
                        // A header click with no header menu, or an empty one, opens nothing at
                        // all, not even the row menu.
                        if (headerRightMenu != null && headerRightMenu.Items.Count > 0)
                        {
                            // Menus are placed at Control.MousePosition, which is in screen
                            // coordinates, rather than at the grid-relative e.Location.
                            headerRightMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
                        }
                    }
                    else
                    {
                        // Together these conditions mean exactly one row is selected. A multi-row
                        // selection is left as it is, and with no selection the click does not
                        // select anything.
                        if (this.Rows.Count > 0
                        && this.SelectedRows.Count <= 1
                        && this.SelectedRows.Count > 0)
                        {
                            // Both helpers return -1 when the point lies on a header strip or past
                            // the last displayed row or column.
                            int rowIndex = GetRowIndexAt(e.Location);
                            int colIndex = GetColIndexAt(e.Location);
                            if (rowIndex > -1 && colIndex > -1)
                            {
                                // Moving the selection to the row under the cursor makes the
                                // filters below test the clicked row, since they read
                                // SelectedRows[0].
                                this.ClearSelection();
                                this.Rows[rowIndex].Selected = true;
                                this.CurrentCell = Rows[rowIndex].Cells[colIndex];
                            }
                        }
                        //右键菜单
                        if (rightMenu.Items != null && rightMenu.Items.Count > 0)
                        {
                            foreach (ToolStripItem itemMenuItems in rightMenu.Items)
                            {
                                // Only items whose Tag is a CommonAction with a non-empty
                                // ActionFilter are re-evaluated; all others keep the visibility
                                // set at the start.
                                if (itemMenuItems.Tag != null && itemMenuItems.Tag is CommonAction)
                                {
                                    CommonAction commonActionTemp = itemMenuItems.Tag as CommonAction;
                                    string actionFilterTemp = commonActionTemp.ActionFilter;
                                    if (actionFilterTemp != null && actionFilterTemp.Length > 0)
                                    {
                                        // The filter is tested against the first selected row;
                                        // with nothing selected the filtered item is hidden.
                                        if (this.SelectedRows.Count > 0)
                                        {
                                            itemMenuItems.Visible = this.GetActionFilterResult(actionFilterTemp, this.SelectedRows[0]);
                                        }
                                        else
                                        {
                                            itemMenuItems.Visible = false;
                                        }
                                    }
                                }
                            }
                        }
                        // The row menu opens even if every item ended up hidden.
                        rightMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    }

                    // Recorded on every right click, header clicks included. It depends only on X,
                    // so a header click still yields the column under the cursor, and it is -1
                    // when the point is left of or beyond the columns.
                    colIndexOfRightMenu = GetColIndexAt(e.Location);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure can leave the menu unshown
                // without any other effect.
                log.Error("MouseClick", ex);
            }
        }

        /// <summary>
        /// Walks the columns left to right from the first scrolled-in one, adding widths to a
        /// running right edge, and returns the first column whose edge plus the buffers passes X.
        /// Example with a 40 wide row header: first displayed column 2 is 100 wide and column 3 is
        /// 50 wide; X=130 gives edge 140, 140+0+1&gt;130, so 2; X=150 fails at 141, then edge 190
        /// gives 3.
        /// </summary>
        private int GetColIndexAt(Point mouseLocation)
        {
            int hitColId = -1;

            int currentX = 0;
            // buffer stretches each column's right edge by one pixel, so a click exactly on a
            // border counts for the left column.
            int buffer = 1;
            // Without row headers rightBuffer is 1, so X must be at least 2 before any column can
            // be hit; with row headers it drops to 0.
            int rightBuffer = 1;

            if (this.RowHeadersVisible)
            {
                currentX += this.RowHeadersWidth;
                rightBuffer = 0;
            }
            // Points on the row header strip fail this test and return -1.
            if (currentX + rightBuffer < mouseLocation.X)
            {
                int itemIndex = this.FirstDisplayedScrollingColumnIndex;
                // The loop may run DisplayedColumnCount(true) + 1 times, partially shown columns
                // included; the check below stops it at the last column.
                for (int i = 0; i <= this.DisplayedColumnCount(true); i++)
                {
                    if (itemIndex >= this.Columns.Count)
                    {
                        break;
                    }
                    // A hidden column adds no width, so the edge test gives the same failing
                    // result as for the previous column and the walk moves on; a hidden column is
                    // never returned.
                    if (this.Columns[itemIndex].Visible)
                    {
                        currentX += Columns[itemIndex].Width;
                    }
                    if (currentX + rightBuffer + buffer > mouseLocation.X)
                    {
                        hitColId = itemIndex;
                        break;
                    }
                    itemIndex++;
                }
            }
            // -1 when the point is left of the first column or right of the last walked edge.
            return hitColId;
        }

        /// <summary>
        /// Mirrors GetColIndexAt on the Y axis, adding row heights below the column header. Example
        /// with a 25 high header and 22 high rows starting at row 5: Y=40 gives edge 47,
        /// 47+0+1&gt;40, so row 5; Y=48 fails at 48, then edge 69 gives row 6.
        /// </summary>
        private int GetRowIndexAt(Point mouseLocation)
        {
            int hitRowId = -1; //nothing

            int currentY = 0;
            int buffer = 1; //this is for accurate position
            int bottomBuffer = 1; // spot on the bottom
            // With the header hidden, bottomBuffer 1 requires Y of at least 2 before any row can
            // be hit.
            if (this.ColumnHeadersVisible)
            {
                currentY += this.ColumnHeadersHeight;
                bottomBuffer = 0;
            }
            //search the local area for the hit
            if (currentY + bottomBuffer < mouseLocation.Y)
            {
                // Starts at the first row scrolled into view, so the result is an index into Rows,
                // not a screen position.
                int itemIndex = this.FirstDisplayedScrollingRowIndex;
                // Partially displayed rows are counted, and the Rows.Count check below ends the
                // walk after the last row.
                for (int i = 0; i <= this.DisplayedRowCount(true); i++)
                {
                    if (itemIndex >= this.Rows.Count)
                    {
                        break;
                    }
                    // Hidden rows add no height and, like hidden columns, can never be returned.
                    if (this.Rows[itemIndex].Visible)
                    {
                        currentY += this.Rows[itemIndex].Height;
                    }
                    if (currentY + bottomBuffer + buffer > mouseLocation.Y)
                    {
                        hitRowId = itemIndex;
                        break;
                    }
                    itemIndex++;
                }
            }
            // -1 for the header strip or any point below the last walked row.
            return hitRowId;
        }

        /// <summary>
        /// 通过后台数据判断是否获得字段过滤条件成功
        /// </summary>
        /// <param name="actionFilter"></param>
        /// <param name="row"></param>
        /// <returns>true 成功 false 失败</returns>
        public bool GetActionFilterResult(string actionFilter, DataGridViewRow row)
        {
            // A null or blank filter always passes, which lets callers hand over an action's
            // filter without checking it first.
            if (actionFilter == null || actionFilter.Trim().Length == 0)
            {
                return true;
            }
            actionFilter = actionFilter.Trim();
            // The pattern is not anchored, so any filter containing " like '%...%'" takes this
            // substring branch.
            Regex regex = new Regex(@"(.*?) like '%(.*?)%'");
            bool isMatch = regex.IsMatch(actionFilter);
            if (isMatch)
            {
                // The field is the text before " like '%"; the value starts 8 characters later
                // (the length of that marker) and loses its last two characters. Example: "Status
                // like '%Done%'" gives index 6, field "Status", "Done%'" and then "Done".
                int index = actionFilter.IndexOf(" like '%");
                string strFiledName = actionFilter.Substring(0, index);
                string strValue = actionFilter.Substring(index + 8);
                strValue = strValue.Substring(0, strValue.Length - 2);
                // A missing column or empty cell makes the like-filter pass rather than fail.
                if (this.Columns.Contains(strFiledName) && row.Cells[strFiledName] != null && row.Cells[strFiledName].Value != null)
                {
                    // The cell text goes through GetDisplyaAndDes and element 0 is searched;
                    // IndexOf here is case-sensitive.
                    string valueStr = GetDisplyaAndDes(row.Cells[strFiledName].Value.ToString())[0];
                    if (valueStr.IndexOf(strValue) != -1)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            // The other form is "<left><operator><right>", split in one pass into the text before
            // the first operator character, the run of operator characters and the rest.
            StringBuilder preSb = new StringBuilder();
            StringBuilder operationSb = new StringBuilder();
            string valueStrTemp = string.Empty;
            char[] charArr = actionFilter.ToCharArray();
            if (charArr != null && charArr.Length > 0)
            {
                int i = 0;
                for (i = 0; i < charArr.Length; i++)
                {
                    // char.IsSymbol is true for '<', '>' and '=' but not for '!', which is
                    // punctuation, so '!' is accepted explicitly to allow "!=".
                    if (char.IsSymbol(charArr[i]) || charArr[i] == '!')
                    {
                        break;
                    }
                    preSb.Append(charArr[i]);
                }
                // Consecutive symbol characters form the operator. Example: "Qty >= 10" gives left
                // "Qty " and operator ">=". '-' is not a symbol, so in "Qty>-5" the operator is
                // ">" and the right side is "-5".
                for (; i < charArr.Length; i++)
                {
                    if (!char.IsSymbol(charArr[i]) && charArr[i] != '!')
                    {
                        break;
                    }
                    operationSb.Append(charArr[i]);
                }
                // Everything after the operator, trimmed, is the right operand.
                valueStrTemp = actionFilter.Substring(i).Trim();
            }
            string preStrTemp = preSb.ToString().Trim();

            bool result = false;
            //判断是否为字符串
            if (actionFilter.Contains("\""))
            {
                //把前后的双引号去掉判断是否是数值
                string preStrTemp1 = string.Empty;
                string valueStrTemp1 = string.Empty;
                // A quoted side is a literal with every quote removed; an unquoted side is a
                // column name read through GetDisplyaAndDes. An unknown column leaves an empty
                // string. Example: Side=="B" compares the Side cell's display text with B.
                if (preStrTemp.Contains("\""))
                {
                    preStrTemp1 = preStrTemp.Replace("\"", string.Empty);
                }
                else if (this.Columns.Contains(preStrTemp) && row.Cells[preStrTemp] != null && row.Cells[preStrTemp].Value != null)
                {
                    preStrTemp1 = GetDisplyaAndDes(row.Cells[preStrTemp].Value.ToString())[0];
                }
                if (valueStrTemp.Trim().Contains("\""))
                {
                    valueStrTemp1 = valueStrTemp.Trim().Replace("\"", string.Empty);
                }
                else if (this.Columns.Contains(valueStrTemp.Trim()) && row.Cells[valueStrTemp.Trim()] != null && row.Cells[valueStrTemp.Trim()].Value != null)
                {
                    valueStrTemp1 = GetDisplyaAndDes(row.Cells[valueStrTemp.Trim()].Value.ToString())[0];
                }
                // These string comparisons are ordinal and case-sensitive.
                switch (operationSb.ToString())
                {
                    //等于
                    case "=":
                    case "==":
                        result = preStrTemp1 == valueStrTemp1;
                        return result;
                    //不等于
                    case "!=":
                        result = preStrTemp1 != valueStrTemp1;
                        return result;
                }
            }
            // Numeric path: each operand is a literal number or a column value, and either falls
            // back to 0 when it can't be parsed or the column is missing.
            double preDouble = 0;
            double valueDouble = 0;
            //如果是数字直接得到数值
            if (DTSTools.IsNumber(preStrTemp.Trim()))
            {
                // The TryParse result is ignored; on failure preDouble is set to 0.
                double.TryParse(preStrTemp.Trim(), out preDouble);
            }
            //如果是列名 判断是否成功
            else
            {
                this.GetFieldValue(preStrTemp.Trim(), ref preDouble, row);
            }
            // Quotes are stripped before the number test, so a right operand written as "5" in
            // quotes still compares as 5.
            if (DTSTools.IsNumber(valueStrTemp.Trim().Replace("\"", string.Empty)))
            {
                double.TryParse(valueStrTemp.Trim().Replace("\"", string.Empty), out valueDouble);
            }
            else
            {
                this.GetFieldValue(valueStrTemp.Trim(), ref valueDouble, row);
            }
            // An operator not listed here, such as "<>" or an empty run, leaves the result false.
            switch (operationSb.ToString())
            {
                //小于
                case "<":
                    result = preDouble < valueDouble;
                    break;
                //大于
                case ">":
                    result = preDouble > valueDouble;
                    break;
                //等于
                case "=":
                case "==":
                    // Exact floating-point equality; values that only look equal after rounding
                    // compare unequal.
                    result = preDouble == valueDouble;
                    break;
                //大于等于
                case ">=":
                    result = preDouble >= valueDouble;
                    break;
                //小于等于
                case "<=":
                    result = preDouble <= valueDouble;
                    break;
                //不等于
                case "!=":
                    result = preDouble != valueDouble;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Resolves a name to a number: a numeric name parses directly, otherwise the matching
        /// cell's display text from GetDisplyaAndDes is parsed. If the column is absent or the cell
        /// null, fieldValue keeps whatever the caller passed in; a failed parse sets it to 0.
        /// </summary>
        private void GetFieldValue(string fieldName, ref double fieldValue, DataGridViewRow row)
        {
            if (!StrategyMonitor.SMGui.Utils.DTSTools.IsNumber(fieldName))
            {
                if (this.Columns.Contains(fieldName) && row.Cells[fieldName] != null && row.Cells[fieldName].Value != null)
                {
                    double.TryParse(GetDisplyaAndDes(row.Cells[fieldName].Value.ToString())[0], out fieldValue);
                }
            }
            else
            {
                double.TryParse(fieldName, out fieldValue);
            }
        }

        /// <summary>
        /// 鼠标单击按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseDGV_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Single clicks use the actions registered in singleClickDic; double clicks reach the
            // same DoClick with doubleClickDic.
            DoClick(sender, e, singleClickDic);
        }

        /// <summary>
        /// Runs every action registered for the clicked column, in list order. Each passing action
        /// gets its Lua snippet, then the receiver hook, then the built-in receiver branch, and
        /// graph refreshes are batched into one call after the loop.
        /// </summary>
        private void DoClick(object sender, DataGridViewCellMouseEventArgs e, Dictionary<string, List<CommonAction>> clickDic)
        {
            log.Info("DoClick");
            try
            {
                // Only left clicks on data rows count; header-row clicks have RowIndex -1 and are
                // ignored.
                if (e.Button == MouseButtons.Left && e.RowIndex > -1)//单击 且不是点表头
                {
                    // In disable mode a button cell marked disabled swallows the click before any
                    // action runs.
                    if (tableInformation.disableMode
                        && this.Columns[e.ColumnIndex] is DataGridViewButtonColumnExt)
                    {
                        DataGridViewButtonCellExt dgvcex = (DataGridViewButtonCellExt)this.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (!dgvcex.Enabled)
                        {//失效不在执行
                            return;
                        }
                    }
                    // Actions are keyed by column Name; a column without an entry does nothing.
                    if (clickDic.ContainsKey(this.Columns[e.ColumnIndex].Name))
                    {
                        List<CommonAction> lstCommonAction = clickDic[this.Columns[e.ColumnIndex].Name];

                        // parameter and type collect data from every RefreshGraph action in the
                        // list and are used once after the loop.
                        Dictionary<int, string> parameter = null;
                        string type = string.Empty;
                        foreach (CommonAction commonAction in lstCommonAction)
                        {
                            //过滤条件
                            string actionFilter = commonAction.ActionFilter;
                            // The filter is evaluated against the first selected row. With no
                            // selection a filtered action is skipped, while an unfiltered one
                            // still runs.
                            if (actionFilter != null && actionFilter.Length > 0)
                            {
                                bool actionFilterResult = false;
                                if (this.SelectedRows.Count > 0)
                                {
                                    actionFilterResult = this.GetActionFilterResult(actionFilter, this.SelectedRows[0]);
                                }
                                if (!actionFilterResult)
                                {//条件不满足 则跳过
                                    continue;
                                }
                            }
                            // The Lua snippet runs before the receiver is handled, for every
                            // action that passes the filter, whatever its receiver type.
                            if (commonAction.OnClick != null && commonAction.OnClick.Length > 0)
                            {
                                this.ProcessLuaScript(commonAction.OnClick);
                            }
                            //窗体类型
                            string receiverOjb = string.Empty;
                            // receiverOjb stays empty when there is no receiver, and then none of
                            // the prefix tests below match.
                            if (commonAction != null && commonAction.ActionReceiver != null && commonAction.ActionReceiver.ReceiverObject != null
                                   && commonAction.ActionReceiver.ReceiverObject.Length > 0)
                            {
                                receiverOjb = commonAction.ActionReceiver.ReceiverObject;
                            }
                            // The virtual hook is called for every passing action, even with an
                            // empty receiver, before any built-in handling.
                            this.OnDoReceiverObject(receiverOjb, commonAction);
                            // Prefixes are tested in this order and are case-sensitive, except
                            // REFRESHTABLE, which is compared upper-cased.
                            if (receiverOjb.StartsWith("InEvent."))
                            {
                                //如果是事件窗体 则关掉同类型打开的窗体
                                int icount = receiverOjb.IndexOf(".");
                                // Everything after the first dot is the event name;
                                // "InEvent.Order" gives "Order".
                                string eventName = receiverOjb.Substring(icount + 1, receiverOjb.Length - icount - 1);
                                // Closing an open dialog for the same event first keeps a single
                                // dialog per event.
                                if (BaseForm.GetDialogWorkSpace(m_guid).ShowOneEventDialogs.ContainsKey(eventName))
                                {
                                    EventDialog curdialog = (EventDialog)BaseForm.GetDialogWorkSpace(m_guid).ShowOneEventDialogs[eventName];
                                    curdialog.Close();
                                }

                                Dictionary<string, string> fieldValueDic = new Dictionary<string, string>();
                                // Each map entry's Param is either a literal or "Table.<column>",
                                // which resolves to that cell's text in the first selected row
                                // (empty for a null cell). Function is applied only to Table
                                // params, after resolution. Example: Param "Table.BS" with cell
                                // "B" and Function "GetReverseBS" yields
                                // DTSTools.GetReverseBS("B").
                                foreach (FieldMapField fieldMapField in commonAction.ActionReceiver.FieldMap.Values)
                                {
                                    string field = fieldMapField.Field;
                                    string param = fieldMapField.Param;
                                    if (fieldMapField.Param.StartsWith("Table."))
                                    {
                                        int index = fieldMapField.Param.IndexOf(".");
                                        // With no selected row the Param keeps its raw
                                        // "Table.<column>" text and is still passed through
                                        // Function.
                                        if (index != -1 && this.SelectedRows.Count > 0)
                                        {
                                            DataGridViewRow rowTemp = this.SelectedRows[0];
                                            string str = fieldMapField.Param.Substring(index + 1);
                                            param = rowTemp.Cells[str] != null && rowTemp.Cells[str].Value != null ? rowTemp.Cells[str].Value.ToString() : string.Empty;
                                        }
                                        if (fieldMapField.Function != null)
                                        {
                                            switch (fieldMapField.Function)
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
                                    // Entries with the same Field overwrite each other; the last
                                    // one in the map wins.
                                    fieldValueDic[field] = param;
                                }
                                // The new dialog is registered in the workspace under the full
                                // receiver name, then shown with the action's TopMostType.
                                EventDialog dialog = new EventDialog(receiverOjb, fieldValueDic, m_guid);
                                BaseForm.GetDialogWorkSpace(m_guid).AddLuaDealWithForm(receiverOjb, dialog);
                                DTSTools.ShowFormByTopMost(dialog, commonAction.ActionReceiver.TopMostType, m_guid);
                            }
                            else if (receiverOjb.StartsWith("RefreshGraph"))
                            {
                                // The scope is appended to type before the filter check below, so
                                // a graph action whose filter fails still adds its scope.
                                type += commonAction.ActionReceiver.ReceiverScope + ";";

                                if (parameter == null)
                                {
                                    parameter = new Dictionary<int, string>();
                                }
                                // An empty filter passes here as well, so this mainly requires a
                                // selected row; that row is what DealGraphParmar reads.
                                bool actionFilterResult = false;
                                if (this.SelectedRows.Count > 0)
                                {
                                    actionFilterResult = this.GetActionFilterResult(actionFilter, this.SelectedRows[0]);
                                }
                                if (actionFilterResult)
                                {
                                    this.DealGraphParmar(commonAction, parameter);
                                }
                            }
                            else
                            {
                                // ReceiverScope names the target table. FieldMap may be null in
                                // this branch, a Table param resolves only if the column exists,
                                // and no Function is applied before the values are passed to av.
                                if (receiverOjb.ToUpper().StartsWith("REFRESHTABLE"))
                                {
                                    string tableName = commonAction.ActionReceiver.ReceiverScope;
                                    Dictionary<string, string> fieldValueDic = new Dictionary<string, string>();
                                    if (commonAction.ActionReceiver.FieldMap != null)
                                    {
                                        foreach (FieldMapField fieldMapField in commonAction.ActionReceiver.FieldMap.Values)
                                        {
                                            string field = fieldMapField.Field;
                                            string param = fieldMapField.Param;
                                            if (fieldMapField.Param.StartsWith("Table."))
                                            {
                                                int index = fieldMapField.Param.IndexOf(".");
                                                if (index != -1 && this.SelectedRows.Count > 0)
                                                {
                                                    DataGridViewRow rowTemp = this.SelectedRows[0];
                                                    string str = fieldMapField.Param.Substring(index + 1);
                                                    if (this.Columns.Contains(str))
                                                    {
                                                        param = rowTemp.Cells[str] != null && rowTemp.Cells[str].Value != null ? rowTemp.Cells[str].Value.ToString() : string.Empty;
                                                    }
                                                }
                                            }
                                            fieldValueDic[field] = param;
                                        }
                                    }
                                    av(tableName, fieldValueDic);
                                }
                                else if (receiverOjb.StartsWith("Panel."))
                                {
                                    // Field values are built exactly as for event dialogs,
                                    // Function mapping included.
                                    Dictionary<string, string> fieldValueDic = new Dictionary<string, string>();
                                    foreach (FieldMapField fieldMapField in commonAction.ActionReceiver.FieldMap.Values)
                                    {
                                        string field = fieldMapField.Field;
                                        string param = fieldMapField.Param;
                                        if (fieldMapField.Param.StartsWith("Table."))
                                        {
                                            int index = fieldMapField.Param.IndexOf(".");
                                            if (index != -1 && this.SelectedRows.Count > 0)
                                            {
                                                DataGridViewRow rowTemp = this.SelectedRows[0];
                                                string str = fieldMapField.Param.Substring(index + 1);
                                                param = rowTemp.Cells[str] != null && rowTemp.Cells[str].Value != null ? rowTemp.Cells[str].Value.ToString() : string.Empty;
                                            }
                                            if (fieldMapField.Function != null)
                                            {
                                                switch (fieldMapField.Function)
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
                                        fieldValueDic[field] = param;
                                    }
                                    // The panel name is the text after the first dot, as in
                                    // "Panel.Detail", and the panel is looked up in SubLayPanel of
                                    // the workspace.
                                    int icount = receiverOjb.IndexOf(".");
                                    string currentPanelName = receiverOjb.Substring(icount + 1, receiverOjb.Length - icount - 1);
                                    if (BaseForm.GetSystemDataHandler(m_guid) != null)
                                    {
                                        EventPanel panel = null;
                                        panel = BaseForm.GetDialogWorkSpace(m_guid).SubLayPanel[currentPanelName];
                                        // Values are set before ShowPanel, so the panel opens
                                        // already filled.
                                        panel.SetFieldValues(fieldValueDic);
                                        panel.ShowPanel();
                                    }
                                }
                                else if (receiverOjb.StartsWith("link"))//超链接
                                {
                                    // Link receivers build the same field values and push them to
                                    // the control returned by GetCCEPanel for the scope; if no
                                    // control is found, nothing happens.
                                    Dictionary<string, string> fieldValueDic = new Dictionary<string, string>();
                                    foreach (FieldMapField fieldMapField in commonAction.ActionReceiver.FieldMap.Values)
                                    {
                                        string field = fieldMapField.Field;
                                        string param = fieldMapField.Param;
                                        if (fieldMapField.Param.StartsWith("Table."))
                                        {
                                            int index = fieldMapField.Param.IndexOf(".");
                                            if (index != -1 && this.SelectedRows.Count > 0)
                                            {
                                                DataGridViewRow rowTemp = this.SelectedRows[0];
                                                string str = fieldMapField.Param.Substring(index + 1);
                                                param = rowTemp.Cells[str] != null && rowTemp.Cells[str].Value != null ? rowTemp.Cells[str].Value.ToString() : string.Empty;
                                            }
                                            if (fieldMapField.Function != null)
                                            {
                                                switch (fieldMapField.Function)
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
                                        fieldValueDic[field] = param;
                                    }
                                    CustomerControlEvent ccEvent = GetCCEPanel(commonAction.ActionReceiver.ReceiverScope);
                                    if (ccEvent != null)
                                    {
                                        ccEvent.SetFieldValues(fieldValueDic);
                                    }
                                }
                                else if (receiverOjb.StartsWith("Dialog"))
                                {
                                    // Only scopes of the form "Dialog.<name>" are handled. The key
                                    // joins the part of m_guid before '◎' with the dialog name;
                                    // for example m_guid "A◎B" and "Dialog.Orders" give
                                    // "A◎Orders".
                                    string ss = commonAction.ActionReceiver.ReceiverScope;
                                    if (ss.StartsWith("Dialog."))
                                    {
                                        string dialogName = ss.Split('.')[1];
                                        string keyName = m_guid.Split('◎')[0] + "◎" + dialogName;
                                        // An already-open dialog under that key is shown again
                                        // instead of a second one being created.
                                        if (BaseForm.GetSystemDataHandler(m_guid).ShowOneWSDialogs.ContainsKey(keyName))
                                        {
                                            DTSTools.ShowFormByTopMost(BaseForm.GetSystemDataHandler(m_guid).ShowOneWSDialogs[keyName],
                                                commonAction.ActionReceiver.TopMostType, m_guid);
                                        }
                                        else
                                        {
                                            // A new dialog is shown first and then registered in
                                            // PopUpDialogs under its window handle.
                                            DialogMainForm dialogForm = new DialogMainForm(keyName);
                                            DTSTools.ShowFormByTopMost(dialogForm, commonAction.ActionReceiver.TopMostType, m_guid);
                                            BaseForm.GetDialogWorkSpace(m_guid).PopUpDialogs.Add(dialogForm.Handle, dialogForm);
                                        }
                                    }
                                }
                            }
                        }
                        // A single refresh call is made after all actions: aw receives the
                        // ';'-joined scopes and the serial-keyed parameters. Nothing is sent when
                        // no graph action had a passing filter and a selected row.
                        if (parameter != null && parameter.Count > 0)
                        {
                            if (type != null && type.Trim().Length > 0)
                            {
                                aw.Invoke(type, parameter);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; actions later in the list after the
                // failing one don't run.
                log.Error("DoClick", ex);
            }
        }
        /// <summary>
        /// 对表格控件接收对象类型的处理
        /// </summary>
        /// <param name="receiverObject">接收对象类型</param>
        /// <param name="commonAction">点击事件对象</param>
        protected virtual void OnDoReceiverObject(string receiverObject, CommonAction commonAction)
        {
        }

        /// <summary>
        /// Splits ReceiverScope on ';'. An entry with two or three dot-separated parts and a
        /// numeric last part gives a serial key, and each "Table.&lt;column&gt;" map entry adds
        /// "field#value" under that key, joined by ';'. Example: scope "Graph.1;Graph.Sub.2" with
        /// Code mapped to Table.Code holding 600 gives {1: "Code#600", 2: "Code#600"}; a second
        /// action on serial 1 then extends it to "Code#600;Code#601".
        /// </summary>
        private void DealGraphParmar(CommonAction comAct, Dictionary<int, string> parameter)
        {
            // DoClick calls this only after a filter passed, and that needs at least one selected
            // row, so index 0 exists.
            DataGridViewRow row = this.SelectedRows[0];
            string[] scopeArr = comAct.ActionReceiver.ReceiverScope.Split(';');
            if (scopeArr != null && scopeArr.Length > 0)
            {
                foreach (string strTemp in scopeArr)
                {
                    string[] strTempS = strTemp.Split('.');
                    // Entries with any other number of parts are ignored.
                    if (strTempS != null && strTempS.Length == 2)
                    {
                        string strSerial = strTempS[1];
                        if (DTSTools.IsNumber(strSerial))
                        {
                            int serialDb = int.Parse(strSerial);
                            if (comAct.ActionReceiver.FieldMap != null && comAct.ActionReceiver.FieldMap.Count > 0)
                            {
                                foreach (FieldMapField fieldMapField in comAct.ActionReceiver.FieldMap.Values)
                                {
                                    string field = fieldMapField.Field;
                                    string param = fieldMapField.Param;
                                    // Literal params are not included in graph parameters; only
                                    // Table references are collected.
                                    if (param.StartsWith("Table."))
                                    {
                                        int indexDot = param.IndexOf(".");
                                        string fieldName = string.Empty;
                                        string fieldValue = string.Empty;
                                        if (indexDot != -1)
                                        {
                                            fieldName = param.Substring(indexDot + 1);
                                        }
                                        // A missing column still appends the entry, with an empty
                                        // value, as "field#".
                                        if (this.Columns.Contains(fieldName))
                                        {
                                            fieldValue = row.Cells[fieldName] != null && row.Cells[fieldName].Value != null ? row.Cells[fieldName].Value.ToString() : string.Empty;
                                        }
                                        if (!parameter.ContainsKey(serialDb))
                                        {
                                            parameter[serialDb] = field + "#" + fieldValue;
                                        }
                                        else
                                        {
                                            parameter[serialDb] = parameter[serialDb] + ";" + field + "#" + fieldValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (strTempS != null && strTempS.Length == 3)
                    {
                        // With three parts the serial is the third part, so a middle segment such
                        // as "Sub" in "Graph.Sub.2" has no effect here.
                        string strSerial = strTempS[2];
                        if (DTSTools.IsNumber(strSerial))
                        {
                            int serialDb = int.Parse(strSerial);
                            if (comAct.ActionReceiver.FieldMap != null && comAct.ActionReceiver.FieldMap.Count > 0)
                            {
                                foreach (FieldMapField fieldMapField in comAct.ActionReceiver.FieldMap.Values)
                                {
                                    string field = fieldMapField.Field;
                                    string param = fieldMapField.Param;
                                    if (param.StartsWith("Table."))
                                    {
                                        int indexDot = param.IndexOf(".");
                                        string fieldName = string.Empty;
                                        string fieldValue = string.Empty;
                                        if (indexDot != -1)
                                        {
                                            fieldName = param.Substring(indexDot + 1);
                                        }
                                        if (this.Columns.Contains(fieldName))
                                        {
                                            fieldValue = row.Cells[fieldName] != null && row.Cells[fieldName].Value != null ? row.Cells[fieldName].Value.ToString() : string.Empty;
                                        }
                                        if (!parameter.ContainsKey(serialDb))
                                        {
                                            parameter[serialDb] = field + "#" + fieldValue;
                                        }
                                        else
                                        {
                                            parameter[serialDb] = parameter[serialDb] + ";" + field + "#" + fieldValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        protected void BaseDGV_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double clicks run the same dispatch as single clicks, using the list registered for
            // double clicks.
            DoClick(sender, e, doubleClickDic);
        }

        //单元格值变动时判断闪动
        protected void BaseDGV_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Flash settings are keyed by the changed column. A named GlitterField cell flashes
            // once, while an empty GlitterField makes the configured Field cell flash five times;
            // both require the cell to be a CustomerGlitterCell.
            if (this.tableInformation.GlitterCell.ContainsKey(this.Columns[e.ColumnIndex].Name))
            {
                GlitterCell glitterCell = this.tableInformation.GlitterCell[this.Columns[e.ColumnIndex].Name];
                string fieldTemp = glitterCell.GlitterField;//闪烁单元名
                if (this.Columns.Contains(fieldTemp) && this.Rows[e.RowIndex].Cells[fieldTemp] is CustomerGlitterCell)
                {
                    CustomerGlitterCell cellTemp = this.Rows[e.RowIndex].Cells[fieldTemp] as CustomerGlitterCell;
                    cellTemp.FlashCount = 1;
                }
                else if (fieldTemp == "" && this.Columns.Contains(glitterCell.Field) && this.Rows[e.RowIndex].Cells[glitterCell.Field] is CustomerGlitterCell)
                {
                    CustomerGlitterCell cellTemp = this.Rows[e.RowIndex].Cells[glitterCell.Field] as CustomerGlitterCell;
                    cellTemp.FlashCount = 5;
                }
            }
            // The sound plays on a thread-pool thread so the UI thread is not blocked while it
            // plays; PlaySound receives the configured audio file.
            if (this.tableInformation.SoundCellDic.ContainsKey(this.Columns[e.ColumnIndex].Name))
            {
                string cellName = this.Columns[e.ColumnIndex].Name;
                SoundCell soundCell = this.tableInformation.SoundCellDic[cellName];
                if (soundCell != null)
                {
                    ThreadPool.QueueUserWorkItem(PlaySound, soundCell.AudioFile);
                }
            }
            #region F4数据处理
            // Conditional colouring runs only for real data cells.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                this.ProcessCellByF4CTB(e.RowIndex, e.ColumnIndex);
            }
            #endregion
            #region 单元格值改变触发lua函数
            // A column configured with a CellChangedExecLua script gets it run asynchronously with
            // the row, column and current cell text ("" for a null value).
            if (e.ColumnIndex >= 0)
            {
                string strHeadName = this.Columns[e.ColumnIndex].Name;
                if (IsHeadNameExist(strHeadName) == true)
                {
                    if (tableInformation.HeadName[strHeadName].CellChangedExecLua != "")
                    {
                        string strCellValue = "";
                        if (Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        {
                            strCellValue = Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        }
                        CDataGridCellEditAsync asyncFunc = new CDataGridCellEditAsync(m_guid, BaseForm.GetDialogWorkSpace(m_guid).LuaTools,
                            tableInformation.HeadName[strHeadName].CellChangedExecLua, e.RowIndex, e.ColumnIndex, strCellValue);
                        asyncFunc.StartProcess();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Linear scan over the HeadName keys using ordinal string equality.
        /// </summary>
        private bool IsHeadNameExist(string headname)
        {
            foreach (string strIndex in tableInformation.HeadName.Keys)
            {
                if (strIndex == headname)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The bounds checks return quietly for indices the grid no longer has, then every
        /// TableCondition registered for the changed column's name is applied to that row.
        /// </summary>
        private void ProcessCellByF4CTB(int rowIndex, int colIndex)
        {
            if (this.Rows.Count <= rowIndex)
            {
                return;
            }
            if (this.ColumnCount <= colIndex)
            {
                return;
            }
            string movedCellName = this.Columns[colIndex].Name;
            if (!this.tableConditionDic.ContainsKey(movedCellName))
            {
                return;
            }
            List<TableCondition> allTableConditionTemp = this.tableConditionDic[movedCellName];
            foreach (TableCondition tableConditionTemp in allTableConditionTemp)
            {
                this.SubProcessCellByF4CTB(rowIndex, tableConditionTemp);
            }
        }

        /// <summary>
        /// The expression must split into exactly three space-separated tokens, such as "Qty &gt;
        /// 0"; "Qty&gt;0" is one token and a quoted value with a space gives four, and both are
        /// skipped. On a true result each field in Fields4Change gets whichever of the two colours
        /// is not Color.Empty.
        /// </summary>
        private void SubProcessCellByF4CTB(int rowIndex, TableCondition tableCondition)
        {
            if (tableCondition.Fields4Change == null || tableCondition.Fields4Change.Length == 0)
            {
                return;
            }
            string strExpression = tableCondition.BoolExpression.Trim();
            string[] tempArr = strExpression.Split(' ');
            if (tempArr.Length == 3)
            {
                // A false result changes nothing, so colours set by an earlier true result remain
                // on the cells.
                bool bResult = this.GetActionFilterResult(strExpression, this.Rows[rowIndex]);
                if (bResult && tableCondition.Fields4Change != null && tableCondition.Fields4Change.Length > 0)
                {
                    foreach (string fieldName in tableCondition.Fields4Change)
                    {
                        if (tableCondition.BackColorForTrue != System.Drawing.Color.Empty || tableCondition.ColorForTrue != Color.Empty)
                        {
                            if (tableCondition.BackColorForTrue != System.Drawing.Color.Empty)
                            {
                                this.Rows[rowIndex].Cells[fieldName].Style.BackColor = tableCondition.BackColorForTrue;
                            }
                            if (tableCondition.ColorForTrue != System.Drawing.Color.Empty)
                            {
                                this.Rows[rowIndex].Cells[fieldName].Style.ForeColor = tableCondition.ColorForTrue;
                            }
                        }
                    }
                }
            }
        }

        //排序

        protected void BaseDGV_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // The column's configured data type picks the comparison; a null entry is treated as
            // string.
            string dataType = sortDataTypeDic[e.Column.Name];
            if (dataType == null)
            {
                dataType = "string";
            }
            switch (dataType.ToLower())
            {
                // Numbers compare as decimals, and null or non-numeric cells count as 0. Example:
                // "10" against "9" gives a positive result, so 9 sorts first, whereas a string
                // comparison would put "10" first.
                case "number":
                    decimal value1 = 0, value2 = 0;
                    if (e.CellValue1 != null && DTSTools.IsNumber(e.CellValue1.ToString()))
                    {
                        value1 = decimal.Parse(e.CellValue1.ToString());
                    }
                    else
                    {
                        value1 = decimal.Parse("0".ToString());
                    }
                    if (e.CellValue2 != null && DTSTools.IsNumber(e.CellValue2.ToString()))
                    {
                        value2 = decimal.Parse(e.CellValue2.ToString());
                    }
                    else
                    {
                        value2 = decimal.Parse("0".ToString());
                    }
                    e.SortResult = Decimal.Compare(value1, value2);
                    // Handled tells the grid to use SortResult in place of its own comparison.
                    e.Handled = true;
                    break;
                case "string":
                case "bool":
                case "time":
                case "currency":
                default:
                    // Null cells become empty strings; string.Compare here is culture-sensitive.
                    string valueTemp1 = e.CellValue1 != null ? e.CellValue1.ToString() : string.Empty;
                    string valueTemp2 = e.CellValue2 != null ? e.CellValue2.ToString() : string.Empty;
                    e.SortResult = string.Compare(valueTemp1, valueTemp2);
                    // Handled is not set in this branch, so the grid applies its default
                    // comparison for these types.
                    break;
            }
        }


        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseDGV_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Leaving any data cell clears the grid's tooltip; header cells are ignored.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    DataGridViewCell cell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // Passing null removes the tooltip text for the whole grid, not just for the
                    // cell being left.
                    tip.SetToolTip(this, null);
                }
            }
            catch (Exception ex)
            {
                log.Error("CellMouseLeave", ex);
            }
        }


    }

}
