/*
 * Expires entries in the shared CacheManage caches after user, role or page-field changes. It can
 * expire the page-field caches as a whole, one project's user-project and role-setting entries,
 * every role-setting entry, or one project page's field-access entry. The bulk operations take the
 * CacheManage lock around the call, and the keyed ones go through CacheManage.SetCacheExpired with
 * a key object.
 */
using ZentaTix.Windows.Framework.Utility;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;
using ZentaTix.WebService.BusinessLogic.ClientAccess.Cache;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// cache about user module: the user-project, role-setting and page-field caches
    /// </summary>
    public class UserCacheManager
    {
        /// <summary>
        /// set all page field cache expired
        /// </summary>
        public static void SetAllPageFieldExpired()
        {
            AllPageFieldCache cache = (AllPageFieldCache)CacheManage.GetCache(eCacheType.AllPageField);
            // Each of the two caches gets its own Lock/UnLock section, and the lock is released
            // between them.
            CacheManage.Lock();
            cache.SetAllExpiredTag();
            CacheManage.UnLock();

            PageFieldCatch pfCache = (PageFieldCatch)CacheManage.GetCache(eCacheType.PageField);

            CacheManage.Lock();
            pfCache.SetAllPageFieldCacheExpired();
            CacheManage.UnLock();
        }

        /// <summary>
        /// set the user project cache expired
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="flag"></param>
        public static void SetCacheExpired(int projectID,bool flag)
        {
           
                // The key constructor throws for a projectID of 0 or less, so such a call fails
                // before either cache is touched.
                UserProjectCacheKey cacheKey = new UserProjectCacheKey(projectID);
                CacheManage.SetCacheExpired(eCacheType.UserProject, cacheKey, flag);

			RoleSettingCacheKey key = new RoleSettingCacheKey(projectID);
		    ZentaTix.WebService.BusinessLogic.ClientAccess.Cache.CacheManage.SetCacheExpired(eCacheType.RoleSetting, key, flag);
        }

        // 项目权限设置Cache全部过期
        internal static void SetAllCacheExpired()
        {
            RoleSettingCache roleSettingCache = (RoleSettingCache)CacheManage.GetCache(eCacheType.RoleSetting);

            CacheManage.Lock();
            roleSettingCache.SetAllRoleCacheExpired();
            CacheManage.UnLock();
        }

		////字段权限设置Cache过期
		internal static void SetPageFieldAccessExpired(int projectID, int pageID, bool expiredFlag)
		{
			PageFieldCatchKey key = new PageFieldCatchKey(projectID,pageID);
		    ZentaTix.WebService.BusinessLogic.ClientAccess.Cache.CacheManage.SetCacheExpired(eCacheType.PageField, key, expiredFlag);
		}
    }
}
