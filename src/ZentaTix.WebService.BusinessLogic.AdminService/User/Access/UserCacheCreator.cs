/*
 * Reads the PageFieldAccess rows of one project and turns each into a UserColumnFunctionRight. It
 * then hands the whole list to the cache in a single call after all rows are read.
 */
using System.Collections.Generic;
using System.Data;
using ZentaTix.WebService.BusinessLogic.AdminService.Project.Access;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// Fills a user-project cache from the database.
    /// </summary>
    internal static class UserCacheCreator
    {
        /// <summary>
        /// Loads the field access rights of every role of the project.
        /// </summary>
        internal static void LoadUserProjectCache(int projectID, UserProjectCache cache)
        {
            DBAccess db = DBAccess.CreateInstance();
            ParentAccess access = new ParentAccess();
            access.SqlCommand.Append("SELECT ProjectID, PageID, FieldID, RoleID, AccessControl FROM PageFieldAccess WHERE ProjectID = @ProjectID");
            // The project id goes in as a bound Int32 parameter rather than text in the statement,
            // and the statement uses that parameter by the same name.
            access.SqlParameters = new IDataParameter[] { db.GetParameter("@ProjectID", DbType.Int32, projectID) };
            BaseAccessCollection collection = new BaseAccessCollection();
            collection.Add(access);

            List<UserColumnFunctionRight> rights = new List<UserColumnFunctionRight>();
            // Tables[0] holds the result of the only access added to the collection. Any DBNull in
            // PageID, FieldID, RoleID or AccessControl makes Convert.ToInt32 in the constructor
            // throw InvalidCastException.
            foreach (DataRow dr in collection.ExecuteDataSet().Tables[0].Rows)
                rights.Add(new UserColumnFunctionRight(dr));
            // A project with no rows still reaches this call, passing an empty list rather than
            // null.
            cache.SetUserColumnFunctionRight(rights);
        }
    }
}
