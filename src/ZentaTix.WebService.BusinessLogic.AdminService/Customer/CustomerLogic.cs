/*
 * Loads and saves a project's customer-related lookup tables as DataSets. Each load method creates
 * one DBAccess and prepares a select for each lookup on an access object for the project. It adds
 * those objects to a BaseAccessCollection and returns the DataSet built by ExecuteDataSet. Each
 * save method checks that every table it needs is present by exact name. It then turns every
 * added, modified or deleted row into its own queued access object and runs the whole collection
 * with one ExecuteNonQuery call, reporting any missing table or thrown exception as false.
 */
using System;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Customer
{
    public class CustomerLogic : BaseLogic
    {
        /// <summary>
        /// Adds selects for the project's UI fields, business type names and project setting, in
        /// that order, to one collection and returns the DataSet that the collection builds.
        /// </summary>
        public DataSet LoadCustomerandBusinessTypeNameandProjectSetting(int projectID)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            // The same DBAccess instance is passed to every access object added in this call.
            DBAccess db = DBAccess.CreateInstance();

            // The variable is typed as BaseAccess so it can be reused, so each call to the typed
            // select method needs a cast first.
            BaseAccess ba = new CustomerUIFieldsAccess();
            (ba as CustomerUIFieldsAccess).SelectRecord(db, projectID);
            bac.Add(ba);

            ba = new BusinessTypeNamesAccess();
            (ba as BusinessTypeNamesAccess).SelectRecord(db, projectID);
            bac.Add(ba);

            ba = new ProjectSettingAccess();
            (ba as ProjectSettingAccess).SelectRecord(db, projectID);
            bac.Add(ba);

            DataSet ds = bac.ExecuteDataSet();
            return ds;
        }

        /// <summary>
        /// Adds selects for customer types, company types, lifecycle statuses and contact types to
        /// one collection for the project. Three of the access classes use suffixed method names in
        /// place of SelectRecord.
        /// </summary>
        public DataSet LoadCustomerType(int projectID)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();

            BaseAccess ba = new CustomerTypeAccess();
            (ba as CustomerTypeAccess).SelectRecord(db, projectID);
            bac.Add(ba);

            ba = new CompanyTypesAccess();
            (ba as CompanyTypesAccess).SelectRecordCompanyTypes(db, projectID);
            bac.Add(ba);

            ba = new LifecycleStatusAccess();
            (ba as LifecycleStatusAccess).SelectRecordLifecycleStatus(db, projectID);
            bac.Add(ba);

            ba = new ContactTypeAccess();
            (ba as ContactTypeAccess).SelectRecordContactType(db, projectID);
            bac.Add(ba);

            DataSet ds = bac.ExecuteDataSet();
            return ds;
        }

        /// <summary>
        /// Needs the tables "ContactType", "CustomerTypers", "CompanyTypes" and "LifecycleStatus",
        /// with names matched exactly. Their changes are queued in that order and written with one
        /// ExecuteNonQuery call. Returns true only when that call returns without throwing.
        /// </summary>
        public bool SaveCustomerType(DataSet ds)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();

            // If a table is missing, the method returns false before ExecuteNonQuery. Rows already
            // queued from earlier tables are dropped with the local collection.
            if (ds.Tables.Contains("ContactType"))
            {
                SaveContactTypeTable(bac, db, ds.Tables["ContactType"]);
            }
            else
            {
                return false;
            }
            if (ds.Tables.Contains("CustomerTypers"))
            {
                SaveCustomerTypeTable(bac, db, ds.Tables["CustomerTypers"]);
            }
            else
            {
                return false;
            }
            if (ds.Tables.Contains("CompanyTypes"))
            {
                SaveCompanyTypesTable(bac, db, ds.Tables["CompanyTypes"]);
            }
            else
            {
                return false;
            }
            if (ds.Tables.Contains("LifecycleStatus"))
            {
                SaveLifecycleStatusTable(bac, db, ds.Tables["LifecycleStatus"]);
            }
            else
            {
                return false;
            }
            // Any exception from execution is caught and turned into false, so the caller learns
            // nothing of the cause.
            try
            {
                bac.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Needs the tables "CustomerUIFields", "ProjectSettings" and "BusinessTypeName". It uses
        /// the same rule as SaveCustomerType: a missing table returns false with nothing executed,
        /// and the queued changes run in one ExecuteNonQuery call.
        /// </summary>
        public bool SaveBusinessTypeNames(DataSet ds)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("CustomerUIFields"))
            {
                SaveCustomerUIFieldsTable(bac, db, ds.Tables["CustomerUIFields"]);
            }
            else
            {
                return false;
            }
            if (ds.Tables.Contains("ProjectSettings"))
            {
                SaveProjectSettingTable(bac, db, ds.Tables["ProjectSettings"]);
            }
            else
            {
                return false;
            }
            if (ds.Tables.Contains("BusinessTypeName"))
            {
                SaveBusinessTypeNamesTable(bac, db, ds.Tables["BusinessTypeName"]);
            }
            else
            {
                return false;
            }
            // Any exception thrown here is reported as false, the same as in SaveCustomerType.
            try
            {
                bac.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Maps each row's RowState to an operation: Added uses AddRecord, Modified uses
        /// UpdateRecord and Deleted uses DeleteRecord. Unchanged rows match no case and are
        /// skipped. For example, a table with two added rows, one modified row and three unchanged
        /// rows queues three access objects.
        /// </summary>
        private void SaveCustomerTypeTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                // A new access object is created for each row, so every queued entry carries the
                // operation for exactly one row.
                CustomerTypeAccess ba = new CustomerTypeAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ba.AddRecord(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Modified:
                        ba.UpdateRecord(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Deleted:
                        ba.DeleteRecord(db, dr);
                        collection.Add(ba);
                        break;
                }
            }
        }

        /// <summary>
        /// Works like the customer type helper but calls the LifecycleStatus-suffixed add, update
        /// and delete methods.
        /// </summary>
        private void SaveLifecycleStatusTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                LifecycleStatusAccess ba = new LifecycleStatusAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ba.AddRecordLifecycleStatus(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Modified:
                        ba.UpdateRecordLifecycleStatus(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Deleted:
                        ba.DeleteRecordLifecycleStatus(db, dr);
                        collection.Add(ba);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles only Added and Modified rows. A row marked Deleted in the DataSet matches no
        /// case, so nothing is queued for it.
        /// </summary>
        private void SaveCustomerUIFieldsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                CustomerUIFieldsAccess ba = new CustomerUIFieldsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ba.AddRecord(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Modified:
                        ba.UpdateRecord(db, dr);
                        collection.Add(ba);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles only added and modified business type name rows. Rows in any other state are
        /// passed over without queueing anything.
        /// </summary>
        private void SaveBusinessTypeNamesTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                BusinessTypeNamesAccess ba = new BusinessTypeNamesAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ba.AddRecord(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Modified:
                        ba.UpdateRecord(db, dr);
                        collection.Add(ba);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles only added and modified project setting rows. A deleted row queues nothing, the
        /// same as in the UI fields helper.
        /// </summary>
        private void SaveProjectSettingTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                ProjectSettingAccess ba = new ProjectSettingAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ba.AddRecord(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Modified:
                        ba.UpdateRecord(db, dr);
                        collection.Add(ba);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles all three row changes for company types through the CompanyTypes-suffixed
        /// methods. Each changed row becomes one queued entry.
        /// </summary>
        private void SaveCompanyTypesTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                CompanyTypesAccess ba = new CompanyTypesAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ba.AddRecordCompanyTypes(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Modified:
                        ba.UpdateRecordCompanyTypes(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Deleted:
                        ba.DeleteRecordCompanyTypes(db, dr);
                        collection.Add(ba);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles all three row changes for contact types through the ContactType-suffixed
        /// methods. Its rows are queued first in SaveCustomerType, ahead of the other three tables.
        /// </summary>
        private void SaveContactTypeTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                ContactTypeAccess ba = new ContactTypeAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ba.AddRecordContactType(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Modified:
                        ba.UpdateRecordContactType(db, dr);
                        collection.Add(ba);
                        break;
                    case DataRowState.Deleted:
                        ba.DeleteRecordContactType(db, dr);
                        collection.Add(ba);
                        break;
                }
            }
        }
    }
}
