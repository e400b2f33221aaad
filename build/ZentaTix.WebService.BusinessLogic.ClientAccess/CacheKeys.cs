/*
 * Value keys for the entries of the settings caches. Each key type overrides Equals and
 * GetHashCode, so two keys built from the same IDs find the same entry in a dictionary such as
 * SettingCache's expired flags. The project-item keys share one base, and their exact runtime type
 * is part of their identity.
 */
using ZentaTix.Windows.Framework.Utility;

namespace ZentaTix.WebService.BusinessLogic.ClientAccess.Cache
{
    /// <summary>
    /// The role settings of one project.
    /// </summary>
    public class RoleSettingCacheKey : CacheKey
    {
        public readonly int ProjectID;

        public RoleSettingCacheKey(int projectID)
        {
            ProjectID = projectID;
        }

        public override bool Equals(object obj)
        {
            RoleSettingCacheKey other = obj as RoleSettingCacheKey;
            // The as-cast turns null and keys of other classes into null, so those never compare
            // equal.
            return other != null && other.ProjectID == ProjectID;
        }

        public override int GetHashCode()
        {
            return ProjectID;
        }
    }

    /// <summary>
    /// One item (a page or a workflow) of one project.
    /// </summary>
    public abstract class ProjectItemCacheKey : CacheKey
    {
        public readonly int ProjectID;
        public readonly int ItemID;

        protected ProjectItemCacheKey(int projectID, int itemID)
        {
            ProjectID = projectID;
            ItemID = itemID;
        }

        public override bool Equals(object obj)
        {
            ProjectItemCacheKey other = obj as ProjectItemCacheKey;
            // The exact-type check keeps a page field key and a custom page key with the same IDs
            // apart, though both pass the as-cast to the base class.
            return other != null && other.GetType() == GetType() && other.ProjectID == ProjectID && other.ItemID == ItemID;
        }

        public override int GetHashCode()
        {
            // Multiplication binds before XOR, so project 2, item 5 gives 794 ^ 5 = 799. Keys of
            // different subclasses with the same IDs share a hash, and Equals separates them.
            return ProjectID * 397 ^ ItemID;
        }
    }

    public class PageFieldCatchKey : ProjectItemCacheKey
    {
        public PageFieldCatchKey(int projectID, int pageID) : base(projectID, pageID) { }
    }

    public class CustomPageCacheKey : ProjectItemCacheKey
    {
        public CustomPageCacheKey(int projectID, int pageID) : base(projectID, pageID) { }
    }

    public class WorkflowSettingCacheKey : ProjectItemCacheKey
    {
        public WorkflowSettingCacheKey(int projectID, int workflowID) : base(projectID, workflowID) { }
    }
}
