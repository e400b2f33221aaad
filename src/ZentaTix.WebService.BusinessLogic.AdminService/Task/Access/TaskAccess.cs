/*
 * Builds SQL statements against the Task table and leaves them in the inherited sqlCommand buffer
 * and sqlParameters array for other code to run. There are two reads filtered by project, a
 * single-row insert fed from a DataRow, and a bulk copy of one project's tasks into another. Each
 * method appends its text to whatever sqlCommand already holds and replaces sqlParameters with a
 * new array sized to the placeholders it uses. The names and order of the parameters must match
 * the placeholders in the text built just above them.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Task.Access
{
	public class TaskAccess:BaseAccess
	{
		protected override string TableName
		{
			get { return "Task"; }
		}

        /// <summary>
        /// Returns every task of the project whatever its type, and adds SubProjectID to the
        /// columns, so callers can group tasks under sub-projects.
        /// </summary>
        public void SelectRecordSubProjectID(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select ProjectID, TaskID, TaskTitle,ParentID,SubProjectID from Task where ProjectID = @ProjectID");            
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Unlike the method above, this one keeps only rows with tasktype 0 and leaves out
        /// SubProjectID.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select ProjectID, TaskID, TaskTitle,ParentID from Task where ProjectID = @ProjectID and tasktype=0 ");            
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// The row must carry all 35 named columns, because the DataRow indexer throws on a missing
        /// column name. The column list in the text and the parameter array below must stay in the
        /// same order and count, so a new column needs an edit in both places.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(" INSERT INTO Task ");
            sqlCommand.Append(" (ProjectID,TaskID,TaskType,TaskTitle,TaskDescription,ParentID,StatusID,PriorityID,PercentComplete,StartDate ");
            sqlCommand.Append(" ,EndDate,DueDate,DeliverDate,CreatedByPerson,DateCreated,ModifiedByPerson,DateModified,DateClosed,DisplayOrder ");
            sqlCommand.Append(" ,LockedByPerson,DateLocked,CrntLogItemID,NotesInheritanceOption,NotesEnforcedByParentID,DueDateInheritanceOption ");
            sqlCommand.Append(" ,DueDateEnforcedByParentID,DeliverDateInheritanceOption,DeliverDateEnforcedByParentID,TeamMemberOption ");
            sqlCommand.Append(" ,TeamMemberInheritanceOption,TeamMemberEnforcedByParentID,TeamMemberAccessOption,TMAccessInheritanceOption ");
            sqlCommand.Append(" ,TMAccessEnforcedByParentID,UserID) VALUES(@ProjectID,@TaskID,@TaskType,@TaskTitle,@TaskDescription,@ParentID ");
            sqlCommand.Append(" ,@StatusID,@PriorityID,@PercentComplete,@StartDate,@EndDate,@DueDate,@DeliverDate,@CreatedByPerson,@DateCreated ");
            sqlCommand.Append(" ,@ModifiedByPerson,@DateModified,@DateClosed,@DisplayOrder,@LockedByPerson,@DateLocked,@CrntLogItemID,@NotesInheritanceOption ");
            sqlCommand.Append(" ,@NotesEnforcedByParentID,@DueDateInheritanceOption,@DueDateEnforcedByParentID,@DeliverDateInheritanceOption ");
            sqlCommand.Append(" ,@DeliverDateEnforcedByParentID,@TeamMemberOption,@TeamMemberInheritanceOption,@TeamMemberEnforcedByParentID,@TeamMemberAccessOption ");
            sqlCommand.Append(" ,@TMAccessInheritanceOption,@TMAccessEnforcedByParentID ");
            sqlCommand.Append(" ,@UserID) ");          
          
            // Index i holds the parameter for the i-th column of the insert, from 0 for ProjectID
            // to 34 for UserID, so the array length must equal the number of columns listed.
            sqlParameters = new IDataParameter[35];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@TaskID", DbType.Int32, dr["TaskID"]);
            sqlParameters[2] = access.GetParameter("@TaskType", DbType.Int32, dr["TaskType"]);
            sqlParameters[3] = access.GetParameter("@TaskTitle", DbType.String, dr["TaskTitle"]);
            sqlParameters[4] = access.GetParameter("@TaskDescription", DbType.String, dr["TaskDescription"]);
            sqlParameters[5] = access.GetParameter("@ParentID", DbType.Int32, dr["ParentID"]);
            sqlParameters[6] = access.GetParameter("@StatusID", DbType.Int32, dr["StatusID"]);
            sqlParameters[7] = access.GetParameter("@PriorityID", DbType.Int32, dr["PriorityID"]);
            sqlParameters[8] = access.GetParameter("@PercentComplete", DbType.Int32, dr["PercentComplete"]);
            sqlParameters[9] = access.GetParameter("@StartDate", DbType.DateTime, dr["StartDate"]);
            sqlParameters[10] = access.GetParameter("@EndDate", DbType.DateTime, dr["EndDate"]);
            sqlParameters[11] = access.GetParameter("@DueDate", DbType.DateTime, dr["DueDate"]);
            sqlParameters[12] = access.GetParameter("@DeliverDate", DbType.DateTime, dr["DeliverDate"]);
            sqlParameters[13] = access.GetParameter("@CreatedByPerson", DbType.Int32, dr["CreatedByPerson"]);
            sqlParameters[14] = access.GetParameter("@DateCreated", DbType.DateTime, dr["DateCreated"]);
            sqlParameters[15] = access.GetParameter("@ModifiedByPerson", DbType.Int32, dr["ModifiedByPerson"]);
            sqlParameters[16] = access.GetParameter("@DateModified", DbType.DateTime, dr["DateModified"]);
            sqlParameters[17] = access.GetParameter("@DateClosed", DbType.DateTime, dr["DateClosed"]);
            sqlParameters[18] = access.GetParameter("@DisplayOrder", DbType.Int32, dr["DisplayOrder"]);
            sqlParameters[19] = access.GetParameter("@LockedByPerson", DbType.Int32, dr["LockedByPerson"]);
            sqlParameters[20] = access.GetParameter("@DateLocked", DbType.DateTime, dr["DateLocked"]);
            sqlParameters[21] = access.GetParameter("@CrntLogItemID", DbType.Int32, dr["CrntLogItemID"]);
            sqlParameters[22] = access.GetParameter("@NotesInheritanceOption", DbType.Int32, dr["NotesInheritanceOption"]);
            sqlParameters[23] = access.GetParameter("@NotesEnforcedByParentID", DbType.Int32, dr["NotesEnforcedByParentID"]);
            sqlParameters[24] = access.GetParameter("@DueDateInheritanceOption", DbType.Int32, dr["DueDateInheritanceOption"]);
            sqlParameters[25] = access.GetParameter("@DueDateEnforcedByParentID", DbType.Int32, dr["DueDateEnforcedByParentID"]);
            sqlParameters[26] = access.GetParameter("@DeliverDateInheritanceOption", DbType.Int32, dr["DeliverDateInheritanceOption"]);
            sqlParameters[27] = access.GetParameter("@DeliverDateEnforcedByParentID", DbType.Int32, dr["DeliverDateEnforcedByParentID"]);
            sqlParameters[28] = access.GetParameter("@TeamMemberOption", DbType.Int32, dr["TeamMemberOption"]);
            sqlParameters[29] = access.GetParameter("@TeamMemberInheritanceOption", DbType.Int32, dr["TeamMemberInheritanceOption"]);
            sqlParameters[30] = access.GetParameter("@TeamMemberEnforcedByParentID", DbType.Int32, dr["TeamMemberEnforcedByParentID"]);
            sqlParameters[31] = access.GetParameter("@TeamMemberAccessOption", DbType.Int32, dr["TeamMemberAccessOption"]);
            sqlParameters[32] = access.GetParameter("@TMAccessInheritanceOption", DbType.Int32, dr["TMAccessInheritanceOption"]);
            sqlParameters[33] = access.GetParameter("@TMAccessEnforcedByParentID", DbType.Int32, dr["TMAccessEnforcedByParentID"]);
            sqlParameters[34] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);

        }

        /// <summary>
        /// Copies every task row of the template project into the new project in a single INSERT
        /// ... SELECT. TaskID and ParentID are kept unchanged, so the tree of tasks keeps the same
        /// ids and links under the new ProjectID. For example, template 5 with task 2 under task 1
        /// gives project 9 the rows (9,1) and (9,2) with ParentID 1.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO Task(ProjectID,TaskID,TaskTitle,TaskDescription,ParentID,StatusID ");
            sqlCommand.Append(",PriorityID,PercentComplete,StartDate,EndDate,DueDate,DeliverDate,CreatedByPerson ");
            // The 17 target columns line up one-to-one with the 17 select expressions. StartDate,
            // EndDate, DueDate, DeliverDate, DateCreated, DateModified and DateClosed all take
            // @Now. Columns not named here, such as TaskType, get no value from this statement.
            sqlCommand.Append(",DateCreated,DateModified,DateClosed,DisplayOrder)(SELECT @newProjectID,TaskID ");
            sqlCommand.Append(",TaskTitle,TaskDescription,ParentID,StatusID,PriorityID,PercentComplete,@Now ");
            sqlCommand.Append(",@Now,@Now,@Now,CreatedByPerson,@Now,@Now,@Now ");
            sqlCommand.Append(",DisplayOrder  FROM Task WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
            // DateTime.Now is read once, when the method is called, so every copied row shares one
            // local timestamp no matter when the statement is run.
            sqlParameters[2] = access.GetParameter("@Now", DbType.DateTime,DateTime.Now );
        }
	}
}
