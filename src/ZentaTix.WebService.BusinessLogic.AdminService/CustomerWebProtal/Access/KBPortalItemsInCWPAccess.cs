/*
 * Builds parameterized SQL for the KBPortalItemsInCWP table, which holds one project's list of
 * knowledge base items, each with a display order and a display name. Each method appends its
 * statement text to the inherited sqlCommand and replaces sqlParameters with a fresh array;
 * nothing here runs the SQL. Rows are identified by the three columns ProjectID, KBItemTypeID and
 * KBItemID.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomerWebProtal.Access
{
    class KBPortalItemsInCWPAccess:BaseAccess
    {
        #region Overriden Methods
        protected override string TableName
        {
            get { return "KBPortalItemsInCWP"; }
        }
        #endregion

        public void SelectRecord(DBAccess access, int projectID)
        {
            // Selects every column for one project; the parameter value comes straight from the
            // argument, not from a row.
            sqlCommand.Append("SELECT * FROM KBPortalItemsInCWP WHERE ProjectID=@ProjectID");

            sqlParameters=new IDataParameter[1];
            sqlParameters[0]=access.GetParameter("@ProjectID",DbType.Int32,projectID);
        }

        /// <summary>
        /// All five values are read from the row's current version, so dr must not be a row in the
        /// Deleted state.
        /// </summary>
        public void AddRecord(DBAccess access,DataRow dr)
        {
            sqlCommand.Append("INSERT INTO KBPortalItemsInCWP(ProjectID,KBItemTypeID,KBItemID,DisplayOrder,ItemDisplayName) ");
            sqlCommand.Append("VALUES(@ProjectID,@KBItemTypeID,@KBItemID,@DisplayOrder,@ItemDisplayName)");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@KBItemTypeID", DbType.Int32, dr["KBItemTypeID"]);
            sqlParameters[2] = access.GetParameter("@KBItemID", DbType.Int32, dr["KBItemID"]);
            sqlParameters[3] = access.GetParameter("@DisplayOrder", DbType.Int32, dr["DisplayOrder"]);
            sqlParameters[4] = access.GetParameter("@ItemDisplayName", DbType.String, dr["ItemDisplayName"]);
        }

        /// <summary>
        /// Only DisplayOrder is changed and the key columns are only matched, so edits to
        /// ItemDisplayName in the row are not written by this statement.
        /// </summary>
        public void UpdateRecord(DBAccess access,DataRow dr)
        {
            sqlCommand.Append("UPDATE KBPortalItemsInCWP SET DisplayOrder=@DisplayOrder WHERE ");
            sqlCommand.Append("ProjectID=@ProjectID and KBItemTypeID=@KBItemTypeID and KBItemID=@KBItemID");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@KBItemTypeID", DbType.Int32, dr["KBItemTypeID"]);
            sqlParameters[2] = access.GetParameter("@KBItemID", DbType.Int32, dr["KBItemID"]);
            sqlParameters[3] = access.GetParameter("@DisplayOrder", DbType.Int32, dr["DisplayOrder"]);
        }

        public void DeleteRecord(DBAccess access,DataRow dr)
        {
            sqlCommand.Append("DELETE FROM KBPortalItemsInCWP WHERE ");
            sqlCommand.Append("ProjectID=@ProjectID and KBItemTypeID=@KBItemTypeID and KBItemID=@KBItemID");

            sqlParameters = new IDataParameter[3];
            // A row marked Deleted has no current values and reading them throws, so its Original
            // key is used. Any other state reads Default; for example, a Modified row supplies its
            // current key.
            DataRowVersion version = dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", version]);
            sqlParameters[1] = access.GetParameter("@KBItemTypeID", DbType.Int32, dr["KBItemTypeID", version]);
            sqlParameters[2] = access.GetParameter("@KBItemID", DbType.Int32, dr["KBItemID", version]);
        }
    }
}
