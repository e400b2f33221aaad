namespace LuaFrameWork
{
    /// <summary>
    /// dwData codes of the WM_COPYDATA messages a monitor window tells apart from its numbered
    /// commands (1, 6, 7, 8, 9, 10).
    /// </summary>
    public enum RegisterMsgType
    {
        /// <summary>
        /// A monitor's answer to the control bar's location request (7): "handle,layout"; the control
        /// bar keeps the layout (its case 4).
        /// </summary>
        SM_RESPONSE_ISRUN_MSG = 4,

        /// <summary>
        /// A message one monitor broadcasts to the others (LuaTools' BroadCastMessage).
        /// </summary>
        SM_REGISTER_SMMESSAGE = 75,

        /// <summary>
        /// The quote proxy's answer back to a monitor.
        /// </summary>
        DP_ANSWERBACK_MSG = 76
    }
}
