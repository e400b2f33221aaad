/*
 * Builds parameterised SQL for the SalesOrderTemptTaxPlans table, which links a sales order
 * template to a tax plan within a project, with a display order. Each method only appends a
 * statement to the inherited sqlCommand and fills sqlParameters through dbAccess.GetParameter;
 * none of them runs the command. Insert and update read current DataRow values, and delete reads
 * original values. A row is identified by the triple ProjectID, SalesOrderTemplateID, TaxPlanID.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	///<summary>
	///此类提供了SalesOrderTemptTaxPlans表数据操作。 
	///</summary>
    public class SalesOrderTemptTaxPlansAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
    {
        #region SalesOrderTemptTaxPlans表获取指定条件数据
        /// <summary>
        ///  获取指定条件参数。
        /// </summary>
        public void SelectSalesOrderTemptTaxPlans(DBAccess dbAccess, int projectID)
        {
	        // The text goes after whatever sqlCommand already holds; there is no ORDER BY, so rows
	        // come back in no set order.
	        this.sqlCommand.Append(@"SELECT ProjectID,
									  SalesOrderTemplateID,
									  TaxPlanID,
									  DisplayOrderNo
								FROM SalesOrderTemptTaxPlans
								WHERE ProjectID=@projectID");
            this.sqlParameters = new IDataParameter[1];
        	this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,projectID);
      }
        #endregion

        #region InsertSalesOrderTemptTaxPlans 添加操作
         ///<summary>
        /// 插入操作
        ///</summary>
    	 public void InsertSalesOrderTemptTaxPlans(DBAccess dbAccess, DataRow dr)
    	 {
    		 this.sqlCommand.Append(@"INSERT INTO SalesOrderTemptTaxPlans
										   (ProjectID,
										   SalesOrderTemplateID,
										   TaxPlanID,
										   DisplayOrderNo)
									 VALUES
										   (@projectID,
										   @salesOrderTemplateID,
										   @taxPlanID,
										   @displayOrderNo)");
    		// A new array replaces any earlier parameters. All four values come from the row's
    		// current version and are typed Int32, so how DBNull or non-numeric values are handled
    		// is left to GetParameter and the database.
    		this.sqlParameters = new IDataParameter[4];
    		this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]);
    		this.sqlParameters[1] = dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID"]);
    		this.sqlParameters[2] = dbAccess.GetParameter("@taxPlanID",DbType.Int32,dr["TaxPlanID"]);
    		this.sqlParameters[3] = dbAccess.GetParameter("@displayOrderNo",DbType.Int32,dr["DisplayOrderNo"]);
    	}
    	#endregion

        #region UpdateSalesOrderTemptTaxPlans 修改操作
        ///<summary>
        /// 修改操作
        ///</summary>
    	 public void UpdateSalesOrderTemptTaxPlans(DBAccess dbAccess, DataRow dr)
    	 {
    		 // Only DisplayOrderNo changes. The key columns come from current values, so a row
    		 // whose key was edited is matched by its new key. For example, keys 1, 2, 3 with
    		 // order 5 set order 5 on that single record.
    		 this.sqlCommand.Append(@"UPDATE SalesOrderTemptTaxPlans
								   SET 
									  DisplayOrderNo = @displayOrderNo
								 WHERE ProjectID=@projectID AND SalesOrderTemplateID = @salesOrderTemplateID
									AND TaxPlanID = @taxPlanID");
    		this.sqlParameters = new IDataParameter[4];
    		this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]);
    		this.sqlParameters[1] = dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID"]);
    		this.sqlParameters[2] = dbAccess.GetParameter("@taxPlanID",DbType.Int32,dr["TaxPlanID"]);
    		this.sqlParameters[3] = dbAccess.GetParameter("@displayOrderNo",DbType.Int32,dr["DisplayOrderNo"]);
    	 }
        #endregion

        #region DeleteSalesOrderTemptTaxPlans 删除操作
        ///<summary>
        /// 删除操作
        ///</summary>
    	public void DeleteSalesOrderTemptTaxPlans(DBAccess dbAccess, DataRow dr)
    	{
    		this.sqlCommand.Append(@"DELETE FROM SalesOrderTemptTaxPlans
									WHERE ProjectID=@projectID AND SalesOrderTemplateID = @salesOrderTemplateID
										AND TaxPlanID = @taxPlanID");
    		this.sqlParameters = new IDataParameter[3];
    		// Original values are read because a row marked Deleted has no current version to
    		// read, and these values match the key as it was loaded.
    		this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
    		this.sqlParameters[1] = dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID",DataRowVersion.Original]);
    		this.sqlParameters[2] = dbAccess.GetParameter("@taxPlanID",DbType.Int32,dr["TaxPlanID",DataRowVersion.Original]);
    	}
        #endregion

        #region SalesOrderTemptTaxPlans表名称
        ///<summary>
        /// 表名称
        ///</summary>
    	protected override string TableName
    	{
    		// Names the same table that every statement in this class uses.
    		get{return "SalesOrderTemptTaxPlans";}
    	}
        #endregion
    }
}
