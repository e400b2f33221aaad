/*
 * Builds SQL text and parameters for reading the SubProject table, either every row or one
 * project's rows. Each select appends to the inherited sqlCommand, and the filtered one also
 * replaces sqlParameters; nothing here runs the statement.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SubProject.Access
{
	internal class SubProjectAccess:BaseAccess
	{
		public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("select * from SubProject ");
        }

        /// <summary>
        /// The project id is sent as an Int32 parameter, not pasted into the text, so the WHERE
        /// clause matches on ProjectID and returns every sub-project of that project.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select * from SubProject ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void AddRecord(DBAccess access, DataRow dr)
        {
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
        }

        protected override string TableName
        {
            get { return "SubProject"; }
        }
	}
}
