/*
 * Builds the SQL for the SalesShipMethod table, which holds each project's shipping methods with a
 * name, a cost and two integer flags, keyed by ProjectID and ShipMethodID. Each method appends
 * statement text to the inherited sqlCommand and fills the inherited sqlParameters array through
 * the passed DBAccess, and leaves running the command to its caller. Insert and update take every
 * value from the current version of a DataRow. Delete takes its keys from the row's original
 * version.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	/// <summary>
	/// Summary description for LOBSalesShipMethod.
	/// </summary>
	internal class SalesShipMethodAccess : BaseAccess
	{
		#region Protected Member Functions and Variables

		/// <summary>
		/// Gives the base class the name of the table this subclass works on.
		/// </summary>
		protected override string TableName
		{
			get { return "SalesShipMethod";}
		}
        #endregion

        #region Public SalesShipMethodmployee Member Functions

        /// <summary>
        /// Returns every shipping method of one project, with the ID passed to GetParameter with no
        /// explicit DbType.
        /// </summary>
        public void SelectRecordSalesShipMethod(DBAccess access,int projectID)
        {
            sqlCommand.Append("SELECT ProjectID,ShipMethodID,Name,Cost,IfDefaultTaxable,IfShippingOrHandling FROM SalesShipMethod Where ProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", projectID);
        }

        public void AddRecordSalesShipMethod(DBAccess access, DataRow dr)
        {
            // The square brackets quote Name as a column identifier in the statement text.
            sqlCommand.Append("INSERT INTO SalesShipMethod(ProjectID,ShipMethodID,[Name],Cost,IfDefaultTaxable,IfShippingOrHandling)");
            sqlCommand.Append(" VALUES ( @ProjectID,@ShipMethodID,@Name,@Cost,@IfDefaultTaxable,@IfShippingOrHandling)");
            // The six parameters fill the six placeholders, and each value is taken from the row
            // as is, so a DBNull column goes on as a DBNull parameter value.
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@Name", DbType.String, dr["Name"]);
            sqlParameters[2] = access.GetParameter("@ShipMethodID", DbType.Int32, dr["ShipMethodID"]);
            // Cost is sent as a Double, so the row's Cost column must hold a value that converts
            // to one.
            sqlParameters[3] = access.GetParameter("@Cost", DbType.Double, dr["Cost"]);
            sqlParameters[4] = access.GetParameter("@IfDefaultTaxable", DbType.Int32, dr["IfDefaultTaxable"]);
            sqlParameters[5] = access.GetParameter("@IfShippingOrHandling", DbType.Int32, dr["IfShippingOrHandling"]);
        }

        public void UpdateRecordSalesShipMethod(DBAccess access, DataRow dr)
        {
            // Every non-key column is rewritten from the row, even if only one changed.
            sqlCommand.Append("UPDATE SalesShipMethod SET [Name] = @Name,Cost=@Cost,IfDefaultTaxable=@IfDefaultTaxable,IfShippingOrHandling=@IfShippingOrHandling");
            // The keys come from the row's current version, so a row whose keys were edited in
            // memory is matched by its new keys.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and ShipMethodID=@ShipMethodID");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@Name", DbType.String, dr["Name"]);
            sqlParameters[1] = access.GetParameter("@Cost", DbType.Double, dr["Cost"]);
            sqlParameters[2] = access.GetParameter("@IfDefaultTaxable", DbType.Int32, dr["IfDefaultTaxable"]);
            sqlParameters[3] = access.GetParameter("@IfShippingOrHandling", DbType.Int32, dr["IfShippingOrHandling"]);
            sqlParameters[4] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[5] = access.GetParameter("@ShipMethodID", DbType.Int32, dr["ShipMethodID"]);
        }

        public void DeleteRecordSalesShipMethod(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM SalesShipMethod");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and ShipMethodID=@ShipMethodID");
            sqlParameters = new IDataParameter[2];
            // A deleted DataRow throws if its current values are read, so both keys come from
            // DataRowVersion.Original.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ShipMethodID", DbType.Int32, dr["ShipMethodID", DataRowVersion.Original]);
        }

        #endregion
    }
}
