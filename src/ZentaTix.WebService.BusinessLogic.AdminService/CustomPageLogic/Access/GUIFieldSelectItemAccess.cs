using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access
{
    /// <summary>
    /// The custom-page designer's read of the GUIFieldSelectItems table (the result table keeps that
    /// name, which GUIFieldsLogic reads its items from).
    /// </summary>
    public class GUIFieldSelectItemAccess : GUIFieldSelectItemsAccess
    {
        /// <summary>
        /// Reads the rows of one project.
        /// </summary>
        public void SelectRecords(DBAccess access, int projectID)
        {
            SelectRecord(access, projectID);
        }
    }
}
