/*
 * Prepares parameterized SQL to read, add and relabel rows of CustomerUIFields, where each row
 * pairs a project and a UIFieldlID with a label. Statements go into the inherited sqlCommand and
 * sqlParameters members, and single rows are keyed by ProjectID and UIFieldlID.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access
{
	using System;
	using System.Data;
	using ZentaTix.Windows.Framework.DataAccess;
	using DA = ZentaTix.WebService.Framework.DataUtility;

	/// <summary>
	/// Summary description for CustomerUIFieldsAccess.
	/// </summary>
	internal class CustomerUIFieldsAccess : DA.BaseAccess
	{
		protected override string TableName
		{
			get
			{
				return "CustomerUIFields";
			}
		}

		public void SelectRecord(DBAccess access, int projectID)
		{
			// SELECT * returns every column of the table, so any column added to the table also
			// appears in this result.
			sqlCommand.Append("SELECT * FROM CustomerUIFields where ProjectID=@ProjectID");
			//SET Parameters
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
		}

		public void AddRecord(DBAccess access, DataRow dr)
		{
			// The column and parameter names are spelled UIFieldlID, matching the DataRow column
			// read below.
			sqlCommand.Append("Insert into CustomerUIFields(ProjectID,UIFieldlID,LabelName) values(@ProjectID,@UIFieldlID,@LabelName)");
		
			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@UIFieldlID", DbType.Int32, dr["UIFieldlID"]);
			sqlParameters[2] = access.GetParameter("@LabelName", DbType.String, dr["LabelName"]);
		}

		/// <summary>
		/// Only LabelName changes. The current ProjectID and UIFieldlID of dr pick the row, and if
		/// no row matches that pair, nothing is updated.
		/// </summary>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("Update CustomerUIFields SET LabelName=@LabelName where ProjectID=@ProjectID and UIFieldlID=@UIFieldlID");
			
			//SET Parameters
			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@UIFieldlID", DbType.Int32, dr["UIFieldlID"]);
			sqlParameters[2] = access.GetParameter("@LabelName", DbType.String, dr["LabelName"]);
		}



		public CustomerUIFieldsAccess()
		{
		}
	}
}
