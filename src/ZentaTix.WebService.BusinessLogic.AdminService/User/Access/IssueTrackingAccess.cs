/*
 * Builds the SQL text that finds issue-tracking rows in one project where a user changed the issue
 * or is its current or previous owner.
 */
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class IssueTrackingAccess : BaseAccess
    {
        public void SelectIssuePrevousOrCurrentOwner(int projectID, int userID)
        {
            sqlCommand.Append("SELECT ProjectID,ChangedByUserID,CurrentUserID,PreviousUserID FROM IssueTracking ");
            // The parenthesis closed on the next line keeps the project filter over all three user
            // tests, so projectID 5 and userID 7 yield ProjectID=5 AND (ChangedByUserID=7 OR
            // CurrentUserID=7 OR PreviousUserID=7).
            sqlCommand.Append("WHERE ProjectID=" + projectID + " AND (ChangedByUserID=" + userID + " OR CurrentUserID=" + userID);
            sqlCommand.Append(" OR PreviousUserID=" + userID + ")");
        }

        #region Abstract Methods Implementation
        protected override string TableName
        {
            get { return "IssueTracking"; }
        }
        #endregion
    }
}
