/*
 * Base for work that runs off the UI thread and reports back to a named Lua function. StartProcess
 * runs the subclass's Do on a new thread, and Do reports through InvokeCallBackFunc. That method
 * posts DoLuaCallBackFunc to the main form of the handler found by m_guid, so the Lua call runs on
 * that form's thread.
 */
using System.Reflection;
using System.Threading;
using log4net;
using TestMonitor.TMGui;

namespace SMLibrary.SMGui.Utils
{
    internal abstract class AsyncLuaProcessObj
    {
        protected readonly ILog log =
          LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected string m_luaCallBackFunc = string.Empty;
        protected LuaTools bc;

        protected delegate void DoLuaCallBackFuncDelegate(string res, string resinfo);
        //创建回调函数的委托实例
        protected DoLuaCallBackFuncDelegate bd;
        protected string m_guid = string.Empty;

        //异步调用类的构造函数
        public AsyncLuaProcessObj(string guid, LuaTools luaTools, string luaCallBackFunc)
        {
            m_guid = guid;
            bc = luaTools;
            m_luaCallBackFunc = luaCallBackFunc;
            bd = new DoLuaCallBackFuncDelegate(DoLuaCallBackFunc);
        }

        public void StartProcess()
        {
            Thread thread = new Thread(new ThreadStart(Do));
            // A background thread does not keep the process alive, so work still running when the
            // application exits is ended with it.
            thread.IsBackground = true;
            thread.Start();
        }

        public abstract void Do();

        public virtual void DoLuaCallBackFunc(string res, string resInfo)
        {
            bc.Execute(m_luaCallBackFunc, new[] { res, resInfo });
        }



        public void InvokeCallBackFunc(string res, string resInfo)
        {
            // If no handler is registered under m_guid, the result is discarded and the Lua
            // function is never called.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid) != null)
            {
                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.BeginInvoke(bd, new object[] { res, resInfo });
            }
        }
    }
}
