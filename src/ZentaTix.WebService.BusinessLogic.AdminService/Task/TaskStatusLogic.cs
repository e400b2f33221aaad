/*
 * Loads and saves a project's task statuses through TaskStatusAccess statements queued in a
 * BaseAccessCollection, and queues template copies of task status and task settings for a new
 * project. Each public save method needs a table named TaskStatus in the DataSet. It builds one
 * fresh access object per statement, so each object holds a single statement, and then executes
 * the collection. A missing table or any exception from execution ends in false, while errors
 * raised while building the statements propagate. SaveTaskStatus works from row states; the
 * insert, delete and update methods each act on a single row.
 */
using System;
using System.Collections.Generic;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;
using ZentaTix.WebService.BusinessLogic.AdminService.Task.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Task
{
    public class TaskStatusLogic : BaseLogic
    {
        int projectID;             

        public DataSet LoadTaskStatus(int projectID)
        {
            this.projectID = projectID;
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            TaskStatusAccess access = new TaskStatusAccess();

            access.GetTaskStatus(db, projectID);
            accessCollecion.Add(access);
            DataSet ds = accessCollecion.ExecuteDataSet();

            return ds;
        }


        /// <summary>
        /// Returns false without touching the database when the TaskStatus table is missing.
        /// Otherwise every pending change in that table goes through one ExecuteNonQuery call, and
        /// any exception becomes false.
        /// </summary>
        public bool SaveTaskStatus(DataSet ds)
        {
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("TaskStatus"))
                SaveNewTaskStatus(accessCollecion, db, ds.Tables["TaskStatus"]);
            else
                return false;

            try
            {
                accessCollecion.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void SaveNewTaskStatus(BaseAccessCollection collection, DBAccess db,
            DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                TaskStatusAccess access = new TaskStatusAccess();

                // Only Added, Modified and Deleted rows produce a statement; Unchanged and
                // Detached rows are skipped.
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // A new ID from IDGenerator is written into column index 1 before the
                        // insert is built, so the statement carries it. The row keeps this ID even
                        // if execution fails later.
                        int ID = IDGenerator.GetID("TaskStatus");
                        dr[1] = ID;
                        access.InsertTaskStatus(db, dr);
                        collection.Add(access);
                        break;

                    case DataRowState.Modified:
                        access.UpdateTaskStatus(db, dr);
                        collection.Add(access);
                        break;

                    case DataRowState.Deleted:
                        access.DeleteTaskStatus(db, dr);
                        collection.Add(access);
                        break;
                }
            }
        }

        public bool InsertTaskStatus(DataSet ds)
        {
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("TaskStatus"))
                InsertStatusToDB(accessCollecion, db, ds.Tables["TaskStatus"]);
            else
                return false;

            try
            {
                accessCollecion.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts only the last row of the table, as given, with no ID generated here. An empty
        /// table makes index -1 throw, which happens before the try in InsertTaskStatus.
        /// </summary>
        private void InsertStatusToDB(BaseAccessCollection collection, DBAccess db,
            DataTable dt)
        {
            DataRow dr = dt.Rows[dt.Rows.Count - 1];
            TaskStatusAccess access = new TaskStatusAccess();

            access.InsertTaskStatus(db, dr);
            collection.Add(access);
        }

        public bool DeleteTaskStatus(DataSet ds)
        {
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("TaskStatus"))
                DeleteTaskStatusToWeb(accessCollecion, db, ds.Tables["TaskStatus"]);
            else
                return false;

            try
            {
                accessCollecion.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Acts on the first row only; an empty table throws before anything is executed.
        /// </summary>
        private void DeleteTaskStatusToWeb(BaseAccessCollection collection, DBAccess db,
            DataTable dt)
        {
            DataRow dr = dt.Rows[0];
            TaskStatusAccess access = new TaskStatusAccess();

            access.DeleteTaskStatus(db, dr);
            collection.Add(access);
        }

        public bool UpdateTaskStatus(DataSet ds)
        {
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("TaskStatus"))
                UpdatePriorityToWeb(accessCollecion, db, ds.Tables["TaskStatus"]);
            else
                return false;

            try
            {
                accessCollecion.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same single-row rule as the delete path: only row 0 is updated, and an empty
        /// table throws.
        /// </summary>
        private void UpdatePriorityToWeb(BaseAccessCollection collection, DBAccess db,
            DataTable dt)
        {
            DataRow dr = dt.Rows[0];
            TaskStatusAccess access = new TaskStatusAccess();

            access.UpdateTaskStatus(db, dr);
            collection.Add(access);
        }      

        /// <summary>
        /// Queues two copy statements, task status first and then task settings, into a list the
        /// caller owns; nothing is executed here. Each statement is skipped when the list already
        /// holds an object of the same type, so a second call on the same list adds nothing. For
        /// example, a list that already holds one TaskStatusAccess receives only the
        /// TaskSettingsAccess.
        /// </summary>
        public void CopyTaskStatus(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access = new TaskStatusAccess();
            (access as TaskStatusAccess).CopyRecord(db, templateProjectID, newProjectID);

            bool exists = check(accessCollecion, access);

            if (!exists)
                accessCollecion.Add(access);

            access = new TaskSettingsAccess();
            (access as TaskSettingsAccess).CopyRecord(db, templateProjectID, newProjectID);

            exists = check(accessCollecion, access);

            if (!exists)
                accessCollecion.Add(access);
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass instance does not count as a match. Only the
        /// presence of the type matters, not the statement or project IDs the object holds.
        /// </summary>
        private bool check(List<BaseAccess> accessCollection, BaseAccess access)
        {
            foreach (BaseAccess TStask in accessCollection)
            {
                if (TStask.GetType() == access.GetType())
                {
                    return true;
                }
            }

            return false;
        }
    }
}
