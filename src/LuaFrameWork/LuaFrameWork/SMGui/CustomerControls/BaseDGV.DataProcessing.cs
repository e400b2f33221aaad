/*
 * Applies incoming data rows to the grid and to the tables behind it. GetRowFilterResult splits a
 * filter text such as "Price>=10" into column, operator and value, caches that split in
 * m_Buffer_RowFilter, and tests it against a DataRow, first as a string comparison when quotes
 * appear and otherwise as a number comparison. ProcessDataSourceDGV builds a "#"-joined primary
 * key for each row, then adds, updates or removes the matching row in commonDT, marking changed
 * glitter fields in neededUpdateRowDT. UpdateRow and ProcessDGVRow turn those marks into cell
 * flashes, visibility and freezing, then clear the marks. ProcessRowsDGV and updateDetailDT work
 * on grid rows directly, and updateDetailDT also keeps detailDT for rows listed under group
 * summary rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LuaInterface;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.Common;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public partial class BaseDGV : DataGridView
    {
        /// <summary>
        /// Returns whether dr satisfies a one-comparison filter of the form column-operator-value.
        /// The leading run of characters before the first symbol or '!' is the left operand, the
        /// following run of symbols and '!' is the operator, and the remainder is the right
        /// operand. Example: "A!=B" gives "A", "!=" and "B". Each operand is either a literal or
        /// the name of a column in dr, whose display part is read through GetDisplyaAndDes(...)[0].
        /// </summary>
        private bool GetRowFilterResult(string rowFilter, DataRow dr)
        {
            // A null or empty filter never matches, so callers get false rather than an exception.
            if (rowFilter == null || rowFilter.Length == 0)
            {
                return false;
            }
            // The trimmed text is also the cache key, so " Qty>5 " and "Qty>5" share one cached
            // entry.
            rowFilter = rowFilter.Trim(); //去除空格

            string columnName = string.Empty;
            string actionFilter = string.Empty;
            string value = string.Empty;

            // The text is parsed only the first time it is seen. Later calls read the three cached
            // parts back by position.
            if (!m_Buffer_RowFilter.ContainsKey(rowFilter))
            {
                #region 取得行所需携带的数据

                StringBuilder sb = new StringBuilder();
                StringBuilder sbOperator = new StringBuilder();
                char[] chars = rowFilter.ToCharArray();

                //先得到非"<",">","="字符所存的然后再后面取得所有字符串
                if (chars != null && chars.Length > 0)
                {
                    int index = 0;
                    for (index = 0; index < chars.Length; index++)
                    {
                        // char.IsSymbol is true for '<', '>' and '=' but not for '!', which is why
                        // '!' is tested separately. The first such character ends the column-name
                        // part.
                        if (!(char.IsSymbol(chars[index]) || chars[index] == '!'))
                        {
                            sb.Append(chars[index]);
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Continues from where the first loop stopped and gathers consecutive operator
                    // characters. It stops at the first ordinary character, which starts the
                    // value.
                    for (; index < chars.Length; index++)
                    {
                        if (char.IsSymbol(chars[index]) || chars[index] == '!')
                        {
                            sbOperator.Append(chars[index]);
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The value keeps any leading space, which is why later code trims it before
                    // use. If no operator character exists, index equals the length and the value
                    // is empty.
                    value = rowFilter.Substring(index);
                }


                // Trimming lets spaces surround the operator. Example: "Price >= 10" becomes
                // "Price", ">=" and " 10".
                columnName = sb.ToString().Trim();
                actionFilter = sbOperator.ToString().Trim();

                #endregion

                #region 获得比较所需的需要的相关信息

                // Writes go through the indexer rather than Add, so a second thread that parsed
                // the same text simply replaces the entry instead of throwing.
                lock (m_Buffer_RowFilter)
                {
                    // The list order is column, operator, value. The cache-hit branch reads the
                    // parts back by index 0, 1 and 2.
                    m_Buffer_RowFilter[rowFilter] = new List<string>();
                    m_Buffer_RowFilter[rowFilter].Add(columnName);
                    m_Buffer_RowFilter[rowFilter].Add(actionFilter);
                    m_Buffer_RowFilter[rowFilter].Add(value);
                }
                #endregion
            }
            else
            {
                columnName = m_Buffer_RowFilter[rowFilter][0];
                actionFilter = m_Buffer_RowFilter[rowFilter][1];
                value = m_Buffer_RowFilter[rowFilter][2];
            }

            string fieldName = columnName;

            bool rst = false;

            #region 对于需要比较字符串相等的情况

            // A double quote anywhere in the filter selects string comparison. Only "=", "==" and
            // "!=" return from this block; any other operator falls through to the number
            // comparison below.
            if (rowFilter.Contains("\""))
            {
                string stringColumn = string.Empty; //表的字段的字符串值
                string stringExpression = string.Empty; //classic表的reigter的那列的字符串值

                #region 得到表中的列的值（字符串形式）

                // A quoted left operand is a literal with its quotes removed. An unquoted one is
                // looked up as a column.
                if (fieldName.Contains("\""))
                {
                    stringColumn = fieldName.Replace("\"", String.Empty);
                }
                else
                {
                    // A column name missing from the table leaves the operand as an empty string,
                    // so it is compared against "".
                    if (dr.Table.Columns.Contains(fieldName))
                    {
                        if (dr[fieldName] != null)
                        {
                            stringColumn = GetDisplyaAndDes(dr[fieldName].ToString())[0];
                        }
                    }
                }

                #endregion

                #region 得到classic表的register的那列的值

                // The right operand follows the same rule as the left one. Example: `Status ==
                // "Open"` compares the display value of Status with Open.
                if (value.Trim().Contains("\""))
                {
                    stringExpression = value.Trim().Replace("\"", String.Empty);
                }
                else
                {
                    if (dr.Table.Columns.Contains(value.Trim()))
                    {
                        if (dr[value.Trim()] != null)
                        {
                            stringExpression = GetDisplyaAndDes(dr[value.Trim()].ToString())[0];
                        }
                    }
                }

                #endregion

                #region 做比较

                switch (actionFilter)
                {
                    case "=":
                    case "==": rst = stringColumn == stringExpression; return rst;
                    case "!=": rst = stringColumn != stringExpression; return rst;
                }

                #endregion
            }

            #endregion

            #region 对于比较数字的情况

            // Each side is a number literal or a column value parsed as double. A failed parse or
            // a missing column leaves 0, because TryParse sets its out value to 0 on failure.
            // Example: "Qty>5" with a Qty cell of "abc" tests 0 > 5, which is false.
            double number1 = 0;
            double number2 = 0;

            if (DTSTools.IsNumber(fieldName))
            {
                double.TryParse(fieldName, out number1);
            }
            else
            {
                if (dr.Table.Columns.Contains(fieldName))
                {
                    if (dr[fieldName] != null)
                    {
                        double.TryParse(GetDisplyaAndDes(dr[fieldName].ToString())[0], out number1);
                    }
                }
            }

            // Quotes are stripped before the number test, so a quoted "5" on the right still
            // compares as the number 5.
            if (DTSTools.IsNumber(value.Trim().Replace("\"", String.Empty)))
            {
                double.TryParse(value.Trim().Replace("\"", String.Empty), out number2);
            }
            else
            {
                if (dr.Table.Columns.Contains(value.Trim()))
                {
                    if (dr[value.Trim()] != null)
                    {
                        double.TryParse(GetDisplyaAndDes(dr[value.Trim()].ToString())[0], out number2);
                    }
                }
            }

            // An operator not listed here, including an empty one, leaves rst false.
            switch (actionFilter)
            {
                case "<": rst = number1 < number2; break;
                case ">": rst = number1 > number2; break;
                case "=":
                case "==": rst = number1 == number2; break;
                case ">=": rst = number1 >= number2; break;
                case "<=": rst = number1 <= number2; break;
                case "!=": rst = number1 != number2; break;
            }

            #endregion

            return rst;
        }

        #region 这是处理commonDT的数据部分

        /// <summary>
        /// Applies one incoming row to commonDT, keyed by its primary-key values. When
        /// rowFilterFlag is false, an existing row is removed along with its pending state. When it
        /// is true, an existing row is updated, with up/down colours, sounds and flash marks for
        /// changed fields, or a missing row is added. Pending flashes are applied at the end
        /// through UpdateRow.
        /// </summary>
        private void ProcessDataSourceDGV(DataRow dr, bool rowFilterFlag, bool rowFrozenFlag)
        {
            bool isDsOrDtsRowExist = false;

            // Without configured primary keys, no lookup is possible, and every row that passes
            // the filter is appended in the else branch below.
            if (primaryKeyList != null && primaryKeyList.Count > 0)
            {
                #region 获得行主键

                // The key joins the value of each primary-key field that exists both as a grid
                // column and in dr, each value followed by "#". Example: keys Code and Seq with
                // values A1 and 7 give "A1#7#". The same key shape is used for the grid and
                // dictionary lookups.
                StringBuilder sb = new StringBuilder();
                foreach (string fieldName in primaryKeyList)
                {
                    if (this.Columns.Contains(fieldName) && dr.Table.Columns.Contains(fieldName))
                    {
                        string value = dr[fieldName] != null ? dr[fieldName].ToString() : string.Empty;
                        sb.Append(value + "#");
                    }
                }
                #endregion

                #region 如果不是空行的就要做相关操作

                // If none of the key fields are present, the key is empty and no add, update or
                // delete happens for this row.
                if (sb.ToString().Length > 0)
                {
                    DataRow detailDr = null;

                    lock (commonDTLockObj)
                    {
                        // Lookups and changes on commonDT all happen under commonDTLockObj.
                        detailDr = this.FindDRFromDT(commonDT, primaryKeyList, dr);
                    }

                    isDsOrDtsRowExist = detailDr != null ? true : false;

                    #region 假行存在

                    //假行存在
                    if (isDsOrDtsRowExist)
                    {
                        // The grid row may be null, and both the delete and update paths check for
                        // that before touching cells.
                        DataGridViewRow row = this.GetDGVRowByPrimaryKey(sb.ToString(), false);

                        #region 假行要被删

                        //假行要被删
                        if (!rowFilterFlag)
                        {
                            // Deleting clears every per-key record as well as the commonDT row:
                            // the pending flash row, both pending-update dictionaries, the up/down
                            // colours and any stored old/new pair. This keeps later updates from
                            // reusing stale state.
                            WriteLogs(string.Format("ProcessDataSourceDGV, 删除数据， key：{0}", sb.ToString()));
                            if (detailDr != null)
                            {
                                lock (commonDTLockObj)
                                {
                                    commonDT.Rows.Remove(detailDr);
                                }
                            }
                            DataRow drNeededUpdateRowDT = this.FindDRFromDT(neededUpdateRowDT, primaryKeyList, dr);
                            if (drNeededUpdateRowDT != null)
                            {
                                neededUpdateRowDT.Rows.Remove(drNeededUpdateRowDT);
                            }
                            // This lock has no braces, so it guards only the following if
                            // statement, which contains the removal.
                            lock (neededUpdateGFRowDic)
                            if (neededUpdateGFRowDic.ContainsKey(sb.ToString()))
                            {
                                neededUpdateGFRowDic.Remove(sb.ToString());
                            }
                            lock (neededUpdateSFRowDic)
                            if (neededUpdateSFRowDic.ContainsKey(sb.ToString()))
                            {
                                neededUpdateSFRowDic.Remove(sb.ToString());
                            }
                            if (upDownDic.ContainsKey(sb.ToString()))
                            {
                                upDownDic.Remove(sb.ToString());
                            }
                            if (oldRowAndNewRowDic.ContainsKey(sb.ToString()))
                            {
                                oldRowAndNewRowDic.Remove(sb.ToString());
                            }
                        }
                        #endregion

                        #region 假行需要被修改

                        else
                        {
                            // Update path: each header field is compared by its string form, so 1
                            // and "1" count as equal and do not trigger colour, sound or flash.
                            bool isChange = false;
                            bool isDTNotInDic = false;
                            // m_glitterFieldList is refilled on every pass with the changed
                            // glitter fields of this update.
                            if (m_glitterFieldList == null)
                            {
                                m_glitterFieldList = new List<string>();
                            }
                            // The list is cleared on each pass, so it holds only the glitter
                            // fields changed by this one update.
                            m_glitterFieldList.Clear();
                            isDTNotInDic = true;
                            foreach (string headName in this.tableInformation.HeadName.Keys)
                            {
                                if ((detailDr[headName] == null && dr[headName] != null)
                                    || (detailDr[headName] != null && dr[headName] == null)
                                    || (detailDr[headName] != null && dr[headName] != null && detailDr[headName].ToString() != dr[headName].ToString())
                                    )
                                {
                                    if (row != null)
                                    {
                                        // Only fields configured as glitter cells, and shown as
                                        // CustomerGlitterCell on a visible grid row, are recorded
                                        // and recoloured.
                                        if (this.tableInformation.GlitterCell.ContainsKey(headName) && row.Cells[headName] is CustomerGlitterCell)
                                        {
                                            // isDTNotInDic is set true just before the loop and
                                            // never changed inside it, so every qualifying field
                                            // is added.
                                            if (isDTNotInDic)
                                            {
                                                m_glitterFieldList.Add(headName);
                                            }

                                            CustomerGlitterCell glitterCell = row.Cells[headName] as CustomerGlitterCell;

                                            // The old value comes from the grid cell, not from
                                            // detailDr, so the direction reflects what the user
                                            // currently sees.
                                            ProcessUpDownColor(row.Cells[headName].Value.ToString(), dr[headName].ToString(), glitterCell, headName, sb.ToString());
                                        }
                                    }

                                    isChange = true;
                                    // 处理声音形成通知
                                    if (tableInformation.SoundCellDic.ContainsKey(headName))
                                    {
                                        string fieldName = headName;
                                        SoundCell sc = tableInformation.SoundCellDic[fieldName];
                                        if (sc != null)
                                        {
                                            // The sound is queued on a thread-pool thread so the
                                            // calling thread is not held up. One item is queued
                                            // for each changed sound column.
                                            System.Threading.ThreadPool.QueueUserWorkItem(PlaySound, sc.AudioFile);
                                        }
                                    }
                                }
                            }
                            lock (commonDTLockObj)
                            {
                                // When something changed but the row has no grid row, an old/new
                                // snapshot is kept under the key. The old row uses the commonDT
                                // schema and the new row uses dataTableDummy. A later change to
                                // the same key overwrites the snapshot.
                                if (isChange && row == null)
                                {
                                    OldRowAndNewRow oldRowAndNewRow = new OldRowAndNewRow();

                                    DataRow oldRow = commonDT.NewRow();
                                    oldRow.ItemArray = detailDr.ItemArray;

                                    DataRow newRow = dataTableDummy.NewRow();
                                    newRow.ItemArray = dr.ItemArray;

                                    oldRowAndNewRow.NewRow = newRow;
                                    oldRowAndNewRow.OldRow = oldRow;
                                    oldRowAndNewRowDic[sb.ToString()] = oldRowAndNewRow;
                                }

                                WriteLogs(string.Format("ProcessDataSourceDGV, 更新数据， key：{0}", sb.ToString()));

                                // Values are copied by position. AcceptChanges then leaves the row
                                // Unchanged so it does not show as modified.
                                detailDr.ItemArray = dr.ItemArray;

                                detailDr.AcceptChanges();
                            }

                            // For a displayed row with changed glitter fields, there is exactly
                            // one neededUpdateRowDT row per key. Each changed field is set to "√",
                            // and ProcessDGVRow later turns that mark into a flash.
                            if (isChange && row != null)
                            {
                                if (m_glitterFieldList != null && m_glitterFieldList.Count > 0)
                                {
                                    DataRow needUpdateDr = this.FindDRFromDT(neededUpdateRowDT, primaryKeyList, dr);
                                    if (needUpdateDr == null)
                                    {
                                        needUpdateDr = neededUpdateRowDT.NewRow();
                                        foreach (string pkName in primaryKeyList)
                                        {
                                            needUpdateDr[pkName] = dr[pkName];
                                        }
                                        neededUpdateRowDT.Rows.Add(needUpdateDr);
                                    }

                                    foreach (string glitterField in m_glitterFieldList)
                                    {
                                        needUpdateDr[glitterField] = "√";
                                    }
                                }
                            }

                            // Both pending-update processors run after every update, including one
                            // where no field changed.
                            ProcessNeededUpdateGFRowDT(dr);
                            ProcessNeededUpdateSFRowDT(dr);
                        }

                        #endregion
                    }

                    #endregion

                    #region 假行不存在

                    // The add path puts dr.ItemArray into commonDT by position, so dr's column
                    // order must match commonDT's.
                    if (!isDsOrDtsRowExist)
                    {
                        //假行不存在，就应该添加
                        if (rowFilterFlag)
                        {
                            WriteLogs(string.Format("ProcessDataSourceDGV, 添加数据 eventid：{0}", this.tableInformation.EventID));
                            object[] rowValues = dr.ItemArray;

                            lock (commonDTLockObj)
                            {
                                commonDT.Rows.Add(rowValues);
                            }
                            ProcessNeededUpdateGFRowDT(dr);
                            ProcessNeededUpdateSFRowDT(dr);
                        }
                    }

                    #endregion
                }

                #endregion

                // With disableMode on, the row is looked up again after the update; a row not
                // found on the grid is skipped.
                if (tableInformation.disableMode)
                {
                    // The grid row is looked up again after the update. A row is disabled unless
                    // DisableFilter matches it, so an empty DisableFilter disables the row
                    // (disable = !false).
                    DataGridViewRow row = this.GetDGVRowByPrimaryKey(sb.ToString(), false);
                    bool disableFilterFlag = false;
                    if (tableInformation.DisableFilter != "" && row != null)
                    {
                        disableFilterFlag = GetActionFilterResult(tableInformation.DisableFilter, row);
                    }

                    bool disable = !disableFilterFlag;
                    if (row != null)
                        ProcessDisableRow(row.Cells, disable);
                }
            }
            else
            {
                //假行不存在，就应该添加
                if (rowFilterFlag)
                {
                    WriteLogs(string.Format("ProcessDataSourceDGV, 添加数据 eventid：{0}", this.tableInformation.EventID));

                    object[] rowValues = dr.ItemArray;

                    lock (commonDTLockObj)
                    {
                        commonDT.Rows.Add(rowValues);
                    }
                    ProcessNeededUpdateGFRowDT(dr);
                    ProcessNeededUpdateSFRowDT(dr);
                }
            }

            // Pending flashes are applied right after each row. UpdateRow empties
            // neededUpdateRowDT once they are handled.
            if (neededUpdateRowDT.Rows.Count > 0)
            {
                UpdateRow();
            }
        }

        /// <summary>
        /// Sets the cell's up/down state and fore colour from the old and new values. Columns typed
        /// "number" compare as decimal, but only when both values pass DTSTools.IsNumber; otherwise
        /// nothing changes. Other columns compare as text. Example: 9 to 10 is a rise as numbers,
        /// but "9".CompareTo("10") is positive, so it counts as a fall for text columns.
        /// </summary>
        private void ProcessUpDownColor(string oldValue, string newValue, CustomerGlitterCell cgc, string fieldName, string primaryKey)
        {
            //判断该单元格是数字型还是文本类型
            if (tableInformation.HeadName[fieldName].ColumnDataType == "number")
            {
                //尝试着将该值进行转换
                if (DTSTools.IsNumber(oldValue) && DTSTools.IsNumber(newValue))
                {
                    decimal oldDecimal = decimal.Parse(oldValue);
                    decimal newDecimal = decimal.Parse(newValue);

                    // Only a strict increase counts as up, so equal values take the down branch.
                    if (oldDecimal.CompareTo(newDecimal) < 0)
                    {
                        // A colour left as Color.Empty turns that direction off: neither the cell
                        // nor upDownDic is touched.
                        if (tableInformation.GlitterCell[fieldName].UpColor != System.Drawing.Color.Empty)
                        {
                            cgc.UpDownType = 1;
                            cgc.Style.ForeColor = tableInformation.GlitterCell[fieldName].UpColor;
                            updateUpDownDic(fieldName, primaryKey, 1);
                        }
                    }
                    else
                    {
                        if (tableInformation.GlitterCell[fieldName].DownColor != System.Drawing.Color.Empty)
                        {
                            cgc.UpDownType = -1;
                            cgc.Style.ForeColor = tableInformation.GlitterCell[fieldName].DownColor;
                            updateUpDownDic(fieldName, primaryKey, -1);
                        }
                    }
                }
            }
            else
            {
                // string.CompareTo uses a culture-sensitive comparison, not raw character codes.
                if (oldValue.CompareTo(newValue) < 0)
                {
                    if (tableInformation.GlitterCell[fieldName].UpColor != System.Drawing.Color.Empty)
                    {
                        cgc.UpDownType = 1;
                        cgc.Style.ForeColor = tableInformation.GlitterCell[fieldName].UpColor;
                        updateUpDownDic(fieldName, primaryKey, 1);
                    }
                }
                else
                {
                    if (tableInformation.GlitterCell[fieldName].DownColor != System.Drawing.Color.Empty)
                    {
                        cgc.UpDownType = -1;
                        cgc.Style.ForeColor = tableInformation.GlitterCell[fieldName].DownColor;
                        updateUpDownDic(fieldName, primaryKey, -1);
                    }
                }
            }
        }

        /// <summary>
        /// Remembers the last direction per primary key and field. The inner dictionary is created
        /// on first use. A null or empty key records nothing, and ProcessRowsDGV passes null.
        /// </summary>
        private void updateUpDownDic(string fieldName, string primaryKey, int upDownType)
        {
            if (primaryKey != null && primaryKey.Length > 0)
            {
                if (!upDownDic.ContainsKey(primaryKey))
                {
                    Dictionary<string, int> fieldUpDownDic = new Dictionary<string, int>();
                    upDownDic[primaryKey] = fieldUpDownDic;
                }
                upDownDic[primaryKey][fieldName] = upDownType;
            }
        }
        /// <summary>
        /// Works through all pending flash rows while holding neededUpdateRowDT. Any exception is
        /// logged rather than passed to the caller.
        /// </summary>
        private void UpdateRow()
        {
            try
            {
                lock (neededUpdateRowDT)
                {
                    ProcessDGVRow(neededUpdateRowDT);
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateRow", ex);
            }
        }

        /// <summary>
        /// For each pending row, rebuilds the "#" key as ProcessDataSourceDGV does and finds its
        /// grid row. For each field marked "√", it sets FlashCount to 1 when the GlitterField
        /// column exists, or to 5 when GlitterField is empty and the Field column exists. It then
        /// resets visibility and freezing, and finally empties the table so each mark is used once.
        /// </summary>
        private void ProcessDGVRow(DataTable rowKeyDT)
        {
            try
            {
                #region 处理单元格闪颜色

                if (rowKeyDT != null && rowKeyDT.Rows.Count > 0)
                {
                    foreach (DataRow dr in rowKeyDT.Rows)
                    {
                        StringBuilder sb = new StringBuilder();
                        if (primaryKeyList != null && primaryKeyList.Count > 0)
                        {
                            foreach (string fieldName in primaryKeyList)
                            {
                                if (this.Columns.Contains(fieldName) && dr.Table.Columns.Contains(fieldName))
                                {
                                    string value = dr[fieldName] != null ? dr[fieldName].ToString() : string.Empty;
                                    sb.Append(value + "#");
                                }
                            }
                        }

                        string primaryKey = sb.ToString();

                        // This lookup passes true, while ProcessDataSourceDGV passes false for the
                        // same kind of key.
                        DataGridViewRow row = this.GetDGVRowByPrimaryKey(primaryKey, true);

                        if (row != null)
                        {
                            foreach (string headName in this.tableInformation.HeadName.Keys)
                            {
                                if (this.tableInformation.GlitterCell.ContainsKey(headName))
                                {
                                    string value = dr[headName] == null ? string.Empty : dr[headName].ToString();
                                    // Fields that were never marked hold no value, so their string
                                    // is empty and they do not flash.
                                    if (value == "√")
                                    {
                                        GlitterCell gc = this.tableInformation.GlitterCell[headName];

                                        string field = gc.GlitterField;

                                        if (this.Columns.Contains(field)
                                            && row.Cells[headName] is CustomerGlitterCell)
                                        {
                                            CustomerGlitterCell glitterCell = row.Cells[headName] as CustomerGlitterCell;
                                            glitterCell.FlashCount = 1;
                                        }
                                        else if (field == "" && this.Columns.Contains(gc.Field)
                                            && row.Cells[headName] is CustomerGlitterCell)
                                        {
                                            CustomerGlitterCell glitterCell = row.Cells[headName] as CustomerGlitterCell;
                                            glitterCell.FlashCount = 5;
                                        }
                                    }
                                }
                            }

                            SetTableRowVisible(row);

                            // Freezing is re-evaluated only when a frozen-row filter is
                            // configured. Otherwise the row's Frozen state is left as it is.
                            if (this.tableInformation.ForzenRowFilter != null && this.tableInformation.ForzenRowFilter.Length > 0)
                            {
                                bool forzenFlag = GetActionFilterResult(this.tableInformation.ForzenRowFilter, row);
                                if (forzenFlag)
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
                    // The clear sits inside the try block, so an exception earlier in the loop
                    // leaves the marks in place for the next call.
                    rowKeyDT.Clear();
                }
                #endregion
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "ProcessDGVRow", ex);
            }
        }

        #endregion

        #region 这是处理数据在界面显示

        /// <summary>
        /// Applies one row straight to the grid rows. With group rows on and no key sort, rows that
        /// fail the IsRowSummary filter are detail rows and go to updateDetailDT. All other rows
        /// are matched to a grid row by key, which is then removed, updated in place, or inserted
        /// according to InsertRowType.
        /// </summary>
        private void ProcessRowsDGV(DataRow dr, bool rowFilterFlag, bool rowFrozenFlag)
        {
            bool isGroupRow = false;

            if (tableInformation.IsGroupRow)
            {
                // IsRowSummary is filter text for GetRowFilterResult. If it is empty, the result
                // is false and every row is treated as a detail row.
                isGroupRow = GetRowFilterResult(tableInformation.IsRowSummary, dr);                                     
            }

            //此处处理行中单个groupRow
            if (!isGroupRow && tableInformation.IsGroupRow && !isSortByKey())
            {
                lock (detailDT)
                {
                    // Layout is suspended during the detail update, and the update runs under the
                    // detailDT lock.
                    this.SuspendLayout();

                    updateDetailDT(rowFrozenFlag, rowFilterFlag, dr);

                    this.ResumeLayout();
                }
                return;
            }

            bool isDsOrDtsRowExist = false;

            if (primaryKeyList != null && primaryKeyList.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string fieldName in primaryKeyList)
                {
                    if (this.Columns.Contains(fieldName) && dr.Table.Columns.Contains(fieldName))
                    {
                        string value = dr[fieldName] != null ? dr[fieldName].ToString() : string.Empty;
                        sb.Append(value + "#");
                    }
                }

                string PrimaryKey = sb.ToString();
                DataGridViewRow DeatilRow = this.GetSummaryRow(PrimaryKey);

                isDsOrDtsRowExist = DeatilRow != null ? true : false;

                //假行存在
                if (isDsOrDtsRowExist)
                {
                    // 需要被删除
                    if (!rowFilterFlag)
                    {
                        // When a summary row is deleted in group mode, its detail rows are removed
                        // first, but only if the summary is expanded ("minus").
                        if (this.Rows.Contains(DeatilRow))
                        {
                            // 如果是行内汇总 需要删除其相应的行 
                            if (tableInformation.IsGroupRow)
                            {
                                StringBuilder sbGroupFilter = new StringBuilder();

                                if (primaryKeyList != null && primaryKeyList.Count > 0)
                                {
                                    foreach (string pkField in primaryKeyList)
                                    {
                                        // Builds a DataTable.Select expression with single quotes
                                        // doubled. Example: Code O'Neil gives "Code = 'O''Neil'
                                        // and ". Cutting the last 4 characters removes "and " and
                                        // leaves "Code = 'O''Neil' ".
                                        sbGroupFilter.Append(string.Format(pkField + " = '{0}' and ", dr[pkField].ToString().Replace("'", "''")));
                                    }

                                    // 获得向下筛选表达式
                                    if (sbGroupFilter.Length > 0)
                                    {
                                        lock (detailDT)
                                        {
                                            string filterExpression = sbGroupFilter.ToString().Substring(0, sbGroupFilter.Length - 4);
                                            // 找到相应的记录集
                                            DataRow[] detailDrs = detailDT.Select(filterExpression);
                                            if (detailDrs != null && detailDrs.Length > 0
                                                // 如果drstable为detailrow,那么就不必删除
                                                && DeatilRow.Cells["image"].Value.ToString() == "minus")
                                            {
                                                for (int i = 0; i < detailDrs.Length; i++)
                                                {
                                                    StringBuilder sbDsPK = new StringBuilder();
                                                    foreach (string fieldName in detailPrimaryKeyList)
                                                    {
                                                        if (this.Columns.Contains(fieldName) && detailDrs[i].Table.Columns.Contains(fieldName))
                                                        {
                                                            string value = detailDrs[i][fieldName] != null ? detailDrs[i][fieldName].ToString() : string.Empty;
                                                            sbDsPK.Append(value + "#");
                                                        }
                                                    }

                                                    lock (neededUpdateGFRowDic)
                                                    if (neededUpdateGFRowDic.ContainsKey(sbDsPK.ToString()))
                                                    {
                                                        neededUpdateGFRowDic.Remove(sbDsPK.ToString());
                                                    }
                                                    lock (neededUpdateSFRowDic)
                                                    if (neededUpdateSFRowDic.ContainsKey(sbDsPK.ToString()))
                                                    {
                                                        neededUpdateSFRowDic.Remove(sbDsPK.ToString());
                                                    }
                                                    // Removes the row just after the summary once for
                                                    // each matching detail record. This assumes the
                                                    // expanded detail rows sit directly below the
                                                    // summary and match the records one to one.
                                                    this.Rows.RemoveAt(DeatilRow.Index + 1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // After its detail rows, the summary row itself is removed and its key
                            // is cleared from both pending dictionaries.
                            this.Rows.Remove(DeatilRow);

                            lock (neededUpdateGFRowDic)
                            if (neededUpdateGFRowDic.ContainsKey(PrimaryKey))
                            {
                                neededUpdateGFRowDic.Remove(PrimaryKey);
                            }
                            lock (neededUpdateSFRowDic)
                            if (neededUpdateSFRowDic.ContainsKey(PrimaryKey))
                            {
                                neededUpdateSFRowDic.Remove(PrimaryKey);
                            }
                        }
                    }
                    else
                    {
                        #region 假行要被修改

                        //假行要被修改
                        foreach (string headName in this.tableInformation.HeadName.Keys)
                        {
                            // Colours are set before the value is overwritten, because
                            // ProcessUpDownColor compares the cell's current value with the new
                            // one.
                            if (DeatilRow.Cells[headName] is CustomerGlitterCell)
                            {
                                //判断是否是由升变降
                                if (DeatilRow.Cells[headName].Value != null && dr[headName] != null && DeatilRow.Cells[headName].Value.ToString() != dr[headName].ToString() && this.tableInformation.GlitterCell.ContainsKey(headName))
                                {
                                    CustomerGlitterCell glitterCell = DeatilRow.Cells[headName] as CustomerGlitterCell;
                                    ProcessUpDownColor(DeatilRow.Cells[headName].Value.ToString(), dr[headName].ToString(), glitterCell, headName, null);
                                }
                            }
                            DeatilRow.Cells[headName].Value = dr[headName];

                            // This block sits inside the column loop, so the disable filter runs
                            // after each cell write. The last run sees all the new values.
                            if (tableInformation.disableMode)
                            {
                                bool disableFilterFlag = false;
                                if (tableInformation.DisableFilter != "" && DeatilRow != null)
                                {
                                    disableFilterFlag = GetActionFilterResult(tableInformation.DisableFilter, DeatilRow);
                                }

                                bool disable = !disableFilterFlag;
                                ProcessDisableRow(DeatilRow.Cells, disable);
                            }
                        }

                        SetTableRowVisible(DeatilRow);

                        // Here freezing follows rowFrozenFlag directly, not ForzenRowFilter.
                        if (rowFrozenFlag)
                        {
                            DeatilRow.Frozen = true;
                        }
                        else
                        {
                            DeatilRow.Frozen = false;
                        }

                        ProcessNeededUpdateGFRowDT(dr);
                        ProcessNeededUpdateSFRowDT(dr);
                        #endregion
                    }
                }
            }

            // In group mode without key sort, a leading "plus" value fills the extra
            // expand/collapse cell. Example: with 3 dummy columns the row is ["plus", dr[0],
            // dr[1], dr[2]].
            if (!isDsOrDtsRowExist && rowFilterFlag)
            {
                object[] rowValues;

                if (!isSortByKey() && tableInformation.IsGroupRow)
                {
                    rowValues = new object[this.dataTableDummy.Columns.Count + 1];
                    for (int i = 0; i < this.dataTableDummy.Columns.Count; i++)
                    {
                        #region 进行分组处理
                        if (i == 0)
                        {
                            rowValues[0] = "plus";
                        }
                        rowValues[i + 1] = dr[i];
                        #endregion
                    }
                }
                else
                {
                    rowValues = dr.ItemArray;
                }

                DataGridViewRow insertRow = null;
                // NORMAL appends the row. TOP inserts it at 0 and moves the selection there only
                // if something was selected. BOTTOM appends it and always selects it. With any
                // other value no row is inserted, but the pending-update processors still run.
                switch (this.tableInformation.InsertRowType)
                {
                    case "NORMAL":
                        this.Rows.Add(rowValues);
                        insertRow = this.Rows[this.Rows.Count - 1];
                        break;
                    case "TOP":
                        this.Rows.Insert(0, rowValues);
                        insertRow = this.Rows[0];
                        if (this.SelectedRows != null && this.SelectedRows.Count > 0)
                        {
                            this.Rows[this.SelectedRows[0].Index].Selected = false;
                            this.Rows[0].Selected = true;
                            // Using FirstDisplayedScrollingColumnIndex moves the current cell
                            // without changing the horizontal scroll position.
                            this.CurrentCell = this.Rows[0].Cells[this.FirstDisplayedScrollingColumnIndex];
                        }

                        break;
                    case "BOTTOM":
                        this.Rows.Add(rowValues);

                        insertRow = this.Rows[this.Rows.Count - 1];

                        if (this.SelectedRows != null && this.SelectedRows.Count > 0)
                        {
                            // SetSelectedRowCore is the protected DataGridView member that changes
                            // one row's selection state directly.
                            this.SetSelectedRowCore(this.SelectedRows[0].Index, false);
                        }
                        this.SetSelectedRowCore(this.Rows.Count - 1, true);

                        this.CurrentCell = this.Rows[this.Rows.Count - 1].Cells[this.FirstDisplayedScrollingColumnIndex];
                        break;
                }

                if (insertRow != null)
                {
                    SetTableRowVisible(insertRow);

                    if (rowFrozenFlag)
                    {
                        insertRow.Frozen = true;
                    }
                    else
                    {
                        insertRow.Frozen = false;
                    }
                }

                ProcessNeededUpdateGFRowDT(dr);
                ProcessNeededUpdateSFRowDT(dr);
            }
        }

        /// <summary>
        /// Keeps detailDT, the records listed under a group summary row, and the matching grid rows
        /// in step with dr. The summary row is found by the primaryKeyList key; the detail record
        /// is found by detailPrimaryKeyList. Values for columns typed "number" for sorting are also
        /// stored as decimals in a companion column.
        /// </summary>
        private void updateDetailDT(bool rowFrozenFlag, bool rowFilterFlag, DataRow dr)
        {
            bool isDsOrDtsRowExist = false;
            int countRowIndex = -1;
            StringBuilder sb = new StringBuilder();

            if (primaryKeyList != null && primaryKeyList.Count > 0)
            {
                foreach (string fieldName in primaryKeyList)
                {
                    if (this.Columns.Contains(fieldName) && dr.Table.Columns.Contains(fieldName))
                    {
                        string value = dr[fieldName] != null ? dr[fieldName].ToString() : string.Empty;
                        sb.Append(value + "#");
                    }
                }
            }

            // An empty key means no key field is present, and nothing is done.
            if (sb.ToString().Length > 0)
            {
                DataGridViewRow SummaryRow = this.GetSummaryRow(sb.ToString());

                isDsOrDtsRowExist = SummaryRow != null ? true : false;
                if (isDsOrDtsRowExist)
                {
                    if (rowFrozenFlag)
                    {
                        SummaryRow.Frozen = true;
                    }
                    else
                    {
                        SummaryRow.Frozen = false;
                    }

                    // The summary's index is the anchor for inserting new detail rows. It stays -1
                    // when no summary row exists, which blocks insertion below.
                    countRowIndex = SummaryRow.Index;
                }

                DataRow detailDr = this.FindDRFromDT(detailDT, detailPrimaryKeyList, dr);

                if (detailDr != null)
                {
                    bool isChange = false;

                    if (!rowFilterFlag)
                    {
                        //假行要被删
                        detailDT.Rows.Remove(detailDr);

                        StringBuilder sbPrimaryKey = new StringBuilder();
                        foreach (string fieldName in this.detailPrimaryKeyList)
                        {
                            if (this.Columns.Contains(fieldName) && dr.Table.Columns.Contains(fieldName))
                            {
                                string value = dr[fieldName] != null ? dr[fieldName].ToString() : string.Empty;
                                sbPrimaryKey.Append(value + "#");
                            }
                        }

                        lock (neededUpdateGFRowDic)
                        if (neededUpdateGFRowDic.ContainsKey(sbPrimaryKey.ToString()))
                        {
                            neededUpdateGFRowDic.Remove(sbPrimaryKey.ToString());
                        }
                        lock (neededUpdateSFRowDic)
                        if (neededUpdateSFRowDic.ContainsKey(sbPrimaryKey.ToString()))
                        {
                            neededUpdateSFRowDic.Remove(sbPrimaryKey.ToString());
                        }
                    }
                    else
                    {
                        //假行要被修改
                        foreach (string headName in this.tableInformation.HeadName.Keys)
                        {
                            if (!isChange && detailDr[headName] != dr[headName])
                            {
                                isChange = true;
                            }

                            detailDr[headName] = dr[headName];
                            // Sorting uses the companion column headName + "_number". Text that
                            // does not parse becomes 0. Example: "12.5" stores 12.5, while "n/a"
                            // stores 0.
                            if (sortDataTypeDic.ContainsKey(headName) && sortDataTypeDic[headName] != null && sortDataTypeDic[headName].ToLower() == "number")
                            {
                                decimal value = 0;
                                string str = dr[headName] != null ? dr[headName].ToString() : string.Empty;
                                decimal.TryParse(str, out value);
                                detailDr[headName + "_number"] = value;
                            }
                        }

                        ProcessNeededUpdateGFRowDT(dr);
                        ProcessNeededUpdateSFRowDT(dr);
                    }

                    // For a collapsed ("plus") summary, a changed record expands it when
                    // auto-expand is on. For an expanded ("minus") one, the visible detail row is
                    // removed or refreshed in place.
                    if (SummaryRow != null && SummaryRow.Cells[0].Value.ToString() == "plus")
                    {
                        if (tableInformation.IsAutoExpandTable)
                        {
                            if (isChange)
                            {
                                ExpandOrCollapse(0, SummaryRow.Index);
                            }
                        }
                    }
                    else if (SummaryRow != null && SummaryRow.Cells[0].Value.ToString() == "minus")
                    {
                        StringBuilder sbKey = new StringBuilder();

                        foreach (string keyName in this.detailPrimaryKeyList)
                        {
                            // This key uses every detail key field, without the column checks used
                            // when building sbPrimaryKey above.
                            sbKey.Append(dr[keyName] + "#");
                        }
                        DataGridViewRow row = this.GetDGVRowByPrimaryKey(sbKey.ToString(), true);
                        if (row != null)
                        {
                            if (!rowFilterFlag)
                            {
                                this.Rows.Remove(row);
                            }
                            else
                            {
                                foreach (string headName in this.tableInformation.HeadName.Keys)
                                {
                                    row.Cells[headName].Value = dr[headName];
                                    // SetTableRowVisible runs once for each column written, so the
                                    // last call sees the full row.
                                    SetTableRowVisible(row);
                                }
                            }
                        }
                        if (tableInformation.disableMode)
                        {
                            bool disableFilterFlag = false;
                            if (tableInformation.DisableFilter != "" && row != null)
                            {
                                disableFilterFlag = GetActionFilterResult(tableInformation.DisableFilter, row);
                            }

                            bool disable = !disableFilterFlag;
                            if (row != null)
                                ProcessDisableRow(row.Cells, disable);
                        }
                    }
                }
                else
                {
                    // A record not yet in detailDT is added only when it passes the filter. It is
                    // then shown under an expanded summary, or the summary is auto-expanded.
                    if (rowFilterFlag)
                    {
                        // 假行不存在，就应该添加                        
                        DataRow newDetailDr = detailDT.NewRow();
                        foreach (string headName in this.tableInformation.HeadName.Keys)
                        {
                            newDetailDr[headName] = dr[headName];
                            if (sortDataTypeDic.ContainsKey(headName) && sortDataTypeDic[headName] != null && sortDataTypeDic[headName].ToLower() == "number")
                            {
                                decimal value = 0;
                                string str = dr[headName] != null ? dr[headName].ToString() : string.Empty;
                                decimal.TryParse(str, out value);
                                newDetailDr[headName + "_number"] = value;
                            }
                        }

                        detailDT.Rows.Add(newDetailDr);

                        ProcessNeededUpdateGFRowDT(dr);
                        ProcessNeededUpdateSFRowDT(dr);

                        StringBuilder sbPrimaryKey = new StringBuilder();
                        foreach (string fieldName in this.primaryKeyList)
                        {
                            // This filter selects all detail records of the same summary and is
                            // used to count them.
                            sbPrimaryKey.Append(string.Format(fieldName + " = '{0}' and ", dr[fieldName].ToString().Replace("'", "''")));
                        }

                        if (countRowIndex != -1
                            && SummaryRow != null
                            && SummaryRow.Cells[0].Value.ToString() == "plus")
                        {
                            if (tableInformation.IsAutoExpandTable)
                            {
                                ExpandOrCollapse(0, SummaryRow.Index);
                            }
                        }
                        else if (countRowIndex != -1
                            && SummaryRow != null
                            && SummaryRow.Cells[0].Value.ToString() == "minus"
                            && sbPrimaryKey.Length > 0)
                        {
                            // dr has already been added to detailDT, so the count includes it.
                            // Example: a summary at index 4 with 2 earlier detail rows gives 3
                            // matches, and the new row is inserted at 7, right after rows 5 and 6.
                            string filterExpression = sbPrimaryKey.ToString().Substring(0, sbPrimaryKey.Length - 4);

                            DataRow[] detailDrs = detailDT.Select(filterExpression);

                            // A leading "blank" marker fills the expand/collapse cell. The values
                            // follow by position from dr, so dr's column order must match the
                            // header order.
                            object[] rowValues = new object[this.tableInformation.HeadName.Count + 1];

                            for (int i = 0; i < this.tableInformation.HeadName.Count; i++)
                            {
                                #region 进行分组处理
                                if (i == 0)
                                {
                                    rowValues[0] = "blank";
                                }
                                rowValues[i + 1] = dr[i];
                                #endregion
                            }

                            if (rowValues != null)
                            {
                                this.Rows.Insert(countRowIndex + detailDrs.Length, rowValues);
                                DataGridViewRow insertRow = this.Rows[countRowIndex + detailDrs.Length];

                                SetTableRowVisible(insertRow);
                                if (tableInformation.disableMode)
                                {
                                    bool disableFilterFlag = false;
                                    if (tableInformation.DisableFilter != "" && insertRow != null)
                                    {
                                        disableFilterFlag = GetActionFilterResult(tableInformation.DisableFilter, insertRow);
                                    }

                                    bool disable = !disableFilterFlag;
                                    ProcessDisableRow(insertRow.Cells, disable);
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
