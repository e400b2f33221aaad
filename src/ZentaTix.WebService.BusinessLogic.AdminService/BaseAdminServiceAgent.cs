namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// Base of the admin service's partial classes.
    /// </summary>
    public abstract class BaseAdminServiceAgent
    {
    }
}
