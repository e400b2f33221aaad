/*
 * Builds parameterized SQL for the BusinessTypeName table, which holds one name per business type
 * within a base project. Each method appends a statement to the inherited sqlCommand builder and
 * sets sqlParameters to a new array filled from the arguments or a DataRow. Nothing here runs the
 * statement.
 */
using System;
using System.Data;
using System.Linq;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.Windows.Framework.DataAccess;

using Access = ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access
{
    class BusinessTypeNamesAccess : BaseAccess
    {

        #region 缺省成员
        /// <summary>
        /// Table name given to the base class; it matches the table named in every statement below.
        /// </summary>
        protected override string TableName
        {
            get { return "BusinessTypeName"; }
        }
        #endregion

        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM BusinessTypeName where BaseProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }

        #region 新增、修改、删除方法
        public void AddRecord(DBAccess access, DataRow dr)
        {
            // BaseProjectID and BusinessTypeID together pick a row, as the update's WHERE clause
            // shows. All three values are read from the row's current version.
            sqlCommand.Append("Insert into BusinessTypeName(BaseProjectID,BusinessTypeID,BusinessTypeName) values(@BaseProjectID,@BusinessTypeID,@BusinessTypeName)");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", System.Data.DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@BusinessTypeID", System.Data.DbType.Int32, dr["BusinessTypeID"]);
            sqlParameters[2] = access.GetParameter("@BusinessTypeName", System.Data.DbType.String, dr["BusinessTypeName"]);
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Only the name is rewritten. The row updated is the one matching the key values the
            // DataRow holds now.
            sqlCommand.Append("Update BusinessTypeName set BusinessTypeName=@BusinessTypeName where BaseProjectID=@BaseProjectID and BusinessTypeID=@BusinessTypeID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", System.Data.DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@BusinessTypeID", System.Data.DbType.Int32, dr["BusinessTypeID"]);
            sqlParameters[2] = access.GetParameter("@BusinessTypeName", System.Data.DbType.String, dr["BusinessTypeName"]);
        }
        #endregion
    }
}
