/*
 * Builds the SQL for the TransitionFieldsInvisible table, which links a project, workflow and
 * transition to field IDs. Adds and selects only prepare text and parameters. Every delete
 * overload also marks the affected workflow cache expired through WorkflowCacheManager as soon as
 * the statement is built, before any collection executes it, so the expiry happens even if the
 * delete later fails or never runs. Deletes and selects come in overloads that narrow from project
 * to workflow to transition, and the row-based delete matches a single field.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
    /// <summary>
    /// Declared without an access modifier, so only code in this assembly can use it.
    /// </summary>
    class TransitionFieldsInvisibleAccess : BaseAccess
    {
        /// <summary>
        /// Inserts one hidden-field link from the row's current values; unlike the deletes, it
        /// leaves the workflow cache as it is.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("insert into TransitionFieldsInvisible(ProjectID,WorkflowID,TransitionID,FieldID) ");
            sqlCommand.Append(" values(@ProjectID,@WorkflowID,@TransitionID,@FieldID)");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID"]);
            sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("delete from TransitionFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID and FieldID=@FieldID");

            sqlParameters = new IDataParameter[4];
            // Original versions are used so the method works on rows already marked Deleted, whose
            // current values cannot be read.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID", DataRowVersion.Original]);

            // The (int) casts unbox the original values, so ProjectID and WorkflowID must hold
            // Int32; any other type or DBNull throws InvalidCastException while the statement is
            // being built.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID",DataRowVersion.Original], (int)dr["WorkflowID",DataRowVersion.Original],true);
        }

        /// <summary>
        /// From narrowest to widest, this overload clears every field of one transition, the next
        /// clears every transition of a workflow, and the last clears a whole project.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID, int TransitionID)
        {
            sqlCommand.Append("delete from TransitionFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, TransitionID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
        }

        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            sqlCommand.Append("delete from TransitionFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID,true);
        }

        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("delete from TransitionFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);

            // Uses the project-wide expiry overload, since no single workflow is named.
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
        }

        /// <summary>
        /// The three SelectRecord overloads filter by the same keys as the matching deletes and
        /// leave the cache alone.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select * from TransitionFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            sqlCommand.Append("select *  from TransitionFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID, int TransitionID)
        {
            sqlCommand.Append("select *  from TransitionFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, TransitionID);
        }

        /// <summary>
        /// Copies every hidden-field link of the template project to the new project with
        /// WorkflowID, TransitionID and FieldID kept as they are; unlike the deletes, it marks no
        /// cache entry expired.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO TransitionFieldsInvisible(ProjectID,WorkflowID,TransitionID,FieldID) ");
            sqlCommand.Append("(SELECT @newProjectID,WorkflowID,TransitionID,FieldID ");
            sqlCommand.Append("FROM TransitionFieldsInvisible WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        #region override

        protected override string TableName
        {
            get { return "TransitionFieldsInvisible"; }
        }

        #endregion
    }
}
