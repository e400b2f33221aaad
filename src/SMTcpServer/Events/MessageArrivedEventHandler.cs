namespace SMTcpServer.Server.Events
{
    /// <summary>
    /// Represents the method that handles the MessageArrived event of a class.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void MessageArrivedEventHandler(object sender,
        MessageArrivedEventArgs e);

    /// <summary>
    /// Represents the method that handles the SubscriptionEventHandler event of a class.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    public delegate void SubscriptionEventHandler(object sender,
        SubscriptionEventArgs e);

    public delegate void CancelSubscriptionEventHandler(object sender,
    CancelSubscriptionEventArgs e);

    /// <summary>
    /// Represents the method that handles the SendMessageEventHandler event of a class.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void SendMessageEventHandler(object sender,
        SendMessageEventArgs e);
}
