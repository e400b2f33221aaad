/*
 * Builds parameterised SQL for the sales templates of one project, keyed by ProjectID plus
 * SalesTemplateID. Every method appends to the inherited sqlCommand and sets sqlParameters, and
 * nothing here runs the statement. Select, insert and update each touch a different set of
 * columns, so a column read by SelectRecord is not necessarily written by the other methods.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    /// <summary>
    /// SalesTemplateAccess
    /// </summary>
    class SalesTemplateAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "SalesTemplate"; }
        }

        /// <summary>
        /// select salestemplate row
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public void SelectRecord(DBAccess access, int projectID)
        {
            // Besides the six inserted columns, the select returns QuoteRptTmpltName,
            // InvoiceRptTmpltName, ShortNameAsColumnName and DefaultSalesOrderTemplate, none of
            // which AddRecord writes.
            sqlCommand.Append
            ("SELECT " +
            "ProjectID," +
            "SalesTemplateID," +
            "BaseProjectID," +
            "AssetTemplateID," +
            "SalesTemplateName," +
            "SalesTemplateDescription," +
            "QuoteRptTmpltName,"+
            "InvoiceRptTmpltName,"+
            "ShortNameAsColumnName,"+
            "DefaultSalesOrderTemplate "+
            "FROM SalesTemplate " +
            "Where ProjectID=@ProjectID"
            );
            sqlParameters = new IDataParameter[1];
            // The project id uses the GetParameter overload without a DbType.
            sqlParameters[0] = access.GetParameter("@ProjectID", projectID);

        }

        /// <summary>
        /// Inserts six values from the row's current version; the report template names,
        /// ShortNameAsColumnName and DefaultSalesOrderTemplate are left to the database.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append
            ("INSERT INTO SalesTemplate" +
            "(ProjectID,SalesTemplateID,BaseProjectID,AssetTemplateID,SalesTemplateName,SalesTemplateDescription)"
            );
            sqlCommand.Append
            (" VALUES ( " +
            "@ProjectID," +
            "@SalesTemplateID," +
            "@BaseProjectID," +
            "@AssetTemplateID," +
            "@SalesTemplateName," +
            "@SalesTemplateDescription)"
            );

            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@SalesTemplateID", DbType.Int32, dr["SalesTemplateID"]);
            sqlParameters[2] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[3] = access.GetParameter("@AssetTemplateID", DbType.Int32, dr["AssetTemplateID"]);
            sqlParameters[4] = access.GetParameter("@SalesTemplateName", DbType.String, dr["SalesTemplateName"]);
            sqlParameters[5] = access.GetParameter("@SalesTemplateDescription", DbType.String, dr["SalesTemplateDescription"]);

        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Changes only the name, the description and ShortNameAsColumnName; BaseProjectID and
            // AssetTemplateID keep their stored values.
            sqlCommand.Append
             ("UPDATE SalesTemplate SET " +
             "SalesTemplateName=@SalesTemplateName," +
             "SalesTemplateDescription=@SalesTemplateDescription,"+
             "ShortNameAsColumnName=@ShortNameAsColumnName"
             );
            // The row's current keys locate the template, so editing ProjectID or SalesTemplateID
            // in the DataRow retargets the update.
            sqlCommand.Append
            (" WHERE ProjectID = @ProjectID and SalesTemplateID=@SalesTemplateID"
            );

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@SalesTemplateID", DbType.Int32, dr["SalesTemplateID"]);
            sqlParameters[2] = access.GetParameter("@SalesTemplateName", DbType.String, dr["SalesTemplateName"]);
            sqlParameters[3] = access.GetParameter("@SalesTemplateDescription", DbType.String, dr["SalesTemplateDescription"]);
            // ShortNameAsColumnName is bound as String, unlike the Int32 ids.
            sqlParameters[4] = access.GetParameter("@ShortNameAsColumnName", DbType.String, dr["ShortNameAsColumnName"]);
        }

        /// <summary>
        /// Finds the template by its original key values, which stay readable after the row is
        /// marked Deleted.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM SalesTemplate" );
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and SalesTemplateID=@SalesTemplateID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@SalesTemplateID", DbType.Int32, dr["SalesTemplateID", DataRowVersion.Original]);
        }
    }
}
