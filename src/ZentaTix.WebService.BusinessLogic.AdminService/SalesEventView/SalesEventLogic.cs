/*
 * Reads and writes a project's event configuration as DataSets. The two Load methods create one
 * DBAccess and one BaseAccessCollection. They queue a series of access objects, each given a
 * select call keyed by the project ID, and return the DataSet that the collection's ExecuteDataSet
 * produces. The two Save methods require a fixed set of named tables in the incoming DataSet. Each
 * table goes to a per-table helper that turns changed rows into add, update or delete operations,
 * all queued on one collection and run together by ExecuteNonQuery only after every required table
 * has been found and queued.
 */
using System;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access;
namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView
{
    /// <summary>
    /// Holds no fields, so every call builds its own DBAccess and collection, and calls share no
    /// state inside this class.
    /// </summary>
    public class SalesEventLogic : BaseLogic
    {
        #region ////Load Data first time ：


        /// <summary>
        /// Gathers the UI-field settings for one project. Ten access objects, from UIFields to
        /// EventApplicableSubmitters, get a select with the same db and projectID and are added to
        /// the collection in the order written.
        /// </summary>
        public DataSet LoadUIFields(int projectID)
        {
 
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            //get UIFields
            BaseAccess item = new UIFieldsAccess();
            (item as UIFieldsAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get Asset OP Templates
            item = new AssetOPTemplatesAccess();
            (item as AssetOPTemplatesAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get Incident Template
            item = new IncidentTemplateAccess();
            (item as IncidentTemplateAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get Who Can Delete Event
            item = new EventWhoCanDeleteAccess();
            (item as EventWhoCanDeleteAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get Who Can Edit Event
            item = new EventWhoCanEditAccess();
            (item as EventWhoCanEditAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get IncidentTmpltAssetApplicable

            item = new IncidentTmpltAssetApplicableAccess();
            (item as IncidentTmpltAssetApplicableAccess).SelectRecord(db, projectID);
            collection.Add(item);


            //get AccountTypes
            item = new AccountTypesAccess();
            (item as AccountTypesAccess).SelectAccountTypes(db,projectID);
            collection.Add(item);


            //get AssetCategoryTypes
            item = new AssetCategoryAccess();
            (item as AssetCategoryAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get CustomerType
            item = new CustomerTypeAccess();
            (item as CustomerTypeAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get EventApplicableSubmitters
            item = new EventApplicableSubmittersAccess();
            (item as EventApplicableSubmittersAccess).SelectRecord(db, projectID);
            collection.Add(item);

            // The collection is executed once, after all ten items are queued, and its DataSet is
            // returned unchanged.
            DataSet result = collection.ExecuteDataSet();

            return result;
        }

        /// <summary>
        /// Gathers the workflow configuration for one project. Thirteen access objects are queued
        /// with the same db and projectID, including IncidentTemplate and CustomerType, which
        /// LoadUIFields also loads.
        /// </summary>
        public DataSet LoadWorkFlow(int projectID)
        {

            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            //get ProgressStatusTypes
            BaseAccess item = new ProgressStatusTypesAccess();
            (item as ProgressStatusTypesAccess).SelectProgressStatusTypesList(db,projectID);
            collection.Add(item);

            //get ProjectSettings
            item = new ProjectSettingAccess();
            (item as ProjectSettingAccess).SelectRecord(db,projectID);
            collection.Add(item);

            //get IncidentTemplate
            item = new IncidentTemplateAccess();
            (item as IncidentTemplateAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get EventAutoCreate
            item = new EventAutoCreateAccess();
            (item as EventAutoCreateAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get CustomerType
            item = new CustomerTypeAccess();
            (item as CustomerTypeAccess).SelectRecord(db,projectID);
            collection.Add(item);

            //get QueryCondition
            item = new QueryConditionAccess();
            (item as QueryConditionAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get OriginTypes
            item = new OriginTypesAccess();
            (item as OriginTypesAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get TargetReleaseTypes
            item = new TargetReleaseTypesAccess();
            (item as TargetReleaseTypesAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get VersionTypes
            item = new VersionTypesAccess();
            (item as VersionTypesAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get PriorityTypes
            item = new PriorityTypesAccess();
            (item as PriorityTypesAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get BugTypes
            item = new BugTypesAccess();
            (item as BugTypesAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get PlatformTypes
            item = new PlatformTypesAccess();
            (item as PlatformTypesAccess).SelectRecord(db, projectID);
            collection.Add(item);

            //get EventApplicableState
            item = new EventApplicableStateAccess();
            (item as EventApplicableStateAccess).SelectRecord(db, projectID);
            collection.Add(item);


            // As in LoadUIFields, the collection runs once, after every item is queued.
            DataSet result = collection.ExecuteDataSet();

            return result;
        }

        #endregion

        #region //// Save data:


        /// <summary>
        /// Writes back six tables of UI-field settings and reports a missing table or a failed
        /// batch as false. Tables are checked and queued in a fixed order: UIFields,
        /// EventWhoCanDelete, EventWhoCanEdit, IncidentTemplate, IncidentTmpltAssetApplicable,
        /// EventApplicableSubmitters. Other tables that LoadUIFields returns, such as
        /// AssetOPTemplates or AccountTypes, are not looked at. Only ExecuteNonQuery sits inside
        /// the try, so an exception from a helper, or a null ds, still propagates to the caller.
        /// </summary>
        public bool SaveUIFields(DataSet ds)
        {

            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            //Save UIFields
            if (ds.Tables.Contains("UIFields"))
            {
                SaveUIFieldsTable(collection, db, ds.Tables["UIFields"]);
            }
            else
            {
                // A missing table ends the save before anything runs, and items already queued for
                // earlier tables are dropped with the local collection.
                return false;
            }
            //Save EventWhoCanDelete
            if (ds.Tables.Contains("EventWhoCanDelete"))
            {
                SaveEventWhoCanDeleteTable(collection, db, ds.Tables["EventWhoCanDelete"]);
            }
            else
            {
                return false;
            }
            //Save EventWhoCanEdit
            if (ds.Tables.Contains("EventWhoCanEdit"))
            {
                SaveEventWhoCanEditTable(collection, db, ds.Tables["EventWhoCanEdit"]);
            }
            else
            {
                return false;
            }
            
            //Save IncidentTemplate
            if (ds.Tables.Contains("IncidentTemplate"))
            {
                SaveIncidentTemplateTable(collection, db, ds.Tables["IncidentTemplate"]);
            }
            else
            {
                return false;
            }
            //Save IncidentTmpltAssetApplicable
            if (ds.Tables.Contains("IncidentTmpltAssetApplicable"))
            {
                SaveIncidentTmpltAssetApplicableTable(collection, db, ds.Tables["IncidentTmpltAssetApplicable"]);
            }
            else
            {
                return false;
            }

            //Save EventApplicableSubmitters
            if (ds.Tables.Contains("EventApplicableSubmitters"))
            {
                SaveEventApplicableSubmittersTable(collection, db, ds.Tables["EventApplicableSubmitters"]);
            }
            else
            {
                // Example: a DataSet holding every table but EventApplicableSubmitters queues the
                // first five tables' changes, reaches this line and returns false with nothing
                // written.
                return false;
            }
                // Any exception from the batch is swallowed and turned into false, so the caller
                // gets no detail on which row or table failed.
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
        /// Writes back workflow settings from four required tables, checked in the order
        /// ProjectSettings, EventAutoCreate, EventApplicableState, QueryCondition. The lookup
        /// tables that LoadWorkFlow also returns are not saved here.
        /// </summary>
        public bool SaveWorkFlow(DataSet ds)
        {

            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();


            //Save ProjectSettings
            if (ds.Tables.Contains("ProjectSettings"))
            {
                // The table is looked up as ProjectSettings while the access class and helper use
                // the singular ProjectSetting. The caller's DataSet must use exactly the name
                // checked here.
                SaveProjectSettingTable(collection, db, ds.Tables["ProjectSettings"]);
            }
            else
            {
                return false;
            }

            //Save EventAutoCreate
            if (ds.Tables.Contains("EventAutoCreate"))
            {
                SaveEventAutoCreateTable(collection, db, ds.Tables["EventAutoCreate"]);
            }
            else
            {
                return false;
            }


            //Save EventApplicableState
            if (ds.Tables.Contains("EventApplicableState"))
            {
                SaveEventApplicableStateTable(collection, db, ds.Tables["EventApplicableState"]);
            }
            else
            {
                return false;
            }

            //Save QueryCondition
            if (ds.Tables.Contains("QueryCondition"))
            {
                SaveQueryCoditionTable(collection, db, ds.Tables["QueryCondition"]);
            }
            else
            {
                return false;
            }

            // As in SaveUIFields, returns true only when ExecuteNonQuery finishes without an
            // exception.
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
        /// Queues an insert for each Added row and an update for each Modified row. Deleted,
        /// Unchanged and Detached rows fall through the switch and produce no item, so removing a
        /// row from this table is not written back.
        /// </summary>
        private void SaveUIFieldsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // DataTable.Rows still holds rows marked Deleted until AcceptChanges, which is how the
            // delete branches in the other helpers see them. Nothing in this class calls
            // AcceptChanges, so the caller's DataSet keeps its row states after a save.
            foreach (DataRow row in dt.Rows)
            {
                // A new access object is made per row, so each queued item gets one row's call.
                // Example: three rows, one Added, one Modified and one Unchanged, queue two items.
                UIFieldsAccess item = new UIFieldsAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }

        /// <summary>
        /// Same pattern as SaveUIFieldsTable plus a Deleted branch, so added, edited and removed
        /// EventWhoCanDelete rows are all queued.
        /// </summary>
        private void SaveEventWhoCanDeleteTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                EventWhoCanDeleteAccess item = new EventWhoCanDeleteAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                    // A Deleted row is passed to DeleteRecord as it is; reading its values is left
                    // to the access class.
                    case DataRowState.Deleted:
                        item.DeleteRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }
        /// <summary>
        /// Mirrors SaveEventWhoCanDeleteTable for EventWhoCanEdit rows, with all three row states
        /// handled.
        /// </summary>
        private void SaveEventWhoCanEditTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                EventWhoCanEditAccess item = new EventWhoCanEditAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Deleted:
                        item.DeleteRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }
        /// <summary>
        /// Handles Added, Modified and Deleted IncidentTemplate rows the same way. Queued items
        /// follow the row order of the table.
        /// </summary>
        private void SaveIncidentTemplateTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                IncidentTemplateAccess item = new IncidentTemplateAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Deleted:
                        item.DeleteRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }
        /// <summary>
        /// Same three-state pattern for IncidentTmpltAssetApplicable rows.
        /// </summary>
        private void SaveIncidentTmpltAssetApplicableTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                IncidentTmpltAssetApplicableAccess item = new IncidentTmpltAssetApplicableAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Deleted:
                        item.DeleteRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }
        /// <summary>
        /// Same three-state pattern for EventApplicableSubmitters rows, the last table SaveUIFields
        /// queues.
        /// </summary>
        private void SaveEventApplicableSubmittersTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                EventApplicableSubmittersAccess item = new EventApplicableSubmittersAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Deleted:
                        item.DeleteRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }
        /// <summary>
        /// Like SaveUIFieldsTable, handles only Added and Modified rows. A Deleted ProjectSettings
        /// row is skipped and queues nothing.
        /// </summary>
        private void SaveProjectSettingTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                ProjectSettingAccess item = new ProjectSettingAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }
        /// <summary>
        /// Three-state pattern for EventAutoCreate rows, which SaveWorkFlow queues after the
        /// project-setting items.
        /// </summary>
        private void SaveEventAutoCreateTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                EventAutoCreateAccess item = new EventAutoCreateAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Deleted:
                        item.DeleteRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }
        /// <summary>
        /// Three-state pattern for QueryCondition rows. SaveWorkFlow calls it last, so these items
        /// end the batch.
        /// </summary>
        private void SaveQueryCoditionTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                QueryConditionAccess item = new QueryConditionAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Deleted:
                        item.DeleteRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }

        /// <summary>
        /// Three-state pattern for EventApplicableState rows, queued between EventAutoCreate and
        /// QueryCondition in SaveWorkFlow.
        /// </summary>
        private void SaveEventApplicableStateTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                EventApplicableStateAccess item = new EventApplicableStateAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.AddRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Modified:
                        item.UpdateRecord(db, row);
                        collection.Add(item);
                        break;
                    case DataRowState.Deleted:
                        item.DeleteRecord(db, row);
                        collection.Add(item);
                        break;
                }
            }
        }

        #endregion
    }
}
