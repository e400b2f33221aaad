/*
 * Builds the SQL text and parameters for reading, inserting, updating, deleting and copying rows
 * of the TaskStatus table, keyed by ProjectID and TaskStatusID. Each method appends to the
 * inherited command text and replaces the parameter array without running anything; the object is
 * then added to a BaseAccessCollection, which executes it. Because text is appended while the
 * parameters are replaced, calling two builders on one instance would join their SQL but keep only
 * the second parameter array.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Task.Access
{
    public class TaskStatusAccess : BaseAccess
    {
        public void GetTaskStatus(DBAccess access, int projectID)
        {
            sqlCommand.Append("select * from TaskStatus where projectid = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }

        public void InsertTaskStatus(DBAccess access, DataRow row)
        {
            sqlCommand.Append("INSERT INTO TaskStatus(ProjectID ,TaskStatusID ,StatusName ,IfClosed,StatusRank)");
            sqlCommand.Append("VALUES (@ProjectID,@TaskStatusID ,@StatusName ,@IfClosed,@StatusRank)");
            
            sqlParameters = new IDataParameter[5];
            // Values come from the row's current version, so the row must contain all five columns
            // or the indexer throws.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, row["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@TaskStatusID", DbType.Int32, row["TaskStatusID"]);
            sqlParameters[2] = access.GetParameter("@StatusName", DbType.String, row["StatusName"]);
            sqlParameters[3] = access.GetParameter("@IfClosed", DbType.Int32, row["IfClosed"]);
            sqlParameters[4] = access.GetParameter("@StatusRank", DbType.Int32, row["StatusRank"]);
        }

        /// <summary>
        /// The WHERE clause uses the same current-version key values that SET writes, so the
        /// statement reaches a stored row only if ProjectID and TaskStatusID are unchanged in the
        /// row; the key assignments in SET then leave the key as it was.
        /// </summary>
        public void UpdateTaskStatus(DBAccess access, DataRow row)
        {
            sqlCommand.Append("UPDATE TaskStatus SET ProjectID = @ProjectID,TaskStatusID = @TaskStatusID ");
            sqlCommand.Append(",StatusName = @StatusName ,IfClosed = @IfClosed ,StatusRank = @StatusRank ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND TaskStatusID = @TaskStatusID");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, row["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@TaskStatusID", DbType.Int32, row["TaskStatusID"]);
            sqlParameters[2] = access.GetParameter("@StatusName", DbType.String, row["StatusName"]);
            sqlParameters[3] = access.GetParameter("@IfClosed", DbType.Int32, row["IfClosed"]);
            sqlParameters[4] = access.GetParameter("@StatusRank", DbType.Int32, row["StatusRank"]);
        }

        public void DeleteTaskStatus(DBAccess access, DataRow row)
        {
            sqlCommand.Append("DELETE FROM TaskStatus ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and TaskStatusID = @TaskStatusID");

            sqlParameters = new IDataParameter[2];
            // Original versions are read because a DataRow marked Deleted throws on any access to
            // its current values.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, row["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@TaskStatusID", DbType.Int32, row["TaskStatusID", DataRowVersion.Original]);
        }

        /// <summary>
        /// Copies every status of the template project into the new project in a single INSERT ...
        /// SELECT, keeping TaskStatusID, name, closed flag and rank; a template with no statuses
        /// inserts nothing.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO TaskStatus(ProjectID,TaskStatusID,StatusName,IfClosed,StatusRank) ");
            sqlCommand.Append("(SELECT @newProjectID,TaskStatusID,StatusName,IfClosed ,StatusRank ");
            sqlCommand.Append("FROM TaskStatus WHERE ProjectID = @templateProjectID)  ");
            

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
        #region override

        protected override string TableName
        {
            get { return "TaskStatus"; }
        }

        #endregion
    }
}
