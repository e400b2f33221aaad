/*
 * Builds parameterized SQL for GUIFieldSelectItems, whose rows hold an item's value, text and
 * valid flag and are keyed by ProjectID, FieldID and ItemID. Each method appends one statement to
 * the inherited sqlCommand and replaces sqlParameters. Every method that inserts, updates or
 * deletes also calls CustomPagesCacheManager.SetCustomPageExpired for the affected project, and it
 * does so while the command is being built, before the command has run. Items can be copied either
 * from the rows stored under ProjectID -1 or from another project.
 */
using System;
using System.Data;
using System.Linq;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.Windows.Framework.DataAccess;

using Access = ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    public class GUIFieldSelectItemsAccess : BaseAccess
    {
        #region Query Methods

        /// <summary>
        /// Returns the items of all projects, including any rows stored under ProjectID -1.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("SELECT * FROM GUIFieldSelectItems");
        }

        /// <summary>
        /// Returns all items of one project, across all of its fields.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM GUIFieldSelectItems");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// 根据projectid，fieldid取标记错误原因items.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int FieldID)
        {
            // Returns every item of one field in one project. There is no ORDER BY, so the order
            // of the rows is not specified.
            sqlCommand.Append("SELECT * FROM GUIFieldSelectItems");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and FieldID = @FieldID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, FieldID);
        }

        /// <summary>
        /// 取指定工程的优先级设置
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectPriorityRecord(DBAccess access, int ProjectID)
        {
            // The subquery finds the field ID of the Issue table's CrntPriorityID field in the
            // same project; @ProjectID appears twice but is bound once. Because of '=', the
            // subquery must return at most one row. If it returns none, the comparison is NULL and
            // the result is empty. If it returns more than one, the database raises an error.
            sqlCommand.Append("SELECT * FROM GUIFieldSelectItems WHERE ProjectID = @ProjectID AND FieldID = (");
            sqlCommand.Append("SELECT FieldID FROM GUIFields WHERE ProjectID= @ProjectID and TableName = 'Issue' AND FieldName = 'CrntPriorityID')");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        #endregion Query Methods

        #region Add Methods

        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO GUIFieldSelectItems (ProjectID,FieldID,ItemID,ItemValue,ItemText,Isvalid)");
            sqlCommand.Append(" VALUES (@ProjectID,@FieldID,@ItemID,@ItemValue,@ItemText,@Isvalid)");
            // Same six columns as the typed overload below; here the values come straight from the
            // DataRow.
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
            sqlParameters[2] = access.GetParameter("@ItemID", DbType.Int32, dr["ItemID"]);
            sqlParameters[3] = access.GetParameter("@ItemValue", DbType.Int32, dr["ItemValue"]);
            sqlParameters[4] = access.GetParameter("@ItemText", DbType.String, dr["ItemText"]);
            sqlParameters[5] = access.GetParameter("@Isvalid", DbType.Int32, dr["Isvalid"]);
            // The cast needs ProjectID to hold a boxed int. A DBNull or any other type throws
            // InvalidCastException before the flag is set.
            CustomPagesCacheManager.SetCustomPageExpired((int)dr["ProjectID"], true);
        }

        public void AddRecord(DBAccess access, GUIFieldSelectItemLogic item)
        {
            // Same insert as above, with the six values read from a GUIFieldSelectItemLogic
            // instead of a DataRow.
            sqlCommand.Append("INSERT INTO GUIFieldSelectItems (ProjectID,FieldID,ItemID,ItemValue,ItemText,Isvalid)");
            sqlCommand.Append(" VALUES (@ProjectID,@FieldID,@ItemID,@ItemValue,@ItemText,@Isvalid)");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, item.ProjectID);
            sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, item.FieldID);
            sqlParameters[2] = access.GetParameter("@ItemID", DbType.Int32, item.ItemID);
            sqlParameters[3] = access.GetParameter("@ItemValue", DbType.Int32, item.ItemValue);
            sqlParameters[4] = access.GetParameter("@ItemText", DbType.String, item.ItemText);
            // IsValid is stored as 1 when it equals true and as 0 otherwise.
            sqlParameters[5] = access.GetParameter("@Isvalid", DbType.Int32, item.IsValid == true ? 1 : 0);
            CustomPagesCacheManager.SetCustomPageExpired(item.ProjectID, true);
        }

        #endregion Add Methods

        #region Update Methods

        /// <summary>
        /// 修改标记错误原因
        /// </summary>
        public void UpdateRecord(DBAccess access, GUIFieldSelectItemLogic item)
        {
            // ProjectID, FieldID and ItemID select the row and stay unchanged; only the value, the
            // text and the valid flag are rewritten.
            sqlCommand.Append("UPDATE GUIFieldSelectItems SET ItemValue = @ItemValue,ItemText = @ItemText,Isvalid = @Isvalid ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and FieldID = @FieldID and ItemID = @ItemID");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ItemValue", DbType.Int32, item.ItemValue);
            sqlParameters[1] = access.GetParameter("@ItemText", DbType.String, item.ItemText);
            sqlParameters[2] = access.GetParameter("@ProjectID", DbType.Int32, item.ProjectID);
            sqlParameters[3] = access.GetParameter("@Isvalid", DbType.Int32, item.IsValid == true ? 1 : 0);
            sqlParameters[4] = access.GetParameter("@FieldID", DbType.Int32, item.FieldID);
            sqlParameters[5] = access.GetParameter("@ItemID", DbType.Int32, item.ItemID);
            CustomPagesCacheManager.SetCustomPageExpired(item.ProjectID, true);
        }

        #endregion

        #region Delete Methods

        /// <summary>
        /// 删除标记错误原因
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM GUIFieldSelectItems");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND FieldID = @FieldID AND ItemID = @ItemID");
            sqlParameters = new IDataParameter[3];
            // Keys come from the Original version because ADO.NET does not expose the current
            // values of a row marked Deleted.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@ItemID", DbType.Int32, dr["ItemID", DataRowVersion.Original]);
            // The cache flag also uses the Original ProjectID, for the same reason.
            CustomPagesCacheManager.SetCustomPageExpired((int)dr["ProjectID", DataRowVersion.Original], true);
        }

        /// <summary>
        /// Arguments come in the order field, project, item. Swapping fieldid and projectid would
        /// target a different row.
        /// </summary>
        public void DeleteRecord(DBAccess access, int fieldid, int projectid, int itemid)
        {
            sqlCommand.Append(" delete from GUIFieldSelectItems ");
            sqlCommand.Append(" where FieldID = @FieldID and ProjectID = @ProjectID and itemID = @itemID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@FieldID", DbType.Int32, fieldid);
            sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            sqlParameters[2] = access.GetParameter("@itemID", DbType.Int32, itemid);
            CustomPagesCacheManager.SetCustomPageExpired(projectid, true);
        }

        /// <summary>
        /// Without an ItemID, this removes every item of the field within the project.
        /// </summary>
        public void DeleteRecord(DBAccess access, int fieldid, int projectid)
        {
            sqlCommand.Append(" delete from GUIFieldSelectItems ");
            sqlCommand.Append(" where FieldID = @FieldID and ProjectID = @ProjectID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@FieldID", DbType.Int32, fieldid);
            sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            CustomPagesCacheManager.SetCustomPageExpired(projectid, true);
        }

        #endregion

        /// <summary>
        /// Seeds a new project from the rows stored under ProjectID -1. With newProjectID 42, each
        /// -1 row is inserted again with ProjectID 42, and its FieldID, ItemID, value, text and
        /// flag stay unchanged.
        /// </summary>
        public void CopyDefaultSettingsFromGUISelectItemsFields(DBAccess access, int newProjectID)
        {
            sqlCommand.Append(" INSERT INTO GUIFieldSelectItems(ProjectID ");
            sqlCommand.Append(" ,FieldID,ItemID,ItemValue,ItemText,Isvalid) ");
            sqlCommand.Append(" (SELECT @ProjectID,FieldID,ItemID,ItemValue, ");
            sqlCommand.Append(" ItemText,Isvalid FROM GUIFieldSelectItems WHERE ProjectID = -1) ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, newProjectID);
            CustomPagesCacheManager.SetCustomPageExpired(newProjectID, true);
        }

        /// <summary>
        /// Same copy as above, but from any template project. If the template has no items, nothing
        /// is inserted, yet the new project's pages are still marked expired.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO GUIFieldSelectItems(ProjectID,FieldID,ItemID,ItemValue,ItemText,Isvalid) ");
            sqlCommand.Append("(SELECT @newProjectID,FieldID,ItemID,ItemValue,ItemText,Isvalid ");
            sqlCommand.Append("  FROM GUIFieldSelectItems WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
            CustomPagesCacheManager.SetCustomPageExpired(newProjectID, true);
        }

        #region Base Miber
        /// <summary>
        /// Table name given to the base class; it matches the table in every statement here.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "GUIFieldSelectItems";
            }
        }
        #endregion
    }
}
