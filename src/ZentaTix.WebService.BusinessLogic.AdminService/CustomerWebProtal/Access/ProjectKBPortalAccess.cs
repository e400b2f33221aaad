/*
 * Builds parameterized SQL for the ProjectKBPortal table. Each instance carries one statement.
 * Each method appends its SQL text to the inherited sqlCommand builder and replaces sqlParameters
 * with a new array sized to its placeholders. Because the text is appended while the parameter
 * array is replaced, calling two methods on one instance would join both statements but keep only
 * the last set of parameters. Each statement therefore needs its own instance.
 */
using System;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomerWebProtal.Access
{
    class ProjectKBPortalAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "ProjectKBPortal"; }
        }

        /// <summary>
        /// Selects every portal row for one project by binding projectID to BaseProjectID. A
        /// project with no portals gives an empty result, not an error.
        /// </summary>
        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM ProjectKBPortal WHERE BaseProjectID=@BaseProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// Inserts one portal row built from the current values of dr. The ten parameters match the
        /// ten placeholders by name, so a column added to the INSERT text also needs a matching
        /// parameter and a larger array.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO ProjectKBPortal(BaseProjectID,KBPortalID,KBPortalName,BrowseDisplayFormat,SearchResultFormat,");
            sqlCommand.Append("BrowseSummaryVarChar,SearchSummaryVarChar,BrowsePageSize,SearchPageSize,SearchOption) VALUES");
            sqlCommand.Append("(@BaseProjectID,@KBPortalID,@KBPortalName,@BrowseDisplayFormat,@SearchResultFormat,");
            sqlCommand.Append("@BrowseSummaryVarChar,@SearchSummaryVarChar,@BrowsePageSize,@SearchPageSize,@SearchOption)");
            // The array size must equal the number of assignments below it. A smaller size throws
            // IndexOutOfRangeException, and a larger one leaves null entries in sqlParameters.
            sqlParameters = new IDataParameter[10];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@KBPortalID", DbType.Int32, dr["KBPortalID"]);
            sqlParameters[2] = access.GetParameter("@KBPortalName", DbType.String, dr["KBPortalName"]);
            sqlParameters[3] = access.GetParameter("@BrowseDisplayFormat", DbType.Int32, dr["BrowseDisplayFormat"]);
            sqlParameters[4] = access.GetParameter("@SearchResultFormat", DbType.Int32, dr["SearchResultFormat"]);
            sqlParameters[5] = access.GetParameter("@BrowseSummaryVarChar", DbType.Int32, dr["BrowseSummaryVarChar"]);
            sqlParameters[6] = access.GetParameter("@SearchSummaryVarChar", DbType.Int32, dr["SearchSummaryVarChar"]);
            sqlParameters[7] = access.GetParameter("@BrowsePageSize", DbType.Int32, dr["BrowsePageSize"]);
            sqlParameters[8] = access.GetParameter("@SearchPageSize", DbType.Int32, dr["SearchPageSize"]);
            sqlParameters[9] = access.GetParameter("@SearchOption", DbType.Int32, dr["SearchOption"]);
        }

        /// <summary>
        /// Rewrites every non-key column of the row matched by the pair BaseProjectID and
        /// KBPortalID. Both keys are read from the row's current values and appear only in the
        /// WHERE clause, so this statement never changes the keys themselves.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE ProjectKBPortal SET KBPortalName=@KBPortalName,BrowseDisplayFormat=@BrowseDisplayFormat,SearchResultFormat=@SearchResultFormat,");
            sqlCommand.Append("BrowseSummaryVarChar=@BrowseSummaryVarChar,SearchSummaryVarChar=@SearchSummaryVarChar,BrowsePageSize=@BrowsePageSize,");
            sqlCommand.Append("SearchPageSize=@SearchPageSize,SearchOption=@SearchOption WHERE BaseProjectID=@BaseProjectID and KBPortalID=@KBPortalID");
            sqlParameters = new IDataParameter[10];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@KBPortalID", DbType.Int32, dr["KBPortalID"]);
            sqlParameters[2] = access.GetParameter("@KBPortalName", DbType.String, dr["KBPortalName"]);
            sqlParameters[3] = access.GetParameter("@BrowseDisplayFormat", DbType.Int32, dr["BrowseDisplayFormat"]);
            sqlParameters[4] = access.GetParameter("@SearchResultFormat", DbType.Int32, dr["SearchResultFormat"]);
            sqlParameters[5] = access.GetParameter("@BrowseSummaryVarChar", DbType.Int32, dr["BrowseSummaryVarChar"]);
            sqlParameters[6] = access.GetParameter("@SearchSummaryVarChar", DbType.Int32, dr["SearchSummaryVarChar"]);
            sqlParameters[7] = access.GetParameter("@BrowsePageSize", DbType.Int32, dr["BrowsePageSize"]);
            sqlParameters[8] = access.GetParameter("@SearchPageSize", DbType.Int32, dr["SearchPageSize"]);
            sqlParameters[9] = access.GetParameter("@SearchOption", DbType.Int32, dr["SearchOption"]);
        }

        /// <summary>
        /// Reads the original row values, so a row already marked Deleted can be passed in here.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM ProjectKBPortal WHERE ");
            sqlCommand.Append("BaseProjectID=@BaseProjectID and KBPortalID=@KBPortalID");
            sqlParameters = new IDataParameter[2];
            // In ADO.NET, reading a Deleted row without asking for DataRowVersion.Original throws
            // DeletedRowInaccessibleException. That is why both key values here use the original
            // version.
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@KBPortalID", DbType.Int32, dr["KBPortalID", DataRowVersion.Original]);
        }
    }
}
