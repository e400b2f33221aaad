namespace StrategyMonitor.Server
{
    /// <summary>
    /// Receives what the event library delivers: replies to requests by message type
    /// (CallBackClass.AddListener) and out-events by request ID (CallBackClass.EventFieldInfoDic).
    /// </summary>
    public interface IEventListener
    {
        void OnEventMessage(IEventMessage msg);

        void OnSSEventMessage(SSMessageContainer ssMsgContainer);
    }
}
