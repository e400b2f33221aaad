using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access
{
    /// <summary>
    /// The page rights of the roles (the PageFieldAccess table), as the result table GUIPageRoleAccess.
    /// </summary>
    public class GUIPageRoleAccessAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "GUIPageRoleAccess"; }
        }

        /// <summary>
        /// Reads the rows of one project.
        /// </summary>
        public void SelectRecords(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM PageFieldAccess WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }
    }
}
