/*
 * Builds parameterized SQL for the TaskPriority rows of a project. Each method appends its
 * statement text to the inherited sqlCommand and replaces sqlParameters with a new array, but runs
 * nothing itself. The DBAccess argument is used only to create the parameters, and the command is
 * run later by whatever code reads both fields. Insert and update read the DataRow's current
 * values, delete reads its original ones, and CopyRecord clones one project's priorities into
 * another in a single statement.
 */
#region usings

using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

#endregion

namespace ZentaTix.WebService.BusinessLogic.AdminService.Task.Access
{
	// Class for TaskPriority Access
	public class TaskPriorityAccess : BaseAccess
	{
		#region Base Abstract Property

		///Base Abstract Property
		///Table Name
		///TaskPriority
		protected override string TableName
		{
			get { return "TaskPriority"; }
		}

		#endregion

		/// <summary>
		/// Matches on projectid only, so the select returns every priority of that project, or an
		/// empty result for a project with none.
		/// </summary>
		public void GetTaskPriority(DBAccess access, int projectID)
		{
			sqlCommand.Append("select * from TaskPriority where projectid = @ProjectID");
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
		}
        /// <summary>
        /// Inserts Row
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void InsertTaskPriority(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("INSERT INTO TaskPriority (ProjectID,TaskPriorityID,PriorityName,PriorityRank)");
			sqlCommand.Append("VALUES(@ProjectID, @TaskPriorityID,@PriorityName ,@PriorityRank)");

			sqlParameters = new IDataParameter[4];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@TaskPriorityID", DbType.Int32, dr["TaskPriorityID"]);
			sqlParameters[2] = access.GetParameter("@PriorityName", DbType.String, dr["PriorityName"]);
			sqlParameters[3] = access.GetParameter("@PriorityRank", DbType.Int32, dr["PriorityRank"]);
		}
        /// <summary>
        /// Updates Row
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateTaskPriority(DBAccess access, DataRow dr)
		{
			// The key columns appear in both SET and WHERE with the same current values, so they
			// are set to what they already hold. If a key was edited in the DataRow, the WHERE
			// looks for the new key and leaves the stored row under the old key unchanged.
			sqlCommand.Append("UPDATE TaskPriority SET ProjectID = @ProjectID,TaskPriorityID = @TaskPriorityID");
			sqlCommand.Append(" ,PriorityName = @PriorityName,PriorityRank = @PriorityRank WHERE ProjectID = @ProjectID AND TaskPriorityID = @TaskPriorityID");

			sqlParameters = new IDataParameter[4];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@TaskPriorityID", DbType.Int32, dr["TaskPriorityID"]);
			sqlParameters[2] = access.GetParameter("@PriorityName", DbType.String, dr["PriorityName"]);
			sqlParameters[3] = access.GetParameter("@PriorityRank", DbType.Int32, dr["PriorityRank"]);
		}

        /// <summary>
        /// Deletes Rows
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteTaskPriority(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("DELETE FROM TaskPriority WHERE PROJECTID = @ProjectID AND TaskPriorityID = @TaskPriorityID");

			sqlParameters = new IDataParameter[2];
			// Original versions are read because a DataRow marked Deleted throws when its current
			// values are accessed. They also still name the stored row if the key was edited
			// before deletion.
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@TaskPriorityID", DbType.Int32, dr["TaskPriorityID", DataRowVersion.Original]);
		}
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            //insert Priority from template to newProjectID
            sqlCommand.Append("INSERT INTO TaskPriority(ProjectID,TaskPriorityID,PriorityName,PriorityRank) ");
            // The new project ID is selected as a constant, so every template row is copied with
            // its ID, name and rank unchanged. For example, template 5 with three priorities
            // yields three rows under project 9.
            sqlCommand.Append("(SELECT @newProjectID,TaskPriorityID,PriorityName,PriorityRank ");
            sqlCommand.Append(" FROM TaskPriority WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
         }
	}
}
