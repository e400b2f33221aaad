/*
 * Builds the SQL text and parameter array for insert, update, delete, select and copy operations
 * on the WorkflowOptions table, whose rows hold nine Int32 option columns keyed by ProjectID
 * alone. Every method appends its statement to the inherited sqlCommand builder and replaces the
 * inherited sqlParameters array without running anything, so the statement has to be executed
 * elsewhere afterwards. Because text is appended rather than assigned, the builder must be empty
 * before each call, or two statements run together. The insert, update and delete methods also
 * flag the project in WorkflowCacheManager while the statement is built, not after it runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	//Underlying access to the `WorkflowOptions` table that is specific to queries
	public class WorkflowOptionsAccess:BaseAccess
	{   
		/// <summary>
		/// Adding a record to table `WorkflowOptions`
		/// </summary>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append(" insert into WorkflowOptions(ProjectID,EnableStateOwner,EnableStateWhoCanChange,EnableStateMandatoryField,EnableStateInvisibleFields,EnableStateReadOnlyFields,EnableTransitionWhoCanPerform,EnableTransitionMandatoryFields,EnableTransitionInvisibleFields,EnableTransitionReadOnlyFields)");
			// The values list names the same ten placeholders in the same order as the column list
			// above, so adding a column means editing both lines and the parameter array.
			this.sqlCommand.Append(" values(@ProjectID,@EnableStateOwner,@EnableStateWhoCanChange,@EnableStateMandatoryField,@EnableStateInvisibleFields,@EnableStateReadOnlyFields,@EnableTransitionWhoCanPerform,@EnableTransitionMandatoryFields,@EnableTransitionInvisibleFields,@EnableTransitionReadOnlyFields)");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[10];
			// Each value is read from the row column of the same name and bound as Int32, so the
			// row needs all ten of these columns; a missing column name makes the indexer throw.
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			this.sqlParameters[1] =	access.GetParameter("@EnableStateOwner",DbType.Int32,dr["EnableStateOwner"]);
			this.sqlParameters[2] =	access.GetParameter("@EnableStateWhoCanChange",DbType.Int32,dr["EnableStateWhoCanChange"]);
			this.sqlParameters[3] =	access.GetParameter("@EnableStateMandatoryField",DbType.Int32,dr["EnableStateMandatoryField"]);
			this.sqlParameters[4] =	access.GetParameter("@EnableStateInvisibleFields",DbType.Int32,dr["EnableStateInvisibleFields"]);
			this.sqlParameters[5] =	access.GetParameter("@EnableStateReadOnlyFields",DbType.Int32,dr["EnableStateReadOnlyFields"]);
			this.sqlParameters[6] =	access.GetParameter("@EnableTransitionWhoCanPerform",DbType.Int32,dr["EnableTransitionWhoCanPerform"]);
			this.sqlParameters[7] =	access.GetParameter("@EnableTransitionMandatoryFields",DbType.Int32,dr["EnableTransitionMandatoryFields"]);
			this.sqlParameters[8] =	access.GetParameter("@EnableTransitionInvisibleFields",DbType.Int32,dr["EnableTransitionInvisibleFields"]);
			this.sqlParameters[9] =	access.GetParameter("@EnableTransitionReadOnlyFields",DbType.Int32,dr["EnableTransitionReadOnlyFields"]);


			// The cast unboxes ProjectID, so the column must hold a boxed int: a DBNull or a long
			// there throws InvalidCastException after the parameters are already built. The
			// project's cache entry is flagged at build time, before the insert runs.
			WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID"],true);


		}

		/// <summary>
		/// Updating a record in table `WorkflowOptions`
		/// </summary>
		public void UpdateRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append(" update WorkflowOptions set EnableStateOwner=@EnableStateOwner,EnableStateWhoCanChange=@EnableStateWhoCanChange,EnableStateMandatoryField=@EnableStateMandatoryField,EnableStateInvisibleFields=@EnableStateInvisibleFields,EnableStateReadOnlyFields=@EnableStateReadOnlyFields,EnableTransitionWhoCanPerform=@EnableTransitionWhoCanPerform,EnableTransitionMandatoryFields=@EnableTransitionMandatoryFields,EnableTransitionInvisibleFields=@EnableTransitionInvisibleFields,EnableTransitionReadOnlyFields=@EnableTransitionReadOnlyFields ");
			// ProjectID is the only filter, so the update applies to every row carrying that
			// project ID and leaves ProjectID itself unchanged.
			this.sqlCommand.Append(" where ProjectID=@ProjectID ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[10];
			// The array follows the order in which the placeholders appear in the statement: the
			// nine set-clause values at indexes 0 to 8 and the key at index 9.
			this.sqlParameters[0] =	access.GetParameter("@EnableStateOwner",DbType.Int32,dr["EnableStateOwner"]);
			this.sqlParameters[1] =	access.GetParameter("@EnableStateWhoCanChange",DbType.Int32,dr["EnableStateWhoCanChange"]);
			this.sqlParameters[2] =	access.GetParameter("@EnableStateMandatoryField",DbType.Int32,dr["EnableStateMandatoryField"]);
			this.sqlParameters[3] =	access.GetParameter("@EnableStateInvisibleFields",DbType.Int32,dr["EnableStateInvisibleFields"]);
			this.sqlParameters[4] =	access.GetParameter("@EnableStateReadOnlyFields",DbType.Int32,dr["EnableStateReadOnlyFields"]);
			this.sqlParameters[5] =	access.GetParameter("@EnableTransitionWhoCanPerform",DbType.Int32,dr["EnableTransitionWhoCanPerform"]);
			this.sqlParameters[6] =	access.GetParameter("@EnableTransitionMandatoryFields",DbType.Int32,dr["EnableTransitionMandatoryFields"]);
			this.sqlParameters[7] =	access.GetParameter("@EnableTransitionInvisibleFields",DbType.Int32,dr["EnableTransitionInvisibleFields"]);
			this.sqlParameters[8] =	access.GetParameter("@EnableTransitionReadOnlyFields",DbType.Int32,dr["EnableTransitionReadOnlyFields"]);
			this.sqlParameters[9] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);


			WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID"],true);
		}
		
		/// <summary>
		/// Deleting a record in table `WorkflowOptions`
		/// </summary>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowOptions ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[1];
			// A DataRow marked Deleted keeps only its Original values, and reading its Current
			// version throws DeletedRowInaccessibleException. Using the Original version also
			// targets the stored key if ProjectID was edited before the delete.
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);


			// The cache flag uses the same Original ProjectID, so the project whose row is deleted
			// is the one marked stale.
			WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID",DataRowVersion.Original],true);
		}

		/// <summary>
		/// Deleting a record in table `WorkflowOptions`
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID,int WorkflowID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowOptions ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);


			// The options row covers the whole project, so the whole project's cache is marked
			// stale.
			WorkflowCacheManager.SetWorkflowExpired(ProjectID,true);
		}

		/// <summary>
		/// Deletes every options row of the project. When no row matches, the statement affects
		/// nothing, but the project's cache is still flagged below.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowOptions ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,ProjectID);


			WorkflowCacheManager.SetWorkflowExpired(ProjectID,true);
		}


		/// <summary>
		/// Retrieving a set of records in table `WorkflowOptions`
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowOptions ");
			// Like the insert, update and delete here, this statement filters on ProjectID alone.
			this.sqlCommand.Append(" where ProjectID=@ProjectID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
		}

		/// <summary>
		/// Select * returns the table's columns in table order, so callers that read columns by
		/// name keep working if a column is added. Zero or more rows come back, depending on what
		/// is stored for the project.
		/// </summary>
		public void SelectRecord(DBAccess access, int ProjectID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowOptions ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
		}

		/// <summary>
		/// Copies the template project's options into a new project with one INSERT ... SELECT
		/// statement, so no row passes through the application. If the template has no options row,
		/// nothing is inserted.
		/// </summary>
		public void CopyRecord(DBAccess access,int templateProjectID,int newProjectID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("INSERT INTO WorkFlowOptions ");
			this.sqlCommand.Append("(ProjectID,EnableStateOwner,EnableStateWhoCanChange,EnableStateMandatoryField ");
			this.sqlCommand.Append(",EnableStateInvisibleFields,EnableStateReadOnlyFields,EnableTransitionWhoCanPerform ");
			this.sqlCommand.Append(",EnableTransitionMandatoryFields,EnableTransitionInvisibleFields,EnableTransitionReadOnlyFields) ");
			// Only the project ID is replaced: with templateProjectID 3 and newProjectID 8, each
			// row with ProjectID 3 is inserted again with ProjectID 8 and its nine option values
			// unchanged.
			this.sqlCommand.Append("(SELECT @newProjectID,EnableStateOwner,EnableStateWhoCanChange,EnableStateMandatoryField ");
			this.sqlCommand.Append(",EnableStateInvisibleFields,EnableStateReadOnlyFields,EnableTransitionWhoCanPerform");
			this.sqlCommand.Append(",EnableTransitionMandatoryFields,EnableTransitionInvisibleFields,EnableTransitionReadOnlyFields ");
			this.sqlCommand.Append("FROM WorkFlowOptions WHERE ProjectID = @templateProjectID)");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[2];
			// The copy sets no cache flag; in this class, only the insert, update and delete
			// methods call WorkflowCacheManager.
			this.sqlParameters[0] =	access.GetParameter("@newProjectID",DbType.Int32,newProjectID);
			this.sqlParameters[1] =	access.GetParameter("@templateProjectID",DbType.Int32,templateProjectID);
		}


		/// <summary>
		/// Supplies the table name to BaseAccess through an override; the methods above still write
		/// the name literally into their SQL, so a rename has to change both.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "WorkflowOptions";
			}
		}
	}
}
