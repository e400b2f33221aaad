 /*
  * Builds parameterized SQL for the SubProjectSettings table, one statement per call: a select of
  * all rows or of one ProjectID, plus an insert, update or delete driven by a DataRow. Each method
  * appends its text to the inherited sqlCommand, and those that take values assign a new array to
  * the inherited sqlParameters, so the two fields together describe the statement a caller then
  * runs through its DBAccess; nothing here executes SQL. No method clears sqlCommand first, so a
  * second call on the same instance adds its text after the first. Insert and update bind the same
  * 37 columns in the same order, and ProjectID is the key throughout.
  */
 using System;
using System.Data;
												using ZentaTix.Windows.Framework.DataAccess;
												using ZentaTix.WebService.Framework.DataUtility;


namespace ZentaTix.WebService.BusinessLogic.AdminService.SubProject.Access
{
	/// <summary>
	/// Holds one statement at a time in the base class's sqlCommand and sqlParameters; the methods
	/// differ only in the text they append and the parameters they bind, and because the text
	/// accumulates each call belongs to its own statement.
	/// </summary>
	public class SubProjectSettingsAccess:BaseAccess
	{
		/// <summary>
		/// Appends a query with no filter; access is not used and sqlParameters is not assigned
		/// here, so whatever array the field already holds is left as it is.
		/// </summary>
		public void SelectRecord(DBAccess access)
		{
			// No WHERE clause, so every settings row for every project comes back.
			sqlCommand.Append("select * from SubProjectSettings ");
		}

		/// <summary>
		/// Appends the same query narrowed to one ProjectID; the value travels as an Int32
		/// parameter rather than in the SQL text, and a project with no settings row simply yields
		/// no rows.
		/// </summary>
		public void SelectRecord(DBAccess access, int ProjectID )
		{
			sqlCommand.Append("select * from SubProjectSettings ");
			// The leading space keeps the clause apart from the table name even though the first
			// Append already ends in a space; the doubled space is harmless.
			sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
		}

		/// <summary>
		/// Appends an INSERT of one full settings row, reading each of the 37 values from dr by
		/// column name. dr needs a column for every name used below, as DataRow's indexer throws
		/// ArgumentException for an unknown column; values come from the row's default version.
		/// </summary>
		public void AddRecord(DBAccess access, DataRow dr)
		{			
			// The column list and the VALUES list must keep the same order and length; adding a
			// column means adding it here, in the VALUES text, in the array size, in a new
			// parameter slot and again in UpdateRecord.
			sqlCommand.Append("INSERT INTO SubProjectSettings (ProjectID,IfSupportSubproject,IfSupportPrimaryOwner,IfSupportSecondaryOwner,SubProjectStatusOption,SubProjectPriorityOption,LinkedPriorityField,IfSupportDeadlineDate,AssignTeamMemberOption,AssignCustomerOption,AssignContactOption,IfLimitedTeamMembers,IfLimitedCustomer,IfLimitedContact,IfSupportIncidentTemplate,IfSupportDeliverDate,SupportMSProject,MSProjectID,MSProjectOption,ImportOption,SubProjectTreeLevels,IfImportOtherTasks,TaskUpdateOption,DisplayOption,EnableCostBudget,EnableSalesBudget,IfAssignTeamMembers,IfSubProjectApplicableStatus,IfSubProjectApplicableEvent,IfLimitEventOwners,ReferSubProjectAs,EnableTeamMemberAccess,CustomFieldInt1Option,CustomFieldInt2Option,CustomFieldInt3Option,CustomFieldInt4Option,SelectedSubProjectOption)"); 
			sqlCommand.Append(" VALUES ( @ProjectID,@IfSupportSubproject,@IfSupportPrimaryOwner,@IfSupportSecondaryOwner,@SubProjectStatusOption,@SubProjectPriorityOption,@LinkedPriorityField,@IfSupportDeadlineDate,@AssignTeamMemberOption,@AssignCustomerOption,@AssignContactOption,@IfLimitedTeamMembers,@IfLimitedCustomer,@IfLimitedContact,@IfSupportIncidentTemplate,@IfSupportDeliverDate,@SupportMSProject,@MSProjectID,@MSProjectOption,@ImportOption,@SubProjectTreeLevels,@IfImportOtherTasks,@TaskUpdateOption,@DisplayOption,@EnableCostBudget,@EnableSalesBudget,@IfAssignTeamMembers,@IfSubProjectApplicableStatus,@IfSubProjectApplicableEvent,@IfLimitEventOwners,@ReferSubProjectAs,@EnableTeamMemberAccess,@CustomFieldInt1Option,@CustomFieldInt2Option,@CustomFieldInt3Option,@CustomFieldInt4Option,@SelectedSubProjectOption)");
			
			// Sized to the 37 columns, indexes 0 to 36, one per placeholder in the VALUES list; a
			// column added without growing this array makes its assignment throw
			// IndexOutOfRangeException.
			sqlParameters = new IDataParameter[37];
			// Index order follows the column list; for example ReferSubProjectAs is the 31st
			// column and sits at index 30.
			sqlParameters[ 0] = access.GetParameter( "@ProjectID", DbType.Int32,dr["ProjectID"]);
			sqlParameters[ 1] = access.GetParameter( "@IfSupportSubproject", DbType.Int32,dr["IfSupportSubproject"]);
			sqlParameters[ 2] = access.GetParameter( "@IfSupportPrimaryOwner", DbType.Int32,dr["IfSupportPrimaryOwner"]);
			sqlParameters[ 3] = access.GetParameter( "@IfSupportSecondaryOwner", DbType.Int32,dr["IfSupportSecondaryOwner"]);
			sqlParameters[ 4] = access.GetParameter( "@SubProjectStatusOption", DbType.Int32,dr["SubProjectStatusOption"]);
			sqlParameters[ 5] = access.GetParameter( "@SubProjectPriorityOption", DbType.Int32,dr["SubProjectPriorityOption"]);
			sqlParameters[ 6] = access.GetParameter( "@LinkedPriorityField", DbType.Int32,dr["LinkedPriorityField"]);
			// Bound as DbType.Int32, like the flag columns around it, so dr must hold a
			// value that type accepts.
			sqlParameters[ 7] = access.GetParameter( "@IfSupportDeadlineDate", DbType.Int32,dr["IfSupportDeadlineDate"]);
			sqlParameters[ 8] = access.GetParameter( "@AssignTeamMemberOption", DbType.Int32,dr["AssignTeamMemberOption"]);
			sqlParameters[ 9] = access.GetParameter( "@AssignCustomerOption", DbType.Int32,dr["AssignCustomerOption"]);
			sqlParameters[10] = access.GetParameter( "@AssignContactOption", DbType.Int32,dr["AssignContactOption"]);
			sqlParameters[11] = access.GetParameter( "@IfLimitedTeamMembers", DbType.Int32,dr["IfLimitedTeamMembers"]);
			sqlParameters[12] = access.GetParameter( "@IfLimitedCustomer", DbType.Int32,dr["IfLimitedCustomer"]);
			sqlParameters[13] = access.GetParameter( "@IfLimitedContact", DbType.Int32,dr["IfLimitedContact"]);
			sqlParameters[14] = access.GetParameter( "@IfSupportIncidentTemplate", DbType.Int32,dr["IfSupportIncidentTemplate"]);
			sqlParameters[15] = access.GetParameter( "@IfSupportDeliverDate", DbType.Int32,dr["IfSupportDeliverDate"]);
			sqlParameters[16] = access.GetParameter( "@SupportMSProject", DbType.Int32,dr["SupportMSProject"]);
			sqlParameters[17] = access.GetParameter( "@MSProjectID", DbType.Int32,dr["MSProjectID"]);
			sqlParameters[18] = access.GetParameter( "@MSProjectOption", DbType.Int32,dr["MSProjectOption"]);
			sqlParameters[19] = access.GetParameter( "@ImportOption", DbType.Int32,dr["ImportOption"]);
			sqlParameters[20] = access.GetParameter( "@SubProjectTreeLevels", DbType.Int32,dr["SubProjectTreeLevels"]);
			sqlParameters[21] = access.GetParameter( "@IfImportOtherTasks", DbType.Int32,dr["IfImportOtherTasks"]);
			sqlParameters[22] = access.GetParameter( "@TaskUpdateOption", DbType.Int32,dr["TaskUpdateOption"]);
			sqlParameters[23] = access.GetParameter( "@DisplayOption", DbType.Int32,dr["DisplayOption"]);
			sqlParameters[24] = access.GetParameter( "@EnableCostBudget", DbType.Int32,dr["EnableCostBudget"]);
			sqlParameters[25] = access.GetParameter( "@EnableSalesBudget", DbType.Int32,dr["EnableSalesBudget"]);
			sqlParameters[26] = access.GetParameter( "@IfAssignTeamMembers", DbType.Int32,dr["IfAssignTeamMembers"]);
			sqlParameters[27] = access.GetParameter( "@IfSubProjectApplicableStatus", DbType.Int32,dr["IfSubProjectApplicableStatus"]);
			sqlParameters[28] = access.GetParameter( "@IfSubProjectApplicableEvent", DbType.Int32,dr["IfSubProjectApplicableEvent"]);
			sqlParameters[29] = access.GetParameter( "@IfLimitEventOwners", DbType.Int32,dr["IfLimitEventOwners"]);
			// The only text column in the set; every other value is bound as Int32.
			sqlParameters[30] = access.GetParameter( "@ReferSubProjectAs", DbType.String,dr["ReferSubProjectAs"]);
			sqlParameters[31] = access.GetParameter( "@EnableTeamMemberAccess", DbType.Int32,dr["EnableTeamMemberAccess"]);
			sqlParameters[32] = access.GetParameter( "@CustomFieldInt1Option", DbType.Int32,dr["CustomFieldInt1Option"]);
			sqlParameters[33] = access.GetParameter( "@CustomFieldInt2Option", DbType.Int32,dr["CustomFieldInt2Option"]);
			sqlParameters[34] = access.GetParameter( "@CustomFieldInt3Option", DbType.Int32,dr["CustomFieldInt3Option"]);
			sqlParameters[35] = access.GetParameter( "@CustomFieldInt4Option", DbType.Int32,dr["CustomFieldInt4Option"]);
			sqlParameters[36] = access.GetParameter( "@SelectedSubProjectOption", DbType.Int32,dr["SelectedSubProjectOption"]);
		}

		/// <summary>
		/// Appends an UPDATE that rewrites all 37 columns of the matching row, with the same names,
		/// types and index order as AddRecord; values come from dr's default version.
		/// </summary>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("UPDATE SubProjectSettings SET ProjectID = @ProjectID,IfSupportSubproject = @IfSupportSubproject,IfSupportPrimaryOwner = @IfSupportPrimaryOwner,IfSupportSecondaryOwner = @IfSupportSecondaryOwner,SubProjectStatusOption = @SubProjectStatusOption,SubProjectPriorityOption = @SubProjectPriorityOption,LinkedPriorityField = @LinkedPriorityField,IfSupportDeadlineDate = @IfSupportDeadlineDate,AssignTeamMemberOption = @AssignTeamMemberOption,AssignCustomerOption = @AssignCustomerOption,AssignContactOption = @AssignContactOption,IfLimitedTeamMembers = @IfLimitedTeamMembers,IfLimitedCustomer = @IfLimitedCustomer,IfLimitedContact = @IfLimitedContact,IfSupportIncidentTemplate = @IfSupportIncidentTemplate,IfSupportDeliverDate = @IfSupportDeliverDate,SupportMSProject = @SupportMSProject,MSProjectID = @MSProjectID,MSProjectOption = @MSProjectOption,ImportOption = @ImportOption,SubProjectTreeLevels = @SubProjectTreeLevels,IfImportOtherTasks = @IfImportOtherTasks,TaskUpdateOption = @TaskUpdateOption,DisplayOption = @DisplayOption,EnableCostBudget = @EnableCostBudget,EnableSalesBudget = @EnableSalesBudget,IfAssignTeamMembers = @IfAssignTeamMembers,IfSubProjectApplicableStatus = @IfSubProjectApplicableStatus,IfSubProjectApplicableEvent = @IfSubProjectApplicableEvent,IfLimitEventOwners = @IfLimitEventOwners,ReferSubProjectAs = @ReferSubProjectAs,EnableTeamMemberAccess = @EnableTeamMemberAccess,CustomFieldInt1Option = @CustomFieldInt1Option,CustomFieldInt2Option = @CustomFieldInt2Option,CustomFieldInt3Option = @CustomFieldInt3Option,CustomFieldInt4Option = @CustomFieldInt4Option,SelectedSubProjectOption = @SelectedSubProjectOption");
			// @ProjectID feeds both the SET list and this filter, so the row is found by dr's
			// current ProjectID. If that id was edited in dr, the statement looks for a row under
			// the new id instead of the stored one and matches nothing when none exists;
			// DeleteRecord reads the original version instead.
			sqlCommand.Append(" WHERE ProjectID = @ProjectID ");

			// Same 37 slots as in AddRecord; the single parameter named @ProjectID serves both of
			// its uses in the statement.
			sqlParameters = new IDataParameter[37];
			sqlParameters[ 0] = access.GetParameter( "@ProjectID", DbType.Int32,dr["ProjectID"]);
			sqlParameters[ 1] = access.GetParameter( "@IfSupportSubproject", DbType.Int32,dr["IfSupportSubproject"]);
			sqlParameters[ 2] = access.GetParameter( "@IfSupportPrimaryOwner", DbType.Int32,dr["IfSupportPrimaryOwner"]);
			sqlParameters[ 3] = access.GetParameter( "@IfSupportSecondaryOwner", DbType.Int32,dr["IfSupportSecondaryOwner"]);
			sqlParameters[ 4] = access.GetParameter( "@SubProjectStatusOption", DbType.Int32,dr["SubProjectStatusOption"]);
			sqlParameters[ 5] = access.GetParameter( "@SubProjectPriorityOption", DbType.Int32,dr["SubProjectPriorityOption"]);
			sqlParameters[ 6] = access.GetParameter( "@LinkedPriorityField", DbType.Int32,dr["LinkedPriorityField"]);
			sqlParameters[ 7] = access.GetParameter( "@IfSupportDeadlineDate", DbType.Int32,dr["IfSupportDeadlineDate"]);
			sqlParameters[ 8] = access.GetParameter( "@AssignTeamMemberOption", DbType.Int32,dr["AssignTeamMemberOption"]);
			sqlParameters[ 9] = access.GetParameter( "@AssignCustomerOption", DbType.Int32,dr["AssignCustomerOption"]);
			sqlParameters[10] = access.GetParameter( "@AssignContactOption", DbType.Int32,dr["AssignContactOption"]);
			sqlParameters[11] = access.GetParameter( "@IfLimitedTeamMembers", DbType.Int32,dr["IfLimitedTeamMembers"]);
			sqlParameters[12] = access.GetParameter( "@IfLimitedCustomer", DbType.Int32,dr["IfLimitedCustomer"]);
			sqlParameters[13] = access.GetParameter( "@IfLimitedContact", DbType.Int32,dr["IfLimitedContact"]);
			sqlParameters[14] = access.GetParameter( "@IfSupportIncidentTemplate", DbType.Int32,dr["IfSupportIncidentTemplate"]);
			sqlParameters[15] = access.GetParameter( "@IfSupportDeliverDate", DbType.Int32,dr["IfSupportDeliverDate"]);
			sqlParameters[16] = access.GetParameter( "@SupportMSProject", DbType.Int32,dr["SupportMSProject"]);
			sqlParameters[17] = access.GetParameter( "@MSProjectID", DbType.Int32,dr["MSProjectID"]);
			sqlParameters[18] = access.GetParameter( "@MSProjectOption", DbType.Int32,dr["MSProjectOption"]);
			sqlParameters[19] = access.GetParameter( "@ImportOption", DbType.Int32,dr["ImportOption"]);
			sqlParameters[20] = access.GetParameter( "@SubProjectTreeLevels", DbType.Int32,dr["SubProjectTreeLevels"]);
			sqlParameters[21] = access.GetParameter( "@IfImportOtherTasks", DbType.Int32,dr["IfImportOtherTasks"]);
			sqlParameters[22] = access.GetParameter( "@TaskUpdateOption", DbType.Int32,dr["TaskUpdateOption"]);
			sqlParameters[23] = access.GetParameter( "@DisplayOption", DbType.Int32,dr["DisplayOption"]);
			sqlParameters[24] = access.GetParameter( "@EnableCostBudget", DbType.Int32,dr["EnableCostBudget"]);
			sqlParameters[25] = access.GetParameter( "@EnableSalesBudget", DbType.Int32,dr["EnableSalesBudget"]);
			sqlParameters[26] = access.GetParameter( "@IfAssignTeamMembers", DbType.Int32,dr["IfAssignTeamMembers"]);
			sqlParameters[27] = access.GetParameter( "@IfSubProjectApplicableStatus", DbType.Int32,dr["IfSubProjectApplicableStatus"]);
			sqlParameters[28] = access.GetParameter( "@IfSubProjectApplicableEvent", DbType.Int32,dr["IfSubProjectApplicableEvent"]);
			sqlParameters[29] = access.GetParameter( "@IfLimitEventOwners", DbType.Int32,dr["IfLimitEventOwners"]);
			// Bound as String here as in AddRecord, so both statements hand this column the same
			// type.
			sqlParameters[30] = access.GetParameter( "@ReferSubProjectAs", DbType.String,dr["ReferSubProjectAs"]);
			sqlParameters[31] = access.GetParameter( "@EnableTeamMemberAccess", DbType.Int32,dr["EnableTeamMemberAccess"]);
			sqlParameters[32] = access.GetParameter( "@CustomFieldInt1Option", DbType.Int32,dr["CustomFieldInt1Option"]);
			sqlParameters[33] = access.GetParameter( "@CustomFieldInt2Option", DbType.Int32,dr["CustomFieldInt2Option"]);
			sqlParameters[34] = access.GetParameter( "@CustomFieldInt3Option", DbType.Int32,dr["CustomFieldInt3Option"]);
			sqlParameters[35] = access.GetParameter( "@CustomFieldInt4Option", DbType.Int32,dr["CustomFieldInt4Option"]);
			sqlParameters[36] = access.GetParameter( "@SelectedSubProjectOption", DbType.Int32,dr["SelectedSubProjectOption"]);
		}
		/// <summary>
		/// Appends a DELETE of the row keyed by dr's ProjectID; that is the only column of dr read
		/// here.
		/// </summary>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("DELETE FROM SubProjectSettings");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID");

			sqlParameters = new IDataParameter[1];
			// Reads the Original version so a row whose ProjectID was changed in memory still
			// deletes the record stored under its old id. A row marked Deleted throws on its
			// default version, so the original is the one still readable; a row in the Added state
			// has no original version and this indexer throws VersionNotFoundException for it.
			sqlParameters[0] = access.GetParameter( "@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
		}


		/// <summary>
		/// Supplies the table name through an override of the base member; the SQL strings above
		/// spell the same name out themselves, so renaming the table means changing both.
		/// </summary>
		protected override string TableName{get{ return "SubProjectSettings";}}

	}
}
