using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
    /// <summary>
    /// An access whose command text and parameters are given by its caller.
    /// </summary>
    public class ParentAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "Parent"; }
        }
    }
}
