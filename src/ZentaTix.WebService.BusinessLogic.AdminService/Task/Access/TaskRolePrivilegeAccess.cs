/*
 * Assembles SQL for TaskRolePrivileges, which holds one row of task permissions per project and
 * role: creating, editing, deleting, accessing protected tasks, assigning workflow and defining
 * access control. Reads go by project, or by project and role. Writes bind all eight columns from
 * a DataRow, and deletes bind the original key. CopyRecord seeds a new project with the template
 * project's role privileges. Each method appends to sqlCommand and assigns sqlParameters without
 * running anything.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;


namespace ZentaTix.WebService.BusinessLogic.AdminService.Task.Access
{
    public class TaskRolePrivilegeAccess : BaseAccess
    {

        /// <summary>
        /// Lists the privilege rows of every role in one project.
        /// </summary>
        public void GetTaskRolePrivilege(DBAccess access, int projectID)
        {
            sqlCommand.Append("select * from TaskRolePrivileges where projectid = @ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// Adds RoleID to the filter, giving the privileges of a single role in the project.
        /// </summary>
        public void GetTaskRolePrivilege(DBAccess access, int projectID, int roleID)
        {
            sqlCommand.Append("select * from TaskRolePrivileges where projectid = @ProjectID and roleID = @RoleID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, roleID);
        }

        /// <summary>
        /// All eight columns, key included, come from the row's current values. The parameter array
        /// mirrors the placeholder order in the VALUES list.
        /// </summary>
        public void InsertTaskRolePrivileges(DBAccess access, DataRow row)
        {
            sqlCommand.Append("INSERT INTO TaskRolePrivileges(ProjectID ,RoleID ,CanCreateTask ,CanEditTask,CanDeleteTask,CanAccessProtectedTask,CanAssignWorkflow,CanDefineAccessControl )");
            sqlCommand.Append("VALUES (@ProjectID,@RoleID,@CanCreateTask ,@CanEditTask ,@CanDeleteTask,@CanAccessProtectedTask,@CanAssignWorkflow,@CanDefineAccessControl)");

            sqlParameters = new IDataParameter[8];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, row["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, row["RoleID"]);
            sqlParameters[2] = access.GetParameter("@CanCreateTask", DbType.String, row["CanCreateTask"]);
            sqlParameters[3] = access.GetParameter("@CanEditTask", DbType.Int32, row["CanEditTask"]);
            sqlParameters[4] = access.GetParameter("@CanDeleteTask", DbType.Int32, row["CanDeleteTask"]);
            sqlParameters[5] = access.GetParameter("@CanAccessProtectedTask", DbType.Int32, row["CanAccessProtectedTask"]);
            sqlParameters[6] = access.GetParameter("@CanAssignWorkflow", DbType.Int32, row["CanAssignWorkflow"]);
            sqlParameters[7] = access.GetParameter("@CanDefineAccessControl", DbType.Int32, row["CanDefineAccessControl"]);

        }

        /// <summary>
        /// ProjectID and RoleID are bound from the current row values and used in both SET and
        /// WHERE. They are written back with the same value they are matched on, so the row's key
        /// stays the same and only the six privilege columns can change.
        /// </summary>
        public void UpdateTaskRolePrivileges(DBAccess access, DataRow row)
        {
            sqlCommand.Append("UPDATE TaskRolePrivileges SET ProjectID = @ProjectID,RoleID = @RoleID ");
            sqlCommand.Append(",CanCreateTask = @CanCreateTask ,CanEditTask = @CanEditTask ,CanDeleteTask = @CanDeleteTask,CanAccessProtectedTask = @CanAccessProtectedTask,CanAssignWorkflow = @CanAssignWorkflow,CanDefineAccessControl = @CanDefineAccessControl  WHERE ProjectID = @ProjectID AND RoleID = @RoleID");

            sqlParameters = new IDataParameter[8];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, row["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, row["RoleID"]);
            sqlParameters[2] = access.GetParameter("@CanCreateTask", DbType.String, row["CanCreateTask"]);
            sqlParameters[3] = access.GetParameter("@CanEditTask", DbType.Int32, row["CanEditTask"]);
            sqlParameters[4] = access.GetParameter("@CanDeleteTask", DbType.Int32, row["CanDeleteTask"]);
            sqlParameters[5] = access.GetParameter("@CanAccessProtectedTask", DbType.Int32, row["CanAccessProtectedTask"]);
            sqlParameters[6] = access.GetParameter("@CanAssignWorkflow", DbType.Int32, row["CanAssignWorkflow"]);
            sqlParameters[7] = access.GetParameter("@CanDefineAccessControl", DbType.Int32, row["CanDefineAccessControl"]);

        }

        /// <summary>
        /// A deleted DataRow only exposes DataRowVersion.Original, so the key is read from there.
        /// The statement removes that one role's privileges in that project.
        /// </summary>
        public void DeleteTaskRolePrivileges(DBAccess access, DataRow row)
        {
            sqlCommand.Append("DELETE FROM TaskRolePrivileges  WHERE ProjectID = @ProjectID and RoleID = @RoleID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, row["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, row["RoleID", DataRowVersion.Original]);
        }

        /// <summary>
        /// Clones the template's privilege rows into newProjectID, keeping each RoleID and flag as
        /// is. For example, if template 2 grants privileges to roles 10 and 11, project 7 gets rows
        /// for roles 10 and 11 with identical flags. A role absent from the template gets no row.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO TaskRolePrivileges(ProjectID,RoleID,CanCreateTask,CanEditTask,CanDeleteTask,CanAccessProtectedTask,CanAssignWorkflow,CanDefineAccessControl) ");
            sqlCommand.Append("(SELECT @newProjectID,RoleID,CanCreateTask,CanEditTask,CanDeleteTask,CanAccessProtectedTask,CanAssignWorkflow,CanDefineAccessControl ");
            sqlCommand.Append("FROM TaskRolePrivileges WHERE ProjectID = @templateProjectID)  ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        /// <summary>
        /// Table name handed to BaseAccess; it is the same table every query here uses.
        /// </summary>
        protected override string TableName
        {
            get { return "TaskRolePrivileges"; }
        }

        internal void InsertTaskStatus(DBAccess db, DataRow dr)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
