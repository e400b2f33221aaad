namespace DataAccess.Data
{
    /// <summary>
    /// 策略日程表 RALMEDEXStrategyScheduleTable: the schedules the strategy assignment wizard keeps,
    /// with the columns and queries of DTSStrategyScheduleTable.
    /// </summary>
    public class RALMEDEXStrategyScheduleTableAccess : DTSStrategyScheduleTableAccess
    {
        public override string TableName()
        {
            return "RALMEDEXStrategyScheduleTable";
        }

        public override string GetResultEventName()
        {
            return "_RALMEDEXStrategyScheduleTable";
        }
    }
}
