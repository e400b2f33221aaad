/*
 * Collects five issue-related selects for one user into one BaseAccessCollection and returns their
 * results together as a DataSet.
 */
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.User.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User
{
    public class UserManageLogic : BaseLogic
    {
        /// <summary>
        /// Creates the collection and DBAccess, lets GetUserIssueAccess queue the selects, and runs
        /// them all in one ExecuteDataSet call.
        /// </summary>
        public DataSet GetUserIssue(int userid)
        {
            BaseAccessCollection myAccessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            this.GetUserIssueAccess(myAccessCollection, db, userid);
            DataSet ds = myAccessCollection.ExecuteDataSet();
            return ds;
        }
        /// <summary>
        /// Adds the five UserManageAccess selects in a fixed order, each on a new access and all
        /// filtered by the same userid.
        /// </summary>
        private void GetUserIssueAccess(BaseAccessCollection collection, DBAccess db,int userid)
        {
            BaseAccess myAccess = new UserManageAccess();
            (myAccess as UserManageAccess).SelectRecordIssue(db, userid);
            collection.Add(myAccess);

            myAccess = new UserManageAccess();
            (myAccess as UserManageAccess).SelectRecordIssueClosed(db, userid);
            collection.Add(myAccess);

            myAccess = new UserManageAccess();
            (myAccess as UserManageAccess).SelectRecordIssueCurrentOwner(db, userid);
            collection.Add(myAccess);

            myAccess = new UserManageAccess();
            (myAccess as UserManageAccess).SelectRecordIssueTracking(db, userid);
            collection.Add(myAccess);

            myAccess = new UserManageAccess();
            (myAccess as UserManageAccess).SelectRecordIssueTemplate(db, userid);
            collection.Add(myAccess);

        }
    }
}
