/*
 * Loads the sub-project overview for one project by queuing three selects on one
 * BaseAccessCollection and running them together into a single DataSet. The three selects read the
 * sub-projects, their settings and their tree.
 */
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.SubProject.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SubProject
{
    class SubProjectLogic:BaseLogic
    {
        /// <summary>
        /// Holds the project of the most recent LoadSubProjectOverview call, and each call
        /// overwrites it.
        /// </summary>
        private int projectID;
        public DataSet LoadSubProjectOverview(int projectid)
        {
            projectID =projectid;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            
            // One variable is reused for all three accesses. Each one is cast to its concrete type
            // for SelectRecord and added to the collection before the variable is reassigned.
            BaseAccess access; ;

            access = new SubProjectAccess();
            ((SubProjectAccess)access).SelectRecord(db, projectID);
            collection.Add(access); 

            access = new SubProjectSettingsAccess();
            ((SubProjectSettingsAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            access = new SubProjectTreeAccess();
            ((SubProjectTreeAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();
          
            return ds;
        }

    }
}
