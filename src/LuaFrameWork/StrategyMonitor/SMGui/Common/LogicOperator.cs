namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// How a script's table filter (FilterInfo) joins the other filters of the table.
    /// </summary>
    public enum LogicOperator
    {
        AND,
        OR
    }
}
