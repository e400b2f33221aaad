/*
 * Builds parameterised SQL for the service templates of a base project, keyed by BaseProjectID
 * plus SalesServiceTemplateID. It covers a select of one base project's templates, an insert and
 * an update from a DataRow's current values, and a delete from the row's original key values. Each
 * method appends to the inherited sqlCommand and replaces sqlParameters without running anything.
 * Insert and update bind the same eight values, so their parameter blocks mirror each other and
 * must change together.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    /// <summary>
    /// SalesServiceTemplateAccess
    /// </summary>
    class SalesServiceTemplateAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "SalesServiceTemplate"; }
        }

        /// <summary>
        /// select SalesServiceTemplate
        /// </summary>
        /// <param name="BaseProjectID"></param>
        /// <returns></returns>
        public void SelectRecord(DBAccess access, int BaseProjectID)
        {
            // The result includes IfTaxable, which AddRecord and UpdateRecord do not write, so a
            // new row's IfTaxable is whatever the database supplies and an update leaves it as
            // stored.
            sqlCommand.Append
                ("SELECT " +
                "BaseProjectID," +
                "SalesServiceTemplateID," +
                "ServiceCategroyID," +
                "ServiceTemplateName," +
                "UnitPrice," +
                "ServiceCode," +
                "MaximumQuantity," +
                "ServiceDescription," +
                "IfTaxable " +
                "FROM SalesServiceTemplate " +
                "Where BaseProjectID=@BaseProjectID"
                );
            sqlParameters = new IDataParameter[1];
            // BaseProjectID goes through the GetParameter overload that takes no DbType.
            sqlParameters[0] = access.GetParameter("@BaseProjectID", BaseProjectID);
        }

        /// <summary>
        /// AddRecord
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            // The column and its placeholder are both spelled ServiceCategroyID; renaming one
            // without the other breaks the link between the SQL text and the parameter.
            sqlCommand.Append
            ("INSERT INTO SalesServiceTemplate" +
            "(BaseProjectID,SalesServiceTemplateID,ServiceCategroyID,ServiceTemplateName,UnitPrice,ServiceCode,MaximumQuantity,ServiceDescription)"
            );
            sqlCommand.Append
            (" VALUES ( " +
            "@BaseProjectID," +
            "@SalesServiceTemplateID," +
            "@ServiceCategroyID," +
            "@ServiceTemplateName," +
            "@UnitPrice," +
            "@ServiceCode," +
            "@MaximumQuantity," +
            "@ServiceDescription)"
            );

            sqlParameters = new IDataParameter[8];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@SalesServiceTemplateID", DbType.Int32, dr["SalesServiceTemplateID"]);
            sqlParameters[2] = access.GetParameter("@ServiceCategroyID", DbType.Int32, dr["ServiceCategroyID"]);
            sqlParameters[3] = access.GetParameter("@ServiceTemplateName", DbType.String, dr["ServiceTemplateName"]);
            // UnitPrice is bound as Double, so a price such as 19.99 is sent as a binary
            // floating-point value rather than a decimal.
            sqlParameters[4] = access.GetParameter("@UnitPrice", DbType.Double, dr["UnitPrice"]);
            sqlParameters[5] = access.GetParameter("@ServiceCode", DbType.String, dr["ServiceCode"]);
            sqlParameters[6] = access.GetParameter("@MaximumQuantity", DbType.Int32, dr["MaximumQuantity"]);
            sqlParameters[7] = access.GetParameter("@ServiceDescription", DbType.String, dr["ServiceDescription"]);
        }

        /// <summary>
        /// UpdateRecord
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Rewrites every non-key column this class inserts, from the category through the
            // description.
            sqlCommand.Append
             ("UPDATE SalesServiceTemplate SET " +
             "ServiceCategroyID=@ServiceCategroyID," +
             "ServiceTemplateName=@ServiceTemplateName,"
             );
            sqlCommand.Append
            (
            "UnitPrice=@UnitPrice," +
            "ServiceCode=@ServiceCode," +
            "MaximumQuantity=@MaximumQuantity," +
            "ServiceDescription=@ServiceDescription"
            );
            // The row's current key values locate the template. The keys are not in the SET list,
            // so this update never moves a template to another key.
            sqlCommand.Append
            (" WHERE BaseProjectID=@BaseProjectID and SalesServiceTemplateID=@SalesServiceTemplateID"
            );

            // The eight parameters match the insert's, including both keys used by the WHERE
            // clause.
            sqlParameters = new IDataParameter[8];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@SalesServiceTemplateID", DbType.Int32, dr["SalesServiceTemplateID"]);
            sqlParameters[2] = access.GetParameter("@ServiceCategroyID", DbType.Int32, dr["ServiceCategroyID"]);
            sqlParameters[3] = access.GetParameter("@ServiceTemplateName", DbType.String, dr["ServiceTemplateName"]);
            sqlParameters[4] = access.GetParameter("@UnitPrice", DbType.Double, dr["UnitPrice"]);
            sqlParameters[5] = access.GetParameter("@ServiceCode", DbType.String, dr["ServiceCode"]);
            sqlParameters[6] = access.GetParameter("@MaximumQuantity", DbType.Int32, dr["MaximumQuantity"]);
            sqlParameters[7] = access.GetParameter("@ServiceDescription", DbType.String, dr["ServiceDescription"]);
        }

        /// <summary>
        /// Removes one template; the keys come from the original row version because the current
        /// values of a row marked Deleted cannot be read.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM SalesServiceTemplate");
            sqlCommand.Append(" WHERE BaseProjectID = @BaseProjectID and SalesServiceTemplateID=@SalesServiceTemplateID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@SalesServiceTemplateID", DbType.Int32, dr["SalesServiceTemplateID", DataRowVersion.Original]);
        }
    }
}
