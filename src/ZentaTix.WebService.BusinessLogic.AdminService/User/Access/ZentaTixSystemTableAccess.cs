/*
 * Builds select statements for zentaTixSystemTables into the inherited sqlCommand: one limited to
 * rows with TypeID = 1, and one returning every row for backup.
 */
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
	public class ZentaTixSystemTableAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		public void SelectRecord(DBAccess access)
		{					
			sqlCommand.Append("select * from zentaTixSystemTables where TypeID = 1 ");
		}

		public void SelectRecordForBackup(DBAccess access)
		{					
			sqlCommand.Append("select * from zentaTixSystemTables ");
		}

		protected override string TableName
		{
			get{
				return "zentaTixSystemTables";
			}
		}

	}
}
