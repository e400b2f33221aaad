using ZentaTix.Windows.Framework.Utility;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;
using ZentaTix.WebService.BusinessLogic.ClientAccess.Cache;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// cache about user module
    /// </summary>
    public class UserCacheManager
    {
        /// <summary>
        /// set all page field cache expired
        /// </summary>
        public static void SetAllPageFieldExpired()
        {
            // The cache is fetched first, then its tags are set under the global CacheManage lock.
            AllPageFieldCache cache = (AllPageFieldCache)CacheManage.GetCache(eCacheType.AllPageField);
            CacheManage.Lock();
            cache.SetAllExpiredTag();
            // If SetAllExpiredTag throws, UnLock is not reached.
            CacheManage.UnLock();
        }

        /// <summary>
        /// set the user project cache expired
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="flag"></param>
        public static void SetCacheExpired(int projectID,bool flag)
        {
           
                // projectID must be positive, or the key constructor throws.
                UserProjectCacheKey cacheKey = new UserProjectCacheKey(projectID);
                CacheManage.SetCacheExpired(eCacheType.UserProject, cacheKey, flag);
            
        }
    }
}
