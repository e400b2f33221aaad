/*
 * Builds the statements for the SummaryReportSendHistory table, where each row records one send
 * time for a rule in a project. SelectRecord lists a rule's history, AddRecord appends one send
 * time, DelRecord prunes older entries, and SelectMaxTimeRecord finds the latest send within the
 * current local day. Like the other access classes, these methods only fill sqlCommand and
 * sqlParameters and do not run the statement.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	/// <summary>
	/// Summary description for SummaryReportSendHistoryAccess.
	/// </summary>
	public class SummaryReportSendHistoryAccess:BaseAccess
	{
		public SummaryReportSendHistoryAccess()
		{
		}
        protected override string TableName
        {
            get
            {
                return "SummaryReportSendHistory";
            }
        }
        
        public void SelectRecord(DBAccess access, int ProjectID, int RuleID)
        {
            sqlCommand.Append("SELECT * FROM SummaryReportSendHistory");
            // Rows come back in ascending SendTime order, so the oldest send is first.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID Order By SendTime");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
        }
        
        public void AddRecord(DBAccess access, int projectID, int ruleID, DateTime sentTime)
        {
            // The statement has no column list, so the three values bind by position to the
            // table's columns. The table therefore has to hold exactly ProjectID, RuleID and
            // SendTime, in that order.
            sqlCommand.Append("INSERT INTO SummaryReportSendHistory VALUES (@ProjectID,@RuleID,@SendTime)");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, ruleID);
            sqlParameters[2] = access.GetParameter("@SendTime", DbType.DateTime, sentTime);
        }
        
        
        public void  DelRecord(DBAccess access, int projectID, int ruleID, DateTime sendTime)
        {
            // The comparison is strictly "less than", so a row equal to sendTime survives. For
            // example, with sendTime at 10:00, entries from 09:59 are removed while the 10:00
            // entry and later ones stay.
            sqlCommand.Append("Delete From SummaryReportSendHistory where ProjectID=@ProjectID and RuleID=@RuleID and SendTime < @SendTime");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, ruleID);
            sqlParameters[2] = access.GetParameter("@SendTime", DbType.DateTime, sendTime);
        }

        public void SelectMaxTimeRecord(DBAccess access, int ProjectID, int RuleID)
        {
            // MAX over no matching rows still returns one row, holding NULL, so a caller sees NULL
            // when the rule has not been sent within the window.
            sqlCommand.Append("SELECT max(SendTime) FROM SummaryReportSendHistory");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID and  sendtime > @today and sendtime < @tomorrow ");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
            // The window is built from the server's local DateTime.Now. At 14:30 on any day,
            // @today is that day's 00:00:00 and @tomorrow is the same day's 23:59:59, so despite
            // its name @tomorrow never reaches the next day.
            sqlParameters[2] = access.GetParameter("@today", DbType.DateTime, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,0,0,0));
            sqlParameters[3] = access.GetParameter("@tomorrow", DbType.DateTime, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59));
        }
    }
}
