/*
 * Builds SQL text and parameters for the SalesPaymentMethod table, whose rows are keyed by
 * ProjectID together with PaymentMethodID. The select lists one project's payment methods. Insert
 * and update take values from a DataRow's current version. Delete reads the key from the Original
 * version, so it works on rows already marked Deleted. Each method appends to the inherited
 * sqlCommand and replaces sqlParameters without running anything.
 */
using System;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    class SalesPaymentMethodAccess : BaseAccess
    {
        #region -- override methods --

        protected override string TableName
        {
            get
            {
                return "SalesPaymentMethod";
            }
        }

        #endregion

        #region -- public methods --

        public void SelectRecordSalesPaymentMethod(DBAccess access,int projectID)
        {
            sqlCommand.Append("SELECT ProjectID,PaymentMethodID,[Name] FROM SalesPaymentMethod Where ProjectID=@ProjectID");

            sqlParameters = new IDataParameter[1];
            // Unlike the other methods here, this call passes no DbType, only the name and the
            // value.
            sqlParameters[0] = access.GetParameter("@ProjectID", projectID);
        }

        public void AddRecordSalesPaymentMethod(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO SalesPaymentMethod(ProjectID,PaymentMethodID,[Name])");
            sqlCommand.Append(" VALUES ( @ProjectID,@PaymentMethodID,@Name)");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@Name", DbType.String, dr["Name"]);
            sqlParameters[2] = access.GetParameter("@PaymentMethodID", DbType.Int32, dr["PaymentMethodID"]);
        }

        /// <summary>
        /// Only Name changes. If a row's ProjectID or PaymentMethodID has been edited, the match
        /// uses the new values, so a different record or none is updated.
        /// </summary>
        public void UpdateRecordSalesPaymentMethod(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE SalesPaymentMethod SET [Name] = @Name");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and PaymentMethodID=@PaymentMethodID");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@Name", DbType.String, dr["Name"]);
            sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[2] = access.GetParameter("@PaymentMethodID", DbType.Int32, dr["PaymentMethodID"]);
        }

        public void DeleteRecordSalesPaymentMethod(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM SalesPaymentMethod");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and PaymentMethodID=@PaymentMethodID");

            sqlParameters = new IDataParameter[2];
            // Both key values come from the Original version, because reading current values from
            // a row marked Deleted throws.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@PaymentMethodID", DbType.Int32, dr["PaymentMethodID", DataRowVersion.Original]);
        }

        #endregion
    }
}
