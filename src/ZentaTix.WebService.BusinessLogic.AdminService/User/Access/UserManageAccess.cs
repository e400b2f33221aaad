/*
 * Builds count queries that report how many rows in issue-related tables refer to one user ID,
 * with one method per table and column. Each method appends a single SELECT count(*) to the
 * inherited command text and replaces the parameter array with one Int32 @UserID.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class UserManageAccess : BaseAccess
    {
        /// <summary>
        /// Counts only issues whose SubmitterType is 3. An issue with the same Submitter ID but
        /// another type is not counted.
        /// </summary>
        public void SelectRecordIssue(DBAccess access, int UserID)
        {
            sqlCommand.Append("select count(*) from Issue where SubmitterType=3 and Submitter=@UserID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, UserID);
        }

        /// <summary>
        /// Counts tracking rows where this ID was the previous user and PreviousUserType is 3.
        /// </summary>
        public void SelectRecordIssueTracking(DBAccess access, int UserID)
        {
            sqlCommand.Append("select count(*) from IssueTracking where PreviousUserType=3 and PreviousUserID=@UserID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, UserID);
        }

        /// <summary>
        /// Counts issues currently owned by this ID, again only where the owner type is 3.
        /// </summary>
        public void SelectRecordIssueCurrentOwner(DBAccess access, int UserID)
        {
            sqlCommand.Append("select count(*) from Issue where CurrentOwnerType=3 and CurrentOwner=@UserID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, UserID);
        }

        /// <summary>
        /// Unlike the three counts above, no type column is checked, so every issue closed by this
        /// ID is counted.
        /// </summary>
        public void SelectRecordIssueClosed(DBAccess access, int UserID)
        {
            sqlCommand.Append("select count(*) from Issue where ClosedByPerson = @UserID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, UserID);
        }

        /// <summary>
        /// Counts templates created by this ID, also without a type check.
        /// </summary>
        public void SelectRecordIssueTemplate(DBAccess access, int UserID)
        {
            sqlCommand.Append("select count(*) from IssueTemplate  where CreateByID = @UserID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, UserID);
        }

        protected override string TableName
        {
            get { return "UserIssue"; }
        }
    }
}
