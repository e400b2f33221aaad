namespace LuaFrameWork
{
    public enum CommandType
    {
        /// <summary>
        /// Explicit values keep the numbers stable if members are reordered.
        /// </summary>
        InEvent = 0,
        Function = 1
    }
}
