/*
 * Prepares a single INSERT into UserLogin from a DataRow that holds UserID, IsLogin and the last
 * login and logout times. Nothing is executed here, and the row's values are bound exactly as
 * given.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
    public class UserLoginAccess:BaseAccess
    {
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(" INSERT INTO UserLogin(UserID,IsLogin,LastLoginTime,LastLogoutTime) ");

            sqlCommand.Append(" VALUES(@UserID, @IsLogin, @LastLoginTime,@LastLogoutTime) ");

            sqlParameters = new IDataParameter[4];

            sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            // IsLogin is bound as a String, not as a number or a boolean, so the DataRow value is
            // sent to the database as text.
            sqlParameters[1] = access.GetParameter("@IsLogin", DbType.String, dr["IsLogin"]);
            sqlParameters[2] = access.GetParameter("@LastLoginTime", DbType.DateTime, dr["LastLoginTime"]);
            sqlParameters[3] = access.GetParameter("@LastLogoutTime", DbType.DateTime, dr["LastLogoutTime"]);
            
        }

        protected override string TableName
        {
            get { return "UserLogin"; }
        }
    }
}
