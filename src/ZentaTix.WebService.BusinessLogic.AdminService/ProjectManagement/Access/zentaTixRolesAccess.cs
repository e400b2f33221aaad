using System;
using System.Data;
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.ProjectManagement.Access
{
    /// <summary>
    /// Builds SQL for the zentaTixRoles table.
    /// </summary>
    public class zentaTixRolesAccess: BaseAccess
    {

		// -- "Select" Statements ---------------------------------------

		// "Get" SQLs for one project 
		public void SelectRecord(DBAccess access, int ProjectID, int roleid)
		{
		}


		protected override string TableName
		{
			get
			{
				return "zentaTixRoles";
			}
		}


		// INSERT zentaTixRole
		public void AddRecord(DBAccess access, DataRow dr)
		{
			//Remark: Call this with minimal parameters. Clientaccess handles the server side
			sqlCommand.Append("INSERT INTO zentaTixRoles(ProjectID,RoleID,RoleName,RoleDescription,DefaultHourlyRate) ");
			sqlCommand.Append("VALUES(@ProjectID, @RoleID, @RoleName, @RoleDescription, @DefaultHourlyRate) ");

			sqlParameters = new IDataParameter[5];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, dr["RoleID"]);
			sqlParameters[2] = access.GetParameter("@RoleName", DbType.String, dr["RoleName"]);
			sqlParameters[3] = access.GetParameter("@RoleDescription", DbType.String, dr["RoleDescription"]);
			// This is the only parameter here created without a DbType, so its type is left to
			// this GetParameter overload.
			sqlParameters[4] = access.GetParameter("@DefaultHourlyRate", dr["DefaultHourlyRate"]);
		}
    }
}
