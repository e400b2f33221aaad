namespace StrategyMonitor.Server
{
    /// <summary>
    /// A request or reply message of the event library (SCS G messages, SS T messages).
    /// </summary>
    public interface IEventMessage
    {
        string MessageType { get; set; }

        void SendMsg();

        void GetMsg();
    }
}
