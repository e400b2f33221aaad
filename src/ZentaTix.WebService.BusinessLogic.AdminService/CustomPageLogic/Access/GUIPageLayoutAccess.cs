using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access
{
    /// <summary>
    /// The custom-page designer's read of the page layouts (the GUIPageControl table), as the result
    /// table GUIPageLayout.
    /// </summary>
    internal class GUIPageLayoutAccess : GUIPageControlAccess
    {
        protected override string TableName
        {
            get { return "GUIPageLayout"; }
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
