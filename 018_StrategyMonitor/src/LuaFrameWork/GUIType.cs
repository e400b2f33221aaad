namespace LuaFrameWork
{
    /// <summary>
    /// The operation controlGUISCS performs on the GUI session to the strategy control server:
    /// 1 connects it to the given host and port (0 drops it).
    /// </summary>
    public enum GUIType
    {
        CONNECT = 1
    }

    /// <summary>
    /// Owner type (field 0) of a request to open a monitor: L2 asks for the monitor of an L2C
    /// strategy, which is opened in ClientMode.L2C, so both carry the same number.
    /// </summary>
    public enum ParamSetMode
    {
        L2 = ClientMode.L2C
    }

    /// <summary>
    /// ReplyStatus of a log-in reply: 0 is valid, 1 means no such user.
    /// </summary>
    public enum MESSAGE_OP_FUNCRTION_RESULT
    {
        MESSAGE_OP_FUNCRTION_RESULT__FAILURE = 1
    }
}
