/*
 * Callback contract notified with each received SSMessageContainer.
 */
using StrategyMonitor.Server;

namespace LuaFrameWork.LocalLuaVM
{
    public interface ILuaDataListener
    {
        void OnLuaDataReceived(SSMessageContainer ssMsgContainer);
    }
}
