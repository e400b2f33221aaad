namespace LuaFrameWork
{
    public enum SSEnum
    {
        /// <summary>
        /// ForciblyQuery is negative, so it sorts below Query and cannot be mistaken for a start or
        /// stop code.
        /// </summary>
        ForciblyQuery = -1,
        Query = 0,
        Start = 1,
        Stop = 2,

        // The control bar's names for the same requests: the log-in status query, the start
        // (and restart) of a strategy, its stop (and kill), and a plain status query.
        STATUS_ALL = ForciblyQuery,
        UNKNOWN = ForciblyQuery,
        ActionStart = Start,
        SS_Start = Start,
        Open = Start,
        Initial = Start,
        ActionStop = Stop,
        Close = Stop,
        Kill = Stop,
        List = Query,
        SS_REFRESH = Query
    }
}
