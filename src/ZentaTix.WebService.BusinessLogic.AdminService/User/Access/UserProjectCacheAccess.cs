using ZentaTix.WebService.BusinessLogic.ClientAccess.Cache;
using ZentaTix.Windows.Framework.Utility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// Cache about User module
    /// </summary>
    public class UserProjectCacheAccess
    {
    }
}
