using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access
{
    /// <summary>
    /// The fields that the page layouts show: the GUIFields table, under its own name, which
    /// GUIPageControlLogic links its field from.
    /// </summary>
    public class GUIPageLayoutFieldAccess : GUIFieldsAccess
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
