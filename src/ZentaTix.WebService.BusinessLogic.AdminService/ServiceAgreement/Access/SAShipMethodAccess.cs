/*
 * Holds the SQL for the SAShipMethod table, where each row is keyed by the pair ProjectID and
 * ShipMethodID. Each method appends its statement to the inherited command buffer and replaces the
 * inherited parameter array; nothing here runs the command. The insert and update methods read the
 * current values of a DataRow. The delete method reads the row's original values, so it can be
 * built from a row that is already marked deleted in its DataTable.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.ServiceAgreement.Access
{
    internal class SAShipMethodAccess : BaseAccess
    {
        protected override string TableName
        {
            get
            {
                return "SAShipMethod";
            }
        }

        #region SelectSAShipMethod
        /// <summary>
        /// Lists every ship method of one project; the columns are named rather than selected with
        /// *, so the result has exactly these four columns.
        /// </summary>
        public void SelectSAShipMethod(DBAccess dbAccess, int projectID)
        {
            this.sqlCommand.Append(@"Select
                                ProjectID,
                                ShipMethodID,
                                Name,
                                Cost
                                From SAShipMethod
                                Where ProjectID=@projectID");
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }
        #endregion

        #region AddSAShipMethod
        /// <summary>
        /// Each parameter takes its value straight from the matching DataRow column, so the row
        /// must have ProjectID, ShipMethodID, Name and Cost columns or the indexer throws.
        /// </summary>
        public void AddSAShipMethod(DBAccess dbAccess, DataRow dr)
        {
            this.sqlCommand.Append(@"Insert into SAShipMethod
                                (ProjectID,
                                ShipMethodID,
                                Name,
                                Cost)
                                Values
                                (@projectID,
                                @shipMethodID,
                                @name,
                                @cost)");
            this.sqlParameters = new IDataParameter[4];
            this.sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = dbAccess.GetParameter("@shipMethodID", DbType.Int32, dr["ShipMethodID"]);
            this.sqlParameters[2] = dbAccess.GetParameter("@name", DbType.String, dr["Name"]);
            // Cost goes to the database as a Double, so the Cost column value must be convertible
            // to a double-precision number.
            this.sqlParameters[3] = dbAccess.GetParameter("@cost", DbType.Double, dr["Cost"]);
        }
        #endregion
        #region UpdateSAShipMethod
        /// <summary>
        /// Only Name and Cost change; the key pair in the WHERE clause comes from the row's current
        /// values, so a row whose key columns were edited matches the record under its new key, not
        /// its old one.
        /// </summary>
        public void UpdateSAShipMethod(DBAccess dbAccess, DataRow dr)
        {
            this.sqlCommand.Append(@"Update SAShipMethod 
                                Set
                                Name=@name,
                                Cost=@cost
                                Where ProjectID=@projectID AND ShipMethodID=@shipMethodID");
            this.sqlParameters = new IDataParameter[4];
            this.sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = dbAccess.GetParameter("@shipMethodID", DbType.Int32, dr["ShipMethodID"]);
            this.sqlParameters[2] = dbAccess.GetParameter("@name", DbType.String, dr["Name"]);
            this.sqlParameters[3] = dbAccess.GetParameter("@cost", DbType.Double, dr["Cost"]);
        }
        #endregion

        #region DeleteSAShipMethod
        /// <summary>
        /// Uses DataRowVersion.Original because a row in the Deleted state has no current values,
        /// and reading them would throw; the original key still identifies the stored record.
        /// </summary>
        public void DeleteSAShipMethod(DBAccess dbAccess, DataRow dr)
        {
            this.sqlCommand.Append(@"Delete From SAShipMethod
                                Where ProjectID=@projectID AND ShipMethodID=@shipMethodID");
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            this.sqlParameters[1] = dbAccess.GetParameter("@shipMethodID", DbType.Int32, dr["ShipMethodID", DataRowVersion.Original]);
        }

        #endregion

    }
}
