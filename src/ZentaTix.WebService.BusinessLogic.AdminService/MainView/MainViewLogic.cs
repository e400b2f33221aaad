/*
 * Loads and saves the layout of custom issue pages: the pages, the controls placed on them, the
 * fields behind those controls, field select items, issue link types and per-role field access.
 * Most methods follow one pattern. They create a DBAccess, prepare one or more access objects
 * against it, gather them in a BaseAccessCollection, and then run the whole batch with a single
 * ExecuteDataSet or ExecuteNonQuery. SaveCustomPage is the central save path. It loads a pool of
 * free field slots and the existing field IDs once, then walks each control by its row state and
 * queues inserts, updates and deletes. LoadFieldIDByFieldName hands out slots from that pool,
 * marking each one taken in memory. The copy methods do not execute anything; they append prepared
 * accesses to a list the caller owns and runs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZentaTix.WebService.BusinessLogic;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.WebService.BusinessLogic.AdminService;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView
{
    /// <summary>
    /// Derives from BaseLogic. The state read back between statements is projectID, which each Load
    /// method overwrites at its start before building its queries.
    /// </summary>
    public class MainViewLogic : ZentaTix.WebService.Framework.DataUtility.BaseLogic
    {
        /// <summary>
        /// Overwritten at the start of each Load method; the first two LoadCustomPagePage overloads
        /// pass this field, not their argument, to the access objects.
        /// </summary>
        private int projectID;
        private int pageID;

        /// <summary>
        /// Selects pages, page controls and fields by project only. Only the pages and fields
        /// accesses are placed in the collection that is executed.
        /// </summary>
        public DataSet LoadCustomPagePage(int projectid, int PageID)
        {
            projectID = projectid;

            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            //GUIPages
            BaseAccess access = new GUIPagesAccess();
            ((GUIPagesAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            //GUIPageControl
            access = new GUIPageControlAccess();
            ((GUIPageControlAccess)access).SelectRecord(db, projectID);
            //no add because relative fields loaded at below.. 

            //GUIFields
            access = new GUIFieldsAccess();
            ((GUIFieldsAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            // Stays null when ExecuteDataSet throws, because the catch below discards the
            // exception; callers must check for a null DataSet rather than expect an error.
            DataSet ds = null;
            try
            {
                ds = collection.ExecuteDataSet();
            }
            catch (Exception)
            {
            }

            return ds;
        }

        /// <summary>
        /// Builds the full editing data for one page in a single batch of seven queries. Pages and
        /// page controls are narrowed to PageID, while fields, issue columns, select items and all
        /// controls are selected for the whole project.
        /// </summary>
        public DataSet LoadCustomPagePage(int projectid, int viewID, int PageID)
        {
            projectID = projectid;

            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            //GUIPages
            BaseAccess access = new GUIPagesAccess();
            ((GUIPagesAccess)access).SelectRecord(db, projectID, PageID);
            collection.Add(access);

            //GUIPageControl
            access = new GUIPageControlAccess();
            ((GUIPageControlAccess)access).SelectRecord(db, projectID,PageID);
            collection.Add(access);

            //GUIFields
            access = new GUIFieldsAccess();
            ((GUIFieldsAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            //IssueColumns
            access = new IssueColumnsAccess();
            ((IssueColumnsAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            //GUIFieldSelectItems
            access = new GUIFieldSelectItemsAccess();
            ((GUIFieldSelectItemsAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            access = new GuiAllControlsAccess();
            ((GuiAllControlsAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            // Field types are selected by the literal table name "Issue", not by project.
            access = new GuiTableFieldType();
            ((GuiTableFieldType)access).SelectRecord(db, "Issue");
            collection.Add(access);

            // As in the other overload, any failure yields a null DataSet; the exception message
            // is kept only in a local.
            DataSet ds = null;
            try
            {
                ds = collection.ExecuteDataSet();
            }
            catch (Exception ex)
            {
                string str = ex.Message;
            }

            return ds;
        }

        /// <summary>
        /// Returns the GUIPages data chosen by SelectRecordField for the project. Unlike
        /// LoadCustomPagePage, a database error here propagates to the caller instead of becoming
        /// null.
        /// </summary>
        public DataSet LoadVisibleReadOnly(int projectid, int roleid)
        {
            projectID = projectid;

            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            //GUIPages
            BaseAccess access = new GUIPagesAccess();
            ((GUIPagesAccess)access).SelectRecordField(db, projectid);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();
 
            return ds;
        }

        /// <summary>
        /// Single-query load of the project's issue link types, one access in the batch; exceptions
        /// propagate.
        /// </summary>
        public DataSet LoadIssueLinkType(int projectid)
        {
            projectID = projectid;

            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new IssueLinkTypeAccess();
            ((IssueLinkTypeAccess)access).SelectRecord(db, projectid);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();
            return ds;
        }

        /// <summary>
        /// Returns false in two cases: when the DataSet has no "IssueLinkType" table, or when
        /// executing the batch throws. Returns true once the batch has run.
        /// </summary>
        public bool SaveIssueLinkType(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // A missing table is rejected before any statement is prepared, so nothing reaches the
            // database.
            if (ds.Tables.Contains("IssueLinkType"))
                SaveIssueLinkTypeTable(collection, db, ds.Tables["IssueLinkType"]);
            else
                return false;

            try
            {
                // All inserts, updates and deletes prepared by SaveIssueLinkTypeTable run here as
                // one batch; no statement runs earlier.
                collection.ExecuteNonQuery();  //更新
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Queues one IssueLinkTypeAccess for each changed row, chosen by DataRowState. Unchanged
        /// and Detached rows match no case and are skipped, so an untouched table queues nothing.
        /// </summary>
        private void SaveIssueLinkTypeTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                BaseAccess access = new IssueLinkTypeAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        // The new ID is written into the caller's row before the insert is
                        // prepared. The row therefore keeps this ID even if ExecuteNonQuery later
                        // fails.
                        row["LinkTypeID"] = IDGenerator.GetID("IssueLinkType");
                        ((IssueLinkTypeAccess)access).InsertRecord(db, row);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        ((IssueLinkTypeAccess)access).UpdateRecord(db, row);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        ((IssueLinkTypeAccess)access).DeleteRecord(db, row);
                        collection.Add(access);
                        break;
                }
            }
        }

        /// <summary>
        /// Loads GUIPages data for the project as chosen by SelectRecordChecked with the given
        /// role; exceptions propagate.
        /// </summary>
        public DataSet LoadPageFieldAccess(int projectid,int RoleID)
        {
            projectID = projectid;

            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            //GUIPages
            BaseAccess access = new GUIPagesAccess();
            ((GUIPagesAccess)access).SelectRecordChecked(db, projectID,RoleID);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// Hands out the next free field slot from the pool DataSet loaded by
        /// LoadFieldIDFromIssueColume. The range searched depends on the page. The first matching
        /// row's FieldID and FieldName are returned, and that row's FieldID is then overwritten
        /// with -1 in memory. Later calls on the same DataSet therefore skip it, which is how
        /// SaveCustomPage gives each new control a distinct slot. Returns null when the DataSet is
        /// null, has no "GUIFields" table, or has no free row left in the range.
        /// </summary>
        private SelectFields LoadFieldIDByFieldName(string fieldName,int projectid, int pageid,DataSet dsIssueColumn)
        {
            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();

            SelectFields field = new SelectFields();

            if (dsIssueColumn != null && dsIssueColumn.Tables.Contains("GUIFields"))
            {
                // Custom pages are numbered above 1000. For example, pageid 1003 gives myColumn 3,
                // which searches FieldID 1301 through 1398.
                int myColumn = pageid - 1000;
                switch (myColumn)
                {
                    case 1:
                        // Both bounds are exclusive, so FieldID 1100 and 1199 themselves never
                        // match.
                        DataRow[] rows = dsIssueColumn.Tables["GUIFields"].Select("FieldID>1100 and FieldID<1199 and fieldID > -1");
                        if (rows.Length == 0)
                            return null;

                        DataRow row = rows[0];
                        // The direct (int) unboxing requires the FieldID column to hold Int32
                        // values; any other boxed type throws InvalidCastException.
                        field.FieldID = (int)row["FieldID"];
                        field.LabelName = row["FieldName"].ToString();

                        // Marks the slot as taken only in the DataSet. The change is never written
                        // back to the database; it only steers later calls made with this same
                        // DataSet.
                        rows[0]["FieldID"] = -1;//取走後替換成-1
                        return field;
                    case 2:
                        DataRow[] rows1 = dsIssueColumn.Tables["GUIFields"].Select("FieldID>1200 and FieldID<1299 and fieldID > -1");
                        if (rows1.Length == 0)
                            return null;

                        DataRow row1 = rows1[0];
                        field.FieldID = (int)row1["FieldID"];
                        field.LabelName = row1["FieldName"].ToString();
                        rows1[0]["FieldID"] = -1;//取走後替換成-1
                        return field;
                    case 3:
                        DataRow[]  rows2=dsIssueColumn.Tables["GUIFields"].Select("FieldID>1300 and FieldID<1399 and fieldID > -1");
                        if (rows2.Length == 0)
                            return null;
                        DataRow row2 = rows2[0];
                        field.FieldID = (int)row2["FieldID"];
                        field.LabelName = row2["FieldName"].ToString();
                        rows2[0]["FieldID"] = -1;//取走後替換成-1
                        return field;
                    case 4:
                        DataRow[] rows3 = dsIssueColumn.Tables["GUIFields"].Select("FieldID>1400 and FieldID<1499 and fieldID > -1");
                        if (rows3.Length == 0)
                            return null;

                        DataRow row3 = rows3[0];
                        field.FieldID = (int)row3["FieldID"];
                        field.LabelName = row3["FieldName"].ToString();
                        rows3[0]["FieldID"] = -1;//取走後替換成-1
                        return field;
                    case 5:
                        DataRow[] rows4 = dsIssueColumn.Tables["GUIFields"].Select("FieldID>1500 and FieldID<1599 and fieldID > -1");
                        if (rows4.Length == 0)
                            return null;

                        DataRow row4 = rows4[0];
                        field.FieldID = (int)row4["FieldID"];
                        field.LabelName = row4["FieldName"].ToString();
                        rows4[0]["FieldID"] = -1;//取走後替換成-1
                        return field;
                    default:
                        // Any other page number, including pages at or below 1000 and pages above
                        // 1005, takes the first row that has not yet been marked -1, from any
                        // range.
                        DataRow[] rows5 = dsIssueColumn.Tables["GUIFields"].Select("fieldID > -1");
                        if (rows5.Length == 0)
                            return null;
                        DataRow row5 = rows5[0];
                        field.FieldID = (int)row5["FieldID"];
                        field.LabelName = row5["FieldName"].ToString();
                        rows5[0]["FieldID"] = -1;//取走後替換成-1
                        return field;
                }
            }

            return null;
        }

        /// <summary>
        /// 欄位拉攏所亂數配置的欄位，以利於儲存
        /// </summary>
        private DataSet LoadFieldIDFromIssueColume(int projectid)
        {
            //在DB端做部分資料排除的搜尋，在DataSet端執行剩下的即可。

            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            // Produces the pool of free slots that LoadFieldIDByFieldName consumes. The database
            // query narrows the rows, and the rest of the selection happens in memory on the
            // DataSet.
            BaseAccess access = new GUIFieldsAccess();
            ((GUIFieldsAccess)access).SeletFieldIDByIssueColumns(db, projectid);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// 欄位拉攏所指定欄位，以利於儲存
        /// </summary>
        private DataSet LoadFieldIDFromGuIfield(int projectid)
        {
            //在DB端做部分資料排除的搜尋，在DataSet端執行剩下的即可。
            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            // The result's first table is filtered by FieldID in SaveCustomPage to decide whether
            // a GUIFields row is added or updated.
            BaseAccess access = new GUIFieldsAccess();
            ((GUIFieldsAccess)access).SeletFieldIDByFields(db, projectid);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// 取出parameter FieldID在Table GUIPageControl 的資料
        /// </summary>
        private DataSet LoadFieldIDFromGUIPageControl(int projectid, int pageid, int controlid)
        {
            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            // SaveCustomPage only checks whether this returns any row before passing the DataSet
            // on to SaveFieldIDToGUIPageControl.
            BaseAccess access = new GUIPageControlAccess();
            ((GUIPageControlAccess)access).SelectFieldIDRecord(db, projectid, pageid, controlid);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// Reads FieldID from the first row of ControlDS and queues an UpdateOtherPageRecord for
        /// the control with that FieldID. Nothing is queued when ControlDS has no rows.
        /// SaveCustomPage passes its second connection and collection here, so these updates run
        /// after the main batch.
        /// </summary>
        private void SaveFieldIDToGUIPageControl(DataSet ControlDS, GUIPageControlLogic control, DBAccess db, BaseAccessCollection collection)
        {
            DataRow row;
            int FieldID;
            BaseAccess access = new GUIPageControlAccess();
            if (ControlDS.Tables[0].Rows.Count > 0)
            {
                row = ControlDS.Tables[0].Rows[0];
                FieldID = Convert.ToInt32(row["FieldID"]);
                ((GUIPageControlAccess)access).UpdateOtherPageRecord(db, control, FieldID);
                collection.Add(access);
            }
        }

        /// <summary>
        /// 幫user防呆，檢查欄位名稱是否已存在
        /// </summary>
        private int CheckSameLabel(PageControlCollection page)
        {
            // Returns 0 when the control list is empty, when the page is 2, 3 or 4, or when no
            // clash is found. Returns -9 when a control's label already belongs to a different
            // field. The project and page are taken from the first control only, so all controls
            // in the list are taken to share them.
            try
            {
                if (page.ControlList.Count == 0)
                {
                    return 0;
                }
                else
                {
                    int ProjectID = 0;
                    int PageID = 0;
                    string labelName = string.Empty;
                    ProjectID = page.ControlList[0].Fields.ProjectID;
                    PageID = page.ControlList[0].PageID;
                    // Pages 2, 3 and 4 are excluded from the duplicate-label check entirely.
                    if (PageID.Equals(2) || PageID.Equals(3) || PageID.Equals(4))
                    {
                        return 0;
                    }

                    BaseAccessCollection collection = new BaseAccessCollection();
                    DBAccess db = DBAccess.CreateInstance();
                    BaseAccess access = new GUIFieldsAccess();
                    ((GUIFieldsAccess)access).SelectLabelNameRecord(db, ProjectID);
                    collection.Add(access);
                    DataSet ControlDS = collection.ExecuteDataSet();
                    if (ControlDS.Tables[0].Rows.Count > 0)
                    {
                        foreach (GUIPageControlLogic control in page.ControlList)
                        {
                            foreach (DataRow row in ControlDS.Tables[0].Rows)
                            {
                                // A clash needs the same label on a different field. For example,
                                // a control whose field is 1305 with label "Cost" clashes with a
                                // stored row of field 1402 labelled "Cost", but not with the
                                // stored row for 1305 itself.
                                if (control.Fields.FieldID != Convert.ToInt32(row["FieldID"]) && control.Fields.LabelName == row["LabelName"].ToString())
                                {
                                    labelName += control.Fields.LabelName.ToString();
                                }
                            }
                        }
                        if (labelName != string.Empty)
                        {
                            labelName = "lable name " + labelName + " are exist !";
                            // Any clash at all yields -9; the collected names only feed the local
                            // message string.
                            return -9;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return 0;
        }

        /// <summary>
        /// Saves a custom page and returns 1 on success, 0 when executing either batch throws, or
        /// -2 when a new field slot cannot be assigned. A -2 return leaves both batches unexecuted.
        /// IDs already drawn from IDGenerator, and values already written into the control objects,
        /// are not rolled back.
        /// </summary>
        public int SaveCustomPage(PageControlCollection page)
        {
            //1.Table GUIPages
            BaseAccessCollection collection = new BaseAccessCollection();
            // The main batch on db collects every page, control, field and select-item statement.
            DBAccess db = DBAccess.CreateInstance();
            string Error = string.Empty;
            BaseAccessCollection collection2 = new BaseAccessCollection();   //防止Table GUIPageControl修改時會有error產生
            // The second batch on db2 only receives UpdateOtherPageRecord statements from
            // SaveFieldIDToGUIPageControl, keeping them apart from the main batch.
            DBAccess db2 = DBAccess.CreateInstance();
            // Queued first, so the GUIPages update runs ahead of every control statement in the
            // batch.
            SaveGUIPagesTable(collection, db, page);

            //取得Issue欄位編號
            DataSet ControlDS_G = LoadFieldIDFromIssueColume(page.ProjectID);

            //取得Other欄位編號
            DataSet ControlDS_GO = LoadFieldIDFromGuIfield(page.ProjectID);

            //2.GUIPageControl
            foreach (GUIPageControlLogic item in page.ControlList)
            {
                // Selected with the FieldID the control has on entry, before any slot is assigned.
                // For a control with FieldID 0, this finds rows with FieldID 0, not rows for the
                // slot it is about to receive.
                DataRow[] rows2 = ControlDS_GO.Tables[0].Select("FieldID =" + item.FieldID);

                // Controls in the Unchanged or Detached state match no case and queue nothing.
                switch (item.RowState)
                {
                    case DataRowState.Added:
                        //不屬於可以下拉選項(沒有FieldItems的)
                        if (item.ControlType == (int)ControlType.Label || item.ControlType == (int)ControlType.TextEditor ||
                            item.ControlType == (int)ControlType.FieldSelect || item.ControlType == (int)ControlType.TextArea ||
                            item.ControlType == (int)ControlType.MultiSelect || item.ControlType == (int)ControlType.DateTimePicker ||
                            item.ControlType == (int)ControlType.CheckBox || item.ControlType == (int)ControlType.RadioButtonList ||
                            item.ControlType == (int)ControlType.CheckBoxList || item.ControlType == (int)ControlType.HyperLink)
                        {
                            //判斷是否有Issue欄位
                            if (item.FieldID == 0)
                            {
                                SelectFields field= new SelectFields();

                                // A new control without a field name cannot be given a slot, so
                                // the whole save stops with -2.
                                if (item.Fields.FieldName.ToString().Equals(""))
                                    return -2;

                                // Takes the next free slot for this page from the shared pool; the
                                // name argument does not affect which slot is chosen.
                                field = LoadFieldIDByFieldName(item.Fields.FieldName.ToString(), item.ProjectID, item.PageID, ControlDS_G);

                                if (field == null) return -2;  //判斷是否有指定欄位被取走
                                item.Fields.FieldID = field.FieldID;
                                item.Fields.FieldName = field.LabelName;

                                #region 非系統欄位
                                //判斷是否重覆
                                if (rows2.Length == 0 && item.Fields.FieldID != 0)
                                {
                                    // Adds a GUIFields row when none exists for the entry FieldID
                                    // and the slot is nonzero; otherwise the field is updated. For
                                    // example, a new control given slot 1305 adds a row when the
                                    // existing fields hold no FieldID 0.
                                    GUIFieldsAccess access2 = new GUIFieldsAccess();
                                    access2.AddRecord(db, item.Fields);
                                    collection.Add(access2);
                                }
                                else
                                {
                                    GUIFieldsAccess access2 = new GUIFieldsAccess();
                                    access2.UpdateRecord(db, item.Fields);
                                    collection.Add(access2);
                                }

                                #endregion

                                //FieldSelectItems
                                foreach (GUIFieldSelectItemLogic selectItem in item.Fields.FieldSelectItems)
                                {
                                    selectItem.FieldID = field.FieldID;  //reassign FieldID.
                                    // Unchanged items are filtered out here, so
                                    // SaveGUIFieldSelectItem never returns null into the
                                    // collection.
                                    if (selectItem.RowState != DataRowState.Unchanged)
                                        collection.Add(SaveGUIFieldSelectItem(db, selectItem));
                                }

                                item.FieldID = field.FieldID;   //save GUIPageControl's FieldID
                                // The control's ID is drawn only after its field has a slot. The
                                // GUIFields statement is queued before the GUIPageControl insert
                                // on this path.
                                item.ControlID = IDGenerator.GetID("GUIPageControl");
                                GUIPageControlAccess access = new GUIPageControlAccess();
                                access.AddRecord(db, item);
                                collection.Add(access);
                            }
                            else
                            {
                                // The control already names a field, so no slot is taken. Here the
                                // control insert is queued before the field add or update.
                                item.ControlID = IDGenerator.GetID("GUIPageControl");
                                GUIPageControlAccess access = new GUIPageControlAccess();
                                access.AddRecord(db, item);
                                collection.Add(access);

                                #region 非系統欄位
                                //判斷是否重覆
                                if (rows2.Length == 0 && item.FieldID != 0)
                                {
                                    GUIFieldsAccess access2 = new GUIFieldsAccess();
                                    access2.AddRecord(db, item.Fields);
                                    collection.Add(access2);
                                }
                                else
                                {
                                    GUIFieldsAccess access2 = new GUIFieldsAccess();
                                    access2.UpdateRecord(db, item.Fields);
                                    collection.Add(access2);
                                }

                                #endregion

                                //FieldSelectItems
                                foreach (GUIFieldSelectItemLogic selectItem in item.Fields.FieldSelectItems)
                                {
                                    if (selectItem.RowState != DataRowState.Unchanged)
                                        collection.Add(SaveGUIFieldSelectItem(db, selectItem));
                                }
                            }
                        }
                        else
                        {
                            // Covers control types outside the ten listed above. These always get
                            // a new control row, without slot assignment.
                            GUIPageControlAccess access = new GUIPageControlAccess();
                            item.ControlID = IDGenerator.GetID("GUIPageControl");
                            access.AddRecord(db, item);
                            collection.Add(access);

                            // A Button gets only its control row; it has no GUIFields row and no
                            // select items.
                            if (item.ControlType != (int)ControlType.Button)
                            {
                                #region  非系統欄位
                                //判斷是否有Issue欄位
                                if (rows2.Length == 0 && item.FieldID != 0)
                                {
                                    GUIFieldsAccess access2 = new GUIFieldsAccess();
                                    access2.AddRecord(db, item.Fields);
                                    collection.Add(access2);
                                }
                                else
                                {
                                    GUIFieldsAccess access2 = new GUIFieldsAccess();
                                    access2.UpdateRecord(db, item.Fields);
                                    collection.Add(access2);
                                }
                                #endregion
                                 
                                //FieldSelectItems
                                foreach (GUIFieldSelectItemLogic selectItem in item.Fields.FieldSelectItems)
                                {
                                    if (selectItem.RowState != DataRowState.Unchanged)
                                        collection.Add(SaveGUIFieldSelectItem(db, selectItem));
                                }
                            }

                        }
                        break;
 
                    case DataRowState.Modified:
                        // One access object serves every update path for this modified control.
                        GUIPageControlAccess access1 = new GUIPageControlAccess();
                        switch (item.ControlType)
                        {
                            //不屬於可下拉選項的。
                            case (int)ControlType.Label:
                            case (int)ControlType.TextEditor:
                            case (int)ControlType.FieldSelect:
                            case (int)ControlType.TextArea:
                            case (int)ControlType.MultiSelect:
                            case (int)ControlType.DateTimePicker:
                            case (int)ControlType.CheckBox:
                            case (int)ControlType.RadioButtonList:
                            case (int)ControlType.CheckBoxList:
                            case (int)ControlType.HyperLink:
                                //如果object沒有指定FieldID的。
                                if (item.FieldID == 0)
                                {
                                    SelectFields field = new SelectFields();
                                    // Same slot assignment as for added controls; a modified
                                    // control that still has FieldID 0 is given a slot now.
                                    field = LoadFieldIDByFieldName(item.Fields.LabelName, item.ProjectID, item.PageID, ControlDS_G);

                                    if (field == null) return -2;  //判斷是否有指定欄位被取走

                                    item.Fields.FieldID = field.FieldID;
                                    item.Fields.FieldName = field.LabelName;

                                    #region  非系統欄位
                                    //判斷是否有Issue欄位
                                    if (rows2.Length == 0 && item.Fields.FieldID != 0)
                                    {
                                        GUIFieldsAccess access2 = new GUIFieldsAccess();
                                        access2.AddRecord(db, item.Fields);
                                        collection.Add(access2);
                                    }
                                    else
                                    {
                                        GUIFieldsAccess access2 = new GUIFieldsAccess();
                                        access2.UpdateRecord(db, item.Fields);
                                        collection.Add(access2);
                                    }
                                    #endregion

                                    //FieldSelectItems
                                    foreach (GUIFieldSelectItemLogic selectItem in item.Fields.FieldSelectItems)
                                    {
                                        selectItem.FieldID = field.FieldID; //reassign FieldID.
                                        if (selectItem.RowState != DataRowState.Unchanged)
                                            collection.Add(SaveGUIFieldSelectItem(db, selectItem));
                                    }

                                    item.FieldID = field.FieldID;  //save GUIPageControl's FieldID
                                    // The control is updated only after its FieldID has been set
                                    // to the assigned slot.
                                    access1.UpdateRecord(db, item);
                                    collection.Add(access1);
                                }
                                else
                                {
                                    // When the control already has a row,
                                    // SaveFieldIDToGUIPageControl queues an update on the second
                                    // batch, which runs after the main batch.
                                    DataSet ControlDS = LoadFieldIDFromGUIPageControl(item.ProjectID, item.PageID, item.ControlID);
                                    if (ControlDS.Tables[0].Rows.Count > 0)
                                    {
                                        SaveFieldIDToGUIPageControl(ControlDS, item, db2, collection2);
                                    }
                                    access1.UpdateRecord(db, item);
                                    collection.Add(access1);

                                    #region  非系統欄位
                                    //判斷是否有Issue欄位
                                    if (rows2.Length == 0 && item.FieldID != 0)
                                    {
                                        GUIFieldsAccess access3 = new GUIFieldsAccess();
                                        access3.AddRecord(db, item.Fields);
                                        collection.Add(access3);
                                    }
                                    else
                                    {
                                        // Fields on custom pages (above 1000) use UpdateRecord,
                                        // and others use UpdateSystemRecord. For example, page
                                        // 1002 goes through UpdateRecord, while page 3 goes
                                        // through UpdateSystemRecord.
                                        if (item.PageID > 1000)
                                        {
                                            GUIFieldsAccess access3 = new GUIFieldsAccess();
                                            access3.UpdateRecord(db, item.Fields);
                                            collection.Add(access3);
                                        }
                                        else
                                        {
                                            GUIFieldsAccess access3 = new GUIFieldsAccess();
                                            access3.UpdateSystemRecord(db, item.Fields);
                                            collection.Add(access3);
                                        }
                                    }

                                    #endregion

                                    //FieldSelectItems
                                    foreach (GUIFieldSelectItemLogic selectItem in item.Fields.FieldSelectItems)
                                    {
                                        if (selectItem.RowState != DataRowState.Unchanged)
                                            collection.Add(SaveGUIFieldSelectItem(db, selectItem));
                                    }
                                }
                                break;
                            default:
                                // Modified controls of the other types follow the same path as a
                                // modified control with a FieldID, with no slot assignment.
                                DataSet ControlDS1 = LoadFieldIDFromGUIPageControl(item.ProjectID, item.PageID, item.ControlID);
                                if (ControlDS1.Tables[0].Rows.Count > 0)
                                {
                                    SaveFieldIDToGUIPageControl(ControlDS1, item, db2, collection2);
                                }
                                access1.UpdateRecord(db, item);
                                collection.Add(access1);
                               
                                // As with added controls, a Button updates only its control row.
                                if (item.ControlType != (int)ControlType.Button)
                                {

                                    #region  非系統欄位
                                    //判斷是否有Issue欄位
                                    if (rows2.Length == 0 && item.FieldID != 0)
                                    {
                                        GUIFieldsAccess access2 = new GUIFieldsAccess();
                                        access2.AddRecord(db, item.Fields);
                                        collection.Add(access2);
                                    }
                                    else
                                    {
                                        if (item.PageID > 1000)
                                        {
                                            GUIFieldsAccess access2 = new GUIFieldsAccess();
                                            access2.UpdateRecord(db, item.Fields);
                                            collection.Add(access2);
                                        }
                                        else
                                        {
                                            GUIFieldsAccess access2 = new GUIFieldsAccess();
                                            access2.UpdateSystemRecord(db, item.Fields);
                                            collection.Add(access2);
                                        }
                                    }
                                    #endregion

                                    //FieldSelectItems
                                    foreach (GUIFieldSelectItemLogic selectItem in item.Fields.FieldSelectItems)
                                    {
                                        if (selectItem.RowState != DataRowState.Unchanged)
                                            collection.Add(SaveGUIFieldSelectItem(db, selectItem));
                                    }
                                }

                                break;
                        }
                        break;
                    case DataRowState.Deleted:

                        GUIPageControlAccess gAccess = new GUIPageControlAccess();
                        // The field and its select items are deleted along with the control only
                        // when at most one control references the field. For example, a field
                        // shown on two pages gives a count of 2, so only this control row is
                        // removed. A lookup failure returns -1, which also takes the full-delete
                        // path.
                        if (SelectPageControlForFields(item.FieldID, item.ProjectID) <= 1)
                        {
                            gAccess.DeleteRecord(db, item.ProjectID, item.PageID, item.ControlID);
                            collection.Add(gAccess);

                            GUIFieldsAccess fAccess = new GUIFieldsAccess();
                            fAccess.DeleteFieldsByFieldID(db, item.ProjectID, item.FieldID);
                            collection.Add(fAccess);

                            GUIFieldSelectItemsAccess gfsAccess = new GUIFieldSelectItemsAccess();
                            gfsAccess.DeleteRecord(db, item.FieldID, item.ProjectID);
                            collection.Add(gfsAccess);
                        }
                        else
                        {
                            // The field is still used by other controls, so only this control's
                            // row is removed.
                            gAccess.DeleteRecord(db, item.ProjectID, item.PageID, item.ControlID);
                            collection.Add(gAccess);
                        }
                        break;
                 }
            }

            try
            {
                // The second batch runs only if the main batch completed. If the second batch
                // throws, the main batch has already run and 0 is still returned.
                collection.ExecuteNonQuery();  //更新
                collection2.ExecuteNonQuery();

                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Queues a single GUIPages update built from the whole page collection.
        /// </summary>
        private void SaveGUIPagesTable(BaseAccessCollection collection, DBAccess db, PageControlCollection page)
        {
            BaseAccess access = new GUIPagesAccess();
            ((GUIPagesAccess)access).UpdateRecord(db, page);
            collection.Add(access);
        }

        /// <summary>
        /// Returns the access prepared for the item's row state. Added items get a new ItemID
        /// first, and deletes are keyed by FieldID, ProjectID and ItemID. Returns null for any
        /// other state.
        /// </summary>
        private GUIFieldSelectItemsAccess SaveGUIFieldSelectItem(DBAccess db, GUIFieldSelectItemLogic item)
        {
            GUIFieldSelectItemsAccess access = new GUIFieldSelectItemsAccess();
            switch (item.RowState)
            {
                case DataRowState.Added:
                    item.ItemID = IDGenerator.GetID("GUIFieldSelectItems");
                    access.AddRecord(db, item);
                    return access;
                case DataRowState.Modified:
                    access.UpdateRecord(db, item);
                    return access;
                case DataRowState.Deleted:
                    access.DeleteRecord(db, item.FieldID, item.ProjectID, item.ItemID);
                    return access;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns the fieldCount value from the first GUIPageControl row, which SaveCustomPage
        /// treats as the number of controls that reference the field. Returns -1 when the DataSet
        /// is null, the table is missing, or any exception occurs.
        /// </summary>
        private int SelectPageControlForFields(int fieldid, int projectid)
        {
            // 避免刪除GUIPageControl時有多個field被參考而一起刪除
            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            GUIPageControlAccess gAccess = new GUIPageControlAccess();
            gAccess.SelectForFields(db, projectid, fieldid);
            collection.Add(gAccess);

            try
            {
                DataSet ds = collection.ExecuteDataSet();

                if (ds != null && ds.Tables.Contains("GUIPageControl"))
                {
                    // If the table is empty, this indexer throws, and the catch turns that into
                    // -1.
                    DataRow row = ds.Tables["GUIPageControl"].Rows[0];
                    return (int)row["fieldCount"];
                }
                else
                    return -1;

            }
            catch (Exception)
            {
                return -1;
            }
        }

        private void SavePAGEFIELDACCESSTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Replaces a role's field access as a whole: one delete for the project and role, then
            // one insert per row. The project and role are read from the first row only. The cache
            // is marked expired at queue time, before the batch is executed, so it is cleared even
            // if the save later fails. An empty table queues nothing.
            if (dt.Rows.Count > 0)
            {
                BaseAccess access = new GUIPagesAccess();

                int ProjectID = Convert.ToInt32(dt.Rows[0]["ProjectID"]);
                int RoleID = Convert.ToInt32(dt.Rows[0]["RoleID"]);
                ((GUIPagesAccess)access).DeleteRecordPAGEFIELDACCESS(db, ProjectID, RoleID);
                collection.Add(access);
                foreach (DataRow row in dt.Rows)
                {
                    access = new GUIPagesAccess();
                    ((GUIPagesAccess)access).AddRecordPAGEFIELDACCESS(db, row);
                    collection.Add(access);
                } 
                
                //清除cache
                CustomPagesCacheManager.SetPageFieldAccessExpired(ProjectID);
                
            }
        }

        /// <summary>
        /// Returns false when the DataSet has no "PAGEFIELDACCESS" table or when execution throws;
        /// otherwise returns true.
        /// </summary>
        public bool SavePageFieldAccess(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("PAGEFIELDACCESS"))
                SavePAGEFIELDACCESSTable(collection, db, ds.Tables["PAGEFIELDACCESS"]);
            else
                return false;

            try
            {
                collection.ExecuteNonQuery();  //更新
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Prepares copies of page controls, pages and fields from the template project to the new
        /// one, without executing them. Each access is appended to the caller's list only if no
        /// access of the same type is there yet. When one is, the new access is discarded and the
        /// existing one is kept.
        /// </summary>
        public void CopyCustomerPages(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess gpcAccess = new GUIPageControlAccess();
            ((GUIPageControlAccess)gpcAccess).CopyRecord(db, templateProjectID, newProjectID);
            // Calling CopyDescription after this method with the same list would add only its
            // GUIFieldSelectItemsAccess, because the other three types are already present.
            bool has = check(accessCollecion, gpcAccess);
            if (!has) accessCollecion.Add(gpcAccess);
            BaseAccess gpAccess = new GUIPagesAccess();
            ((GUIPagesAccess)gpAccess).CopyRecord(db, templateProjectID, newProjectID);
            has = check(accessCollecion, gpAccess);
            if (!has) accessCollecion.Add(gpAccess);
            BaseAccess gfAccess = new GUIFieldsAccess();
            ((GUIFieldsAccess)gfAccess).CopyRecord(db, templateProjectID, newProjectID);
            has = check(accessCollecion, gfAccess);
            if (!has) accessCollecion.Add(gfAccess);
        }

        /// <summary>
        /// Returns true when any element has exactly the same runtime type. Subclasses count as
        /// different types, because GetType is compared for equality.
        /// </summary>
        private bool check(List<BaseAccess> accessCollection, BaseAccess access)
        {
            foreach (BaseAccess tempAccess in accessCollection)
            {
                if (tempAccess.GetType() == access.GetType()) return true;
            }
            return false;
        }

        /// <summary>
        /// Same as CopyCustomerPages, plus a fourth copy for field select items. It is subject to
        /// the same rule of one access per type in the caller's list.
        /// </summary>
        public void CopyDescription(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();

            //GUIPageControlAccess
            BaseAccess gpcAccess = new GUIPageControlAccess();
            ((GUIPageControlAccess)gpcAccess).CopyRecord(db, templateProjectID, newProjectID);
            bool has = check(accessCollecion, gpcAccess);
            if(!has) accessCollecion.Add(gpcAccess);

            //GUIPagesAccess
            BaseAccess gpAccess = new GUIPagesAccess();
            ((GUIPagesAccess)gpAccess).CopyRecord(db, templateProjectID, newProjectID);
            has = check(accessCollecion, gpAccess);
            if (!has) accessCollecion.Add(gpAccess);

            //GUIFieldsAccess
            BaseAccess gfAccess = new GUIFieldsAccess();
            ((GUIFieldsAccess)gfAccess).CopyRecord(db, templateProjectID, newProjectID);
            has = check(accessCollecion, gfAccess);
            if (!has) accessCollecion.Add(gfAccess);

            //GUIFieldSelectItemsAccess
            BaseAccess gfsAccess = new GUIFieldSelectItemsAccess();
            ((GUIFieldSelectItemsAccess)gfsAccess).CopyRecord(db, templateProjectID, newProjectID);
            has = check(accessCollecion, gfsAccess);
            if (!has) accessCollecion.Add(gfsAccess);
        }

        /// <summary>
        /// Static, so it neither reads nor sets projectID. It loads pages and page controls for the
        /// project, both narrowed by customPageFlag, in one batch; exceptions propagate.
        /// </summary>
        public static DataSet GetPageControls(int projectID, bool customPageFlag)
        {
            BaseAccessCollection collection = new BaseAccessCollection();

            DBAccess db = DBAccess.CreateInstance();
            //GUIPagesAccess
            BaseAccess access = new GUIPagesAccess();
            ((GUIPagesAccess)access).SelectRecord(db, projectID, customPageFlag);
            collection.Add(access);

            //GUIPageControl
            access = new GUIPageControlAccess();
            ((GUIPageControlAccess)access).SelectRecord(db, projectID, customPageFlag);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        int fieldID = 0;
    }
}
