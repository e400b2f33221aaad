namespace StrategyMonitor.Server
{
    /// <summary>
    /// Where a monitor's out-events come from: the strategy server, or a Lua VM on this machine.
    /// </summary>
    public enum EOutEventSource
    {
        OEventSrc_SS,
        OEventSrc_Lua
    }
}
