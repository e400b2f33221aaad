/*
 * Builds parameterized SQL for EventWhoCanEdit, which links an event template to a role and a type
 * within a project. It offers a per-project read, an insert and a delete. Each method appends its
 * text to the inherited sqlCommand and replaces sqlParameters.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Xml.Serialization;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
	internal class EventWhoCanEditAccess:BaseAccess
	{

		protected override string TableName
		{
			get
			{
				return "EventWhoCanEdit";
			}
		}

		/// <summary>
		/// SELECT * returns whatever columns the table has, so the shape of the result follows the
		/// database rather than this code.
		/// </summary>
		public void SelectRecord(DBAccess access,int projectID)
		{
			sqlCommand.Append(@"SELECT * FROM EventWhoCanEdit WHERE ProjectID=@ProjectID");
			sqlParameters = new IDataParameter[]
                                {
                                    access.GetParameter("@ProjectID", DbType.Int32, projectID)
                                };
		}

		/// <summary>
		/// All four columns are written, and the delete below matches on the same four, so a row is
		/// identified by its whole content.
		/// </summary>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append(@"Insert into EventWhoCanEdit
                                (ProjectID,
                                EventTemplateID,
                                RoleID,
                                TypeID)
                                Values
                                (@projectID,
                                @eventTemplateID,
                                @roleID,
                                @typeID)");
			sqlParameters = new IDataParameter[]
                                {
                                    access.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]),
                                    access.GetParameter("@eventTemplateID", DbType.Int32, dr["EventTemplateID"]),
                                    access.GetParameter("@roleID", DbType.Int32, dr["RoleID"]),
                                    access.GetParameter("@typeID", DbType.Int32, dr["TypeID"])
                                };
		}

		public void UpdateRecord(DBAccess access,DataRow dr)
		{

		}
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append(@"Delete From EventWhoCanEdit
                                Where ProjectID=@projectID AND EventTemplateID=@eventTemplateID AND RoleID=@roleID AND TypeID=@typeID");
			// Values come from DataRowVersion.Original because a deleted DataRow throws when its
			// current values are read. With ProjectID 5, EventTemplateID 8, RoleID 2 and TypeID 1,
			// only a stored row matching all four is removed.
			sqlParameters = new IDataParameter[]
                                {
                                    access.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]),
                                    access.GetParameter("@eventTemplateID", DbType.Int32, dr["EventTemplateID", DataRowVersion.Original]),
                                    access.GetParameter("@roleID", DbType.Int32, dr["RoleID", DataRowVersion.Original]),
                                    access.GetParameter("@typeID", DbType.Int32, dr["TypeID", DataRowVersion.Original])
                                };
		}
	}
}
