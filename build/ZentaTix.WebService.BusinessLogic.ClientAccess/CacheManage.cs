/*
 * Tracks which keys of each kind of settings cache are marked expired. CacheManage makes one
 * SettingCache per eCacheType on first request and keeps it for the life of the process. The
 * subclasses add bulk setters that flip every flag, or only the flags of one project. Flags are
 * set under CacheManage's single lock. Lock and UnLock expose that lock for callers that must hold
 * it across several steps. The bulk setters can only reach keys that have already been flagged
 * once, since they loop over existing entries.
 */
using System.Collections.Generic;
using System.Threading;
using ZentaTix.Windows.Framework.Utility;

namespace ZentaTix.WebService.BusinessLogic.ClientAccess.Cache
{
    /// <summary>
    /// Holds one cache per eCacheType, made on first use, and the lock that guards them all.
    /// </summary>
    public static class CacheManage
    {
        private static readonly object sync = new object();
        /// <summary>
        /// Read and written only under sync.
        /// </summary>
        private static readonly Dictionary<eCacheType, SettingCache> caches = new Dictionary<eCacheType, SettingCache>();

        public static object GetCache(eCacheType type)
        {
            lock (sync)
            {
                SettingCache cache;
                // A cache is made once per type, and later calls return that same instance.
                if (!caches.TryGetValue(type, out cache))
                {
                    cache = Create(type);
                    caches.Add(type, cache);
                }
                return cache;
            }
        }

        private static SettingCache Create(eCacheType type)
        {
            switch (type)
            {
                case eCacheType.AllPageField: return new AllPageFieldCache();
                case eCacheType.CustomPageGUI: return new CustomPageCache();
                case eCacheType.PageField:
                // Both types use the same class but get separate instances, because the dictionary
                // is keyed by type.
                case eCacheType.UserPageFieldAccess: return new PageFieldCatch();
                case eCacheType.RoleSetting: return new RoleSettingCache();
                case eCacheType.WorkflowSetting: return new WorkflowSettingCache();
                // Any other type gets a plain SettingCache, which offers only the per-key setter.
                default: return new SettingCache();
            }
        }

        public static void Lock()
        {
            // Monitor is re-entrant, so a thread holding Lock can still call GetCache or
            // SetCacheExpired. Each Lock needs a matching UnLock on the same thread.
            Monitor.Enter(sync);
        }

        public static void UnLock()
        {
            Monitor.Exit(sync);
        }

        /// <summary>
        /// Marks the entry of key (a CacheKey, or a project ID) expired or fresh.
        /// </summary>
        public static void SetCacheExpired(eCacheType type, object key, bool expired)
        {
            SettingCache cache = (SettingCache)GetCache(type);
            // GetCache released the lock before returning, so it is taken again to guard the flag
            // dictionary.
            lock (sync)
            {
                cache.SetExpired(key, expired);
            }
        }
    }

    /// <summary>
    /// The expired flags of the entries of one kind of settings, by key.
    /// </summary>
    public class SettingCache
    {
        protected readonly Dictionary<object, bool> expiredFlags = new Dictionary<object, bool>();

        internal void SetExpired(object key, bool expired)
        {
            expiredFlags[key] = expired;
        }

        /// <summary>
        /// Sets the flag of every entry that match selects.
        /// </summary>
        protected void SetExpired(System.Predicate<object> match, bool expired)
        {
            // The keys are copied into a list first, so flags can be assigned inside the loop
            // without changing the collection being enumerated.
            foreach (object key in new List<object>(expiredFlags.Keys))
            {
                if (match(key))
                    expiredFlags[key] = expired;
            }
        }
    }

    public class AllPageFieldCache : SettingCache
    {
        public void SetAllExpiredTag()
        {
            SetExpired(key => true, true);
        }
    }

    public class RoleSettingCache : SettingCache
    {
        public void SetAllRoleCacheExpired()
        {
            SetExpired(key => true, true);
        }
    }

    public class PageFieldCatch : SettingCache
    {
        public void SetAllPageFieldCacheExpired()
        {
            SetExpired(key => true, true);
        }

        public void SetPageFieldCacheExpired(int projectID)
        {
            // Keys of other types never match, including bare project IDs stored through the
            // per-key setter.
            SetExpired(key => key is PageFieldCatchKey && ((PageFieldCatchKey)key).ProjectID == projectID, true);
        }
    }

    public class CustomPageCache : SettingCache
    {
        public void SetCustomPageExpiredFlag(int projectID, bool expired)
        {
            SetExpired(key => key is CustomPageCacheKey && ((CustomPageCacheKey)key).ProjectID == projectID, expired);
        }
    }

    public class WorkflowSettingCache : SettingCache
    {
        public void SetWorkflowExpiredFlag(int projectID, bool expired)
        {
            SetExpired(key => key is WorkflowSettingCacheKey && ((WorkflowSettingCacheKey)key).ProjectID == projectID, expired);
        }
    }
}
