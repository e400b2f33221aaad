/*
 * Builds the parameterized query that lists the BugTypes of one project, six columns per row. The
 * text is appended to the inherited sqlCommand and the parameter stored in sqlParameters, and
 * nothing here executes it.
 */
#region Using Derectives
using System;
using System.Data;
using System.Data.SqlTypes;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
#endregion

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
	/// <summary>
	/// Summary description for BugTypesAccess.
	/// </summary>
	internal class BugTypesAccess : BaseAccess
	{
		override protected string TableName
		{
			get 	
			{ 
				return "BugTypes"; 
			}
		}

		public void SelectRecord(DBAccess access, int projectID)
		{
			// The verbatim string carries line breaks and indentation into the SQL, which the
			// server treats as whitespace. @projectID must be spelled exactly as the name given to
			// GetParameter below.
			sqlCommand.Append(@"Select 
                                    ProjectID,
                                    BugTypeID,
                                    BugTypeName,
                                    Weight,
                                    StatusID,
                                    OrderNo
                                    From BugTypes
                                    Where ProjectID=@projectID");
			
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, projectID);
			
		}


		public void AddRecord(DBAccess access, DataRow dr)
		{
		}

		
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
		}


		public void DeleteRecord(DBAccess access,DataRow dr)
		{    
		}
	}
}
