/*
 * Builds the one parameterized query that reads the VersionTypes rows of a project, leaving the
 * command text and its single parameter on the inherited BaseAccess state. Because the class is
 * internal, only its own assembly can use it.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility ;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
	/// <summary>
	/// Summary description for VersionTypesAccess.
	/// </summary>
	internal class VersionTypesAccess : BaseAccess
	{
		protected override string TableName
		{
			get	{ return "VersionTypes";}
		}
		/// <summary>
		/// Selects the ID, name, status and OrderNo columns with no ORDER BY, so callers that need
		/// rows in OrderNo sequence must sort them themselves.
		/// </summary>
		public void SelectRecord(DBAccess access,int projectID)
		{
			this.sqlCommand.Append(@"Select
                                    ProjectID,
                                    VersionID,
                                    VersionName,
                                    StatusID,
                                    OrderNo
                                    From VersionTypes
                                    Where ProjectID=@projectID");


			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, projectID);
		}

		public void AddRecord(DBAccess access, DataRow dr)
		{

		}

		public void UpdateRecord(DBAccess access, DataRow dr)
		{

		}

		public void DeleteRecord(DBAccess access, DataRow dr)
		{

		}
	}
}
