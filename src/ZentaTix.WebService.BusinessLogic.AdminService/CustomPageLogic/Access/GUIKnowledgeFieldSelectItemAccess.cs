using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access
{
    /// <summary>
    /// The choice items of the knowledge items' custom fields (table GUIKnowledgeFieldSelectItem).
    /// </summary>
    public class GUIKnowledgeFieldSelectItemAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "GUIKnowledgeFieldSelectItem"; }
        }

        /// <summary>
        /// Reads the rows of one project.
        /// </summary>
        public void SelectRecords(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM GUIKnowledgeFieldSelectItem WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }
    }
}
