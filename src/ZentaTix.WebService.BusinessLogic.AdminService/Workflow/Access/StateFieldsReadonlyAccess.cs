/*
 * Holds the SQL for StateFieldsReadonly, which links a project, workflow and state to a field. The
 * DeleteRecord overloads narrow the match as more keys are given, going from all of a project's
 * rows down to a single row. SelectRecord works the same way with one, two or three keys. Every
 * delete overload marks the cached workflow, or the whole project, as expired through
 * WorkflowCacheManager while the statement is being prepared. AddRecord and CopyRecord do not
 * touch the cache.
 */
using System;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
    internal class StateFieldsReadonlyAccess : BaseAccess
    {
        /// <summary>
        /// Inserts one link built from the row's current values. Unlike the deletes, it does not
        /// call WorkflowCacheManager.
        /// </summary>
        public void AddRecord(DBAccess access,DataRow dr)
        {
            this.sqlCommand.Append("insert into StateFieldsReadonly(ProjectID,WorkflowID,StateID,FieldID) ");
            this.sqlCommand.Append(" values(@ProjectID,@WorkflowID,@StateID,@FieldID)");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID"]);
            sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
        }

        /// <summary>
        /// Removes exactly one link, matched on all four key columns read from the row's original
        /// values, which can still be read after the row is deleted.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            this.sqlCommand.Append("delete from StateFieldsReadonly ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID and FieldID=@FieldID");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID", DataRowVersion.Original]);
            // The cache is marked expired when the statement is built, before it runs, so a failed
            // or never-executed delete still leaves the workflow marked expired. The (int) casts
            // need the original values to be boxed Int32, or they throw InvalidCastException.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID", DataRowVersion.Original], (int)dr["WorkflowID", DataRowVersion.Original], true);            
        }

        /// <summary>
        /// Removes every read-only field of one state in one workflow; for example, ProjectID 4,
        /// WorkflowID 2 and StateID 7 delete all field rows of that state.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID,int WorkflowID,int StateID)
        {
            this.sqlCommand.Append("delete from StateFieldsReadonly ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);            
        }

        /// <summary>
        /// Widens the match to every state of one workflow, and expires that single workflow in the
        /// cache.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            this.sqlCommand.Append("delete from StateFieldsReadonly ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
        }

        /// <summary>
        /// Removes every row of the project, so it calls the two-argument SetWorkflowExpired
        /// overload, which takes no workflow ID and covers the whole project.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            this.sqlCommand.Append("delete from StateFieldsReadonly ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
        }

        /// <summary>
        /// Returns all read-only field rows of one project, across all of its workflows and states.
        /// </summary>
        public void SelectRecord(DBAccess access,int ProjectID)
        {
            this.sqlCommand.Append("select * from StateFieldsReadonly ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Narrows the select to one workflow of the project.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            this.sqlCommand.Append("select *  from StateFieldsReadonly ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
        }

        /// <summary>
        /// Narrows further to a single state, giving the field IDs that are read-only in that
        /// state.
        /// </summary>
        public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID,int StateID)
        {
            this.sqlCommand.Append("select *  from StateFieldsReadonly ");
            this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID ");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@StateID",DbType.Int32,StateID);
        }

        /// <summary>
        /// Copies every read-only field row of the template project under the new project ID.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            this.sqlCommand.Append("INSERT INTO StateFieldsReadonly(ProjectID,WorkflowID,StateID,FieldID) ");
            this.sqlCommand.Append("(SELECT @newProjectID,WorkflowID,StateID,FieldID ");
            this.sqlCommand.Append("FROM StateFieldsReadonly WHERE ProjectID = @templateProjectID) ");

            // @newProjectID appears in the SELECT list, so each copied row keeps its WorkflowID,
            // StateID and FieldID but takes the new project ID. For example, five rows under
            // template 3 become five more rows under project 9, and the template rows stay
            // unchanged.
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            this.sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        protected override string TableName
        {
            get { return "StateFieldsReadonly"; }
        }
    }
}
