/*
 * Builds parameterized SQL for the SubProjectTree table, whose rows pair a ParentID with a ChildID
 * inside a ProjectID and carry a DisplayOrder. Three SelectRecord overloads read progressively
 * narrower sets: the whole table, one project, or one parent within a project. The add, update and
 * delete methods build single-row statements from a DataRow. Each call appends to the inherited
 * sqlCommand and replaces sqlParameters, so one instance carries one statement.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SubProject.Access
{
    class SubProjectTreeAccess : BaseAccess
    {

        /// <summary>
        /// Applies no filter and assigns no parameters, so any sqlParameters the instance already
        /// holds stay as they are. On a new instance this reads the rows of every project.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("select * from SubProjectTree ");
        }
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select * from SubProjectTree ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Returns the rows under one parent node in a project. No ORDER BY is applied, so a caller
        /// that needs DisplayOrder sequence must sort the result itself.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID,int ParentID)
        {
            sqlCommand.Append("select * from SubProjectTree ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ParentID = @ParentID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@ParentID", DbType.Int32, ParentID);
           
        }

        /// <summary>
        /// All four values come from the row's current version. The text and the array both hold
        /// four entries in the same order.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO SubProjectTree (ProjectID,ParentID,ChildID,DisplayOrder)");
            sqlCommand.Append(" VALUES ( @ProjectID,@ParentID,@ChildID,@DisplayOrder)");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ParentID", DbType.Int32, dr["ParentID"]);
            sqlParameters[2] = access.GetParameter("@ChildID", DbType.Int32, dr["ChildID"]);
            sqlParameters[3] = access.GetParameter("@DisplayOrder", DbType.Int32, dr["DisplayOrder"]);
        }

        /// <summary>
        /// The SET clause binds ParentID and ChildID to the same parameters as the WHERE clause, so
        /// a matched row keeps its parent and child values and only DisplayOrder actually changes.
        /// All three values used to match the row come from its current version.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE SubProjectTree SET ParentID = @ParentID,ChildID = @ChildID,DisplayOrder = @DisplayOrder");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ParentID = @ParentID AND ChildID = @ChildID");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ParentID", DbType.Int32, dr["ParentID"]);
            sqlParameters[2] = access.GetParameter("@ChildID", DbType.Int32, dr["ChildID"]);
            sqlParameters[3] = access.GetParameter("@DisplayOrder", DbType.Int32, dr["DisplayOrder"]);
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM SubProjectTree");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ParentID = @ParentID AND ChildID = @ChildID");
            sqlParameters = new IDataParameter[3];
            // The original versions are read because a Deleted row's current values cannot be
            // accessed. ProjectID, ParentID and ChildID together pick out the single row to
            // remove.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ParentID", DbType.Int32, dr["ParentID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@ChildID", DbType.Int32, dr["ChildID", DataRowVersion.Original]);
        }

        protected override string TableName
        {
            get
            {
                return "SubProjectTree";
            }
        }
    }
}
