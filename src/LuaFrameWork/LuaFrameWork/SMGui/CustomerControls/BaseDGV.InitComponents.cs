/*
 * Builds this grid's columns, backing table schemas, click-action maps and right-click menu from
 * the configuration held in tableInformation. initColumns walks the HeadName entries once to fill
 * per-field lookup tables. It walks them again to create one grid column per entry, choosing the
 * column type from the entry's flags, and adds a same-named typed column to dataTableDummy through
 * setDataTableDummy. That schema is then cloned into commonDT and neededUpdateRowDT, and also into
 * summaryDT and detailDT for group-row tables, each with its own primary key. initMouseClick maps
 * field names to click actions, and initRightMenu turns actions with menu text into menu items
 * grouped by GroupID. None of the three methods clears the collections it adds to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using DataTable = System.Data.DataTable;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public partial class BaseDGV : DataGridView
    {
        #region init components
        /// <summary>
        /// init comment  of columns from configuration file
        /// </summary>
        protected void initColumns()
        {
            // Entries are copied in the order the HeadName dictionary enumerates its values, and
            // the grid columns are created in that same order.
            List<HeadName> hnList = new List<HeadName>();

            // With a null or empty HeadName none of the per-field tables are filled and hnList
            // stays empty, so no grid columns are made. The DataTable clones at the end of the
            // method still run.
            if ((tableInformation.HeadName != null) && tableInformation.HeadName.Count > 0)
            {
                foreach (HeadName hn in tableInformation.HeadName.Values)
                {
                    hnList.Add(hn);
                    // showCommaColumnsList is a plain list, so a field is added once for each pass
                    // through this method.
                    if (hn.ShowComma)
                    {
                        showCommaColumnsList.Add(hn.Field);
                    }
                    // A format type is recorded only for plain columns. Checkbox, combo, image and
                    // spin entries are left out even when they carry a FormatType. Dictionary.Add
                    // throws if the same field is recorded twice.
                    if (hn.FormatType != null && (!hn.IsCheckBox && !hn.IsComBox && !hn.IsImage && !hn.IsSpin))
                    {
                        columnFormatTypeDic.Add(hn.Field, hn.FormatType);
                    }
                    // Only a one-character PasswordChar is kept, so an empty or longer string is
                    // ignored. The indexer assignment overwrites any earlier value for the same
                    // field.
                    if (hn.PasswordChar != null && hn.PasswordChar.Length == 1)
                    {
                        passwordCharDic[hn.Field] = hn.PasswordChar;
                    }
                }
                //compute fields
                foreach (HeadName hn in tableInformation.HeadName.Values)
                {
                    // Compute fields are gathered in a second pass. An entry needs a ComputeFiled
                    // value and the IsComputerFiled flag, and must not be an image.
                    if ((hn.ComputeFiled != null) && hn.IsComputerFiled && !hn.IsImage)
                    {
                        computeFieldDic.Add(hn.Field, hn.ComputeFiled);
                    }
                }
            }

            // Each table condition is attached to its own field, or to every configured field when
            // its Field is null or empty. Example: condition c1 on "price" and a blank condition
            // c2, with fields price and qty, gives price → [c1, c2] and qty → [c2].
            if ((tableInformation.TableCondition != null) && tableInformation.TableCondition.Count > 0)
            {
                List<string> allFieldList;
                List<TableCondition> tableConditonList;
                foreach (TableCondition tcd in tableInformation.TableCondition)
                {
                    allFieldList = new List<string>();
                    if ((tcd.Field == null) || (tcd.Field == string.Empty))
                    {
                        foreach (HeadName hn in tableInformation.HeadName.Values)
                        {
                            allFieldList.Add(hn.Field);
                        }
                    }
                    else
                    {
                        allFieldList.Add(tcd.Field);
                    }
                    foreach (string field in allFieldList)
                    {
                        // The first condition for a field creates its list, and later ones are
                        // appended, so each list keeps the conditions in configuration order.
                        if (!tableConditionDic.ContainsKey(field))
                        {
                            tableConditonList = new List<TableCondition>();
                            tableConditonList.Add(tcd);
                            tableConditionDic.Add(field, tableConditonList);
                        }
                        else
                        {
                            tableConditonList = tableConditionDic[field];
                            tableConditonList.Add(tcd);
                        }
                    }
                }
            }

            // Grid columns and table schemas are built only when at least one HeadName entry
            // exists.
            if (hnList != null && hnList.Count > 0)
            {
                //add image column
                if (!isSortByKey())
                {
                    // Group-row tables that don't sort by key get a 20-pixel frozen, read-only,
                    // unsortable column named "image", added ahead of the configured columns. It
                    // gets no DataPropertyName and no dataTableDummy column, so it is not bound to
                    // data.
                    if (tableInformation.IsGroupRow)
                    {
                        DataGridViewColumn imageColumn = new DataGridViewTextBoxColumn();
                        imageColumn.Name = "image";
                        imageColumn.Width = 20;
                        imageColumn.Frozen = true;
                        imageColumn.ReadOnly = true;
                        imageColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                        imageColumn.HeaderText = "";
                        this.Columns.Add(imageColumn);
                    }
                }

                // The column type is picked by the first matching case, in this order: button,
                // checkbox with CheckBoxProperty, combo with non-empty ComBoxChoice, one of five
                // RedrawType names (compared in lowercase), image with ImageDic entries, spin with
                // SpinProperty, and otherwise CustomerGlitterColumn.
                foreach (HeadName hn in hnList)
                {
                    DataGridViewColumn dataGridColumn = null;
                    if (hn.IsButton)
                    {
                        // In DisableMode, buttons and checkboxes use the Ext column classes
                        // instead of the standard WinForms ones.
                        if (TableInformation.DisableMode == false)
                        {
                            dataGridColumn = new DataGridViewButtonColumn();
                        }
                        else
                        {
                            dataGridColumn = new DataGridViewButtonColumnExt();
                        }
                    }
                    else if (hn.IsCheckBox && hn.CheckBoxProperty != null)
                    {
                        if (TableInformation.DisableMode == false)
                        {
                            dataGridColumn = new DataGridViewCheckBoxColumn();
                            DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = dataGridColumn as DataGridViewCheckBoxColumn;
                            // The check state is written to the cell as the configured TrueValue
                            // and FlaseValue objects rather than as a bool.
                            dataGridViewCheckBoxColumn.TrueValue = hn.CheckBoxProperty.TrueValue;
                            dataGridViewCheckBoxColumn.FalseValue = hn.CheckBoxProperty.FlaseValue;
                        }
                        else
                        {
                            dataGridColumn = new DataGridViewCheckBoxColumnExt();
                            DataGridViewCheckBoxColumnExt dataGridViewCheckBoxColumn = dataGridColumn as DataGridViewCheckBoxColumnExt;
                            dataGridViewCheckBoxColumn.TrueValue = hn.CheckBoxProperty.TrueValue;
                            dataGridViewCheckBoxColumn.FalseValue = hn.CheckBoxProperty.FlaseValue;
                        }
                    }
                    else if (hn.IsComBox && hn.ComBoxChoice.Length > 0)
                    {
                        dataGridColumn = new DataGridViewComboBoxColumn();
                        DataGridViewComboBoxColumn dataGridViewComboBoxColumn = dataGridColumn as DataGridViewComboBoxColumn;
                        // Choices are ';'-separated "key:value" pairs held in a case-sensitive
                        // table keyed on "key". The combo shows the key text and stores the value
                        // in the field. Example: "Buy:1;Sell:2;Hold" shows Buy, Sell and Hold and
                        // stores 1, 2 and Hold.
                        DataTable dt = new DataTable();
                        dt.CaseSensitive = true;
                        dt.Columns.Add("key");
                        dt.Columns.Add(hn.Field);
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["key"] };
                        string[] chs = hn.ComBoxChoice.Split(new char[] { ';' });
                        foreach (string ch in chs)
                        {
                            // Empty segments, such as the one after a trailing ';', are skipped.
                            if ((ch != null) && (ch.Length > 0))
                            {
                                // The limit of 2 splits only at the first ':', so "a:b:c" gives
                                // key "a" and value "b:c". A segment with no ':' uses its whole
                                // text as both key and value.
                                string[] keyvalue = ch.Split(new char[] { ':' }, 2);
                                string key = string.Empty;
                                string value = string.Empty;
                                if (keyvalue != null && keyvalue.Length == 2)
                                {
                                    key = keyvalue[0];
                                    value = keyvalue[1];
                                }
                                else
                                {
                                    key = ch;
                                    value = ch;
                                }

                                // A repeated key does not add a second row; the later value
                                // replaces the earlier one. Because the table is case-sensitive,
                                // "A" and "a" are separate keys.
                                DataRow dataRow = dt.Rows.Find(key);
                                if (dataRow == null)
                                {
                                    dataRow = dt.NewRow();
                                    dataRow["key"] = key;
                                    dataRow[hn.Field] = value;
                                    dt.Rows.Add(dataRow);
                                }
                                else if (dataRow[hn.Field].ToString() != value)
                                {
                                    dataRow[hn.Field] = value;
                                }
                            }
                        }
                        dataGridViewComboBoxColumn.DisplayMember = "key";
                        dataGridViewComboBoxColumn.ValueMember = hn.Field;
                        dataGridViewComboBoxColumn.DataSource = dt;
                    }
                    else if (hn.RedrawCell != null && hn.RedrawCell.RedrawType.ToLower() == "buysellstate")
                    {
                        dataGridColumn = new DataGridViewBuySellStateColumn();
                    }
                    else if (hn.RedrawCell != null && hn.RedrawCell.RedrawType.ToLower() == "openclosestate")
                    {
                        dataGridColumn = new DataGridViewOpenCloseStateColumn();
                    }
                    else if (hn.RedrawCell != null && hn.RedrawCell.RedrawType.ToLower() == "volumegraph")
                    {
                        dataGridColumn = new DataGridViewVolumeGraphColumn();
                    }
                    else if (hn.RedrawCell != null && hn.RedrawCell.RedrawType.ToLower() == "buysellpricegraph")
                    {
                        dataGridColumn = new DataGridViewBuySellPriceGraphColumn();
                    }
                    else if (hn.RedrawCell != null && hn.RedrawCell.RedrawType.ToLower() == "comboboxgraph")
                    {
                        // A comboboxgraph column also creates a CGridComboHelper that names the
                        // cell by its header text. The helper is added to the callback info that
                        // the system data handler for this grid's m_guid keeps under the name of
                        // the redraw cell's referenced event.
                        dataGridColumn = new DataGridViewComboBoxGraphColumn();
                        CGridComboHelper gridComboHelper = new CGridComboHelper(this);
                        gridComboHelper.CellName = hn.NewName;
                        string rightMenuName = hn.RedrawCell.EventConditon.ReferenceEvent.Name;
                        BaseForm.GetSystemDataHandler(this.m_guid).GridViewEventCallBackInfo[rightMenuName].GridComboHelperList.Add(gridComboHelper);
                    }
                    else
                    {
                        if (hn.IsImage && hn.ImageDic.Count > 0)
                        {
                            dataGridColumn = new DataGridViewImageColumn();
                            DataGridViewImageColumn dataGridViewImageColumn = dataGridColumn as DataGridViewImageColumn;
                            // The layout text is compared in uppercase. A null or unknown value
                            // leaves the column's default image layout.
                            switch (hn.ImageLayout == null ? "" : hn.ImageLayout.ToUpper())
                            {
                                case "NORMAL":
                                    dataGridViewImageColumn.ImageLayout = DataGridViewImageCellLayout.Normal;
                                    break;
                                case "STRETCH":
                                    dataGridViewImageColumn.ImageLayout = DataGridViewImageCellLayout.Stretch;
                                    break;
                                case "ZOOM":
                                    dataGridViewImageColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
                                    break;
                            }
                        }
                        else if (hn.IsSpin && hn.SpinProperty != null)
                        {
                            dataGridColumn = new DataGridViewNumericUpDownColumn();
                            DataGridViewNumericUpDownColumn numColumn = dataGridColumn as DataGridViewNumericUpDownColumn;
                            numColumn.DecimalPlaces = hn.SpinProperty.DecimalPlaces;
                            // Delta is passed through ToString and decimal.Parse to become the
                            // increment. MinValue and MaxValue go through
                            // DTSTools.ConvertToDecimal with 0 and 100 as the second argument.
                            numColumn.Increment = decimal.Parse(hn.SpinProperty.Delta.ToString());
                            numColumn.Minimum = DTSTools.ConvertToDecimal(hn.SpinProperty.MinValue, 0);
                            numColumn.Maximum = DTSTools.ConvertToDecimal(hn.SpinProperty.MaxValue, 100);
                            numColumn.ThousandsSeparator = hn.SpinProperty.ThousandsSeparator;
                            //here support that spinbox can update 
                            if (hn.SpinProperty.Type == "0")
                            {
                                if (!spinPropertyDic.ContainsKey(hn.SpinProperty.RelyField))
                                {
                                    spinPropertyDic[hn.SpinProperty.RelyField] = new List<string>();
                                }
                                spinPropertyDic[hn.SpinProperty.RelyField].Add(hn.Field);
                            }
                        }
                        else
                        {
                            // Plain text columns land here. In a CustomerInputTable, IsReadOnly is
                            // honoured only when isDefineReadOnly is set, and the column is
                            // editable otherwise. Elsewhere IsReadOnly applies directly. Other
                            // column types keep the grid's default ReadOnly.
                            dataGridColumn = new CustomerGlitterColumn();
                            //the customer's input component ,xml can't config readonly attribute
                            if (this is CustomerInputTable)
                            {
                                if (hn.isDefineReadOnly)
                                    dataGridColumn.ReadOnly = hn.IsReadOnly;
                                else
                                    dataGridColumn.ReadOnly = false;//default customer's input component is editable
                            }
                            else
                                dataGridColumn.ReadOnly = hn.IsReadOnly;
                        }
                    }
                    // NotSort always wins. Group-row and sort-by-key tables use Programmatic mode:
                    // clicking a header raises the sort events, but the grid does not reorder rows
                    // itself. All other tables sort automatically.
                    if (hn.NotSort)
                    {
                        dataGridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    else if (tableInformation.IsGroupRow || isSortByKey())
                    {
                        dataGridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    }
                    else
                    {
                        dataGridColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                    // Name and DataPropertyName are both the field, so the column binds to the
                    // dataTableDummy column of the same name created below.
                    dataGridColumn.Name = hn.Field;
                    dataGridColumn.DataPropertyName = hn.Field;
                    dataGridColumn.HeaderText = hn.NewName;
                    // primaryKeyList holds Key fields, and detailPrimaryKeyList holds Key or
                    // DetailKey fields. Both skip repeats and follow column order.
                    if (hn.Key && (!primaryKeyList.Contains(hn.Field)))
                    {
                        primaryKeyList.Add(hn.Field);
                    }
                    if (hn.Key || hn.DetailKey)
                    {
                        if (!detailPrimaryKeyList.Contains(hn.Field))
                        {
                            detailPrimaryKeyList.Add(hn.Field);
                        }
                    }

                    // A width of zero or less hides the column but still gives it a table column.
                    // Otherwise 20 pixels are added, so 80 becomes 100.
                    if (hn.ColumnWidth <= 0)
                    {
                        dataGridColumn.Visible = false;
                    }
                    else
                    {
                        dataGridColumn.Width = hn.ColumnWidth + 20;
                    }

                    // The alignment text is stored back into the entry in lowercase. A null or
                    // unknown value leaves the header's default alignment.
                    hn.HeadingTextAlignment = hn.HeadingTextAlignment != null ? hn.HeadingTextAlignment.ToLower() : hn.HeadingTextAlignment;
                    switch (hn.HeadingTextAlignment)
                    {
                        case "left":
                            dataGridColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                        case "center":
                            dataGridColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;
                        case "right":
                            dataGridColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                    }
                    // Color.Empty means no header colour is configured, so the default stays.
                    if (hn.HeadingTextColor != Color.Empty)
                    {
                        dataGridColumn.HeaderCell.Style.ForeColor = hn.HeadingTextColor;
                    }
                    // The redraw settings receive the table's grid line colour, the header text
                    // and the highlight colour, then travel with the column as its Tag.
                    if (hn.RedrawCell != null && hn.RedrawCell.RedrawType != "")
                    {
                        hn.RedrawCell.GridLineColor = tableInformation.GridLineColor;
                        hn.RedrawCell.CellName = hn.NewName;
                        hn.RedrawCell.HighLightRowColor = tableInformation.HighLightRowColor;
                        dataGridColumn.Tag = hn.RedrawCell;
                    }
                    hn.ColumnDataAlignment = hn.ColumnDataAlignment != null ? hn.ColumnDataAlignment.ToLower() : hn.ColumnDataAlignment;
                    switch (hn.ColumnDataAlignment)
                    {
                        case "left":
                            dataGridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                        case "center":
                            dataGridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;
                        case "right":
                            dataGridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                    }

                    // Bold and Italic are combined as flags. The font colour falls back to
                    // defaultColor only when the entry gives none. Without a column font but with
                    // a table RowFont, the grid's defaultFont and defaultColor are used.
                    if (hn.ColumnDataFont != null)
                    {
                        FontStyle fontStyle = FontStyle.Regular;

                        if (hn.ColumnDataFont.Bold)
                            fontStyle = fontStyle | FontStyle.Bold;
                        if (hn.ColumnDataFont.Italic)
                            fontStyle = fontStyle | FontStyle.Italic;

                        dataGridColumn.DefaultCellStyle.Font = new Font(hn.ColumnDataFont.Type, hn.ColumnDataFont.Size, fontStyle);
                        if (hn.ColumnDataFont.Color != Color.Empty)
                        {
                            dataGridColumn.DefaultCellStyle.ForeColor = hn.ColumnDataFont.Color;
                        }
                        else if (this.defaultColor != Color.Empty)
                        {
                            dataGridColumn.DefaultCellStyle.ForeColor = this.defaultColor;
                        }
                    }
                    else if (tableInformation.RowFont != null)
                    {
                        dataGridColumn.DefaultCellStyle.Font = this.defaultFont;
                        dataGridColumn.DefaultCellStyle.ForeColor = this.defaultColor;
                    }
                    dataGridColumn.Frozen = hn.Frozen;
                    this.Columns.Add(dataGridColumn);
                    // sortDataTypeDic keeps each field's ColumnDataType. Later, detailDT gets
                    // decimal "_number" columns for the fields recorded here.
                    sortDataTypeDic[hn.Field] = hn.ColumnDataType;

                    //条件排序：根据title，生成一个dataset（只有header），然后提供设置主键。
                    //目前：字段的column_data_type属性是两个值，number和string
                    // number：要转换成string，新字段的名字为 原字段名_number，故这里在创建header时
                    //  生成该字段
                    // ，string：默认，不需额外处理
                    if (hn.ColumnDataType == "number" && isSortByKey())
                    {
                        //column  that visibale
                        dataGridColumn.ValueType = System.Type.GetType("System.String");
                        // This branch needs ColumnDataType to be exactly "number" in lowercase.
                        // The visible column holds text, and a hidden decimal companion such as
                        // "price_number" is added to both the grid and dataTableDummy.
                        setDataTableDummy(ref dataTableDummy, hn.Field, dataGridColumn.ValueType);

                        //create  column 
                        DataGridViewColumn keyColumn = new CustomerGlitterColumn();
                        // The branch runs only when sorting by key, so the companion column ends
                        // up either NotSortable or Programmatic.
                        if (hn.NotSort)
                        {
                            keyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        else if (isSortByKey())
                        {
                            keyColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                        }
                        else
                        {
                            keyColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                        }
                        keyColumn.Name = hn.Field + "_number";
                        keyColumn.DataPropertyName = hn.Field + "_number";
                        keyColumn.HeaderText = hn.NewName + "_number";
                        keyColumn.Visible = false;
                        this.Columns.Add(keyColumn);

                        keyColumn.ValueType = System.Type.GetType("System.Decimal");
                        setDataTableDummy(ref dataTableDummy, keyColumn.Name, keyColumn.ValueType);
                    }
                    else if (hn.IsImage)
                    {
                        // Image columns are typed object so that image values can be stored; every
                        // other column is typed string.
                        dataGridColumn.ValueType = System.Type.GetType("System.Object");
                        setDataTableDummy(ref dataTableDummy, hn.Field, dataGridColumn.ValueType);
                    }
                    else
                    {
                        dataGridColumn.ValueType = System.Type.GetType("System.String");
                        setDataTableDummy(ref dataTableDummy, hn.Field, dataGridColumn.ValueType);
                    }
                }
                if (!isSortByKey())
                {
                    // For group-row tables not sorted by key, summaryDT and detailDT are
                    // schema-only clones of dataTableDummy. summaryDT is keyed on primaryKeyList
                    // and detailDT on detailPrimaryKeyList.
                    if (tableInformation.IsGroupRow)
                    {
                        //summary setting
                        summaryDT = dataTableDummy.Clone();
                        SetDataTablePrimaryKey(summaryDT, primaryKeyList);
                        summaryDT.CaseSensitive = true;

                        //detail setting
                        detailDT = dataTableDummy.Clone();
                        SetDataTablePrimaryKey(detailDT, detailPrimaryKeyList);
                        detailDT.CaseSensitive = true;
                        if (sortDataTypeDic != null && sortDataTypeDic.Count > 0)
                        {
                            foreach (string key in sortDataTypeDic.Keys)
                            {
                                // Here the "number" test ignores case. The decimal "_number"
                                // columns go only into detailDT, not into the grid or
                                // dataTableDummy.
                                if (sortDataTypeDic[key] != null && sortDataTypeDic[key].ToLower() == "number")
                                {
                                    setDataTableDummy(ref detailDT, key + "_number", System.Type.GetType("System.Decimal"));
                                }
                            }
                        }

                    }
                }
            }


            // dataTableDummy takes the detail keys in group-row mode without key sorting, and
            // primaryKeyList otherwise. This runs even when no columns were built.
            if (tableInformation.IsGroupRow && (!isSortByKey()))
            {
                SetDataTablePrimaryKey(dataTableDummy, detailPrimaryKeyList);
            }
            else
            {
                SetDataTablePrimaryKey(dataTableDummy, primaryKeyList);
            }

            // Case sensitivity makes key lookups on these tables tell "abc" from "ABC".
            dataTableDummy.CaseSensitive = true;
            // commonDT and neededUpdateRowDT are cloned after dataTableDummy gets its key, then
            // re-keyed on primaryKeyList. In group-row mode they therefore use the summary keys,
            // not the detail keys of dataTableDummy.
            commonDT = dataTableDummy.Clone();
            SetDataTablePrimaryKey(commonDT, primaryKeyList);
            commonDT.CaseSensitive = true;

            neededUpdateRowDT = dataTableDummy.Clone();
            SetDataTablePrimaryKey(neededUpdateRowDT, primaryKeyList);
            neededUpdateRowDT.CaseSensitive = true;
        }

        /// <summary>
        /// init mouse click
        /// </summary>
        protected void initMouseClick()
        {
            // Actions of type TABLEDOUBLECLICK, TABLESINGLECLICK or TABLECHECKBOXCLICK, matched in
            // any case, are registered per field. Since the three names differ, each action lands
            // in at most one of the three maps.
            if (tableInformation.TableAction != null && tableInformation.TableAction.Count > 0)
            {
                foreach (CommonAction commonAction in tableInformation.TableAction)
                {
                    // A null Filed registers the double-click action nowhere.
                    if (commonAction.ActionType != null && commonAction.ActionType.Length > 0 && commonAction.ActionType.ToUpper().Equals("TABLEDOUBLECLICK") && commonAction.Filed != null)
                    {
                        if (commonAction.Filed.Length > 0)
                        {
                            // "a;b" registers under a and b, and "a;;b" also registers under an
                            // empty field name. A field listed twice gets the action twice.
                            string[] fileds = commonAction.Filed.Split(new char[] { ';' });
                            if (fileds != null && fileds.Length > 0)
                            {
                                foreach (string field in fileds)
                                {
                                    if (doubleClickDic.ContainsKey(field))
                                    {
                                        List<CommonAction> caList = doubleClickDic[field];
                                        caList.Add(commonAction);
                                    }
                                    else
                                    {
                                        List<CommonAction> caList = new List<CommonAction>();
                                        caList.Add(commonAction);
                                        doubleClickDic[field] = caList;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty Filed registers the action under every configured field.
                            foreach (HeadName hn in tableInformation.HeadName.Values)
                            {
                                string field = hn.Field;
                                if (doubleClickDic.ContainsKey(field))
                                {
                                    List<CommonAction> caList = doubleClickDic[field];
                                    caList.Add(commonAction);
                                }
                                else
                                {
                                    List<CommonAction> caList = new List<CommonAction>();
                                    caList.Add(commonAction);
                                    doubleClickDic[field] = caList;
                                }
                            }
                        }
                    }
                    // Single-click actions follow the same Filed rules: null registers nothing, an
                    // empty string means all fields, and otherwise the ';'-separated names are
                    // used.
                    if (commonAction.ActionType != null && commonAction.ActionType.Length > 0 && commonAction.ActionType.ToUpper().Equals("TABLESINGLECLICK"))
                    {
                        if (commonAction.Filed != null)
                        {
                            if (commonAction.Filed.Length > 0)
                            {
                                string[] fileds = commonAction.Filed.Split(new char[] { ';' });
                                if (fileds != null && fileds.Length > 0)
                                {
                                    foreach (string field in fileds)
                                    {
                                        if (singleClickDic.ContainsKey(field))
                                        {
                                            List<CommonAction> caList = singleClickDic[field];
                                            caList.Add(commonAction);
                                        }
                                        else
                                        {
                                            List<CommonAction> caList = new List<CommonAction>();
                                            caList.Add(commonAction);
                                            singleClickDic[field] = caList;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (HeadName hn in tableInformation.HeadName.Values)
                                {
                                    string field = hn.Field;
                                    if (singleClickDic.ContainsKey(field))
                                    {
                                        List<CommonAction> caList = singleClickDic[field];
                                        caList.Add(commonAction);
                                    }
                                    else
                                    {
                                        List<CommonAction> caList = new List<CommonAction>();
                                        caList.Add(commonAction);
                                        singleClickDic[field] = caList;
                                    }
                                }
                            }
                        }
                    }
                    else if (commonAction.ActionType != null && commonAction.ActionType.Length > 0 && commonAction.ActionType.ToUpper().Equals("TABLECHECKBOXCLICK") && commonAction.Filed != null)
                    {
                        // Checkbox-click actions use the same Filed rules, filling
                        // checkBoxClickDic.
                        if (commonAction.Filed.Length > 0)
                        {
                            string[] fileds = commonAction.Filed.Split(new char[] { ';' });
                            if (fileds != null && fileds.Length > 0)
                            {
                                foreach (string field in fileds)
                                {
                                    if (checkBoxClickDic.ContainsKey(field))
                                    {
                                        List<CommonAction> caList = checkBoxClickDic[field];
                                        caList.Add(commonAction);
                                    }
                                    else
                                    {
                                        List<CommonAction> caList = new List<CommonAction>();
                                        caList.Add(commonAction);
                                        checkBoxClickDic[field] = caList;
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (HeadName hn in tableInformation.HeadName.Values)
                            {
                                string field = hn.Field;
                                if (checkBoxClickDic.ContainsKey(field))
                                {
                                    List<CommonAction> caList = checkBoxClickDic[field];
                                    caList.Add(commonAction);
                                }
                                else
                                {
                                    List<CommonAction> caList = new List<CommonAction>();
                                    caList.Add(commonAction);
                                    checkBoxClickDic[field] = caList;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// init right menu
        /// </summary>
        protected void initRightMenu()
        {
            // Only actions whose menu text is non-blank after trimming become menu entries. They
            // are grouped by GroupID, and groups are not sorted by GroupID.
            Dictionary<int, List<CommonAction>> groupItemDic = new Dictionary<int, List<CommonAction>>();
            if (tableInformation.TableAction != null && tableInformation.TableAction.Count > 0)
            {
                foreach (CommonAction commonAction in tableInformation.TableAction)
                {
                    //需要加条件判断，分配了不为空的 menuText 才进行右键菜单的绑定
                    if (commonAction.RightMenuItem != null && commonAction.RightMenuItem.MenuItemText != null && commonAction.RightMenuItem.MenuItemText.Trim().Length > 0)
                    {
                        if (!groupItemDic.ContainsKey(commonAction.RightMenuItem.GroupID))
                        {
                            List<CommonAction> caList = new List<CommonAction>();
                            caList.Add(commonAction);
                            groupItemDic.Add(commonAction.RightMenuItem.GroupID, caList);
                        }
                        else
                        {
                            List<CommonAction> caList = groupItemDic[commonAction.RightMenuItem.GroupID];
                            caList.Add(commonAction);
                        }
                    }
                }
            }
            if (groupItemDic.Count > 0)
            {
                int i = 0;
                foreach (int group in groupItemDic.Keys)
                {
                    i++;
                    List<CommonAction> caList = groupItemDic[group];
                    // After CommonActionComparer sorts a group, only the first action in each run
                    // of equal OrderNO becomes a menu item. Example: OrderNO 1, 1, 2 gives two
                    // items. Because orderNO starts at -1, a leading action with OrderNO -1 is
                    // also skipped.
                    caList.Sort(new CommonActionComparer());
                    int orderNO = -1;
                    foreach (CommonAction ca in caList)
                    {
                        if (orderNO != ca.RightMenuItem.OrderNO)
                        {
                            orderNO = ca.RightMenuItem.OrderNO;
                            ToolStripMenuItem toolMenuItem = new ToolStripMenuItem();
                            toolMenuItem.Text = ca.RightMenuItem.MenuItemText;
                            toolMenuItem.Click += new EventHandler(this.RightMenu_Click);
                            //搜集CommonAction
                            toolMenuItem.Tag = ca;
                            if (null != ca.RightMenuItem.Name && ca.RightMenuItem.Name.Length > 0)
                            {
                                // Only a non-empty Name is set, so lookups by menu name find only
                                // named items.
                                toolMenuItem.Name = ca.RightMenuItem.Name;//为菜单命名，以便外部系统根据菜单名称调用菜单
                            }
                            this.rightMenu.Items.Add(toolMenuItem);
                            if (null != ca.RightMenuItem.Icon && ca.RightMenuItem.Icon.Length > 0)
                            {
                                //image path                                
                                toolMenuItem.Image = DTSTools.GetImagePath(ca.RightMenuItem.Icon);
                            }

                        }
                    }
                    // i counts the groups handled, so a separator follows every group except the
                    // last. Example: three groups give two separators.
                    if (i != groupItemDic.Count)
                    {
                        ToolStripSeparator tss = new ToolStripSeparator();
                        this.rightMenu.Items.Add(tss);
                    }
                }
            }
        }

        #endregion
    }
}
