/*
 * Loads and saves task role privileges by turning DataSet rows into TaskRolePrivilegeAccess
 * statements, queuing them on a BaseAccessCollection and running the batch. Every save entry point
 * needs a table named TaskRolePrivileges. Each returns false when that table is absent or when
 * execution throws, and the exception itself is discarded. SaveTaskRolePrivileges applies every
 * changed row according to its RowState, while the insert, delete and update entry points each act
 * on one row. CopyTaskRolePrivileges instead adds to a list owned by the caller and runs nothing
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Data;


using ZentaTix.WebService.BusinessLogic.AdminService.Task.Access;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.Task
{
    public class TaskRolePrivilegeLogic : BaseLogic
    {
        /// <summary>
        /// m_ProjectID and m_RoleID record the arguments of the last LoadTaskRolePrivilege call.
        /// </summary>
        int m_ProjectID;
        int m_RoleID;

        public DataSet LoadTaskRolePrivilege(int projectID,int roleID)
        {
            m_ProjectID = projectID;
            m_RoleID = roleID;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            TaskRolePrivilegeAccess access = new TaskRolePrivilegeAccess();
            // A roleID above zero selects one role's privileges, while zero or a negative value
            // uses the project-wide overload.
            if (roleID > 0)
            {
                access.GetTaskRolePrivilege(db, projectID, roleID);
            }
            else
            {
                access.GetTaskRolePrivilege(db, projectID);
            }
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        // for update
        public bool SaveTaskRolePrivileges(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // Without the TaskRolePrivileges table nothing is queued, and false is returned before
            // any database work.
            if (ds.Tables.Contains("TaskRolePrivileges"))
            {
                SaveNewTaskRolePrivileges(collection, db, ds.Tables["TaskRolePrivileges"]);
            }
            else
                return false;


            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        private void SaveNewTaskRolePrivileges(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                TaskRolePrivilegeAccess access = new TaskRolePrivilegeAccess();
                // Unchanged and Detached rows match no case and are skipped, so only rows changed
                // since the last AcceptChanges produce statements. Each changed row gets its own
                // access object. For example, a table with two added rows and one deleted row
                // queues three statements.
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        access.InsertTaskRolePrivileges(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        access.UpdateTaskRolePrivileges(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        access.DeleteTaskRolePrivileges(db, dr);
                        collection.Add(access);
                        break;

                }//switch
            }//foreach
        }

        // for insert;
        public bool InsertTaskRolePrivileges(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("TaskRolePrivileges"))
                InsertRolePrivilegeToDB(collection, db, ds.Tables["TaskRolePrivileges"]);
            else
                return false;

            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Only the last row is inserted, so a table of five rows inserts the row at index 4. An
        /// empty table makes the index -1, which throws here, before the try block in
        /// InsertTaskRolePrivileges, so the caller gets the exception instead of false.
        /// </summary>
        private void InsertRolePrivilegeToDB(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Using last row which is loaded in cache;
            DataRow dr = dt.Rows[dt.Rows.Count - 1];

            TaskRolePrivilegeAccess access = new TaskRolePrivilegeAccess();
            access.InsertTaskRolePrivileges(db, dr);
            collection.Add(access);


        }

        //for delete
        public bool DeleteTaskRolePrivileges(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("TaskRolePrivileges"))
                DeleteTaskRolePrivilegeToWeb(collection, db, ds.Tables["TaskRolePrivileges"]);
            else
                return false;

            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void DeleteTaskRolePrivilegeToWeb(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Only the first row is deleted and any further rows are ignored. An empty table
            // throws here, before the try block in DeleteTaskRolePrivileges.
            DataRow dr = dt.Rows[0];

            TaskRolePrivilegeAccess access = new TaskRolePrivilegeAccess();
            access.DeleteTaskRolePrivileges(db, dr);
            collection.Add(access);


        }

        //For Update
        public bool UpdateTaskRolePrivileges(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("TaskRolePrivileges"))
                UpdatePriorityToWeb(collection, db, ds.Tables["TaskRolePrivileges"]);
            else
                return false;

            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void UpdatePriorityToWeb(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Only the first row is updated. As with the delete path, an empty table throws here
            // rather than returning false.
            DataRow dr = dt.Rows[0];

            TaskRolePrivilegeAccess access = new TaskRolePrivilegeAccess();
            access.UpdateTaskRolePrivileges(db, dr);
            collection.Add(access);


        }

        /// <summary>
        /// Builds a copy statement for the privileges of the template project and adds it to the
        /// shared list unless an access of the same type is already there. Repeated calls therefore
        /// contribute at most one TaskRolePrivilegeAccess. The statement is built even when it is
        /// then dropped.
        /// </summary>
        public void CopyTaskRolePrivileges(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new TaskRolePrivilegeAccess();
            ((TaskRolePrivilegeAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!(check(accessCollecion, access)))
                accessCollecion.Add(access);
        }

        /// <summary>
        /// Returns true when the list already holds an object of exactly the same runtime type, so
        /// a subclass counts as different. An empty list returns false.
        /// </summary>
        private bool check(List<BaseAccess> accessCollection, BaseAccess access)
        {
            foreach (BaseAccess tempAccess in accessCollection)
            {
                if (tempAccess.GetType() == access.GetType())
                {
                    return true;
                }
            }
            return false;
        }
    }//public class
}//namespace
