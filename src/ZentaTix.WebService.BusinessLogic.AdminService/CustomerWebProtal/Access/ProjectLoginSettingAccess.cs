/*
 * Builds the parameterised SQL for the ProjectLoginSetting table. That table has one row per
 * BaseProjectID, holding the new-user access option and the email title and body used for new
 * users, auto-set passwords and password requests. Each method appends its statement to the
 * inherited sqlCommand and replaces the inherited sqlParameters array. Nothing is executed here;
 * the caller picks a method and then runs the command. Values come straight from DataRow columns
 * of the same names, with the flags typed as Int32 and the email titles and bodies as strings.
 */
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomerWebProtal.Access
{
    /// <summary>
    /// Only TableName is overridden; the command text and parameter fields used below are inherited
    /// from BaseAccess.
    /// </summary>
    internal class ProjectLoginSettingAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "ProjectLoginSetting"; }
        }

        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM ProjectLoginSetting WHERE BaseProjectID=@BaseProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, projectID);
        }
        /// <summary>
        /// Inserts a full setting row with all eleven columns. The DataRow must carry every column
        /// named below, because the DataRow string indexer throws when the column does not belong
        /// to its table.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO ProjectLoginSetting(BaseProjectID,NewUserAccessOption,IfEmailNewUser,NewUserEmailTitle,");
            sqlCommand.Append("NewUserEmailBody,IfAutoSetPassword,AutoSetPwdEmailTitle,AutoSetPwdEmailBody,");
            sqlCommand.Append("IfSupportRequestPwd,RequestPwdEmailTitle,RequestPwdEmailBody) ");
            sqlCommand.Append("VALUES(@BaseProjectID,@NewUserAccessOption,@IfEmailNewUser,@NewUserEmailTitle,");
            sqlCommand.Append("@NewUserEmailBody,@IfAutoSetPassword,@AutoSetPwdEmailTitle,@AutoSetPwdEmailBody,");
            sqlCommand.Append("@IfSupportRequestPwd,@RequestPwdEmailTitle,@RequestPwdEmailBody)");
            // There are eleven slots, one per placeholder, so the array length and the assignments
            // must change together when a column is added.
            sqlParameters = new IDataParameter[11];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);            
            sqlParameters[1] = access.GetParameter("@NewUserAccessOption", DbType.Int32, dr["NewUserAccessOption"]);
            sqlParameters[2] = access.GetParameter("@IfEmailNewUser", DbType.Int32, dr["IfEmailNewUser"]);
            sqlParameters[3] = access.GetParameter("@NewUserEmailTitle", DbType.String, dr["NewUserEmailTitle"]);
            sqlParameters[4] = access.GetParameter("@NewUserEmailBody", DbType.String, dr["NewUserEmailBody"]);
            sqlParameters[5] = access.GetParameter("@IfAutoSetPassword", DbType.Int32, dr["IfAutoSetPassword"]);
            sqlParameters[6] = access.GetParameter("@AutoSetPwdEmailTitle", DbType.String, dr["AutoSetPwdEmailTitle"]);
            sqlParameters[7] = access.GetParameter("@AutoSetPwdEmailBody", DbType.String, dr["AutoSetPwdEmailBody"]);
            sqlParameters[8] = access.GetParameter("@IfSupportRequestPwd", DbType.Int32, dr["IfSupportRequestPwd"]);
            sqlParameters[9] = access.GetParameter("@RequestPwdEmailTitle", DbType.String, dr["RequestPwdEmailTitle"]);
            sqlParameters[10] = access.GetParameter("@RequestPwdEmailBody", DbType.String, dr["RequestPwdEmailBody"]);
        }
        /// <summary>
        /// Overwrites the ten non-key columns of the row matched by BaseProjectID; BaseProjectID
        /// itself is never changed by this statement.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE ProjectLoginSetting SET NewUserAccessOption=@NewUserAccessOption,IfEmailNewUser=@IfEmailNewUser,");
            sqlCommand.Append("IfAutoSetPassword=@IfAutoSetPassword,AutoSetPwdEmailTitle=@AutoSetPwdEmailTitle,AutoSetPwdEmailBody=@AutoSetPwdEmailBody,");
            sqlCommand.Append("IfSupportRequestPwd=@IfSupportRequestPwd,RequestPwdEmailTitle=@RequestPwdEmailTitle,RequestPwdEmailBody=@RequestPwdEmailBody,");
            sqlCommand.Append("NewUserEmailTitle=@NewUserEmailTitle,NewUserEmailBody=@NewUserEmailBody WHERE BaseProjectID=@BaseProjectID");
            sqlParameters = new IDataParameter[11];
            // The key is read from the row's current value rather than its original one, so the
            // WHERE clause matches whatever BaseProjectID the DataRow holds now.
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@NewUserAccessOption", DbType.Int32, dr["NewUserAccessOption"]);
            sqlParameters[2] = access.GetParameter("@IfEmailNewUser", DbType.Int32, dr["IfEmailNewUser"]);
            sqlParameters[3] = access.GetParameter("@NewUserEmailTitle", DbType.String, dr["NewUserEmailTitle"]);
            sqlParameters[4] = access.GetParameter("@NewUserEmailBody", DbType.String, dr["NewUserEmailBody"]);
            sqlParameters[5] = access.GetParameter("@IfAutoSetPassword", DbType.Int32, dr["IfAutoSetPassword"]);
            sqlParameters[6] = access.GetParameter("@AutoSetPwdEmailTitle", DbType.String, dr["AutoSetPwdEmailTitle"]);
            sqlParameters[7] = access.GetParameter("@AutoSetPwdEmailBody", DbType.String, dr["AutoSetPwdEmailBody"]);
            sqlParameters[8] = access.GetParameter("@IfSupportRequestPwd", DbType.Int32, dr["IfSupportRequestPwd"]);
            sqlParameters[9] = access.GetParameter("@RequestPwdEmailTitle", DbType.String, dr["RequestPwdEmailTitle"]);
            sqlParameters[10] = access.GetParameter("@RequestPwdEmailBody", DbType.String, dr["RequestPwdEmailBody"]);
        }
    }
}
