/*
 * Builds SQL for the IssueNotificationEmailHistory table, whose rows hold ProjectID, IssueID,
 * NotificationTriggerID, NotificationRuleID, SendTime and RecipientList. Selects filter on
 * progressively longer prefixes of the key ProjectID, IssueID, NotificationTriggerID. Writes take
 * either a DataRow or a NotificationEmailHistoryData object, and each method fills the inherited
 * sqlCommand and sqlParameters rather than running anything. The DataRow update reuses the DataRow
 * insert and then widens its parameter array, so the two must keep the same column set.
 */
using System;

using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
    public class IssueNotificationEmailHistoryAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
    {
        #region SELECT RECORD

        public void SelectRecord(DBAccess access)
        {
            // Unfiltered, so every row of the table is returned.
            sqlCommand.Append("SELECT * FROM IssueNotificationEmailHistory");
        }

        /// <summary>
        /// The overloads narrow the filter one key column at a time: project only here, then
        /// project and issue, then all three.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM IssueNotificationEmailHistory");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int IssueID)
        {
            sqlCommand.Append("SELECT * FROM IssueNotificationEmailHistory");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, IssueID);
        }

        /// <summary>
        /// Matches on the same three key columns that update and delete use.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int IssueID, int NotificationTriggerID)
        {
            sqlCommand.Append("SELECT * FROM IssueNotificationEmailHistory");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID AND NotificationTriggerID = @NotificationTriggerID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, IssueID);
            sqlParameters[2] = access.GetParameter("@NotificationTriggerID", DbType.Int32, NotificationTriggerID);
        }
        #endregion
        #region ADD RECORD
        /// <summary>
        /// ADD a record
        /// </summary>
        public void AddRecord(DBAccess access, System.Data.DataRow dr)
        {
            sqlCommand.Append("INSERT INTO IssueNotificationEmailHistory (ProjectID,IssueID,NotificationTriggerID,");
            sqlCommand.Append("NotificationRuleID,SendTime,RecipientList)");
            sqlCommand.Append(" VALUES (@ProjectID,@IssueID,@NotificationTriggerID,@NotificationRuleID,@SendTime,@RecipientList) ");
            // Values come from the row's current version, so a Deleted row cannot be inserted
            // through this overload. UpdateRecord relies on this array holding exactly the
            // insert's parameters, because it appends the original-key parameters after them.
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, dr["IssueID"]);
            sqlParameters[2] = access.GetParameter("@NotificationTriggerID", DbType.Int32, dr["NotificationTriggerID"]);
            sqlParameters[3] = access.GetParameter("@NotificationRuleID", DbType.Int32, dr["NotificationRuleID"]);
            sqlParameters[4] = access.GetParameter("@SendTime", DbType.DateTime, dr["SendTime"]);  
            sqlParameters[5] = access.GetParameter("@RecipientList", DbType.String, dr["RecipientList"]);
           


        }
        #endregion
        /// <summary>
        /// Add a record
        /// </summary>
        public void AddRecord(DBAccess access, NotificationEmailHistoryData notificationHistoryData)
        {
            sqlCommand.Append("INSERT INTO IssueNotificationEmailHistory (ProjectID,IssueID,NotificationTriggerID,");
            sqlCommand.Append("NotificationRuleID,SendTime,RecipientList)");
            sqlCommand.Append(" VALUES (@ProjectID,@IssueID,@NotificationTriggerID,@NotificationRuleID,@SendTime,@RecipientList) ");
            // Same statement as the DataRow overload, but the values come from the object's
            // properties. An unset SendTime therefore goes in as DateTime.MinValue, and an unset
            // RecipientList as null.
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, notificationHistoryData.ProjectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, notificationHistoryData.IssueID);
            sqlParameters[2] = access.GetParameter("@NotificationTriggerID", DbType.Int32, notificationHistoryData.NotificationTriggerID);
            sqlParameters[3] = access.GetParameter("@NotificationRuleID", DbType.Int32, notificationHistoryData.NotificationRuleID);
            sqlParameters[4] = access.GetParameter("@SendTime", DbType.DateTime, notificationHistoryData.SendTime);
            sqlParameters[5] = access.GetParameter("@RecipientList", DbType.String, notificationHistoryData.RecipientList);
        }

        #region UPDATE RECORD
        /// <summary>
        /// Update a record: 'Update' data then call 'UpdateRecord' func to update to database
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Delete must come first: both statements go into the same sqlCommand, and the insert
            // would collide with the old row if the key did not change. The delete's key parameters
            // carry their own names so the insert's parameters do not replace them.
            sqlCommand.Append("DELETE FROM IssueNotificationEmailHistory");
            sqlCommand.Append("  WHERE ProjectID = @OriginalProjectID AND IssueID = @OriginalIssueID AND NotificationTriggerID = @OriginalNotificationTriggerID; ");
            // AddRecord appends the INSERT after the DELETE and replaces sqlParameters with its
            // own six-item array.
            AddRecord(access, dr);
            IDataParameter[] insertParameters = sqlParameters;
            // Worked sizes: the insert array has 6 items, so the new array holds 9. The insert
            // parameters sit at indices 0 to 5, and the original ProjectID, IssueID and
            // NotificationTriggerID sit at 6, 7 and 8.
            sqlParameters = new IDataParameter[insertParameters.Length + 3];
            insertParameters.CopyTo(sqlParameters, 0);
            // Original versions give the key the row had before editing, so the DELETE finds the
            // stored row even when a key column was changed. A row with no original version, such
            // as one newly added, makes these reads throw.
            sqlParameters[insertParameters.Length] = access.GetParameter("@OriginalProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[insertParameters.Length + 1] = access.GetParameter("@OriginalIssueID", DbType.Int32, dr["IssueID", DataRowVersion.Original]);
            sqlParameters[insertParameters.Length + 2] = access.GetParameter("@OriginalNotificationTriggerID", DbType.Int32, dr["NotificationTriggerID", DataRowVersion.Original]);
        }
        #endregion

        #region DELETE RECORD

        /// <summary>
        /// Delete association Email histroy by issue project id.
        /// </summary>
        /// <param name="access">DBAccess object</param>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
           sqlCommand.Append("DELETE FROM IssueNotificationEmailHistory");
            sqlCommand.Append("  WHERE ProjectID = @ProjectID AND IssueID = @IssueID AND NotificationTriggerID = @NotificationTriggerID");
            sqlParameters = new IDataParameter[3];
            // Original values are read because a row in the Deleted state has no current version.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, dr["IssueID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@NotificationTriggerID", DbType.Int32, dr["NotificationTriggerID", DataRowVersion.Original]);
 
        }
        #endregion
        protected override string TableName
        {
            get { return "IssueNotificationEmail"; }
        }
    }
    /// <summary>
    /// Plain holder for one history row, read by the object overload of AddRecord. Its properties
    /// map one to one to the inserted columns.
    /// </summary>
    public class NotificationEmailHistoryData
    {
        #region FIELDS

        private int projectID;
        private int issueID;
        private int notificationTriggerID;
        private int notificationRuleID;
        private DateTime sendTime;
        private string recipientList;
        #endregion
        #region PROPERTIES

        public int ProjectID { get { return projectID; } set { projectID = value; } }
        public int IssueID { get { return issueID; } set { issueID = value; } }
        public int NotificationTriggerID { get { return notificationTriggerID; } set { notificationTriggerID = value; } }
        public int NotificationRuleID { get { return notificationRuleID; } set { notificationRuleID = value; } }
        public DateTime SendTime { get { return sendTime; } set { sendTime = value; } }
        public string RecipientList { get { return recipientList; } set { recipientList = value; } }
        #endregion
       
    }
}
