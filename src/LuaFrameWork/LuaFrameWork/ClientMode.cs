namespace LuaFrameWork
{
    /// <summary>
    /// 客户端模式
    /// </summary>
    public enum ClientMode
    {
        //1----客户端（版本后缀USER)
        DTSClient = 0,
        //2---客户端+策略研究室模式（版本后缀：USER_SM）
        VELRITOR = 1,

        //3---客户机策略研究室模式（版本前缀：SM_）
        LocalStrategyStudio = 2,

        //------盘后跑L2C程序---
        BackgroundRunL2C = 3,

        //------服务器LUA编辑程序
        ServerLuaEditor = 4,

        //-----服务器TaskManager程序
        ServerTM = 5,

        //-----服务器DTSManager程序
        ServerDM = 6,

        //-----检查用户ID-----
        CheckUserID = 7,

        //-----pab升级工具--
        UpgradePSV = 8,

        /// <summary>
        /// Values are fixed explicitly, so reordering members does not change the numbers.
        /// </summary>
        LocalHostSM = 9,

        LocalHostSMNotConnectServer = 10,

        BackgroundRunVM = 11,

        // The modes below are compared by name (the control bar's run modes, the launcher's -C
        // switch, a KV strategy's start mode); no program of the suite sends their numbers.
        ClientMode_SM_ControlBar,
        ClientMode_StrategyStudio,
        CompareStrategyTarget,
        MonitorStrategy,
        MonitorStrategyWithLog,
        OnlyConfigurePortfolio,
        OpenBasketManagerWin,
        Enable_Non_Trading,
        PURE_LUA_AUTO,
        SHARE,
        Tiger,
        Normal,
        DTSRUN,
        OTCTradeOnly,
        DZHDTSSM,
        StrategyStudio,
        DZHDTSSM_SENDORDER,
        DTS_IDC,
    }
}
