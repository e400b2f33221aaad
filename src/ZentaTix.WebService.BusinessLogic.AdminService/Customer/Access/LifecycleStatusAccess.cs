/*
 * Builds parameterised SQL for the LifecycleStatus table; in writes, each row is keyed by
 * ProjectID and LifecycleID. Each method appends its statement to the inherited sqlCommand and
 * replaces the inherited sqlParameters array. Nothing here runs the statement, so a caller must
 * run or clear it between calls. Insert and update take the values in a DataRow, while delete
 * reads its key from the row's original version.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
namespace ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access
{
    public class LifecycleStatusAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "LifecycleStatus"; }
        }

        /// <summary>
        /// Returns the LifecycleStatus by PrjID Function
        /// </summary>
        /// <param name="access">data access object</param>
        /// <param name="projectID">projectID</param>
        public void SelectRecordLifecycleStatus(DBAccess access, int projectID)
        {
            // Matches all rows of the given project, so the result may be empty or may hold
            // several lifecycles.
            sqlCommand.Append("SELECT ProjectID,CompanyTypeID,LifecycleID,LifecycleName  FROM LifecycleStatus where ProjectID=@ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", projectID);
        }

        /// <summary>
        /// Add LifecycleStatus Function
        /// </summary>
        /// <param name="access">data access object</param>
        /// <param name="dr">LifecycleStatus row</param>
        public void AddRecordLifecycleStatus(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO LifecycleStatus (ProjectID,CompanyTypeID,LifecycleID,LifecycleName)");
            sqlCommand.Append(" VALUES ( @ProjectID,@CompanyTypeID,@LifecycleID,@LifecycleName)");
              
            // Parameter order follows the column list, and each value is read from the row's
            // current version, so the row must not be in the Deleted state.
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@CompanyTypeID", DbType.Int32, dr["CompanyTypeID"]);            
            sqlParameters[2] = access.GetParameter("@LifecycleID", DbType.Int32, dr["LifecycleID"]);
            sqlParameters[3] = access.GetParameter("@LifecycleName", DbType.String, dr["LifecycleName"]);


            
        }

        /// <summary>
        /// Update LifecycleStatus Function
        /// </summary>
        /// <param name="access">data access object</param>
        /// <param name="dr">LifecycleStatus row</param>
        public void UpdateRecordLifecycleStatus(DBAccess access, DataRow dr)
        {
            // Only LifecycleName and CompanyTypeID are changed. The WHERE key reads current
            // values, so a row whose LifecycleID or ProjectID was edited is matched under its new
            // key.
            sqlCommand.Append("UPDATE LifecycleStatus SET LifecycleName = @LifecycleName,CompanyTypeID=@CompanyTypeID");
            sqlCommand.Append(" WHERE LifecycleID=@LifecycleID and ProjectID=@ProjectID");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@LifecycleName", DbType.String, dr["LifecycleName"]);
            sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[2] = access.GetParameter("@LifecycleID", DbType.Int32, dr["LifecycleID"]);
            sqlParameters[3] = access.GetParameter("@CompanyTypeID", DbType.Int32, dr["CompanyTypeID"]);
           
        }

        /// <summary>
        /// Delete LifecycleStatus Function
        /// </summary>
        /// <param name="access">data access object</param>
        /// <param name="dr">LifecycleStatus row</param>
        public void DeleteRecordLifecycleStatus(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM LifecycleStatus");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and LifecycleID=@LifecycleID");
            sqlParameters = new IDataParameter[2];
            // Original values are read because a row marked Deleted has no current version. A
            // newly added row that was never accepted has no original version, and this read would
            // throw.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@LifecycleID", DbType.Int32, dr["LifecycleID",DataRowVersion.Original]);

             

          
        }
    }
}
