/*
 * Converts data between Lua values and the message containers the monitor works with, and prepares
 * values and globals for Lua VMs. GetMsgFromLuaTable is the main path: it turns a LuaCLI value
 * into a DataTable whose shape depends on how deeply the table nests, then turns each DataRow into
 * one SSMessageContainer keyed by its row position. NewCLILuaValueFromSSMsg turns one such
 * container back into a LuaCLI table. The other helpers copy, serialise, convert and dispose
 * LuaInterface tables, which live inside a Lua VM, and build the package path snippets and globals
 * a VM is set up with.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using StrategyMonitor.Server;
using System.Data;
using log4net;
using log4net.Config;
using log4net.Repository;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaValue = LuaCLI.LuaValue;
using LuaValueType = LuaCLI.LuaValueType;

namespace StrategyMonitor.SMGui.Utils
{
    public partial class DTSTools
    {
        /// <summary>
        /// 将Lua数据转换成数据框
        /// </summary>
        public static Dictionary<int, SSMessageContainer> GetMsgFromLuaTable(string eventID, LuaValue obj)
        {
            // The result is keyed by DataRow position starting at 0. It is filled only after the
            // whole DataTable has been built, so the return from the first catch below hands back
            // an empty dictionary.
            Dictionary<int, SSMessageContainer> _msgDic = new Dictionary<int, SSMessageContainer>();
            // A null value is given Boolean as its type so that none of the Table, Number or
            // String branches below match it; only the placeholder row built further down
            // represents it.
            LuaValueType LVType = obj != null ? obj.ValueType : LuaValueType.Boolean;
            // The DataTable is the intermediate form: its column names become field names and its
            // column types decide between F_STRING and F_NUM in the final loop.
            DataTable _msgTable = new DataTable();
            if (obj != null)
            {
                if (LVType == LuaValueType.Table)
                {
                    LuaCLI.LuaTable tempTable = obj.tableValue;
                    // An empty table and a null value both produce a single "[Value]" column
                    // holding the text "null", so the caller still receives one container.
                    if (tempTable.Keys.Count == 0)
                    {
                        DataColumn _dataColumn = new DataColumn();
                        _dataColumn.ColumnName = "[Value]";
                        _msgTable.Columns.Add(_dataColumn);
                        _msgTable.Rows.Add(_msgTable.NewRow());
                        _msgTable.Rows[0]["[Value]"] = "null";
                    }
                }
            }
            else
            {
                DataColumn _dataColumn = new DataColumn();
                _dataColumn.ColumnName = "[Value]";
                _msgTable.Columns.Add(_dataColumn);
                _msgTable.Rows.Add(_msgTable.NewRow());
                _msgTable.Rows[0]["[Value]"] = "null";
            }

            try
            {
                // Everything that walks the table runs inside this try, so a structure that does
                // not fit the chosen layout ends in the logged error and message box below.
                if (LVType == LuaValueType.Table)
                {
                    // isAllLuaTableRow selects the layout. It becomes true only when some
                    // top-level value is a table, one of its values is a table, and one of that
                    // table's values is again a table, as in {data={A={price={10,11}}}};
                    // {price={10,11}} stays false.
                    bool isAllLuaTableRow = false;
                    // The outer loop over the keys repeats the same scan of every entry; each
                    // level breaks out as soon as the flag is set.
                    foreach (LuaValue key in obj.tableValue.Keys)
                    {
                        if (isAllLuaTableRow)
                        {
                            break;
                        }

                        foreach (KeyValuePair<LuaValue, LuaValue> entry in obj.tableValue)
                        {
                            if (isAllLuaTableRow)
                            {
                                break;
                            }

                            //如果元素也是lua表
                            if (entry.Value.ValueType == LuaValueType.Table)
                            {
                                LuaCLI.LuaTable luaTable = entry.Value.tableValue;
                                foreach (KeyValuePair<LuaValue, LuaValue> item in luaTable)
                                {
                                    if (isAllLuaTableRow)
                                    {
                                        break;
                                    }

                                    if (item.Value.ValueType == LuaValueType.Table)
                                    {
                                        foreach (KeyValuePair<LuaValue, LuaValue> subItem in (item.Value as LuaValue).tableValue)
                                        {
                                            if (subItem.Value.ValueType == LuaValueType.Table)
                                            {
                                                isAllLuaTableRow = true;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                        }

                    }
                    // Column layout: each top-level entry whose value is a table becomes one
                    // column and its elements fill successive rows. Scalar top-level entries go
                    // instead to a shared "[Key]"/"[Value]" pair of columns, placed by their
                    // integer key.
                    if (!isAllLuaTableRow)
                    {
                        // introw counts processed top-level entries. While it is 0, every element
                        // of the column adds a row; later columns add a row only when they run
                        // past the rows that already exist.
                        int introw = 0;
                        if (LVType == LuaValueType.Table)
                        {
                            foreach (KeyValuePair<LuaValue, LuaValue> agg in obj.tableValue)
                            {

                                if ((agg.Value as LuaValue).ValueType == LuaValueType.Table)
                                {
                                    // The column type is chosen from the value the table gives for
                                    // index 0: no value gives a default string column, a string
                                    // gives a string column, and anything else gives a Double
                                    // column.
                                    LuaValue luaValueT = (agg.Value as LuaValue).tableValue[0];
                                    if (luaValueT == null)
                                    {
                                        DataColumn _dataColumn0 = new DataColumn();
                                        _dataColumn0.ColumnName = agg.Key.ToString();
                                        _msgTable.Columns.Add(_dataColumn0);
                                    }
                                    else if (luaValueT.ValueType == LuaValueType.String)
                                    {
                                        DataColumn _dataColumn1 = new DataColumn();
                                        _dataColumn1.ColumnName = agg.Key.ToString();
                                        _msgTable.Columns.Add(_dataColumn1);

                                    }
                                    else
                                    {
                                        _msgTable.Columns.Add(agg.Key.ToString(), typeof(System.Double));
                                    }

                                    int _intRow = 0;
                                    if (luaValueT != null)
                                    {
                                        foreach (KeyValuePair<LuaValue, LuaValue> aggg in agg.Value.tableValue)
                                        {
                                            // Example: a first column {10,11} adds rows 0 and 1. A
                                            // second column {1,2,3} reuses those two rows, and at
                                            // _intRow 2 with Rows.Count 2 it adds row 2.
                                            if (introw == 0 || _msgTable.Rows.Count == _intRow)
                                            {
                                                _msgTable.Rows.Add(_msgTable.NewRow());
                                            }

                                            //atart 20150608
                                            if (_msgTable.Columns[agg.Key.ToString()].DataType == typeof(System.String))
                                            {
                                                _msgTable.Rows[_intRow][agg.Key.ToString()] = aggg.Value.strValue;
                                            }
                                            else
                                            {
                                                double tempdouble = (aggg.Value.numValue);
                                                // Elements equal to 4294967295 or
                                                // 18446744073709551615 are stored as NaN instead of
                                                // as the number.
                                                if (tempdouble == 4294967295 || tempdouble == 18446744073709551615)
                                                {
                                                    _msgTable.Rows[_intRow][agg.Key.ToString()] = double.NaN;
                                                }
                                                else
                                                {
                                                    _msgTable.Rows[_intRow][agg.Key.ToString()] = aggg.Value.numValue;
                                                }

                                            }
                                            //end 20150608
                                            _intRow++;
                                        }
                                    }
                                    else
                                    {
                                        // With no value at index 0, the column only gets an empty
                                        // string in row 0, and a row is created for it only when
                                        // it is the first top-level entry.
                                        if (introw == 0)
                                        {
                                            _msgTable.Rows.Add(_msgTable.NewRow());
                                        }
                                        _msgTable.Rows[_intRow][agg.Key.ToString()] = "";
                                        _intRow++;
                                    }
                                }
                                else
                                {
                                    // The key/value columns are created once, on the first scalar
                                    // entry, and all later scalar entries share them.
                                    if (!_msgTable.Columns.Contains("[Key]"))
                                    {
                                        DataColumn _column = new DataColumn();
                                        _column.ColumnName = "[Key]";
                                        _msgTable.Columns.Add(_column);

                                        DataColumn _columnValue = new DataColumn();
                                        _columnValue.ColumnName = "[Value]";
                                        _msgTable.Columns.Add(_columnValue);
                                    }

                                    int intRow = 0;
                                    // Only integer-like keys are placed. The table is padded with
                                    // empty rows up to the key, so key "3" on an empty table adds
                                    // three rows and writes row index 2; keys that do not parse
                                    // are dropped.
                                    if (int.TryParse(agg.Key.ToString(), out intRow))
                                    {
                                        while (_msgTable.Rows.Count < intRow)
                                        {
                                            _msgTable.Rows.Add(_msgTable.NewRow());
                                        }
                                        _msgTable.Rows[intRow - 1]["[Key]"] = agg.Key.ToString();
                                        _msgTable.Rows[intRow - 1]["[Value]"] = agg.Value.ToString();

                                    }

                                }
                                // This counts every top-level entry, scalar or table, so a scalar
                                // first entry also stops later columns from adding a row for every
                                // element.
                                introw++;
                            }
                        }
                    }
                    else //如果是Lua列表，行*列，轮询
                    {

                        // Row-by-column layout for tables shaped like
                        // {data={A={price={...},vol={...}}}}. Each second-level key (A) becomes
                        // the "key" cell of one or more rows, each third-level key (price, vol)
                        // becomes a column, and each fourth-level value becomes a cell. intRowPy
                        // marks whether the columns have been created yet.
                        int intRowPy = 0;
                        int intRow = 0;
                        //12月7日修改1
                        int ItemPyRow = 0;
                        // ItemPyRow is the row where the current second-level entry starts
                        // writing. ItemPyRow1 is 0 while that entry's first column is written,
                        // which is when rows are added, and 1 for its later columns, which fill
                        // the same rows.
                        int ItemPyRow1 = 0;

                        if (LVType == LuaValueType.Table)
                        {
                            foreach (KeyValuePair<LuaValue, LuaValue> agg in obj.tableValue)
                            {
                                if (agg.Value.ValueType == LuaValueType.Table)
                                {
                                    string tempkey = agg.Key.ToString();
                                    // A top-level entry keyed "obj" is not data: it is matched
                                    // against the "key" column, which only the other entries
                                    // create.
                                    if (tempkey != "obj")
                                    {
                                        ItemPyRow = 0;
                                        foreach (KeyValuePair<LuaValue, LuaValue> rowItem in agg.Value.tableValue)
                                        {
                                            // The "key" column is added only while handling the
                                            // first second-level entry of the first data table.
                                            if (intRowPy == 0)
                                            {
                                                DataColumn _keyColumn = new DataColumn();
                                                _keyColumn.ColumnName = "key";
                                                _msgTable.Columns.Add(_keyColumn);
                                            }
                                            if (rowItem.Value.ValueType == LuaValueType.Table)
                                            {
                                                ItemPyRow1 = 0;
                                                foreach (KeyValuePair<LuaValue, LuaValue> colItem in rowItem.Value.tableValue)
                                                {

                                                    intRow = 0;

                                                    //15年5月6日修改
                                                    if (intRowPy == 0)
                                                    {
                                                        // Column types are fixed by the first second-level
                                                        // entry: a non-string value at index 0 gives a
                                                        // Double column, otherwise a string column. Later
                                                        // entries write into these same column names.
                                                        LuaValue luavalueCol = colItem.Value.tableValue[0];
                                                        if (luavalueCol != null && luavalueCol.ValueType != LuaValueType.String)
                                                        {
                                                            //21年8月31日修改
                                                            _msgTable.Columns.Add(colItem.Key.ToString(), typeof(System.Double));
                                                        }
                                                        else
                                                        {
                                                            DataColumn _dataColumn0 = new DataColumn();
                                                            _dataColumn0.ColumnName = colItem.Key.ToString();
                                                            _msgTable.Columns.Add(_dataColumn0);
                                                        }

                                                    }

                                                    if (rowItem.Value.ValueType == LuaValueType.Table)
                                                    {
                                                        // intRow restarts at this entry's first row for
                                                        // every column, so all columns of one entry share
                                                        // the same rows.
                                                        intRow = ItemPyRow;
                                                        foreach (KeyValuePair<LuaValue, LuaValue> cellItem in colItem.Value.tableValue)//第二层
                                                        {
                                                            // Only the first column of an entry adds rows, one
                                                            // per cell; its later columns write into those rows.
                                                            if (ItemPyRow1 == 0)
                                                            {
                                                                _msgTable.Rows.Add(_msgTable.NewRow());
                                                            }
                                                            // When a cell's key is larger than intRow + 1, an
                                                            // extra empty row is added; the cell itself is still
                                                            // written at intRow.
                                                            if (Convert.ToInt16(cellItem.Key.ToString()) > intRow + 1)
                                                            {
                                                                _msgTable.Rows.Add(_msgTable.NewRow());

                                                            }
                                                            // Cells whose text is one of these two values become
                                                            // an empty string in string columns and NaN in
                                                            // Double columns.
                                                            if (cellItem.Value.ToString() == "1.84467440737096E+19" || cellItem.Value.ToString() == "4294967295")
                                                            {
                                                                _msgTable.Rows[intRow]["key"] = rowItem.Key.ToString();
                                                                //15年6月5号修改
                                                                if (_msgTable.Columns[colItem.Key.ToString()].DataType == typeof(System.String))
                                                                {
                                                                    _msgTable.Rows[intRow][colItem.Key.ToString()] = "";
                                                                }
                                                                else
                                                                {
                                                                    _msgTable.Rows[intRow][colItem.Key.ToString()] = double.NaN;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                _msgTable.Rows[intRow]["key"] = rowItem.Key.ToString();
                                                                if (_msgTable.Columns[colItem.Key.ToString()].DataType == typeof(System.Double))
                                                                {
                                                                    _msgTable.Rows[intRow][colItem.Key.ToString()] = cellItem.Value.numValue;
                                                                }
                                                                else
                                                                {
                                                                    _msgTable.Rows[intRow][colItem.Key.ToString()] = cellItem.Value;
                                                                }
                                                            }
                                                            intRow++;
                                                        }
                                                        ItemPyRow1 = 1;

                                                    }

                                                }
                                                intRowPy = 1;
                                            }
                                            // The next second-level entry starts on the row after
                                            // the last one written, so entry A filling rows 0 and
                                            // 1 makes entry B start at row 2.
                                            ItemPyRow = intRow;
                                        }

                                    }
                                    else
                                    {
                                        // The counters are reset so that the "obj" column is
                                        // created once, on the first of its entries.
                                        ItemPyRow = 0;
                                        intRowPy = 0;
                                        //字典格式，两行多列，以key为准
                                        foreach (KeyValuePair<LuaValue, LuaValue> objItem in agg.Value.tableValue)
                                        {

                                            if (intRowPy == 0)
                                            {

                                                DataColumn _dataColumn1 = new DataColumn();
                                                _dataColumn1.ColumnName = "obj";
                                                _msgTable.Columns.Add(_dataColumn1);
                                                intRowPy = 1;
                                            }
                                            // Each "obj" entry is written to every row whose "key"
                                            // equals its key, and rows with no key text get "0".
                                            // Rows whose key matches no entry stay empty. Example:
                                            // obj={A=1} sets obj to "1" on every row keyed A.
                                            for (int i = 0; i < _msgTable.Rows.Count; i++)
                                            {
                                                if (_msgTable.Rows[i]["key"].ToString() == objItem.Key.ToString())
                                                {
                                                    _msgTable.Rows[i]["obj"] = objItem.Value.ToString();
                                                }
                                                else if (_msgTable.Rows[i]["key"].ToString() == "")//obj
                                                {
                                                    _msgTable.Rows[i]["obj"] = "0";
                                                }
                                            }


                                        }
                                        // Once "obj" has been merged, the "key" column is dropped,
                                        // so the output carries "obj" in its place.
                                        _msgTable.Columns.Remove("key");

                                    }
                                }
                                // This increments for every top-level entry, so after the first
                                // data table neither the "key" column nor the data columns are
                                // added again.
                                intRowPy++;
                            }
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown in a message box that names the event ID. The
                // returned dictionary is empty because containers are built only after this block.
                log.Error(ex);
                string alertMessage = "执行异常:" + ex.Message + ",EventID:" + eventID + ",可能是LuaTable结构不正确。";
                BaseMessageBox.Show(alertMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (_msgDic);
            }
            // A number or string value becomes one row in a single column named after the event
            // ID, holding the value's text. A Boolean value gets no rows and yields an empty
            // dictionary.
            if (obj != null && (obj.ValueType == LuaValueType.Number || obj.ValueType == LuaValueType.String))//非表直接返回内容
            {
                DataColumn _dataColumn = new DataColumn();
                _dataColumn.ColumnName = eventID;
                _msgTable.Columns.Add(_dataColumn);
                _msgTable.Rows.Add(_msgTable.NewRow());
                _msgTable.Rows[0][0] = obj.ToString();
            }

            try
            {

                int row = 0;
                // Each DataRow becomes one container keyed 0, 1, 2 and so on. Every column becomes
                // a field: string columns as F_STRING and all others as F_NUM. The field holds the
                // cell's value, which is DBNull for cells that were never written.
                foreach (DataRow _row in _msgTable.Rows)
                {
                    _msgDic[row] = new SSMessageContainer();
                    _msgDic[row].EventID = eventID;
                    foreach (DataColumn _col in _msgTable.Columns)
                    {
                        _msgDic[row].FieldInfoDic[_col.ColumnName] = new SSMessageContainer.FieldInfo();
                        _msgDic[row].FieldInfoDic[_col.ColumnName].FieldName = _col.ColumnName;
                        _msgDic[row].FieldInfoDic[_col.ColumnName].FieldType = _col.DataType == typeof(System.String) ? (int)FieldMask.F_STRING : (int)FieldMask.F_NUM;
                        _msgDic[row].FieldInfoDic[_col.ColumnName].FieldValue = _row[_col.ColumnName];
                    }

                    row++;

                }
                // The intermediate DataTable is released once its values have been copied into the
                // containers.
                _msgTable.Clear();
                _msgTable.Dispose();
            }
            catch (Exception ex)
            {
                // On failure here, the containers already built are returned.
                log.Error(ex);
                return (_msgDic);
            }
            return _msgDic;
        }

        /// <summary>
        /// Converts a LuaInterface table laid out column-first, such as {price={[1]=10,[2]=11}}.
        /// Each top-level key becomes a field, and each inner key, converted to int, becomes the
        /// dictionary key of a container. Because row stays 0, a container is created whenever a
        /// row index is first seen; it gets every column as an F_STRING field with no value, and
        /// each column then fills in its own cells. The keys are the Lua indices, not 0-based
        /// positions.
        /// </summary>
        public static Dictionary<int, SSMessageContainer> OldGetMsgFromLuaTable(string eventID, LuaTable luaTable)
        {
            Dictionary<int, SSMessageContainer> _msgDic = new Dictionary<int, SSMessageContainer>();
            List<string> _columnList = new List<string>();
            foreach (string _key in luaTable.Keys)
            {
                _columnList.Add(_key);
            }
            int row = 0;
            foreach (string _colKey in _columnList)
            {
                LuaTable _luaTable = (LuaTable)luaTable[_colKey];
                foreach (object _rowKey in _luaTable.Keys)
                {
                    int intRow = Convert.ToInt32(_rowKey);
                    if (row == 0 && !_msgDic.ContainsKey(intRow))
                    {
                        _msgDic[intRow] = new SSMessageContainer();
                        _msgDic[intRow].EventID = eventID;
                        _msgDic[intRow].RequestID = 0;
                        foreach (string _aColKey in _columnList)
                        {
                            _msgDic[intRow].FieldInfoDic[_aColKey] = new SSMessageContainer.FieldInfo();
                            _msgDic[intRow].FieldInfoDic[_aColKey].FieldType = (int)FieldMask.F_STRING;
                            _msgDic[intRow].FieldInfoDic[_aColKey].FieldName = _aColKey;

                        }
                    }
                    _msgDic[intRow].FieldInfoDic[_colKey].FieldValue = _luaTable[_rowKey];
                }
            }

            return _msgDic;
        }
        /// <summary>
        /// Serialises a flat table as "[key]:[code]:[value]" items joined by "|", with code 1 for
        /// double values and 2 otherwise. For example, {a=1.5, b="x"} gives
        /// "[a]:[1]:[1.5]|[b]:[2]:[x]"; the final "|" is cut off.
        /// </summary>
        public static string GetMsgStringFromLuaTable(LuaTable lt)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in lt.Keys)
            {
                object var = lt[key];
                if (var is double)
                {
                    sb.AppendFormat("[{0}]:", key);
                    sb.AppendFormat("[{0}]:", 1);
                    double dValueSN = (double)var;
                    sb.AppendFormat("[{0}]|", (dValueSN).ToString());
                }
                else
                {
                    sb.AppendFormat("[{0}]:", key);
                    sb.AppendFormat("[{0}]:", 2);
                    sb.AppendFormat("[{0}]|", var.ToString());
                }

            }
            string fieldString = sb.ToString();
            fieldString = fieldString.Substring(0, fieldString.Length - 1);
            return fieldString;
        }

        /// <summary>
        /// Uses the same format as GetMsgStringFromLuaTable, with every value given code 2.
        /// </summary>
        public static string GetMsgStringFromMsgDic(Dictionary<string, string> fieldValueDic)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in fieldValueDic.Keys)
            {
                sb.AppendFormat("[{0}]:", key);
                sb.AppendFormat("[{0}]:", 2);
                sb.AppendFormat("[{0}]|", fieldValueDic[key]);
            }
            string fieldString = sb.ToString();
            fieldString = fieldString.Substring(0, fieldString.Length - 1);
            return fieldString;
        }

        /// <summary>
        /// The table is created as a global of the given VM under a fresh GUID name, so it belongs
        /// to that VM rather than being detached. Every value is stored as a string.
        /// </summary>
        public static LuaTable GetLuaTableFromMsgDic(Lua luaVM, Dictionary<string, string> fieldValueDic)
        {

            string tmpTableName = Guid.NewGuid().ToString();
            luaVM.NewTable(tmpTableName);
            LuaTable lt = luaVM.GetTable(tmpTableName);
            foreach (string key in fieldValueDic.Keys)
            {
                lt[key] = fieldValueDic[key];
            }
            return lt;
        }

        /// <summary>
        /// Builds a detached LuaCLI table whose values are all string LuaValues.
        /// </summary>
        public static LuaCLI.LuaTable GetLuaTableFromMsgDic(Dictionary<string, string> fieldValueDic)
        {
            LuaCLI.LuaTable lt = new LuaCLI.LuaTable();
            foreach (string key in fieldValueDic.Keys)
            {
                lt[key] = new LuaValue(fieldValueDic[key].ToString());
            }
            return lt;
        }

        /// <summary>
        /// Copies only the field names, in the container's key order; neither values nor types are
        /// carried over.
        /// </summary>
        public static SSEventFieldInfo GetSSEventFieldInfoBySSMsg(SSMessageContainer ssMsgContainer)
        {
            SSEventFieldInfo _eventFieldInfo = new SSEventFieldInfo();
            foreach (string key in ssMsgContainer.FieldInfoDic.Keys)
            {
                _eventFieldInfo.FieldNameList.Add(key);
            }
            return _eventFieldInfo;
        }

        /// <summary>
        /// Deep copy into another VM: each nested table is copied by a recursive call that creates
        /// its own GUID-named global in destLuaVM, and other values are assigned as they are. If a
        /// read or write throws, the error is logged and the partly filled table is returned.
        /// </summary>
        public static LuaTable NewCopyLuaTable(Lua destLuaVM, LuaTable sourceLuaTable)
        {
            string tableName = Guid.NewGuid().ToString();
            destLuaVM.NewTable(tableName);
            LuaTable destLuaTable = destLuaVM.GetTable(tableName);
            try
            {
                foreach (object key in sourceLuaTable.Keys)
                {
                    if (sourceLuaTable[key] is LuaTable)
                    {
                        //20160421added
                        destLuaTable[key] = NewCopyLuaTable(destLuaVM, sourceLuaTable[key] as LuaTable);
                    }
                    else
                    {
                        destLuaTable[key] = sourceLuaTable[key];
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return destLuaTable;
        }

        public static LuaValue NewCLILuaValueFromLuaInterfaceLt(LuaTable sourceLuaTable)
        {
            LuaValue lt = new LuaValue();
            lt.ValueType = LuaValueType.Table;
            lt.tableValue = new LuaCLI.LuaTable();
            try
            {
                foreach (object key in sourceLuaTable.Keys)
                {
                    LuaValue ltKey = new LuaValue();
                    if (key is string)
                    {
                        ltKey.ValueType = LuaValueType.String;
                        ltKey.strValue = key.ToString();
                    }
                    else if (key is bool)
                    {
                        ltKey.ValueType = LuaValueType.Boolean;
                        ltKey.boolValue = Convert.ToBoolean(key);
                    }
                    else
                    {
                        ltKey.ValueType = LuaValueType.Number;
                        ltKey.numValue = Convert.ToDouble(key);
                    }

                    if (sourceLuaTable[key] is LuaTable)
                    {
                        LuaValue _temp = NewCLILuaValueFromLuaInterfaceLt(sourceLuaTable[key] as LuaTable);
                        lt.tableValue[ltKey] = _temp;
                    }
                    else
                    {
                        object _tempKeyValue = sourceLuaTable[key];
                        LuaValue ltValue = new LuaValue();
                        if (_tempKeyValue is string)
                        {
                            ltValue.ValueType = LuaValueType.String;
                            ltValue.strValue = _tempKeyValue.ToString();
                        }
                        else if (_tempKeyValue is bool)
                        {
                            ltValue.ValueType = LuaValueType.Boolean;
                            ltValue.boolValue = Convert.ToBoolean(_tempKeyValue);
                        }
                        else
                        {
                            ltValue.ValueType = LuaValueType.Number;
                            ltValue.numValue = Convert.ToDouble(_tempKeyValue);
                        }
                        lt.tableValue[ltKey] = ltValue;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return lt;
        }

        /// <summary>
        /// Reverses GetMsgFromLuaTable for one row: each field becomes a string-keyed entry named
        /// by FieldName. DBNull fields are skipped, so cells that were never written are absent
        /// from the Lua table, while NaN stays a number.
        /// </summary>
        public static LuaValue NewCLILuaValueFromSSMsg(SSMessageContainer ssMsgContainer)
        {
            LuaValue lt = new LuaValue();
            lt.ValueType = LuaValueType.Table;
            lt.tableValue = new LuaCLI.LuaTable();
            try
            {
                foreach (SSMessageContainer.FieldInfo fieldInfo in ssMsgContainer.FieldInfoDic.Values)
                {
                    if (fieldInfo.FieldValue is DBNull)
                    {
                        continue;
                    }
                    LuaValue ltKey = new LuaValue();
                    ltKey.ValueType = LuaValueType.String;
                    ltKey.strValue = fieldInfo.FieldName;

                    LuaValue ltValue = new LuaValue();

                    if (fieldInfo.FieldValue is string)
                    {
                        ltValue.ValueType = LuaValueType.String;
                        ltValue.strValue = fieldInfo.FieldValue.ToString();
                    }
                    else if (fieldInfo.FieldValue is bool)
                    {
                        ltValue.ValueType = LuaValueType.Boolean;
                        ltValue.boolValue = Convert.ToBoolean(fieldInfo.FieldValue);
                    }
                    else
                    {
                        ltValue.ValueType = LuaValueType.Number;
                        ltValue.numValue = Convert.ToDouble(fieldInfo.FieldValue);
                    }
                    lt.tableValue[ltKey] = ltValue;

                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return lt;
        }

        /// <summary>
        /// Builds six Lua snippets. initstr empties package.path and then adds the directory given
        /// by UserModelLuaPath. The next four snippets each append one more directory's "?.lua"
        /// pattern after the current path. lcstrc puts the lua\clibs entries in front of
        /// package.cpath. Every directory is the startup folder plus a sub-path, with backslashes
        /// doubled so it survives inside a double-quoted Lua string literal.
        /// </summary>
        public static void GetLuaInitialPath(out string initstr, out string lcstr, out string lcstr2, out string lcstr3, out string lcstr4, out string lcstrc)
        {
            // The five strings are set to empty first because they are built with +=, which reads
            // them; lcstrc is assigned outright.
            initstr = string.Empty;
            lcstr = string.Empty;
            lcstr2 = string.Empty;
            lcstr3 = string.Empty;
            lcstr4 = string.Empty;
            // The executable's folder, without the trailing separator.
            string path = Application.StartupPath;

            initstr = "package.path=\"\";";
            // Example: C:\App plus \lua\backtest\ becomes "C:\\App\\lua\\backtest\\" in the Lua
            // source, which Lua reads back as the single-backslash path.
            initstr += "local p_1024x = \"" + (path + UserModelLuaPath).Replace("\\", "\\\\");
            initstr += "\"\nlocal m_package_path = package.path\n";
            // The format places the old path first and this directory's pattern after it. Because
            // package.path was just set to "", the result starts with ";".
            initstr += "package.path = string.format(\"%s;%s?.lua\",m_package_path, p_1024x, p_1024x)";

            lcstr += "local x_2048x = \"" + (path + SystemModeLuaPath).Replace("\\", "\\\\");
            lcstr += "\"\nlocal m_package_path2 = package.path\n";
            lcstr += "package.path = string.format(\"%s;%s?.lua\",m_package_path2, x_2048x, x_2048x)";

            //添加其他路径20150818
            lcstr2 += "local x_2048y = \"" + (path + "\\lua\\backtest\\").Replace("\\", "\\\\");
            lcstr2 += "\"\nlocal m_package_path3 = package.path\n";
            lcstr2 += "package.path = string.format(\"%s;%s?.lua\",m_package_path3, x_2048y, x_2048y)";

            //Markstart0828前端加载支持单元测试
            lcstr3 += "local x_2048z = \"" + (path + "\\lua\\sysss\\").Replace("\\", "\\\\");
            lcstr3 += "\"\nlocal m_package_path4 = package.path\n";
            lcstr3 += "package.path = string.format(\"%s;%s?.lua\",m_package_path4, x_2048z, x_2048z)";
            //end0828

            lcstr4 += "local x_2048z1 = \"" + (path + "\\lua\\lualibs\\").Replace("\\", "\\\\");
            lcstr4 += "\"\nlocal m_package_path5 = package.path\n";
            lcstr4 += "package.path = string.format(\"%s;%s?.lua\",m_package_path5, x_2048z1, x_2048z1)";

            lcstrc = "local cn_2048n = \"" + (Application.StartupPath + "\\lua\\clibs\\").Replace("\\", "\\\\");
            lcstrc += "\"\nlocal mc_package_path = package.cpath\n";
            // The clibs directory, its loadall.dll and its ?.dll pattern come before the previous
            // package.cpath, so they are searched ahead of the existing entries.
            lcstrc += "package.cpath = string.format(\"%s;%sloadall.dll;%s\\?.dll;%s\",cn_2048n,cn_2048n, cn_2048n,mc_package_path)";
        }

        /// <summary>
        /// Sets the Lua global __gProxyRootID to -9 in no-DZH mode. Otherwise the ID is polled
        /// while it is 0 or less, up to ten more times 100 ms apart, which can block the calling
        /// thread for about one second. The last value read is written even if it is still not
        /// positive. Example: reads of 0, 0 and then 7 sleep 200 ms and write 7.
        /// </summary>
        public static void SetProxyRoot4DP(Lua lua)
        {
            if (CommonClass.IsNoDZHMode())
            {
                log.Info("No DZH mode");
                lua.DoString("__gProxyRootID = -9");
            }
            else
            {
                int proxyRootID = DZHDataManager.GetInstance().GetProxyRootID();
                for (int i = 0; proxyRootID <= 0 && i < 10; i++)
                {
                    Thread.Sleep(100);
                    proxyRootID = DZHDataManager.GetInstance().GetProxyRootID();
                }
                log.InfoFormat("dzhProxyRootID:{0}", proxyRootID);
                lua.DoString("__gProxyRootID = " + proxyRootID);
            }
        }

        /// <summary>
        /// Copies the configured "NoDZHTerminalPrompt" text into the Lua global
        /// __gNoDZHDataErrorMsg. When that text is null or empty, the global is left untouched.
        /// </summary>
        public static void SetNoDZHDataErrorMsg(Lua lua)
        {
            String noDZHDataErrorMsg = CommonClass.GetCommonConfigMsg("NoDZHTerminalPrompt");
            log.InfoFormat("NoDZHDataErrorMsg:{0}", noDZHDataErrorMsg);
            if (!string.IsNullOrEmpty(noDZHDataErrorMsg))
            {
                // Backslashes are doubled first so that the backslashes added for quotes, CR and
                // LF are not doubled again. The result is a single-line, single-quoted Lua
                // literal; for example, it's becomes it\'s.
                string escapedMsg = noDZHDataErrorMsg.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
                lua.DoString("__gNoDZHDataErrorMsg = '" + escapedMsg + "'");
            }
        }

        /// <summary>
        /// Serialises a table into JSON-like text, recursing into nested tables, so {a=1,b={c=2}}
        /// gives {"a":1,"b":{"c":2}}. Keys are quoted, but scalar values are written by ToString
        /// without quotes. An empty table gives "{}". Any exception is logged and returns an empty
        /// string, which then appears in place of that nested table.
        /// </summary>
        public static string GetStringFromLuaTable(LuaTable lt)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                foreach (Object key in lt.Keys)
                {
                    // The opening brace is added with the first key, which is how an empty table
                    // is told apart below.
                    if (sb.Length == 0)
                    {
                        sb.Append("{");
                    }
                    if (lt[key] is LuaTable)
                    {
                        sb.Append("\"");
                        sb.Append(key.ToString());
                        sb.Append("\":");
                        sb.Append(GetStringFromLuaTable(lt[key] as LuaTable));
                        sb.Append(",");
                    }
                    else
                    {
                        sb.Append("\"");
                        sb.Append(key.ToString());
                        sb.Append("\":");
                        sb.Append(lt[key].ToString());
                        sb.Append(",");
                    }

                }
                if (sb.Length == 0)
                {
                    sb.Append("{}");
                }
                else if (sb.ToString().Substring(sb.Length - 1) == ",")//以逗号结尾
                {
                    sb = new StringBuilder(sb.ToString().Substring(0, sb.Length - 1));
                    sb.Append("}");
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return string.Empty;
            }
            return sb.ToString() ;
        }

        /// <summary>
        /// Builds the two-entry input dictionary "EventID" and "Data". A string is wrapped in
        /// double quotes, a table is serialised by GetStringFromLuaTable, and any other value uses
        /// ToString.
        /// </summary>
        public static Dictionary<string, string> GetL2CInputDicFromObj(Object obj, string eventID)
        {
            Dictionary<string, string> inputDic = new Dictionary<string, string>();
            inputDic["EventID"] = eventID;
            if (obj is string)
            {
                inputDic["Data"] = "\"" + obj.ToString()+ "\"";
            }
            else if (obj is LuaTable)
            {
                inputDic["Data"] = GetStringFromLuaTable(obj as LuaTable);
            }
            else
            {
                inputDic["Data"] = obj.ToString();
            }
            return inputDic;
        }

        /// <summary>
        /// Disposes nested tables depth-first before the table itself. An exception is logged and
        /// ends the walk.
        /// </summary>
        public static void DisposeLuaTable(LuaTable lt)
        {
            try
            {
                foreach (var item in lt.Values)
                {
                    if (item is LuaTable)
                    {
                        DisposeLuaTable(item as LuaTable);
                    }
                }
                lt.Dispose(true);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

    }
}
