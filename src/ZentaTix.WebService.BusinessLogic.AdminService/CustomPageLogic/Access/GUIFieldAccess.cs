using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access
{
    /// <summary>
    /// The custom-page designer's read of the GUIFields table, as the result table GUIField.
    /// </summary>
    public class GUIFieldAccess : GUIFieldsAccess
    {
        protected override string TableName
        {
            get { return "GUIField"; }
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
