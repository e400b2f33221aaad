/*
 * Loads and saves one project's settings, project record and progress status types as DataSets.
 * Each Load method creates a collection and a DBAccess, has one access object build its SELECT,
 * queues it, and returns the DataSet from ExecuteDataSet. Each Save method first checks that the
 * DataSet holds the expected table by name and returns false if it does not. It then turns each
 * changed row into one queued access object according to its RowState and runs the queue with
 * ExecuteNonQuery. Any failure during execution becomes a false result.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.SalesIncidentView.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Project.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesIncidentView
{
    public class SalesIncidentLogic : BaseLogic
    {
        public DataSet LoadProjectSetList(int projectID)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            // In the code shown, db is used only to create parameters through the access methods;
            // it is never handed to the collection.
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access;

            // The cast is needed because access is declared as BaseAccess, which does not expose
            // SelectRecord.
            access = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            // Runs every queued access; here there is only the one select.
            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        public DataSet LoadProject(int projectID)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access;

            access = new ProjectIncidentAccess();
            ((ProjectIncidentAccess)access).SelectProject(db, projectID);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        public DataSet LoadProgressStatus(int projectID)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access;

            access = new ProgressStatusTypesAccess();
            ((ProgressStatusTypesAccess)access).SelectProgressStatusTypes(db, projectID);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        public bool SaveProject(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // The Project table is found by name. If it is absent, the method returns false before
            // any statement is built or run.
            if (ds.Tables.Contains("Project"))
            {
                SaveProjectTable(collection, db, ds.Tables["Project"]);
            }
            else
                return false;

            // Any exception from execution is swallowed and reported as false, so the caller gets
            // no detail about the cause.
            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool SaveProjectSetList(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // Same flow as SaveProject, but for the ProjectSettingList table.
            if (ds.Tables.Contains("ProjectSettingList"))
            {
                SaveProSetListTable(collection, db, ds.Tables["ProjectSettingList"]);
            }
            else
                return false;

            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool SaveProgressStatus(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // Same flow, for the ProgressStatusTypes table.
            if (ds.Tables.Contains("ProgressStatusTypes"))
            {
                SaveProgressStatusTable(collection, db, ds.Tables["ProgressStatusTypes"]);
            }
            else
                return false;

            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A fresh access object is made for each row, because each statement needs its own SQL
        /// buffer. Rows that are Unchanged or Detached match no case and queue nothing. For
        /// example, one Added, one Modified and two Unchanged rows queue two statements. Deleted
        /// rows are still present in dt.Rows until AcceptChanges is called, which is why they can
        /// be queued here.
        /// </summary>
        private void SaveProgressStatusTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                ProgressStatusTypesAccess access = new ProgressStatusTypesAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        access.AddProgressStatusTypes(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        access.UpdateProgressStatusTypes(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        access.DeleteProgressStatusTypes(db, dr);
                        collection.Add(access);
                        break;
                }
            }
        }

        /// <summary>
        /// Follows the same per-row RowState dispatch as above, using the ProjectSettingListAccess
        /// record methods.
        /// </summary>
        private void SaveProSetListTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                ProjectSettingListAccess access = new ProjectSettingListAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        access.AddRecord(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        access.UpdateRecord(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        access.DeleteRecord(db, dr);
                        collection.Add(access);
                        break;
                }
            }
        }

        /// <summary>
        /// Only Modified rows are handled, so Added or Deleted rows in the Project table queue
        /// nothing and are not written.
        /// </summary>
        private void SaveProjectTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                ProjectIncidentAccess access = new ProjectIncidentAccess();
                switch (dr.RowState)
                {
						case DataRowState.Modified:
						access.UpdateProject(db, dr);
						collection.Add(access);
						break;
                }
            }
        }
    }
}
