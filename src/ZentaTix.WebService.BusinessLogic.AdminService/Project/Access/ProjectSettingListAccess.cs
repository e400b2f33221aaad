/*
 * Builds one SQL statement per call for the ProjectSettingList table, where a setting is addressed
 * by ProjectID and SettingItemID. The statements cover selects by project, by item or by integer
 * value, plus insert, update, delete and a copy from one project to another. Each method appends
 * to the inherited sqlCommand. All but the unfiltered select also replace sqlParameters with
 * values from their arguments or a DataRow. Running the statement is left to the code holding this
 * access object.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
    public class ProjectSettingListAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "ProjectSettingList"; }
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            // Text is appended, not assigned, so calling two builder methods on one instance joins
            // both statements; use a fresh instance per statement.
            sqlCommand.Append(@"select * from ProjectSettingList ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");


            // Values travel as typed Int32 parameters built by the DBAccess, not as text inside
            // the SQL.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// This unfiltered query returns the settings of every project and leaves sqlParameters
        /// untouched.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append(@"select * from ProjectSettingList ");
         
        }

        /// <summary>
        /// Returns the rows for one project and one setting item.
        /// </summary>
        public void SelectRecord(DBAccess access,int ProjectID,int SettingItemID)
        {
            sqlCommand.Append(@"select * from ProjectSettingList ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and SettingItemID=@SettingItemID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@SettingItemID", DbType.Int32, SettingItemID);
        }

        /// <summary>
        /// Matches rows of one project whose setting item holds a given integer value. The
        /// parameters are listed in the same order as the WHERE clause.
        /// </summary>
        public void SelectEmailSettingRecord(DBAccess access, int projectID,int SettingItemID, int SettingValueInteger)
        {
            sqlCommand.Append(@"select * from ProjectSettingList ");
            sqlCommand.Append(" WHERE SettingItemID = @SettingItemID AND SettingValueInteger = @SettingValueInteger AND ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@SettingItemID", DbType.Int32, SettingItemID);
            sqlParameters[1] = access.GetParameter("@SettingValueInteger", DbType.Int32, SettingValueInteger);
            sqlParameters[2] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }        
        
        /// <summary>
        /// This is the same match without the project filter, so rows from all projects holding
        /// that value come back.
        /// </summary>
        public void SelectEmailSettingRecord(DBAccess access,int SettingItemID, int SettingValueInteger)
        {
            sqlCommand.Append(@"select * from ProjectSettingList ");
            sqlCommand.Append(" WHERE SettingItemID = @SettingItemID AND SettingValueInteger = @SettingValueInteger");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@SettingItemID", DbType.Int32, SettingItemID);
            sqlParameters[1] = access.GetParameter("@SettingValueInteger", DbType.Int32, SettingValueInteger);
        }

        /// <summary>
        /// All five columns come from the row's current values. Nothing here checks whether the
        /// ProjectID and SettingItemID pair already exists.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO ProjectSettingList (ProjectID,SettingItemID,SettingValueInteger,SettingValueText,SettingDescription)");
            sqlCommand.Append(" VALUES ( @ProjectID,@SettingItemID,@SettingValueInteger,@SettingValueText,@SettingDescription)");
            sqlParameters = new IDataParameter[5];
           
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@SettingItemID", DbType.Int32, dr["SettingItemID"]);
            sqlParameters[2] = access.GetParameter("@SettingValueInteger", DbType.Int32, dr["SettingValueInteger"]);
            sqlParameters[3] = access.GetParameter("@SettingValueText", DbType.String, dr["SettingValueText"]);
            sqlParameters[4] = access.GetParameter("@SettingDescription", DbType.String, dr["SettingDescription"]);
        }

        /// <summary>
        /// Only the three value columns are written. ProjectID and SettingItemID pick the record
        /// and are read from the current version.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE ProjectSettingList SET SettingValueInteger = @SettingValueInteger,SettingValueText = @SettingValueText,SettingDescription = @SettingDescription");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and SettingItemID=@SettingItemID  ");
            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@SettingValueInteger", DbType.Int32, dr["SettingValueInteger"]);
            sqlParameters[1] = access.GetParameter("@SettingValueText", DbType.String, dr["SettingValueText"]);
            sqlParameters[2] = access.GetParameter("@SettingDescription", DbType.String, dr["SettingDescription"]);
            sqlParameters[3] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[4] = access.GetParameter("@SettingItemID", DbType.Int32, dr["SettingItemID"]);
        }

        /// <summary>
        /// Keys come from DataRowVersion.Original because a row marked Deleted cannot return
        /// current values.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM ProjectSettingList");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and SettingItemID=@SettingItemID  ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@SettingItemID", DbType.Int32, dr["SettingItemID", DataRowVersion.Original]);
        }

        /// <summary>
        /// Copies the template project's settings inside the database with one INSERT ... SELECT.
        /// For template 1 holding items 10 and 11, new project 9 gains rows (9, 10, ...) and (9,
        /// 11, ...), with the same values and descriptions.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO ProjectSettingList (ProjectID,SettingItemID,SettingValueInteger,SettingValueText,SettingDescription) ");
            sqlCommand.Append("(SELECT @newProjectID,SettingItemID,SettingValueInteger,SettingValueText,SettingDescription ");
            sqlCommand.Append("FROM ProjectSettingList WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

    }
}
