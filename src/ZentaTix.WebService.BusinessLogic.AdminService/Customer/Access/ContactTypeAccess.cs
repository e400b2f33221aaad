/*
 * Prepares, but does not run, parameterized SQL for the ContactType table, which holds each
 * project's contact types and their permission flags. Each method appends statement text to the
 * sqlCommand member inherited from DA.BaseAccess and replaces sqlParameters with a new array,
 * taking key values from a project ID or a DataRow. The select filters by project, while insert,
 * update and delete each work on one row keyed by ProjectID and ContactTypeID.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access
{
	using System;
	using System.Data;
	using ZentaTix.Windows.Framework.DataAccess;
	using DA = ZentaTix.WebService.Framework.DataUtility;

	/// <summary>
	/// Summary description for ContactTypeAccess.
	/// </summary>
	internal class ContactTypeAccess: DA.BaseAccess
	{
		/// <summary>
		/// Table name handed to DA.BaseAccess; it matches the table written into every statement
		/// below, so the two must change together.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "ContactType";
			}
		}

		/// <summary>
		/// Selects the same fifteen columns the insert writes, for every contact type whose
		/// ProjectID equals projectID; a project with no contact types gives an empty result, not
		/// an error.
		/// </summary>
		public void SelectRecordContactType(DBAccess access,int projectID)
		{
			// The fragments are joined with no separator in between, so each one carries its own
			// trailing comma or leading space to keep the SQL valid.
			sqlCommand.Append("SELECT ProjectID,ContactTypeID,ContactTypeName,Caneditown,CanEditOthers,");
			sqlCommand.Append("CanViewOthers,CanAssignByPContact,CanSearchKB,CanViewReports,CanEditOwnData,CanEditUserType,");
			sqlCommand.Append(" CanSubmit,CanEditCompanyInfo,CanEditOtherContacts,CanAddNewContact FROM ContactType where ProjectID=@ProjectID");
			//SET Parameters
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,projectID);
		}

		/// <summary>
		/// Inserts one contact type from the current values of dr. The row must carry all fifteen
		/// columns under these names, and ContactTypeID comes from the row rather than being
		/// generated here.
		/// </summary>
		public void AddRecordContactType(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("INSERT INTO ContactType(ProjectID,ContactTypeID,ContactTypeName,Caneditown,CanEditOthers,CanViewOthers,");
			sqlCommand.Append("CanAssignByPContact,CanSearchKB,CanViewReports,CanEditOwnData,CanEditUserType,CanSubmit,CanEditCompanyInfo,CanEditOtherContacts,CanAddNewContact)");
			sqlCommand.Append(" VALUES ( @ProjectID,@ContactTypeID,@ContactTypeName,@Caneditown,@CanEditOthers,@CanViewOthers,@CanAssignByPContact,@CanSearchKB,");
			sqlCommand.Append("@CanViewReports,@CanEditOwnData,@CanEditUserType,@CanSubmit,@CanEditCompanyInfo,@CanEditOtherContacts,@CanAddNewContact)");
			// Fifteen slots, one for each placeholder in the VALUES list.
			sqlParameters = new IDataParameter[15];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@ContactTypeName", DbType.String, dr["ContactTypeName"]);
			sqlParameters[2] = access.GetParameter("@ContactTypeID", DbType.Int32, dr["ContactTypeID"]);
			// Every permission flag is sent as DbType.Int32, so the row's values for these columns
			// must be convertible to integers.
			sqlParameters[3] = access.GetParameter("@Caneditown", DbType.Int32, dr["Caneditown"]);
			sqlParameters[4] = access.GetParameter("@CanEditOthers", DbType.Int32, dr["CanEditOthers"]);
			sqlParameters[5] = access.GetParameter("@CanViewOthers", DbType.Int32, dr["CanViewOthers"]);
			sqlParameters[6] = access.GetParameter("@CanAssignByPContact", DbType.Int32, dr["CanAssignByPContact"]);
			sqlParameters[7] = access.GetParameter("@CanSearchKB", DbType.Int32, dr["CanSearchKB"]);
			sqlParameters[8] = access.GetParameter("@CanViewReports", DbType.Int32, dr["CanViewReports"]);
			sqlParameters[9] = access.GetParameter("@CanEditOwnData", DbType.Int32, dr["CanEditOwnData"]);
			sqlParameters[10] = access.GetParameter("@CanEditUserType", DbType.Int32, dr["CanEditUserType"]);
			sqlParameters[11] = access.GetParameter("@CanSubmit", DbType.Int32, dr["CanSubmit"]);
			sqlParameters[12] = access.GetParameter("@CanEditCompanyInfo", DbType.Int32, dr["CanEditCompanyInfo"]);
            sqlParameters[13] = access.GetParameter("@CanEditOtherContacts", DbType.Int32, dr["CanEditOtherContacts"]);
			sqlParameters[14] = access.GetParameter("@CanAddNewContact", DbType.Int32, dr["CanAddNewContact"]);
			
		}
		
		/// <summary>
		/// Rewrites the name and all twelve permission flags of one contact type. The key columns
		/// are not changed, and they are read from the current row values. For example, a row with
		/// ProjectID 4 and ContactTypeID 2 updates only that record, and a key with no stored match
		/// updates nothing.
		/// </summary>
		public void UpdateRecordContactType(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("UPDATE ContactType SET ContactTypeName = @ContactTypeName,Caneditown=@Caneditown,CanEditOthers=@CanEditOthers,");
			sqlCommand.Append("CanViewOthers=@CanViewOthers,CanAssignByPContact=@CanAssignByPContact,CanSearchKB=@CanSearchKB,CanViewReports=@CanViewReports,CanEditOwnData=@CanEditOwnData,CanEditUserType=@CanEditUserType,");
			// UPDATE ... SET ... FROM ContactType is T-SQL syntax; with no join, the FROM clause
			// names the same table being updated.
			sqlCommand.Append(" CanSubmit=@CanSubmit,CanEditCompanyInfo=@CanEditCompanyInfo,CanEditOtherContacts=@CanEditOtherContacts,CanAddNewContact=@CanAddNewContact FROM ContactType");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID and ContactTypeID=@ContactTypeID");
			//SET Parameters
			sqlParameters = new IDataParameter[15];
			sqlParameters[0] = access.GetParameter("@ContactTypeName", DbType.String, dr["ContactTypeName"]);	
			sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);				
			sqlParameters[2] = access.GetParameter("@ContactTypeID", DbType.Int32, dr["ContactTypeID"]);			
			sqlParameters[3] = access.GetParameter("@Caneditown", DbType.Int32, dr["Caneditown"]);
			sqlParameters[4] = access.GetParameter("@CanEditOthers", DbType.Int32, dr["CanEditOthers"]);
			sqlParameters[5] = access.GetParameter("@CanViewOthers", DbType.Int32, dr["CanViewOthers"]);
			sqlParameters[6] = access.GetParameter("@CanAssignByPContact", DbType.Int32, dr["CanAssignByPContact"]);
			sqlParameters[7] = access.GetParameter("@CanSearchKB", DbType.Int32, dr["CanSearchKB"]);
			sqlParameters[8] = access.GetParameter("@CanViewReports", DbType.Int32, dr["CanViewReports"]);
			sqlParameters[9] = access.GetParameter("@CanEditOwnData", DbType.Int32, dr["CanEditOwnData"]);
			sqlParameters[10] = access.GetParameter("@CanEditUserType", DbType.Int32, dr["CanEditUserType"]);
			sqlParameters[11] = access.GetParameter("@CanSubmit", DbType.Int32, dr["CanSubmit"]);
			sqlParameters[12] = access.GetParameter("@CanEditCompanyInfo", DbType.Int32, dr["CanEditCompanyInfo"]);
			sqlParameters[13] = access.GetParameter("@CanEditOtherContacts", DbType.Int32, dr["CanEditOtherContacts"]);
			sqlParameters[14] = access.GetParameter("@CanAddNewContact", DbType.Int32, dr["CanAddNewContact"]);
		}

		/// <summary>
		/// Deletes the single contact type identified by the row's ProjectID and ContactTypeID.
		/// </summary>
		public void DeleteRecordContactType(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("DELETE FROM ContactType");
			sqlCommand.Append(" WHERE ProjectID=@ProjectID and ContactTypeID=@ContactTypeID");
			// Set parameters
			sqlParameters = new IDataParameter[2];			
			// Keys are read from DataRowVersion.Original because a DataRow in the Deleted state
			// has no current version, and reading one throws. This lets the method take rows
			// straight from a DataTable's deleted set.
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);	
			sqlParameters[1] = access.GetParameter("@ContactTypeID", DbType.Int32, dr["ContactTypeID", DataRowVersion.Original]);			
		}


		public ContactTypeAccess()
		{
		}
	}
}
