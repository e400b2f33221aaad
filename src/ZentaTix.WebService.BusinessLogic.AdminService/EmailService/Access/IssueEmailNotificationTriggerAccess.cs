/*
 * Builds SQL text and matching parameter arrays for the IssueEmailNotificationTrigger table. Each
 * method appends a statement to the inherited sqlCommand and assigns sqlParameters for the base
 * class to carry. UpdateRecord chains DeleteRecord and AddRecord into one delete-then-insert text.
 * Values are typed Int32 except NotificationDate, and come either from method arguments or from
 * DataRow columns.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;
namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
    /// <summary>
    /// Trigger rows are keyed by ProjectID, IssueID and NotificationTriggerID; the ifDone column
    /// tracks whether the notification has been handled.
    /// </summary>
    public class IssueEmailNotificationTriggerAccess : BaseAccess
    {

        /// <summary>
        /// Selects every row with no filter; this overload assigns no sqlParameters, so the array
        /// keeps whatever it held before the call.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            this.sqlCommand.Append("SELECT * FROM IssueEmailNotificationTrigger");
        }

        /// <summary>
        /// Filters on ProjectID alone, so triggers for every issue in that project are returned.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            this.sqlCommand.Append("SELECT * FROM IssueEmailNotificationTrigger");
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID");

            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Narrows to one issue, but the result can still hold several rows, since
        /// NotificationTriggerID is not in the filter.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int IssueID)
        {
            this.sqlCommand.Append("SELECT * FROM IssueEmailNotificationTrigger");
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID");

            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            this.sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, IssueID);
        }
        /// <summary>
        /// The caller picks the ifDone value to filter on; UpdateIfDoneRecord is the method that
        /// sets it to 1.
        /// </summary>
        public void SelectNotSentRecord(DBAccess access, int IfDone)
        {
            this.sqlCommand.Append("SELECT * FROM IssueEmailNotificationTrigger");
            this.sqlCommand.Append(" WHERE ifDone = @ifDone");

            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ifDone", DbType.Int32, IfDone);

        }
        public void AddRecord(DBAccess access, DataRow dr)
        {
            // Values come from the row's current version, unlike DeleteRecord, which reads the
            // Original version; ifDone is inserted as the row holds it rather than forced to a
            // fixed value.
            this.sqlCommand.Append("INSERT INTO IssueEmailNotificationTrigger (ProjectID,IssueID,NotificationTriggerID,");
            this.sqlCommand.Append("NotificationDate,TriggeredByPerson,ifDone )");
            this.sqlCommand.Append(" VALUES (@ProjectID,@IssueID,@NotificationTriggerID,@NotificationDate,@TriggeredByPerson,@ifDone) ");

            this.sqlParameters = new IDataParameter[6];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, dr["IssueID"]);
            this.sqlParameters[2] = access.GetParameter("@NotificationTriggerID", DbType.Int32, dr["NotificationTriggerID"]);
            this.sqlParameters[3] = access.GetParameter("@NotificationDate", DbType.DateTime, dr["NotificationDate"]);
            this.sqlParameters[4] = access.GetParameter("@TriggeredByPerson", DbType.Int32, dr["TriggeredByPerson"]);
            this.sqlParameters[5] = access.GetParameter("@ifDone", DbType.Int32, dr["ifDone"]);

        }

        /// <summary>
        /// Both calls append to the same sqlCommand; the delete's parameters are renamed and kept
        /// alongside the insert's, and a separator divides the two statements.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Marks where the delete text begins, so the Replace below touches only that statement
            // and not text already in sqlCommand or the insert appended later.
            int deleteStart = this.sqlCommand.Length;
            DeleteRecord(access, dr);
            // Every '@' in the delete becomes '@Original', so "@ProjectID" turns into
            // "@OriginalProjectID"; without this, the delete and the insert would both use
            // @ProjectID, @IssueID and @NotificationTriggerID in one command.
            this.sqlCommand.Replace("@", "@Original", deleteStart, this.sqlCommand.Length - deleteStart);
            IDataParameter[] deleteParameters = this.sqlParameters;
            // The parameter objects were created with unprefixed names, so they are renamed to
            // match the rewritten text.
            foreach (IDataParameter parameter in deleteParameters)
                parameter.ParameterName = "@Original" + parameter.ParameterName.TrimStart('@');
            this.sqlCommand.Append("; ");
            // AddRecord overwrites sqlParameters, which is why the delete's array was saved first.
            AddRecord(access, dr);
            IDataParameter[] insertParameters = this.sqlParameters;
            // The combined array holds 9 entries: the 3 renamed delete parameters at indexes 0–2,
            // then the 6 insert parameters at 3–8, in the order the statements appear.
            this.sqlParameters = new IDataParameter[deleteParameters.Length + insertParameters.Length];
            deleteParameters.CopyTo(this.sqlParameters, 0);
            insertParameters.CopyTo(this.sqlParameters, deleteParameters.Length);
        }
        /// <summary>
        /// ifDone is fixed at 1 for the single trigger that matches; nothing here sets it back to
        /// 0.
        /// </summary>
        public void UpdateIfDoneRecord(DBAccess access, int projectID, int issueID, int triggerID)
        {
            // All three key values come from arguments rather than a DataRow, so the flag can be
            // set without loading the row.
            this.sqlCommand.Append("UPDATE IssueEmailNotificationTrigger set ifDone = 1 WHERE ProjectID = @ProjectID and IssueID = @IssueID and NotificationTriggerID = @NotificationTriggerID");

            this.sqlParameters = new IDataParameter[3];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            this.sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
            this.sqlParameters[2] = access.GetParameter("@NotificationTriggerID", DbType.Int32, triggerID);
        }

        /// <summary>
        /// The Original key is used so that a row whose key was edited still removes the stored
        /// record.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            this.sqlCommand.Append("DELETE FROM IssueEmailNotificationTrigger");
            this.sqlCommand.Append("  WHERE ProjectID = @ProjectID AND IssueID = @IssueID AND NotificationTriggerID = @NotificationTriggerID");

            this.sqlParameters = new IDataParameter[3];
            // Reading DataRowVersion.Original needs the row to have an original version; ADO.NET
            // throws for a newly added row whose changes have not been accepted.
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            this.sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, dr["IssueID", DataRowVersion.Original]);
            this.sqlParameters[2] = access.GetParameter("@NotificationTriggerID", DbType.Int32, dr["NotificationTriggerID", DataRowVersion.Original]);
        }

        protected override string TableName
        {
            // The same name is hard-coded in each SQL string above, so changing it here does not
            // change those statements.
            get { return "IssueEmailNotificationTrigger"; }
        }
    }
}
