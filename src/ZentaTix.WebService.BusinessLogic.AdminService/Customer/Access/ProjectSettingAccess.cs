/*
 * Builds, but never runs, the SQL text and parameters for reading, inserting and updating a
 * project's row in ProjectSettings. Each method appends its statement to the inherited sqlCommand
 * buffer, which it does not reset, and assigns a new sqlParameters array. All three statements
 * cover the same fourteen columns, keyed by ProjectID. Two of the columns are bound as text and
 * twelve as Int32.
 */
#region using derictives
using System;
using System.Data;
using System.Data.SqlTypes;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
#endregion
namespace ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access
{
	/// <summary>
	/// Summary description for ProjectSettingAccess.
	/// </summary>
	internal class ProjectSettingAccess:BaseAccess
	{
		/// <summary>
		/// Overrides the BaseAccess table name with the table that every statement below targets.
		/// </summary>
		override protected string TableName
		{
			get 	
			{ 
				return "ProjectSettings"; 
			}
		}

		/// <summary>
		/// Reads the settings row of one project, with the same fourteen columns that AddRecord and
		/// UpdateRecord write; a project with no row yields zero rows, not an error.
		/// </summary>
		public void SelectRecord(DBAccess access, int projectID)
		{
			sqlCommand.Append("SELECT ProjectID,parentcompanyoption,supportreseller,WorkOrderRptTemplate,");
			sqlCommand.Append("businesstypename,SupportWhoCanChangeStatus,SupportPartner,EnableEventWorkflow,EnableEventApplicableState,EnableEventAutoClosure,EnableEventAutoCreation,");
			sqlCommand.Append("SupportInternalCompany,SupportCompetitor,SupportVendor from ProjectSettings where ProjectID=@ProjectID");


			// One slot for the single @ProjectID placeholder; the name given to GetParameter must
			// match the placeholder text exactly.
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
		}

		/// <summary>
		/// The DataRow's table must contain all fourteen columns, since reading a missing column
		/// through the DataRow indexer throws ArgumentException while the parameters are built.
		/// ProjectID is taken from the row, not generated.
		/// </summary>
		public void AddRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("insert into ProjectSettings(ProjectID,parentcompanyoption,supportreseller,WorkOrderRptTemplate,");
			sqlCommand.Append("businesstypename,SupportWhoCanChangeStatus,SupportPartner,EnableEventWorkflow,EnableEventApplicableState,");
			sqlCommand.Append("EnableEventAutoClosure,EnableEventAutoCreation,SupportInternalCompany,SupportCompetitor,SupportVendor) values(@ProjectID,");
			sqlCommand.Append("@parentcompanyoption,@supportreseller,@WorkOrderRptTemplate,");
			sqlCommand.Append("@businesstypename,@SupportWhoCanChangeStatus,@SupportPartner,@EnableEventWorkflow,@EnableEventApplicableState,");
			sqlCommand.Append("@EnableEventAutoClosure,@EnableEventAutoCreation,@SupportInternalCompany,@SupportCompetitor,@SupportVendor)");
			sqlParameters = new IDataParameter[14];
			sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@parentcompanyoption",DbType.Int32,dr["parentcompanyoption"]);
			sqlParameters[2] = access.GetParameter("@supportreseller",DbType.Int32,dr["supportreseller"]);
			// Only this value and businesstypename go out as DbType.String; every other value here
			// is sent as DbType.Int32.
			sqlParameters[3] = access.GetParameter("@WorkOrderRptTemplate",DbType.String,dr["WorkOrderRptTemplate"]);
			sqlParameters[4] = access.GetParameter("@businesstypename", DbType.String,dr["businesstypename"]);
			sqlParameters[5] = access.GetParameter("@SupportWhoCanChangeStatus", DbType.Int32,dr["SupportWhoCanChangeStatus"]);
			sqlParameters[6] = access.GetParameter("@SupportPartner", DbType.Int32,dr["SupportPartner"]);
			// From this slot the array no longer follows the column order in the text: the three
			// Support columns come before the four EnableEvent columns. Keep each @name identical
			// to its placeholder when editing.
			sqlParameters[7] = access.GetParameter("@SupportInternalCompany", DbType.Int32,dr["SupportInternalCompany"]);
			sqlParameters[8] = access.GetParameter("@SupportCompetitor", DbType.Int32,dr["SupportCompetitor"]);
			sqlParameters[9] = access.GetParameter("@SupportVendor", DbType.Int32,dr["SupportVendor"]);
			sqlParameters[10] = access.GetParameter("@EnableEventWorkflow", DbType.Int32,dr["EnableEventWorkflow"]);
			sqlParameters[11] = access.GetParameter("@EnableEventApplicableState", DbType.Int32,dr["EnableEventApplicableState"]);
			sqlParameters[12] = access.GetParameter("@EnableEventAutoClosure", DbType.Int32,dr["EnableEventAutoClosure"]);
			sqlParameters[13] = access.GetParameter("@EnableEventAutoCreation", DbType.Int32,dr["EnableEventAutoCreation"]);
		}

		/// <summary>
		/// Rewrites every setting of one existing row. ProjectID appears only in the WHERE clause,
		/// so the key itself is never changed, and a ProjectID with no row updates nothing.
		/// </summary>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("Update ProjectSettings SET parentcompanyoption=@parentcompanyoption,supportreseller=@supportreseller,WorkOrderRptTemplate=@WorkOrderRptTemplate,");
			sqlCommand.Append("businesstypename=@businesstypename,SupportWhoCanChangeStatus=@SupportWhoCanChangeStatus,SupportPartner=@SupportPartner,");
			sqlCommand.Append("EnableEventWorkflow=@EnableEventWorkflow,EnableEventApplicableState=@EnableEventApplicableState,");
			sqlCommand.Append("EnableEventAutoClosure=@EnableEventAutoClosure,EnableEventAutoCreation=@EnableEventAutoCreation,");
			sqlCommand.Append("SupportInternalCompany=@SupportInternalCompany,SupportCompetitor=@SupportCompetitor,SupportVendor=@SupportVendor where ProjectID=@ProjectID");

			sqlParameters = new IDataParameter[14];
			// Reads the row's default version of ProjectID, so if ProjectID was edited in the row,
			// the update targets the new value rather than the one originally loaded.
			sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@parentcompanyoption",DbType.Int32,dr["parentcompanyoption"]);
			sqlParameters[2] = access.GetParameter("@supportreseller",DbType.Int32,dr["supportreseller"]);
			sqlParameters[3] = access.GetParameter("@WorkOrderRptTemplate",DbType.String,dr["WorkOrderRptTemplate"]);
			sqlParameters[4] = access.GetParameter("@businesstypename", DbType.String,dr["businesstypename"]);
			sqlParameters[5] = access.GetParameter("@SupportWhoCanChangeStatus", DbType.Int32,dr["SupportWhoCanChangeStatus"]);
			sqlParameters[6] = access.GetParameter("@SupportPartner", DbType.Int32,dr["SupportPartner"]);
			sqlParameters[7] = access.GetParameter("@SupportInternalCompany", DbType.Int32,dr["SupportInternalCompany"]);
			sqlParameters[8] = access.GetParameter("@SupportCompetitor", DbType.Int32,dr["SupportCompetitor"]);
			sqlParameters[9] = access.GetParameter("@SupportVendor", DbType.Int32,dr["SupportVendor"]);
			sqlParameters[10] = access.GetParameter("@EnableEventWorkflow", DbType.Int32,dr["EnableEventWorkflow"]);
			sqlParameters[11] = access.GetParameter("@EnableEventApplicableState", DbType.Int32,dr["EnableEventApplicableState"]);
			sqlParameters[12] = access.GetParameter("@EnableEventAutoClosure", DbType.Int32,dr["EnableEventAutoClosure"]);
			sqlParameters[13] = access.GetParameter("@EnableEventAutoCreation", DbType.Int32,dr["EnableEventAutoCreation"]);
		}
	}
}
