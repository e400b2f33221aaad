/*
 * Builds parameterised SQL for the SalesEventTemplate table from a project id or a DataRow,
 * covering select, insert, update and delete. Each method appends text to the inherited sqlCommand
 * and replaces sqlParameters, and none of them runs the statement. Update and delete find a
 * template by ProjectID plus SalesEventTemplateID, and delete reads those keys from the row's
 * original version. The statements cover different column sets: the select reads more columns than
 * insert writes, and update leaves the keys, BaseProjectID and WorkflowID unchanged.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    /// <summary>
    /// SalesEventTemplate data
    /// </summary>
    class SalesEventTemplateAccess : BaseAccess
    {

        /// <summary>
        /// Name of the table this access class is tied to, returned to the BaseAccess base class.
        /// </summary>
        protected override string TableName
        {
            get { return "SalesEventTemplate"; }
        }

        /// <summary>
        /// select SalesEventTemplate by projectID
        /// </summary>
        /// <param name="projectID"></param>
        public void SelectRecord(DBAccess access, int projectID)
        {
            // Reads every template of one project with an explicit list of 41 columns, so the
            // result's columns and their order are fixed by this text; the schedule numbers and
            // the email and reminder settings all come back here.
            sqlCommand.Append
            ("SELECT " +
            "ProjectID," +
            "SalesEventTemplateID," +
            "BaseProjectID," +
            "WorkflowID," +
            "SalesEventTemplateName," +
            "SalesEventTemplateDescription," +
            "SalesActivityID," +
            "RecurDueDateIfNoneWorking," +
            "RepeatNotifyIfModifyNextDD," +
            "RepeatNotify," +
            "IfToNotifyOnlyPerson," +
            "InitialDueDateLatency," +
            "IssueTitle," +
            "IfSendNotifyEmail," +
            "EmailHeadFormat," +
            "EmailIssuePropertyList," +
            "EmailCcAddress," +
            "EmailBccAddress," +
            "EreminderOption," +
            "EreminderLatency," +
            "RecurTypeID," +
            "DailyNumber," +
            "HourlyNumber," +
            "MinuteNumber," +
            "SecondNumber," +
            "MonthlyMonthNumber," +
            "MonthlyOrdinalNumber," +
            "MonthlyDayNumber," +
            "MonthlyDayMonthNumber," +
            "AnnualMonthID," +
            "AnnualMonthDayNumber," +
            "AnnualOrdinalNumber," +
            "AnnualDayNumber," +
            "AnnualDayMonthID," +
            "OnlyDuringWorkingTime," +
            "DateTemplate," +
            "TimeTemplate," +
            "IfStartImmediately," +
            "OperationTemplateID," +
            "RunAtStartIfIssueIsSelected,"+
            "IgnoreExecutionConditionWhenManullyRun "+
            "FROM SalesEventTemplate " +
            "Where ProjectID=@ProjectID"
            );

            sqlParameters = new IDataParameter[1];
            // The project id goes through the two-argument GetParameter overload, without the
            // explicit DbType that the write methods use.
            sqlParameters[0] = access.GetParameter("@ProjectID", projectID);
            
        }

        //add a row
        public void AddRecord(DBAccess access, DataRow dr)
        {
            // Inserts 30 columns. IssueTitle, IfSendNotifyEmail, EmailHeadFormat,
            // EmailIssuePropertyList, EmailCcAddress, EreminderOption, EreminderLatency,
            // DateTemplate, TimeTemplate, RunAtStartIfIssueIsSelected and
            // IgnoreExecutionConditionWhenManullyRun are read by SelectRecord but not written
            // here, so they take whatever the database gives them on insert.
            sqlCommand.Append
            ("INSERT INTO  SalesEventTemplate" +
            "(ProjectID,SalesEventTemplateID,SalesEventTemplateName,SalesEventTemplateDescription,BaseProjectID,WorkflowID,"+
            "SalesActivityID,RepeatNotify,IfToNotifyOnlyPerson,InitialDueDateLatency,RecurDueDateIfNoneWorking,RepeatNotifyIfModifyNextDD,RecurTypeID,OnlyDuringWorkingTime,"+
            "DailyNumber,HourlyNumber,MinuteNumber,SecondNumber,MonthlyMonthNumber,MonthlyOrdinalNumber,MonthlyDayNumber,MonthlyDayMonthNumber,AnnualMonthID,AnnualMonthDayNumber,AnnualOrdinalNumber,AnnualDayNumber,AnnualDayMonthID,"+
            "IfStartImmediately,OperationTemplateID,EmailBccAddress)"
            );
            // The VALUES list names the same 30 placeholders in the same order as the column list,
            // so adding a column means editing both strings and adding a parameter below.
            sqlCommand.Append
            (" VALUES ( " +
            "@ProjectID," +
            "@SalesEventTemplateID," +
            "@SalesEventTemplateName," +
            "@SalesEventTemplateDescription," +
            "@BaseProjectID," +
            "@WorkflowID," +
            "@SalesActivityID," +
            "@RepeatNotify," +
            "@IfToNotifyOnlyPerson," +
            "@InitialDueDateLatency," +
            "@RecurDueDateIfNoneWorking," +
            "@RepeatNotifyIfModifyNextDD,"+
            "@RecurTypeID,"+
            "@OnlyDuringWorkingTime,"+
            "@DailyNumber,"+
            "@HourlyNumber,"+
            "@MinuteNumber,"+
            "@SecondNumber,"+
            "@MonthlyMonthNumber,"+
            "@MonthlyOrdinalNumber,"+
            "@MonthlyDayNumber,"+
            "@MonthlyDayMonthNumber,"+
            "@AnnualMonthID,"+
            "@AnnualMonthDayNumber,"+
            "@AnnualOrdinalNumber,"+
            "@AnnualDayNumber,"+
            "@AnnualDayMonthID,"+
            "@IfStartImmediately,"+
            "@OperationTemplateID,"+
            "@EmailBccAddress)"
            );

            // The array has 42 slots, of which 30 are filled; slots 2, 28 to 30 and 33 to 40 stay
            // null.
            sqlParameters = new IDataParameter[42];
            // Every value comes from the row's current version and is bound as Int32, except the
            // name, the description and the Bcc address, which go in as String.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@SalesEventTemplateID", DbType.Int32, dr["SalesEventTemplateID"]);


            sqlParameters[3] = access.GetParameter("@SalesEventTemplateName", DbType.String, dr["SalesEventTemplateName"]);
            sqlParameters[4] = access.GetParameter("@SalesEventTemplateDescription", DbType.String, dr["SalesEventTemplateDescription"]);
            sqlParameters[5] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[6] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[7] = access.GetParameter("@SalesActivityID", DbType.Int32, dr["SalesActivityID"]);
            sqlParameters[8] = access.GetParameter("@RepeatNotify", DbType.Int32, dr["RepeatNotify"]);
            sqlParameters[9] = access.GetParameter("@IfToNotifyOnlyPerson", DbType.Int32, dr["IfToNotifyOnlyPerson"]);
            sqlParameters[10] = access.GetParameter("@InitialDueDateLatency", DbType.Int32, dr["InitialDueDateLatency"]);
            sqlParameters[11] = access.GetParameter("@RecurDueDateIfNoneWorking", DbType.Int32, dr["RecurDueDateIfNoneWorking"]);
            sqlParameters[12] = access.GetParameter("@RepeatNotifyIfModifyNextDD", DbType.Int32, dr["RepeatNotifyIfModifyNextDD"]);
            sqlParameters[13] = access.GetParameter("@RecurTypeID", DbType.Int32, dr["RecurTypeID"]);
            sqlParameters[14] = access.GetParameter("@OnlyDuringWorkingTime", DbType.Int32, dr["OnlyDuringWorkingTime"]);
            sqlParameters[15] = access.GetParameter("@DailyNumber", DbType.Int32, dr["DailyNumber"]);
            sqlParameters[16] = access.GetParameter("@HourlyNumber", DbType.Int32, dr["HourlyNumber"]);
            sqlParameters[17] = access.GetParameter("@MinuteNumber", DbType.Int32, dr["MinuteNumber"]);
            sqlParameters[18] = access.GetParameter("@SecondNumber", DbType.Int32, dr["SecondNumber"]);
            sqlParameters[19] = access.GetParameter("@MonthlyMonthNumber", DbType.Int32, dr["MonthlyMonthNumber"]);
            sqlParameters[20] = access.GetParameter("@MonthlyOrdinalNumber", DbType.Int32, dr["MonthlyOrdinalNumber"]);
            sqlParameters[21] = access.GetParameter("@MonthlyDayNumber", DbType.Int32, dr["MonthlyDayNumber"]);
            sqlParameters[22] = access.GetParameter("@MonthlyDayMonthNumber", DbType.Int32, dr["MonthlyDayMonthNumber"]);
            sqlParameters[23] = access.GetParameter("@AnnualMonthID", DbType.Int32, dr["AnnualMonthID"]);
            sqlParameters[24] = access.GetParameter("@AnnualMonthDayNumber", DbType.Int32, dr["AnnualMonthDayNumber"]);
            sqlParameters[25] = access.GetParameter("@AnnualOrdinalNumber", DbType.Int32, dr["AnnualOrdinalNumber"]);
            sqlParameters[26] = access.GetParameter("@AnnualDayNumber", DbType.Int32, dr["AnnualDayNumber"]);
            sqlParameters[27] = access.GetParameter("@AnnualDayMonthID", DbType.Int32, dr["AnnualDayMonthID"]);
            sqlParameters[31] = access.GetParameter("@IfStartImmediately", DbType.Int32, dr["IfStartImmediately"]);
            sqlParameters[32] = access.GetParameter("@OperationTemplateID", DbType.Int32, dr["OperationTemplateID"]);
            sqlParameters[41] = access.GetParameter("@EmailBccAddress", DbType.String, dr["EmailBccAddress"]);
           
        }

        //update a row
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Rewrites the name, the description and the schedule and notification settings of one
            // template. The keys, BaseProjectID, WorkflowID and IfStartImmediately are not in the
            // SET list and keep their stored values. Unlike AddRecord, this does write IssueTitle.
            sqlCommand.Append
             ("UPDATE  SalesEventTemplate SET " +
             "SalesEventTemplateName=@SalesEventTemplateName," +
             "SalesEventTemplateDescription=@SalesEventTemplateDescription,"
             );
            // A comma follows every assignment except the last one, OperationTemplateID, so the
            // WHERE clause can follow directly.
            sqlCommand.Append
            (
            "SalesActivityID=@SalesActivityID," +
            "RepeatNotify=@RepeatNotify," +
            "IfToNotifyOnlyPerson=@IfToNotifyOnlyPerson," +
            "InitialDueDateLatency=@InitialDueDateLatency," +
            "IssueTitle=@IssueTitle," +
             "EmailBccAddress=@EmailBccAddress," + 
            "RecurDueDateIfNoneWorking=@RecurDueDateIfNoneWorking," +
            "RepeatNotifyIfModifyNextDD=@RepeatNotifyIfModifyNextDD," +
            "RecurTypeID=@RecurTypeID," +
            "DailyNumber=@DailyNumber," +

            "OnlyDuringWorkingTime=@OnlyDuringWorkingTime," +
            "HourlyNumber=@HourlyNumber," +
            "MinuteNumber=@MinuteNumber," +
            "SecondNumber=@SecondNumber," +
            "MonthlyMonthNumber=@MonthlyMonthNumber," +
            "MonthlyOrdinalNumber=@MonthlyOrdinalNumber," +
            "MonthlyDayNumber=@MonthlyDayNumber," +
            "MonthlyDayMonthNumber=@MonthlyDayMonthNumber," +
            "AnnualMonthID=@AnnualMonthID," +
            "AnnualMonthDayNumber=@AnnualMonthDayNumber," +

            "AnnualOrdinalNumber=@AnnualOrdinalNumber," +
            "AnnualDayNumber=@AnnualDayNumber," +
            "AnnualDayMonthID=@AnnualDayMonthID," +

            "OperationTemplateID=@OperationTemplateID"
           
            );
            // The template is found by the row's current ProjectID and SalesEventTemplateID, not
            // their original values, so a key edited in the DataRow makes the update target the
            // edited key.
            sqlCommand.Append
            (" WHERE ProjectID=@ProjectID AND SalesEventTemplateID=@SalesEventTemplateID"
            );

            // Of the 43 slots, 30 are filled; slots 28 to 30 and 32 to 41 stay null.
            sqlParameters = new IDataParameter[43];
            // The two keys come first and are used only by the WHERE clause.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@SalesEventTemplateID", DbType.Int32, dr["SalesEventTemplateID"]);
            sqlParameters[2] = access.GetParameter("@SalesEventTemplateName", DbType.String, dr["SalesEventTemplateName"]);
            sqlParameters[3] = access.GetParameter("@SalesEventTemplateDescription", DbType.String, dr["SalesEventTemplateDescription"]);
            sqlParameters[4] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[5] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[6] = access.GetParameter("@SalesActivityID", DbType.Int32, dr["SalesActivityID"]);
            sqlParameters[7] = access.GetParameter("@RepeatNotify", DbType.Int32, dr["RepeatNotify"]);
            sqlParameters[8] = access.GetParameter("@IfToNotifyOnlyPerson", DbType.Int32, dr["IfToNotifyOnlyPerson"]);
            sqlParameters[9] = access.GetParameter("@InitialDueDateLatency", DbType.Int32, dr["InitialDueDateLatency"]);
            sqlParameters[10] = access.GetParameter("@IssueTitle", DbType.String, dr["IssueTitle"]);
            sqlParameters[11] = access.GetParameter("@RecurDueDateIfNoneWorking", DbType.Int32, dr["RecurDueDateIfNoneWorking"]);
            sqlParameters[12] = access.GetParameter("@RepeatNotifyIfModifyNextDD", DbType.Int32, dr["RepeatNotifyIfModifyNextDD"]);
            sqlParameters[13] = access.GetParameter("@RecurTypeID", DbType.Int32, dr["RecurTypeID"]);
            sqlParameters[14] = access.GetParameter("@DailyNumber", DbType.Int32, dr["DailyNumber"]);
            sqlParameters[15] = access.GetParameter("@OnlyDuringWorkingTime", DbType.Int32, dr["OnlyDuringWorkingTime"]);

            sqlParameters[16] = access.GetParameter("@HourlyNumber", DbType.Int32, dr["HourlyNumber"]);
            sqlParameters[17] = access.GetParameter("@MinuteNumber", DbType.Int32, dr["MinuteNumber"]);
            sqlParameters[18] = access.GetParameter("@SecondNumber", DbType.Int32, dr["SecondNumber"]);
            sqlParameters[19] = access.GetParameter("@MonthlyMonthNumber", DbType.Int32, dr["MonthlyMonthNumber"]);
            sqlParameters[20] = access.GetParameter("@MonthlyOrdinalNumber", DbType.Int32, dr["MonthlyOrdinalNumber"]);
            // The slot order differs from the SET order (AnnualDayMonthID sits at 21); the SQL
            // text refers to each value only by its placeholder name.
            sqlParameters[21] = access.GetParameter("@AnnualDayMonthID", DbType.Int32, dr["AnnualDayMonthID"]);
            sqlParameters[22] = access.GetParameter("@MonthlyDayNumber", DbType.Int32, dr["MonthlyDayNumber"]);
            sqlParameters[23] = access.GetParameter("@MonthlyDayMonthNumber", DbType.Int32, dr["MonthlyDayMonthNumber"]);
            sqlParameters[24] = access.GetParameter("@AnnualMonthID", DbType.Int32, dr["AnnualMonthID"]);
            sqlParameters[25] = access.GetParameter("@AnnualMonthDayNumber", DbType.Int32, dr["AnnualMonthDayNumber"]);
            sqlParameters[26] = access.GetParameter("@AnnualOrdinalNumber", DbType.Int32, dr["AnnualOrdinalNumber"]);

            sqlParameters[27] = access.GetParameter("@AnnualDayNumber", DbType.Int32, dr["AnnualDayNumber"]);
           
            sqlParameters[31] = access.GetParameter("@OperationTemplateID", DbType.Int32, dr["OperationTemplateID"]);
            // Index 42 needs the 43-slot array; writing it into a 42-slot array would throw
            // IndexOutOfRangeException.
            sqlParameters[42] = access.GetParameter("@EmailBccAddress", DbType.String, dr["EmailBccAddress"]);
        }

        //delete a row
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            // Deletes one template by its project and template id.
            sqlCommand.Append("DELETE FROM  SalesEventTemplate" );
            sqlCommand.Append(" WHERE ProjectID=@ProjectID AND SalesEventTemplateID=@SalesEventTemplateID");

            sqlParameters = new IDataParameter[2];
            // The original version is read because a DataRow marked Deleted throws when its
            // current values are accessed; the original keys also match the row as it was loaded.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@SalesEventTemplateID", DbType.Int32, dr["SalesEventTemplateID", DataRowVersion.Original]);
            
        }
    }
}
