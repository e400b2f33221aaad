/*
 * Builds a parameterized query that reads every GUIFieldSelectItems row for one project, leaving
 * the command text and its single parameter on the inherited BaseAccess state for a caller to run.
 */
using System;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility ;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
	public class EmailGUIFieldSelectItemsAccess : BaseAccess
	{

        public void SelectRocord(DBAccess access, int projectid)
        {
            // The statement is appended to the inherited command text rather than replacing it.
            this.sqlCommand.Append("Select * from GUIFieldSelectItems");
            this.sqlCommand.Append(" Where ProjectID = @ProjectID");

            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
        }

        protected override string TableName
        {
            get { return "GUIFieldSelectItems"; }
        }
    }
}
