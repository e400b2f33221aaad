/*
 * Builds the SQL and parameters for EmailSummaryReportParameter rows, which are keyed by ProjectID
 * and ReportID. It follows the append-then-bind pattern: select by project or by project and
 * report; add, update and delete from a DataRow; and copy a template project's rows into a new
 * project. No method executes a statement; each fills sqlCommand and sqlParameters for a single
 * statement.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
    public class EmailSummaryReportParameterAccess : BaseAccess
    {
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("SELECT * FROM EmailSummaryReportParameter");
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM EmailSummaryReportParameter");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int ReportID)
        {
            sqlCommand.Append("SELECT * FROM EmailSummaryReportParameter");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ReportID = @ReportID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@ReportID", DbType.Int32, ReportID);
        }

        /// <summary>
        /// Description is the only text column and is bound as String; the other three values are
        /// Int32. The row must already carry both key values.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO EmailSummaryReportParameter (ProjectID,ReportID,ParamFieldID,Description)");
            sqlCommand.Append(" VALUES (@ProjectID,@ReportID,@ParamFieldID,@Description)");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ReportID", DbType.Int32, dr["ReportID"]);
            sqlParameters[2] = access.GetParameter("@ParamFieldID", DbType.Int32, dr["ParamFieldID"]);
            sqlParameters[3] = access.GetParameter("@Description", DbType.String, dr["Description"]);
        }

        /// <summary>
        /// Changes only ParamFieldID and Description. ProjectID and ReportID identify the row, are
        /// read from the DataRow's current version, and their parameters are placed after the SET
        /// values.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE EmailSummaryReportParameter SET ParamFieldID = @ParamFieldID,Description = @Description");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ReportID = @ReportID");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ParamFieldID", DbType.Int32, dr["ParamFieldID"]);
            sqlParameters[1] = access.GetParameter("@Description", DbType.String, dr["Description"]);
            sqlParameters[2] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[3] = access.GetParameter("@ReportID", DbType.Int32, dr["ReportID"]);
        }

        /// <summary>
        /// Original row versions are needed because reading the current values of a Deleted DataRow
        /// throws.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM EmailSummaryReportParameter");
            sqlCommand.Append("  WHERE ProjectID = @ProjectID AND ReportID = @ReportID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ReportID", DbType.Int32, dr["ReportID", DataRowVersion.Original]);
        }
        /// <summary>
        /// INSERT ... SELECT duplicates each parameter row of the template project under
        /// newProjectID, keeping ReportID, ParamFieldID and Description. For instance, two rows
        /// under project 5 become two more rows under project 9.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO EmailSummaryReportParameter(ProjectID,ReportID,ParamFieldID,Description) ");
            sqlCommand.Append("(SELECT @newProjectID,ReportID,ParamFieldID,Description ");
            sqlCommand.Append("  FROM EmailSummaryReportParameter WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
        /// <summary>
        /// Overrides TableName with the table that all statements here use.
        /// </summary>
        protected override string TableName
        {
            get { return "EmailSummaryReportParameter"; }
        }
    }
}
