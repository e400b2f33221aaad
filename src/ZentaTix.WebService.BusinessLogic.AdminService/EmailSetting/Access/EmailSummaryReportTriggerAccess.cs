/*
 * Builds parameterized SQL for EmailSummaryReportTrigger, which holds a WorkDay and a SendTime
 * string per project and trigger. Each method appends to the inherited sqlCommand and sets
 * sqlParameters through the given DBAccess; nothing is executed here. ProjectID and TriggerID
 * identify a row: update and delete match on both, and an update changes only WorkDay and
 * SendTime. Text accumulates across calls while parameters are replaced, so an instance prepares
 * one statement.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
    /// <summary>
    /// 日报月报报表触发条件
    /// </summary>
    public class EmailSummaryReportTriggerAccess : BaseAccess { 

        /// <summary>
        /// Same name as the literal in each SQL string; the two are not tied together.
        /// </summary>
        protected override string TableName {
            get {
                return "EmailSummaryReportTrigger";
            }
        }

        /// <summary>
        /// 获得日报月报报表触发条件记录
        /// </summary>
        /// <param name="access"></param>
        public void SelectRecord(DBAccess access) {
            // All projects' triggers, with no parameters set.
            sqlCommand.Append("SELECT * FROM EmailSummaryReportTrigger");
        }


        /// <summary>
        /// 获得日报月报报表触发条件记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecord(DBAccess access, int ProjectID) {
            sqlCommand.Append("SELECT * FROM EmailSummaryReportTrigger");
            // The leading space keeps WHERE apart from the table name.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
           
        }

        /// <summary>
        /// 获得日报月报报表触发条件记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="TriggerID"></param>
        public void SelectRecord(DBAccess access, int ProjectID, int TriggerID) {
            sqlCommand.Append("SELECT * FROM EmailSummaryReportTrigger");
            // Filters on both key columns, the same pair that update and delete use.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND TriggerID = @TriggerID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@TriggerID", DbType.Int32, TriggerID);
        }


        /// <summary>
        /// 添加日报月报报表触发条件记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("INSERT INTO EmailSummaryReportTrigger (ProjectID,TriggerID,WorkDay,SendTime)");
            sqlCommand.Append(" VALUES ( @ProjectID,@TriggerID,@WorkDay,@SendTime)");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@TriggerID", DbType.Int32, dr["TriggerID"]);
            // WorkDay and SendTime are bound as strings, so their format is whatever the row
            // holds; no parsing or checking happens here.
            sqlParameters[2] = access.GetParameter("@WorkDay", DbType.String, dr["WorkDay"]);
            sqlParameters[3] = access.GetParameter("@SendTime", DbType.String, dr["SendTime"]);
        	
        	
      
        }  

        /// <summary>
        /// 修改日报月报报表触发条件记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateRecord(DBAccess access, DataRow dr) {
            // Keys come from the row's current version here, unlike DeleteRecord, so the WHERE
            // matches the row's present ProjectID and TriggerID.
            sqlCommand.Append("UPDATE EmailSummaryReportTrigger SET WorkDay = @WorkDay,SendTime = @SendTime");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND TriggerID = @TriggerID");
            sqlParameters = new IDataParameter[4];
            // The array lists the SET values first, then the WHERE keys.
            sqlParameters[0] = access.GetParameter("@WorkDay", DbType.String, dr["WorkDay"]);
            sqlParameters[1] = access.GetParameter("@SendTime", DbType.String, dr["SendTime"]);
            sqlParameters[2] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[3] = access.GetParameter("@TriggerID", DbType.Int32, dr["TriggerID"]);
        }  

        /// <summary>
        /// 删除日报月报报表触发条件记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("DELETE FROM EmailSummaryReportTrigger");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND TriggerID = @TriggerID");
            sqlParameters = new IDataParameter[2];
            // Original values are read because a row marked Deleted no longer exposes a current
            // version.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@TriggerID", DbType.Int32, dr["TriggerID", DataRowVersion.Original]);
        } 

        /// <summary>
        /// 复制项目指定项目的日报月报报表
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID) {
            // Copies every trigger of the template project under newProjectID with the same
            // TriggerID and WorkDay; template 3 with triggers 1 and 2 and newProjectID 10 adds
            // rows (10,1,…) and (10,2,…), and an empty template adds none.
            sqlCommand.Append("INSERT INTO EmailSummaryReportTrigger(ProjectID,TriggerID,WorkDay,SendTime) ");
            // SendTime is copied from the template as well.
            sqlCommand.Append("(SELECT @newProjectID,TriggerID,WorkDay,SendTime ");
            sqlCommand.Append("  FROM EmailSummaryReportTrigger WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
    }
}
