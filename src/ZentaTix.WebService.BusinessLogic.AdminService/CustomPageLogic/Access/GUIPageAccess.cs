using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access
{
    /// <summary>
    /// The custom-page designer's read of the GUIPages table, as the result table GUIPage.
    /// </summary>
    internal class GUIPageAccess : GUIPagesAccess
    {
        protected override string TableName
        {
            get { return "GUIPage"; }
        }

        /// <summary>
        /// Reads the rows of one project.
        /// </summary>
        public void SelectRecords(DBAccess access, int projectID)
        {
            SelectRecord(access, projectID);
        }
    }
}
