/*
 * Builds an INSERT for the zentaTixGroups table from one DataRow. The statement text is appended
 * to the inherited sqlCommand, and six typed parameters go into sqlParameters. SelectRecord
 * appends no text and sets no parameters, so AddRecord is the only method that produces a
 * statement.
 */
using System;
using System.Data;
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.ProjectManagement.Access
{
    /// <summary>
    /// Builds SQL for the zentaTixGroups table.
    /// </summary>
    public class zentaTixGroupsAccess: BaseAccess
    {

		// -- "Select" Statements ---------------------------------------

		// "Get" SQLs for one project 
		public void SelectRecord(DBAccess access, int ProjectID, int groupid)
		{
		}


		// -- "Add" Statements ---------------------------------------

		// INSERT zentaTixGroup
		public void AddRecord(DBAccess access, DataRow dr)
		{
			//Remark: Call this with minimal parameters. Clientaccess handles the server side
			sqlCommand.Append("INSERT INTO zentaTixGroups(ProjectID,GroupID,GroupName,GroupDescription ");
			// The three appends join with no separator, so they depend on each fragment's own
			// spaces and commas, such as the comma that opens this piece.
			sqlCommand.Append(",IsBranchOffice,ShowThisGroup)VALUES(@ProjectID,@GroupID,@GroupName, ");
			sqlCommand.Append("@GroupDescription,@IsBranchOffice,@ShowThisGroup) ");

			// Six parameters in VALUES order. The two flags are bound as Int32, and the name and
			// description as strings.
			sqlParameters = new IDataParameter[6];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@GroupID", DbType.Int32, dr["GroupID"]);
			sqlParameters[2] = access.GetParameter("@GroupName", DbType.String, dr["GroupName"]);
			sqlParameters[3] = access.GetParameter("@GroupDescription", DbType.String, dr["GroupDescription"]);
			sqlParameters[4] = access.GetParameter("@IsBranchOffice", DbType.Int32, dr["IsBranchOffice"]);
			sqlParameters[5] = access.GetParameter("@ShowThisGroup", DbType.Int32, dr["ShowThisGroup"]);
		}

        protected override string TableName
		{
			get
			{
				return "zentaTixGroups";
			}
		}

    }
}
