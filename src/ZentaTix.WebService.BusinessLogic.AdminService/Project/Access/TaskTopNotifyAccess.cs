/*
 * Builds the SQL text and parameter list for reading and writing TaskTopNotify rows, without
 * running them. Each method appends its statement to the inherited sqlCommand and replaces the
 * inherited sqlParameters array, so calling two methods on one instance joins their text into one
 * string. The DBAccess argument is used here only to create parameter objects.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
	public class TaskTopNotifyAccess : BaseAccess
	{
		/// <summary>
		/// Lists a project's notices with the creator's first and last name; the LEFT OUTER JOIN
		/// keeps notices whose CreatedByUserID has no zentaTixUsers row, giving null FName and
		/// LName.
		/// </summary>
		public void SelectRecord(DBAccess access, int projectID,string query)
		{  
			sqlCommand.Append("SELECT a.ProjectID, a.NotifyID, a.NotifyTypeID, a.Title, a.CreatedByUserID, a.CreateDate, a.ModifyDate, a.BeginDate, a.EndDate, a.NotiryContent, a.HitCount, b.FName, b.LName FROM TaskTopNotify AS a LEFT OUTER JOIN zentaTixUsers AS b ON a.CreatedByUserID = b.UserID");
			sqlCommand.Append(" Where a.ProjectID=@projectID");
			// A non-empty query is added as extra SQL after AND; for example, query "a.HitCount >
			// 5" yields "Where a.ProjectID=@projectID and a.HitCount > 5", and column references
			// in it can use the a and b aliases.
			if (query!=string.Empty)
				sqlCommand.Append(" and " + query );
			sqlParameters=new IDataParameter[1];
			sqlParameters[0]=access.GetParameter("@projectID",projectID);
		}

		/// <summary>
		/// Reads one notice with its type title; the inner JOIN returns no row when NotifyTypeID
		/// has no match in TaskTopNotifyType, even if the notice exists.
		/// </summary>
		public void SelectRecord(DBAccess access, int projectID,int notifyID)
		{  
			sqlCommand.Append("SELECT a.ProjectID, a.NotifyID, a.NotifyTypeID, b.NotifyTypeTitle, a.Title, a.CreatedByUserID, a.CreateDate, a.ModifyDate, a.BeginDate, a.EndDate, a.NotiryContent, a.HitCount FROM TaskTopNotify as a JOIN TaskTopNotifyType AS b ON a.NotifyTypeID = b.NotifyTypeID ");
			sqlCommand.Append(" Where a.ProjectID=@projectID and a.NotifyID=@NotifyID");
			sqlParameters=new IDataParameter[2];
			sqlParameters[0]=access.GetParameter("@projectID",projectID);
			sqlParameters[1]=access.GetParameter("@NotifyID",notifyID);
		}

		public void InsertRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("INSERT INTO TaskTopNotify ( ProjectID, NotifyID, NotifyTypeID, Title, CreatedByUserID, CreateDate, ModifyDate, BeginDate, EndDate, NotiryContent, HitCount)");
			sqlCommand.Append(" VALUES ( @ProjectID, @NotifyID, @NotifyTypeID, @Title, @CreatedByUserID, @CreateDate, @ModifyDate, @BeginDate, @EndDate, @NotiryContent, @HitCount)");
			// NotifyID comes from the row rather than being generated here, and each parameter
			// gets an explicit DbType matching its column.
			sqlParameters=new IDataParameter[11];
			sqlParameters[0]=access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[1]=access.GetParameter("@NotifyID",DbType.Int32,dr["NotifyID"]);
			sqlParameters[2]=access.GetParameter("@NotifyTypeID",DbType.Int32,dr["NotifyTypeID"]);
			sqlParameters[3]=access.GetParameter("@Title",DbType.String,dr["Title"]);
			sqlParameters[4]=access.GetParameter("@CreatedByUserID",DbType.Int32,dr["CreatedByUserID"]);
			sqlParameters[5]=access.GetParameter("@CreateDate",DbType.DateTime,dr["CreateDate"]);
			sqlParameters[6]=access.GetParameter("@ModifyDate",DbType.DateTime,dr["ModifyDate"]);
			sqlParameters[7]=access.GetParameter("@BeginDate",DbType.DateTime,dr["BeginDate"]);
			sqlParameters[8]=access.GetParameter("@EndDate",DbType.DateTime,dr["EndDate"]);
			sqlParameters[9]=access.GetParameter("@NotiryContent",DbType.String,dr["NotiryContent"]);
			sqlParameters[10]=access.GetParameter("@HitCount",DbType.Int32,dr["HitCount"]);
		}

		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			// Every column except the key pair is overwritten, including CreateDate and HitCount,
			// so the row must carry current values for all of them.
			sqlCommand.Append("UPDATE  TaskTopNotify  SET NotifyTypeID  = @NotifyTypeID, Title  = @Title, CreatedByUserID  = @CreatedByUserID, CreateDate  = @CreateDate, ModifyDate  = @ModifyDate, BeginDate  = @BeginDate, EndDate  = @EndDate, NotiryContent  = @NotiryContent, HitCount  = @HitCount");
			sqlCommand.Append(" WHERE ProjectID  = @ProjectID AND  NotifyID  = @NotifyID");
			// Unlike InsertRecord, these parameters are built without a DbType; the array lists
			// the SET columns first and the two key columns last, in statement order.
			sqlParameters=new IDataParameter[11];
			sqlParameters[0]=access.GetParameter("@NotifyTypeID",dr["NotifyTypeID"]);
			sqlParameters[1]=access.GetParameter("@Title",dr["Title"]);
			sqlParameters[2]=access.GetParameter("@CreatedByUserID",dr["CreatedByUserID"]);
			sqlParameters[3]=access.GetParameter("@CreateDate",dr["CreateDate"]);
			sqlParameters[4]=access.GetParameter("@ModifyDate",dr["ModifyDate"]);
			sqlParameters[5]=access.GetParameter("@BeginDate",dr["BeginDate"]);
			sqlParameters[6]=access.GetParameter("@EndDate",dr["EndDate"]);
			sqlParameters[7]=access.GetParameter("@NotiryContent",dr["NotiryContent"]);
			sqlParameters[8]=access.GetParameter("@HitCount",dr["HitCount"]);
			sqlParameters[9]=access.GetParameter("@ProjectID",dr["ProjectID"]);
			sqlParameters[10]=access.GetParameter("@NotifyID",dr["NotifyID"]);

		}

		public void Deleterecord(DBAccess access, int projectID, int notifyID) 
		{
			// Deletes the one notice matching both keys; a pair with no match deletes nothing.
			sqlCommand.Append("Delete from TaskTopNotify");
			sqlCommand.Append(" WHERE ProjectID  = @ProjectID AND  NotifyID  = @NotifyID");
			sqlParameters=new IDataParameter[2];
			sqlParameters[0]=access.GetParameter("@ProjectID",projectID);
			sqlParameters[1]=access.GetParameter("@NotifyID",notifyID);
		}

		protected override string TableName
		{
			get
			{
				return "TaskTopNotify";
			}
		}
	}
}
