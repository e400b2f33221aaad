/*
 * Builds, without running it, a parameterised query for the FAQConfig rows of one knowledge-base
 * project; SelectRecord appends the SQL to the inherited sqlCommand buffer and puts the single
 * project parameter into sqlParameters.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomerWebProtal.Access
{
    /// <summary>
    /// FAQConfigAccess
    /// </summary>
    class FAQConfigAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "FAQConfig"; }
        }

        /// <summary>
        /// select FAQConfig by KBProjectID
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM FAQConfig WHERE KBProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];

            // The project id goes in as an Int32 parameter and never into the SQL text itself.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
      
        }
    }
}
