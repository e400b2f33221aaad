/*
 * Lets Lua scripts work with WinForms controls that are found by dotted scope strings. Scripts can
 * fill list controls from a grid, add or remove rows in a bound DataTable, read and write
 * properties of grid rows, cells, columns and tree nodes, and export input-table rows as Lua
 * tables. Each operation resolves its scope through setTargetControls, which caches the controls
 * it finds in targetControlsDic under the full scope string; callers then use element [0].
 * Properties are reached by reflection from names such as "Height" or "Column.Value". The Async
 * methods post the matching _Impl method to the main form with BeginInvoke. The plain methods run
 * on the caller's thread. Fields such as targetControl, propertyInfo, subPanel and dataTable are
 * overwritten by each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.IO.Ports;
using System.Drawing.Printing;

using LuaInterface;


using SMLibrary.SMGui;
using SMLibrary.SMGui.Common;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls;
using SMLibrary.SMGui.Utils;
using LuaFrameWork.SMGui.Utils;
using SMLibrary.SMGui.CustomerControls;
using Newtonsoft.Json;
namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        #region LuaTool实现方法

        /// <summary>
        /// 通过表格初始化控件的数据源(对LUA暴露)
        /// </summary>
        /// <param name="targetScope">目标范围</param>
        /// <param name="tableScope">DataGridView所属范围</param>
        /// <param name="valueMember">指幕</param>
        /// <param name="displayMember">显示的值</param>
        /// <returns></returns>
        public bool SetDataSourceFromTable(string targetScope, string tableScope, string filter, string valueMember, string displayMember)
        {
            // Builds a DataTable from the visible rows of the CustomerDataGridView named by
            // tableScope and binds it to the control named by targetScope. Returns false for a
            // null member name, a scope that cannot be resolved, a table control that is not a
            // CustomerDataGridView, or a member that is not a grid column. Example: a grid with a
            // hidden Id column and a visible Name column gives a table with Id and Name. The
            // target then shows Name and selects by Id.
            if (valueMember == null || displayMember == null)
                return false;

            if (!setTargetControls(targetScope, 1))
                return false;
            // The target list is held in a local before the table scope is resolved. A
            // form-qualified scope (two parts without "sub:") clears targetControlsDic while it is
            // being resolved, and holding the list keeps this reference valid.
            List<Control> targetControls = targetControlsDic[targetScope];
            if (!setTargetControls(tableScope, 1))
                return false;

            // Only the first control found for tableScope is examined.
            if (targetControlsDic[tableScope][0] is CustomerDataGridView)
            {
                CustomerDataGridView tableCdgv = targetControlsDic[tableScope][0] as CustomerDataGridView;
                //判断表名是否存在与默认CDGV显示列中
                if (tableCdgv.Columns.Contains(valueMember) && tableCdgv.Columns.Contains(displayMember))
                {
                    #region 如果dataTable对象为空时创建并初始化
                    dataTable = null;
                    if (dataTable == null)
                    {
                        dataTable = new DataTable();
                        foreach (DataGridViewColumn column in tableCdgv.Columns)
                        {
                            if (column.Visible || column.Name == valueMember)
                                dataTable.Columns.Add(column.Name);
                        }
                        // The value column becomes the primary key, so the copy below can skip
                        // duplicate keys with Rows.Contains. The value column is added even when
                        // it is hidden in the grid.
                        dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[valueMember] };
                    }
                    #endregion

                    #region 添加后动态填充数据
                    // Rows are refilled on every call. The column layout and primary key are built
                    // on every call, so each call uses the schema of its own grid and
                    // valueMember.
                    dataTable.Clear();
                    foreach (DataGridViewRow row in tableCdgv.Rows)
                    {
                        // Hidden rows are skipped. A row whose key repeats one already copied is
                        // also skipped, so the first visible row for a key wins. Example: rows
                        // (1,A), (1,B), (2,C) give table rows (1,A) and (2,C).
                        if (row.Visible && !dataTable.Rows.Contains(row.Cells[valueMember].Value))
                        {
                            DataRow dataRow = dataTable.NewRow();
                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                // Only visible cells and the value cell whose column exists in the
                                // table are copied. Any other cell is dropped.
                                if ((cell.Visible || cell.OwningColumn.Name == valueMember) && dataTable.Columns.Contains(cell.OwningColumn.Name))
                                    dataRow[cell.OwningColumn.Name] = cell.Value;
                            }
                            dataTable.Rows.Add(dataRow);
                        }
                    }
                    #endregion

                    #region 设置
                    // Only the first control of the target scope is bound.
                    targetControl = targetControls[0];

                    #region 设置Control中数据源的DataSource属性
                    // GetPropertyInfo takes targetControl by ref and may swap it for a WebBrowser
                    // child, so every later reflection call acts on whatever control it left here.
                    // If no DataSource property is found, nothing is bound and the method still
                    // returns true.
                    if ((propertyInfo = GetPropertyInfo(ref targetControl, "DataSource")) != null)
                    {
                        propertyInfo.GetValue(targetControl, null);

                        if (filter != null)
                        {
                            DataView view = dataTable.DefaultView;
                            // RowFilter takes a DataColumn expression, for example "Name LIKE
                            // 'A%'". A malformed expression makes this assignment throw.
                            view.RowFilter = filter;
                            
                            propertyInfo.SetValue(targetControl, view.Table, null);
                        }
                        else
                            propertyInfo.SetValue(targetControl, dataTable, null);

                        // DisplayMember and ValueMember are looked up on the control's own type. A
                        // control that has DataSource but lacks one of them makes GetProperty
                        // return null, and the SetValue call then throws.
                        targetControl.GetType().GetProperty("DisplayMember").SetValue(targetControl, displayMember, null);
                        targetControl.GetType().GetProperty("ValueMember").SetValue(targetControl, valueMember, null);
                    }
                    #endregion

                    return true;

                    #endregion
                }
            }

            return false;
        }

        /// <summary>
        /// Delegate type used to marshal AddDataSourceRow_Impl through BeginInvoke. Its instance is
        /// created once and kept in m_AddDataSourceRowDelegate.
        /// </summary>
        delegate bool AddDataSourceRowDelegate(string targetScope, string key, string value);
        /// <summary>
        /// Queues the add on the main form's UI thread and returns true at once. The result
        /// therefore says nothing about whether a row was added. When the main form's handle is not
        /// yet created, the request is dropped and true is still returned.
        /// </summary>
        public bool AddDataSourceRowAsync(string targetScope, string key, string value)
        {
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (m_AddDataSourceRowDelegate == null)
                    m_AddDataSourceRowDelegate = new AddDataSourceRowDelegate(AddDataSourceRow_Impl);
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_AddDataSourceRowDelegate, new object[] { targetScope, key, value });
            }
            return true;
        }

        /// <summary>
        /// Runs the add directly on the calling thread. That thread must be the one that owns the
        /// bound control.
        /// </summary>
        public bool AddDataSourceRow(string targetScope, string key, string value)
        {
            return AddDataSourceRow_Impl(targetScope, key, value);
        }

        /// <summary>
        /// 为带有DataTable的Control添加行
        /// </summary>
        /// <param name="targetScope">域</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        private bool AddDataSourceRow_Impl(string targetScope, string key, string value)
        {
            // Appends one row to the DataTable bound to the first control of targetScope. key goes
            // into the column named by the control's ValueMember and value into the column named
            // by its DisplayMember. Example: ValueMember "Id", DisplayMember "Name", key "7" and
            // value "Seven" give a new row with Id=7 and Name=Seven; other columns keep their
            // defaults.
            if (!setTargetControls(targetScope, 1))
                return false;

            targetControl = targetControlsDic[targetScope][0];

            if ((propertyInfo = GetPropertyInfo(ref targetControl, "DataSource")) != null)
            {
                object o = propertyInfo.GetValue(targetControl, null);

                // When DataSource is not a DataTable (a DataView, for example), no row is added
                // but true is still returned.
                if (o is DataTable)
                {
                    DataTable dataTable = o as DataTable;
                    DataRow dataRow = dataTable.NewRow();

                    string displayMemberName = targetControl.GetType().GetProperty("DisplayMember").GetValue(targetControl, null).ToString();
                    string valueMemberName = targetControl.GetType().GetProperty("ValueMember").GetValue(targetControl, null).ToString();

                    dataRow[valueMemberName] = key;
                    dataRow[displayMemberName] = value;

                    // A table built by SetDataSourceFromTable has the value column as its primary
                    // key, so adding a key that is already present throws ConstraintException
                    // here.
                    dataTable.Rows.Add(dataRow);
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegate type used to marshal RemoveDataSourceRow_Impl through BeginInvoke. Its instance
        /// is cached in m_RemoveDataSourceRowDelegate.
        /// </summary>
        delegate bool RemoveDataSourceRowDelegate(string targetScope, string key, string value);
        /// <summary>
        /// Queues the removal on the main form's UI thread and returns true immediately. It drops
        /// the request when the main form has no handle yet.
        /// </summary>
        public bool RemoveDataSourceRowAsync(string targetScope, string key, string value)
        {
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if(m_RemoveDataSourceRowDelegate==null)
                    m_RemoveDataSourceRowDelegate = new RemoveDataSourceRowDelegate(RemoveDataSourceRow_Impl);
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_RemoveDataSourceRowDelegate, new object[] { targetScope, key, value });
            }
            return true;
        }

        /// <summary>
        /// Synchronous removal. Unlike the Async form, it returns the real outcome of
        /// RemoveDataSourceRow_Impl.
        /// </summary>
        public bool RemoveDataSourceRow(string targetScope, string key, string value)
        {
            return RemoveDataSourceRow_Impl(targetScope, key, value);
        }
        /// <summary>
        /// 根据Key或者Value属性，删除绑定了DataTable的Control的该行
        /// </summary>
        /// <param name="targetScope">域</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        private bool RemoveDataSourceRow_Impl(string targetScope, string key, string value)
        {

            // Removes the first row of the bound DataTable that matches key on the ValueMember
            // column, value on the DisplayMember column, or both when both are given. Cells are
            // compared as their ToString text. Returns false for an unresolved scope, for both
            // arguments null, or for a control without a DataSource property. Otherwise it returns
            // true, including when no row matched.
            if (!setTargetControls(targetScope, 1))
                return false;

            if (key == null && value == null)
                return false;

            targetControl = targetControlsDic[targetScope][0];

            if ((propertyInfo = GetPropertyInfo(ref targetControl, "DataSource")) != null)
            {
                object o = propertyInfo.GetValue(targetControl, null);

                if (o is DataTable)
                {
                    DataTable dataTable = o as DataTable;

                    string displayMemberName = targetControl.GetType().GetProperty("DisplayMember").GetValue(targetControl, null).ToString();
                    string valueMemberName = targetControl.GetType().GetProperty("ValueMember").GetValue(targetControl, null).ToString();

                    // Example: key "7" with value null removes the first row whose Id prints as
                    // "7", whatever its Name. Key "7" with value "Seven" needs both columns to
                    // match.
                    if (key != null && value != null)
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            if (dataRow[valueMemberName].ToString() == key && dataRow[displayMemberName].ToString() == value)
                            {
                                // Returning straight after Remove ends the foreach before the
                                // changed Rows collection is enumerated again, which would
                                // otherwise throw. It also means only one row is removed per call.
                                dataTable.Rows.Remove(dataRow);
                                return true;
                            }
                        }
                    }
                    else if (key != null)
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            if (dataRow[valueMemberName].ToString() == key)
                            {
                                dataTable.Rows.Remove(dataRow);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            if (dataRow[displayMemberName].ToString() == value)
                            {
                                dataTable.Rows.Remove(dataRow);
                                return true;
                            }
                        }
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取CDGV行数
        /// </summary>
        /// <param name="tableScope"></param>
        /// <returns></returns>
        public int GetTableRowsCount(string tableScope)
        {
            // Counts all grid rows, hidden ones included, and the new-row placeholder when the
            // grid shows one. A return of 0 does not tell an empty grid from a scope that could
            // not be resolved or is not a CustomerDataGridView.
            if (!setTargetControls(tableScope, 1))
            {
                return 0;
            }

            if (!(targetControlsDic[tableScope][0] is CustomerDataGridView))
            {
                return 0;
            }

            CustomerDataGridView table = targetControlsDic[tableScope][0] as CustomerDataGridView;

            return table.Rows.Count;
        }


        /// <summary>
        /// 给网页控件设置变量数据
        /// </summary>
        /// <param name="webScope"></param>
        /// <param name="lt"></param>
        public object InvokeJavaScript(string webScope, string scriptName, LuaTable lt)
        {
            // Passes scriptName and the Lua table to the DTSWebControl's own InvokeJavaScript and
            // returns its result. Returns null when the scope cannot be resolved or names another
            // kind of control.
            if (!setTargetControls(webScope, 1))
            {
                return null;
            }

            if (!(targetControlsDic[webScope][0] is DTSWebControl))
            {
                return null;
            }

            DTSWebControl webbrower = targetControlsDic[webScope][0] as DTSWebControl;

            return webbrower.InvokeJavaScript(scriptName, lt);

        }

        /// <summary>
        /// Reads one value from the row at a zero-based index. A plain name such as "Height" reads
        /// the DataGridViewRow property; "Column.Value" reads that property of the cell in the
        /// named column. Returns an empty string for an index at or past Rows.Count, an unknown
        /// column or property, or a name with more than one dot.
        /// </summary>
        public string GetValueFromTableByRowIndex(string tableScope, int index, string property)
        {
            if (!setTargetControls(tableScope, 1))
            {
                return string.Empty;
            }

            if (!(targetControlsDic[tableScope][0] is CustomerDataGridView))
            {
                return string.Empty;
            }

            CustomerDataGridView cdgv = targetControlsDic[tableScope][0] as CustomerDataGridView;
            // Example: with 3 rows, index 2 passes (3 >= 3) and index 3 fails, giving an empty
            // string.
            if (cdgv.Rows.Count >= index+1)
            {
                DataGridViewRow row = cdgv.Rows[index] as DataGridViewRow;

                string[] properties = property.Split('.');
                if (properties.Length == 1)
                {
                    if ((propertyInfo = row.GetType().GetProperty(property)) == null)
                    {
                        return string.Empty;
                    }

                    return propertyInfo.GetValue(row, null).ToString();
                }
                else if (properties.Length == 2 && cdgv.Columns.Contains(properties[0]))
                {
                    DataGridViewCell cell = row.Cells[properties[0]];

                    if ((propertyInfo = cell.GetType().GetProperty(properties[1])) == null)
                    {
                        return string.Empty;
                    }

                    return propertyInfo.GetValue(cell, null).ToString();
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// The statistics grid is found by adding "_Statistics" to the scope and always uses its
        /// first row. Example: "Main.Grid" becomes "Main.Grid_Statistics", which setTargetControls
        /// reads as form "Main" and control "Grid_Statistics".
        /// </summary>
        public void SetValueToStatisticsTable(string tableScope, string property, object value)
        {
            tableScope = tableScope + "_Statistics";
            SetValueToTable(tableScope, "FIRSTROW", property, value);
        }

        /// <summary>
        /// Read counterpart of SetValueToStatisticsTable, using the same "_Statistics" scope and
        /// the first row.
        /// </summary>
        public string GetValueFromStatisticsTable(string tableScope,string property)
        {
            tableScope = tableScope + "_Statistics";
           return GetValueFromTable(tableScope, "FIRSTROW", property);
        }
        

        /// <summary>
        /// Posts SetValueToTreeNode_Impl to the main form's UI thread. Does nothing when the main
        /// form's handle is not yet created.
        /// </summary>
        public void SetValueToTreeNodeAsync(string tableScope, string position, string property, string value)
        {

            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (m_SetValueToTreeNodeDelegate == null)
                    m_SetValueToTreeNodeDelegate = new SetValueToTreeNodeDelegate(SetValueToTreeNode_Impl);
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetValueToTreeNodeDelegate, new object[] { tableScope, position, property, value });
            }
        }

        public void SetValueToTreeNode(string tableScope, string position, string property, string value)
        {
            SetValueToTreeNode_Impl(tableScope, position, property, value);
        }
        /// <summary>
        /// Only the position "CURRENTNODE", compared case-insensitively, is handled, and the write
        /// is passed to the tree's SetValueToTree. Any other position, an unresolved scope or a
        /// control that is not a DTSTreeControl does nothing.
        /// </summary>
        private void SetValueToTreeNode_Impl(string tableScope, string position, string property, string value)
        {
            if (!setTargetControls(tableScope, 1))
            {
                return;
            }

            if (!(targetControlsDic[tableScope][0] is DTSTreeControl))
            {
                return;
            }

            DTSTreeControl tree = targetControlsDic[tableScope][0] as DTSTreeControl;

            if (position.ToUpper() == "CURRENTNODE")
            {
                tree.SetValueToTree(property, value);
            }
        }
        /// <summary>
        /// Reads through the tree's GetValueFromTree for "CURRENTNODE" in any case. Returns an
        /// empty string for other positions or when the scope does not resolve to a DTSTreeControl.
        /// </summary>
        public string GetValueFromTreeNode(string tableScope, string position, string property)
        {
            if (!setTargetControls(tableScope, 1))
            {
                return string.Empty;
            }

            string resualt = string.Empty;

            if (!(targetControlsDic[tableScope][0] is DTSTreeControl))
            {
                return string.Empty;
            }

            DTSTreeControl tree = targetControlsDic[tableScope][0] as DTSTreeControl;

            if (position.ToUpper() == "CURRENTNODE")
            {
                resualt = tree.GetValueFromTree(property);
            }

            return resualt;

        }
        /// <summary>
        /// Reads a property, chosen by name, of the grid object picked by position
        /// (case-insensitive): CURRENTCOLUMN is the current cell's column, CURRENTCELL the current
        /// cell, CURRENTROW the current row, SELECTEDROWS each selected row, and FIRSTROW row 0.
        /// When there is no current cell, row or first row, or the property is unknown, the result
        /// is an empty string.
        /// </summary>
        public string GetValueFromTable(string tableScope, string position, string property)
        {
            if (!setTargetControls(tableScope, 1))
            {
                return string.Empty;
            }

            string resualt = string.Empty;

            if (!(targetControlsDic[tableScope][0] is CustomerDataGridView))
            {
                return string.Empty;
            }

            CustomerDataGridView cdgv = targetControlsDic[tableScope][0] as CustomerDataGridView;

            #region 根据position间接指向column或者cell或者行或者multirows

            if (position.ToUpper() == "CURRENTCOLUMN")
            {
                if (cdgv.CurrentCell != null)
                {
                    // For columns only, "FIELD" and "TEXT" are aliases for the column's Name and
                    // HeaderText; they are trimmed and compared case-insensitively. Example: "
                    // text " reads HeaderText.
                    if (property.Trim().ToUpper() == "FIELD")
                    {
                        property = "Name";
                    }
                    else if (property.Trim().ToUpper() == "TEXT")
                    {
                        property = "HeaderText";
                    }

                    DataGridViewColumn column = cdgv.CurrentCell.OwningColumn;

                    if ((propertyInfo = column.GetType().GetProperty(property)) == null)
                    {
                        return string.Empty;
                    }

                    return propertyInfo.GetValue(column, null).ToString();
                }
            }
            else if (position.ToUpper() == "CURRENTCELL")
            {
                if (cdgv.CurrentCell != null)
                {
                    if ((propertyInfo = cdgv.CurrentCell.GetType().GetProperty(property)) == null)
                    {
                        return string.Empty;
                    }

                    // Convert.ToString turns a null property value, such as an empty cell's Value,
                    // into an empty string.
                    return Convert.ToString(propertyInfo.GetValue(cdgv.CurrentCell, null));
                }
            }
            else if (position.ToUpper() == "CURRENTROW")
            {
                if (cdgv.CurrentRow != null)
                {
                    // Row reads use GetValueFromTableRow, so "Height" reads a row property and
                    // "Column.Value" reads a cell in that row.
                    resualt = GetValueFromTableRow(cdgv, cdgv.CurrentRow, property);
                }

                return resualt;
            }
            else if (position.ToLower() == "selectedrows")
            {
                resualt = string.Empty;
                if (cdgv.SelectedRows.Count > 0)
                {
                    // Joins the value of each selected row with "\r\n", in the order of the
                    // SelectedRows collection. The separator is added only when the text so far is
                    // non-empty. Example: values "A" and "B" give "A\r\nB", while "" and "B" give
                    // just "B".
                    foreach (DataGridViewRow row in cdgv.SelectedRows)
                    {
                        if (resualt == string.Empty)
                            resualt = GetValueFromTableRow(cdgv, row, property);
                        else
                        {
                            resualt = resualt + "\r\n" + GetValueFromTableRow(cdgv, row, property);
                        }
                    }
                }
                return resualt;
            }
            else if (position.ToUpper() == "FIRSTROW")
            {
                // FIRSTROW uses the same plain-name and "Column.Property" rules as the row reader,
                // applied to row 0.
                if (cdgv.Rows.Count > 0 && cdgv.Rows[0] != null)
                {
                    string[] properties = property.Split('.');
                    if (properties.Length == 1)
                    {
                        if ((propertyInfo = cdgv.Rows[0].GetType().GetProperty(property)) == null)
                        {
                            return string.Empty;
                        }

                        return propertyInfo.GetValue(cdgv.Rows[0], null).ToString();
                    }
                    else if (properties.Length == 2 && cdgv.Columns.Contains(properties[0]))
                    {
                        DataGridViewCell cell = cdgv.Rows[0].Cells[properties[0]];

                        if ((propertyInfo = cell.GetType().GetProperty(properties[1])) == null)
                        {
                            return string.Empty;
                        }

                        return Convert.ToString(propertyInfo.GetValue(cell, null));
                    }
                }
            }
            #endregion
            return string.Empty;
        }

        /// <summary>
        /// Row reader shared by the CURRENTROW and SELECTEDROWS reads. A one-part name reads the
        /// DataGridViewRow property. A two-part name reads the cell property when the column
        /// exists. Every other shape, and every unknown name, yields an empty string.
        /// </summary>
        private string GetValueFromTableRow(CustomerDataGridView cdgv, DataGridViewRow row, string property)
        {
            string resualt = string.Empty;
            string[] properties = property.Split('.');
            if (properties.Length == 1)
            {
                if ((propertyInfo = row.GetType().GetProperty(property)) == null)
                {
                    return string.Empty;
                }

                return propertyInfo.GetValue(row, null).ToString();
            }
            else if (properties.Length == 2 && cdgv.Columns.Contains(properties[0]))
            {
                DataGridViewCell cell = row.Cells[properties[0]];

                if ((propertyInfo = cell.GetType().GetProperty(properties[1])) == null)
                {
                    return string.Empty;
                }
                resualt = Convert.ToString(propertyInfo.GetValue(cell, null));
                if (resualt != null)
                    return resualt;
                else
                    return string.Empty;
            }

            return string.Empty;

        }
        /// <summary>
        /// Posts SetValueToTable_Impl to the main form's UI thread. The write is skipped when the
        /// main form's handle is not yet created.
        /// </summary>
        public void SetValueToTableAsync(string tableScope, string position, string property, object value)
        {

            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (m_SetValueToTableDelegate == null)
                    m_SetValueToTableDelegate = new SetValueToTableDelegate(SetValueToTable_Impl);
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetValueToTableDelegate, new object[] { tableScope, position, property, value });
            }
        }

        /// <summary>
        /// Synchronous write. It must run on the thread that owns the grid.
        /// </summary>
        public void SetValueToTable(string tableScope, string position, string property, object value)
        {
            SetValueToTable_Impl(tableScope, position, property, value);
        }

        /// <summary>
        /// Writes value by reflection to the object picked by position. It accepts the same
        /// positions as GetValueFromTable except SELECTEDROWS, and there are no FIELD or TEXT
        /// aliases. It returns silently for an unresolved scope, a non-grid control, a missing
        /// current cell or row, or an unknown property. PropertyInfo.SetValue does not convert
        /// types, so a value whose type does not fit the property throws.
        /// </summary>
        private void SetValueToTable_Impl(string tableScope, string position, string property, object value)
        {
            if (!setTargetControls(tableScope, 1))
            {
                return;
            }

            if (!(targetControlsDic[tableScope][0] is CustomerDataGridView))
            {
                return;
            }

            CustomerDataGridView cdgv = targetControlsDic[tableScope][0] as CustomerDataGridView;

            #region 根据position间接指向column或者cell或者行

            if (position.ToUpper() == "CURRENTCOLUMN")
            {
                if (cdgv.CurrentCell != null)
                {
                    DataGridViewColumn column = cdgv.CurrentCell.OwningColumn;

                    if ((propertyInfo = column.GetType().GetProperty(property)) == null)
                    {
                        return;
                    }

                    propertyInfo.SetValue(column, value, null);

                }
            }
            else if (position.ToUpper() == "CURRENTCELL")
            {
                if (cdgv.CurrentCell != null)
                {
                    if ((propertyInfo = cdgv.CurrentCell.GetType().GetProperty(property)) == null)
                    {
                        return;
                    }

                    propertyInfo.SetValue(cdgv.CurrentCell, value, null);
                }
            }
            else if (position.ToUpper() == "CURRENTROW")
            {
                if (cdgv.CurrentRow != null)
                {
                    string[] properties = property.Split('.');
                    if (properties.Length == 1)
                    {
                        if ((propertyInfo = cdgv.CurrentRow.GetType().GetProperty(property)) == null)
                        {
                            return;
                        }

                        // Example: property "Height" sets the current row's Height. Property
                        // "Name.Value" with value "X" sets the Value of the current row's cell in
                        // column Name.
                        propertyInfo.SetValue(cdgv.CurrentRow, value, null);
                    }
                    else if (properties.Length == 2 && cdgv.Columns.Contains(properties[0]))
                    {
                        DataGridViewCell cell = cdgv.CurrentRow.Cells[properties[0]];

                        if ((propertyInfo = cell.GetType().GetProperty(properties[1])) == null)
                        {
                            return;
                        }

                        propertyInfo.SetValue(cell, value, null);
                    }
                }
            }
            else if (position.ToUpper() == "FIRSTROW")
            {
                if (cdgv.Rows.Count > 0 && cdgv.Rows[0] != null)
                {
                    string[] properties = property.Split('.');
                    if (properties.Length == 1)
                    {
                        if ((propertyInfo = cdgv.Rows[0].GetType().GetProperty(property)) == null)
                        {
                            return;
                        }

                        propertyInfo.SetValue(cdgv.Rows[0], value, null);
                    }
                    else if (properties.Length == 2 && cdgv.Columns.Contains(properties[0]))
                    {
                        DataGridViewCell cell = cdgv.Rows[0].Cells[properties[0]];

                        if ((propertyInfo = cell.GetType().GetProperty(properties[1])) == null)
                        {
                            return;
                        }

                        propertyInfo.SetValue(cell, value, null);
                    }
                }
            }
            #endregion
        }

        public void SetValueToInputTable(string tableScope, string position, string property, object value)
        {
            SetValueToInputTable_Impl(tableScope,position,property,value);
        }
        /// <summary>
        /// Same position and property rules as SetValueToTable_Impl. It also accepts a
        /// CustomerInputTable, and both accepted types are handled through BaseDGV.
        /// </summary>
        private void SetValueToInputTable_Impl(string tableScope, string position, string property, object value)
        {
            if (!setTargetControls(tableScope, 1))
            {
                return;
            }

            if (!(targetControlsDic[tableScope][0] is CustomerDataGridView) && !(targetControlsDic[tableScope][0] is CustomerInputTable))
            {
                return;
            }

            BaseDGV input = targetControlsDic[tableScope][0] as BaseDGV;

            #region 根据position间接指向column或者cell或者行

            if (position.ToUpper() == "CURRENTCOLUMN")
            {
                if (input.CurrentCell != null)
                {
                    DataGridViewColumn column = input.CurrentCell.OwningColumn;

                    if ((propertyInfo = column.GetType().GetProperty(property)) == null)
                    {
                        return;
                    }

                    propertyInfo.SetValue(column, value, null);

                }
            }
            else if (position.ToUpper() == "CURRENTCELL")
            {
                if (input.CurrentCell != null)
                {
                    if ((propertyInfo = input.CurrentCell.GetType().GetProperty(property)) == null)
                    {
                        return;
                    }

                    propertyInfo.SetValue(input.CurrentCell, value, null);
                }
            }
            else if (position.ToUpper() == "CURRENTROW")
            {
                if (input.CurrentRow != null)
                {
                    string[] properties = property.Split('.');
                    if (properties.Length == 1)
                    {
                        if ((propertyInfo = input.CurrentRow.GetType().GetProperty(property)) == null)
                        {
                            return;
                        }

                        propertyInfo.SetValue(input.CurrentRow, value, null);
                    }
                    else if (properties.Length == 2 && input.Columns.Contains(properties[0]))
                    {
                        DataGridViewCell cell = input.CurrentRow.Cells[properties[0]];

                        if ((propertyInfo = cell.GetType().GetProperty(properties[1])) == null)
                        {
                            return;
                        }

                        propertyInfo.SetValue(cell, value, null);
                    }
                }
            }
            else if (position.ToUpper() == "FIRSTROW")
            {
                if (input.Rows.Count > 0 && input.Rows[0] != null)
                {
                    string[] properties = property.Split('.');
                    if (properties.Length == 1)
                    {
                        if ((propertyInfo = input.Rows[0].GetType().GetProperty(property)) == null)
                        {
                            return;
                        }

                        propertyInfo.SetValue(input.Rows[0], value, null);
                    }
                    else if (properties.Length == 2 && input.Columns.Contains(properties[0]))
                    {
                        DataGridViewCell cell = input.Rows[0].Cells[properties[0]];

                        if ((propertyInfo = cell.GetType().GetProperty(properties[1])) == null)
                        {
                            return;
                        }

                        propertyInfo.SetValue(cell, value, null);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns a Lua table {Count = n, Data = rows}. Each rows entry holds one grid row,
        /// skipping the new-row placeholder, as "Col=value" pairs joined by ';' over all columns.
        /// Example: rows A=1,B=2 and A=3,B=(null) give Data[0]="A=1;B=2", Data[1]="A=3;B=" and
        /// Count=2. Names and values are written as they are, with no escaping of ';' or '='.
        /// </summary>
        public LuaTable GetValueFromInputTable(string tableScope)
        {
            // NewTable creates the global names "InputTable" and "InputTableRows" in the shared
            // Lua state and GetTable reads them back. The lock keeps another caller from replacing
            // those globals between the two steps.
            lock (BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                lua.NewTable("InputTable");
                LuaTable input = lua.GetTable("InputTable");

                if (!setTargetControls(tableScope, 1))
                {
                    return input;
                }

                if (!(targetControlsDic[tableScope][0] is CustomerInputTable))
                {
                    return input;
                }

                CustomerInputTable cit = targetControlsDic[tableScope][0] as CustomerInputTable;

                int count = 0;

                StringBuilder sb = new StringBuilder();
                lua.NewTable("InputTableRows");
                LuaTable rows = lua.GetTable("InputTableRows");

                for (int i = 0; i < cit.Rows.Count; i++)
                {
                    if (!cit.Rows[i].IsNewRow)
                    {
                        foreach (DataGridViewColumn cloumn in cit.Columns)
                        {
                            if (sb.Length > 0)
                                sb.Append(";");
                            // A null cell value is written as an empty string.
                            sb.AppendFormat("{0}={1}", cloumn.Name, Convert.ToString(cit.Rows[i].Cells[cloumn.Name].Value));
                        }
                        // Data is filled from key 0, so Lua code should loop from 0 to Count-1
                        // rather than use ipairs, which starts at 1.
                        rows[count] = sb.ToString();
                        sb.Remove(0, sb.Length);
                        count++;
                    }
                }

                input["Count"] = count;
                input["Data"] = rows;

                return input;
            }
        }


        /// <summary>
        /// Same output shape as GetValueFromInputTable, but read from the input table's DataSource.
        /// When that source is a DataView, its underlying Table is read, so every table row is
        /// listed whatever the view's filter or sort. When no DataSource is set, the empty rows
        /// table is returned instead of the wrapper, so it has no Count field.
        /// </summary>
        public LuaTable GetValueFromInputTableDataSource(string tableScope)
        {
            lock (BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                lua.NewTable("InputTable");
                LuaTable input = lua.GetTable("InputTable");

                if (!setTargetControls(tableScope, 1))
                {
                    return input;
                }

                if (!(targetControlsDic[tableScope][0] is CustomerInputTable))
                {
                    return input;
                }

                CustomerInputTable cit = targetControlsDic[tableScope][0] as CustomerInputTable;

                int count = 0;

                StringBuilder sb = new StringBuilder();
                lua.NewTable("InputTableRows");
                LuaTable rows = lua.GetTable("InputTableRows");

                DataTable dt = null;

                if (cit.DataSource == null)
                {
                    return rows;
                }

                if (cit.DataSource is DataView)
                {
                    dt = (cit.DataSource as DataView).Table;
                }
                else
                {
                    // Any DataSource other than a DataView or DataTable makes this cast throw
                    // InvalidCastException.
                    dt = (DataTable)cit.DataSource;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    foreach (DataColumn cloumn in dt.Columns)
                    {
                        if (sb.Length > 0)
                            sb.Append(";");
                        // DBNull.ToString() gives an empty string, so an unset field is written as
                        // "Col=".
                        sb.AppendFormat("{0}={1}", cloumn.ColumnName, dt.Rows[i][cloumn.ColumnName].ToString());
                    }
                    rows[count] = sb.ToString();
                    sb.Remove(0, sb.Length);
                    count++;
                }

                input["Count"] = count;
                input["Data"] = rows;

                return input;
            }
        }
        #region 获取控件及相关成员

        /// <summary>
        /// 先检查控件是否存在然后再检查控件是否存在指定的属性，如果都存在则返回属性。
        /// </summary>
        /// <param name="control"></param>
        /// <param name="name"></param>
        /// <returns></returns>

        private PropertyInfo GetPropertyInfo(ref Control control, string name)
        {
            // Looks up name on the control's runtime type. If the property is missing and the
            // type's full name contains "customermsgremindwb" in any case, the control is replaced
            // through ref with its first WebBrowser child and the lookup is repeated on it.
            // Returns null if the property is still missing.
            PropertyInfo info = control.GetType().GetProperty(name);

            if (info != null)
                return info;

            #region 说明对象不是控件，尝试将控件转换为webbrowser
            if (control.GetType().FullName.ToLower().IndexOf("customermsgremindwb") >= 0)
            {
                foreach (Control wbControl in control.Controls)
                {
                    if (wbControl is WebBrowser)
                    {
                        control = wbControl;
                        break;
                    }
                }
            }
            #endregion

            return control.GetType().GetProperty(name);
        }
        /// <summary>
        /// 根据指定的窗体获取窗体的属性，并且不需要检查。
        /// </summary>
        /// <param name="form">指定的窗体</param>
        /// <param name="name">指定的属性名称</param>
        /// <returns></returns> 
        private PropertyInfo GetPropertyInfo(Form form, string name)
        {
            // Plain lookup on the form's runtime type. Returns null when the property is absent.
            PropertyInfo info = form.GetType().GetProperty(name);

            return info;
        }

        /// <summary>
        /// Same reflection lookup for a ToolStripItem, which is not a Control and so cannot go
        /// through the Control overload.
        /// </summary>
        private PropertyInfo GetToolStripItemPropertyInfo(ToolStripItem item, string name)
        {
            return item.GetType().GetProperty(name);
        }

        #endregion
        #region 设置目标控件集合

        /// <summary>
        /// 根据目标域获取目标控件，并存入目标控件集合
        /// </summary>
        /// <param name="targetScope">目标域</param>
        /// <param name="flag">最前层查找域对象</param>
        /// <returns>是否找到目标控件</returns>
        private bool setTargetControls(string targetScope, int flag)
        {
            // Resolves a scope string, caches the result in targetControlsDic under the full
            // string and reports success. "WS" is the form of dialog workspace WS. "sub:WS.Panel"
            // is getSubPanel(WS, Panel) with no control name. "Form.Ctl" is control Ctl in every
            // form registered under Form in the current dialog workspace. "WS.Panel.Ctl" is Ctl
            // inside that sub-panel. Four or more parts return false.
            if (targetScope == null)
                return false;
            string textScope1 = null;
            string textScope2 = null;
            string textScope3 = null;
            string targetControlName = null;
            string[] parent1SubScopes = targetScope.Split('.');
            switch (parent1SubScopes.Length)
            {
                case 1:
                    textScope1 = parent1SubScopes[0];
                    break;
                case 2:
                    string scope = parent1SubScopes[0];
                    string[] parent1 = scope.Split(':');
                    // A two-part scope means a sub-panel only when its first part is exactly
                    // "sub:name" (the "sub" prefix in any case). Example: "SUB:Main.Left" is a
                    // sub-panel, while "Orders.Grid" is form Orders and control Grid.
                    if (parent1 != null && parent1.Length == 2 && parent1[0].ToLower() == "sub")
                    {
                        textScope1 = parent1[1];
                        textScope2 = parent1SubScopes[1];
                    }
                    else
                    {
                        textScope3 = parent1SubScopes[0];
                        targetControlName = parent1SubScopes[1];
                    }

                    break;

                case 3:
                    textScope1 = parent1SubScopes[0];
                    textScope2 = parent1SubScopes[1];
                    targetControlName = parent1SubScopes[2];
                    break;
                default:
                    return false;

            }
            if ((textScope1 != null) && (textScope2 == null) && (textScope3 == null) && (targetControlName == null))
            {
                // A cached scope is answered without checking again that its control still exists.
                if (targetControlsDic.ContainsKey(targetScope))
                {
                    return true;
                }
                else
                {
                    foreach (DialogWorkSpace dws in BaseForm.GetSystemDataHandler(guid).DicDialogWorkSpace.Values)
                    {
                        if (dws.WorkSpaceID == textScope1)
                        {
                            // With flag 1, the only value passed by the callers shown, a workspace
                            // counts only if its Guid equals this instance's guid. Other flags
                            // accept the first workspace with a matching WorkSpaceID.
                            if (flag == 1)
                            {
                                if (dws.Guid == guid)
                                {
                                    targetControl = dws.FormInstance;
                                    List<Control> list = new List<Control>();
                                    list.Add(targetControl);
                                    targetControlsDic.Add(targetScope, list);
                                    return true;
                                }
                            }
                            else
                            {
                                targetControl = dws.FormInstance;
                                List<Control> list = new List<Control>();
                                list.Add(targetControl);
                                targetControlsDic.Add(targetScope, list);
                                return true;
                            }
                        }
                    }
                    // No workspace with that ID, or none owned by this guid under flag 1, means
                    // the scope is not found.
                    return false;
                }
            }

            // Sub-panel and three-part scopes come here. The panel is kept in the subPanel field,
            // and getTargetControl then searches inside it for the control name.
            if (textScope3 == null)
            {
                if (targetControlsDic.ContainsKey(targetScope))
                {
                    return true;
                }
                if (textScope1 != null)
                {
                    if ((subPanel = getSubPanel(textScope1, textScope2, flag)) == null)
                    {
                        return false;
                    }
                }

                if ((targetControl = getTargetControl(subPanel, targetControlName)) == null)
                {
                    return false;
                }

                List<Control> list = new List<Control>();

                list.Add(targetControl);

                targetControlsDic.Add(targetScope, list);

                return true;
            }
            else
            {

                // Each form-qualified lookup empties the whole cache first. These scopes are
                // therefore resolved again on every call, and all other cached scopes are dropped
                // too. Lists already taken from the dictionary stay usable.
                targetControlsDic.Clear();

                DialogWorkSpace dialogWorkSpace = BaseForm.GetDialogWorkSpace(guid);
                if (dialogWorkSpace == null)
                {
                    return false;

                }

                // textScope3 must be a key of the workspace's DicLuaDealWithForm. Otherwise
                // nothing is cached and false is returned.
                if (!dialogWorkSpace.DicLuaDealWithForm.ContainsKey(textScope3))
                {
                    return false;
                }
                List<Control> controlLuaDeal = dialogWorkSpace.GetLuaDealWithForm(textScope3);
                List<Control> controlsLuaDeal = new List<Control>();

                foreach (Control control in controlLuaDeal)
                {
                    // Forms without a control of that name add nothing to the list.
                    if ((targetControl = getTargetControl(control, targetControlName)) != null)
                    {
                        controlsLuaDeal.Add(targetControl);
                    }
                }

                // Several matching forms give several controls. Callers use only [0]. If nothing
                // matched, the list is empty and false is returned.
                targetControlsDic.Add(targetScope, controlsLuaDeal);

                return controlsLuaDeal.Count > 0;

            }
        }
        #endregion

        #endregion
    }
}
