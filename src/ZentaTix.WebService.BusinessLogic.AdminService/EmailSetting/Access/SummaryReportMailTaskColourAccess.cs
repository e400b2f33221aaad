/*
 * Builds the SQL for the SummaryReportMailTaskColour table, which stores one ColourCode string for
 * each task of a rule within a project. Like the other access classes, each method appends its
 * statement to sqlCommand and fills sqlParameters without running anything. Rows are keyed by
 * ProjectID, RuleID and TaskID. Select reads by project, insert writes all four columns, update
 * changes only the colour, and delete reads the key from the row's original version.
 */
using System;

using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	//==============================================================================
	//
	//   类名 :  SummaryReportMailTaskColourAccess
	//   描述 :  数据库存取类
	//
	//   no.5136 邮件任务状态的颜色设置
	//==============================================================================
	public class SummaryReportMailTaskColourAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{

		#region 操作数据

		/// <summary>
		/// 获得指定记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="ProjectID"></param>
		public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID)
		{
			// Names the four columns explicitly, so callers get exactly ProjectID, RuleID, TaskID
			// and ColourCode for the chosen project.
			sqlCommand.Append("SELECT ProjectID,RuleID,TaskID,ColourCode FROM SummaryReportMailTaskColour");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID");
			
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);

		}

		/// <summary>
		/// 添加新记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void AddRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, DataRow dr)
		{
			// Inserts one colour entry. ColourCode is passed as a string and the three IDs as
			// Int32.
			sqlCommand.Append("INSERT INTO SummaryReportMailTaskColour (ProjectID,RuleID,TaskID,ColourCode)");
			sqlCommand.Append(" VALUES (@ProjectID,@RuleID,@TaskID,@ColourCode)");
			
			sqlParameters = new IDataParameter[4];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[2] = access.GetParameter("@TaskID", DbType.Int32, dr["TaskID"]);
            sqlParameters[3] = access.GetParameter("@ColourCode", DbType.String, dr["ColourCode"]);

		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void UpdateRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, DataRow dr)
		{
			// ColourCode is the only column that changes; the three-column key in WHERE comes from
			// the row's current values.
			sqlCommand.Append("UPDATE SummaryReportMailTaskColour SET ColourCode = @ColourCode");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID AND TaskID = @TaskID");
			
			sqlParameters = new IDataParameter[4];
			sqlParameters[0] = access.GetParameter("@ColourCode", DbType.String, dr["ColourCode"]);
            sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[2] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[3] = access.GetParameter("@TaskID", DbType.Int32, dr["TaskID"]);
		}
		
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void DeleteRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, DataRow dr)
		{
			// Removes the single entry for one project, rule and task.
			sqlCommand.Append("DELETE FROM SummaryReportMailTaskColour");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID AND TaskID = @TaskID");
			
			sqlParameters = new IDataParameter[3];
			// Uses DataRowVersion.Original because the current values of a row marked Deleted
			// cannot be read.
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@TaskID", DbType.Int32, dr["TaskID", DataRowVersion.Original]);
		}
		#endregion
	
		#region 内部数据

		/// <summary>
		/// Table name reported to the base class.
		/// </summary>
		protected override string TableName
		{
			get{return "SummaryReportMailTaskColour";}
		}

		#endregion
	}
}
