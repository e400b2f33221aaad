/*
 * Builds the SQL for the CompanyTypes table, whose rows are keyed by ProjectID and CompanyTypeID,
 * for select, insert, update and delete. Each method appends statement text to the inherited
 * sqlCommand and replaces the inherited sqlParameters array with parameters made by the passed
 * DBAccess. None of them runs the command, so the caller runs it afterwards. The row-based methods
 * read their values from a DataRow by column name.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access
{
	/// <summary>
	/// Summary description for LOBCompanyTypes.
	/// </summary>
	internal class CompanyTypesAccess : BaseAccess
	{
		#region Protected Member Functions and Variables

		/// <summary>
		/// Gives the base class the name of the table this subclass works on.
		/// </summary>
		protected override string TableName
		{
			get { return "CompanyTypes";}
		}
		#endregion

		#region Public CompanyTypesmployee Member Functions

		/// <summary>
		/// Loads only the company types of one project, and passes the ID to GetParameter with no
		/// explicit DbType.
		/// </summary>
		public void SelectRecordCompanyTypes(DBAccess access,int projectID)
		{
			sqlCommand.Append("SELECT ProjectID,CompanyTypeID,CompanyTypeName FROM CompanyTypes Where ProjectID=@ProjectID");

			// A new array replaces any parameters left from an earlier call, while Append adds to
			// whatever text sqlCommand already holds.
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID",projectID);
		}

		public void AddRecordCompanyTypes(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("INSERT INTO CompanyTypes(ProjectID,CompanyTypeID,CompanyTypeName)");
			sqlCommand.Append(" VALUES ( @ProjectID,@CompanyTypeID,@CompanyTypeName)");

			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@CompanyTypeName", DbType.String, dr["CompanyTypeName"]);
			sqlParameters[2] = access.GetParameter("@CompanyTypeID", DbType.Int32, dr["CompanyTypeID"]);
		}

		/// <summary>
		/// Only CompanyTypeName changes, and the WHERE uses the row's current key values, so a row
		/// whose keys were edited in memory is matched by its new keys.
		/// </summary>
		public void UpdateRecordCompanyTypes(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("UPDATE CompanyTypes SET CompanyTypeName = @CompanyTypeName");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID and CompanyTypeID=@CompanyTypeID");

			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@CompanyTypeName", DbType.String, dr["CompanyTypeName"]);
			sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[2] = access.GetParameter("@CompanyTypeID", DbType.Int32, dr["CompanyTypeID"]);
		}

		public void DeleteRecordCompanyTypes(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("DELETE FROM CompanyTypes");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID and CompanyTypeID=@CompanyTypeID");
			sqlParameters = new IDataParameter[2];
			// A row marked deleted has no current version, so reading its keys without
			// DataRowVersion.Original would throw; the original values also match the row as it
			// was loaded.
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@CompanyTypeID", DbType.Int32, dr["CompanyTypeID",DataRowVersion.Original]);
		}
		#endregion
	}
}
