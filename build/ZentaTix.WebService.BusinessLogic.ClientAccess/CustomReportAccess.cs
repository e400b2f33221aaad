using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.ClientAccess.Report
{
    /// <summary>
    /// The custom reports of a project.
    /// </summary>
    public class CustomReportAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "CustomReport"; }
        }

        /// <summary>
        /// Copies every custom report of the template project into the new project.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO CustomReport (ProjectID,ReportID,ReportName,ReportDefinition) ");
            sqlCommand.Append("SELECT @newProjectID,ReportID,ReportName,ReportDefinition FROM CustomReport WHERE ProjectID = @templateProjectID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
    }
}
