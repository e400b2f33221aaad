using StrategyMonitor.Server;

namespace LuaFrameWork.Server
{
    /// <summary>
    /// A control that shows out-event data handed to it directly (LuaTools.SendToUIControl).
    /// </summary>
    public interface IDisplayGUIData
    {
        void SendDataToDisplay(SSMessageContainer ssMsgContainer);
    }
}
