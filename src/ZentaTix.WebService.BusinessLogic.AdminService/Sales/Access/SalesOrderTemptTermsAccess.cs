/*
 * Builds parameterized SQL for the SalesOrderTemptTerms table: a per-project read, plus insert,
 * update and delete of a single row described by a DataRow. A row is identified by three columns,
 * ProjectID, SalesTermTemplateID and SalesOrderTemplateID, and both the update and the delete
 * match on all three. Each method appends its text to the inherited sqlCommand and assigns a fresh
 * sqlParameters array; no method runs the statement.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Xml.Serialization;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	public class SalesOrderTemptTermsAccess:BaseAccess
	{
		public void SelectSalesOrderTemptTermsAccess(DBAccess dbAccess,int projectID)
		{
			sqlCommand.Append(@"SELECT ProjectID,
									  SalesTermTemplateID,
									  SalesOrderTemplateID,
									  SalesTerm,
									  Applicable,
									  DisplayOrderNo,
									  SalesTermName,
									  IfActive
								FROM SalesOrderTemptTerms
								WHERE ProjectID=@projectID");

			// projectID is the only filter, so the result covers every order template of the
			// project at once.
			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,projectID)
						  };
		}
		public void InsertSalesOrderTemptTermsAccess(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"INSERT INTO SalesOrderTemptTerms
										   (ProjectID,
										   SalesTermTemplateID,
										   SalesOrderTemplateID,
										   SalesTerm,
										   Applicable,
										   DisplayOrderNo,
										   SalesTermName,
										   IfActive)
									 VALUES
										   (@projectID,
										   @salesTermTemplateID,
										   @salesOrderTemplateID,
										   @salesTerm,
										   @applicable,
										   @displayOrderNo,
										   @salesTermName,
										   @ifActive)");

			// The parameters follow the column list above. SalesTerm and SalesTermName are sent as
			// strings and the rest as Int32. Each value is read from the row by column name, so
			// the DataRow must have all eight columns or the indexer throws.
			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID"]),
							dbAccess.GetParameter("@salesTermTemplateID",System.Data.DbType.Int32,dr["SalesTermTemplateID"]),
							dbAccess.GetParameter("@salesOrderTemplateID",System.Data.DbType.Int32,dr["SalesOrderTemplateID"]),
							dbAccess.GetParameter("@salesTerm",System.Data.DbType.String,dr["SalesTerm"]),
							dbAccess.GetParameter("@applicable",System.Data.DbType.Int32,dr["Applicable"]),
							dbAccess.GetParameter("@displayOrderNo",System.Data.DbType.Int32,dr["DisplayOrderNo"]),
							dbAccess.GetParameter("@salesTermName",System.Data.DbType.String,dr["SalesTermName"]),
							dbAccess.GetParameter("@ifActive",System.Data.DbType.Int32,dr["IfActive"])
						  };
		}
		public void UpdateSalesOrderTemptTermsAccess(DBAccess dbAccess,DataRow dr)
		{
			// The three key columns stay out of SET, so a term can change its text, flags and
			// display position but never its project or templates. The WHERE uses the row's
			// current key values.
			sqlCommand.Append(@"UPDATE SalesOrderTemptTerms
								   SET 
									  SalesTerm = @salesTerm,
									  Applicable = @applicable,
									  DisplayOrderNo = @displayOrderNo,
									  SalesTermName = @salesTermName,
									  IfActive = @ifActive
								 WHERE ProjectID = @projectID AND SalesTermTemplateID = @salesTermTemplateID
									AND SalesOrderTemplateID = @salesOrderTemplateID");

			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID"]), 
							dbAccess.GetParameter("@salesTermTemplateID",System.Data.DbType.Int32,dr["SalesTermTemplateID"]), 
							dbAccess.GetParameter("@salesOrderTemplateID",System.Data.DbType.Int32,dr["SalesOrderTemplateID"]), 
							dbAccess.GetParameter("@salesTerm",System.Data.DbType.String,dr["SalesTerm"]), 
							dbAccess.GetParameter("@applicable",System.Data.DbType.Int32,dr["Applicable"]), 
							dbAccess.GetParameter("@displayOrderNo",System.Data.DbType.Int32,dr["DisplayOrderNo"]), 
							dbAccess.GetParameter("@salesTermName",System.Data.DbType.String,dr["SalesTermName"]), 
							dbAccess.GetParameter("@ifActive",System.Data.DbType.Int32,dr["IfActive"])
						  };

		}
		public void DeleteSalesOrderTemptTermsAccess(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptTerms
									WHERE ProjectID = @projectID AND SalesTermTemplateID = @salesTermTemplateID
										AND SalesOrderTemplateID = @salesOrderTemplateID");

			// Original values are used because reading the current values of a deleted DataRow
			// throws. For a row loaded with key 5, 2 and 9 and then deleted, the statement removes
			// the stored row matching 5, 2 and 9.
			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID",DataRowVersion.Original]), 
							dbAccess.GetParameter("@salesTermTemplateID",System.Data.DbType.Int32,dr["SalesTermTemplateID",DataRowVersion.Original]), 
							dbAccess.GetParameter("@salesOrderTemplateID",System.Data.DbType.Int32,dr["SalesOrderTemplateID",DataRowVersion.Original]) 
						  };
		}

		protected override string TableName
		{
			get
			{
				return "SalesOrderTemptTerms";
			}
		}
	}
}
