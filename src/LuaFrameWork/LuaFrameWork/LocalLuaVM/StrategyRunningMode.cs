namespace LuaFrameWork.LocalLuaVM
{
    public enum StrategyRunMode
    {
        /// <summary>
        /// None is zero, so a default value selects no run mode.
        /// </summary>
        None,

        PureLuaLocal,

        PureLuaServer,

        DTSServerRunSS,

        DebugPureLuaLocal,

        // The control bar's names for the Studio's local run and debug run.
        LocalEdit = PureLuaLocal,
        DEBUG = DebugPureLuaLocal
    }

    public enum StrategyKind
    {
        /// <summary>
        /// Values start at 1, so a default zero matches no kind.
        /// </summary>
        PureLua = 1,
        L2C = 2
    }

    public enum LuaVMType
    {
        PureSSLuaVM = 0,
        XMLLuaVM = 1
    }
}
