/*
 * Gives Lua scripts access to the WinForms controls of a workspace named by uniqueKeyCode. Each
 * public method first resolves a scope string with setTargetControls. It then reads the resulting
 * list from allTargetControlsDic[uniqueKeyCode][scope] and works on those controls by reflection,
 * turning script text into property values and back. The property setters for controls and parent
 * forms and the tab helpers act on every control in the scope; the getters and the grid, tree and
 * web helpers use only its first control, checked against the expected type. The fields
 * propertyInfo, targetControl, dataTable and parentForm are overwritten by each call, and
 * SetValueToTableByWSIDAsync moves grid writes onto the main form's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using log4net;

namespace SMLibrary.SMGui.Utils
{
    /// <summary>
    /// LuaTools支持wsid
    /// </summary>
    public partial class LuaTools
    {
        #region

        #region 工具
        /// <summary>
        /// Sets one property on every control in targetScope, converting the text by the property's
        /// type: bool, Color, Font, Size, Point, decimal, DateTime, DockStyle, double, int,
        /// ComboBox items, otherwise the raw string. It returns false at the first control that
        /// lacks the property or rejects the value, and controls earlier in the list keep their new
        /// value. Example: in a scope of three controls where the second has no such property, the
        /// first is updated, false is returned and the third is untouched.
        /// </summary>
        private bool SetPropertyByWSID_Impl(string targetScope, string property, string value, string uniqueKeyCode)
        {
            // Conversion failures raise exceptions, and the catch below turns them into false.
            // Examples are Convert.ToInt32("abc"), an unknown DockStyle name, or a string set on a
            // property of another type.
            try
            {
                // setTargetControls must succeed before the dictionary entry for this workspace
                // and scope is read below.
                if (!this.setTargetControls(targetScope, uniqueKeyCode))
                {
                    return false;
                }
                foreach (System.Windows.Forms.Control control in this.allTargetControlsDic[uniqueKeyCode][targetScope])
                {
                    System.Windows.Forms.Control t = control;
                    // t goes by ref, so the object read and written below is whatever control
                    // GetPropertyInfo leaves in t.
                    if ((this.propertyInfo = this.GetPropertyInfo(ref t, property)) == null)
                    {
                        return false;
                    }
                    if (this.propertyInfo.PropertyType == typeof(bool))
                    {
                        // The match ignores case, so "true", "True" and "TRUE" all set true. Any
                        // other text, such as "1" or "yes", stops the loop with false.
                        if (value.ToUpper() == "TRUE")
                        {
                            this.propertyInfo.SetValue(t, true, null);
                        }
                        else if (value.ToUpper() == "FALSE")
                        {
                            this.propertyInfo.SetValue(t, false, null);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (this.propertyInfo.PropertyType == typeof(System.Drawing.Color))
                    {
                        // Color text is turned into a Color by ColorHandler.GetColor, so the
                        // accepted formats are whatever that helper reads.
                        System.Drawing.Color color = StrategyMonitor.SMGui.Common.ColorHandler.GetColor(value);
                        this.propertyInfo.SetValue(t, color, null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(System.Drawing.Font))
                    {
                        // FontConverter reads the usual font text form, such as "Arial, 9pt".
                        System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
                        this.propertyInfo.SetValue(t, fontConverter.ConvertFromString(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(System.Drawing.Size))
                    {
                        // Size text is "width,height"; with "120, 30" the two parts trim to 120
                        // and 30.
                        string[] sizeParts = value.Split(new char[]
				        {
					        ','
				        });
                        // Exactly one comma is required, so "10" or "1,2,3" return false.
                        if (sizeParts.Length != 2)
                        {
                            return false;
                        }
                        int width;
                        // The TryParse results are ignored, so a part that is not an integer
                        // becomes 0: "abc,30" gives Size(0,30).
                        int.TryParse(sizeParts[0].Trim(), out width);
                        int height;
                        int.TryParse(sizeParts[1].Trim(), out height);
                        System.Drawing.Size parsedSize = new System.Drawing.Size(width, height);
                        this.propertyInfo.SetValue(t, parsedSize, null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(System.Drawing.Point))
                    {
                        // Point uses the same "x,y" form and parsing as Size. "15, -4" gives
                        // Point(15,-4), and a non-numeric part becomes 0.
                        string[] pointParts = value.Split(new char[]
				        {
					        ','
				        });
                        if (pointParts.Length != 2)
                        {
                            return false;
                        }
                        int x;
                        int.TryParse(pointParts[0].Trim(), out x);
                        int y;
                        int.TryParse(pointParts[1].Trim(), out y);
                        System.Drawing.Point parsedPoint = new System.Drawing.Point(x, y);
                        this.propertyInfo.SetValue(t, parsedPoint, null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(decimal))
                    {
                        // Convert.ToDecimal parses with the current culture, and text it cannot
                        // read throws, so the method returns false through the catch. The
                        // DateTime, double and int branches below behave the same way.
                        this.propertyInfo.SetValue(t, Convert.ToDecimal(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(DateTime))
                    {
                        this.propertyInfo.SetValue(t, Convert.ToDateTime(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(System.Windows.Forms.DockStyle))
                    {
                        // Enum.Parse takes a member name in its exact case, such as "Fill" or
                        // "Top", and also accepts a numeric string.
                        this.propertyInfo.SetValue(t, (System.Windows.Forms.DockStyle)System.Enum.Parse(typeof(System.Windows.Forms.DockStyle), value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(double))
                    {
                        this.propertyInfo.SetValue(t, Convert.ToDouble(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(int))
                    {
                        this.propertyInfo.SetValue(t, Convert.ToInt32(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(ComboBox.ObjectCollection))
                    {
                        // ComboBox item lists are filled by SetObjectCollectionValue from the
                        // text, not by assigning the property.
                        SetObjectCollectionValue(t, this.propertyInfo, value);
                    }
                    else
                    {
                        // Any other property receives the string itself; if that property is not
                        // string-typed, reflection throws and false is returned.
                        this.propertyInfo.SetValue(t, value, null);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed, so the caller sees only false.
                log.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the text form of one property of the first control in targetScope. It returns an
        /// empty string when the scope cannot be resolved, when it is empty, or when the control
        /// has no such public property. Unlike the setter, it looks the property up directly on the
        /// control's type, and exceptions are not caught here.
        /// </summary>
        public string GetPropertyByWSID(string targetScope, string property, string uniqueKeyCode)
        {
            if (!this.setTargetControls(targetScope, uniqueKeyCode))
            {
                return string.Empty;
            }
            // An empty scope list would make the [0] index below throw, so the count is checked
            // first.
            if (this.allTargetControlsDic[uniqueKeyCode][targetScope].Count <= 0)
            {
                return string.Empty;
            }
            this.targetControl = this.allTargetControlsDic[uniqueKeyCode][targetScope][0];
            // GetProperty matches a public property name in its exact case on the control's
            // runtime type.
            if ((this.propertyInfo = this.targetControl.GetType().GetProperty(property)) == null)
            {
                return string.Empty;
            }
            object value = this.propertyInfo.GetValue(this.targetControl, null);
            if (this.propertyInfo.PropertyType == typeof(System.Drawing.Color))
            {
                // Color values are formatted by ColorHandler.WriteColor.
                return StrategyMonitor.SMGui.Common.ColorHandler.WriteColor((System.Drawing.Color)value);
            }
            if (this.propertyInfo.PropertyType == typeof(System.Drawing.Font))
            {
                System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
                return fontConverter.ConvertToString(value);
            }
            if (this.propertyInfo.PropertyType == typeof(System.Drawing.Size))
            {
                System.Drawing.Size size = (System.Drawing.Size)value;
                // Size comes back as "width,height", for example "120,30", the same form
                // SetPropertyByWSID_Impl parses.
                return size.Width + "," + size.Height;
            }
            if (this.propertyInfo.PropertyType == typeof(ComboBox.ObjectCollection))
            {
                // Item lists are formatted by GetObjectCollectionValue.
                return GetObjectCollectionValue(this.targetControl, propertyInfo);
            }
            // Other types give an empty string for null and ToString otherwise. Point is not
            // special-cased here, so it returns Point.ToString text such as "{X=15,Y=-4}" rather
            // than the "x,y" form the setter reads.
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString();
        }

        /// <summary>
        /// Shows a tab page by name on every DTSTabControl in targetScope; other kinds of control
        /// in the scope are skipped.
        /// </summary>
        public void ShowTabPageByNameByWSID(string targetScope, string name, string uniqueKeyCode)
        {
            if (!this.setTargetControls(targetScope, uniqueKeyCode))
            {
                return;
            }
            // The key check guards the dictionary lookup in the loop below.
            if (!this.allTargetControlsDic[uniqueKeyCode].ContainsKey(targetScope))
            {
                return;
            }
            foreach (System.Windows.Forms.Control control in this.allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                if (control != null && control is StrategyMonitor.SMGui.CustomerControls.DTSTabControl)
                {
                    (control as StrategyMonitor.SMGui.CustomerControls.DTSTabControl).ShowTabPages(name);
                }
            }
        }

        /// <summary>
        /// Same as the name form, but selects the tab page by its index on each DTSTabControl in
        /// the scope.
        /// </summary>
        public void ShowTabPageByIndexByWSID(string targetScope, int index, string uniqueKeyCode)
        {
            if (!this.setTargetControls(targetScope, uniqueKeyCode))
            {
                return;
            }
            if (!this.allTargetControlsDic[uniqueKeyCode].ContainsKey(targetScope))
            {
                return;
            }
            foreach (System.Windows.Forms.Control control in this.allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                if (control != null && control is StrategyMonitor.SMGui.CustomerControls.DTSTabControl)
                {
                    (control as StrategyMonitor.SMGui.CustomerControls.DTSTabControl).ShowTabPages(index);
                }
            }
        }
        #region 表格控件
        /// <summary>
        /// 设置表格datasource集合
        /// </summary>
        public bool SetDataSourceFromTableByWSID(string targetScope, string tableScope, string filter, string valueMember, string displayMember, string uniqueKeyCode)
        {
            // Copies the visible rows of the grid found in tableScope into this.dataTable. It then
            // binds that table to the first control of targetScope, using the given value and
            // display columns. Both member names are required; a null one returns false before any
            // lookup.
            if (valueMember == null || displayMember == null)
            {
                return false;
            }
            if (!this.setTargetControls(targetScope, uniqueKeyCode))
            {
                return false;
            }
            List<Control> targetControls = this.allTargetControlsDic[uniqueKeyCode][targetScope];
            // tableScope is resolved here as well, so it is present in the workspace dictionary.
            if (!this.setTargetControls(tableScope, uniqueKeyCode))
            {
                return false;
            }
            // Only the first control of tableScope is used, and it must be a CustomerDataGridView.
            if (!(this.allTargetControlsDic[uniqueKeyCode][tableScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView))
            {
                return false;
            }

            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView dgv = this.allTargetControlsDic[uniqueKeyCode][tableScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;

            // Both names must be grid column names, not header texts; otherwise false is returned
            // and the target is left unchanged.
            if (!dgv.Columns.Contains(valueMember) || !dgv.Columns.Contains(displayMember))
            {
                return false;
            }

            // The table is built on every call, so its columns come from this call's grid. The
            // value column is added even when it is hidden in the grid.
            this.dataTable = null;
            if (this.dataTable == null)
            {
                this.dataTable = new System.Data.DataTable();
                // Columns added by name alone get the default string type, so values copied into
                // them are held in string columns.
                foreach (DataGridViewColumn dgvcol in dgv.Columns)
                {
                    if (dgvcol.Visible || dgvcol.Name == valueMember)
                    {
                        this.dataTable.Columns.Add(dgvcol.Name);
                    }
                }

                // Making the value column the primary key lets Rows.Contains below find a key that
                // was already copied.
                this.dataTable.PrimaryKey = new DataColumn[1] { this.dataTable.Columns[valueMember] };
            }

            #region datatable添加数据
            // Clear empties the rows but keeps the columns and the key.
            this.dataTable.Clear();
            foreach (DataGridViewRow rowInfo in dgv.Rows)
            {
                // Hidden grid rows are skipped, and a key already copied is not added again. Grid
                // rows with keys A, B, A give table rows A and B, and the first A's values win.
                if (rowInfo.Visible && !this.dataTable.Rows.Contains(rowInfo.Cells[valueMember].Value))
                {
                    DataRow newRow = this.dataTable.NewRow();

                    foreach (DataGridViewCell cellInfo in rowInfo.Cells)
                    {
                        // Cells of columns that are hidden, other than the value column, are left
                        // empty in the new row.
                        if ((cellInfo.Visible || cellInfo.OwningColumn.Name == valueMember) && this.dataTable.Columns.Contains(cellInfo.OwningColumn.Name))
                        {
                            newRow[cellInfo.OwningColumn.Name] = cellInfo.Value;
                        }
                    }
                    this.dataTable.Rows.Add(newRow);
                }
            }
            #endregion

            // The first control of targetScope receives the binding.
            this.targetControl = targetControls[0];
            // If the target has no DataSource property, nothing is bound, yet the method still
            // returns true.
            if ((this.propertyInfo = this.GetPropertyInfo(ref this.targetControl, "DataSource")) != null)
            {
                this.propertyInfo.GetValue(this.targetControl, null);

                if (filter != null)
                {
                    // The filter uses DataView.RowFilter syntax, such as "Code LIKE 'A%'". It is
                    // set on the table's DefaultView, and the table itself is what is assigned to
                    // DataSource.
                    DataView dv = this.dataTable.DefaultView;
                    dv.RowFilter = filter;
                    this.propertyInfo.SetValue(this.targetControl, dv.Table, null);
                }
                else
                {
                    this.propertyInfo.SetValue(this.targetControl, this.dataTable, null);
                }

                // DataSource is assigned before DisplayMember and ValueMember. The target must
                // expose public properties with both of these names.
                this.targetControl.GetType().GetProperty("DisplayMember").SetValue(this.targetControl, displayMember, null);
                this.targetControl.GetType().GetProperty("ValueMember").SetValue(this.targetControl, valueMember, null);
            }
            return true;
        }

        /// <summary>
        /// 添加表格数据
        /// </summary>
        public bool AddDataSourceRowByWSID(string targetScope, string key, string value, string uniqueKeyCode)
        {
            // Appends one row to the DataTable bound as the DataSource of the first control in
            // targetScope: key goes into the value column and value into the display column.
            if (!this.setTargetControls(targetScope, uniqueKeyCode))
            {
                return false;
            }
            this.targetControl = this.allTargetControlsDic[uniqueKeyCode][targetScope][0];
            if ((this.propertyInfo = this.GetPropertyInfo(ref this.targetControl, "DataSource")) != null)
            {
                object dataSource = this.propertyInfo.GetValue(this.targetControl, null);
                // A DataSource that is not a DataTable is left alone, and the method still returns
                // true.
                if (dataSource is System.Data.DataTable)
                {
                    System.Data.DataTable dt = dataSource as System.Data.DataTable;

                    DataRow newDataRow = dt.NewRow();
                    // The column names come from the control's DisplayMember and ValueMember, so
                    // the table needs both columns, as one built by SetDataSourceFromTableByWSID
                    // has. In such a table the value column is the primary key, so a key already
                    // present makes Rows.Add throw, and this method does not catch it.
                    string displayMember = this.targetControl.GetType().GetProperty("DisplayMember").GetValue(this.targetControl, null).ToString();
                    string valueMember = this.targetControl.GetType().GetProperty("ValueMember").GetValue(this.targetControl, null).ToString();
                    newDataRow[valueMember] = key;
                    newDataRow[displayMember] = value;
                    dt.Rows.Add(newDataRow);
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 移除表格数据
        /// </summary>
        public bool RemoveDataSourceRowByWSID(string targetScope, string key, string value, string uniqueKeyCode)
        {
            // Removes the first matching row from the DataTable bound as the DataSource of the
            // first control in targetScope.
            if (!this.setTargetControls(targetScope, uniqueKeyCode))
            {
                return false;
            }
            // At least one of key and value must be given.
            if (key == null && value == null)
            {
                return false;
            }

            // result stays true when no row matches or the DataSource is not a DataTable, so a
            // true result does not prove that a row was removed.
            bool result = true;
            this.targetControl = this.allTargetControlsDic[uniqueKeyCode][targetScope][0];
            if ((this.propertyInfo = this.GetPropertyInfo(ref this.targetControl, "DataSource")) != null)
            {
                object dataSource = this.propertyInfo.GetValue(this.targetControl, null);
                if (dataSource is System.Data.DataTable)
                {
                    System.Data.DataTable dt = dataSource as System.Data.DataTable;

                    string displayMember = this.targetControl.GetType().GetProperty("DisplayMember").GetValue(this.targetControl, null).ToString();
                    string valueMember = this.targetControl.GetType().GetProperty("ValueMember").GetValue(this.targetControl, null).ToString();
                    // There are three modes. With both given, both columns must match; with only
                    // key, the value column is matched; with only value, the display column is
                    // matched. Matching compares ToString text, so a DBNull cell compares as an
                    // empty string.
                    if (key != null && value != null)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            if (row[valueMember].ToString() == key && row[displayMember].ToString() == value)
                            {
                                // Returning right after Remove means the foreach never advances
                                // over the changed collection. It also means only the first
                                // matching row is removed when several match.
                                dt.Rows.Remove(row);
                                return true;
                            }
                        }
                    }
                    else if (key != null)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            if (row[valueMember].ToString() == key)
                            {
                                dt.Rows.Remove(row);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            if (row[displayMember].ToString() == value)
                            {
                                dt.Rows.Remove(row);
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

            return result;
        }

        /// <summary>
        /// 移除选中行
        /// </summary>
        public void RemoveSelectedRowsByWSID(string targetScope, string uniqueKeyCode)
        {
            // Deletes the selected rows through CustomerDataGridView.RemoveSelectedRows. Only the
            // first control of targetScope is used, and it must be that grid type.
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return;
            }

            if (!(this.allTargetControlsDic[uniqueKeyCode][targetScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView))
            {
                return;
            }
            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView dgv = this.allTargetControlsDic[uniqueKeyCode][targetScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;
            dgv.RemoveSelectedRows();
        }

        /// <summary>
        /// 添加新行
        /// </summary>
        public void InsertRowToTableByWSID(string targetScope, object lt, string uniqueKeyCode)
        {
            // Adds a row to the grid of targetScope from the Lua table. The table is first handed
            // to the grid, then to DisposeLuaTable, in that order.
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return;
            }

            if (!(this.allTargetControlsDic[uniqueKeyCode][targetScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView))
            {
                return;
            }
            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView dgv = this.allTargetControlsDic[uniqueKeyCode][targetScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;
            dgv.InsertRowFromLuaTable(lt as LuaInterface.LuaTable);

            // Free memory
            DisposeLuaTable(lt as LuaInterface.LuaTable);
        }

        /// <summary>
        /// 返回表格行数
        /// </summary>
        public int GetTableRowsCountByWSID(string tableScope, string uniqueKeyCode)
        {
            // Rows.Count counts every row of the grid, hidden ones included. 0 is also returned
            // when the scope cannot be resolved or the first control is not a
            // CustomerDataGridView, so 0 alone does not tell these cases apart.
            if (!this.setTargetControls(tableScope, uniqueKeyCode))
            {
                return 0;
            }
            if (!(this.allTargetControlsDic[uniqueKeyCode][tableScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView))
            {
                return 0;
            }
            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView dgv = this.allTargetControlsDic[uniqueKeyCode][tableScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;

            return dgv.Rows.Count;
        }

        /// <summary>
        /// 根据行号和属性名返属性值
        /// </summary>
        public string GetValueFromTableByRowIndexByWSID(string tableScope, int index, string property, string uniqueKeyCode)
        {
            // Reads one value from the grid row at index. property is either a row property name,
            // such as "Index", or "Column.Property", such as "Price.Value" for that column's cell.
            // Any other form, an unknown column, or an index past the last row gives an empty
            // string.
            if (!this.setTargetControls(tableScope, uniqueKeyCode))
            {
                return string.Empty;
            }
            if (!(this.allTargetControlsDic[uniqueKeyCode][tableScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView))
            {
                return string.Empty;
            }
            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView dgv = this.allTargetControlsDic[uniqueKeyCode][tableScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;

            // With 3 rows, indexes 0, 1 and 2 pass this check, while 3 falls through to an empty
            // string.
            if (dgv.Rows.Count >= (index + 1))
            {
                DataGridViewRow rowInfo = dgv.Rows[index];

                // "Price.Value" splits into "Price" and "Value"; "a.b.c" has three parts and
                // matches neither branch.
                string[] propertyArray = property.Split('.');

                if (propertyArray.Length == 1)
                {
                    if ((this.propertyInfo = rowInfo.GetType().GetProperty(property)) == null)
                    {
                        return string.Empty;
                    }
                    // A property whose value is null gives an empty string. A row or cell Value
                    // that is unset is one example.
                    return Convert.ToString(this.propertyInfo.GetValue(rowInfo, null));
                }
                else if (propertyArray.Length == 2 && dgv.Columns.Contains(propertyArray[0]))
                {
                    DataGridViewCell cellInfo = rowInfo.Cells[propertyArray[0]];
                    if ((this.propertyInfo = cellInfo.GetType().GetProperty(propertyArray[1])) == null)
                    {
                        return string.Empty;
                    }
                    return Convert.ToString(this.propertyInfo.GetValue(cellInfo, null));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 远程方法调用Web控件的JavaScript137
        /// </summary>
        public object InvokeJavaScriptByWSID(string webScope, string scriptName, LuaInterface.LuaTable lt, string uniqueKeyCode)
        {
            // Calls the named script in the web control of webScope, passing the Lua table, and
            // returns that call's result. It returns null when the scope or control type does not
            // fit, which the caller cannot tell apart from a null result.
            if (!this.setTargetControls(webScope, uniqueKeyCode))
            {
                return null;
            }
            if (!(this.allTargetControlsDic[uniqueKeyCode][webScope][0] is LuaFrameWork.SMGui.CustomerControls.DTSWebControl))
            {
                return null;
            }
            LuaFrameWork.SMGui.CustomerControls.DTSWebControl web = this.allTargetControlsDic[uniqueKeyCode][webScope][0] as LuaFrameWork.SMGui.CustomerControls.DTSWebControl;
            return web.InvokeJavaScript(scriptName, lt);
        }

        /// <summary>
        /// 设置树中节点属性
        /// </summary>
        public void SetValueToTreeNodeByWSID(string tableScope, string position, string property, string value, string uniqueKeyCode)
        {
            // Only the position "CURRENTNODE", in any letter case, is handled; other positions do
            // nothing. The first control of tableScope must be a DTSTreeControl.
            if (!this.setTargetControls(tableScope, uniqueKeyCode))
            {
                return;
            }
            if (!(this.allTargetControlsDic[uniqueKeyCode][tableScope][0] is LuaFrameWork.SMGui.CustomerControls.DTSTreeControl))
            {
                return;
            }
            LuaFrameWork.SMGui.CustomerControls.DTSTreeControl tree = this.allTargetControlsDic[uniqueKeyCode][tableScope][0] as LuaFrameWork.SMGui.CustomerControls.DTSTreeControl;

            if (position.ToUpper() == "CURRENTNODE")
            {
                tree.SetValueToTree(property, value);
            }
        }

        /// <summary>
        /// 根据属性名返回树的属性值
        /// </summary>
        /// <param name="position">位置名称</param>
        /// <param name="property">属性名</param>
        public string GetValueFromTreeNodeByWSID(string tableScope, string position, string property, string uniqueKeyCode)
        {
            // As in the setter, only CURRENTNODE is read, and any other position gives an empty
            // string.
            if (!this.setTargetControls(tableScope, uniqueKeyCode))
            {
                return string.Empty;
            }
            string result = string.Empty;

            if (!(this.allTargetControlsDic[uniqueKeyCode][tableScope][0] is LuaFrameWork.SMGui.CustomerControls.DTSTreeControl))
            {
                return string.Empty;
            }
            LuaFrameWork.SMGui.CustomerControls.DTSTreeControl tree = this.allTargetControlsDic[uniqueKeyCode][tableScope][0] as LuaFrameWork.SMGui.CustomerControls.DTSTreeControl;

            if (position.ToUpper() == "CURRENTNODE")
            {
                result = tree.GetValueFromTree(property);
            }

            return result;
        }

        /// <summary>
        /// 根据属性名返回属性值
        /// </summary>
        /// <param name="position">位置名称</param>
        /// <param name="property">属性名</param>
        public string GetValueFromTableByWSID(string tableScope, string position, string property, string uniqueKeyCode)
        {
            // Reads a property of the grid's current column, current cell, current row or first
            // row, chosen by position in any letter case. The row positions take either a row
            // property name or "Column.Property". Anything unmatched, including a null current
            // cell or row, falls through to an empty string.
            if (!this.setTargetControls(tableScope, uniqueKeyCode))
            {
                return string.Empty;
            }
            if (!(this.allTargetControlsDic[uniqueKeyCode][tableScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView))
            {
                return string.Empty;
            }
            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView dgv = this.allTargetControlsDic[uniqueKeyCode][tableScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;

            if (position.ToUpper() == "CURRENTCOLUMN")
            {
                if (dgv.CurrentCell != null)
                {
                    // Columns accept two aliases: "field" reads the column's Name and "text" its
                    // HeaderText. Any other name, such as "Width", is used as given.
                    if (property.Trim().ToUpper() == "FIELD")
                    {
                        property = "Name";
                    }
                    else if (property.Trim().ToUpper() == "TEXT")
                    {
                        property = "HeaderText";
                    }
                    DataGridViewColumn col = dgv.CurrentCell.OwningColumn;
                    if ((this.propertyInfo = col.GetType().GetProperty(property)) == null)
                    {
                        return string.Empty;
                    }

                    // ToString is called directly here and in the FIRSTROW branch, so the property
                    // value must not be null there. The current cell and current row branches use
                    // Convert.ToString, which turns null into an empty string.
                    return this.propertyInfo.GetValue(col, null).ToString();
                }
            }
            else if (position.ToUpper() == "CURRENTCELL")
            {
                if (dgv.CurrentCell != null)
                {
                    if ((this.propertyInfo = dgv.CurrentCell.GetType().GetProperty(property)) == null)
                    {
                        return string.Empty;
                    }
                    return Convert.ToString(this.propertyInfo.GetValue(dgv.CurrentCell, null));
                }
            }
            else if (position.ToUpper() == "CURRENTROW")
            {
                if (dgv.CurrentRow != null)
                {
                    string[] propertyArray = property.Split('.');
                    if (propertyArray.Length == 1)
                    {
                        if ((this.propertyInfo = dgv.CurrentRow.GetType().GetProperty(property)) == null)
                        {
                            return string.Empty;
                        }
                        return Convert.ToString(this.propertyInfo.GetValue(dgv.CurrentRow, null));
                    }
                    else if (propertyArray.Length == 2 && dgv.Columns.Contains(propertyArray[0]))
                    {
                        DataGridViewCell cell = dgv.CurrentRow.Cells[propertyArray[0]];
                        if ((this.propertyInfo = cell.GetType().GetProperty(propertyArray[1])) == null)
                        {
                            return string.Empty;
                        }
                        return Convert.ToString(this.propertyInfo.GetValue(cell, null));
                    }
                }
            }
            else if (position.ToUpper() == "FIRSTROW")
            {
                // Only row 0 is read, whether or not it is visible.
                if (dgv.Rows.Count > 0 && dgv.Rows[0] != null)
                {
                    string[] propertyArray = property.Split('.');
                    if (propertyArray.Length == 1)
                    {
                        if ((this.propertyInfo = dgv.Rows[0].GetType().GetProperty(property)) == null)
                        {
                            return string.Empty;
                        }
                        return this.propertyInfo.GetValue(dgv.Rows[0], null).ToString();
                    }
                    else if (propertyArray.Length == 2 && dgv.Columns.Contains(propertyArray[0]))
                    {
                        DataGridViewCell cell = dgv.Rows[0].Cells[propertyArray[0]];
                        if ((this.propertyInfo = cell.GetType().GetProperty(propertyArray[1])) == null)
                        {
                            return string.Empty;
                        }
                        return this.propertyInfo.GetValue(cell, null).ToString();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据属性名设置表格值
        /// </summary>
        public void SetValueToTableByWSIDAsync(string tableScope, string position, string property, object value, string uniqueKeyCode)
        {
            // Queues SetValueToTableByWSID_Impl on the main form's UI thread with BeginInvoke and
            // returns at once. If the main form's window handle does not exist yet, the call is
            // dropped.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.IsHandleCreated)
            {
                // The delegate is created on first use and reused by later calls.
                if (this.m_SetValueToTableByWSIDDelegate == null)
                {
                    this.m_SetValueToTableByWSIDDelegate = new SetValueToTableByWSIDDelegate(SetValueToTableByWSID_Impl);
                }
                // The arguments follow the order of the _Impl parameters: tableScope, position,
                // property, value, uniqueKeyCode.
                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.BeginInvoke(this.m_SetValueToTableByWSIDDelegate, new object[] { tableScope, position, property, value, uniqueKeyCode });
            }
        }

        public void SetValueToTableByWSID(string tableScope, string position, string property, object value, string uniqueKeyCode)
        {
            // Runs on the caller's thread, unlike the Async form.
            SetValueToTableByWSID_Impl(tableScope, position, property, value, uniqueKeyCode);
        }

        /// <summary>
        /// 根据属性名设置表格值
        /// </summary>
        /// <param name="position">位置名称</param>
        /// <param name="property">属性名</param>
        private void SetValueToTableByWSID_Impl(string tableScope, string position, string property, object value, string uniqueKeyCode)
        {
            // Writes value to a property of the grid's current column, current cell, current row
            // or first row. It uses the same position names and "Column.Property" form as
            // GetValueFromTableByWSID, but without the field and text aliases. value is assigned
            // by reflection as it is, so it must already fit the property type; no text parsing
            // happens here and exceptions are not caught.
            if (!this.setTargetControls(tableScope, uniqueKeyCode))
            {
                return;
            }
            if (!(this.allTargetControlsDic[uniqueKeyCode][tableScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView))
            {
                return;
            }
            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView dgv = this.allTargetControlsDic[uniqueKeyCode][tableScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;

            if (position.ToUpper() == "CURRENTCOLUMN")
            {
                if (dgv.CurrentCell != null)
                {
                    DataGridViewColumn col = dgv.CurrentCell.OwningColumn;
                    if ((this.propertyInfo = col.GetType().GetProperty(property)) == null)
                    {
                        return;
                    }
                    // Each branch returns after its write. A null current cell or row, an unknown
                    // property or an unmatched form leaves the grid unchanged.
                    this.propertyInfo.SetValue(col, value, null);
                    return;
                }
            }
            else if (position.ToUpper() == "CURRENTCELL")
            {
                if (dgv.CurrentCell != null)
                {
                    if ((this.propertyInfo = dgv.CurrentCell.GetType().GetProperty(property)) == null)
                    {
                        return;
                    }
                    this.propertyInfo.SetValue(dgv.CurrentCell, value, null);
                    return;
                }
            }
            else if (position.ToUpper() == "CURRENTROW")
            {
                if (dgv.CurrentRow != null)
                {
                    string[] propertyArray = property.Split('.');

                    if (propertyArray.Length == 1)
                    {
                        if ((this.propertyInfo = dgv.CurrentRow.GetType().GetProperty(property)) == null)
                        {
                            return;
                        }
                        this.propertyInfo.SetValue(dgv.CurrentRow, value, null);
                        return;
                    }
                    else if (propertyArray.Length == 2 && dgv.Columns.Contains(propertyArray[0]))
                    {
                        DataGridViewCell cell = dgv.CurrentRow.Cells[propertyArray[0]];
                        if ((this.propertyInfo = cell.GetType().GetProperty(propertyArray[1])) == null)
                        {
                            return;
                        }
                        this.propertyInfo.SetValue(cell, value, null);
                        return;
                    }
                }
            }
            else if (position.ToUpper() == "FIRSTROW")
            {
                // Row 0 is written even when it is hidden.
                if (dgv.Rows.Count > 0 && dgv.Rows[0] != null)
                {
                    string[] propertyArray = property.Split('.');
                    if (propertyArray.Length == 1)
                    {
                        if ((this.propertyInfo = dgv.Rows[0].GetType().GetProperty(property)) == null)
                        {
                            return;
                        }
                        this.propertyInfo.SetValue(dgv.Rows[0], value, null);
                        return;
                    }
                    else if (propertyArray.Length == 2 && dgv.Columns.Contains(propertyArray[0]))
                    {
                        DataGridViewCell cell = dgv.Rows[0].Cells[propertyArray[0]];
                        if ((this.propertyInfo = cell.GetType().GetProperty(propertyArray[1])) == null)
                        {
                            return;
                        }
                        this.propertyInfo.SetValue(cell, value, null);
                        return;
                    }
                }
            }
        }
        #endregion
        #region 父窗体操作

        /// <summary>
        /// Closes the form of the dialog workspace registered under uniqueKeyCode; if there is no
        /// such workspace, nothing happens.
        /// </summary>
        public void CloseParentFormByWSID(string uniqueKeyCode)
        {
            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(uniqueKeyCode) != null)
            {
                // CloseMeByLua is set before Close, so it already holds true while the form
                // closes.
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(uniqueKeyCode).FormInstance.CloseMeByLua = true;
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(uniqueKeyCode).FormInstance.Close();
            }
        }

        /// <summary>
        /// 根据属性名称，设置父窗体属性
        /// </summary>
        public void SetParentFormPropertyByWSID(string targetScope, string property, string value, string uniqueKeyCode)
        {
            // Sets a property on the parent form of each control in targetScope. Conversion
            // follows SetPropertyByWSID_Impl, but bool text other than true or false, and Size or
            // Point text without exactly one comma, are skipped silently. FormBorderStyle replaces
            // DockStyle, there are no int, double or DateTime cases, and exceptions are not
            // caught.
            if (!this.setTargetControls(targetScope, uniqueKeyCode))
            {
                return;
            }
            foreach (System.Windows.Forms.Control control in this.allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                // The field is reset for each control, so a control with no parent form cannot
                // reuse the form found for the previous one.
                this.parentForm = null;

                // GetParentForm reports its result through this.parentForm, which is read right
                // after.
                this.GetParentForm(control);

                if (this.parentForm != null)
                {
                    // Forms that lack the property are skipped without error.
                    if ((this.propertyInfo = this.GetPropertyInfo(this.parentForm, property)) != null)
                    {
                        if (this.propertyInfo.PropertyType == typeof(bool))
                        {
                            if (value.ToUpper() == "TRUE")
                            {
                                this.propertyInfo.SetValue(this.parentForm, true, null);
                            }
                            else if (value.ToUpper() == "FALSE")
                            {
                                this.propertyInfo.SetValue(this.parentForm, false, null);
                            }
                        }
                        else if (this.propertyInfo.PropertyType == typeof(System.Drawing.Color))
                        {
                            System.Drawing.Color color = StrategyMonitor.SMGui.Common.ColorHandler.GetColor(value);
                            this.propertyInfo.SetValue(this.parentForm, color, null);
                        }
                        else if (this.propertyInfo.PropertyType == typeof(System.Drawing.Font))
                        {
                            System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
                            this.propertyInfo.SetValue(this.parentForm, fontConverter.ConvertFromString(value), null);
                        }
                        else if (this.propertyInfo.PropertyType == typeof(System.Drawing.Size))
                        {
                            string[] sizeParts = value.Split(new char[]
				            {
					            ','
				            });
                            if (sizeParts.Length == 2)
                            {
                                int width;
                                int.TryParse(sizeParts[0].Trim(), out width);
                                int height;
                                int.TryParse(sizeParts[1].Trim(), out height);
                                System.Drawing.Size parsedSize = new System.Drawing.Size(width, height);
                                this.propertyInfo.SetValue(this.parentForm, parsedSize, null);
                            }
                        }
                        else if (this.propertyInfo.PropertyType == typeof(System.Drawing.Point))
                        {
                            string[] pointParts = value.Split(new char[]
				            {
					            ','
				            });
                            if (pointParts.Length == 2)
                            {
                                int x;
                                int.TryParse(pointParts[0].Trim(), out x);
                                int y;
                                int.TryParse(pointParts[1].Trim(), out y);
                                // Multiple monitor support
                                if (x == -32000 || y == -32000)
                                {
                                    // Position of a minimised form, reset to the origin
                                    x = 0; y = 0;
                                }
                                // The x,y pair is taken relative to the screen holding the main
                                // form. With that screen's bounds starting at (1920,0), "100,50"
                                // becomes (2020,50).
                                System.Drawing.Point newPoint = new System.Drawing.Point((x + System.Windows.Forms.Screen.GetBounds(LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance).X), (y + System.Windows.Forms.Screen.GetBounds(LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance).Y));
                                // Width and height are 0, so only the point is tested.
                                // CheckIsInScreen returns true when the point lies in no screen's
                                // working area, and the form is then placed at (0,0).
                                bool isInScreen = CheckIsInScreen(newPoint.X, newPoint.Y, 0, 0);
                                if (isInScreen)
                                {
                                    // 如果弹出框的位置在屏幕外，则设置为（0,0）
                                    newPoint = new System.Drawing.Point(0, 0);
                                }
                                // Logs the input, the screen offset and the final point for each
                                // move.
                                log.InfoFormat("left:{0} top:{1} MainForm.X:{2} MainForm.Y:{3} newPoint.X:{4} newPoint.Y:{5}",
                                    x,
                                    y,
                                    System.Windows.Forms.Screen.GetBounds(LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance).X,
                                    System.Windows.Forms.Screen.GetBounds(LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance).Y,
                                    newPoint.X,
                                    newPoint.Y);
                                this.propertyInfo.SetValue(this.parentForm, newPoint, null);
                            }
                        }
                        else if (this.propertyInfo.PropertyType == typeof(System.Windows.Forms.FormBorderStyle))
                        {
                            // FormBorderStyle names such as "None" or "FixedDialog" go through
                            // Enum.Parse.
                            this.propertyInfo.SetValue(this.parentForm, (System.Windows.Forms.FormBorderStyle)System.Enum.Parse(typeof(System.Windows.Forms.FormBorderStyle), value), null);
                        }
                        else if (this.propertyInfo.PropertyType == typeof(decimal))
                        {
                            this.propertyInfo.SetValue(this.parentForm, Convert.ToDecimal(value), null);
                        }
                        else
                        {
                            this.propertyInfo.SetValue(this.parentForm, value, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the rectangle (x, y, w, h) overlaps some screen's working area and
        /// true when it overlaps none. The edges are strict. With a working area at (0,0) sized
        /// 1920 by 1040 and w = h = 0, the point (100,50) is inside and gives false, while (0,0)
        /// and (1920,50) count as outside and give true.
        /// </summary>
        private bool CheckIsInScreen(int x, int y, int w, int h)
        {
            for (int i = 0; i < System.Windows.Forms.Screen.AllScreens.Length; i++)
            {
                if (((x + w) > System.Windows.Forms.Screen.AllScreens[i].WorkingArea.Location.X) && ((y + h) > System.Windows.Forms.Screen.AllScreens[i].WorkingArea.Location.Y))
                {
                    if ((x < (System.Windows.Forms.Screen.AllScreens[i].WorkingArea.Location.X + System.Windows.Forms.Screen.AllScreens[i].WorkingArea.Width)) && (y < (System.Windows.Forms.Screen.AllScreens[i].WorkingArea.Location.Y + System.Windows.Forms.Screen.AllScreens[i].WorkingArea.Height)))
                    {
                        // In screen
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
        #region Table CheckBox 全选

        /// <summary>
        /// 全选或取消全选表格中所有CheckBox
        /// </summary>
        public bool SelectAllCheckBoxOfTableByWSID(string targetScope, string checkBoxTarget, string key, string trueValue, string falseValue, string uniqueKeyCode)
        {
            // The checkbox state is read before the grid is resolved. GetProperty is called with
            // no workspace key, and its result for Checked goes through Convert.ToBoolean.
            bool checkBoxIsChecked = System.Convert.ToBoolean(GetProperty(checkBoxTarget, "Checked"));

            if (!this.setTargetControls(targetScope, uniqueKeyCode))
            {
                return false;
            }

            // Only the first control of targetScope is used as the grid.
            this.targetControl = this.allTargetControlsDic[uniqueKeyCode][targetScope][0];

            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView dgv = this.targetControl as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;
            // Every row, hidden or not, has its key column cell set to trueValue when the box is
            // checked, and to falseValue otherwise. With trueValue "1" and falseValue "0", an
            // unchecked box writes "0" to each row.
            foreach (DataGridViewRow rowInfo in dgv.Rows)
            {
                if (checkBoxIsChecked)
                {
                    rowInfo.Cells[key].Value = trueValue;
                }
                else
                {
                    rowInfo.Cells[key].Value = falseValue;
                }
            }
            return true;
        }
        #endregion
        #endregion
        #endregion
    }
}
