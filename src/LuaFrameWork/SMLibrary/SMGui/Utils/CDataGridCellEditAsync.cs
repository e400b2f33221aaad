/*
 * Passes an edited cell's row, column and text to a Lua function. Do runs on the thread started by
 * StartProcess and posts m_CallBackFuncDelegate to the main form found by m_guid. The UI thread
 * then calls the Lua function, with the two indexes passed as decimal strings.
 */
namespace SMLibrary.SMGui.Utils
{
    internal class CDataGridCellEditAsync : AsyncLuaProcessObj
    {
        int m_nRowIndex;
        int m_nColumnIndex;
        string m_strCellValue;

        //表格编辑的方法
        protected LuaTools m_LuaTools;
        private delegate void DoLuaCallBackFuncDelegate(int rowIndex, int columnIndex, string cellValue);
        //创建回调函数的委托实例
        DoLuaCallBackFuncDelegate m_CallBackFuncDelegate;

        //表格的编辑构造函数
        public CDataGridCellEditAsync(string guid, LuaTools luaTools, string luaCallBackFunc, int rowIndex, int columnIndex, string cellValue)
            : base(guid, luaTools, luaCallBackFunc)
        {
            m_nRowIndex = rowIndex;
            m_nColumnIndex = columnIndex;
            m_strCellValue = cellValue;
            m_LuaTools = luaTools;

            m_CallBackFuncDelegate = new DoLuaCallBackFuncDelegate(DoLuaCallBackFunc);
        }


        /// <summary>
        /// This overload has a different signature from the base DoLuaCallBackFunc, so it does not
        /// replace it. It is reached only through m_CallBackFuncDelegate, which Do posts when a
        /// handler exists for m_guid.
        /// </summary>
        public virtual void DoLuaCallBackFunc(int rowIndex, int columnIndex, string cellValue)
        {
            m_LuaTools.Execute(m_luaCallBackFunc, new[] { rowIndex.ToString(), columnIndex.ToString(), cellValue });
        }

        public override void Do()
        {
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid) != null)
            {
                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.
                    BeginInvoke(m_CallBackFuncDelegate, new object[] { m_nRowIndex, m_nColumnIndex, m_strCellValue });
            }
        }
    }
}
