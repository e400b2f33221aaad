/*
 * Builds parameterized SQL for the GUIPages table of per-project page tabs and the PAGEFIELDACCESS
 * table of per-role field access on those pages. Each method appends text to the inherited
 * sqlCommand and sets sqlParameters through the given DBAccess without executing it. Every
 * GUIPages write, plus the PAGEFIELDACCESS update and insert, calls
 * CustomPagesCacheManager.SetGUIPagesExpired for the affected project. That flag is set when the
 * statement is prepared, so the cache is marked even if the statement later fails or never runs.
 * ProjectID -1 holds system defaults, which are copied into new projects and included in the
 * field-access listing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;
namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    /// <summary>
    /// 系统配置--主界面设置--自定义页签
    /// </summary>
    internal class GUIPagesAccess : BaseAccess {

        /// <summary>
        /// Names GUIPages only, while the PAGEFIELDACCESS methods in this class write a different
        /// table.
        /// </summary>
        protected override string TableName {
            get {
                return "GUIPages";
            }
        }

        /// <summary>
        /// 获得配置字段
        /// </summary>
        /// <param name="access"></param>
        public void SelectRecord(DBAccess access) {
            // Every project's pages, including any ProjectID -1 defaults, with no parameters.
            sqlCommand.Append("SELECT * FROM GUIPages");
        }

        public void SelectRecord(DBAccess access, int ProjectID) {
            sqlCommand.Append("SELECT * FROM GUIPages");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, bool customPageFlag) {
            sqlCommand.Append("SELECT ProjectID,PageID,PageType,TabText,TabOrder FROM GUIPages");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            if(!customPageFlag)
                sqlCommand.Append(" And PageType=0");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Filters on ProjectID and PageID, the same pair that DeleteRecord and UpdateRecord match
        /// on.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int PageID) {
            sqlCommand.Append("SELECT * FROM GUIPages");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, PageID);
        }
        /// <summary>
        /// 获得权限分配页面showed field
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>

        public void SelectRecordField(DBAccess access, int ProjectID)
        {
            // Lists PAGEFIELDACCESS rows together with their page's TabText and their field's
            // LabelName.
            sqlCommand.Append("select A.* ,P.TabText,F.LabelName ");
            sqlCommand.Append("from PageFieldAccess A ");
            // This left join filters nothing and adds no selected columns, but each additional
            // matching control row repeats the access row in the result.
            sqlCommand.Append("left join GUIPageControl C on A.ProjectID=C.ProjectID and A.PageID=C.PageID and A.FieldID=C.FieldID ");
            // The inner joins drop access rows whose page or field does not exist under the same
            // ProjectID.
            sqlCommand.Append("inner join GUIPages P ");
            sqlCommand.Append("on A.ProjectID=P.ProjectID and A.PageID=P.PageID ");
            sqlCommand.Append("inner join GUIFields F ");
            sqlCommand.Append("on A.ProjectID=F.ProjectID and A.FieldID=F.FieldID ");
            // Hidden pages are excluded, and A.ProjectID=-1 brings in the default entries
            // alongside the project's own, so one call returns both sets.
            sqlCommand.Append("where  P.IsVisible=1 and (A.ProjectID=-1 or A.ProjectID=@ProjectID) ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
        public void SelectRecordChecked(DBAccess access, int ProjectID, int RoleID)
        {
            // All access entries of one role in one project, across every page and field; the -1
            // defaults are not included here.
            sqlCommand.Append("SELECT * FROM PAGEFIELDACCESS WHERE PROJECTID = @ProjectID AND RoleID = @RoleID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, RoleID);
        }

        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr) {
            // After the parameters, the cache call unboxes dr["ProjectID"] with (int), so the
            // column must hold an Int32; DBNull or another numeric type throws
            // InvalidCastException.
            sqlCommand.Append("INSERT INTO GUIPages (ProjectID,PageID,PageType,TabText,Notes,TabOrder,IsVisible,PageWidth,PageHeight)");
            sqlCommand.Append(" VALUES (@ProjectID,@PageID,@PageType,@TabText,@Notes,@TabOrder,@IsVisible,@PageWidth,@PageHeight)");
            sqlParameters = new IDataParameter[9];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, dr["PageID"]);
            sqlParameters[2] = access.GetParameter("@PageType", DbType.Int32, dr["PageType"]);
            sqlParameters[3] = access.GetParameter("@TabText", DbType.String, dr["TabText"]);
            sqlParameters[4] = access.GetParameter("@Notes", DbType.String, dr["Notes"]);
            sqlParameters[5] = access.GetParameter("@TabOrder", DbType.Int32, dr["TabOrder"]);
            sqlParameters[6] = access.GetParameter("@IsVisible", DbType.Int32, dr["IsVisible"]);
            sqlParameters[7] = access.GetParameter("@PageWidth", DbType.Int32, dr["PageWidth"]);
            sqlParameters[8] = access.GetParameter("@PageHeight", DbType.Int32, dr["PageHeight"]);

            //将页面布局缓存标记为过期
            CustomPagesCacheManager.SetGUIPagesExpired((int)dr["ProjectID"],true);
        }

        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="page"></param>
        public void UpdateRecord(DBAccess access, PageControlCollection page) {
            // Reads from a PageControlCollection rather than a DataRow; ProjectID and PageID pick
            // the row, and all seven other columns are overwritten.
            sqlCommand.Append("UPDATE GUIPages SET PageType = @PageType,TabText = @TabText,Notes = @Notes,TabOrder = @TabOrder,IsVisible = @IsVisible,PageWidth = @PageWidth,PageHeight = @PageHeight");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID");
            sqlParameters = new IDataParameter[9];
            sqlParameters[0] = access.GetParameter("@PageType", DbType.Int32, page.PageType);
            sqlParameters[1] = access.GetParameter("@TabText", DbType.String, page.TabText);
            sqlParameters[2] = access.GetParameter("@Notes", DbType.String, page.Notes);
            sqlParameters[3] = access.GetParameter("@TabOrder", DbType.Int32, page.TabOrder);
            // The bool is stored as an integer, true as 1 and false as 0, matching the IsVisible=1
            // test in SelectRecordField.
            sqlParameters[4] = access.GetParameter("@IsVisible", DbType.Int32, page.IsVisible ? 1 : 0);
            sqlParameters[5] = access.GetParameter("@ProjectID", DbType.Int32, page.ProjectID);
            sqlParameters[6] = access.GetParameter("@PageID", DbType.Int32, page.PageID);
            sqlParameters[7] = access.GetParameter("@PageWidth", DbType.Int32, page.PageWidth);
            sqlParameters[8] = access.GetParameter("@PageHeight", DbType.Int32, page.PageHeight);

            //将页面布局缓存标记为过期
            CustomPagesCacheManager.SetGUIPagesExpired(page.ProjectID,true);
            
        }
        /// <summary>
        /// 修改权限分配记录
        /// </summary>
        /// <param name="dr"></param>
        public void UpdateRecordPAGEFIELDACCESS(DBAccess access, DataRow dr)
        {
            // Only AccessControl changes, and ProjectID, PageID, FieldID and RoleID together pick
            // the entry to update.
            sqlCommand.Append("UPDATE PAGEFIELDACCESS SET AccessControl = @AccessControl");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID");
            sqlCommand.Append(" AND FIELDID = @FIELDID");
            sqlCommand.Append(" AND ROLEID = @ROLEID");
            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@AccessControl", DbType.Int32, dr["AccessControl"]);
            // DataRow lookup by name falls back to a case-insensitive match, so "PROJECTID" finds
            // a ProjectID column; the cache call below reads "ProjectID" and must unbox an Int32.
            sqlParameters[1] = access.GetParameter("@PROJECTID", DbType.Int32, dr["PROJECTID"]);
            sqlParameters[2] = access.GetParameter("@PAGEID", DbType.Int32, dr["PAGEID"]);
            sqlParameters[3] = access.GetParameter("@FIELDID", DbType.Int32, dr["FIELDID"]);
            sqlParameters[4] = access.GetParameter("@ROLEID", DbType.Int32, dr["ROLEID"]);

            //将页面布局缓存标记为过期
            CustomPagesCacheManager.SetGUIPagesExpired((int)dr["ProjectID"], true);
        }
        /// <summary>
        /// 保存权限分配记录
        /// </summary>
        /// <param name="dr"></param>
        public void AddRecordPAGEFIELDACCESS(DBAccess access, DataRow dr)
        {
            // Adds one entry keyed by project, page, field and role with its AccessControl value;
            // as in AddRecord, the cache call unboxes ProjectID as Int32.
            sqlCommand.Append("INSERT INTO pagefieldaccess (ProjectID,PageID,FieldId,RoleId,AccessControl)");
            sqlCommand.Append(" VALUES (@ProjectID,@PageID,@fieldid,@roleid,@accesscontrol)");
            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, dr["PageID"]);
            sqlParameters[2] = access.GetParameter("@fieldid", DbType.Int32, dr["FieldId"]);
            sqlParameters[3] = access.GetParameter("@roleid", DbType.Int32, dr["RoleId"]);
            sqlParameters[4] = access.GetParameter("@accesscontrol", DbType.Int32, dr["AccessControl"]);

            //将页面布局缓存标记为过期
            CustomPagesCacheManager.SetGUIPagesExpired((int)dr["ProjectID"], true);
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="dr"></param>
        public void DeleteRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("DELETE FROM GUIPages");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID");
            sqlParameters = new IDataParameter[2];
            // Original values are read so that a row already marked Deleted can be handled, and
            // the cache call reads the original ProjectID for the same reason.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, dr["PageID", DataRowVersion.Original]);

            //将页面布局缓存标记为过期
            CustomPagesCacheManager.SetGUIPagesExpired((int)dr["ProjectID", DataRowVersion.Original], true);
        }
        /// <summary>
        /// 删除权限分配数据
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="RoleID"></param>
        public void DeleteRecordPAGEFIELDACCESS(DBAccess access, int ProjectID,int RoleID)
        {
            // Removes every entry of one role in one project, whatever page or field it names.
            sqlCommand.Append("DELETE FROM PAGEFIELDACCESS");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, RoleID);
        }


        /// <summary>
        /// 复制系统默认页面设置信息到新项目
        /// </summary>
        /// <param name="access"></param>
        /// <param name="newProjectID"></param>
        public void CopyDefaultSettingsFromGUIPages(DBAccess access,int newProjectID)
        {
            // Copies every ProjectID -1 default page into newProjectID with all other columns
            // unchanged; the verbatim @ strings contain no escapes, so they act as ordinary
            // literals.
            sqlCommand.Append(@"INSERT INTO GUIPages (ProjectID,PageID,PageType,TabText,Notes,TabOrder,");
            sqlCommand.Append(@"IsVisible,PageWidth,PageHeight)");
            sqlCommand.Append(@"(SELECT @ProjectID,PageID,PageType,TabText,Notes,TabOrder,IsVisible,");
            sqlCommand.Append(@"PageWidth,PageHeight from GUIPages where ProjectID = -1)");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, newProjectID);

            //将页面布局缓存标记为过期
            CustomPagesCacheManager.SetGUIPagesExpired(newProjectID, true);
        }

        /// <summary>
        /// Same as CopyDefaultSettingsFromGUIPages but from any template project; template 4 with
        /// pages 1 and 2 and newProjectID 9 adds rows (9,1,…) and (9,2,…), and only project 9's
        /// cache is flagged.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID) {
            sqlCommand.Append("INSERT INTO GUIPages(ProjectID,PageID,PageType,TabText,Notes,TabOrder,IsVisible ");
            sqlCommand.Append(",PageWidth,PageHeight)(SELECT @newProjectID,PageID,PageType,TabText,Notes,TabOrder,IsVisible ");
            sqlCommand.Append(",PageWidth,PageHeight  FROM GUIPages WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);

            //将页面布局缓存标记为过期
            CustomPagesCacheManager.SetGUIPagesExpired(newProjectID, true);
        }
    }
}
