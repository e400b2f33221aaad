/*
 * Builds parameterized SQL for the AccountTypes table: a select for one project, plus an insert,
 * an update and a delete that each take their values from a DataRow whose column names match the
 * table. Each method appends its statement to the inherited command text and sets a new parameter
 * array. TableName ties this access object to AccountTypes.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility ;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	/// <summary>
	/// Description of AccountTypesAccess.
	/// </summary>
	public class AccountTypesAccess : BaseAccess
	{
		public void SelectAccountTypes(DBAccess dbAccess,int projectID)
		{
			this.sqlCommand.Append(@"SELECT 
										ProjectID,
										AccountTypeID,
										AccountTypeName,
										AccountDesc,
										DefaultHourlyRate
									FROM AccountTypes
									WHERE ProjectID=@projectID");

			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,projectID);
		}

		/// <summary>
		/// Only ProjectID, AccountTypeID and AccountTypeName are written here; AccountDesc and
		/// DefaultHourlyRate get values only through UpdateAccountTypes.
		/// </summary>
		public void AddAccountTypes(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"Insert into AccountTypes
                                (ProjectID,
                                AccountTypeID,
                                AccountTypeName)
                                Values
                                (@projectID,
                                @accountTypeID,
                                @accountTypeName)");
			
			this.sqlParameters = new IDataParameter[3];
			this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]); 
			this.sqlParameters[1] = dbAccess.GetParameter("@accountTypeID",DbType.Int32,dr["AccountTypeID"]); 
			this.sqlParameters[2] = dbAccess.GetParameter("@accountTypeName",DbType.String,dr["AccountTypeName"]); 
		}

		/// <summary>
		/// Finds the row by the DataRow's current ProjectID and AccountTypeID, so changing either
		/// key in the DataRow makes the update look for the new key values instead of the stored
		/// ones. DefaultHourlyRate is sent as Double.
		/// </summary>
		public void UpdateAccountTypes(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"Update AccountTypes 
                                Set
                                AccountTypeName=@accountTypeName,
                                AccountDesc=@accountDesc,
                                DefaultHourlyRate=@defaultHourlyRate
                                Where ProjectID=@projectID AND AccountTypeID=@accountTypeID");
			
			this.sqlParameters = new IDataParameter[5];
			this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]); 
			this.sqlParameters[1] = dbAccess.GetParameter("@accountTypeID",DbType.Int32,dr["AccountTypeID"]); 
			this.sqlParameters[2] = dbAccess.GetParameter("@accountTypeName",DbType.String,dr["AccountTypeName"]); 
			this.sqlParameters[3] = dbAccess.GetParameter("@accountDesc",DbType.String,dr["AccountDesc"]);
            this.sqlParameters[4] = dbAccess.GetParameter("@defaultHourlyRate", DbType.Double, dr["DefaultHourlyRate"]);
		}

		/// <summary>
		/// Reads the keys from the Original row version, which stays readable after DataRow.Delete,
		/// whereas reading the Current version of a deleted row throws. The statement deletes from
		/// AccountTypes.
		/// </summary>
		public void DeleteAcctOwnerPrivilege(DBAccess dbAccess,DataRow dr)
		{
			this.sqlCommand.Append(@"Delete From AccountTypes
                                Where ProjectID=@projectID AND AccountTypeID=@accountTypeID");

			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
			this.sqlParameters[1] = dbAccess.GetParameter("@accountTypeID",DbType.Int32,dr["AccountTypeID",DataRowVersion.Original]);
		}

		protected override string TableName
		{
			get { return "AccountTypes";}
		}
	}
}
