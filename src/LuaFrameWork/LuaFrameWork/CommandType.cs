namespace LuaFrameWork
{
    public enum CommandType
    {
        /// <summary>
        /// Explicit values keep the numbers stable if members are reordered.
        /// </summary>
        InEvent = 0,
        Function = 1,

        // Strategy-server control codes (controlSS) under the names the control bar's common
        // strategy page uses: start is SSEnum.Start, monitor is SSFuncCtrl.SSFunCtrlWait.
        StartSS = 1,
        Monitor = 3
    }
}
