/*
 * Flags the caches behind custom pages as expired through CacheManage. GUIPages is flagged by
 * project, CustomPageGUI by a project-and-page key or for a whole project, and UserPageFieldAccess
 * for one project or for all. The keyed calls go through CacheManage.SetCacheExpired. The
 * project-wide and all-entries calls fetch the cache object and change its flags between
 * CacheManage.Lock and UnLock.
 */
using ZentaTix.WebService.BusinessLogic.ClientAccess.Cache;
using ZentaTix.Windows.Framework.Utility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    internal static class CustomPagesCacheManager
    {
        internal static void SetGUIPagesExpired(int projectID, bool isExpired)
        {
            CacheManage.SetCacheExpired(eCacheType.GUIPages, projectID, isExpired);
        }

        internal static void SetCustomPageExpired(int projectID, int pageID, bool isExpired)
        {
            CustomPageCacheKey key = new CustomPageCacheKey(projectID, pageID);
            CacheManage.SetCacheExpired(eCacheType.CustomPageGUI, key, isExpired);
        }

        internal static void SetCustomPageExpired(int projectID, bool isExpired)
        {
            // The cast assumes this cache type is held as a CustomPageCache; any other object
            // throws InvalidCastException.
            CustomPageCache cache = (CustomPageCache)CacheManage.GetCache(eCacheType.CustomPageGUI);

            CacheManage.Lock();
            cache.SetCustomPageExpiredFlag(projectID, isExpired);
            CacheManage.UnLock();
        }

        internal static void SetPageFieldAccessExpired()
        {
            PageFieldCatch pageFieldCache = (PageFieldCatch)CacheManage.GetCache(eCacheType.UserPageFieldAccess);

            CacheManage.Lock();
            pageFieldCache.SetAllPageFieldCacheExpired();
            CacheManage.UnLock();
        }

        internal static void SetPageFieldAccessExpired(int projectID)
        {
            PageFieldCatch pageFieldCache = (PageFieldCatch)CacheManage.GetCache(eCacheType.UserPageFieldAccess);
            CacheManage.Lock();
            pageFieldCache.SetPageFieldCacheExpired(projectID);
            CacheManage.UnLock();
        }
    }
}
