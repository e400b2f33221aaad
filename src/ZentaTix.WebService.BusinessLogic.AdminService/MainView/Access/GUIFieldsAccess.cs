/*
 * Builds the SQL for GUIFields, the per-project table of field definitions such as label, name,
 * type, select-item settings and default value. It also builds a few related lookups against
 * GUIPagecontrol, IssueColumns and the SQL Server catalog. As in the other access classes, each
 * method appends its statement to sqlCommand and assigns sqlParameters without running it. Every
 * method that builds an insert, update, delete or copy also calls
 * CustomPagesCacheManager.SetCustomPageExpired for the affected project. That cache mark is set
 * while the SQL is built, before the statement is executed.
 */
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
	//==============================================================================
	//
	//   类名 :  GUIFieldsAccess
	//   描述 :  数据表GUIFields数据库存取类
	//
	//==========================================================================
	public class GUIFieldsAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
        /// <summary>
        /// 获得所有记录
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            // Reads every field of every project, with no parameters assigned.
            sqlCommand.Append("SELECT * FROM GUIFields");
        }

        public void SelectLabelNameRecord(DBAccess access, int ProjectID ) {

            // Joins each field to its page-control rows on Fieldid and drops controls whose pageid
            // is 2, 3 or 4. A field placed on several remaining pages comes back once per page.
            sqlCommand.Append("select * from GUIFields as g,GUIPagecontrol as p where g.Fieldid=p.Fieldid and p.pageid not in(2,3,4) and g.projectId=@ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("ProjectID", DbType.Int32, ProjectID);

        }

		/// <summary>
		/// 获得某个项目指定记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="ProjectID"></param>
		public void SelectRecord(DBAccess access, int ProjectID)
		{
			// Lists all field definitions of one project.
			sqlCommand.Append("select * from GUIFields");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID");
			
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("ProjectID", DbType.Int32, ProjectID);
		}

        /// <summary>
        /// 获取售后支持客户自定义项
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectCustomrerRecord(DBAccess access, int ProjectID) {
            // Reads the SQL Server catalog: the inner query finds the object ID of the user table
            // (TYPE 'U') named IssueCustomerFieldExt, and the outer query returns one SysColumns
            // row per column of that table. No parameters are assigned.
            sqlCommand.Append("select * from SysColumns where ");
            sqlCommand.Append(" id in (SELECT ID FROM SysObjects WHERE TYPE = 'U' AND NAME = 'IssueCustomerFieldExt')");
        }

		/// <summary>
		/// 获得某个项目指定记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="ProjectID"></param>
		/// <param name="FieldlID"></param>
		public void SelectRecord(DBAccess access, int ProjectID, int FieldlID)
		{
			// Fetches at most the one definition matching both the project and the field ID.
			sqlCommand.Append("select * from Guifields");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND FieldID = @FieldID");
			
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("ProjectID", DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("FieldID", DbType.Int32, FieldlID);
		}

        /// <summary>
        /// 工作安排 - 自定义任务 -- 检测新添加的任务名称是否与GUIFields中任务名称相同
        /// </summary>
        /// <param name="access"></param>
        /// <param name="fieldName"></param>
        public void SelectFieldIDByFieldName(DBAccess access, string fieldName ) {
            // Looks up a name across all projects and matches only FieldIDs of 2000 or more. For
            // example, a name that exists only with FieldID 1500 returns no rows.
            sqlCommand.Append("select FieldID,FieldName from GUIFields where FieldName = @FieldName and FieldID >= 2000");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@FieldName", DbType.String,  fieldName);
        }

        
        public void SeletFieldIDByIssueColumns(DBAccess access,int projectid ) {
            // Returns IssueColumns with ColumnName renamed to FieldName, so the rows have the same
            // FieldID and FieldName columns as SeletFieldIDByFields. There is no project filter
            // and no parameter.
            sqlCommand.Append(" select FieldID ,ColumnName as FieldName from IssueColumns ");
            
        }


        public void SeletFieldIDByFields(DBAccess access,int projectid)
        {
            // Returns the ID, name and type of each field in the given project.
            sqlCommand.Append(" select FieldID,FieldName, FieldType from GUIFields ");
            sqlCommand.Append(" where ProjectID = @ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid );
        }

        /// <summary>
        /// 复制项目时复制项目id为-1的自定义工单字段设置
        /// </summary>
        /// <param name="access">数据库交互类的实例</param>
        /// <param name="newProjectID">新建的项目id</param>
        public void CopyDefaultSettingsFromGUIFields(DBAccess access, int newProjectID)
        {
            //插入数据
            sqlCommand.Append(" INSERT INTO GUIFields(ProjectID,FieldID,TableName,LabelName,FieldName,FieldType ");
            // The rows stored under ProjectID -1 serve as the source set. Each one is copied into
            // the new project with every column kept except ProjectID.
            sqlCommand.Append(" ,FieldHasSelectItem,FieldSelectItemType,FieldDefaultValue,IsSystemField) ");
            sqlCommand.Append(" (select @ProjectID,FieldID,TableName,LabelName,FieldName,FieldType ");
            sqlCommand.Append(" ,FieldHasSelectItem,FieldSelectItemType,FieldDefaultValue,IsSystemField ");
            sqlCommand.Append(" from GUIFields where ProjectID = -1) ");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, newProjectID);
            // Marks the new project's custom pages as expired so that its copied fields are not
            // served from a stale cache.
            CustomPagesCacheManager.SetCustomPageExpired(newProjectID, true);
        }

		/// <summary>
		/// 添加新记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void AddRecord(DBAccess access, DataRow dr)
		{
			// Inserts one field definition from a DataRow. @TableName is the fourth placeholder in
			// the text but the last entry in the parameter array.
			sqlCommand.Append("INSERT INTO GUIFields (ProjectID,FieldID,TableName,LabelName,FieldName,FieldType,FieldHasSelectItem,FieldSelectItemType,FieldDefaultValue,IsSystemField)");
			sqlCommand.Append(" VALUES ( @ProjectID,@FieldID,@TableName,@LabelName,@FieldName,@FieldType,@FieldHasSelectItem,@FieldSelectItemType,@FieldDefaultValue,@IsSystemField)");
			
			sqlParameters = new IDataParameter[10];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
			sqlParameters[2] = access.GetParameter("@LabelName", DbType.String, dr["LabelName"]);
			sqlParameters[3] = access.GetParameter("@FieldName", DbType.String, dr["FieldName"]);
			sqlParameters[4] = access.GetParameter("@FieldType", DbType.Int32, dr["FieldType"]);
			sqlParameters[5] = access.GetParameter("@FieldHasSelectItem", DbType.Int32, dr["FieldHasSelectItem"]);
			sqlParameters[6] = access.GetParameter("@FieldSelectItemType", DbType.Int32, dr["FieldSelectItemType"]);
			sqlParameters[7] = access.GetParameter("@FieldDefaultValue", DbType.String, dr["FieldDefaultValue"]);
			sqlParameters[8] = access.GetParameter("@IsSystemField", DbType.Int32, dr["IsSystemField"]);
            sqlParameters[9] = access.GetParameter("@TableName", DbType.String, dr["TableName"]);
            // The (int) unboxing requires dr["ProjectID"] to hold an Int32; otherwise it throws
            // before the cache is marked.
            CustomPagesCacheManager.SetCustomPageExpired((int)dr["ProjectID"], true);
		}

        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="field"></param>
        public void AddRecord(DBAccess access, GUIFieldsLogic field)
        {
            // Same insert as the DataRow overload, with values taken from a GUIFieldsLogic object.
            sqlCommand.Append("INSERT INTO GUIFields (ProjectID,FieldID,TableName,LabelName,FieldName,FieldType,FieldHasSelectItem,FieldSelectItemType,FieldDefaultValue,IsSystemField)");
            sqlCommand.Append(" VALUES ( @ProjectID,@FieldID,@TableName,@LabelName,@FieldName,@FieldType,@FieldHasSelectItem,@FieldSelectItemType,@FieldDefaultValue,@IsSystemField)");

            sqlParameters = new IDataParameter[10];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, field.ProjectID);
            sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, field.FieldID);
            sqlParameters[2] = access.GetParameter("@LabelName", DbType.String, field.LabelName);
            sqlParameters[3] = access.GetParameter("@FieldName", DbType.String, field.FieldName);
            sqlParameters[4] = access.GetParameter("@FieldType", DbType.Int32, field.FieldType);
            sqlParameters[5] = access.GetParameter("@FieldHasSelectItem", DbType.Int32, field.FieldHasSelectItem);
            sqlParameters[6] = access.GetParameter("@FieldSelectItemType", DbType.Int32, field.FieldSelectItemType);
            sqlParameters[7] = access.GetParameter("@FieldDefaultValue", DbType.String, field.FieldDefaultValue);
            // The bool IsSystemField is stored as 1 for true and 0 for false.
            sqlParameters[8] = access.GetParameter("@IsSystemField", DbType.Int32, field.IsSystemField?1:0);
            sqlParameters[9] = access.GetParameter("@TableName", DbType.String, field.TableName);
            CustomPagesCacheManager.SetCustomPageExpired(field.ProjectID, true);
        }

        /// <summary>
        /// 修改时只更新指定字段
        /// </summary>
        public void UpdateRecord(DBAccess access, GUIFieldsLogic field)
        {
            // Rewrites every non-key column, FieldName included, for the row matching ProjectID
            // and FieldID. ProjectID and FieldID themselves cannot be changed by this statement.
            sqlCommand.Append("UPDATE GUIFields set FieldName = @FieldName, LabelName = @LabelName,FieldHasSelectItem = @FieldHasSelectItem,FieldSelectItemType = @FieldSelectItemType,FieldDefaultValue = @FieldDefaultValue,IsSystemField = @IsSystemField");
            sqlCommand.Append(" ,FieldType = @FieldType");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND FieldID = @FieldID");

            sqlParameters = new IDataParameter[9];
            sqlParameters[0] = access.GetParameter("@LabelName", DbType.String, field.LabelName);
            sqlParameters[1] = access.GetParameter("@FieldHasSelectItem", DbType.Int32, field.FieldHasSelectItem);
            sqlParameters[2] = access.GetParameter("@FieldSelectItemType", DbType.Int32, field.FieldSelectItemType);
            sqlParameters[3] = access.GetParameter("@FieldDefaultValue", DbType.String, field.FieldDefaultValue);
            sqlParameters[4] = access.GetParameter("@IsSystemField", DbType.Int32, field.IsSystemField ? 1 : 0);
            sqlParameters[5] = access.GetParameter("@ProjectID", DbType.Int32, field.ProjectID);
            sqlParameters[6] = access.GetParameter("@FieldID", DbType.Int32, field.FieldID);
            sqlParameters[7] = access.GetParameter("@FieldType", DbType.Int32, field.FieldType);
            sqlParameters[8] = access.GetParameter("@FieldName", DbType.String, field.FieldName);

            CustomPagesCacheManager.SetCustomPageExpired(field.ProjectID, true);
        }

        public void UpdateSystemRecord(DBAccess access, GUIFieldsLogic field)
        {
            // Identical to UpdateRecord except that FieldName is not in the SET list, so the
            // stored field name is kept while the label, type and select settings change.
            sqlCommand.Append("UPDATE GUIFields set LabelName = @LabelName,FieldHasSelectItem = @FieldHasSelectItem,FieldSelectItemType = @FieldSelectItemType,FieldDefaultValue = @FieldDefaultValue,IsSystemField = @IsSystemField");
            sqlCommand.Append(" ,FieldType = @FieldType");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND FieldID = @FieldID");

            sqlParameters = new IDataParameter[8];
            sqlParameters[0] = access.GetParameter("@LabelName", DbType.String, field.LabelName);
            sqlParameters[1] = access.GetParameter("@FieldHasSelectItem", DbType.Int32, field.FieldHasSelectItem);
            sqlParameters[2] = access.GetParameter("@FieldSelectItemType", DbType.Int32, field.FieldSelectItemType);
            sqlParameters[3] = access.GetParameter("@FieldDefaultValue", DbType.String, field.FieldDefaultValue);
            sqlParameters[4] = access.GetParameter("@IsSystemField", DbType.Int32, field.IsSystemField ? 1 : 0);
            sqlParameters[5] = access.GetParameter("@ProjectID", DbType.Int32, field.ProjectID);
            sqlParameters[6] = access.GetParameter("@FieldID", DbType.Int32, field.FieldID);
            sqlParameters[7] = access.GetParameter("@FieldType", DbType.Int32, field.FieldType);
            CustomPagesCacheManager.SetCustomPageExpired(field.ProjectID, true);
        }


		/// <summary>
		/// 删除指定记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			// Deletes one field definition by project and field ID.
			sqlCommand.Append("DELETE FROM GUIFields");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND FieldID = @FieldID");
			
			sqlParameters = new IDataParameter[2];
			// The key is taken from DataRowVersion.Original because a Deleted row's current values
			// are not readable; the cache call below reads the same version for that reason.
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID",DataRowVersion.Original]);
            CustomPagesCacheManager.SetCustomPageExpired((int)dr["ProjectID", DataRowVersion.Original], true);
		}
        /// <summary>
        /// 删除指定记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="projectid"></param>
        /// <param name="fieldid"></param>
        public void DeleteFieldsByFieldID(DBAccess access, int projectid ,int fieldid)
        {
            // The range test limits deletion to FieldIDs from 1000 up to 1999. For example,
            // fieldid 2005 deletes nothing, yet the project's cache is still marked expired below.
            sqlCommand.Append(" delete from GUIFields where ProjectID = @ProjectID and FieldID = @FieldID  and FieldID<2000 and FieldID>=1000 ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, fieldid);
            CustomPagesCacheManager.SetCustomPageExpired(projectid, true);
        }

        /// <summary>
        /// 复制记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            // Clones all field definitions of the template project into the new project in a
            // single INSERT ... SELECT, replacing only ProjectID.
            sqlCommand.Append("INSERT INTO GUIFields(ProjectID,FieldID,TableName,LabelName,FieldName,FieldType ");
            sqlCommand.Append(",FieldHasSelectItem,FieldSelectItemType,FieldDefaultValue,IsSystemField) ");
            sqlCommand.Append("(SELECT @newProjectID,FieldID,TableName,LabelName,FieldName,FieldType,FieldHasSelectItem ");
            sqlCommand.Append(",FieldSelectItemType,FieldDefaultValue,IsSystemField ");
            sqlCommand.Append("  FROM GUIFields WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
            // Expires the new project's page cache; the template project's cache is left as it
            // was.
            CustomPagesCacheManager.SetCustomPageExpired(newProjectID, true);
        }

        #region 取得内部数据

        /// <summary>
        /// Table name handed to the base class for this access type.
        /// </summary>
        protected override string TableName
        {
            get { return "GUIFields"; }
        }

        #endregion
    }
}
