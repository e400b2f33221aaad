/*
 * Builds parameterized SQL for the ProjectPOP3Settings table, which stores a project's
 * incoming-mail server, port, logon flag and account. Each query, insert, update and delete
 * appends text to the inherited sqlCommand builder and sets sqlParameters to a new array, so one
 * call prepares one statement. CopyRecord duplicates a template project's settings under a new
 * project ID. ProjectID is the only column used to pick rows, so a project's settings are
 * addressed as a unit.
 */
using System;
using System.Data;
using System.Linq;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.Windows.Framework.DataAccess;

using Access = ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
    public class ProjectPOP3SettingsAccess : BaseAccess
    {
        #region Query Methods

        /// <summary>
        /// Without a filter this reads the settings of every project.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("SELECT * FROM ProjectPOP3Settings");
        }

        /// <summary>
        /// 根据projectid
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            // The second append relies on its leading space to separate the WHERE clause from the
            // table name.
            sqlCommand.Append("SELECT * FROM ProjectPOP3Settings");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        #endregion Query Methods

        #region Add Methods

        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO ProjectPOP3Settings (ProjectID,POP3MailServer,POP3LogonNeeded,POP3Account,POP3Password,POP3Port)");
            sqlCommand.Append(" VALUES (@ProjectID,@POP3MailServer,@POP3LogonNeeded,@POP3Account,@POP3Password,@POP3Port)");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@POP3MailServer", DbType.String, dr["POP3MailServer"]);
            // The logon flag is passed as DbType.Int32, like the port, and not as a boolean type.
            sqlParameters[2] = access.GetParameter("@POP3LogonNeeded", DbType.Int32, dr["POP3LogonNeeded"]);
            sqlParameters[3] = access.GetParameter("@POP3Account", DbType.String, dr["POP3Account"]);
            sqlParameters[4] = access.GetParameter("@POP3Password", DbType.String, dr["POP3Password"]);
            sqlParameters[5] = access.GetParameter("@POP3Port", DbType.Int32, dr["POP3Port"]);
        }

        #endregion Add Methods

        #region Update Methods

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // All five setting columns are overwritten. ProjectID is matched but not changed, and
            // its value comes from the row's current version.
            sqlCommand.Append("UPDATE ProjectPOP3Settings SET POP3MailServer = @POP3MailServer,POP3LogonNeeded = @POP3LogonNeeded,POP3Account = @POP3Account,POP3Password = @POP3Password,POP3Port = @POP3Port");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            // ProjectID is last here, unlike the insert, where it comes first; each value is
            // paired with its name in GetParameter.
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@POP3MailServer", DbType.String, dr["POP3MailServer"]);
            sqlParameters[1] = access.GetParameter("@POP3LogonNeeded", DbType.Int32, dr["POP3LogonNeeded"]);
            sqlParameters[2] = access.GetParameter("@POP3Account", DbType.String, dr["POP3Account"]);
            sqlParameters[3] = access.GetParameter("@POP3Password", DbType.String, dr["POP3Password"]);
            sqlParameters[4] = access.GetParameter("@POP3Port", DbType.Int32, dr["POP3Port"]);
            sqlParameters[5] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
        }

        #endregion Update Methods

        #region Delete Methods

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM ProjectPOP3Settings");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            // The Original version is read because ADO.NET throws DeletedRowInaccessibleException
            // when the current values of a row marked Deleted are read.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
        }
        #endregion Delete Methods

        #region Copy Methods

        /// <summary>
        /// 复制备份一个邮件设置
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            // INSERT ... SELECT copies everything in one statement. With template 7 and new
            // project 12, every row whose ProjectID is 7 is inserted again with ProjectID 12 and
            // the same server, flag, account, password and port. If the template has no row,
            // nothing is inserted.
            sqlCommand.Append("INSERT INTO ProjectPOP3Settings(ProjectID,POP3MailServer,POP3LogonNeeded ");
            sqlCommand.Append(",POP3Account,POP3Password,POP3Port)(SELECT @newProjectID,POP3MailServer ");
            sqlCommand.Append(",POP3LogonNeeded,POP3Account,POP3Password,POP3Port ");
            sqlCommand.Append("  FROM ProjectPOP3Settings WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
        #endregion

        #region Base Member
        /// <summary>
        /// Table name given to the base class; it matches the table in every statement here.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "ProjectPOP3Settings";
            }
        }
        #endregion
    }
}
