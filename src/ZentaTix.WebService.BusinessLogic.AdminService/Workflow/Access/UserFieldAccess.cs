/*
 * Builds a query that lists the groups, roles and project members of a project in one shared
 * result shape, and a query that reads one integer project setting. Both methods append text to
 * the inherited sqlCommand and set a single @ProjectID parameter.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Xml.Serialization;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	internal class UserFieldAccess:BaseAccess
	{

		protected override string TableName
		{
			get
			{
				return "ValidUser";
			}
		}
		public void SelectRecord(DBAccess access,int ProjectID)
		{
            // Each branch fills the same seven columns. Groups get TypeID 1, roles 2 and users 3.
            // Users carry their names in lName and fName with an empty UserName, while groups and
            // roles do the reverse. UNION also drops duplicate rows.
            sqlCommand.Append("select GroupID as UserID,'' as lName,'' as fName, GroupName as UserName,1 as TypeID ,'Groups' as TypeName,0 as Flag from zentaTixGroups  where ProjectID=@ProjectID");
            sqlCommand.Append(" union ");
            sqlCommand.Append("select RoleID as UserID,'' as lName,'' as fName, RoleName as UserName,2 as TypeID ,'Roles' as TypeName,0 as Flag from zentaTixRoles where ProjectID=@ProjectID");
            sqlCommand.Append(" union ");
            sqlCommand.Append("select a.userID as UserID,b.lName, b.fName,'' as UserName,3 as TypeID ,'Users' as TypeName,0 as Flag from projectMembers a inner join zentaTixUsers b on b.userID=a.UserID where a.ProjectID=@ProjectID");
			sqlParameters=new IDataParameter[]{
				access.GetParameter("@ProjectID",DbType.Int32, ProjectID)
				 };
		}

		
        public void CheckProjectSettingList(DBAccess access, int ProjectID)
		{	 
			// Reads SettingValueInteger for setting item 3 of the project. If the project has no
			// such row, the result is empty.
			sqlCommand.Append(" select SettingValueInteger from ProjectSettingList ");
			sqlCommand.Append(" where settingitemid = 3 and projectid =@ProjectID");
			sqlParameters=new IDataParameter[]{
				access.GetParameter("@ProjectID",DbType.Int32, ProjectID)
				 };
		}
	}
}
