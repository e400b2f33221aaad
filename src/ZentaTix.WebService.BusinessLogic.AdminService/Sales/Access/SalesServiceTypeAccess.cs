/*
 * Builds parameterized SQL for the SalesServiceCategroy table of service categories per base
 * project. It appends text to the inherited sqlCommand and sets sqlParameters from the given
 * DBAccess without running anything.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    /// <summary>
    /// BaseProjectID and ServiceCategroyID identify a category: update and delete match on both,
    /// and ServiceCategroyName is the only column an update changes.
    /// </summary>
    internal class SalesServiceTypeAccess : BaseAccess { 

        protected override string TableName {
            get {
                return "SalesServiceCategroy";
            }
        }

        public void SelectRecord(DBAccess access, int projectID) {
            sqlCommand.Append("SELECT BaseProjectID,ServiceCategroyID,ServiceCategroyName FROM SalesServiceCategroy where BaseProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// ServiceCategroyID is taken from the row like the other two values, so this statement
        /// does not generate it.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("INSERT INTO SalesServiceCategroy(BaseProjectID,ServiceCategroyID,ServiceCategroyName)");
            sqlCommand.Append(" VALUES ( @BaseProjectID,@ServiceCategroyID,@ServiceCategroyName)");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@ServiceCategroyID", DbType.Int32, dr["ServiceCategroyID"]);
            sqlParameters[2] = access.GetParameter("@ServiceCategroyName", DbType.String, dr["ServiceCategroyName"]);        	
        }  

        /// <summary>
        /// Keys are read from the current version, so the WHERE uses the row's present
        /// BaseProjectID and ServiceCategroyID.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("UPDATE SalesServiceCategroy SET ServiceCategroyName=@ServiceCategroyName");
            sqlCommand.Append(" WHERE BaseProjectID = @BaseProjectID and ServiceCategroyID=@ServiceCategroyID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@ServiceCategroyID", DbType.Int32, dr["ServiceCategroyID"]);
            sqlParameters[2] = access.GetParameter("@ServiceCategroyName", DbType.String, dr["ServiceCategroyName"]);
        }  

        /// <summary>
        /// Original values are read because a row marked Deleted has no current version.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("DELETE FROM SalesServiceCategroy");
            sqlCommand.Append(" WHERE BaseProjectID = @BaseProjectID and ServiceCategroyID=@ServiceCategroyID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ServiceCategroyID", DbType.Int32, dr["ServiceCategroyID", DataRowVersion.Original]);
        } 
    }
}
