using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
    /// <summary>
    /// UserAccess
    /// </summary>
    public class UserAccess : BaseAccess
    {
        /// <summary>
        /// Builds SQL for the ZentatixUsers table.
        /// </summary>
        protected override string TableName
        {
            get { return "ZentatixUsers"; }
        }

        /// <summary>
        /// select from ZentatixUsers
        /// </summary>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public void SelectRecord(DBAccess access, int projectid)
        {
            // Returns all users; projectid does not filter the query.
            sqlCommand.Append("Select * from ZentatixUsers");
        }

    }
}
