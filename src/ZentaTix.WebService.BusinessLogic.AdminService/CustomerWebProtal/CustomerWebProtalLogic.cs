/*
 * Reads and saves the customer portal and knowledge portal settings of a project. Each load method
 * queues several select accesses on one BaseAccessCollection with a shared DBAccess, then runs
 * them together with ExecuteDataSet and returns the combined DataSet. Each save method looks up
 * required tables by name in the incoming DataSet. For every changed row it queues an insert,
 * update or delete access according to the row state, then runs the whole collection with
 * ExecuteNonQuery. A missing table or an exception during execution is reported as false, not
 * thrown.
 */
using System;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.Project.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomerWebProtal.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomerWebProtal
{
    /// <summary>
    /// 客戶入口的業務邏輯
    /// </summary>
    public class CustomerWebProtalLogic : BaseLogic
    {
        
        /// <summary>
        /// for 客戶入口
        /// </summary>
        public DataSet LoadGeneralSetting(int projectid, int settingitemid)
        {
            // All four accesses share this collection and DBAccess, so their selects return in one
            // DataSet from a single ExecuteDataSet call; the SelectRecord calls only build each
            // command.
            BaseAccessCollection myAccessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            // ProjectAccess is selected with no project filter, unlike the three accesses after
            // it, which filter by projectid (ProjectSettingListAccess also by settingitemid).
            BaseAccess myAccess = new ProjectAccess();
            (myAccess as ProjectAccess).SelectRecord(db);
            myAccessCollection.Add(myAccess);

            myAccess = new ProjectSettingListAccess();
            (myAccess as ProjectSettingListAccess).SelectRecord(db, projectid, settingitemid);
            myAccessCollection.Add(myAccess);

            myAccess = new ProjectCustomersAccess();
            (myAccess as ProjectCustomersAccess).SelectRecord(db, projectid);
            myAccessCollection.Add(myAccess);

            myAccess = new ProjectLoginSettingAccess();
            (myAccess as ProjectLoginSettingAccess).SelectRecord(db,projectid);
            myAccessCollection.Add(myAccess);

            // SaveGeneralSetting later expects the tables ProjectCustomers, ProjectLoginSetting
            // and ProjectSettingList in the DataSet it is given.
            DataSet ds = myAccessCollection.ExecuteDataSet();
            return ds;
        }

 		
		
		/// <summary>
        /// for 知识库门户
        /// </summary>
        public DataSet LoadKnowledgeProtal(int projectID)
        {

            // Same batching as LoadGeneralSetting: three selects filtered by projectID share one
            // DBAccess and run in one call.
            BaseAccessCollection myAccessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess myAccess = new FAQConfigAccess();
            (myAccess as FAQConfigAccess).SelectRecord(db, projectID);
            myAccessCollection.Add(myAccess);

            myAccess = new KBPortalItemsInCWPAccess();
            (myAccess as KBPortalItemsInCWPAccess).SelectRecord(db, projectID);
            myAccessCollection.Add(myAccess);

            myAccess = new ProjectKBPortalAccess();
            (myAccess as ProjectKBPortalAccess).SelectRecord(db, projectID);
            myAccessCollection.Add(myAccess);

          
            DataSet ds = myAccessCollection.ExecuteDataSet();
            return ds;

        }



        #region Save
        /// <summary>
        /// All three tables are required. If one is missing, the method returns false before
        /// anything runs, and commands already queued for earlier tables are discarded with the
        /// local collection.
        /// </summary>
        public bool SaveGeneralSetting(DataSet ds)
        {
            BaseAccessCollection myAccessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("ProjectCustomers"))
            {
                // Tables are queued in this fixed order, so customer statements come first, then
                // login settings, then the setting list.
                this.SaveProjectCustomersTable(myAccessCollection, db, ds.Tables["ProjectCustomers"]);
            }
            else
            {
                return false;
            }
            if (ds.Tables.Contains("ProjectLoginSetting"))
            {
                this.SaveProjectLoginSettingTable(myAccessCollection, db, ds.Tables["ProjectLoginSetting"]);
            }
            else
            {
                return false;
            }


            if (ds.Tables.Contains("ProjectSettingList"))
            {
                this.SaveProjectSettingListTable(myAccessCollection, db, ds.Tables["ProjectSettingList"]);
            }
            else
            {
                return false;
            }

            // Any exception from execution is caught and turned into false, so the caller gets no
            // detail about which statement failed.
            try
            {
                myAccessCollection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
 
        }

        /// <summary>
        /// Same contract as SaveGeneralSetting for the two knowledge portal tables: both must be
        /// present, or false is returned and nothing runs.
        /// </summary>
        public bool SaveKnowledgeProtal(DataSet ds)
        {
            BaseAccessCollection myAccessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("KBPortalItemsInCWP"))
            {
                this.SaveKBPortalItemsInCWPTable(myAccessCollection, db, ds.Tables["KBPortalItemsInCWP"]);
            }
            else
            {
                return false;
            }
            if (ds.Tables.Contains("ProjectKBPortal"))
            {
                this.SaveProjectKBPortalTable(myAccessCollection, db, ds.Tables["ProjectKBPortal"]);
            }
            else
            {
                return false;
            }
       
            try
            {
                myAccessCollection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }

        }
      
        
        /// <summary>
        /// Queues one access per changed row. Unchanged or detached rows match no case and add
        /// nothing. For example, a table with one added, one modified and two unchanged rows queues
        /// two accesses, and an unchanged table queues none. This access inserts with InsertRecord,
        /// while the other tables use AddRecord.
        /// </summary>
        private void SaveProjectCustomersTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {

            foreach (DataRow dr in dt.Rows)
            {
              
                // A new access is created for each row so that each row's statement is built on
                // its own object rather than appended to another row's.
                ProjectCustomersAccess myAccess = new ProjectCustomersAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        myAccess.InsertRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                    case DataRowState.Modified:
                        myAccess.UpdateRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                    case DataRowState.Deleted:
                        myAccess.DeleteRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                }
         
            }
        }

        /// <summary>
        /// Only Added and Modified rows produce statements here. Rows in the Deleted state match no
        /// case, so deleting a row from this table writes nothing.
        /// </summary>
        private void SaveProjectLoginSettingTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                
                ProjectLoginSettingAccess myAccess = new ProjectLoginSettingAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        myAccess.AddRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                    case DataRowState.Modified:
                        myAccess.UpdateRecord(db, dr);
                        collection.Add(myAccess);
                        break;

                }


                }
     
        }
   
        /// <summary>
        /// As with login settings, only Added and Modified rows are queued. Deleted rows produce no
        /// statement.
        /// </summary>
        private void SaveProjectSettingListTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {

                ProjectSettingListAccess myAccess = new ProjectSettingListAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        myAccess.AddRecord(db,dr);
                        collection.Add(myAccess);
                        break;
                    case DataRowState.Modified:
                        myAccess.UpdateRecord(db,dr);
                        collection.Add(myAccess);
                        break;

                }

            }

        }


        /// <summary>
        /// Handles all three change states, so rows removed from this table are queued as deletes
        /// as well.
        /// </summary>
        private void SaveKBPortalItemsInCWPTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {

            foreach (DataRow dr in dt.Rows)
            {

                KBPortalItemsInCWPAccess myAccess = new KBPortalItemsInCWPAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        myAccess.AddRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                    case DataRowState.Modified:
                        myAccess.UpdateRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                    case DataRowState.Deleted:
                        myAccess.DeleteRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                    
                }
 
            }
                
        }

        /// <summary>
        /// Same three-state handling as SaveKBPortalItemsInCWPTable, for the ProjectKBPortal table.
        /// </summary>
        private void SaveProjectKBPortalTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {

            foreach (DataRow dr in dt.Rows)
            {
            
                ProjectKBPortalAccess myAccess = new ProjectKBPortalAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        myAccess.AddRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                    case DataRowState.Modified:
                        myAccess.UpdateRecord(db, dr);
                        collection.Add(myAccess);
                        break;
                    case DataRowState.Deleted:
                        myAccess.DeleteRecord(db, dr);
                        collection.Add(myAccess);
                        break;

                }
             
            }

        }
        #endregion




    }
}
