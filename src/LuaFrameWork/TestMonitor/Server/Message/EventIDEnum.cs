namespace TestMonitor.Server.Message
{
    /// <summary>
    /// The connection events the test monitor listens for (CallBackClass.AddListener takes the
    /// message type as a string).
    /// </summary>
    public static class EventIDEnum
    {
        public const string SCS_CONNECTED = "SCS_CONNECTED";
        public const string SCS_DISCONNECTED = "SCS_DISCONNECTED";
        public const string SS_CONNECTED = "SS_CONNECTED";
        public const string SS_DISCONNECTED = "SS_DISCONNECTED";
    }
}
