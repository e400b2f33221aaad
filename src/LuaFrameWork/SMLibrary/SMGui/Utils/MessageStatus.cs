namespace SMLibrary.SMGui.Utils
{
    /// <summary>
    /// The states a strategy server reports for a strategy (SSInfo.SsStatus).
    /// </summary>
    public class MessageStatus
    {
        public enum EStatus
        {
            NOACTIVE = 0,
            ACTIVE = 1,
            STOPPED = 2
        }
    }
}
