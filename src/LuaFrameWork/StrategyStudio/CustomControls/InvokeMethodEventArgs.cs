/*
 * Carries a method name and string arguments from a page to a handler, which returns a value
 * through Result.
 */
using System;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// 页面按名称调用的方法，处理者把执行结果放在Result中
    /// </summary>
    public class InvokeMethodEventArgs : EventArgs
    {
        public InvokeMethodEventArgs(string methodName, params string[] param)
        {
            MethodName = methodName;
            // An explicit null argument array becomes empty, so ParamLength returns 0 instead of
            // throwing.
            Param = param ?? new string[0];
        }

        public string MethodName { get; private set; }

        public string[] Param { get; private set; }

        public int ParamLength
        {
            get { return Param.Length; }
        }

        public object Result { get; set; }
    }
}
