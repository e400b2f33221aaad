/*
 * Builds the SQL that reads, inserts and updates the UIFields rows of a project. The rows are
 * keyed by ProjectID and UIFieldID and carry a LabelName. As in its base class, each method
 * appends text to sqlCommand and sets sqlParameters through the passed DBAccess, and its caller
 * runs the command.
 */
using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.Utility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    /// <summary>
    /// Summary description for LOBUIFields.
    /// </summary>
    internal class UIFieldsAccess : BaseAccess
    {
        #region Public UIFields Member Functions

        /// <summary>
        /// Gives the base class the name of the table this subclass works on.
        /// </summary>
        protected override string TableName
        {
            get { return "UIFields"; }
        }

        public void SelectRecord(DBAccess access, int projectID)
        {
            // SELECT * returns whatever columns the table has, so code reading the result must
            // look columns up by name.
            sqlCommand.Append("SELECT * FROM UIFields WHERE ProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Only LabelName can be changed here, because ProjectID and UIFieldID only pick out
            // the row.
            sqlCommand.Append("UPDATE UIFields SET LabelName=@LabelName WHERE ");
            sqlCommand.Append("ProjectID=@ProjectID AND UIFieldID=@UIFieldID");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@UIFieldID", DbType.Int32, dr["UIFieldID"]);
            sqlParameters[2] = access.GetParameter("@LabelName", DbType.String, dr["LabelName"]);
        }

        public void AddRecord(DBAccess access, DataRow dr)
        {
            // The inserted row gets only these three columns, and any other column takes its
            // database default.
            sqlCommand.Append("INSERT INTO UIFields(ProjectID,UIFieldID,LabelName) VALUES ");
            sqlCommand.Append("(@ProjectID,@UIFieldID,@LabelName)");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@UIFieldID", DbType.Int32, dr["UIFieldID"]);
            sqlParameters[2] = access.GetParameter("@LabelName", DbType.String, dr["LabelName"]);
        }
        #endregion
    }
}
