/*
 * Builds a query for every column of the SASupportPlan rows belonging to one project, with the
 * project ID passed as an Int32 parameter. The statement is appended to the inherited sqlCommand
 * for the caller to run.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    internal class SASupportPlanAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "SASupportPlan"; }
        }

        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM SASupportPlan WHERE ProjectID=@ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }
    }
}
