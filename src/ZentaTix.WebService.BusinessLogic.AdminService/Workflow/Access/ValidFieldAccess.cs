/*
 * Lists the GUI fields of a project, each with the page it first appears on, by building SQL over
 * GUIFields, GUIPageControl and GUIPages. SelectRecord limits the list to fields placed on a page
 * of the project and adds that page's visibility, mandatory, read-only and enabled settings.
 * SelectConditionRecord lists every field of the project without those settings. Both append to
 * the inherited sqlCommand and bind a single @ProjectID parameter.
 */
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
    internal class ValidFieldAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "ValidField"; }
        }
        /// <summary>
        /// Returns one row per field and GUIPageControl entry on that field's lowest page, with the
        /// entry's display settings appended to the field columns.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID) //Select
        {
            // PageID is the lowest page ID that holds the field, and PageName is that page's tab
            // text. The inner lookup filters on FieldID and ProjectID, so only pages of this
            // project count. Flag is always 0.
            sqlCommand.Append("select a.ProjectID,a.FieldID,a.FieldName,a.labelName,a.FieldType,a.FieldHasSelectItem,a.FieldSelectItemType,0 as Flag, (select min(c.pageID) from GUIPages c where c.pageid=(select min(b.PageID) from GUIPageControl b where b.FieldID=a.FieldID and b.ProjectID=a.ProjectID)) as PageID,(select min(c.TabText) from GUIPages c ");
            sqlCommand.Append(" where c.pageid=(select min(b.PageID) from GUIPageControl b where b.FieldID=a.FieldID and b.ProjectID=a.ProjectID)) as PageName into #tempTable  from GUIFields a  where  FieldID in (select FieldID from GUIPageControl where ProjectID=@ProjectID) and  a.ProjectID=@ProjectID order by FieldID;");
            // The second statement joins the temp table back to GUIPageControl on project, field
            // and page, keeping one row per matching control entry. A field whose lowest page has
            // no GUIPages row gets a NULL PageID and drops out of the join. #tempTable exists only
            // in the session that created it, so both statements must go in this one command.
            sqlCommand.Append(" select  #tempTable.* ,GUIPageControl.IsVisible,GUIPageControl.IsMandatory,GUIPageControl.IsReadonly,GUIPageControl.IsEnable  from #tempTable,GUIPageControl where #tempTable.projectid = GUIPageControl.projectid and #tempTable.fieldid = GUIPageControl.fieldid and #tempTable.pageid =GUIPageControl.pageid ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Unlike SelectRecord, this lists every field of the project, including fields placed on
        /// no page. For those fields, min over no rows gives NULL, so PageID and PageName come back
        /// NULL. No temp table or control settings are involved.
        /// </summary>
        public void SelectConditionRecord(DBAccess access, int ProjectID) //Select
        {
            sqlCommand.Append("select a.ProjectID,a.FieldID,a.FieldName,a.labelName,a.FieldType,a.FieldHasSelectItem,a.FieldSelectItemType,0 as Flag, (select min(c.pageID) from GUIPages c where c.pageid=(select min(b.PageID) from GUIPageControl b where b.FieldID=a.FieldID and b.ProjectID=a.ProjectID)) as PageID, (select min(c.TabText) from GUIPages c where c.pageid=(select min(b.PageID) from GUIPageControl b where b.FieldID=a.FieldID and b.ProjectID=a.ProjectID)) as PageName from GUIFields a ");
            sqlCommand.Append(" where a.ProjectID=@ProjectID order by FieldID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
    }
}
