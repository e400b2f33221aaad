/*
 * Builds a parameterized query for one project's TargetReleaseTypes rows, appending it to the
 * inherited sqlCommand and replacing sqlParameters.
 */
using System;
using System.Data;
using System.Linq;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.Windows.Framework.DataAccess;

using Access = ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    class TargetReleaseTypesAccess : BaseAccess
    {

        #region 缺省成员
        /// <summary>
        /// Table name given to the base class; it matches the table named in the query.
        /// </summary>
        protected override string TableName
        {
            get { return "TargetReleaseTypes"; }
        }
        #endregion


        public void SelectRecord(DBAccess access, int projectID)
        {
            // The verbatim string keeps the line breaks inside the SQL. The query reads each row's
            // name, weight, status and order number for the given project. It has no ORDER BY, so
            // row order is not guaranteed even though OrderNo is returned.
            sqlCommand.Append(@"Select
                                    ProjectID,
                                    TargetReleaseID,
                                    TargetReleaseName,
                                    Weight,
                                    StatusID,
                                    OrderNo
                                    From TargetReleaseTypes
                                    Where ProjectID=@projectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, projectID);
        }

        #region 新增、修改、删除方法
        public void AddRecord(DBAccess access, DataRow dr)
        {
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
        }
        #endregion
    }
}
