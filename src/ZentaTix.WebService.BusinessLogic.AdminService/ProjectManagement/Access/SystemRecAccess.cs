/*
 * Declares an access class with no statements of its own; it only overrides TableName with a fixed
 * value.
 */
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.ProjectManagement.Access
{
    public class SystemRecAccess: BaseAccess
    {

        protected override string TableName
        {
            get
            {
                return "xxxx";
            }
        }
    }
}
