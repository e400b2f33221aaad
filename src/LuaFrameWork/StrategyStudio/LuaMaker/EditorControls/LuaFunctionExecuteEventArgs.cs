/*
 * Builds the arguments for running a named Lua function from a set of parameter panels, keeping
 * each panel's raw value and a Lua source text for it under the same name. The constructor walks
 * the panel map once and passes each panel's type and value to ToString. ToString turns strings
 * into quoted, escaped literals and numbers into plain text. DataTable-backed tables or matrices
 * become a "return" chunk built column by column.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace StrategyStudio.LuaMaker.EditorControls
{
    /// <summary>
    /// 示教面板的数据绑定点击事件的参数类
    /// </summary>
    public sealed class LuaFunctionExecuteEventArgs
    {
        /// <summary>
        /// 不重要的事件参数
        /// </summary>
        public readonly EventArgs EventArgs;
        /// <summary>
        /// 执行的函数名
        /// </summary>
        public readonly string FunctionName;
        /// <summary>
        /// 执行函数需要传入的参数值
        /// </summary>
        public readonly IDictionary<string, object> Parameters;
        /// <summary>
        /// 参数名 - 参数值的字符串形式
        /// </summary>
        public readonly IDictionary<string, string> StringParameters;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="map">参数值列表</param>
        /// <param name="funcName">函数名</param>
        /// <param name="e">不重要的事件参数</param>
        public LuaFunctionExecuteEventArgs(IDictionary<string, LuaParamPanel> map,
            string funcName, EventArgs e)
        {
            EventArgs = e;
            FunctionName = funcName;
            // Both dictionaries are sized and keyed from map, so they always hold the same names,
            // and unique map keys mean Add cannot meet a duplicate.
            Parameters = new Dictionary<string, object>(map.Count);
            StringParameters = new Dictionary<string, string>(map.Count);
            foreach (string key in map.Keys)
            {
                Parameters.Add(key, map[key].Value);
                StringParameters.Add(key, ToString(map[key].Type, map[key].Value));
            }
        }
        /// <summary>
        /// 将数值转化为Lua表或参数的初始化字符串对象
        /// </summary>
        /// <param name="type">数值的类型</param>
        /// <param name="value">数值</param>
        /// <returns>数值的字符串形式</returns>
        private string ToString(string type, object value)
        {
            // Any other type, a null string or number, or a table or matrix value that is not a
            // DataTable falls through and yields an empty string.
            StringBuilder sb = new StringBuilder();
            //将矩阵和表看做是一类类型
            if (type == "table" || type == "matrix")
            {
                System.Data.DataTable dt = value as System.Data.DataTable;
                // Only a DataTable is converted, and the result, even {} when there are no
                // columns, is later prefixed with return so running it yields the table.
                if (dt != null)
                {
                    if (dt.Columns.Count == 0)
                        sb.Append("{}");
                    else
                    {
                        sb.Append("{");
                        // Output is column-major: each column becomes one inner table of its cells
                        // from top to bottom. For example, columns a and b with rows (1,2) and
                        // (3,4) give the table {["a"]={"1","3"},["b"]={"2","4"}}.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            StringBuilder temp = new StringBuilder();
                            temp.Append("{");
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                string cell = dt.Rows[j][i].ToString();
                                if (type == "table")
                                    cell = EscapeLuaString(cell);
                                temp.Append('\"').Append(cell).Append("\",");
                            }
                            // Drops the comma after the last cell; with zero rows nothing was
                            // appended, so the inner table stays {}.
                            if (dt.Rows.Count > 0)
                                temp.Remove(temp.Length - 1, 1);
                            temp.Append("}");
                            if (type == "table")
                            {
                                if (dt.Columns.Count == 1)
                                {
                                    //如果只有一列，列的名字中又含有":"，那么取冒号后面的值
                                    string colName = dt.Columns[i].ColumnName;
                                    // For example, a lone column named "x: y" is keyed as ["y"].
                                    if (colName.Contains(":"))
                                        colName = colName.Substring(colName.IndexOf(":") + 1).Trim();
                                    temp.Insert(0, "[\"" + EscapeLuaString(colName) + "\"]=");
                                }
                                else
                                    //在用户的数据表绑定事件中，如果绑定的是Lua表，
                                    //那么需要在表的每一列的值前面加上表索引信息
                                    temp.Insert(0, "[\"" + EscapeLuaString(dt.Columns[i].ColumnName) + "\"]=");
                            }
                            sb.Append(temp.ToString()).Append(",");
                        }
                        // At least one column exists here, so there is always a trailing comma to
                        // drop before closing.
                        sb.Remove(sb.Length - 1, 1).Append("}");
                        //在用户绑定的是Lua矩阵（或者叫2维表）的情况下，
                        //去掉表的索引信息（如果只有一列，那么还得去掉外面的{}），并去掉所有双引号
                        if (type == "matrix")
                        {
                            // The example above becomes {{1,3},{2,4}} as a matrix; with a single
                            // column, {{1,3}} loses its outer braces and becomes {1,3}.
                            if (dt.Columns.Count == 1)
                                sb.Remove(sb.Length - 1, 1).Remove(0, 1);
                            // Matrix cells are never escaped, so removing every double quote
                            // leaves the cell text as bare Lua values.
                            sb.Replace("\"", "");
                        }
                    }
                    //在外层包装上一层
                    sb.Insert(0, "return  ");
                }
            }
            else if (type == "string" && value != null)
                sb.Append("'").Append(EscapeLuaString(value.ToString())).Append("'");
            else if (type == "number" && value != null)
                sb.Append(value.ToString());
            return sb.ToString();
        }
        /// <summary>
        /// 转义Lua字符串字面量中的特殊字符
        /// </summary>
        /// <param name="text">原始文本</param>
        /// <returns>转义后的文本</returns>
        private static string EscapeLuaString(string text)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(text))
                return text;
            // Backslashes are doubled first so that the backslashes added by the later
            // replacements are not doubled again; for example, a"b becomes a\"b.
            return text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
