/*
 * Builds the query that reads a project's origin types from the OriginTypes table, each with a
 * name, weight, status and order number. The select builder appends the statement to the inherited
 * sqlCommand and sets one parameter.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    class OriginTypesAccess:BaseAccess
    {
        protected override string TableName
        {
            get { return "OriginTypes"; }
        }
        /// <summary>
        /// The query does not sort; OrderNo comes back as a column for the caller to order by.
        /// </summary>
        public  void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append(@"Select
                                    ProjectID,
                                    OriginTypeID,
                                    OriginTypeName,
                                    Weight,
                                    StatusID,
                                    OrderNo
                                    From OriginTypes
                                    Where ProjectID=@projectID"
                                     );

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, projectID);

        }

        public  void AddRecord(DBAccess access, DataRow dr)
        {

        }

        public  void UpdateRecord(DBAccess access, DataRow dr)
        {

        }

        public  void DeleteRecord(DBAccess access, DataRow dr)
        {

        }
    }
}
