/*
 * Builds the SQL that reads, inserts, updates, deletes and copies rows of WorkflowTransitionTypes.
 * Each row is a named move from CurrentStateID to NextStateID inside one workflow of one project.
 * The delete and select overloads narrow their scope from a whole project, to one workflow, to a
 * single transition as more IDs are given. Statements are appended to the inherited sqlCommand,
 * with parameters in the inherited sqlParameters. WorkflowCacheManager.SetWorkflowExpired is
 * called as soon as the SQL is built, before the caller runs it.
 */
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
    /// <summary>
    /// Builds SQL for workflow transitions keyed by project, workflow and transition; every change
    /// except copy also marks the cached workflow as expired.
    /// </summary>
    internal class WorkflowTransitionTypesAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "WorkflowTransitionTypes"; }
        }

        /// <summary>
        /// An insert expires the workflow cache, like update and delete, so a new transition
        /// shows once that workflow is reloaded.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("insert into WorkflowTransitionTypes(ProjectID,WorkflowID,TransitionID,TransitionName,CurrentStateID,NextStateID) ");
            sqlCommand.Append(" values(@ProjectID,@WorkflowID,@TransitionID,@TransitionName,@CurrentStateID,@NextStateID)");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID"]);
            sqlParameters[3] = access.GetParameter("@TransitionName", DbType.String, dr["TransitionName"]);
            sqlParameters[4] = access.GetParameter("@CurrentStateID", DbType.Int32, dr["CurrentStateID"]);
            sqlParameters[5] = access.GetParameter("@NextStateID", DbType.Int32, dr["NextStateID"]);
            // The IDs are unboxed with (int), which throws InvalidCastException if the column
            // holds DBNull or a value that is not a boxed Int32. Both keys must therefore be set
            // in the row before the insert is built.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID"], (int)dr["WorkflowID"], true);
        }
        /// <summary>
        /// Rewrites the name and both states of one transition. The three key columns are read from
        /// the row's current values and are not changed.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("update WorkflowTransitionTypes set TransitionName=@TransitionName,CurrentStateID=@CurrentStateID,NextStateID=@NextStateID ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@TransitionName", DbType.String, dr["TransitionName"]);
            sqlParameters[1] = access.GetParameter("@CurrentStateID", DbType.Int32, dr["CurrentStateID"]);
            sqlParameters[2] = access.GetParameter("@NextStateID", DbType.Int32, dr["NextStateID"]);
            sqlParameters[3] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[4] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[5] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID"]);

            // The cache is marked expired at build time, not after the update runs, so it is
            // expired even when the command later fails or is never executed.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID"], (int)dr["WorkflowID"], true);

        }
        /// <summary>
        /// Removes the transition that a deleted DataRow stood for. The keys are read from the
        /// Original version because a deleted row throws when its current values are accessed. The
        /// cache call reads the same Original values for the same reason.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("delete from WorkflowTransitionTypes ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID ");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID", DataRowVersion.Original]);

            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID", DataRowVersion.Original], (int)dr["WorkflowID", DataRowVersion.Original], true);
        }
        /// <summary>
        /// Deletes one transition by explicit IDs. A trio that matches no row deletes nothing but
        /// still expires that workflow's cache.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID,int WorkflowID,int TransitionID)
        {
            sqlCommand.Append("delete from WorkflowTransitionTypes ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID ");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, TransitionID);
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);


        }
        /// <summary>
        /// Removes all transitions of one workflow and expires that workflow's cache entry.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            sqlCommand.Append("delete from WorkflowTransitionTypes ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);

        }
        /// <summary>
        /// Removes every transition in the project. The two-argument SetWorkflowExpired overload is
        /// used here because no single workflow is named.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("delete from WorkflowTransitionTypes ");
            sqlCommand.Append(" where ProjectID=@ProjectID ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);

        }
        
        /// <summary>
        /// The select overloads return all columns, filtered by project, workflow and transition,
        /// by project and workflow, or by project alone. None of them touches the cache.
        /// </summary>
        public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID,int TransitionID)
        {
            sqlCommand.Append("Select * from WorkflowTransitionTypes ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID ");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, TransitionID);
        }
        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            sqlCommand.Append("Select * from WorkflowTransitionTypes ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
        }
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("Select * from WorkflowTransitionTypes ");
            sqlCommand.Append(" where ProjectID=@ProjectID ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Clones all transitions of the template project into the new project in one INSERT ...
        /// SELECT, keeping WorkflowID, TransitionID, name and states and replacing only ProjectID.
        /// For example, template row (1, 2, 5) copied with newProjectID 7 becomes (7, 2, 5). A
        /// template with no transitions inserts nothing, and no cache entry is expired here.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO WorkflowTransitionTypes (ProjectID,WorkflowID,TransitionID ");
            sqlCommand.Append(",TransitionName,CurrentStateID,NextStateID) (SELECT @newProjectID,WorkflowID ");
            sqlCommand.Append(",TransitionID,TransitionName,CurrentStateID,NextStateID ");
            sqlCommand.Append("FROM WorkflowTransitionTypes WHERE ProjectID = @templateProjectID) ");
            // Callers pass templateProjectID before newProjectID, the reverse of the array order
            // here. Swapping the two arguments copies in the opposite direction.
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
    }
}
