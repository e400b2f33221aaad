/*
 * Builds one parameter row for a Lua function editor: a label with the parameter name, a combo box
 * of allowed value types, and an input control for the chosen type. The constructor parses the
 * type string into internal keys (matrix, number, string, table) and fills the combo with their
 * display labels. The selection handler then creates or re-shows the matching ValueControl from
 * the reflected ILuaParamType for that label. Value follows whichever control is visible: plain
 * text for number and string, or a DataTable for matrix and table. That DataTable starts as a
 * LuaTable converted by LoadLuaTable and is later replaced by the table input dialog. Changes are
 * re-raised to subscribers through textBoxTextChanged with the name, type key, value and dialog
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using StrategyStudio.LuaMaker.EditorControls.Internal;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using LuaInterface;
using System.Reflection;
using log4net;

namespace StrategyStudio.LuaMaker.EditorControls {

    /// <summary>
    /// Lua 参数Panel，包含参数名称和值类型
    /// </summary>
    public class LuaParamPanel : Panel {

        /// <summary>
        /// 日志操作对象
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 类型映射
        /// </summary>
        private static readonly IDictionary<string, string> comboMap = InitComboBoxMap();

        /// <summary>
        /// 值类型映射
        /// </summary>
        private static readonly IDictionary<string, ILuaParamType> valueMap = InitLuaParamValueMap();

        /// <summary>
        /// 表或矩阵类型，字段开始下标初始值
        /// </summary>
        private static readonly int startIndex = 1;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Its text is matched against the keys of parentForm.Fun.Parms (trimmed on hover,
        /// untrimmed on reset) and sent as the parameter name in change events.
        /// </summary>
        public System.Windows.Forms.Label name;

        /// <summary>
        /// Lists display labels from comboMap, not the internal keys; type_SelectedIndexChanged
        /// maps the selected label back into Type.
        /// </summary>
        public System.Windows.Forms.ComboBox type;

        /// <summary>
        /// 当前所有值类型控制器的值集合
        /// </summary>
        private readonly IDictionary<string, ValueControl> vcMap;

        /// <summary>
        /// 当前Lua函数相关的界面控件
        /// </summary>
        private readonly FuncExecutionControl parentForm;

        /// <summary>
        /// 提示栏
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Order matters: Value must be set and vcMap created before InitType, because InitType
        /// runs the selection handler, which builds the first value control from Value and stores
        /// it in vcMap.
        /// </summary>
        public LuaParamPanel(string n, string t, object v, FuncExecutionControl p) {
            InitializeComponent();

            //初始化提示栏
            this.toolTip = new ToolTip();
            this.toolTip.IsBalloon = true;

            name.Text = n;
            this.Value = v;
            this.parentForm = p;

            // 赋值初始化
            vcMap = new Dictionary<string, ValueControl>(comboMap.Count);

            InitType(t);
        }

        /// <summary>
        /// 当前输入框的值
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Internal type key of the visible value control, also the key into vcMap; stays null
        /// until the selection handler maps a label that has a reflected ILuaParamType.
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Defaults to true and changes only when the table input dialog reports back in
        /// f_InputEnter; it is carried in every change event.
        /// </summary>
        private bool isContainsTableColName = true;

        /// <summary>
        /// 是否包含Table的字段名称
        /// </summary>
        public bool IsContainsTableColName {
            get { return isContainsTableColName; }
            private set { isContainsTableColName = value; }
        }

        /// <summary>
        /// Defaults to false; like IsContainsTableColName it is set only from the dialog result in
        /// f_InputEnter.
        /// </summary>
        private bool isNumber = false;

        /// <summary>
        /// 输入字段内容是否为数字
        /// </summary>
        public bool IsNumber {
            get { return isNumber; }
            private set { isNumber = value; }
        }

        #region[public method]

        /// <summary>
        /// 在集合中寻找当前参数与其值的控制器
        /// </summary>
        /// <param name="type">当前参数的类型</param>
        /// <returns>返回当前参数与其值的根据当前类型的控制器</returns>
        public ValueControl GetValueControl(string type) {
            // Returns null for a type that was never selected as well as for an unknown key, since
            // value controls are created lazily on first selection.
            if (vcMap.Keys.Contains(type)) {
                return vcMap[type];
            }
            return null;
        }

        /// <summary>
        /// 当数据导入后正确显示参数对应矩阵/表格/双击取消输入时导致参数值类型变成矩阵/表格时，重新重置参数的值
        /// </summary>
        public void ResetParameterValue() {

            ValueControl _value;
            DataTable _table;
            ValueControl valueControl;
            // Finds this row's entry in the function's parameter list by name and restores it:
            // matrix and table drop their data, other types go back to the declared default
            // string.
            foreach (KeyValuePair<string, Tools.ParamsClass> param in parentForm.Fun.Parms) {
                if (name.Text == param.Key) {
                    if (Type == "matrix" || Type == "table") {
                        // With Value null, LoadLuaTable returns an empty DataTable, so a box
                        // reading table(3,2) is rewritten as table(0,0); the part before the first
                        // parenthesis is kept, which requires the text to contain one.
                        Value = null;
                        _value = vcMap[Type];
                        _table = LoadLuaTable();
                        _value.Value.Text = string.Format("{0}({1},{2})", _value.Value.Text.Substring(0, _value.Value.Text.IndexOf("(")), _table.Rows.Count, _table.Columns.Count);
                    }
                    else {
                        valueControl = vcMap[Type];
                        // Value becomes the default string, and the box shows an empty string when
                        // no default is declared.
                        Value = param.Value.ParmsDefault;
                        valueControl.Value.Text = string.IsNullOrEmpty(param.Value.ParmsDefault) ? "" : param.Value.ParmsDefault;
                    }
                }
            }



        }

        private TextBoxTextChangedEventHandler bh;
        /// <summary>
        /// Custom accessors store handlers in bh, which fireTextBoxTextChanged invokes.
        /// </summary>
        public event TextBoxTextChangedEventHandler textBoxTextChanged {
            add {
                bh += value;
            }
            remove {
                bh -= value;
            }
        }

        #endregion
        #region[public method override]
        /// <summary>
        /// 释放所有资源
        /// </summary>
        new public void Dispose() {
            // Frees each cached value box and its optional button, including those of hidden
            // types. Because this method hides rather than overrides, only calls made through a
            // LuaParamPanel reference run this loop; calls through Control or IDisposable reach
            // the base Dispose directly.
            foreach (KeyValuePair<string, ValueControl> pair in vcMap) {
                if (pair.Value.Value != null) {
                    pair.Value.Value.Dispose();
                }
                if (pair.Value.Button != null) {
                    pair.Value.Button.Dispose();
                }
            }
            base.Dispose();
        }

        #endregion


        /// <summary>
        ///  解析并添加参数值类型
        /// </summary>
        /// <param name="t">类型字符串</param>
        private void InitType(string t) {

            // 类型解析
            ICollection<string> types = AnalysisTypes(t);

            type.Items.Clear();
            type.Text = string.Empty;
            // A single allowed type cannot be changed: the combo is disabled and uses DropDown
            // style so its Text can be set without any items.
            if (types.Count == 1) {
                // 只有一个类型不可更换
                type.Enabled = false;
                type.DropDownStyle = ComboBoxStyle.DropDown;

                // 类型值与类型显示进行映射绑定
                IEnumerator<string> tor = types.GetEnumerator();
                if (tor.MoveNext()) {
                    type.Text = comboMap[tor.Current];
                    type_SelectedIndexChanged(null, null);
                    return;
                }
            }
            else {
                type.Enabled = true;
                // DropDownList restricts the choice to the listed labels. When the type string
                // resolves to nothing, no item is added, nothing is selected and no value control
                // is built.
                type.DropDownStyle = ComboBoxStyle.DropDownList;

                // 类型值与类型显示进行映射绑定
                IEnumerator<string> tor = types.GetEnumerator();
                while (tor.MoveNext()) {
                    // Duplicates are skipped because AnalysisTypes can return the same key twice,
                    // e.g. "string|String" yields two entries.
                    if (!type.Items.Contains(comboMap[tor.Current])) {
                        type.Items.Add(comboMap[tor.Current]);
                    }
                }

                // 优先选择string类型
                if (type.Items.Count > 0) {
                    // String is preselected when allowed; otherwise the first listed label, in
                    // comboMap key order.
                    if (type.Items.Contains(comboMap["string"])) {
                        type.Text = comboMap["string"];
                    }
                    else {
                        type.Text = type.Items[0].ToString();
                    }
                    // Called explicitly so the value control exists even if assigning Text raised
                    // no selection event; a repeated run just hides and re-shows the cached
                    // control.
                    type_SelectedIndexChanged(null, null);
                }
            }
        }

        /// <summary>
        ///  解析所有参数的类型
        /// </summary>
        /// <param name="type">类型列表字符串</param>
        private ICollection<string> AnalysisTypes(string type) {

            ICollection<string> types;
            // An empty type string, or one containing any in any letter case, allows all four
            // keys.
            if (string.IsNullOrEmpty(type) || type.ToLower().Contains("any")) {
                // 类型为空或者包含any则完全匹配
                types = comboMap.Keys;
            }
            else {
                string typeLower;
                // 解析orTypes
                if (type.Contains("|")) {
                    types = new List<string>();
                    foreach (string curType in type.Split('|')) {
                        if (!string.IsNullOrEmpty(curType)) {
                            typeLower = curType.ToLower();
                            if (comboMap.ContainsKey(typeLower)) {
                                types.Add(typeLower);
                            }
                        }
                    }
                }
                else {
                    // An unknown single name yields an empty collection, which InitType treats as
                    // no selectable type.
                    types = new List<string>(1);
                    typeLower = type.ToLower();
                    if (comboMap.ContainsKey(typeLower)) {
                        types.Add(typeLower);
                    }
                }
            }
            return types;
        }

        /// <summary>
        /// 将传入的矩阵和表格导入转化到显示表格
        /// </summary>
        /// <returns>矩阵或表格参数转出值类型的DataTable</returns>
        private DataTable LoadLuaTable() {
            // Returns an empty table when Value is not a LuaTable, as after ResetParameterValue or
            // for a number or string value.
            DataTable dataTable = new DataTable();
            LuaTable luaTable = Value as LuaTable;
            if (luaTable != null) {
                try {
                    // Only the first entry is inspected: the input counts as several columns when
                    // that entry is itself a table and the outer table has more than one key.
                    bool mutiTable = false;
                    int keyCount = luaTable.Keys.Count;

                    object o;
                    foreach (object key in luaTable.Keys) {
                        o = luaTable[key];

                        // 根据第一个元素判断是否有一个以上的Table类型
                        if (o is LuaTable && keyCount > 1) {
                            mutiTable = true;
                        }
                        break;
                    }

                    // Single group: plain values become rows of one column named 1, so {10,20,30}
                    // gives a 3-row, 1-column table; a nested table becomes a column named after
                    // its key, with one row per element.
                    if (!mutiTable) {
                        // 只有一组数据
                        foreach (object key in luaTable.Keys) {
                            object v = luaTable[key];

                            if (v is LuaTable) {
                                LuaTable subTable = (LuaTable)v;
                                dataTable.Columns.Add(key.ToString());

                                // 遍历数据
                                foreach (Object tkey in subTable.Keys) {
                                    dataTable.Rows.Add(new object[] { subTable[tkey] });
                                }
                                continue;
                            }

                            if (dataTable.Columns.Count < 1) {
                                dataTable.Columns.Add(startIndex.ToString());
                            }
                            dataTable.Rows.Add(new object[] { v });
                        }
                    }
                    else {
                        // 有多组数据
                        foreach (object key in luaTable.Keys) {
                            // Several groups: each nested table becomes a column named by its
                            // outer key; entries that are not tables are skipped.
                            LuaTable subTable = luaTable[key] as LuaTable;
                            if (subTable != null) {
                                dataTable.Columns.Add(key.ToString());

                                int rowIndex = startIndex;

                                // 遍历数据
                                if (dataTable.Columns.Count == 1) {
                                    foreach (object tkey in subTable.Keys) {
                                        object v = subTable[tkey];
                                        dataTable.Rows.Add(new object[] { v });
                                    }

                                    continue;
                                }

                                // Later columns fill rows by position and append rows when longer.
                                // For {{1,2},{3,4,5}}, column 1 gets rows 1 and 2; column 2 writes
                                // 3 and 4 into rows 0 and 1, then rowIndex 3 is not below
                                // Rows.Count+1 = 3, so a new row is added for 5, leaving column 1
                                // empty there.
                                foreach (object tkey in subTable.Keys) {
                                    object v = subTable[tkey];
                                    if (rowIndex >= dataTable.Rows.Count + startIndex) {
                                        dataTable.Rows.Add(dataTable.NewRow());
                                    }
                                    dataTable.Rows[rowIndex - startIndex][key.ToString()] = v;
                                    rowIndex++;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    // Any failure while building is logged and shown, and the table is emptied so
                    // callers display a size of (0,0).
                    log.Error(ex.Message, ex);
                    MessageBox.Show("载入数据出错：传入luaTable结构不正确。错误信息[" + ex.Message + "]", "错误");
                    dataTable.Rows.Clear();
                    dataTable.Columns.Clear();
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 初始化所有参数值类型的映射
        /// </summary>
        private static IDictionary<string, ILuaParamType> InitLuaParamValueMap() {
            // Keyed by display label, unlike vcMap and Type, which use the internal key. It relies
            // on comboMap being initialized first, which the field order above ensures, since
            // static initializers run in textual order.
            IDictionary<string, ILuaParamType> _valueMap = new Dictionary<string, ILuaParamType>(comboMap.Count);

            string className;
            ILuaParamType luaParamType;
            // 将类型映射为与之对应的参数值处理类
            foreach (string intType in comboMap.Keys) {
                // 获取参数值实例化的类名
                className = string.Format("StrategyStudio.LuaMaker.EditorControls.{0}LuaParamType", intType.Substring(0, 1).ToUpper() + intType.Substring(1).ToLower());

                // 实例化参数值类
                luaParamType = (ILuaParamType)Assembly.GetCallingAssembly().CreateInstance(className);
                // The class name capitalizes the key, so matrix resolves to
                // StrategyStudio.LuaMaker.EditorControls.MatrixLuaParamType in the calling
                // assembly; a key with no such class gets no entry, and selecting its label later
                // shows no input.
                if (luaParamType != null) {
                    _valueMap.Add(comboMap[intType], luaParamType);
                }
            }
            return _valueMap;
        }

        /// <summary>
        ///  当类型选择改变后的处理函数，主要用来改变参数值类型对应的输入框
        /// </summary>
        /// <param name="sender">参数类型列表框</param>
        /// <param name="e">事件状态内容</param>
        private void type_SelectedIndexChanged(object sender, EventArgs e) {
            // Hides the control of the previously selected type before switching; skipped on the
            // first run, when nothing has been built yet.
            if (vcMap.Count > 0) {
                vcMap[Type].Value.Visible = false;
                if (vcMap[Type].Button != null) {
                    vcMap[Type].Button.Visible = false;
                }
            }
            // Labels without a reflected handler leave Type unchanged and show no input.
            if (!valueMap.ContainsKey(type.Text)) {
                return;
            }

            // Reverse lookup of the display label to its internal key.
            foreach (string key in comboMap.Keys) {
                if (comboMap[key] == type.Text) {
                    Type = key;
                    break;
                }
            }

            if (!vcMap.ContainsKey(Type)) {
                // First selection of this type: the handler builds the control from the current
                // Value, and the result is cached in vcMap, so switching back reuses it and keeps
                // what was entered.
                ValueControl curValue = valueMap[type.Text].CreateValueControl(Value);
                if (curValue != null && curValue.Value != null) {
                    curValue.Value.Visible = true;
                    // Fixed layout to the right of the name label and type combo; a button, if
                    // any, is placed just after at x 258.
                    curValue.Value.Location = new System.Drawing.Point(146, 2);
                    curValue.Value.Size = new System.Drawing.Size(110, 21);
                    curValue.Value.TextChanged += new System.EventHandler(Value_TextChanged);
                    curValue.Value.MouseHover += new System.EventHandler(Value_MouseHover);
                    curValue.Value.MouseLeave += new System.EventHandler(Value_MouseLeave);
                    Controls.Add(curValue.Value);

                    if (curValue.Button != null) {
                        curValue.Button.Visible = true;
                        curValue.Button.Location = new System.Drawing.Point(258, 2);
                        curValue.Button.Size = new System.Drawing.Size(31, 21);
                        curValue.Button.Text = "...";
                        Controls.Add(curValue.Button);

                        // A control with a button holds a matrix or table: the incoming LuaTable
                        // is converted and the box text is reduced to its prefix plus the size,
                        // e.g. table(0,0) over a 3-row, 1-column result becomes table(3,1).
                        DataTable dataTable = LoadLuaTable();
                        curValue.Value.Text = string.Format("{0}({1},{2})", curValue.Value.Text.Substring(0, curValue.Value.Text.IndexOf("(")), dataTable.Rows.Count, dataTable.Columns.Count);

                        // 如果是LuaTable，则显示表格输入框
                        if (curValue.Value.Text.StartsWith("table(")) {
                            curValue.Button.Click += new System.EventHandler(this.table_Click);
                            // Text changes in these boxes only reflect the size summary, so they
                            // are not turned into Value; edits arrive through f_InputEnter
                            // instead.
                            curValue.Value.TextChanged -= Value_TextChanged;
                        }
                        else if (curValue.Value.Text.StartsWith("matrix(")) {
                            // 如果是矩阵，则显示矩阵输入框
                            curValue.Button.Click += new System.EventHandler(this.matrix_Click);
                            curValue.Value.TextChanged -= Value_TextChanged;
                        }

                        curValue.ButtonValue = dataTable;

                        // From here Value holds the DataTable instead of the original LuaTable.
                        Value = (curValue.ButtonValue);
                    }
                }

                vcMap.Add(Type, curValue);
            }
            else {
                // Switching back to a cached type makes Value follow it again: the stored
                // DataTable for button controls, the box text otherwise.
                ValueControl curValue = vcMap[Type];

                curValue.Value.Visible = true;
                if (curValue.Button != null) {
                    curValue.Button.Visible = true;
                    DataTable dataTable = curValue.ButtonValue as DataTable;
                    curValue.Value.Text = string.Format("{0}({1},{2})",
                            curValue.Value.Text.Substring(0, curValue.Value.Text.IndexOf("(")), dataTable.Rows.Count, dataTable.Columns.Count);

                    Value = (curValue.ButtonValue);
                }
                else {
                    Value = (curValue.Value.Text);
                }
            }

        }

        private void Value_MouseLeave(object sender, System.EventArgs e) {
            TextBox _current = sender as TextBox;
            // Hides the balloon shown on hover over the same box.
            toolTip.Hide(_current);
        }

        private void Value_MouseHover(object sender, System.EventArgs e) {
            TextBox _current = sender as TextBox;
            // Looks up this row's parameter by trimmed name in the current function's parameter
            // list; nothing is shown when no function is set.
            Tools.FunctionText _cureentText = parentForm.Fun;
            if (_cureentText == null) {
                return;
            }

            foreach (KeyValuePair<string, Tools.ParamsClass> parm in _cureentText.Parms) {
                if (parm.Key.Equals(name.Text.Trim())) {
                    if (!string.IsNullOrEmpty(parm.Value.ParmsDesc)) {
                        // The balloon is placed above the box by its height plus 23 pixels and
                        // stays 3000 ms for a description, or 1500 ms for the placeholder asking
                        // for one.
                        toolTip.Show(parm.Value.ParmsDesc, _current, 2, -(_current.Height) - 23, 3000);
                    }
                    else {
                        toolTip.Show("无参数说明，请完善", _current, 2, -(_current.Height) - 23, 1500);
                    }
                }
            }
        }

        //文本改变事件
        private void Value_TextChanged(object sender, EventArgs e) {
            // Only plain value boxes stay hooked here, so Value becomes the typed string before
            // listeners are told.
            Value = ((Control)sender).Text;
            fireTextBoxTextChanged(sender, e);
        }

        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fireTextBoxTextChanged(object sender, EventArgs e) {
            // Sends the trimmed name, internal type key, current Value and the two dialog flags;
            // nothing happens without subscribers.
            TextChangedEventArgs tce = new TextChangedEventArgs(name.Text.Trim(), this.Type, this.Value, this.IsContainsTableColName, this.IsNumber);
            if (bh != null) {
                bh(sender, tce);
            }
        }

        /// <summary>
        /// 矩阵单击的事件
        /// </summary>
        /// <param name="sender">矩阵单击的按钮</param>
        /// <param name="e">事件状态内容</param>
        private void matrix_Click(object sender, EventArgs e) {
            // Opens the modal editor on the current DataTable; the extra true argument is the only
            // difference from table_Click. Accepting calls f_InputEnter, and clearing calls
            // f_DataClear.
            LuaTableInputDialogs inputDialogs = new LuaTableInputDialogs((DataTable)Value, parentForm, true);
            inputDialogs.InputEnter += new LuaTableInputEnterHandler(f_InputEnter);
            inputDialogs.DataClear += new EventHandler(f_DataClear);
            inputDialogs.ShowDialog();
        }

        /// <summary>
        /// 表格单击的事件
        /// </summary>
        /// <param name="sender">表格单击的按钮</param>
        /// <param name="e">事件状态内容</param>
        private void table_Click(object sender, EventArgs e) {
            LuaTableInputDialogs inputDialogs = new LuaTableInputDialogs((DataTable)Value, parentForm);

            inputDialogs.InputEnter += new LuaTableInputEnterHandler(f_InputEnter);
            inputDialogs.DataClear += new EventHandler(f_DataClear);
            inputDialogs.ShowDialog();
        }

        /// <summary>
        /// 将输入的table值插入到相应的位置
        /// </summary>
        /// <param name="sender">表格输入对话框</param>
        /// <param name="e">输入后的事件状态内容</param>
        private void f_InputEnter(object sender, LuaTableInputEnterEventArgs e) {
            LuaTableInputDialogs LTIDialogs = sender as LuaTableInputDialogs;

            // Rewrites the summary with the new size, e.g. matrix(0,0) becomes matrix(4,3) for a 4
            // by 3 result, and stores the table in both the control and Value so a later type
            // switch restores it.
            vcMap[Type].Value.Text = string.Format("{0}({1},{2})", vcMap[Type].Value.Text.Substring(0, vcMap[Type].Value.Text.IndexOf("(")), e.Table.Rows.Count, e.Table.Columns.Count);
            vcMap[Type].ButtonValue = e.Table;
            Value = e.Table;
            IsContainsTableColName = e.IsContainTableColName;
            IsNumber = e.IsNumber;
            // The dialog is closed here rather than by itself; the change event then goes out with
            // the dialog as sender and no EventArgs, which is how dialog edits reach subscribers.
            LTIDialogs.Close();
            fireTextBoxTextChanged(sender, null);
        }

        private void f_DataClear(object sender, EventArgs e) {
            // Clearing in the dialog resets this row to its declared default; no change event is
            // raised for it.
            ResetParameterValue();
        }

        #region[Dispose and initial]
        /// <summary>
        /// 初始化类型映射
        /// </summary>
        private static IDictionary<string, string> InitComboBoxMap() {
            IDictionary<string, string> map = new Dictionary<string, string>();
            // Internal keys map to the labels shown in the combo box; these four keys also drive
            // AnalysisTypes and the reflected handler class names.
            map.Add("matrix", "矩阵");
            map.Add("number", "数字");
            map.Add("string", "字符");
            map.Add("table", "表");
            return map;
        }

        /// <summary>
        /// 释放使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Releases the designer components container, if one was created, before the base
            // cleanup.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.name = new System.Windows.Forms.Label();
            this.type = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.name.AutoEllipsis = true;
            this.name.Location = new System.Drawing.Point(2, 2);
            this.name.Margin = new System.Windows.Forms.Padding(2);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(90, 20);
            this.name.TabIndex = 0;
            this.name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.name.FlatStyle = FlatStyle.Popup;

            this.type.FormattingEnabled = true;
            this.type.Location = new System.Drawing.Point(92, 2);
            this.type.Margin = new System.Windows.Forms.Padding(2);

            this.type.Name = "type";

            this.type.Size = new System.Drawing.Size(50, 20);
            this.type.TabIndex = 1;
            this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
            this.Controls.Add(this.type);
            this.Controls.Add(this.name);
            this.Size = new System.Drawing.Size(250, 24);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
