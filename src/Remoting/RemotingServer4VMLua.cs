/*
 * Remotely published object, reached by RMClient4VMLua, that forwards Lua execution calls to one
 * host-supplied IPureCLILuaVM4VMLua implementation; before AddInterface4VMLua supplies one, the
 * two execution methods return null and DisposeLuaVM does nothing.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using log4net;

    public interface IPureCLILuaVM4VMLua
    {
        object[] IDoLuaFile();

        object[] IExecuteFunction(string function, params Object[] args);

        void IDisposeLuaVM(string p_guid);
    }
    public class RemotingServer4VMLua : MarshalByRefObject
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Replaced by each AddInterface4VMLua call; the wrappers read it at call time, so a change
        /// applies to the next call.
        /// </summary>
        private IPureCLILuaVM4VMLua iPureCLILuaVM4VMLuaOne;

        public void AddInterface4VMLua(IPureCLILuaVM4VMLua iPureCLILuaVM4VMLua)
        {
            this.iPureCLILuaVM4VMLuaOne = iPureCLILuaVM4VMLua;
        }

        private List<Delegate> m_CorruptDelegate = new List<Delegate>();

        public object[] DoLuaFile()
        {
            if (iPureCLILuaVM4VMLuaOne != null)
            {
                return this.iPureCLILuaVM4VMLuaOne.IDoLuaFile();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// args is handed on as one array, so the implementation sees the caller's arguments in
        /// order.
        /// </summary>
        public object[] ExecuteFunction(string function, params Object[] args)
        {
            if (iPureCLILuaVM4VMLuaOne != null)
            {
                return this.iPureCLILuaVM4VMLuaOne.IExecuteFunction(function, args);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 释放lua vm资源
        /// </summary>
        /// <param name="p_guid">通道唯一标识符</param>
        public void DisposeLuaVM(string p_guid)
        {
            if (iPureCLILuaVM4VMLuaOne != null)
            {
                this.iPureCLILuaVM4VMLuaOne.IDisposeLuaVM(p_guid);
            }
        }

        /// <summary>
        /// A null lease keeps the published object from being disconnected on lease expiry.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
