namespace StrategyMonitor.Server
{
    /// <summary>
    /// A strategy's status as the strategy server reports it (1 running, 2 stopped); 0 is a
    /// strategy that is registered but not running, after which its events must be asked for again.
    /// </summary>
    public enum EPortfolioStatus
    {
        PortfolioStatus_Registered = 0
    }
}
