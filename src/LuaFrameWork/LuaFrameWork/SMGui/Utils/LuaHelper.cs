/*
 * Runs named functions in a LuaInterface Lua state and reports errors through a message box and
 * the log instead of throwing them. ExecuteFunction looks the function up, calls it with or
 * without arguments and returns its raw result array, or null on any failure. ExecuteLuaFunction
 * calls it and keeps only a LuaTable in the first slot.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaInterface;
using log4net;

namespace LuaFrameWork.SMGui.Utils
{
    public class LuaHelper
    {
        private static readonly ILog log;

        static LuaHelper()
        {
            log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        /// <summary>
        /// 需要保证脚本文件中对应该函数的声明个数和args中的参数个数要一致
        /// </summary>
        /// <param name="lua">Lua实例化对象</param>
        /// <param name="function">脚本中的函数名称</param>
        /// <param name="args">参数集合</param>
        /// <returns>脚本函数的返回值</returns>
        public static object[] ExecuteFunction(Lua lua, string function, object[] args)
        {
            try
            {
                // An empty name returns null without any message. A null name throws here, and the
                // catch below shows and logs that error.
                if (function.Length <= 0)
                {
                    return null;
                }
                // The function is looked up once for this check and again for the call.
                if (lua.GetFunction(function) == null)
                {
                    BaseMessageBox.Show(function, "Lua执行发生错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    log.Error("Execute(string function, object[] args),没有找到Lua方法：" + function);
                    return null;
                }
                // A null args array calls the function with no arguments at all rather than with
                // one nil argument.
                if (args != null)
                {
                    return lua.GetFunction(function).Call(args);
                }
                return lua.GetFunction(function).Call();
            }
            catch (Exception ex)
            {
                BaseMessageBox.Show(ex.Message, "Lua执行发生错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                log.Error(ex);
                return null;
            }
        }

        public static LuaTable ExecuteLuaFunction(Lua lua, string function, object[] args)
        {
            var value = ExecuteFunction(lua, function, args);
            // A null result, an empty result or a first value that is not a table all give null.
            // For example, a script returning (tbl, 5) yields tbl, and one returning 5 yields
            // null.
            if (value != null && value.Length > 0 && value[0] is LuaTable)
            {
                return (LuaTable)value[0];
            }
            return null;
        }
    }
}
