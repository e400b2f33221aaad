/*
 * Carries the table that the table input dialog confirmed to LuaTableInputEnterHandler handlers,
 * together with the triggering EventArgs and flags for header names, numeric values and the data
 * type.
 */
using System;
using System.Data;

namespace StrategyStudio.LuaMaker.EditorControls.Internal
{
    public delegate void LuaTableInputEnterHandler(object sender, LuaTableInputEnterEventArgs e);

    /// <summary>
    /// 表格输入对话框确认输入的表
    /// </summary>
    public class LuaTableInputEnterEventArgs : EventArgs
    {
        public LuaTableInputEnterEventArgs(DataTable table, EventArgs e, bool isContainTableColName, bool isNumber, string dataType)
        {
            Table = table;
            // The arguments of the triggering event are kept as passed.
            EventArgs = e;
            IsContainTableColName = isContainTableColName;
            IsNumber = isNumber;
            DataType = dataType;
        }

        public DataTable Table { get; private set; }

        public EventArgs EventArgs { get; private set; }

        public bool IsContainTableColName { get; private set; }

        public bool IsNumber { get; private set; }

        /// <summary>
        /// "table"或"matrix"
        /// </summary>
        public string DataType { get; private set; }
    }
}
