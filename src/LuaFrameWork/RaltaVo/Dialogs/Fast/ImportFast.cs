namespace RaltaVo.Dialogs.Fast
{
    /// <summary>
    /// 导入交易方案: the assignment wizard set to add a new trading scheme for CurrentUserID, from
    /// its first page (the choice of strategy).
    /// </summary>
    public class ImportFast : FastTransactionWinzard
    {
        public ImportFast()
        {
            ActionType = StrategyManagerActionType.New;
            Step = 0;
        }
    }
}
