/*
 * Builds SQL for the IssueSortColumns table, which holds one SortType per project, user and field.
 * Each method appends its text to the inherited sqlCommand and replaces sqlParameters. There are
 * reads at three levels of filtering, an insert, a copy from a template project, an update keyed
 * by all three ids, and deletes by project and user or by project alone.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class IssueSortColumnsAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "IssueSortColumns"; }
        }

        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("select * from IssueSortColumns ");
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select * from IssueSortColumns ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);

        }

        /// <summary>
        /// Narrowest read: only one user's sort settings within one project.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int userID)
        {
            sqlCommand.Append("select * from IssueSortColumns ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, userID);

        }

        public void AddRecord(DBAccess access, DataRow dr)
        {           
            sqlCommand.Append("INSERT INTO IssueSortColumns (ProjectID,UserID,FieldID,SortType) ");
            sqlCommand.Append(" VALUES ( @ProjectID,@UserID,@FieldID,@SortType )");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            sqlParameters[2] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
            sqlParameters[3] = access.GetParameter("@SortType", DbType.Int32, dr["SortType"]);
        }



        /// <summary>
        /// Copies the sort rows of every user in the template project into the new project, keeping
        /// UserID, FieldID and SortType, so each user keeps the same ordering there.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO IssueSortColumns(ProjectID,UserID,FieldID,SortType) ");
            sqlCommand.Append("(SELECT @newProjectID,UserID,FieldID,SortType ");
            sqlCommand.Append("FROM IssueSortColumns WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        /// <summary>
        /// Only SortType changes. ProjectID, UserID and FieldID together pick the row, so a triple
        /// with no match updates nothing and adds no row.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE IssueSortColumns SET SortType=@SortType ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID AND FieldID=@FieldID");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            sqlParameters[2] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
            sqlParameters[3] = access.GetParameter("@SortType", DbType.Int32, dr["SortType"]);
        }

        /// <summary>
        /// Reads the Original version of the key values, so the method also works on a row already
        /// marked Deleted, whose current values can no longer be read. The filter has no FieldID,
        /// so every sort column that user has in the project is removed, not just this row's field.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM IssueSortColumns");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID", DataRowVersion.Original]);
        }

        /// <summary>
        /// Removes the sort settings of every user in the project.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("DELETE FROM IssueSortColumns");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
    }
}
