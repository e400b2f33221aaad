/*
 * Holds the SQL for the UserPrefList table, where a row is keyed by ProjectID, UserID and FieldID
 * and carries three preference columns. Each method appends to the inherited command buffer; the
 * methods that take a row also replace the inherited parameter array. The text fragments start
 * with a space, so appended pieces do not run together. The delete method reads original row
 * values, so it works on rows already marked deleted.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class UserPrefListAccess : BaseAccess
    {
        #region Methods
        /// <summary>
        /// Selects every preference row for all projects and users, with no WHERE clause. It sets
        /// no parameters, so this call leaves any existing parameter array as it is.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append(" SELECT ProjectID,UserID,FieldID,PreferenceValue,PreferenceText,PreferenceMemo  ");
            sqlCommand.Append(" FROM UserPrefList");
        }

        /// <summary>
        /// All six columns are read from the row's current values. The three preference columns are
        /// sent as strings, so each must convert to text or be DBNull.
        /// </summary>
        public void InsertRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(" INSERT INTO UserPrefList(ProjectID,UserID,FieldID,PreferenceValue,PreferenceText,PreferenceMemo)");
            sqlCommand.Append(" VALUES (@ProjectID,@UserID,@FieldID,@PreferenceValue,@PreferenceText,@PreferenceMemo)");

            this.sqlParameters = new IDataParameter[6];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            this.sqlParameters[2] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
            this.sqlParameters[3] = access.GetParameter("@PreferenceValue", DbType.String, dr["PreferenceValue"]);
            this.sqlParameters[4] = access.GetParameter("@PreferenceText", DbType.String, dr["PreferenceText"]);
            this.sqlParameters[5] = access.GetParameter("@PreferenceMemo", DbType.String, dr["PreferenceMemo"]);
        }

        /// <summary>
        /// Rewrites only the three preference columns of one user's field setting. The three key
        /// columns in the WHERE clause use current values, so editing a key in the row points the
        /// update at the record with the new key.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(" UPDATE UserPrefList   SET PreferenceValue = @PreferenceValue,");
            sqlCommand.Append(" PreferenceText = @PreferenceText,PreferenceMemo = @PreferenceMemo");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID And UserID = @UserID AND FieldID = @FieldID");

            this.sqlParameters = new IDataParameter[6];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            this.sqlParameters[2] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
            this.sqlParameters[3] = access.GetParameter("@PreferenceValue", DbType.String, dr["PreferenceValue"]);
            this.sqlParameters[4] = access.GetParameter("@PreferenceText", DbType.String, dr["PreferenceText"]);
            this.sqlParameters[5] = access.GetParameter("@PreferenceMemo", DbType.String, dr["PreferenceMemo"]);
        }

        /// <summary>
        /// Original values are needed because a Deleted row's current values cannot be read. The
        /// three-column key removes exactly one user's preference for one field.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(" DELETE FROM UserPrefList WHERE ProjectID = @ProjectID And UserID = @UserID AND FieldID = @FieldID");

            this.sqlParameters = new IDataParameter[3];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            this.sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID", DataRowVersion.Original]);
            this.sqlParameters[2] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID", DataRowVersion.Original]);
        }
        #endregion

        #region Properties
        protected override string TableName
        {
            get
            {
                return "UserPrefList";
            }
        }
        #endregion
    }
}
