namespace SMTcpServer.Server
{
    /// <summary>
    /// The command codes a client sends (bytes 8 to 11 of the header).
    /// </summary>
    public enum CommandCode : uint
    {
        /// <summary>订阅输出事件</summary>
        OutEvent = DataTCPUtil.RequestOutEvent,
        /// <summary>输入事件</summary>
        InEvent = DataTCPUtil.RequestInEvent,
        /// <summary>取消订阅</summary>
        InvalidOutEvent = DataTCPUtil.StopOutEvent,
        /// <summary>错误报文</summary>
        ErrorMessage = DataTCPUtil.Error,
        /// <summary>心跳</summary>
        Heartbeat = DataTCPUtil.Heartbeat,
    }

    /// <summary>
    /// Byte 0 of every header.
    /// </summary>
    public enum ProtocolMark : byte
    {
        TcpMark = DataTCPUtil.ProtocolMark,
    }
}
