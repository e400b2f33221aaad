using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access
{
    /// <summary>
    /// The custom fields of knowledge items (table GUIKnowledgeField).
    /// </summary>
    public class GUIKnowledgeFieldAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "GUIKnowledgeField"; }
        }

        /// <summary>
        /// Reads the rows of one project.
        /// </summary>
        public void SelectRecords(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM GUIKnowledgeField WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }
    }
}
