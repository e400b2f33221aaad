/*
 * Holds one project's per-user column function rights, loading them lazily through
 * UserCacheCreator when they are asked for while still unset.
 */
using System;
using System.Collections.Generic;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.Windows.Framework.Utility;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// user project cache
    /// </summary>
    [Serializable]
    public class UserProjectCache
    {
        IList<UserColumnFunctionRight> columnsFunctionRight;

        /// <summary>
        /// get columnfunctionright
        /// </summary>
        /// <param name="projectid"></param>
        /// <param name="formid"></param>
        /// <returns></returns>
        public IList<UserColumnFunctionRight> GetColumnFunctionRight(int projectid, int formid)
        {
            // Loading depends only on the list being null. Once the list is set, it is returned
            // for any projectid and formid; if the loader leaves it null, each call loads again.
            if (columnsFunctionRight == null)
            {
                UserCacheCreator.LoadUserProjectCache(projectid, this);
            }

            return columnsFunctionRight;
        }

        /// <summary>
        /// set UserColumnFunctionRight
        /// </summary>
        /// <param name="table"></param>
        public void SetUserColumnFunctionRight(IList<UserColumnFunctionRight> table)
        {
            columnsFunctionRight = table;
        }
    }
}
