/*
 * Builds parameterized SQL for the IssueLinkType table, where each link type is keyed by ProjectID
 * plus LinkTypeID. Each method only appends statement text to the inherited sqlCommand and
 * replaces sqlParameters with a new array. None of them runs the SQL, so the object must be handed
 * to something that executes it, such as a BaseAccessCollection. Calling two methods on one
 * instance would append both texts but keep only the second call's parameters, so each instance
 * holds one statement. Row-based methods read columns by name, so the DataRow must carry the
 * columns they use.
 */
using System;

using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    public class IssueLinkTypeAccess : BaseAccess
    {
        /// <summary>
        /// Reads all six columns from the row's current version, so the row must have current
        /// values, as an Added row does.
        /// </summary>
        public void InsertRecord(DBAccess access, DataRow dr)
        {
            //Insert into IssueLinkType
            sqlCommand.Append("INSERT INTO IssueLinkType (ProjectID,LinkTypeID,LinkTypeName,LinkTypeClass,LinkActionClass,LinkTypeDescription) VALUES (@ProjectID,@LinkTypeID,@LinkTypeName,@LinkTypeClass,@LinkActionClass,@LinkTypeDescription)");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@LinkTypeID", DbType.Int32, dr["LinkTypeID"]);
            sqlParameters[2] = access.GetParameter("@LinkTypeName", DbType.String, dr["LinkTypeName"]);
            sqlParameters[3] = access.GetParameter("@LinkTypeClass", DbType.Int32, dr["LinkTypeClass"]);
            sqlParameters[4] = access.GetParameter("@LinkActionClass", DbType.Int32, dr["LinkActionClass"]);
            sqlParameters[5] = access.GetParameter("@LinkTypeDescription", DbType.String, dr["LinkTypeDescription"]);
        }

        /// <summary>
        /// Duplicates every link type of the template project under the new project in one INSERT
        /// ... SELECT, keeping LinkTypeID and every other column. For example, with
        /// templateProjectID 3 and newProjectID 7, a template row (3, 2, ...) becomes (7, 2, ...),
        /// and a template with no rows inserts nothing. Here the new project comes first in the
        /// argument list, while CopyRecord in GridPageSizeAcces and ZentaTixRolesAccess takes the
        /// template first.
        /// </summary>
        public void CopyRecord(DBAccess access, int newProjectID, int templateProjectID)
        {
            sqlCommand.Append("INSERT INTO IssueLinkType(ProjectID,LinkTypeID,LinkTypeName,LinkTypeClass,LinkActionClass,LinkTypeDescription)");
            sqlCommand.Append(" (SELECT @newProjectID,LinkTypeID,LinkTypeName,LinkTypeClass,LinkActionClass,LinkTypeDescription FROM ");
            sqlCommand.Append("IssueLinkType WHERE ProjectID = @templateProjectID)");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);

        }

        /// <summary>
        /// Rewrites the four non-key columns and finds the row by its current ProjectID and
        /// LinkTypeID, not by the Original values that DeleteRecord uses.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE IssueLinkType SET LinkTypeName = @LinkTypeName,LinkTypeClass = @LinkTypeClass,LinkActionClass = @LinkActionClass,LinkTypeDescription=@LinkTypeDescription WHERE ProjectID = @ProjectID AND LinkTypeID = @LinkTypeID");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@LinkTypeName",DbType.String,dr["LinkTypeName"]);
            sqlParameters[1] = access.GetParameter("@LinkTypeClass", DbType.Int32, dr["LinkTypeClass"]);
            sqlParameters[2] = access.GetParameter("@LinkActionClass", DbType.Int32, dr["LinkActionClass"]);
            sqlParameters[3] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[4] = access.GetParameter("@LinkTypeID", DbType.Int32, dr["LinkTypeID"]);
            sqlParameters[5] = access.GetParameter("@LinkTypeDescription", DbType.String, dr["LinkTypeDescription"]);
        }

        /// <summary>
        /// Reads the key from DataRowVersion.Original because a row in the Deleted state has no
        /// current version, and reading one would throw. This call uses the GetParameter overload
        /// that takes no DbType.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM IssueLinkType WHERE ProjectID = @ProjectID AND LinkTypeID = @LinkTypeID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@LinkTypeID", dr["LinkTypeID", DataRowVersion.Original]);
        }

        /// <summary>
        /// Returns every link type of one project, with the same six columns that the insert and
        /// update methods expect.
        /// </summary>
        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT ProjectID,LinkTypeID,LinkTypeName,LinkTypeClass,LinkActionClass,LinkTypeDescription FROM IssueLinkType WHERE ProjectID = @ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", projectID);
        }
        /// <summary>
        /// Supplies the fixed table name the base class asks for through this override.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "IssueLinkType";
            }
        }
    }
}
