/*
 * Builds parameterized SQL for EventWhoCanDelete, where each row pairs an event template with a
 * role and a type in one project. Rows are matched on all four columns, so insert and delete treat
 * the whole row as its key. Each builder appends to the inherited sqlCommand and replaces
 * sqlParameters.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    class EventWhoCanDeleteAccess:BaseAccess
    {
        protected override string TableName
        {
            get { return "EventWhoCanDelete"; }
        }

        public  void SelectRecord(DBAccess access, int projectID)
        {
            // SELECT * returns whatever columns the table holds, not just the four used by the
            // insert and delete statements.
            sqlCommand.Append("SELECT * FROM EventWhoCanDelete WHERE ProjectID=@ProjectID");

            sqlParameters=new IDataParameter[1];
            sqlParameters[0]=access.GetParameter("@ProjectID",DbType.Int32,projectID);
        }

        public  void AddRecord(DBAccess access, DataRow dr)
        {
            // The insert uses lower camel case parameter names while the select uses @ProjectID;
            // each statement only needs its own names to match its parameter array.
            sqlCommand.Append(@"Insert into EventWhoCanDelete
                                (ProjectID,
                                EventTemplateID,
                                RoleID,
                                TypeID)
                                Values
                                (@projectID,
                                @eventTemplateID,
                                @roleID,
                                @typeID)");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@eventTemplateID", DbType.Int32, dr["EventTemplateID"]);
            sqlParameters[2] = access.GetParameter("@roleID", DbType.Int32, dr["RoleID"]);
            sqlParameters[3] = access.GetParameter("@typeID", DbType.Int32, dr["TypeID"]);
        }

        public  void UpdateRecord(DBAccess access, DataRow dr)
        {
            
        }

        public  void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(@"Delete From EventWhoCanDelete
                                Where ProjectID=@projectID AND EventTemplateID=@eventTemplateID AND RoleID=@roleID AND TypeID=@typeID");

            sqlParameters = new IDataParameter[4];
            // All four values come from the Original version, so the row must have been loaded or
            // accepted first; deleting an Added row that was never saved throws here.
            sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@eventTemplateID", DbType.Int32, dr["EventTemplateID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@roleID", DbType.Int32, dr["RoleID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@typeID", DbType.Int32, dr["TypeID", DataRowVersion.Original]);
        }
    }
}
