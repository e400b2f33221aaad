/*
 * Builds the SQL text and parameters for reading, writing, deleting and copying rows of
 * RolePrivileges. Each method appends to sqlCommand and sets sqlParameters on the access, and the
 * caller queues the access for execution. Every method that changes data also calls
 * UserCacheManager.SetCacheExpired for the affected project as the command is built. The select
 * variants differ only in their filters. Each update variant reads the value from a different
 * column name, so it must be paired with the select that produced the row.
 */
using System;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    /// <summary>
    /// 自定義角色權限的SqlCommand
    /// </summary>
    class RolePrivilegesAccess : BaseAccess
    {
        /// <summary>
        /// Returns rows for every project. The left outer join keeps role privileges with no
        /// matching PrivilegeItems row, giving them a null PrivilegeitemText. The value is exposed
        /// as ismapped, and localize is an empty-string column added to the result.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("select ProjectID,RoleID,R.PrivilegeitemID,PrivilegeitemValue as ismapped ,PrivilegeitemText,'' as localize from RolePrivileges R left outer join PrivilegeItems P on r.PrivilegeItemID = p.PrivilegeItemID");
        }

        /// <summary>
        /// Same columns as the unfiltered select, limited to one project.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select ProjectID,RoleID,R.PrivilegeitemID,PrivilegeitemValue as ismapped,PrivilegeitemText,'' as localize from RolePrivileges R left outer join PrivilegeItems P on r.PrivilegeItemID = p.PrivilegeItemID");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");

            sqlParameters = new IDataParameter[] 
            {
                access.GetParameter("@ProjectID",DbType.Int32,ProjectID)
            };
        }

        /// <summary>
        /// Limits the rows to one role within one project.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int roleID)
        {
            sqlCommand.Append("select ProjectID,RoleID,R.PrivilegeitemID,PrivilegeitemValue as ismapped ,PrivilegeitemText,'' as localize from RolePrivileges R left outer join PrivilegeItems P on r.PrivilegeItemID = p.PrivilegeItemID");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID ");

            sqlParameters = new IDataParameter[] 
            {
                access.GetParameter("@ProjectID",DbType.Int32,ProjectID),
                access.GetParameter("@RoleID",DbType.Int32,roleID)
            };
        }
        /// <summary>
        /// Returns the value under its own name, PrivilegeItemValue, which UpdateRolePrivileges
        /// reads. Rows from the SelectRecord variants carry it as ismapped instead, which
        /// UpdateRecord reads.
        /// </summary>
        public void SelectRolePriviledges(DBAccess access, int ProjectID, int roleID)
        {
            sqlCommand.Append("Select ProjectID,RoleID,PrivilegeItemID,PrivilegeItemValue from RolePrivileges");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID ");

            sqlParameters = new IDataParameter[] 
            {
                access.GetParameter("@ProjectID",DbType.Int32,ProjectID),
                access.GetParameter("@RoleID",DbType.Int32,roleID)
            };
        }
        /// <summary>
        /// Reads the current values of the row. The (int) unboxing cast on ProjectID throws if the
        /// column holds DBNull or anything other than a boxed Int32.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(" insert into RolePrivileges(ProjectID,RoleID,privilegeItemID,privilegeItemValue) values (@ProjectID,@RoleID,@privilegeItemID,@privilegeItemValue) ");

            sqlParameters = new IDataParameter[] 
            {
                access.GetParameter("@ProjectID" ,DbType.Int32,dr["ProjectID"]),
                access.GetParameter("@RoleID" ,DbType.Int32,dr["RoleID"]),
                access.GetParameter("@privilegeItemID" ,DbType.Int32,dr["privilegeItemID"]),
                access.GetParameter("@privilegeItemValue" ,DbType.Int32,dr["privilegeItemValue"])
            };
            UserCacheManager.SetCacheExpired((int)dr["ProjectID"],true);
        }

        /// <summary>
        /// Takes the new value from the ismapped column, so the row must come from a SelectRecord
        /// variant. The three key columns pick exactly one privilege of one role.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE RolePrivileges SET privilegeItemValue=@privilegeItemValue ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID AND privilegeItemID = @privilegeItemID ");

            sqlParameters = new IDataParameter[] 
            {
                access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
                access.GetParameter("@RoleID" ,DbType.Int32,dr["RoleID"]),
                access.GetParameter("@privilegeItemID" ,DbType.Int32,dr["privilegeItemID"]),
                access.GetParameter("@privilegeItemValue" ,DbType.Int32,dr["ismapped"])
            };
            UserCacheManager.SetCacheExpired((int)dr["ProjectID"], true);
        }

        /// <summary>
        /// Same statement as UpdateRecord, but the value comes from privilegeItemValue, matching
        /// rows from SelectRolePriviledges.
        /// </summary>
        public void UpdateRolePrivileges(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE RolePrivileges SET privilegeItemValue=@privilegeItemValue ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID AND privilegeItemID = @privilegeItemID ");

            sqlParameters = new IDataParameter[] 
            {
                access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
                access.GetParameter("@RoleID" ,DbType.Int32,dr["RoleID"]),
                access.GetParameter("@privilegeItemID" ,DbType.Int32,dr["privilegeItemID"]),
                access.GetParameter("@privilegeItemValue" ,DbType.Int32,dr["privilegeItemValue"])
            };
            UserCacheManager.SetCacheExpired((int)dr["ProjectID"], true);
        }
        /// <summary>
        /// PrivilegeItemID is not in the WHERE clause, so this removes every privilege of the role
        /// in the project, not just this row's item. It reads Original values because a row in the
        /// Deleted state throws when its current values are read.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM RolePrivileges");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID ");
      
            sqlParameters= new IDataParameter[]
		 {
				 	 access.GetParameter("@ProjectID" ,DbType.Int32, dr["ProjectID",DataRowVersion.Original]),
					 access.GetParameter("@RoleID" ,DbType.Int32, dr["RoleID",DataRowVersion.Original])
		 };
            UserCacheManager.SetCacheExpired((int)dr["ProjectID", DataRowVersion.Original],true);
        }

        /// <summary>
        /// Removes every role privilege of the project named by the row's original ProjectID.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr,int ProjectID)
        {
            sqlCommand.Append("DELETE FROM RolePrivileges");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID ");

            sqlParameters = new IDataParameter[]
		 {
				 	 access.GetParameter("@ProjectID" ,DbType.Int32, dr["ProjectID",DataRowVersion.Original])
		 };
            UserCacheManager.SetCacheExpired((int)dr["ProjectID", DataRowVersion.Original], true);
        }

        /// <summary>
        /// Copies every role privilege row of the template project into the new project with INSERT
        /// … SELECT, keeping RoleID, PrivilegeItemID and the value. If the template project has no
        /// rows, nothing is inserted.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO RolePrivileges(ProjectID,RoleID,PrivilegeItemID,PrivilegeItemValue) ");
            sqlCommand.Append("(SELECT @newProjectID,RoleID,PrivilegeItemID,PrivilegeItemValue ");
            sqlCommand.Append("  FROM RolePrivileges WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[] 
            {
                access.GetParameter("@newProjectID",DbType.Int32,newProjectID),
                access.GetParameter("@templateProjectID",DbType.Int32,templateProjectID)
            };

        }
        protected override string TableName
        {
            get
            {
                return "RolePrivileges";
            }
        }
    }
}
