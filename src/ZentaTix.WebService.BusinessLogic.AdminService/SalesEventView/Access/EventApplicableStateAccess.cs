/*
 * Builds parameterized SQL for EventApplicableState, which links an event template to a state
 * within a project. A row is identified only by all three columns together: ProjectID,
 * EventTemplateID and StateID. The select, insert and delete builders each append a statement to
 * the inherited sqlCommand and replace sqlParameters.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    class EventApplicableStateAccess:BaseAccess
    {
        protected override string TableName
        {
            get { return "EventApplicableState"; }
        }

        public  void SelectRecord(DBAccess access, int projectID)
        {
            // Only three columns are selected, the same three that the insert writes.
            sqlCommand.Append(@"Select
                                    ProjectID,
                                    EventTemplateID,
                                    StateID
                                    From EventApplicableState
                                    Where ProjectID=@projectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@projectID", System.Data.DbType.Int32, projectID);
        }

        /// <summary>
        /// Values come from the row's current version, so a row in the Deleted state cannot be
        /// passed.
        /// </summary>
        public  void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(@"Insert into EventApplicableState
                                                                (ProjectID,
                                                                EventTemplateID,
                                                                StateID)
                                                                Values
                                                                (@projectID,
                                                                @eventTemplateID,
                                                                @stateID)");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@projectID", System.Data.DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@eventTemplateID", DbType.Int32, dr["EventTemplateID"]);
            sqlParameters[2] = access.GetParameter("@stateID", DbType.Int32, dr["StateID"]);
        }

        public  void UpdateRecord(DBAccess access, DataRow dr)
        {

        }

        public  void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(@"Delete From EventApplicableState
                                Where ProjectID=@projectID AND EventTemplateID=@eventTemplateID AND StateID=@stateID");

            sqlParameters = new IDataParameter[3];
            // The key is read from the Original version, which exists for Deleted, Modified and
            // Unchanged rows; an Added row has none, and reading it throws. Matching on all three
            // columns removes exactly one link, for example project 5, template 12, state 3.
            sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@eventTemplateID", DbType.Int32, dr["EventTemplateID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@stateID", DbType.Int32, dr["StateID", DataRowVersion.Original]);
        }

    }
}
