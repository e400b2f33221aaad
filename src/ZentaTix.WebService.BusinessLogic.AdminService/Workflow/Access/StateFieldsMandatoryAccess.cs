/*
 * Builds SQL for the links between a project's workflow states and fields, keyed by ProjectID,
 * WorkflowID, StateID and FieldID. It can insert one link, delete at four scopes, select at three
 * scopes, and copy a template project's links to a new project. Each method appends to the
 * inherited command text and replaces the parameter array, and the caller executes the statement
 * later. Each delete method also calls WorkflowCacheManager.SetWorkflowExpired while it builds the
 * command, so the cache is marked expired before the delete has run. Insert, select and copy leave
 * the cache alone.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
    internal class StateFieldsMandatoryAccess : BaseAccess
    {
        /// <summary>
        /// Writes one link from the four IDs in dr's current values, each bound as Int32.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            this.sqlCommand.Append("insert into StateFieldsMandatory(ProjectID,WorkflowID,StateID,FieldID) ");
            this.sqlCommand.Append(" values(@ProjectID,@WorkflowID,@StateID,@FieldID)");
            this.sqlParameters = new IDataParameter[4];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            this.sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID"]);
            this.sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
        }

        /// <summary>
        /// Matches on all four columns, so only the one link the row was loaded as is removed.
        /// Original values are used so that a row already marked Deleted can be passed; an Added
        /// row has no original version and throws.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            this.sqlCommand.Append("delete from StateFieldsMandatory ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID and FieldID=@FieldID");
            this.sqlParameters = new IDataParameter[4];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            this.sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID", DataRowVersion.Original]);
            this.sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID", DataRowVersion.Original]);
            this.sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID", DataRowVersion.Original]);

            // Expires only this row's workflow within its project. The casts need the key columns
            // to hold Int32 values.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID", DataRowVersion.Original], (int)dr["WorkflowID", DataRowVersion.Original], true);
        }

        /// <summary>
        /// Removes every field link of one state. The cache is expired for the whole project, not
        /// only for this workflow.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID, int StateID)
        {
            this.sqlCommand.Append("delete from StateFieldsMandatory ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID ");
            this.sqlParameters = new IDataParameter[3];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            this.sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            this.sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
        }

        /// <summary>
        /// Removes all links of one workflow and expires only that workflow.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            this.sqlCommand.Append("delete from StateFieldsMandatory ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            this.sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
        }

        /// <summary>
        /// Removes every link of the project and expires the project's workflow cache.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            this.sqlCommand.Append("delete from StateFieldsMandatory ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID");
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
        }

        /// <summary>
        /// The three SelectRecord overloads narrow the match from project to workflow to state.
        /// Each returns all columns with no ORDER BY.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            this.sqlCommand.Append("select * from StateFieldsMandatory ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID");
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            this.sqlCommand.Append("select *  from StateFieldsMandatory ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            this.sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID, int StateID)
        {
            this.sqlCommand.Append("select *  from StateFieldsMandatory ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");
            this.sqlParameters = new IDataParameter[3];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            this.sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            this.sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);
        }

        /// <summary>
        /// Copies each link of the template project and replaces only ProjectID. For example,
        /// template 5 with links (workflow 1, state 2, field 10) and (1, 2, 11) gives project 9
        /// those same two links. A template with no links inserts nothing.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            this.sqlCommand.Append("INSERT INTO StateFieldsMandatory(ProjectID,WorkflowID,StateID,FieldID) ");
            this.sqlCommand.Append("(SELECT @newProjectID,WorkflowID,StateID,FieldID ");
            this.sqlCommand.Append("FROM StateFieldsMandatory WHERE ProjectID = @templateProjectID) ");

            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            this.sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        protected override string TableName
        {
            get { return "StateFieldsMandatory"; }
        }
    }
}
