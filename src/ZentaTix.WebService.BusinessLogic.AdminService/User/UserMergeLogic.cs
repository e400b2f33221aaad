/*
 * Merges the issue records of two users in the projects both belong to. MergeUserIssue takes the
 * two user IDs from the Users table, loads each user's projects and collects the IDs present in
 * both lists. For each shared project it selects the first user's issue tracking rows and hands
 * them to MergeUserAccess, which queues two updates per row and runs them in one batch.
 * ArgumentNullException is thrown when the users share no project or when mergeResult ends at
 * zero.
 */
using System;
using System.Collections;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.User.Access;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User
{
    public class UserMergeLogic : BaseLogic
    {
        /// <summary>
        /// This persists between calls on the same instance, so it starts from the previous merge's
        /// value.
        /// </summary>
        int mergeResult = 0;

        public  void MergeUserIssue(DataSet ds)
        {
            int userid1, userid2;
            ArrayList list = new ArrayList();
            // Column 0 of the first two Users rows holds the two user IDs; fewer than two rows
            // throws IndexOutOfRangeException.
            userid1 = Convert.ToInt32(ds.Tables["Users"].Rows[0][0]);
            userid2 = Convert.ToInt32(ds.Tables["Users"].Rows[1][0]);
            int projectID1,projectID2;
            BaseAccessCollection baseAccessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();
            BaseAccess baseAccess = new UserProject();
            (baseAccess as UserProject).SelectRecord(dbAccess, userid1);
            baseAccessCollection.Add(baseAccess);
            DataSet userProject1 = baseAccessCollection.ExecuteDataSet();
            baseAccess = new UserProject();
            (baseAccess as UserProject).SelectRecord(dbAccess, userid2);
            baseAccessCollection.Add(baseAccess);
            DataSet userProject2 = baseAccessCollection.ExecuteDataSet();

            int ProjectID1;
            // Both users need at least one project row. Otherwise the same exception is thrown as
            // when they share none.
            if (!userProject1.Tables.Contains("UserProject")||userProject1.Tables["UserProject"].Rows.Count < 1)
            {
                throw new ArgumentNullException("Users'Problem", "The Users Not In The Same Project");
            }
            if (!userProject2.Tables.Contains("UserProject") || userProject2.Tables["UserProject"].Rows.Count < 1)
            {
                throw new ArgumentNullException("Users'Problem", "The Users Not In The Same Project");
            }
            // Compares each project of the first user with each project of the second. For
            // example, projects {1, 2, 3} and {2, 3, 4} give {2, 3}.
            foreach (DataRow dr in userProject1.Tables[0].Rows)
            {
                projectID1 = Convert.ToInt32(dr["ProjectID"]);
                foreach (DataRow dr1 in userProject2.Tables[0].Rows)
                {
                    projectID2 = Convert.ToInt32(dr1["ProjectID"]);
                    if (projectID1 == projectID2)
                    {
                        list.Add(projectID2);
                    }

                }
            }
           
            if (list.Count <= 0)
            {
                throw new ArgumentNullException("Users'Problem", "The Users Not In The Same Project");
            }

            if (list.Count > 0)
            {
                // mergeResult is replaced by each project's count, or kept when that project
                // yields no rows. If project 2 updates 4 rows and project 3 has none, it ends at
                // 4.
                foreach (int id in list)
                {
                    ProjectID1 = Convert.ToInt32(id);
                    baseAccess = new UserMergeAccess();
                    (baseAccess as UserMergeAccess).SelectRecordIssueTracking(dbAccess, userid1, ProjectID1);
                    baseAccessCollection.Add(baseAccess);
                    DataSet usersIssue = baseAccessCollection.ExecuteDataSet();
                    mergeResult = MergeUserAccess(usersIssue, userid1, userid2);
                }
                 
            }
            // Zero remains when no shared project produced rows to update, or when the last batch
            // that ran reported zero.
            if( mergeResult == 0)
            {
                throw new ArgumentNullException("Can't Merge", "There Users' Open Issues Is Null");
            }

        }

 
        /// <summary>
        /// Queues an issue tracking update and an issue update for each selected row, both given
        /// the row and the two user IDs, and runs them all in one ExecuteNonQuery.
        /// </summary>
        private int MergeUserAccess(DataSet usersIssue, int userA, int userB)
        {
            BaseAccessCollection baseAccessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();
            BaseAccess baseAccess;

            // Runs only when at least one row came back. Otherwise the current mergeResult is
            // returned unchanged.
            if (usersIssue.Tables.Contains("UserMergeAccess") && usersIssue.Tables["UserMergeAccess"].Rows.Count >= 1)
            {
                foreach (DataRow dr in usersIssue.Tables[0].Rows)
                {

                    baseAccess = new UserMergeAccess();
                    (baseAccess as UserMergeAccess).UpdateIssueTracking(dbAccess, dr, userA, userB);
                    baseAccessCollection.Add(baseAccess);

                    baseAccess = new UserMergeAccess();
                    (baseAccess as UserMergeAccess).UpdateIssue(dbAccess, dr, userA, userB);
                    baseAccessCollection.Add(baseAccess);
                }
                int j = baseAccessCollection.ExecuteNonQuery();
                return j;
            }
            else return mergeResult;
        }

    }
}
