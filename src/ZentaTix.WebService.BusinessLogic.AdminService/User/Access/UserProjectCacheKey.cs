/*
 * Cache key for one project's user-project cache, refusing non-positive project ids at
 * construction.
 */
using System;
using ZentaTix.Windows.Framework.Utility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// the key of userProjectCache
    /// </summary>
    public class UserProjectCacheKey :ZentaTix.Windows.Framework.Utility.CacheKey
    {
        private int _projectID;
        public int ProjectId
        {
            get
            {
                return this._projectID;
            }
        }

        public UserProjectCacheKey(int projectID)
        {
            if (projectID <= 0)
            {
                throw new Exception("Invalid param");
            }
            _projectID = projectID;
        }

        public override bool Equals(object obj)
        {
            // Equality is checked against a string, not another key. For project 7 only the string
            // "UserProject7" compares equal, and any non-string, including another
            // UserProjectCacheKey, gives false.
            string thisKey = "UserProject" + Convert.ToString(this._projectID);

            string targetKey = obj as string;
            if (thisKey.Equals(targetKey))
                return true;
            else
                return false;
        }
    }
}
