/*
 * Builds parameterized SQL statements for the ProjectSMTPSettings table, which holds one project's
 * outgoing mail server settings keyed by ProjectID. Each builder method appends its statement text
 * to the inherited sqlCommand and replaces sqlParameters with a new array, and none of them runs
 * the statement. Row-based methods read column values straight from a DataRow, so the row must
 * carry every column the statement names. CopyRecord works purely in SQL, cloning a template
 * project's rows under a new project ID.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
public class ProjectSMTPSettingsAccess: BaseAccess
{

#region  查询方法
/// <summary>
/// Reads every row for every project; it sets no parameters, so sqlParameters keeps whatever it
/// held before.
/// </summary>
public void SelectRecord( DBAccess access)
    {
        sqlCommand.Append("SELECT * FROM ProjectSMTPSettings");
    }
    /// <summary>
    /// Limits the read to one project, passing the ID as a typed Int32 parameter instead of placing
    /// it in the text.
    /// </summary>
    public  void SelectRecord(DBAccess access,int ProjectID)
    {
        sqlCommand.Append("SELECT * FROM ProjectSMTPSettings");

        sqlCommand.Append(" WHERE ProjectID = @ProjectID");

        sqlParameters = new IDataParameter[1];
        sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
    }
    #endregion

    #region  增加方法
    /// <summary>
    /// Inserts all nine columns, including SettingChanged, from the row's current values; the array
    /// order follows the placeholder order in the text.
    /// </summary>
    public  void AddRecord(DBAccess access,DataRow dr)
    {
        sqlCommand.Append("INSERT INTO ProjectSMTPSettings(ProjectID,SMTPMailServer,SMTPLogonNeeded,SMTPAccount ");
        sqlCommand.Append(",SMTPPassword,CharSetSetting,LineBreakCount,SMTPPort,SettingChanged) ");
        sqlCommand.Append("     VALUES(@ProjectID,@SMTPMailServer,@SMTPLogonNeeded,@SMTPAccount ");
        sqlCommand.Append(",@SMTPPassword,@CharSetSetting,@LineBreakCount,@SMTPPort,@SettingChanged) ");

        sqlParameters = new IDataParameter[9];
        sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,dr["ProjectID"]);
        sqlParameters[1] = access.GetParameter("@SMTPMailServer", DbType.String,dr["SMTPMailServer"]);
        sqlParameters[2] = access.GetParameter("@SMTPLogonNeeded", DbType.Int32,dr["SMTPLogonNeeded"]);
        sqlParameters[3] = access.GetParameter("@SMTPAccount", DbType.String,dr["SMTPAccount"]);
        sqlParameters[4] = access.GetParameter("@SMTPPassword", DbType.String,dr["SMTPPassword"]);
        sqlParameters[5] = access.GetParameter("@CharSetSetting", DbType.String, dr["CharSetSetting"]);
        sqlParameters[6] = access.GetParameter("@LineBreakCount", DbType.Int32, dr["LineBreakCount"]);
        sqlParameters[7] = access.GetParameter("@SMTPPort", DbType.Int32, dr["SMTPPort"]);
        sqlParameters[8] = access.GetParameter("@SettingChanged", DbType.Int32, dr["SettingChanged"]);
    }
    #endregion

    #region  更新方法
    /// <summary>
    /// Rewrites the seven mail columns of the row whose ProjectID matches, while SettingChanged
    /// stays at its stored value. The key is read from the row's current version, so an edited
    /// ProjectID would select the row under the new key.
    /// </summary>
    public  void UpdateRecord(DBAccess access,DataRow dr)
    {
        sqlCommand.Append("UPDATE ProjectSMTPSettings SET SMTPMailServer = @SMTPMailServer,SMTPLogonNeeded = @SMTPLogonNeeded,SMTPAccount = @SMTPAccount, SMTPPassword = @SMTPPassword,CharSetSetting = @CharSetSetting,LineBreakCount = @LineBreakCount,SMTPPort = @SMTPPort");

        sqlCommand.Append(" WHERE ProjectID = @ProjectID");

        sqlParameters = new IDataParameter[8];
        sqlParameters[0] = access.GetParameter("@SMTPMailServer", DbType.String,dr["SMTPMailServer"]);
        sqlParameters[1] = access.GetParameter("@SMTPLogonNeeded", DbType.Int32, dr["SMTPLogonNeeded"]);
        sqlParameters[2] = access.GetParameter("@SMTPAccount", DbType.String, dr["SMTPAccount"]);
        sqlParameters[3] = access.GetParameter("@SMTPPassword", DbType.String,dr["SMTPPassword"]);
        sqlParameters[4] = access.GetParameter("@CharSetSetting", DbType.String,dr["CharSetSetting"]);
        sqlParameters[5] = access.GetParameter("@LineBreakCount", DbType.String,dr["LineBreakCount"]);
        sqlParameters[6] = access.GetParameter("@SMTPPort", DbType.Int32, dr["SMTPPort"]);
        sqlParameters[7] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
    }
    #endregion

    #region  删除方法
    /// <summary>
    /// The key is read from the Original version because a DataRow marked Deleted has no current
    /// values, and indexing it without a version throws.
    /// </summary>
    public  void DeleteRecord(DBAccess access,DataRow dr)
    {
        sqlCommand.Append("DELETE FROM ProjectSMTPSettings");
        sqlCommand.Append(" WHERE ProjectID = @ProjectID");

        sqlParameters = new IDataParameter[1];
        sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32,dr["ProjectID",System.Data.DataRowVersion.Original]);
    }
    #endregion

    #region  复制方法
    /// <summary>
    /// Copies each template row in one INSERT...SELECT, keeping every column but the project ID.
    /// With template 3 and new project 7, each ProjectID 3 row gains a twin with ProjectID 7, and a
    /// template with no rows inserts nothing.
    /// </summary>
    public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
    {
        sqlCommand.Append("INSERT INTO ProjectSMTPSettings(ProjectID,SMTPMailServer,SMTPLogonNeeded,SMTPAccount ");
        sqlCommand.Append(",SMTPPassword,CharSetSetting,LineBreakCount,SMTPPort,SettingChanged) ");
        sqlCommand.Append("(SELECT @newProjectID,SMTPMailServer,SMTPLogonNeeded,SMTPAccount,SMTPPassword ");
        sqlCommand.Append(",CharSetSetting,LineBreakCount,SMTPPort,SettingChanged ");
        sqlCommand.Append("  FROM ProjectSMTPSettings WHERE ProjectID = @templateProjectID) ");

        sqlParameters = new IDataParameter[2];
        sqlParameters[0] = access.GetParameter("@newProjectID", System.Data.DbType.Int32, newProjectID);
        sqlParameters[1] = access.GetParameter("@templateProjectID", System.Data.DbType.Int32, templateProjectID);
    }
    #endregion
    protected override string TableName
    {
        get
        {
            return "ProjectSMTPSettings";
        }
    }
}
}
