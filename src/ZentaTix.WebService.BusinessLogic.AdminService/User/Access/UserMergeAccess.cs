/*
 * Builds the statements that move issues still owned by one user onto another user within a
 * project. SelectRecordIssueTracking finds each matching issue and its latest tracking row.
 * UpdateIssueTracking is then called once per result row, and UpdateIssue reassigns the issues in
 * bulk. Selection and update use the same filters: state type StateStatus = 0 and owner type 3.
 * The select must therefore be run before UpdateIssue changes the owners, or it finds nothing.
 */
using System;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// 自定義合併專案用戶的的SqlCommand
    /// </summary>
    public class UserMergeAccess : BaseAccess
    {
        /// <summary>
        /// 查找此專案內合併Owner的最後一筆Tracking
        /// </summary>
        /// <param name="access"></param>
        /// <param name="UserID"> To Be merge userID</param>
        /// <param name="ProjectID"> 專案ID</param>
        public void SelectRecordIssueTracking(DBAccess access, int UserID, int ProjectID)
        {
            // Grouping by issue gives one row per issue with its highest TrackingID. For example,
            // tracking IDs 4, 9 and 12 on issue 7 yield the single row (ProjectID, 7, 12).
            sqlCommand.Append("select ProjectID,IssueID ,Max(TrackingID) as MaxTrackingID ");
            sqlCommand.Append("from IssueTracking ");
            sqlCommand.Append("where ProjectID=@ProjectID ");
            sqlCommand.Append("and IssueID in (select IssueID  from Issue ");
            sqlCommand.Append("where ProjectID=@ProjectID ");
            sqlCommand.Append("and StateID in (select StateID from dbo.WorkflowStateTypes where ProjectID=@ProjectID and StateStatus = 0) ");
            sqlCommand.Append("and CurrentOwner=@UserID and CurrentOwnerType=3 ) ");
            sqlCommand.Append("Group By ProjectID,IssueID ");

            sqlParameters = new IDataParameter[] {
                        access.GetParameter("@UserID",DbType.Int32,UserID),
                        access.GetParameter("@ProjectID",DbType.Int32,ProjectID)
            };
        }
        /// <summary>
        ///更新最後一筆Tracking裡的Owner為merge。
        /// </summary>
        /// <param name="access">use to access database.</param>
        /// <param name="dr"> IssueID、ProjectID、MaxTrackingID</param>
        /// <param name="Merge"> merge UserID at projectGroupMember</param>
        public void UpdateIssueTracking(DBAccess access, DataRow dr, int toBeMerge, int Merge)
        {
            // Only the row with the given MaxTrackingID is changed, and only while it still names
            // toBeMerge with user type 3. Otherwise the statement updates nothing.
            sqlCommand.Append("Update IssueTracking set IssueTracking.CurrentUserID=@Merge ");
            sqlCommand.Append("Where IssueTracking.ProjectID= @ProjectID ");
            sqlCommand.Append("And IssueTracking.IssueID=@IssueID ");
            sqlCommand.Append("And IssueTracking.TrackingID = @MaxTrackingID ");           
            sqlCommand.Append("And IssueTracking.CurrentUserID=@toBeMerge ");
            sqlCommand.Append("and IssueTracking.CurrentUserType=3 ");
            sqlParameters = new IDataParameter[]{
                access.GetParameter("@IssueID",DbType.Int32,dr["IssueID"]),
                access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
                access.GetParameter("@MaxTrackingID",DbType.Int32,dr["MaxTrackingID"]),
                access.GetParameter("@toBeMerge",DbType.Int32,toBeMerge),
                access.GetParameter("@Merge",DbType.Int32,Merge),
            };
        }
        /// <summary>
        /// 更新last issue tracking 還是Owner 的 Issue 轉到Merge User 上。(只將目前流程有效的Issue)
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr">ProjectID</param>
        /// <param name="toBeMerge">to be merge Userid at ProjectGroupMember</param>
        /// <param name="Merge">merge UserID at ProjectGroupMember</param>
        public void UpdateIssue(DBAccess access, DataRow dr, int toBeMerge, int Merge)
        {
            // Only ProjectID is read from dr. The issues are chosen by the same state and owner
            // filters as SelectRecordIssueTracking, so running this first would leave that select
            // with no toBeMerge issues to return.
            sqlCommand.Append("Update Issue set CurrentOwner=@Merge ");
            sqlCommand.Append("where ProjectID=@ProjectID and ");
            sqlCommand.Append("StateID in (select StateID from dbo.WorkflowStateTypes where ProjectID=@ProjectID ");
            sqlCommand.Append("and StateStatus = 0) ");
            sqlCommand.Append("and CurrentOwner=@toBeMerge and CurrentOwnerType=3 ");
            
            sqlParameters = new IDataParameter[]{
                access.GetParameter("@toBeMerge",DbType.Int32,toBeMerge),
                access.GetParameter("@Merge",DbType.Int32,Merge),
                access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
            };
        }



        protected override string TableName
        {
            get
            {
                return "UserMergeAccess";
            }
        }
    }
}
