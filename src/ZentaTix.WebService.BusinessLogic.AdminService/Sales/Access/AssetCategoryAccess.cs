/*
 * Builds parameterized SQL for the AssetCategory table, whose rows are identified by ProjectID,
 * AssetCategoryID, AssetTemplateID and CategoryTypeID together. Two reads return a project's
 * categories: one with a short column list, and one that adds pricing and inventory columns.
 * Insert, update and delete each append one statement to the inherited sqlCommand and replace
 * sqlParameters. Update and delete find the row through the DataRow's original key values, so a
 * row whose keys were edited in memory still finds its stored record.
 */
using System;
using System.Data;
using System.Linq;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.Windows.Framework.DataAccess;

using Access = ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    class AssetCategoryAccess : BaseAccess
    {

        #region 缺省成员
        /// <summary>
        /// Table name given to the base class; it matches the table in every statement here.
        /// </summary>
        protected override string TableName
        {
            get { return "AssetCategory"; }
        }
        #endregion

        public void SelectRecord(DBAccess access,int projectID)
        {
            // Name is bracketed here and in the writes. Unlike the other methods, this parameter
            // is created through a GetParameter overload that takes no DbType.
            sqlCommand.Append("SELECT ProjectID,AssetCategoryID,AssetTemplateID,CategoryTypeID,IfSalesTaxable,[name] FROM AssetCategory Where ProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", projectID);
        }

        /// <summary>
        /// 获取销售费用模板列表
        /// </summary>
        /// <param name="projectID">工程ID</param>
        public void SelectSalesTemplates(DBAccess dbAccess, int projectID)
        {
            // The tabs and line breaks only lay out the text. The statement adds unit price,
            // inventory tracking, volume-price support and the price option to the basic column
            // list.
            sqlCommand.Append("SELECT \r\n"
                                    + "\t\t\t\t\t\t\t\t\tProjectID,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tAssetCategoryID,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tAssetTemplateID,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tCategoryTypeID,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tIFTrackInventory,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tName,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tUnitPrice,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tIfSalesTaxable,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tIfSupportVolumePrice,\r\n"
                                    + "\t\t\t\t\t\t\t\t\tPriceOption\r\n"
                                    + "\t\t\t\t\t\t\t\tFROM AssetCategory\r\n"
                                    + "\t\t\t\t\t\t\t\tWHERE ProjectID=@projectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }

        #region 新增、修改、删除方法
        /// <summary>
        /// Only the four key columns and the name are written. IfSalesTaxable and the pricing
        /// columns read by the queries are not set here.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO AssetCategory(ProjectID,AssetCategoryID,AssetTemplateID,CategoryTypeID,[Name])");
            sqlCommand.Append(" VALUES ( @ProjectID,@AssetCategoryID,@AssetTemplateID,@CategoryTypeID,@Name)");
            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@AssetCategoryID", System.Data.DbType.Int32, dr["AssetCategoryID"]);
            sqlParameters[2] = access.GetParameter("@AssetTemplateID", System.Data.DbType.Int32, dr["AssetTemplateID"]);
            sqlParameters[3] = access.GetParameter("@CategoryTypeID", System.Data.DbType.Int32, dr["CategoryTypeID"]);
            sqlParameters[4] = access.GetParameter("@Name", System.Data.DbType.String, dr["Name"]);
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Name is the only column changed; the four keys stay as they were.
            sqlCommand.Append("UPDATE AssetCategory SET [Name]=@Name");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and AssetCategoryID=@AssetCategoryID and AssetTemplateID=@AssetTemplateID and CategoryTypeID=@CategoryTypeID");
            sqlParameters = new IDataParameter[5];
            // Keys use DataRowVersion.Original. If CategoryTypeID was changed from 1 to 2 in
            // memory, the WHERE clause still matches 1, so the stored row is found, but the key
            // change itself is not saved.
            sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@AssetCategoryID", System.Data.DbType.Int32, dr["AssetCategoryID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@AssetTemplateID", System.Data.DbType.Int32, dr["AssetTemplateID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@CategoryTypeID", System.Data.DbType.Int32, dr["CategoryTypeID", DataRowVersion.Original]);
            sqlParameters[4] = access.GetParameter("@Name", System.Data.DbType.String, dr["Name"]);
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            // A deleted DataRow exposes only its Original values in ADO.NET, so all four keys are
            // read from that version.
            sqlCommand.Append("DELETE FROM AssetCategory");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and AssetCategoryID=@AssetCategoryID and AssetTemplateID=@AssetTemplateID and CategoryTypeID=@CategoryTypeID");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@AssetTemplateID", DbType.Int32, dr["AssetTemplateID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@AssetCategoryID", DbType.Int32, dr["AssetCategoryID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@CategoryTypeID", DbType.Int32, dr["CategoryTypeID", DataRowVersion.Original]);
        }
        #endregion
    }
}
