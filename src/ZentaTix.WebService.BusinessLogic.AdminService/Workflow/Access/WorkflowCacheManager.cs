using ZentaTix.Windows.Framework.Utility;
using ZentaTix.WebService.BusinessLogic.ClientAccess.Cache;


namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
    /// <summary>
    /// CacheManager in Workflow module
    /// </summary>
   static class WorkflowCacheManager
    {
        /// <summary>
        /// set Workflow Cache expired
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="workflowID"></param>
       internal static void SetWorkflowExpired(int projectID, int workflowID,bool flag)
        {
            // Expires the cached settings of one workflow in one project.
            WorkflowSettingCacheKey cacheKey = new WorkflowSettingCacheKey(projectID, workflowID);
            CacheManage.SetCacheExpired(eCacheType.WorkflowSetting, cacheKey, flag);
        }

        /// <summary>
        /// set a project's Workflow  expired
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="flag"></param>
       internal static void SetWorkflowExpired(int projectID, bool flag)
       {
           // Expires all workflows of a project at once; the flag is set while CacheManage is
           // locked.
           WorkflowSettingCache cache = (WorkflowSettingCache)CacheManage.GetCache(eCacheType.WorkflowSetting);
           CacheManage.Lock();
           cache.SetWorkflowExpiredFlag(projectID, flag);
           // If SetWorkflowExpiredFlag throws, UnLock is not reached.
           CacheManage.UnLock();
       }
    }
}
