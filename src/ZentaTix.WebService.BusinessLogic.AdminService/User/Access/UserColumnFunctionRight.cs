using System;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// The access a role has to one field (column) of one page, from a PageFieldAccess row.
    /// </summary>
    [Serializable]
    public class UserColumnFunctionRight
    {
        public readonly int PageID;
        public readonly int FieldID;
        public readonly int RoleID;
        public readonly int AccessControl;

        public UserColumnFunctionRight(DataRow dr)
        {
            PageID = Convert.ToInt32(dr["PageID"]);
            FieldID = Convert.ToInt32(dr["FieldID"]);
            RoleID = Convert.ToInt32(dr["RoleID"]);
            AccessControl = Convert.ToInt32(dr["AccessControl"]);
        }
    }
}
