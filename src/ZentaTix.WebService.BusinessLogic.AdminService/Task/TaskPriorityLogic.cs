/*
 * Loads a project's task priorities and tasks, and writes edited priority rows back to the
 * database. Each public method creates a new BaseAccessCollection and DBAccess, adds one or more
 * access objects that hold prepared SQL, and then executes the collection. The save, insert,
 * update and delete methods return false when the DataSet has no "TaskPriority" table or when
 * execution throws, and true otherwise. The copy methods only queue their copy statements in a
 * list that the caller supplies, and they run nothing themselves.
 */
using System;
using System.Data;
using System.Collections.Generic;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.Task.Access;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Task
{
    public class TaskPriorityLogic : BaseLogic
    {
        private int projectID;

        #region LoadTaskPriority
        /// <summary>
        /// Select the TaskPriority according to the projectID
        /// </summary>
        public DataSet LoadTaskPriority(int projectID)
        {
            // Stored on the instance; neither load method reads it back.
            this.projectID = projectID;

            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            TaskPriorityAccess access = new TaskPriorityAccess();
            access.GetTaskPriority(db, projectID);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();
            return ds;
        }

        public DataSet LoadTask(int projectID)
        {
            this.projectID = projectID;

            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            TaskAccess access = new TaskAccess();
            access.SelectRecord(db, projectID);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();
            return ds;
        }
        #endregion

        #region Save TaskPriority Changed

        /// <summary>
        /// Turns every pending change in the "TaskPriority" table into its own statement and runs
        /// them together in one ExecuteNonQuery call. Any exception during execution is swallowed
        /// and reported only as false.
        /// </summary>
        public bool SaveTaskPriority(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("TaskPriority"))
            {
                this.SaveNewTaskPriority(collection, db, ds.Tables["TaskPriority"]);
            }
            else
            {
                return false;
            }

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
        /// Picks the statement from each row's RowState. Unchanged and Detached rows fall through
        /// to default and add nothing, so a table with no pending changes queues no statements.
        /// </summary>
        private void SaveNewTaskPriority(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                TaskPriorityAccess access = new TaskPriorityAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // A new row gets its ID here, not from the client. The ID is written into
                        // column index 1 before InsertTaskPriority reads the row, so the statement
                        // uses it. Because the DataRow itself changes, the caller's DataSet also
                        // holds the new ID afterwards.
                        int priorityID = IDGenerator.GetID("PriorityStatus");
                        dr[1] = priorityID;
                        access.InsertTaskPriority(db, dr);
                        collection.Add(access);
                        break;

                    case DataRowState.Modified:
                        access.UpdateTaskPriority(db, dr);
                        collection.Add(access);
                        break;

                    case DataRowState.Deleted:
                        access.DeleteTaskPriority(db, dr);
                        collection.Add(access);
                        break;

                    default: break;
                }
            }
        }
        #endregion

        #region Insert TaskPriority
        /// <summary>
        /// Insert TaskPriority
        /// </summary>
        public bool InsertTaskPriority(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("TaskPriority"))
                InsertPriorityToDB(collection, db, ds.Tables["TaskPriority"]);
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

        private void InsertPriorityToDB(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Only the last row of the table is inserted, whatever its RowState. On an empty table
            // the index is -1 and the indexer throws here, before the try block, so the exception
            // reaches the caller instead of returning false.
            DataRow dr = dt.Rows[dt.Rows.Count - 1];

            TaskPriorityAccess access = new TaskPriorityAccess();
            access.InsertTaskPriority(db, dr);
            collection.Add(access);
        }
        #endregion

        #region Update TaskPriority
        /// <summary>
        /// Update TaskPriority
        /// </summary>
        public bool UpdateTaskPriority(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("TaskPriority"))
                UpdatePriorityToDB(collection, db, ds.Tables["TaskPriority"]);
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

        private void UpdatePriorityToDB(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Only the first row is used. For example, with three modified rows, just Rows[0] is
            // updated and the other two are ignored.
            DataRow dr = dt.Rows[0];

            TaskPriorityAccess access = new TaskPriorityAccess();
            access.UpdateTaskPriority(db, dr);
            collection.Add(access);
        }

        #endregion

        #region Delete TaskPriority
        public bool DeleteTaskPriority(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("TaskPriority"))
                DeleteTaskPriorityToTable(collection, db, ds.Tables["TaskPriority"]);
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

        private void DeleteTaskPriorityToTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Like the update path, only the first row is sent to DeleteTaskPriority, so the
            // caller is expected to pass a table holding just the row to remove.
            DataRow dr = dt.Rows[0];

            TaskPriorityAccess access = new TaskPriorityAccess();
            access.DeleteTaskPriority(db, dr);
            collection.Add(access);
        }
        #endregion

        #region CopyTaskPriority
        /// <summary>
        /// Queues a copy of the template project's priorities under the new project ID. The access
        /// is added only if the list has no TaskPriorityAccess yet, so a second call with other
        /// project IDs is dropped and the first one's SQL stays.
        /// </summary>
        public void CopyTaskPriority(System.Collections.Generic.List<ZentaTix.WebService.Framework.DataUtility.BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess dbAccess = DBAccess.CreateInstance();
            BaseAccess access = new TaskPriorityAccess();
            ((TaskPriorityAccess)access).CopyRecord(dbAccess, templateProjectID, newProjectID);
            if (!this.check(accessCollecion, access))
                accessCollecion.Add(access);
        }
        #endregion

        #region CopyTask
        /// <summary>
        /// Same pattern as CopyTaskPriority, but for tasks. It shares the check method, so only one
        /// TaskAccess can enter the list.
        /// </summary>
        public void CopyTask(System.Collections.Generic.List<ZentaTix.WebService.Framework.DataUtility.BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess dbAccess = DBAccess.CreateInstance();
            BaseAccess access = new TaskAccess();
            ((TaskAccess)access).CopyRecord(dbAccess, templateProjectID, newProjectID);
            if (!this.check(accessCollecion, access))
                accessCollecion.Add(access);
        }
        #endregion

        /// <summary>
        /// Compares exact runtime types, not references or SQL. Any item of the same class counts
        /// as a duplicate, and a subclass does not count as a match.
        /// </summary>
        private bool check(System.Collections.Generic.List<ZentaTix.WebService.Framework.DataUtility.BaseAccess> accessCollection, BaseAccess access)
        {
            foreach (BaseAccess item in accessCollection)
            {
                if (item.GetType() == access.GetType())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
