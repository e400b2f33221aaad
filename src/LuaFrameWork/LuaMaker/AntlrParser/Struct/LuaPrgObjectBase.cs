/*
 * Gives each parsed Lua program object two sets of names, stored as dictionaries keyed by name
 * with a byte placeholder value. One records the functions the object calls, the other the event
 * objects it creates, and either set can be swapped through its setter.
 */
using System.Collections.Generic;

namespace LuaMaker.AntlrParser.Struct
{
    public class LuaPrgObjectBase
    {
        /// <summary>
        /// Filled by LuaAnalysis.FindAllCallFuncs for function blocks and read by the reference
        /// searches.
        /// </summary>
        protected Dictionary<string, byte> m_callFuncNameDic = new Dictionary<string, byte>();

        // 定义的事件对象
        protected Dictionary<string, byte> m_defineEventObjectDic = new Dictionary<string, byte>();

        public Dictionary<string, byte> CallFuncNames
        {
            get { return m_callFuncNameDic; }
            set { m_callFuncNameDic = value; }
        }

        public Dictionary<string, byte> DefineEventObjectDic
        {
            get { return m_defineEventObjectDic; }
            set { m_defineEventObjectDic = value; }
        }
    }
}
