/*
 * Prepares a parameterized select of one project's GUIFields rows. SelectRocord only appends the
 * text and sets the inherited parameter array, and running it is left to the caller.
 */
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
    public class EmailGUIFieldsAccess : BaseAccess
    {

        public void SelectRocord(DBAccess access, int projectid)
        {
            this.sqlCommand.Append("Select * from GUIFields");
            this.sqlCommand.Append(" Where ProjectID = @ProjectID");

            sqlParameters = new System.Data.IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
        }

        protected override string TableName
        {
            get { return "GUIFields"; }
        }
    }
}
