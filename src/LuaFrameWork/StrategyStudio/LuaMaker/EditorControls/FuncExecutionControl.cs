/*
 * A WinForms user control that shows one editable panel per parameter of a Lua function above a
 * Scintilla editor holding a script built from that function. The constructor or InitFunc builds
 * the panels from fun.Parms, loads fun.Sample into the editor and attaches tooltips, all while
 * redraw is turned off. When any panel's text changes, Value_textBoxTextChanged rewrites the
 * script, using ProcessParaValueString to turn each value into a Lua literal. The "replace all"
 * check box in the pop-up settings panel decides whether one line is rewritten or the whole script
 * is rebuilt. The map of panels keyed by parameter name is the state these methods share, and
 * paramVector_Resize moves the splitter so the editor starts below the lowest panel.
 */
using static ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools;
using ScintillaNet;
using StrategyStudio.Common;
using StrategyStudio.LuaMaker.EditorControls.Internal;
using StrategyStudio.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
namespace StrategyStudio.LuaMaker.EditorControls
{
    /// <summary>
    /// 函数执行窗体
    /// </summary>
    public class FuncExecutionControl : UserControl
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 参数字典
        /// </summary>
        private readonly IDictionary<string, LuaParamPanel> map;
        //程序执行运行还是测试
        private bool isRunScript;//true-运行脚本；false-测试脚本
        //是否显示操作菜单
        bool showPnlOperation = false;
        private int spdistance = 0;
        public bool IsRunScript
        {
            get { return isRunScript; }
            private set { isRunScript = value; }
        }
        //函数分类
        private CategoryNew cat;
        public CategoryNew Cat
        {
            get { return cat; }
            set { cat = value; }
        }
        //函数信息
        private FunctionText fun;
        public FunctionText Fun
        {
            get { return fun; }
            set { fun = value; }
        }
        private string fxname;

        /// <summary>
        /// fxName and fileName are only stored here; InitFunc sets them through these setters.
        /// </summary>
        public string fxName
        {
            get { return fxname; }
            set { fxname = value; }
        }

        private string filename;

        public string fileName
        {
            get { return filename; }
            set { filename = value; }
        }

        private IContainer components = null;
        public FlowLayoutPanel paramVector;
        private SplitContainer sp;
        private GroupBox paramList;
        public Scintilla txtLuaScript;
        private Button btnOperation;
        private Panel pnlOPeration;
        private CheckBox chkReverseAll;
        private Button btnRecoverySample;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="cat">分类信息</param>
        /// <param name="fun">函数信息</param>
        public FuncExecutionControl(CategoryNew cat, FunctionText fun, string fxName, string fileName)
        {
            InitializeComponent();
            map = new Dictionary<string, LuaParamPanel>();
            // Must run after InitializeComponent, because InitFunc adds panels to paramVector and
            // writes to txtLuaScript.
            InitFunc(cat, fun, fxName, fileName);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="cat">分类信息</param>
        /// <param name="fun">函数信息</param>
        public void InitFunc(CategoryNew cat, FunctionText fun, string fxName, string fileName)
        {
            this.cat = cat;
            this.fun = fun;
            this.fxName = fxName;
            this.fileName = fileName;

            // Sending message 0x0B with wParam 0 stops repainting and the call with -1 below turns
            // it back on. The panels, sample text and tooltips are therefore laid out without a
            // repaint per new panel.
            CommonFunction.SendMessage(this.Handle, 0x0B, 0, 0); //禁止重绘
            // SetDictionary reads fun.Parms without a null check, so fun must not be null here,
            // even though InitFunSample tests for null afterwards.
            SetDictionary();
            InitFunSample();
            InitFunToolTip();
            CommonFunction.SendMessage(this.Handle, 0x0B, -1, 0); //恢复重绘
        }
        /// <summary>
        /// 初始化例子函数
        /// </summary>
        private void InitFunSample()
        {
            if (fun == null) return;
            SetLuaScript(fun.Sample);
        }
        /// <summary>
        /// 初始化字典
        /// </summary>
        private void SetDictionary()
        {
            // Panels are created in the dictionary's enumeration order. AddParam ignores names
            // already in map, so calling InitFunc again does not add duplicate panels.
            Dictionary<string, ParamsClass> parms = fun.Parms;
            foreach (KeyValuePair<string, ParamsClass> kvp in parms)
            {
                AddParam(kvp.Key, kvp.Value.ParmsType, kvp.Value.ParmsDefault);
            }
            var maps = GetMap();
            foreach (KeyValuePair<string, LuaParamPanel> kvp in maps)
            {
                // Only the panels present at this point are hooked to the change handler. A panel
                // added later through a public AddParam overload does not update the script when
                // its text changes.
                kvp.Value.textBoxTextChanged += Value_textBoxTextChanged;
            }
            foreach (Control palParamType in this.paramVector.Controls)
            {
                palParamType.Margin = new System.Windows.Forms.Padding(1);
            }
            // The null arguments are harmless because paramVector_Resize never reads sender or e.
            paramVector_Resize(null, null);
        }
        /// <summary>
        /// 初始化工具提示
        /// </summary>
        private void InitFunToolTip()
        {
            ToolTip tt = new ToolTip();
            tt.IsBalloon = true;
            tt.SetToolTip(this.btnOperation, "设置");
            var maps = GetMap();
            foreach (KeyValuePair<string, LuaParamPanel> kvp in maps)
            {
                // Only panels whose name is a key of fun.Parms get a tooltip. A blank description
                // gets the placeholder text asking for a description.
                if (fun.Parms.ContainsKey(kvp.Key))
                {
                    if (!string.IsNullOrEmpty(fun.Parms[kvp.Key].ParmsDesc))
                        tt.SetToolTip(kvp.Value.name, fun.Parms[kvp.Key].ParmsDesc);
                    else
                        tt.SetToolTip(kvp.Value.name, "无参数说明，请完善");
                }
            }
        }

        /// <summary>
        /// With "replace all" off, only the last line that contains "name=" as a whole name is rewritten. The whole
        /// line is replaced, and nothing changes if no line matches. With it on, the script is
        /// rebuilt: the sample's require( lines, one assignment per map entry, the call stored in
        /// lt, then _SendToUI.
        /// </summary>
        void Value_textBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            string tableParaName = e.ParaName;
            string type = e.ParaType;
            object value = e.Value;
            bool isContainsTableColName = e.IsContainsTableColName;
            bool isNumber = e.IsNumber;

            var maps = GetMap();
            if (!this.chkReverseAll.Checked)
            {
                string lineText = string.Empty;
                // The loop runs from the last line upward, so the lowest matching line is the one
                // rewritten. The lookbehind (?<!\w) keeps name "x" from matching inside "max=",
                // and Regex.Escape makes the name literal. "x = 1", with spaces, does not match
                // because "=" must follow the name directly. "local x=1" does match, and the
                // rewrite drops its "local " prefix.
                for (int i = txtLuaScript.Lines.Count - 1; i >= 0; i--)
                {
                    lineText = txtLuaScript.Lines[i].Text;
                    if (Regex.IsMatch(lineText, @"(?<!\w)" + Regex.Escape(tableParaName) + "="))
                    {
                        string valueposs = ProcessParaValueString(type, value, isContainsTableColName, isNumber);
                        valueposs = string.Format("{0}={1}", tableParaName, valueposs);
                        txtLuaScript.Lines[i].Text = valueposs;
                        break;
                    }
                }
            }
            else
            {
                // The TextBox is used only to split fun.Sample into lines. Of those lines, only
                // the ones containing "require(" are kept, in sample order.
                TextBox text = new TextBox();
                text.Multiline = true;
                text.Text = fun.Sample;
                string[] lines = text.Lines;
                List<string> newlines = new List<string>();
                foreach (var item in lines)
                {
                    if (item.Contains("require("))
                    {
                        newlines.Add(item);
                    }
                }


                // Every panel's current value is written, not just the one that changed, so the
                // rebuilt script reflects all parameters at once.
                foreach (KeyValuePair<string, LuaParamPanel> kvp in maps)
                {
                    string valueposs = ProcessParaValueString(kvp.Value.Type, kvp.Value.Value, kvp.Value.IsContainsTableColName, kvp.Value.IsNumber);
                    valueposs = string.Format("{0}={1}", kvp.Key, valueposs);
                    newlines.Add(valueposs);
                }
                //解析function 增加判断 如果存在则使用UI编辑器中的
                string funStr = string.Empty;
                // A non-null FuncMorphology is used verbatim as the call expression. Otherwise the
                // call is built from FuncName and the parameter names.
                if (fun.FuncMorphology != null)
                    funStr = string.Format("local lt = {0}", fun.FuncMorphology);
                else
                {
                    funStr = GetFuncMorphology(fun);
                    funStr = string.Format("local lt = {0}", funStr);
                }
                newlines.Add(funStr);
                funStr = string.Format("_SendToUI(\"\",lt)");
                newlines.Add(funStr);

                string newText = string.Empty;
                // Each line, including the last, ends with "\r\n".
                for (int i = 0; i < newlines.Count; i++)
                {
                    newText += newlines[i] + "\r\n";
                }
                txtLuaScript.Text = newText;
            }
        }

        /// <summary>
        /// Builds "FuncName(p1,p2,...)" from the parameter keys in dictionary order. For FuncName
        /// "f" with keys a and b the result is "f(a,b)". With no parameters nothing is trimmed and
        /// the result is "f()".
        /// </summary>
        private string GetFuncMorphology(FunctionText toolFun)
        {
            string funcMorp = string.Format("{0}(", toolFun.FuncName);
            bool isAddParm = false;
            foreach (KeyValuePair<string, ParamsClass> item in toolFun.Parms)
            {
                isAddParm = true;
                funcMorp += string.Format("{0},", item.Key);
            }

            if (isAddParm)
                funcMorp = funcMorp.Substring(0, funcMorp.Length - 1);
            funcMorp += ")";
            return funcMorp;
        }

        /// <summary>
        /// Converts one panel value into Lua source text by its type name. Any type other than
        /// table, matrix, string or number, such as the default "any", yields an empty string, so
        /// the line becomes "name=".
        /// </summary>
        private string ProcessParaValueString(string paraType, object value, bool isContainTableColName, bool isNumber)
        {
            StringBuilder sbvalue = new StringBuilder();
            // The DataTable is written column by column: each column becomes an inner table of its
            // row values, quoted as strings. For columns A and B with rows (1,2) and (3,4), the
            // result is {{"1","3"},{"2","4"}}. With column names it is
            // {["A"]={"1","3"},["B"]={"2","4"}}, and with isNumber the quotes are dropped:
            // {{1,3},{2,4}}.
            if (paraType == "table")
            {
                if (value == null)
                {
                    sbvalue.Append("{}");
                    return sbvalue.ToString();
                }
                DataTable listvalue = value as DataTable;
                if (listvalue == null || listvalue.Columns.Count == 0)
                {
                    sbvalue.Append("{}");
                    return sbvalue.ToString();
                }

                sbvalue.Append("{");
                for (int i = 0; i < listvalue.Columns.Count; i++)
                {
                    StringBuilder sbrow = new StringBuilder();
                    sbrow.Append("{");
                    for (int ix = 0; ix < listvalue.Rows.Count; ix++)
                    {
                        sbrow.Append("\"").Append(listvalue.Rows[ix][i].ToString()).Append("\",");
                    }
                    // A table with no rows leaves just "{" here, and the column becomes "{}".
                    if (listvalue.Rows.Count > 0)
                        sbrow.Remove(sbrow.Length - 1, 1);
                    sbrow.Append("}");
                    if (isContainTableColName)
                    {
                        if (isNumber)
                        {
                            // Quotes are stripped before the column name is inserted, so the
                            // ["name"] key keeps its own quotes. Any double quote inside a cell
                            // value is removed as well.
                            sbrow.Replace("\"", "");
                        }
                        string numColName = listvalue.Columns[i].ColumnName;
                        sbrow.Insert(0, "[\"" + numColName + "\"]=");
                    }
                    else if (isNumber)
                    {
                        sbrow.Replace("\"", "");
                    }
                    sbvalue.Append(sbrow.ToString()).Append(",");
                }
                // Columns.Count is at least 1 here, so there is always a trailing comma to remove.
                sbvalue.Remove(sbvalue.Length - 1, 1).Append("}");
                if (listvalue.Columns.Count == 1 && !isContainTableColName)
                {
                    // A single unnamed column loses its outer braces. Cells 1 and 2 give
                    // {"1","2"}, not {{"1","2"}}.
                    sbvalue.Remove(sbvalue.Length - 1, 1).Remove(0, 1);
                }

            }
            else if (paraType == "matrix")
            {
                if (value == null)
                {
                    sbvalue.Append("matrix{}");
                    return sbvalue.ToString();
                }
                DataTable listvalue = value as DataTable;
                if (listvalue == null || listvalue.Columns.Count == 0)
                {
                    sbvalue.Append("matrix{}");
                    return sbvalue.ToString();
                }

                sbvalue.Append("{");
                for (int i = 0; i < listvalue.Columns.Count; i++)
                {
                    StringBuilder sbrow = new StringBuilder();
                    sbrow.Append("{");
                    for (int ix = 0; ix < listvalue.Rows.Count; ix++)
                    {
                        sbrow.Append(listvalue.Rows[ix][i].ToString()).Append(",");
                    }
                    if (listvalue.Rows.Count > 0)
                        sbrow.Remove(sbrow.Length - 1, 1);
                    sbrow.Append("}");
                    sbvalue.Append(sbrow.ToString()).Append(",");
                }
                sbvalue.Remove(sbvalue.Length - 1, 1).Append("}");
                if (listvalue.Columns.Count == 1)
                {
                    sbvalue.Remove(sbvalue.Length - 1, 1).Remove(0, 1);
                }

                sbvalue.Insert(0, "matrix");
            }
            else if (paraType == "string")
            {
                // Both null and an empty string become '' and any other value is placed verbatim
                // between single quotes.
                if (value == null)
                {
                    sbvalue.Append("''");
                    return sbvalue.ToString();
                }
                else if (string.IsNullOrEmpty(value.ToString()))
                {
                    sbvalue.Append("''");
                    return sbvalue.ToString();
                }
                sbvalue.Append("'").Append(value.ToString()).Append("'");
            }
            else if (paraType == "number")
            {
                // Both null and empty text become 0, and anything else is written exactly as its
                // ToString text.
                if (value == null)
                {
                    sbvalue.Append("0");
                    return sbvalue.ToString();
                }
                else if (string.IsNullOrEmpty(value.ToString()))
                {
                    sbvalue.Append("0");
                    return sbvalue.ToString();
                }
                sbvalue.Append(value.ToString());
            }
            return sbvalue.ToString();
        }

        /// <summary>
        /// 增加参数
        /// </summary>
        /// <param name="name">参数名称</param>
        public void AddParam(string name)
        {
            AddParam(name, null, null);
        }
        /// <summary>
        /// 增加参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="value">参数值</param>
        public void AddParam(string name, object value)
        {
            AddParam(name, null, value);
        }
        /// <summary>
        /// 增加参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="type">参数类型</param>
        public void AddParam(string name, string type)
        {
            AddParam(name, type, null);
        }
        /// <summary>
        ///  增加参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="type">参数类型</param>
        /// <param name="value">参数值</param>
        public void AddParam(string name, string type, object value)
        {
            // A null or already-used name is ignored without error. A null type becomes "any". The
            // panel is stored in map before being added to paramVector, so map[name] is valid on
            // the next line.
            if (name != null && !map.ContainsKey(name))
            {
                map.Add(name, new LuaParamPanel(name, type ?? "any", value, this));
                this.paramVector.Controls.Add(map[name]);
            }
        }
        /// <summary>
        /// 删除参数
        /// </summary>
        /// <param name="name">参数名称</param>
        public void DeleteParam(string name)
        {
            if (name != null && map.ContainsKey(name))
            {
                // The panel is disposed first, then removed from paramVector and finally dropped
                // from map.
                map[name].Dispose();
                this.paramVector.Controls.Remove(map[name]);
                map.Remove(name);
            }
        }
        /// <summary>
        /// 自动缩放
        /// </summary>
        public void AutoScaling()
        {

        }
        /// <summary>
        /// 释放
        /// </summary>
        public new void Dispose()
        {
            // This method hides the base Dispose rather than overriding it. The panel loop
            // therefore runs only when Dispose is called through a FuncExecutionControl reference.
            // A call through IDisposable or a base type goes straight to the base method.
            foreach (KeyValuePair<string, LuaParamPanel> kvp in map)
            {
                kvp.Value.Dispose();
            }
            base.Dispose();
        }
        /// <summary>
        /// 解析表格参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <param name="p"></param>
        /// <param name="requireStr"></param>
        /// <returns></returns>
        public string ProcessParameter(string key, string type, string p, out string requireStr)
        {
            string value = p;
            requireStr = string.Empty;
            // Only matrix parameters that have a panel are rewritten. For every other case the
            // value is p unchanged and requireStr stays empty.
            if (type == "matrix" && map.Keys.Contains(key))
            {
                value = string.Format(@"matrix.fromtable({0})", p);
                ValueControl vc = map[key].GetValueControl(type);
                if (vc != null)
                {
                    string paramDetails = vc.Value.Text;
                    // Full-width "（" is normalised to "(" before splitting. "matrix(" is masked as
                    // "####" so it does not split, leaving the matrix literal in the last segment.
                    paramDetails = paramDetails.Replace(@"（", @"(").Replace(@"matrix(", "####");
                    string[] vs = paramDetails.Split('(');
                    if (vs != null && vs.Length > 1)
                    {
                        //解析数学函数
                        for (int i = vs.Length - 2; i >= 0; i--)
                        {
                            if (vs[i].Contains("."))
                            {
                                string requireTableName = vs[i].Substring(0, vs[i].IndexOf(".")).Trim();
                                requireStr = requireStr + string.Format("  require(\"{0}\")  ", requireTableName);
                            }
                            value = string.Format("{0}({1})", vs[i], value);
                        }
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// 获取参数字典
        /// </summary>
        /// <returns>参数字典</returns>
        public Dictionary<string, LuaParamPanel> GetMap()
        {
            // Returns the live dictionary itself, not a copy. It was created as a Dictionary, so
            // the cast always succeeds, and changes made by callers act on this control's panels.
            return map as Dictionary<string, LuaParamPanel>;
        }
        /// <summary>
        /// 获取脚本
        /// </summary>
        /// <returns>脚本</returns>
        public string GetLuaScript()
        {
            return txtLuaScript.Text;
        }
        /// <summary>
        /// 设置脚本
        /// </summary>
        /// <param name="txt">脚本</param>
        public void SetLuaScript(string txt)
        {
            // Docking is reapplied on every call so the editor keeps filling its split panel.
            txtLuaScript.Text = txt;
            txtLuaScript.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// 提供调整大小的逻辑
        /// </summary>
        public void ResizeFlowLayoutPanel()
        {
        }
        /// <summary>
        /// 执行事件
        /// </summary>
        public event LuaFunctionExecuteHandler Execute;

        private void chxRunScript_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
        }

        private void chkReverseAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnRecoverySample_Click(object sender, EventArgs e)
        {
            // The panels are reset before the sample is restored. If resetting rewrites lines
            // through the change handler, those edits are overwritten and the editor ends with
            // fun.Sample.
            ResetParameterValue();
            txtLuaScript.Text = Fun.Sample;
        }

        private void ResetParameterValue()
        {
            foreach (KeyValuePair<string, LuaParamPanel> kvp in map)
            {
                kvp.Value.ResetParameterValue();
            }
        }

        public void paramVector_Resize(object sender, EventArgs e)
        {
            // Finds the lowest panel by Location.Y; with "<=", a later control wins a tie. The
            // splitter is then placed 10 pixels below that panel's bottom. For a lowest panel at Y
            // 60 with height 25 the splitter goes to 95.
            int yPosition = 0;
            LuaParamPanel lpp = null;
            foreach (Control grp in this.paramVector.Controls)
            {
                LuaParamPanel lpp_ = grp as LuaParamPanel;
                if (lpp_ != null)
                {
                    if (yPosition <= lpp_.Location.Y)
                    {
                        yPosition = lpp_.Location.Y;
                        lpp = lpp_;
                    }
                }
            }
            // yPosition stays 0 when there are no panels or the lowest sits at Y 0. In that case
            // the splitter is set to 0.
            if (yPosition > 0 && lpp != null)
            {
                // The early return happens when paramVector's height already equals the lowest
                // panel's bottom plus 13. Otherwise paramVector is kept at least 88 pixels tall,
                // its designer height.
                if (paramVector.Height == yPosition + lpp.Height + 3 + 10) return;
                if (paramVector.Height < 88) paramVector.Height = 88;
                this.sp.SplitterDistance = yPosition + lpp.Height + 10;
                return;
            }
            this.sp.SplitterDistance = 0;
        }

        private void FuncExecutionControl_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the 14-pixel settings button at the top right of the group box, 2 pixels in
            // from its right edge. The y of -2 places it on the group box's top border.
            int x = paramList.Location.X + paramList.Width - btnOperation.Width - 2;
            int y = -2;
            btnOperation.Location = new Point(x, y);

            pnlOPeration.Size = new Size(140, 90);
            //btn
            btnRecoverySample.Size = new System.Drawing.Size(75, 23);
            btnRecoverySample.Location = new System.Drawing.Point(33, 15);

            //chk 
            this.chkReverseAll.Size = new Size(72, 16);
            this.chkReverseAll.Location = new Point(33, 53);

            // The pop-up's right edge lands at the button's X plus 16, which is 2 pixels past the
            // button's right edge. Its top is 12 pixels below the button's top, just under the
            // button's 10-pixel height.
            int xx = btnOperation.Location.X - pnlOPeration.Width + 16;
            int yy = btnOperation.Location.Y + 12;
            pnlOPeration.Location = new Point(xx, yy);
        }

        private void btnOperation_Click(object sender, EventArgs e)
        {
            // The flag is toggled first. The same placement rule as in
            // FuncExecutionControl_SizeChanged is then applied before the pop-up is shown, and the
            // icon switches between collapse and expand.
            if (showPnlOperation)
                showPnlOperation = false;
            else
                showPnlOperation = true;

            if (showPnlOperation)
            {
                int x = btnOperation.Location.X - pnlOPeration.Width + 16;
                int y = btnOperation.Location.Y + 12;
                pnlOPeration.Location = new Point(x, y);
                pnlOPeration.Visible = true;
                btnOperation.Image = Resources.Collapse;
            }
            else
            {
                pnlOPeration.Visible = false;
                btnOperation.Image = Resources.Expend;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlOPeration is added to this control's Controls before sp, which puts it in front in
        /// the z-order. The pop-up therefore draws over the split container when it is shown, and
        /// it starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.paramVector = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOperation = new System.Windows.Forms.Button();
            this.sp = new System.Windows.Forms.SplitContainer();
            this.paramList = new System.Windows.Forms.GroupBox();
            this.txtLuaScript = new ScintillaNet.Scintilla();
            this.pnlOPeration = new System.Windows.Forms.Panel();
            this.chkReverseAll = new System.Windows.Forms.CheckBox();
            this.btnRecoverySample = new System.Windows.Forms.Button();
            this.sp.Panel1.SuspendLayout();
            this.sp.Panel2.SuspendLayout();
            this.sp.SuspendLayout();
            this.paramList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLuaScript)).BeginInit();
            this.pnlOPeration.SuspendLayout();
            this.SuspendLayout();
            // 
            // paramVector
            // 
            this.paramVector.AutoSize = true;
            this.paramVector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramVector.Location = new System.Drawing.Point(3, 17);
            this.paramVector.Margin = new System.Windows.Forms.Padding(6);
            this.paramVector.Name = "paramVector";
            this.paramVector.Size = new System.Drawing.Size(866, 88);
            this.paramVector.TabIndex = 0;
            // 
            // btnOperation
            // 
            this.btnOperation.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOperation.BackColor = System.Drawing.Color.Transparent;
            this.btnOperation.FlatAppearance.BorderSize = 0;
            this.btnOperation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOperation.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOperation.Image = Resources.Expend;
            this.btnOperation.Location = new System.Drawing.Point(853, -2);
            this.btnOperation.Name = "btnOperation";
            this.btnOperation.Size = new System.Drawing.Size(14, 10);
            this.btnOperation.TabIndex = 21;
            this.btnOperation.UseVisualStyleBackColor = false;
            this.btnOperation.Click += new System.EventHandler(this.btnOperation_Click);
            // 
            // sp
            // 
            this.sp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp.Location = new System.Drawing.Point(0, 0);
            this.sp.Name = "sp";
            this.sp.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sp.Panel1.Controls.Add(this.paramList);
            this.sp.Panel1MinSize = 0;
            this.sp.Panel2.Controls.Add(this.txtLuaScript);
            this.sp.Panel2MinSize = 0;
            this.sp.Size = new System.Drawing.Size(872, 236);
            this.sp.SplitterDistance = 108;
            this.sp.TabIndex = 13;
            // 
            // paramList
            // 
            this.paramList.Controls.Add(this.btnOperation);
            this.paramList.Controls.Add(this.paramVector);
            this.paramList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramList.Location = new System.Drawing.Point(0, 0);
            this.paramList.Margin = new System.Windows.Forms.Padding(15);
            this.paramList.Name = "paramList";
            this.paramList.Size = new System.Drawing.Size(872, 108);
            this.paramList.TabIndex = 12;
            this.paramList.TabStop = false;
            this.paramList.Text = "参数列表";
            // 
            // txtLuaScript
            // 
            this.txtLuaScript.CallTip.BackColor = System.Drawing.SystemColors.Window;
            this.txtLuaScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLuaScript.Location = new System.Drawing.Point(0, 0);
            this.txtLuaScript.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLuaScript.Name = "txtLuaScript";
            this.txtLuaScript.Printing.PageSettings.Landscape = true;
            this.txtLuaScript.Selection.BackColor = System.Drawing.Color.Blue;
            this.txtLuaScript.Selection.BackColorUnfocused = System.Drawing.Color.Blue;
            this.txtLuaScript.Selection.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtLuaScript.Selection.ForeColorUnfocused = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtLuaScript.Size = new System.Drawing.Size(872, 124);
            this.txtLuaScript.Styles.CallTip.BackColor = System.Drawing.SystemColors.Window;
            this.txtLuaScript.TabIndex = 20;
            this.txtLuaScript.UseBackColor = true;
            this.txtLuaScript.UseFont = true;
            // 
            // pnlOPeration
            // 
            this.pnlOPeration.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlOPeration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOPeration.BackColor = System.Drawing.Color.LightYellow;
            this.pnlOPeration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOPeration.Controls.Add(this.chkReverseAll);
            this.pnlOPeration.Controls.Add(this.btnRecoverySample);
            this.pnlOPeration.Location = new System.Drawing.Point(0, 0);
            this.pnlOPeration.Name = "pnlOPeration";
            this.pnlOPeration.Size = new System.Drawing.Size(140, 90);
            this.pnlOPeration.TabIndex = 21;
            this.pnlOPeration.Visible = false;
            // 
            // chkReverseAll
            // 
            this.chkReverseAll.AutoSize = true;
            this.chkReverseAll.Location = new System.Drawing.Point(33, 53);
            this.chkReverseAll.Name = "chkReverseAll";
            this.chkReverseAll.Size = new System.Drawing.Size(72, 16);
            this.chkReverseAll.TabIndex = 1;
            this.chkReverseAll.Text = "替换所有";
            this.chkReverseAll.UseVisualStyleBackColor = false;
            // 
            // btnRecoverySample
            // 
            this.btnRecoverySample.Location = new System.Drawing.Point(33, 15);
            this.btnRecoverySample.Name = "btnRecoverySample";
            this.btnRecoverySample.Size = new System.Drawing.Size(75, 23);
            this.btnRecoverySample.TabIndex = 0;
            this.btnRecoverySample.Text = "恢复例子";
            this.btnRecoverySample.UseVisualStyleBackColor = false;
            this.btnRecoverySample.Click += new System.EventHandler(this.btnRecoverySample_Click);
            // 
            // FuncExecutionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOPeration);
            this.Controls.Add(this.sp);
            this.Name = "FuncExecutionControl";
            this.Size = new System.Drawing.Size(872, 236);
            this.SizeChanged += new System.EventHandler(this.FuncExecutionControl_SizeChanged);
            this.sp.Panel1.ResumeLayout(false);
            this.sp.Panel2.ResumeLayout(false);
            this.sp.ResumeLayout(false);
            this.paramList.ResumeLayout(false);
            this.paramList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLuaScript)).EndInit();
            this.pnlOPeration.ResumeLayout(false);
            this.pnlOPeration.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
