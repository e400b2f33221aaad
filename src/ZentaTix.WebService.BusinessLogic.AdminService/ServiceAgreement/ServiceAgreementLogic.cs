/*
 * Loads and saves a project's service agreement settings, which span three tables:
 * SAPaymentMethod, SAShipMethod and SalesPaymentTerms. LoadServiceAgreement queues one select per
 * table into a single BaseAccessCollection and returns the combined DataSet from one
 * ExecuteDataSet call. SaveServiceAgreement walks the same three tables of a DataSet in that order
 * and turns each changed row into its own insert, update or delete access object. It then runs
 * every queued statement with one ExecuteNonQuery call and reports the outcome as a bool.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.ServiceAgreement.Access;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.ServiceAgreement
{
    public class ServiceAgreementLogic : BaseLogic
    {

        public DataSet LoadServiceAgreement(int projectID)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // access is typed as BaseAccess so one variable can hold each access kind in turn. The
            // as casts reach each type's own select method, and every new instance keeps its own
            // query.
            BaseAccess access = new SAPaymentMethodAccess();
            (access as SAPaymentMethodAccess).SelectSAPaymentMethod(dbAccess, projectID);
            accessCollection.Add(access);

            access = new SAShipMethodAccess();
            (access as SAShipMethodAccess).SelectSAShipMethod(dbAccess, projectID);
            accessCollection.Add(access);

            access = new SalesPaymentTermsAccess();
            (access as SalesPaymentTermsAccess).SelectRecordSalesPaymentTerms(dbAccess, projectID);
            accessCollection.Add(access);

            DataSet ds = accessCollection.ExecuteDataSet();
            return ds;

        }

        /// <summary>
        /// Returns false without executing anything when any of the three tables is missing,
        /// because each table check comes before ExecuteNonQuery. Statements already queued from
        /// earlier tables are dropped with the local collection. For example, a DataSet holding
        /// only SAPaymentMethod and SAShipMethod queues both tables' changes, then returns false at
        /// the SalesPaymentTerms check.
        /// </summary>
        public bool SaveServiceAgreement(DataSet ds)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            //Save records for SAPaymentMethod
            if (ds.Tables.Contains("SAPaymentMethod"))
            {
                SaveSAPaymentMethodTable(accessCollection, dbAccess, ds.Tables["SAPaymentMethod"]);
            }
            else
            {
                return false;
            }

            //Save record for SAShipMethod
            if (ds.Tables.Contains("SAShipMethod"))
            {
                SaveSAShipMethodTable(accessCollection, dbAccess, ds.Tables["SAShipMethod"]);
            }
            else
            {
                return false;
            }

            //Save record for SAPaymentTerms
            if (ds.Tables.Contains("SalesPaymentTerms"))
            {
                SaveSalesPaymentTermsTable(accessCollection, dbAccess, ds.Tables["SalesPaymentTerms"]);
            }
            else
            {
                return false;
            }
            // Only the execution step is guarded. An exception thrown while the save helpers build
            // statements reaches the caller, while a failure inside ExecuteNonQuery is discarded
            // and reported as false.
            try
            {
                accessCollection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void SaveSAPaymentMethodTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Each changed row gets its own SAPaymentMethodAccess because one access instance
            // holds one statement. Unchanged and Detached rows fall to default and add nothing, so
            // a table with no edits contributes no statements.
            foreach (DataRow dr in dt.Rows)
            {
                SAPaymentMethodAccess access = new SAPaymentMethodAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        access.AddSApaymentMethod(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        access.UpdateSApaymentMethod(db, dr);
                        collection.Add(access);
                        break;
                    // Deleted rows are still enumerated in dt.Rows, so deletions are queued here
                    // together with inserts and updates. Statements follow the table's row order
                    // rather than being grouped by kind.
                    case DataRowState.Deleted:
                        access.DeleteSApaymentMethod(db, dr);
                        collection.Add(access);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same row-state dispatch as SaveSAPaymentMethodTable, with the ship method
        /// statements. Unchanged and Detached rows are again skipped.
        /// </summary>
        private void SaveSAShipMethodTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                SAShipMethodAccess access = new SAShipMethodAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        access.AddSAShipMethod(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        access.UpdateSAShipMethod(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        access.DeleteSAShipMethod(db, dr);
                        collection.Add(access);
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Uses the same dispatch again, for payment terms. These statements are queued last, after
        /// all payment method and ship method statements.
        /// </summary>
        private void SaveSalesPaymentTermsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                SalesPaymentTermsAccess access = new SalesPaymentTermsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        access.AddRecordSalesPaymentTerms(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        access.UpdateRecordSalesPaymentTerms(db, dr);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        access.DeleteRecordSalesPaymentTerms(db, dr);
                        collection.Add(access);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
