/*
 * Builds parameterized SQL for EventApplicableSubmitters rows, which tie an EventTemplateID to a
 * SubmitterID and a TypeID inside one project. Each method appends to the inherited sqlCommand and
 * assigns sqlParameters from either a project ID or a DataRow. Select, insert and delete produce
 * SQL. The delete identifies a row by all four of its columns together.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    internal class EventApplicableSubmittersAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "EventApplicableSubmitters"; }
        }

        /// <summary>
        /// Reads every row for one project, with no narrowing by event template, submitter or type.
        /// </summary>
        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append(@"Select
                                    ProjectID,
                                    EventTemplateID,
                                    SubmitterID,
                                    TypeID
                                    From EventApplicableSubmitters
                                    Where ProjectID=@projectID");

            sqlParameters = new IDataParameter[]
                {
                    access.GetParameter("@projectID",DbType.Int32,projectID)
                };
        }

        public void AddRecord(DBAccess access, DataRow dr)
        {
            // Each of the four columns is inserted from the row's current values.
            sqlCommand.Append(@"Insert into EventApplicableSubmitters
                                (ProjectID,
                                EventTemplateID,
                                SubmitterID,
                                TypeID)
                                Values
                                (@projectID,
                                @eventTemplateID,
                                @submitterID,
                                @typeID)");

            sqlParameters = new IDataParameter[]
                {
                    access.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]),
                    access.GetParameter("@eventTemplateID",DbType.Int32,dr["EventTemplateID"]),
                    access.GetParameter("@submitterID",DbType.Int32,dr["SubmitterID"]),
                    access.GetParameter("@typeID",DbType.Int32,dr["TypeID"])
                };
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            // Every column is in the WHERE clause, so only rows that equal the deleted one in all
            // four are removed. For example, TypeID 1 and TypeID 2 for the same template and
            // submitter are deleted separately.
            sqlCommand.Append(@"Delete From EventApplicableSubmitters
                                Where ProjectID=@projectID AND EventTemplateID=@eventTemplateID AND SubmitterID=@submitterID AND TypeID=@typeID");

            // Values come from DataRowVersion.Original because a row already marked Deleted has no
            // current version to read.
            sqlParameters = new IDataParameter[]
                {
                    access.GetParameter("@projectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]),
                    access.GetParameter("@eventTemplateID",DbType.Int32,dr["EventTemplateID",DataRowVersion.Original]),
                    access.GetParameter("@submitterID",DbType.Int32,dr["SubmitterID",DataRowVersion.Original]),
                    access.GetParameter("@typeID",DbType.Int32,dr["TypeID",DataRowVersion.Original])
                };
        }
    }
}
