/*
 * Keeps an in-memory list of server offline and reconnect events, each stamped with the local
 * time. RecordDTSServerStatusSub appends one entry per call. The list is neither read nor trimmed
 * here, and IsReconnectServerAfterBroken returns false without consulting it.
 */
using System;
using System.Collections.Generic;
using log4net;
using StrategyMonitor.Server;

namespace LuaFrameWork.Server
{
    //通信管理类
    public class ServerStatusHandler
    {
        /// <summary>
        /// The list has no lock and grows by one entry for each recorded status change.
        /// </summary>
        private List<ServerChangedStatus> m_ServerStatusChangedHistory = new List<ServerChangedStatus>();

       
        /// <summary>
        /// 记录系统重启过程
        /// </summary>
        /// <param name="serverStatus"></param>
        internal void RecordDTSServerStatusSub(bool serverStatus)
        {
            ServerChangedStatus newChange = new ServerChangedStatus();
            newChange.Status = serverStatus;
            newChange.ChangeTime = DateTime.Now;
            m_ServerStatusChangedHistory.Add(newChange);
        }

        //判断系统是否是重重做成功的
        internal bool IsReconnectServerAfterBroken()
        {
            return false;
        }

        /// <summary>
        /// 收到DTS服务器掉线,重连消息的记录
        /// </summary>
        internal class ServerChangedStatus
        {

            //true 重连 false 离线
            public bool Status;
            //服务器掉线或重连的时间
            public DateTime ChangeTime;
        }

    }
}
