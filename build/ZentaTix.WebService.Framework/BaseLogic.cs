namespace ZentaTix.WebService.Framework.DataUtility
{
    /// <summary>
    /// Base of the business logic classes of the web services.
    /// </summary>
    public abstract class BaseLogic
    {
    }
}
