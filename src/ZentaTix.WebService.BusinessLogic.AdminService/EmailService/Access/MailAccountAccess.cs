/*
 * Ties the inherited BaseAccess members to the MailAccount table and adds no query builders of its
 * own.
 */
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
    /// <summary>
    /// MailAccountAccess
    /// </summary>
    public class MailAccountAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "MailAccount"; }
        }

    }
}
