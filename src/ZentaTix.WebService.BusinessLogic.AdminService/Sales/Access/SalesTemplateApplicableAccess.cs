/*
 * Builds parameterized SQL for SalesTemplateApplicable, whose rows pair a SalesTemplateID with an
 * AssetTemplateID per project, along with a display order and several integer flags. The select
 * lists the seven columns by name for one project. Insert, update and delete take a DataRow and
 * identify a row by ProjectID, SalesTemplateID and AssetTemplateID together. The methods only fill
 * the inherited sqlCommand and sqlParameters and do not execute anything.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	public class SalesTemplateApplicableAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		#region SelectSalesTemplateApplicable
		/// <summary>
		/// 根据ProjectID查询SalesTemplateApplicable表的所有符合符合条件的数据集。
		/// </summary>
		/// <param name="dbAccess">数据库连接用的字段</param>
		/// <param name="projectID">ProjectID</param>
		public void SelectSalesTemplateApplicable(DBAccess dbAccess,int projectID)
		{			
			// Selecting explicit columns instead of * keeps the result shape fixed at these seven
			// columns even if the table gains more.
			sqlCommand.Append(@"SELECT 
									ProjectID,
									SalesTemplateID,
									AssetTemplateID,
									IfSupportPlanApplicable,
									DisplayOrderNo,
									IfShippingItemOnly,
									IfAutoAdd
								  FROM SalesTemplateApplicable
								  WHERE ProjectID=@projectID");

			// ProjectID is the only filter, so every pairing of the project comes back, in no
			// guaranteed order since there is no ORDER BY.
			sqlParameters = new IDataParameter[]{
					dbAccess.GetParameter("@projectID",DbType.Int32,projectID)};
		}
		#endregion
		#region AddSalesTemplateApplicable
		/// <summary>
		/// 向SalesTemplateApplicable插入数据
		/// </summary>
		/// <param name="dbAccess">数据库连接用的字段</param>
		/// <param name="dr">要插入的数据</param>
		public void AddSalesTemplateApplicable(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"INSERT INTO SalesTemplateApplicable
										   (ProjectID,
										   SalesTemplateID,
										   AssetTemplateID,
										   IfSupportPlanApplicable,
										   DisplayOrderNo,
										   IfShippingItemOnly,
										   IfAutoAdd)
									 VALUES
										   (@projectID,
										   @salesTemplateID,
										   @assetTemplateID,
										   @ifSupportPlanApplicable,
										   @displayOrderNo,
										   @ifShippingItemOnly,
										   @ifAutoAdd)");
			
			// All seven values, including the If... flags, are bound as DbType.Int32 from the
			// row's current values, so the row needs every one of these columns present.
			sqlParameters = new IDataParameter[]{
				dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]),
				dbAccess.GetParameter("@salesTemplateID",DbType.Int32,dr["SalesTemplateID"]),
				dbAccess.GetParameter("@assetTemplateID",DbType.Int32,dr["AssetTemplateID"]),
				dbAccess.GetParameter("@ifSupportPlanApplicable",DbType.Int32,dr["IfSupportPlanApplicable"]),
				dbAccess.GetParameter("@displayOrderNo",DbType.Int32,dr["DisplayOrderNo"]),
				dbAccess.GetParameter("@ifShippingItemOnly",DbType.Int32,dr["IfShippingItemOnly"]),
				dbAccess.GetParameter("@ifAutoAdd",DbType.Int32,dr["IfAutoAdd"])
			};
		}
		#endregion
		#region UpdateSalesTemplateApplicable
		/// <summary>
		/// 修改 SalesTemplateApplicable
		/// </summary>
		/// <param name="dbAccess">数据库连接用的字段</param>
		/// <param name="dr">要修改的数据</param>
		public void UpdateSalesTemplateApplicable(DBAccess dbAccess,DataRow dr)
		{
			// The three ID columns are only matched, never changed, so moving a pairing to another
			// template takes a delete and an insert. The WHERE values come from the row's current
			// version, so an edited key would look for the edited values.
			sqlCommand.Append(@"UPDATE SalesTemplateApplicable
								   SET 
									IfSupportPlanApplicable = @ifSupportPlanApplicable,
									DisplayOrderNo = @displayOrderNo,
									IfShippingItemOnly = @ifShippingItemOnly,
									IfAutoAdd = @ifAutoAdd
								 WHERE ProjectID=@projectID AND SalesTemplateID=@salesTemplateID
								 AND AssetTemplateID=@assetTemplateID");
			sqlParameters = new IDataParameter[]{
				dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]),
				dbAccess.GetParameter("@salesTemplateID",DbType.Int32,dr["SalesTemplateID"]),
				dbAccess.GetParameter("@assetTemplateID",DbType.Int32,dr["AssetTemplateID"]),
				dbAccess.GetParameter("@IfAutoAdd",DbType.Int32,dr["ifAutoAdd"]),
				dbAccess.GetParameter("@ifShippingItemOnly",DbType.Int32,dr["IfShippingItemOnly"]),
				dbAccess.GetParameter("@displayOrderNo",DbType.Int32,dr["DisplayOrderNo"]),
				dbAccess.GetParameter("@ifSupportPlanApplicable",DbType.Int32,dr["IfSupportPlanApplicable"])
			};
		}
		#endregion
		#region DeleteSalesPriceSchedules
		/// <summary>
		/// 删除 SalesTemplateApplicable数据
		/// </summary>
		/// <param name="dbAccess">数据库连接用的字段</param>
		/// <param name="dr">要删除的数据</param>
		public void DeleteSalesPriceSchedules(DBAccess dbAccess,DataRow dr)
		{
			// Deletes one pairing by its three-part key, read from DataRowVersion.Original because
			// a deleted DataRow does not expose its current values.
			sqlCommand.Append(@"DELETE FROM SalesTemplateApplicable
									   WHERE ProjectID=@projectID AND SalesTemplateID=@salesTemplateID
									   AND AssetTemplateID=@assetTemplateID");
			sqlParameters = new IDataParameter[]{
				dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]),
				dbAccess.GetParameter("@salesTemplateID",DbType.Int32,dr["SalesTemplateID",DataRowVersion.Original]),
				dbAccess.GetParameter("@assetTemplateID",DbType.Int32,dr["AssetTemplateID",DataRowVersion.Original])
			};
		}
		#endregion
		/// <summary>
		/// Gets the table name that such data access object manipulates.
		/// </summary>
		protected override string TableName
		{
			get{
				return "SalesTemplateApplicable";
			}
		}
	}
}
