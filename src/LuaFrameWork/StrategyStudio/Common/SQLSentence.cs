using DataAccess.Data;

namespace StrategyStudio.Common
{
    /// <summary>
    /// The SQL the Studio sends through the web service's QueryCommonTableSyncDBLib; {0} is the
    /// DTS user ID, quotes doubled by the caller.
    /// </summary>
    public static class SQLSentence
    {
        public const string QueryGbolalVariableTable = UserTableAccess.QUERY_GLOBALVARIABLETABLE;

        public const string QueryDTSUserType = "Select UserType from dbo.UserTable where UserID='{0}'";

        public const string QueryCapitalAccountList = ClientTableAccess.QUERY_USERINVESTORID_BYDEFAULTUSERID_NEW;
    }
}
