/*
 * Builds parameterized SQL for GUIFieldReferentItems, whose rows link one field of a project,
 * identified by the ProjectID and FieldID pair, to a dictionary table and the columns that hold
 * its IDs and display values. Each method appends its statement to the inherited sqlCommand and
 * replaces sqlParameters, and none of them runs the statement. The selects narrow from all rows,
 * to one project, to one field, while update and delete address a single row through both keys.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
internal class GUIFieldReferentItemsAccess: BaseAccess
    {
        #region  查询方法
        public void SelectRecord( DBAccess access)
        {
            sqlCommand.Append("SELECT * FROM GUIFieldReferentItems");
        }
        public  void SelectRecord(DBAccess access,int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM GUIFieldReferentItems");

            sqlCommand.Append(" WHERE ProjectID = @ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
        }
        /// <summary>
        /// Both keys are needed here because CopyRecord reuses the same FieldID values in other
        /// projects, so a FieldID alone can match rows from several projects.
        /// </summary>
        public  void SelectRecord(DBAccess access,int ProjectID,int FieldID)
        {
            sqlCommand.Append("SELECT * FROM GUIFieldReferentItems");

            sqlCommand.Append(" WHERE ProjectID = @ProjectID and FieldID = @FieldID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@FieldID", System.Data.DbType.Int32, FieldID);
        }
        #endregion

        #region  增加方法
        /// <summary>
        /// The three mapping strings are stored as given, and ProjectID and FieldID come from the
        /// row rather than being generated.
        /// </summary>
        public  void AddRecord(DBAccess access,DataRow dr)
        {
            sqlCommand.Append("INSERT INTO GUIFieldReferentItems (ProjectID,FieldID,DictionaryTable,IDColumn,ValueColumn)");

            sqlCommand.Append(" VALUES (@ProjectID,@FieldID,@DictionaryTable,@IDColumn,@ValueColumn)");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
            sqlParameters[2] = access.GetParameter("@DictionaryTable", DbType.String, dr["DictionaryTable"]);
            sqlParameters[3] = access.GetParameter("@IDColumn", DbType.String, dr["IDColumn"]);
            sqlParameters[4] = access.GetParameter("@ValueColumn", DbType.String, dr["ValueColumn"]);
        }
        #endregion

        #region  更新方法
        /// <summary>
        /// Changes only the mapping columns and leaves both keys fixed. The keys come from the
        /// row's current version and sit last, matching their order in the text.
        /// </summary>
        public  void UpdateRecord(DBAccess access,DataRow dr)
        {
            sqlCommand.Append("UPDATE GUIFieldReferentItems SET DictionaryTable = @DictionaryTable,IDColumn = @IDColumn,ValueColumn = @ValueColumn");

            sqlCommand.Append(" WHERE ProjectID = @ProjectID and FieldID = @FieldID ");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@DictionaryTable", DbType.String, dr["DictionaryTable"]);
            sqlParameters[1] = access.GetParameter("@IDColumn", DbType.String, dr["IDColumn"]);
            sqlParameters[2] = access.GetParameter("@ValueColumn", DbType.String, dr["ValueColumn"]);
            sqlParameters[3] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[4] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
        }
        #endregion

        #region  删除方法
        /// <summary>
        /// Both keys are read from the Original version, since a Deleted DataRow exposes no current
        /// values and reading one without a version throws.
        /// </summary>
        public  void DeleteRecord(DBAccess access,DataRow dr)
        {
            sqlCommand.Append("DELETE FROM GUIFieldReferentItems");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND FieldID = @FieldID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID", System.Data.DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@FieldID", System.Data.DbType.Int32, dr["FieldID", System.Data.DataRowVersion.Original]);
        }
        #endregion

        #region  复制方法
        /// <summary>
        /// Clones every mapping of the template project and keeps each FieldID unchanged, so the
        /// copied mappings point at the same field numbers in the new project. If the template has
        /// no rows, nothing is inserted.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO GUIFieldReferentItems(ProjectID,FieldID,DictionaryTable,IDColumn ");
            sqlCommand.Append(",ValueColumn)(SELECT @newProjectID,FieldID,DictionaryTable,IDColumn,ValueColumn ");
            sqlCommand.Append("  FROM GUIFieldReferentItems WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", System.Data.DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", System.Data.DbType.Int32, templateProjectID);
        }
        #endregion
        
        /// <summary>
        /// This is the same table name that each statement above hard-codes.
        /// </summary>
        protected override string TableName
        {
        get { return "GUIFieldReferentItems";}
        }
    }
}
