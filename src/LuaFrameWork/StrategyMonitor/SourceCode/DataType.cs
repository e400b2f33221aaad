namespace StrategyMonitor.SourceCode
{
    /// <summary>The field types of an event (getFieldAttr): 0 int, 1 double, 2 char, 3 varchar.</summary>
    public enum DataType
    {
        INT, DOUBLE, CHAR, STRING
    }
}
