/*
 * Builds the SQL and parameters for reading and inserting TaskTopNotifyType rows that belong to a
 * project. Both methods write to the same inherited sqlCommand and sqlParameters, so each call
 * stages one statement and replaces any parameter array set before it.
 */
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
    /// <summary>
    /// Scaffold template for MS Sql 2000
    /// </summary>
    public class TaskTopNotifyTypeAccess : BaseAccess
    {
        #region Generated on Monday, January 03, 2005 at 19:35:32


		/// <summary>
		/// Selects every notify type of one project. projectID is passed without an explicit
		/// DbType, so its type is left to that GetParameter overload.
		/// </summary>
		public void SelectRecord(DBAccess access,int projectID)
		{
			sqlCommand.Append(@"SELECT ProjectID, NotifyTypeID, NotifyTypeTitle, CreatedDate, CreatedByUserID FROM TaskTopNotifyType ");
			sqlCommand.Append(@" Where ProjectID=@projectID");

			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@projectID", projectID);
		}		
		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append(@" INSERT INTO TaskTopNotifyType(ProjectID,NotifyTypeID,NotifyTypeTitle,CreatedDate ");
			sqlCommand.Append(@" ,CreatedByUserID) VALUES(@ProjectID, @NotifyTypeID,@NotifyTypeTitle,@CreatedDate,@CreatedByUserID) ");

			// One parameter for each column in the VALUES list. CreatedDate and CreatedByUserID
			// are taken from the row, so the caller must fill them before adding.
			sqlParameters = new IDataParameter[5];
			sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@NotifyTypeID", DbType.Int32, dr["NotifyTypeID"]);
			sqlParameters[2] = access.GetParameter("@NotifyTypeTitle", DbType.String, dr["NotifyTypeTitle"]);
			sqlParameters[3] = access.GetParameter("@CreatedDate", DbType.DateTime, dr["CreatedDate"]);
			sqlParameters[4] = access.GetParameter("@CreatedByUserID", DbType.Int32, dr["CreatedByUserID"]);
		}
		protected override string TableName
		{
			get
			{
				return "TaskTopNotifyType";
			}
		}
        #endregion
    }
}
