/*
 * Builds the SQL text and parameter arrays for reading, adding, changing, deleting and copying
 * GUIPageControl rows, the per-page layout and behaviour records of form controls. Each method
 * appends its statement to the inherited sqlCommand and, where it has parameters, assigns a new
 * sqlParameters array built through the DBAccess passed in; no method here runs the statement.
 * Every method that writes also marks custom page cache entries expired through
 * CustomPagesCacheManager, and it does so while building, before the statement has run. Flags from
 * GUIPageControlLogic are sent as Int32 1 or 0, and the DbType used for the font parameter depends
 * on the configured database type.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    /// <summary>
    /// State is kept between calls: every builder appends to sqlCommand and none resets it, so a
    /// second builder call on the same instance would join its SQL onto the first, while
    /// sqlParameters is simply replaced.
    /// </summary>
    internal class GUIPageControlAccess : BaseAccess
    {
        /// <summary>
        /// Unfiltered read of every control row of every project; no parameters are assigned.
        /// </summary>
        public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access)
        {
            this.sqlCommand.Append("select * from GUIPageControl ");
        }

        /// <summary>
        /// Reads all control rows of one project across all its pages; with no ORDER BY the row
        /// order is left to the database.
        /// </summary>
        public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID)
        {
            this.sqlCommand.Append("select * from GUIPageControl");
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// 查询带GUI信息的页面字段记录
        /// </summary>
        public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID, bool customPageFlag)
        {
            // The RIGHT OUTER JOIN keeps each GUIPageControl row even when GUIFields has no
            // matching ProjectID and FieldID, and then LabelName and FieldName come back as NULL;
            // GUIPages is joined only so it can be filtered and sorted on.
            this.sqlCommand.Append("SELECT a.ProjectID, a.PageID, a.ControlID, a.FieldID, c.LabelName, c.FieldName FROM GUIFields AS c RIGHT OUTER JOIN  GUIPageControl AS a ON c.ProjectID = a.ProjectID AND c.FieldID = a.FieldID LEFT OUTER JOIN  GUIPages AS b ON a.ProjectID = b.ProjectID AND a.PageID = b.PageID");
            // The project filter tests b, the GUIPages side, so a control row whose PageID has no
            // GUIPages row is left out despite the LEFT OUTER JOIN.
            this.sqlCommand.Append(" WHERE b.ProjectID = @ProjectID ");
            // Example: customPageFlag false yields "... WHERE b.ProjectID = @ProjectID  and
            // b.PageType=0  order by b.pageID", so only pages with PageType 0 are read; true
            // leaves out the PageType test and reads every page type.
            if (!customPageFlag)
                this.sqlCommand.Append(" and b.PageType=0");
            // Every fragment starts with a space, so the clauses stay separated whichever branch
            // ran; rows come back grouped by page.
            this.sqlCommand.Append("  order by b.pageID");
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
        /// <summary>
        /// Reads every control placed on one page of one project, keyed by the ProjectID and PageID
        /// pair.
        /// </summary>
        public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID, int PageID)
        {
            this.sqlCommand.Append(" select * from GUIPageControl ");
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID ");
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            this.sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, PageID);
        }

        public void SelectForFields(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int projectid, int fieldid)
        {            
            // Returns a single row with one column, fieldCount, counting the controls of the
            // project bound to the field on any page; a count of 0 means the field is placed
            // nowhere.
            this.sqlCommand.Append(" select count(*) as fieldCount from GUIPageControl ");
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND FieldID = @FieldID ");
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            this.sqlParameters[1] = access.GetParameter("@FieldID", DbType.Int32, fieldid);
        }

        /// <summary>
        /// 根据项目ID，页面ID和控件ID查询记录，确定该项目该页面有没有该控件
        /// </summary>
        public void SelectFieldIDRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID, int PageID, int ControlID)
        {
            // An empty result means the page holds no control with that ControlID; the ProjectID,
            // PageID and ControlID triple is the same key that UpdateRecord and DeleteRecord use.
            this.sqlCommand.Append(" select * from GUIPageControl ");
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID and ControlID=@ControlID");
            this.sqlParameters = new IDataParameter[3];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            this.sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, PageID);
            this.sqlParameters[2] = access.GetParameter("@ControlID", DbType.Int32, ControlID);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        public void AddRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, GUIPageControlLogic control)
        {
            // Inserts one control from a GUIPageControlLogic object, writing all 27 columns,
            // including its key columns ProjectID, PageID and ControlID.
            this.sqlCommand.Append("INSERT INTO GUIPageControl(ProjectID,PageID,ControlID,FieldID,ControlType,ControlName ");
            this.sqlCommand.Append(",TabOrder,LabelPositionX,LabelPositionY,LabelWidth,LabelHeight,PositionX,PositionY ");
            this.sqlCommand.Append(",Width,Height,IsMandatory,IsVisible,ForeColor,ControlText,ControlFont,BackColor ");
            this.sqlCommand.Append(",IsReadonly,LabelIsVisible,DataMaskType,DataMaskText,IsEnable,IsMultiLine)     VALUES(@ProjectID ");
            this.sqlCommand.Append(",@PageID,@ControlID,@FieldID,@ControlType,@ControlName,@TabOrder,@LabelPositionX ");
            this.sqlCommand.Append(",@LabelPositionY,@LabelWidth,@LabelHeight,@PositionX,@PositionY,@Width,@Height, ");
            this.sqlCommand.Append("@IsMandatory,@IsVisible,@ForeColor,@ControlText,@ControlFont,@BackColor,@IsReadonly ");
            this.sqlCommand.Append(",@LabelIsVisible,@DataMaskType,@DataMaskText,@IsEnable,@IsMultiLine) ");
            // The array size must equal the 27 placeholders above; a placeholder with no parameter
            // of the same name gets no value.
            this.sqlParameters = new IDataParameter[27];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, control.ProjectID);
            this.sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, control.PageID);
            this.sqlParameters[2] = access.GetParameter("@ControlID", DbType.Int32, control.ControlID);
            this.sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, control.FieldID);
            this.sqlParameters[4] = access.GetParameter("@ControlType", DbType.Int32, control.ControlType);
            this.sqlParameters[5] = access.GetParameter("@ControlName", DbType.String, control.ControlName);
            this.sqlParameters[6] = access.GetParameter("@TabOrder", DbType.Int32, control.TabOrder);
            // Each bool member becomes 1 for true and 0 for false, so the columns hold integers
            // rather than a database boolean type.
            this.sqlParameters[7] = access.GetParameter("@LabelIsVisible", DbType.Int32, control.LabelIsVisible ? 1 : 0);
            this.sqlParameters[8] = access.GetParameter("@LabelPositionX", DbType.Int32, control.LabelPositionX);
            this.sqlParameters[9] = access.GetParameter("@LabelPositionY", DbType.Int32, control.LabelPositionY);
            this.sqlParameters[10] = access.GetParameter("@LabelWidth", DbType.Int32, control.LabelWidth);
            this.sqlParameters[11] = access.GetParameter("@LabelHeight", DbType.Int32, control.LabelHeigh);
            this.sqlParameters[12] = access.GetParameter("@PositionX", DbType.Int32, control.PositionX);
            this.sqlParameters[13] = access.GetParameter("@PositionY", DbType.Int32, control.PositionY);
            this.sqlParameters[14] = access.GetParameter("@Width", DbType.Int32, control.Width);
            this.sqlParameters[15] = access.GetParameter("@Height", DbType.Int32, control.Height);
            this.sqlParameters[16] = access.GetParameter("@IsMandatory", DbType.Int32, control.IsMandatory ? 1 : 0);
            this.sqlParameters[17] = access.GetParameter("@IsVisible", DbType.Int32, control.IsVisible ? 1 : 0);
            this.sqlParameters[18] = access.GetParameter("@IsReadonly", DbType.Int32, control.IsReadonly ? 1 : 0);
            this.sqlParameters[19] = access.GetParameter("@DataMaskType", DbType.Int32, control.DataMaskType);
            this.sqlParameters[20] = access.GetParameter("@DataMaskText", DbType.String, control.DataMaskText);
            this.sqlParameters[21] = access.GetParameter("@BackColor", DbType.Int32, control.BackColor);
            this.sqlParameters[22] = access.GetParameter("@ForeColor", DbType.Int32, control.ForeColor);
            //bug 2029: 修改数据库文件类型后进行相应类型的特殊处理
            switch (ZentaTix.Windows.Framework.DataAccess.DBTypeAccess.DBType)
            {
                // Access and SQL Server take the font value as DbType.Object, while MySQL and
                // Oracle take it as DbType.Binary.
                case ZentaTix.Windows.Framework.DataAccess.DBType.SQLSERVER:
                case ZentaTix.Windows.Framework.DataAccess.DBType.MSACCESS:
                    this.sqlParameters[23] = access.GetParameter("@ControlFont", DbType.Object, control.ControlFont);
                    break;
                case ZentaTix.Windows.Framework.DataAccess.DBType.MYSQL:
                case ZentaTix.Windows.Framework.DataAccess.DBType.ORACLE:
                    this.sqlParameters[23] = access.GetParameter("@ControlFont", DbType.Binary, control.ControlFont);
                    break;
                default:
                    break;
            }
            this.sqlParameters[24] = access.GetParameter("@ControlText", DbType.String, control.ControlText);
            this.sqlParameters[25] = access.GetParameter("@IsEnable", DbType.Int32, control.IsEnable ? 1 : 0);
            this.sqlParameters[26] = access.GetParameter("@IsMultiLine", DbType.Int32, control.IsMultiLine ? 1 : 0);
            // The project and page cache entry is expired here, as soon as the command text is
            // built, whether or not the insert later succeeds.
            CustomPagesCacheManager.SetCustomPageExpired(control.ProjectID, control.PageID, true);
        }
        /// <summary>
        /// Inserts a control from a DataRow, for example one read by an earlier select, and passes
        /// each column value exactly as the row holds it; unlike the GUIPageControlLogic overload,
        /// no 1/0 conversion is done on the flag columns.
        /// </summary>
        public void AddRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, System.Data.DataRow dr, byte[] controlfont)
        {
            this.sqlCommand.Append("INSERT INTO GUIPageControl(ProjectID,PageID,ControlID,FieldID,ControlType,ControlName ");
            this.sqlCommand.Append(",TabOrder,LabelPositionX,LabelPositionY,LabelWidth,LabelHeight,PositionX,PositionY ");
            this.sqlCommand.Append(",Width,Height,IsMandatory,IsVisible,ForeColor,ControlText,ControlFont,BackColor ");
            this.sqlCommand.Append(",IsReadonly,LabelIsVisible,DataMaskType,DataMaskText,IsEnable,IsMultiLine)     VALUES(@ProjectID ");
            this.sqlCommand.Append(",@PageID,@ControlID,@FieldID,@ControlType,@ControlName,@TabOrder,@LabelPositionX ");
            this.sqlCommand.Append(",@LabelPositionY,@LabelWidth,@LabelHeight,@PositionX,@PositionY,@Width,@Height, ");
            this.sqlCommand.Append("@IsMandatory,@IsVisible,@ForeColor,@ControlText,@ControlFont,@BackColor,@IsReadonly ");
            this.sqlCommand.Append(",@LabelIsVisible,@DataMaskType,@DataMaskText,@IsEnable,@IsMultiLine) ");
            this.sqlParameters = new IDataParameter[27];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, dr["PageID"]);
            this.sqlParameters[2] = access.GetParameter("@ControlID", DbType.Int32, dr["ControlID"]);
            this.sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
            this.sqlParameters[4] = access.GetParameter("@ControlType", DbType.Int32, dr["ControlType"]);
            this.sqlParameters[5] = access.GetParameter("@ControlName", DbType.String, dr["ControlName"]);
            this.sqlParameters[6] = access.GetParameter("@TabOrder", DbType.Int32, dr["TabOrder"]);
            this.sqlParameters[7] = access.GetParameter("@LabelIsVisible", DbType.Int32, dr["LabelIsVisible"]);
            this.sqlParameters[8] = access.GetParameter("@LabelPositionX", DbType.Int32, dr["LabelPositionX"]);
            this.sqlParameters[9] = access.GetParameter("@LabelPositionY", DbType.Int32, dr["LabelPositionY"]);
            this.sqlParameters[10] = access.GetParameter("@LabelWidth", DbType.Int32, dr["LabelWidth"]);
            this.sqlParameters[11] = access.GetParameter("@LabelHeight", DbType.Int32, dr["LabelHeight"]);
            this.sqlParameters[12] = access.GetParameter("@PositionX", DbType.Int32, dr["PositionX"]);
            this.sqlParameters[13] = access.GetParameter("@PositionY", DbType.Int32, dr["PositionY"]);
            this.sqlParameters[14] = access.GetParameter("@Width", DbType.Int32, dr["Width"]);
            this.sqlParameters[15] = access.GetParameter("@Height", DbType.Int32, dr["Height"]);
            this.sqlParameters[16] = access.GetParameter("@IsMandatory", DbType.Int32, dr["IsMandatory"]);
            this.sqlParameters[17] = access.GetParameter("@IsVisible", DbType.Int32, dr["IsVisible"]);
            this.sqlParameters[18] = access.GetParameter("@IsReadonly", DbType.Int32, dr["IsReadonly"]);
            this.sqlParameters[19] = access.GetParameter("@DataMaskType", DbType.Int32, dr["DataMaskType"]);
            this.sqlParameters[20] = access.GetParameter("@DataMaskText", DbType.String, dr["DataMaskText"]);
            this.sqlParameters[21] = access.GetParameter("@BackColor", DbType.Int32, dr["BackColor"]);
            this.sqlParameters[22] = access.GetParameter("@ForeColor", DbType.Int32, dr["ForeColor"]);
            // The supplied controlfont bytes are used only when the row's ControlFont is DBNull,
            // and otherwise the row's own value is kept; both branches call the GetParameter
            // overload that takes no DbType, so the database type switch used elsewhere is not
            // applied here.
            if (dr["ControlFont"] == System.DBNull.Value)
                this.sqlParameters[23] = access.GetParameter("@ControlFont", controlfont);
            else
                this.sqlParameters[23] = access.GetParameter("@ControlFont", dr["ControlFont"]);
            this.sqlParameters[24] = access.GetParameter("@ControlText", DbType.String, dr["ControlText"]);
            this.sqlParameters[25] = access.GetParameter("@IsEnable", DbType.Int32, dr["IsEnable"]);
            this.sqlParameters[26] = access.GetParameter("@IsMultiLine", DbType.Int32, dr["IsMultiLine"]);
            // These are unboxing casts, so the ProjectID and PageID columns must hold boxed Int32
            // values; DBNull or any other numeric type throws InvalidCastException before the
            // cache is touched.
            CustomPagesCacheManager.SetCustomPageExpired((int)dr["ProjectID"], (int)dr["PageID"], true);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void UpdateRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, GUIPageControlLogic control)
        {
            // Overwrites every non-key column of one control with the values from the
            // GUIPageControlLogic; ProjectID, PageID and ControlID are used only to find the row
            // and are never changed.
            this.sqlCommand.Append("UPDATE GUIPageControl SET FieldID = @FieldID,ControlType = @ControlType,");
            this.sqlCommand.Append("ControlName = @ControlName,TabOrder=@TabOrder,LabelIsVisible=@LabelIsVisible,");
            this.sqlCommand.Append("LabelPositionX = @LabelPositionX,LabelPositionY = @LabelPositionY,LabelWidth = @LabelWidth,");
            this.sqlCommand.Append("LabelHeight = @LabelHeight,PositionX = @PositionX,PositionY = @PositionY,Width = @Width,");
            this.sqlCommand.Append("Height = @Height,IsMandatory = @IsMandatory,IsVisible = @IsVisible,IsReadonly = @IsReadonly,");
            this.sqlCommand.Append("DataMaskType = @DataMaskType,DataMaskText = @DataMaskText,BackColor = @BackColor,ForeColor=@ForeColor,");
            this.sqlCommand.Append("ControlFont =@ControlFont,ControlText=@ControlText,IsEnable = @IsEnable,IsMultiLine=@IsMultiLine ");
            // If no row has this key, the update changes nothing and inserts nothing, so new
            // controls have to go through AddRecord.
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID AND ControlID = @ControlID ");
            this.sqlParameters = new IDataParameter[27];
            this.sqlParameters[0] = access.GetParameter("@FieldID", DbType.Int32, control.FieldID);
            this.sqlParameters[1] = access.GetParameter("@ControlType", DbType.Int32, control.ControlType);
            this.sqlParameters[2] = access.GetParameter("@ControlName", DbType.String, control.ControlName);
            this.sqlParameters[3] = access.GetParameter("@TabOrder", DbType.Int32, control.TabOrder);
            this.sqlParameters[4] = access.GetParameter("@LabelIsVisible", DbType.Int32, control.LabelIsVisible ? 1 : 0);
            this.sqlParameters[5] = access.GetParameter("@LabelPositionX", DbType.Int32, control.LabelPositionX);
            this.sqlParameters[6] = access.GetParameter("@LabelPositionY", DbType.Int32, control.LabelPositionY);
            this.sqlParameters[7] = access.GetParameter("@LabelWidth", DbType.Int32, control.LabelWidth);
            this.sqlParameters[8] = access.GetParameter("@LabelHeight", DbType.Int32, control.LabelHeigh);
            this.sqlParameters[9] = access.GetParameter("@PositionX", DbType.Int32, control.PositionX);
            this.sqlParameters[10] = access.GetParameter("@PositionY", DbType.Int32, control.PositionY);
            this.sqlParameters[11] = access.GetParameter("@Width", DbType.Int32, control.Width);
            this.sqlParameters[12] = access.GetParameter("@Height", DbType.Int32, control.Height);
            this.sqlParameters[13] = access.GetParameter("@IsMandatory", DbType.Int32, control.IsMandatory ? 1 : 0);
            this.sqlParameters[14] = access.GetParameter("@IsVisible", DbType.Int32, control.IsVisible ? 1 : 0);
            this.sqlParameters[15] = access.GetParameter("@IsReadonly", DbType.Int32, control.IsReadonly ? 1 : 0);
            this.sqlParameters[16] = access.GetParameter("@DataMaskType", DbType.Int32, control.DataMaskType);
            this.sqlParameters[17] = access.GetParameter("@DataMaskText", DbType.String, control.DataMaskText);
            // The three key values sit in slots 18 to 20, between the SET values; each slot
            // carries its own parameter name.
            this.sqlParameters[18] = access.GetParameter("@ProjectID", DbType.Int32, control.ProjectID);
            this.sqlParameters[19] = access.GetParameter("@PageID", DbType.Int32, control.PageID);
            this.sqlParameters[20] = access.GetParameter("@ControlID", DbType.Int32, control.ControlID);
            this.sqlParameters[21] = access.GetParameter("@BackColor", DbType.Int32, control.BackColor);
            this.sqlParameters[22] = access.GetParameter("@ForeColor", DbType.Int32, control.ForeColor);
            //因为数据类型和存储过程不符合，所以要做特殊处理
            switch (ZentaTix.Windows.Framework.DataAccess.DBTypeAccess.DBType)
            {
                // The font DbType rule is the same as in AddRecord, so both statements pass the
                // font value in the same way for each database type.
                case ZentaTix.Windows.Framework.DataAccess.DBType.SQLSERVER:
                case ZentaTix.Windows.Framework.DataAccess.DBType.MSACCESS:
                    this.sqlParameters[23] = access.GetParameter("@ControlFont", DbType.Object, control.ControlFont);
                    break;
                case ZentaTix.Windows.Framework.DataAccess.DBType.MYSQL:
                case ZentaTix.Windows.Framework.DataAccess.DBType.ORACLE:
                    this.sqlParameters[23] = access.GetParameter("@ControlFont", DbType.Binary, control.ControlFont);
                    break;
                default:
                    break;
            }
            this.sqlParameters[24] = access.GetParameter("@ControlText", DbType.String, control.ControlText);
            this.sqlParameters[25] = access.GetParameter("@IsEnable", DbType.Int32, control.IsEnable ? 1 : 0);
            this.sqlParameters[26] = access.GetParameter("@IsMultiLine", DbType.Int32, control.IsMultiLine ? 1 : 0);
            // Only the project and page of the edited control are expired, matching the single row
            // that the WHERE clause selects.
            CustomPagesCacheManager.SetCustomPageExpired(control.ProjectID, control.PageID, true);
        }

        /// <summary>
        /// Spreads a field change onto the controls of pages 2, 3 and 4: it copies the field
        /// binding, control type, name, flags, mask and text, but leaves position, size, TabOrder,
        /// colours and font unchanged on those pages.
        /// </summary>
        public void UpdateOtherPageRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, GUIPageControlLogic control, int oldFieldid)
        {
            this.sqlCommand.Append("UPDATE GUIPageControl SET FieldID = @FieldID,ControlType = @ControlType,");
            this.sqlCommand.Append("ControlName = @ControlName,LabelIsVisible=@LabelIsVisible,");
            this.sqlCommand.Append("IsMandatory = @IsMandatory,IsVisible = @IsVisible,IsReadonly = @IsReadonly,");
            this.sqlCommand.Append("DataMaskType = @DataMaskType,DataMaskText = @DataMaskText,");
            this.sqlCommand.Append("IsEnable = @IsEnable,ControlText=@ControlText,IsMultiLine=@IsMultiLine ");
            // Rows are picked by their old FieldID, not by ControlID. Example: oldFieldid 7 and
            // control.FieldID 9 rebind every control on pages 2, 3 and 4 of the project from field
            // 7 to field 9, whatever its ControlID is.
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND  PageID in (2,3,4) and FieldID = @OldFieldID");
            // The 15 slots match the 14 placeholders used in the SQL plus an @PageID slot.
            this.sqlParameters = new IDataParameter[15];
            this.sqlParameters[0] = access.GetParameter("@FieldID", DbType.Int32, control.FieldID);
            this.sqlParameters[1] = access.GetParameter("@ControlType", DbType.Int32, control.ControlType);
            this.sqlParameters[2] = access.GetParameter("@ControlName", DbType.String, control.ControlName);
            this.sqlParameters[3] = access.GetParameter("@LabelIsVisible", DbType.Int32, control.LabelIsVisible ? 1 : 0);
            this.sqlParameters[4] = access.GetParameter("@IsMandatory", DbType.Int32, control.IsMandatory ? 1 : 0);
            this.sqlParameters[5] = access.GetParameter("@IsVisible", DbType.Int32, control.IsVisible ? 1 : 0);
            this.sqlParameters[6] = access.GetParameter("@IsReadonly", DbType.Int32, control.IsReadonly ? 1 : 0);
            this.sqlParameters[7] = access.GetParameter("@DataMaskType", DbType.Int32, control.DataMaskType);
            this.sqlParameters[8] = access.GetParameter("@DataMaskText", DbType.String, control.DataMaskText);
            this.sqlParameters[9] = access.GetParameter("@ProjectID", DbType.Int32, control.ProjectID);
            this.sqlParameters[10] = access.GetParameter("@PageID", DbType.Int32, control.PageID);
            switch (ZentaTix.Windows.Framework.DataAccess.DBTypeAccess.DBType)
            {
                case ZentaTix.Windows.Framework.DataAccess.DBType.SQLSERVER:
                case ZentaTix.Windows.Framework.DataAccess.DBType.MSACCESS:
                    break;
                case ZentaTix.Windows.Framework.DataAccess.DBType.MYSQL:
                case ZentaTix.Windows.Framework.DataAccess.DBType.ORACLE:
                    break;
                default:
                    break;
            }
            this.sqlParameters[11] = access.GetParameter("@ControlText", DbType.String, control.ControlText);
            this.sqlParameters[12] = access.GetParameter("@IsEnable", DbType.Int32, control.IsEnable ? 1 : 0);
            this.sqlParameters[13] = access.GetParameter("@IsMultiLine", DbType.Int32, control.IsMultiLine ? 1 : 0);
            // @OldFieldID is the value matched in the WHERE clause, while @FieldID, in slot 0, is
            // the new value that is written.
            this.sqlParameters[14] = access.GetParameter("@OldFieldID", DbType.Int32, oldFieldid);
            // control.PageID is expired along with pages 2, 3 and 4, where the rows changed sit.
            CustomPagesCacheManager.SetCustomPageExpired(control.ProjectID, control.PageID, true);
            foreach (int otherPageID in new int[] { 2, 3, 4 })
                CustomPagesCacheManager.SetCustomPageExpired(control.ProjectID, otherPageID, true);
        }
        /// <summary>
        /// 根据项目ID，页面ID及控件ID删除记录
        /// </summary>
        public void DeleteRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int projectid, int pageid, int controlid)
        {
            // Removes the control that has this ProjectID, PageID and ControlID key; a key that
            // matches no row deletes nothing.
            this.sqlCommand.Append("DELETE FROM GUIPageControl");
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID AND ControlID = @ControlID");
            this.sqlParameters = new IDataParameter[3];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            this.sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, pageid);
            this.sqlParameters[2] = access.GetParameter("@ControlID", DbType.Int32, controlid);
            // The cache entry is expired as soon as the delete text is built, with the same
            // project and page values that go into the WHERE clause.
            CustomPagesCacheManager.SetCustomPageExpired(projectid, pageid, true);
        }

        /// <summary>
        /// 从模板工程复制到新工程
        /// </summary>
        public void CopyRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int templateProjectID, int newProjectID)
        {
            // Copies every control row of the template project into the new project with one
            // INSERT ... SELECT, so no row ever passes through .NET.
            this.sqlCommand.Append("INSERT INTO GUIPageControl(ProjectID,PageID,ControlID,FieldID,ControlType,ControlName ");
            this.sqlCommand.Append(",TabOrder,LabelPositionX,LabelPositionY,LabelWidth,LabelHeight,PositionX,PositionY ");
            this.sqlCommand.Append(",Width,Height,IsMandatory,IsVisible,ForeColor,ControlText,ControlFont,BackColor,IsReadonly ");
            // Only ProjectID is replaced, by @newProjectID. PageID, ControlID and FieldID are
            // copied unchanged, so the copied controls refer to the same page and field numbers
            // under the new project.
            this.sqlCommand.Append(",LabelIsVisible,DataMaskType,DataMaskText,IsEnable,IsMultiLine)(SELECT @newProjectID,PageID,ControlID ");
            this.sqlCommand.Append(",FieldID,ControlType,ControlName,TabOrder,LabelPositionX,LabelPositionY,LabelWidth,LabelHeight ");
            this.sqlCommand.Append(",PositionX,PositionY,Width,Height,IsMandatory,IsVisible,ForeColor,ControlText,ControlFont ");
            this.sqlCommand.Append(",BackColor,IsReadonly,LabelIsVisible,DataMaskType,DataMaskText,IsEnable,IsMultiLine ");
            // A template project with no control rows inserts nothing, and no error is raised
            // here.
            this.sqlCommand.Append("  FROM GUIPageControl WHERE ProjectID = @templateProjectID) ");
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            this.sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
            // The overload without a page ID is used here, because rows for any number of pages of
            // the new project may have been added.
            CustomPagesCacheManager.SetCustomPageExpired(newProjectID, true);
        }
        /// <summary>
        /// Gives the base class the name of the table that these statements work on.
        /// </summary>
        protected override string TableName
        {
            get { return "GUIPageControl"; }
        }
    }
}
