/*
 * Builds parameterized SQL for the SalesOrderTemptDiscount table: one statement reads all rows of
 * a project, and the others insert, update or delete one row described by a DataRow. Each method
 * appends its statement to the inherited sqlCommand and replaces sqlParameters, and none of them
 * runs the statement. Because text is appended while parameters are replaced, a second call on the
 * same instance would join both texts but keep only the last parameter set.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Xml.Serialization;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	public class SalesOrderTempDiscountAccess:BaseAccess
	{
		/// <summary>
		/// Rows are read per project only: with projectID 5 the statement returns every
		/// template-discount row whose ProjectID is 5, or none if there are none.
		/// </summary>
		public void SelectSalesOrderTempDiscount(DBAccess dbAccess,int projectID)
		{
			sqlCommand.Append(@"SELECT ProjectID,
									  SalesOrderTemplateID,
									  DiscountLevelID,
									  ApplyOption
								FROM SalesOrderTemptDiscount
								WHERE ProjectID=@projectID");

			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,projectID)
						  };
		}
		public void InsertSalesOrderTempDiscount(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"INSERT INTO SalesOrderTemptDiscount
										   (ProjectID,
										   SalesOrderTemplateID,
										   DiscountLevelID,
										   ApplyOption)
									 VALUES
										   (@projectID,
											@salesOrderTemplateID,
											@discountLevelID,
											@applyOption)");

			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID"]),
							dbAccess.GetParameter("@salesOrderTemplateID",System.Data.DbType.Int32,dr["SalesOrderTemplateID"]),
							dbAccess.GetParameter("@discountLevelID",System.Data.DbType.Int32,dr["DiscountLevelID"]),
							dbAccess.GetParameter("@applyOption",System.Data.DbType.Int32,dr["ApplyOption"])
						  };
		}
		/// <summary>
		/// ProjectID and SalesOrderTemplateID form the match key and are left out of SET, so only
		/// DiscountLevelID and ApplyOption are rewritten. For example, if a row's DiscountLevelID
		/// changed from 2 to 4, the stored row with the same project and template gets 4.
		/// </summary>
		public void UpdateSalesOrderTempDiscount(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"UPDATE SalesOrderTemptDiscount
								   SET 
									  DiscountLevelID = @discountLevelID, 
									  ApplyOption = @applyOption
								 WHERE ProjectID=@projectID AND SalesOrderTemplateID = @salesOrderTemplateID");

			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID"]), 
							dbAccess.GetParameter("@salesOrderTemplateID",System.Data.DbType.Int32,dr["SalesOrderTemplateID"]), 
							dbAccess.GetParameter("@discountLevelID",System.Data.DbType.Int32,dr["DiscountLevelID"]),
							dbAccess.GetParameter("@applyOption",System.Data.DbType.Int32,dr["ApplyOption"])
						  };

		}
		public void DeleteSalesOrderTempDiscount(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptDiscount
									WHERE ProjectID=@projectID AND SalesOrderTemplateID = @salesOrderTemplateID");

			// Original-version values are read because a DataRow in the Deleted state throws when
			// its current values are read, so the key comes from the row as it was loaded.
			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID",DataRowVersion.Original]), 
							dbAccess.GetParameter("@salesOrderTemplateID",System.Data.DbType.Int32,dr["SalesOrderTemplateID",DataRowVersion.Original]) 
						  };
		}

		protected override string TableName
		{
			get
			{
				return "SalesOrderTemptDiscount";
			}
		}
	}
}
