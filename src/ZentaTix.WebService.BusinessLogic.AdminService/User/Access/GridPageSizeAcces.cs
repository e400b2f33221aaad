/*
 * Builds parameterized SQL for GridPageSize, which stores one page size per user per project,
 * keyed by ProjectID plus UserID. The methods only append text to the inherited sqlCommand and set
 * sqlParameters, and other code runs them. The three SelectRecord overloads narrow from all rows,
 * to one project, to one user in one project. One DeleteRecord overload removes one user's row and
 * the other removes a whole project's rows.
 */
using System;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;


namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class GridPageSizeAcces : BaseAccess
    {
        #region SQL
        /// <summary>
        /// Has no WHERE clause and sets no parameters, so it returns the rows of every project, and
        /// sqlParameters is left as it was.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("select * from GridPageSize ");
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select * from GridPageSize ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");


            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int userID)
        {
            sqlCommand.Append("select * from GridPageSize ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, userID);
        }

        /// <summary>
        /// Inserts one row from the DataRow's current values of ProjectID, UserID and PageSize.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO GridPageSize (ProjectID,UserID,PageSize) ");
            sqlCommand.Append(" VALUES ( @ProjectID,@UserID,@PageSize )");


            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            sqlParameters[2] = access.GetParameter("@PageSize", DbType.Int32, dr["PageSize"]);
        }

        /// <summary>
        /// Copies every user's page size from the template project into the new one. For example,
        /// template 3 with rows (3, 10, 25) and (3, 11, 50) and newProjectID 7 adds (7, 10, 25) and
        /// (7, 11, 50). Here the template comes first in the argument list.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO GridPageSize(ProjectID,UserID,PageSize) ");
            sqlCommand.Append("(SELECT @newProjectID,UserID,PageSize ");
            sqlCommand.Append("FROM GridPageSize WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
        /// <summary>
        /// Changes only PageSize, and finds the row by its current ProjectID and UserID.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE GridPageSize SET PageSize= @PageSize");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            sqlParameters[2] = access.GetParameter("@PageSize", DbType.Int32, dr["PageSize"]);
        }
        /// <summary>
        /// Takes the key from DataRowVersion.Original because a Deleted row has no current version
        /// to read.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM GridPageSize");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID", DataRowVersion.Original]);
        }

        /// <summary>
        /// Removes the page size of every user in the project at once.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("DELETE FROM GridPageSize");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID ");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);

        }


        #endregion


        #region Overrides
        protected override string TableName
        {
            get
            {
                return "GridPageSize";
            }
        }
        #endregion
    }
}
