/*
 * Two enums: the server's database kind, and its run state, where UnKnow (1) sits between Start
 * (0) and Stop (2).
 */
using StrategyMonitor.Server;

namespace LuaFrameWork
{
    public enum ServerDataBaseType
    {
        Sybase,
        Oracle,
        Mysql,
        SqlServer
    }

    public enum ServerStates
    {
        Start,

        UnKnow,

        Stop
    }
}
