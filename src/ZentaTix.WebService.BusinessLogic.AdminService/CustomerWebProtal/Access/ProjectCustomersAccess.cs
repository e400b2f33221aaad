/*
 * Builds parameterized SQL for a project's row in ProjectCustomers, which holds its file upload
 * limits, self-registration switches and default customer and contact types. The select, update,
 * insert and delete methods each append one statement to the inherited sqlCommand and assign a new
 * sqlParameters array, and none of them runs it. Update and insert bind the same nine values in
 * the same slots. Delete keys on the row's original ProjectID.
 */
#region Using directive
using System;
using System.Data;
using System.Data.SqlTypes;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
#endregion

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomerWebProtal.Access
{
	/// <summary>
	/// Class for fast accessing to the database.
	/// </summary>
	internal class ProjectCustomersAccess : BaseAccess
	{
		/// <summary>
		/// Returns the database table name.
		/// </summary>
		override protected string TableName
		{
			get 	
			{ 
				return "ProjectCustomers"; 
			}
		}

		/// <summary>
		/// Select the data in the database.
		/// </summary>
		/// <param name="access"></param>
		/// <param name="projectID">ID for query.</param>
		public void SelectRecord(DBAccess access, int projectID)
		{
			
			// SELECT * returns every column the table defines, so the result shape follows the
			// table rather than a fixed list. A project with no entry yields zero rows.
			sqlCommand.Append("SELECT * FROM ProjectCustomers WHERE ProjectID=@ProjectID");
			                                
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
		}

		/// <summary>
		/// Update the data in the database.
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr">DataRow object</param>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("UPDATE ProjectCustomers SET EnableFileUpload=@EnableFileUpload,FileSizeLimitInBytes=@FileSizeLimitInBytes,SizeLimitMessage=@SizeLimitMessage,");
			sqlCommand.Append("CustomerCanRegisterAsNew=@CustomerCanRegisterAsNew,NewlyRegisteredIsActive=@NewlyRegisteredIsActive,");
			sqlCommand.Append("DefaultCustomerTypeID=@DefaultCustomerTypeID,DefaultContactTypeID=@DefaultContactTypeID,ContactCanEditOwnProfile=@ContactCanEditOwnProfile");
			sqlCommand.Append(" WHERE ProjectID=@ProjectID");

			// Nine values: the eight settings plus ProjectID, which the text uses only in WHERE,
			// so the key is never rewritten.
			sqlParameters = new IDataParameter[9];
			sqlParameters[0] = access.GetParameter("@EnableFileUpload",DbType.Int32, dr["EnableFileUpload"]);			
			sqlParameters[1] = access.GetParameter("@FileSizeLimitInBytes",DbType.Int32,dr["FileSizeLimitInBytes"]);
			sqlParameters[2] = access.GetParameter("@SizeLimitMessage",DbType.String,dr["SizeLimitMessage"]);
			sqlParameters[3] = access.GetParameter("@ProjectID",DbType.Int32, dr["ProjectID"]);
			sqlParameters[4] = access.GetParameter("@CustomerCanRegisterAsNew",DbType.Int32, dr["CustomerCanRegisterAsNew"]);
			sqlParameters[5] = access.GetParameter("@NewlyRegisteredIsActive",DbType.Int32,dr["NewlyRegisteredIsActive"]);
			sqlParameters[6] = access.GetParameter("@DefaultCustomerTypeID",DbType.Int32,dr["DefaultCustomerTypeID"]);
			sqlParameters[7] = access.GetParameter("@DefaultContactTypeID", DbType.Int32,dr["DefaultContactTypeID"]);
			sqlParameters[8] = access.GetParameter("@ContactCanEditOwnProfile",DbType.Int32, dr["ContactCanEditOwnProfile"]);
		}

		/// <summary>
		/// ProjectID comes from the DataRow. The column list, the placeholders and the parameter
		/// slots all share one order, so each slot lines up with its column.
		/// </summary>
		public void InsertRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("INSERT INTO ProjectCustomers(EnableFileUpload,FileSizeLimitInBytes,SizeLimitMessage,ProjectID,CustomerCanRegisterAsNew,NewlyRegisteredIsActive,DefaultCustomerTypeID,DefaultContactTypeID,ContactCanEditOwnProfile) ");
			sqlCommand.Append("VALUES(@EnableFileUpload,@FileSizeLimitInBytes,@SizeLimitMessage,@ProjectID,@CustomerCanRegisterAsNew,@NewlyRegisteredIsActive,@DefaultCustomerTypeID,@DefaultContactTypeID,@ContactCanEditOwnProfile)");
			
			sqlParameters = new IDataParameter[9];
			sqlParameters[0] = access.GetParameter("@EnableFileUpload",DbType.Int32, dr["EnableFileUpload"]);			
			sqlParameters[1] = access.GetParameter("@FileSizeLimitInBytes",DbType.Int32,dr["FileSizeLimitInBytes"]);
			// SizeLimitMessage is the only value bound as a string; the other eight go out as
			// Int32.
			sqlParameters[2] = access.GetParameter("@SizeLimitMessage",DbType.String,dr["SizeLimitMessage"]);
			sqlParameters[3] = access.GetParameter("@ProjectID",DbType.Int32, dr["ProjectID"]);
			sqlParameters[4] = access.GetParameter("@CustomerCanRegisterAsNew",DbType.Int32, dr["CustomerCanRegisterAsNew"]);
			sqlParameters[5] = access.GetParameter("@NewlyRegisteredIsActive",DbType.Int32,dr["NewlyRegisteredIsActive"]);
			sqlParameters[6] = access.GetParameter("@DefaultCustomerTypeID",DbType.Int32,dr["DefaultCustomerTypeID"]);
			sqlParameters[7] = access.GetParameter("@DefaultContactTypeID", DbType.Int32,dr["DefaultContactTypeID"]);
			sqlParameters[8] = access.GetParameter("@ContactCanEditOwnProfile",DbType.Int32, dr["ContactCanEditOwnProfile"]);

		}
		
		/// <summary>
		/// Deletes by the ProjectID the row held when it was loaded or last accepted, read through
		/// DataRowVersion.Original.
		/// </summary>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("Delete FROM ProjectCustomers ");
			sqlCommand.Append("WHERE ProjectID=@ProjectID");	
			sqlParameters = new IDataParameter[1];
			// The Original version is needed because reading current values of a row marked
			// Deleted throws DeletedRowInaccessibleException. A row that was added and never
			// accepted has no original version, and reading it throws VersionNotFoundException
			// instead.
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
		}
	}
}
