/*
 * Builds a parameterized SQL query for every Task row of one project; the method only appends the
 * text and sets the parameter, and does not run the query.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
    public class TaskTreeAccess : BaseAccess
    {
        //查询计划任务树控件列表信息，使用于初始化信息
        public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access,int projectid)
        {
            this.sqlCommand.Append("Select * from Task");
            this.sqlCommand.Append(" Where ProjectID = @ProjectID");

            // A fresh one-slot array replaces any earlier parameters, and its single Int32 value
            // fills the @ProjectID placeholder appended just above.
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
        }

        protected override string TableName
        {
            get { return "Task"; }
        }
    }
}
