/*
 * Builds SQL and parameters for the WorkflowStateTypes table, whose rows are keyed by the three
 * columns ProjectID, WorkflowID and StateID. Each method appends one statement to the inherited
 * sqlCommand builder and replaces sqlParameters, leaving execution to the caller. The delete and
 * select overloads narrow the WHERE clause from the full key down to one workflow or a whole
 * project, and one select filters on StateStatus instead of a key part. The insert, update and
 * delete methods mark the cache expired for the same project, and usually the same workflow, that
 * they write to; the copy method does not.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	//Underlying access to the `WorkflowStateTypes` table that is specific to queries
	public class WorkflowStateTypesAccess:BaseAccess
	{   
		/// <summary>
		/// Adding a record to table `WorkflowStateTypes`
		/// </summary>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("insert into WorkflowStateTypes(ProjectID,WorkflowID,StateID,StateName,StateType,BeginStateID,EndStateID,StateComments,DefaultOwnerID,DefaultTransitionID,StateStatus) ");
            // Eleven columns and eleven placeholders, listed in the same order, with the key
            // columns first.
            this.sqlCommand.Append(" values(@ProjectID,@WorkflowID,@StateID,@StateName,@StateType,@BeginStateID,@EndStateID,@StateComments,@DefaultOwnerID,@DefaultTransitionID,@StateStatus)");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[11];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,dr["WorkflowID"]);
			this.sqlParameters[2] =	access.GetParameter("@StateID",DbType.Int32,dr["StateID"]);
			// StateName and StateComments are the only text values and are bound as DbType.String;
			// every other value is bound as Int32.
			this.sqlParameters[3] =	access.GetParameter("@StateName",DbType.String,dr["StateName"]);
			this.sqlParameters[4] =	access.GetParameter("@StateType",DbType.Int32,dr["StateType"]);
			this.sqlParameters[5] =	access.GetParameter("@BeginStateID",DbType.Int32,dr["BeginStateID"]);
			this.sqlParameters[6] =	access.GetParameter("@EndStateID",DbType.Int32,dr["EndStateID"]);
			this.sqlParameters[7] =	access.GetParameter("@StateComments",DbType.String,dr["StateComments"]);
			this.sqlParameters[8] =	access.GetParameter("@DefaultOwnerID",DbType.Int32,dr["DefaultOwnerID"]);
			this.sqlParameters[9] =	access.GetParameter("@DefaultTransitionID",DbType.Int32,dr["DefaultTransitionID"]);
			this.sqlParameters[10] =access.GetParameter("@StateStatus",DbType.Int32,dr["StateStatus"]);

			// This overload flags only the one workflow named by the row, not the whole project.
			// Both casts unbox, so a DBNull in either key column throws InvalidCastException.
			WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID"],(int)dr["WorkflowID"],true);

		}

		/// <summary>
		/// Updating a record in table `WorkflowStateTypes`
		/// </summary>
		public void UpdateRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("update WorkflowStateTypes set StateName=@StateName,StateType=@StateType,BeginStateID=@BeginStateID,EndStateID=@EndStateID,StateComments=@StateComments,DefaultOwnerID=@DefaultOwnerID,DefaultTransitionID=@DefaultTransitionID,StateStatus=@StateStatus ");
			// The three key columns appear only in the WHERE clause, so an update never changes
			// which state a row represents; moving a state to another key would take a delete and
			// an insert.
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[11];
			// Set-clause values take indexes 0 to 7 and the three key values take 8 to 10,
			// matching the order of the placeholders in the statement.
			this.sqlParameters[0] =	access.GetParameter("@StateName",DbType.String,dr["StateName"]);
			this.sqlParameters[1] =	access.GetParameter("@StateType",DbType.Int32,dr["StateType"]);
			this.sqlParameters[2] =	access.GetParameter("@BeginStateID",DbType.Int32,dr["BeginStateID"]);
			this.sqlParameters[3] =	access.GetParameter("@EndStateID",DbType.Int32,dr["EndStateID"]);
			this.sqlParameters[4] =	access.GetParameter("@StateComments",DbType.String,dr["StateComments"]);
			this.sqlParameters[5] =	access.GetParameter("@DefaultOwnerID",DbType.Int32,dr["DefaultOwnerID"]);
			this.sqlParameters[6] =	access.GetParameter("@DefaultTransitionID",DbType.Int32,dr["DefaultTransitionID"]);
			this.sqlParameters[7] =	access.GetParameter("@StateStatus",DbType.Int32,dr["StateStatus"]);
			this.sqlParameters[8] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			this.sqlParameters[9] =	access.GetParameter("@WorkflowID",DbType.Int32,dr["WorkflowID"]);
			this.sqlParameters[10] =access.GetParameter("@StateID",DbType.Int32,dr["StateID"]);

			WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID"],(int)dr["WorkflowID"],true);
		}
		
		/// <summary>
		/// Deleting a record in table `WorkflowStateTypes`
		/// </summary>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowStateTypes ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[3];
			// Original values are read because a Deleted DataRow throws on access to its Current
			// version; they also match the key as stored if it was edited before the deletion.
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,dr["WorkflowID",DataRowVersion.Original]);
			this.sqlParameters[2] =	access.GetParameter("@StateID",DbType.Int32,dr["StateID",DataRowVersion.Original]);

			// The cache flag is taken from the same Original key values as the parameters.
			WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID",DataRowVersion.Original],(int)dr["WorkflowID",DataRowVersion.Original],true);
		}

		/// <summary>
		/// Deleting a record in table `WorkflowStateTypes`
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID,int WorkflowID,int StateID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowStateTypes ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[3];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
			this.sqlParameters[2] =	access.GetParameter("@StateID",DbType.Int32,StateID);

			WorkflowCacheManager.SetWorkflowExpired(ProjectID,WorkflowID,true);
		}

		/// <summary>
		/// Removes every state of one workflow; that workflow's cache entry is flagged even when no
		/// row matched.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID,int WorkflowID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowStateTypes ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);

			WorkflowCacheManager.SetWorkflowExpired(ProjectID,WorkflowID,true);
		}

		/// <summary>
		/// Removes every state of the project, across all of its workflows.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowStateTypes ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);

			// This call flags by project alone, which matches the project-wide delete; the other
			// overloads pass a WorkflowID as well.
			WorkflowCacheManager.SetWorkflowExpired(ProjectID,true);
		}


		/// <summary>
		/// Retrieving a set of records in table `WorkflowStateTypes`
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID,int StateID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowStateTypes ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[3];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
			this.sqlParameters[2] =	access.GetParameter("@StateID",DbType.Int32,StateID);
		}

		/// <summary>
		/// Returns every state of one workflow; with StateID left out, zero or more rows can match.
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowStateTypes ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
		}

		/// <summary>
		/// Returns the states of all workflows in the project.
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowStateTypes ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
		}

        public void SelectCloseRecord(DBAccess access, int ProjectID)
        {
            //sqlCommand Generation
            this.sqlCommand.Append("Select * from WorkflowStateTypes ");
            // The literal 1 is compared in SQL rather than bound as a parameter, so rows whose
            // StateStatus is NULL or any other number are left out. Only ProjectID narrows the
            // rest, so states from every workflow of the project can be returned.
            this.sqlCommand.Append(" where ProjectID=@ProjectID AND StateStatus = 1");

            //sqlParameters Generation
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }


        /// <summary>
        /// Copies all states of the template project into the new project in one statement and
        /// keeps WorkflowID and StateID as they are, so the copied states carry the same numbering
        /// as the template.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            //sqlCommand Generation
            this.sqlCommand.Append("INSERT INTO WorkflowStateTypes(ProjectID,WorkflowID,StateID,StateName ");
            this.sqlCommand.Append(",StateType,BeginStateID,EndStateID,StateComments,DefaultOwnerID,DefaultTransitionID,StateStatus) ");
            // Only ProjectID is swapped: a template state with WorkflowID 2 and StateID 5 becomes
            // WorkflowID 2 and StateID 5 under newProjectID. BeginStateID, EndStateID,
            // DefaultOwnerID and DefaultTransitionID are copied verbatim.
            this.sqlCommand.Append("(SELECT @newProjectID,WorkflowID,StateID,StateName,StateType,BeginStateID,EndStateID,StateComments ");
            this.sqlCommand.Append(",DefaultOwnerID,DefaultTransitionID,StateStatus ");
            this.sqlCommand.Append("FROM WorkflowStateTypes WHERE ProjectID = @templateProjectID) ");

            //sqlParameters Generation
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            this.sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
		/// <summary>
		/// Table name handed to BaseAccess; the SQL strings above spell it out separately, so a
		/// rename must change both.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "WorkflowStateTypes";
			}
		}
	}
}
