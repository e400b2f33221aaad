/*
 * Loads and saves full text search settings through FullTextSearchSettingsAccess commands gathered
 * in a BaseAccessCollection, which executes them. Loading runs a single select, while saving
 * prepares one update per modified row and reports the outcome as a bool.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Framework.Utility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Xml.Schema;
using ZentaTix.WebService.BusinessLogic.AdminService.FullTextSearchSetting.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.FullTextSearchSetting
{
    public class FullTextSearchSettingsLogic : BaseLogic
    {
        /// <summary>
        ///Full Text serach setting
        /// </summary>
        /// <returns></returns>
        public DataSet LoadFullTextSearchSettings()
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            FullTextSearchSettingsAccess access = new FullTextSearchSettingsAccess();
            access.SelectRecord(db);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();
            return ds;
        }

        public bool SaveFullTextSearchSettings(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // When the table is missing, the method returns false before any command is run.
            if (ds.Tables.Contains("FullTextSearchSettings"))
                SaveFullTextSearchSettingsTable(collection, db, ds.Tables["FullTextSearchSettings"]);
            else
                return false;

            try
            {
                // Any exception during execution is caught and reported only as false.
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            { return false; }
        }

        private void SaveFullTextSearchSettingsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                FullTextSearchSettingsAccess access = new FullTextSearchSettingsAccess();
                DataRowState drstate = dr.RowState;

                // Only Modified rows produce an update, so Added and Deleted rows are skipped. A
                // new access object is created per row because each one holds a single command.
                if (drstate == DataRowState.Modified)
                {
                    access.UpdateRecord(db, dr);
                    collection.Add(access);
                }

            }
        }
    }
}
