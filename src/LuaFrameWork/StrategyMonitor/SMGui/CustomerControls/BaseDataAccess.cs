namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// The monitor's table access: SQL sent to the server's DBLib through the event library and
    /// the local DB\*.xml cache, as 004's DataAccess.Data.BaseDataAccess does it for the client.
    /// </summary>
    public class BaseDataAccess : DataAccess.Data.BaseDataAccess
    {
    }
}
