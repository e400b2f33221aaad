/*
 * Builds the select for the PlatformTypes rows of one project. It returns six named columns and
 * binds the project as an Int32 parameter. The class is internal and follows the same pattern of a
 * SQL buffer plus a parameter array as the other access classes.
 */
using System;
using System.Linq;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    /// <summary>
    /// Function: PlatformTypes Table mapping.
    /// </summary>
    #region -------------------------PlatformTypesAccess-----------------------
    class PlatformTypesAccess : BaseAccess
    {
        /// <summary>
        /// This is the table name reported to BaseAccess, and it matches the table in the select.
        /// </summary>
        protected override string TableName
        {
            get { return "PlatformTypes"; }
        }

        /// <summary>
        /// Lists the columns explicitly, so the result has exactly these six columns, whatever else
        /// the table holds.
        /// </summary>
        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append(@"Select
                                    ProjectID,
                                    PlatformID,
                                    PlatformName,
                                    Weight,
                                    StatusID,
                                    OrderNo
                                    From PlatformTypes
                                    Where ProjectID=@projectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, projectID);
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
    }
    #endregion
}
