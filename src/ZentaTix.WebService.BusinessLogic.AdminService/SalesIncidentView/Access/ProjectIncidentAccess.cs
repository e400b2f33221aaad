/*
 * Reads and updates four integer display flags stored as columns of a project's own row in the
 * Project table, selected by ProjectID. Each method appends one statement and assigns a new
 * parameter array for the inherited BaseAccess members, and neither executes it. The update writes
 * only those four flags and leaves every other Project column as it is.
 */
#region Using directive
using System;
using System.Data;
using System.Data.SqlTypes;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
#endregion

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesIncidentView.Access
{
	/// <summary>
	/// Class for fast accessing to the database.
	/// </summary>
	internal class ProjectIncidentAccess : BaseAccess
	{
		/// <summary>
		/// Returns the database table name.
		/// </summary>
		override protected string TableName
		{
			get 	
			{ 
				return "Project"; 
			}
		}

		/// <summary>
		/// Select the data in the database.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="projectID"></param>
		public void SelectProject(DBAccess dbAccess, int projectID)
		{			
			// The \r\n and tab escapes only lay out the text. The SQL is a plain select of
			// ProjectID and the four flags for one project.
			sqlCommand.Append("SELECT ProjectID,\r\n" 
								+ "\t\t\t\t\t\t\t\t\t  ShowCustomPage,SetLinkPage,ShowEventSelectionInSubmit,ShowCustomInSubmit\r\n" 
								+ "\t\t\t\t\t\t\t\tFROM Project\r\n" 
								+ "\t\t\t\t\t\t\t\tWHERE ProjectID=@projectID");
			
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);

		}

		/// <summary>
		/// Update the data in the database.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="dr"></param>
		public void UpdateProject(DBAccess dbAccess, DataRow dr)
		{
			SqlCommand.Append("UPDATE Project\r\n"
								+ "\t\t\t\t\t\t\t\t   SET \r\n"
								+ "\t\t\t\t\t\t\t\t\t  ShowCustomPage = @ShowCustomPage,SetLinkPage=@SetLinkPage,ShowEventSelectionInSubmit=@ShowEventSelectionInSubmit,ShowCustomInSubmit=@ShowCustomInSubmit\r\n"
								+ "\t\t\t\t\t\t\t\t WHERE ProjectID=@projectID");
			
			// The five names must match the placeholders exactly, including the lowercase
			// @projectID. ProjectID comes from the row's default version and is used only in
			// WHERE.
			sqlParameters = new IDataParameter[5];
			sqlParameters[0] =  dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[1] =  dbAccess.GetParameter("@ShowCustomPage",DbType.Int32,dr["ShowCustomPage"]);
			sqlParameters[2] =  dbAccess.GetParameter("@SetLinkPage",DbType.Int32,dr["SetLinkPage"]);
			sqlParameters[3] =  dbAccess.GetParameter("@ShowEventSelectionInSubmit",DbType.Int32,dr["ShowEventSelectionInSubmit"]);
			sqlParameters[4] =  dbAccess.GetParameter("@ShowCustomInSubmit",DbType.Int32,dr["ShowCustomInSubmit"]);
		}
	}
}
