using System;

namespace StrategyMonitor.Server
{
    /// <summary>
    /// Told when a strategy server's status changes (CallBackClass.SsStatusListenerDic, keyed
    /// "portfolioID|strategyID").
    /// </summary>
    public interface ISSStatusListener
    {
        void OnSSStatusCallBack(string portfolioID, string strategyID, string versionID, int status, IntPtr client);
    }
}
