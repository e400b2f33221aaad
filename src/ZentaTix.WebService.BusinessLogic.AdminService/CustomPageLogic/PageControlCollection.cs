/*
 * Builds an in-memory model of one custom page from a DataSet whose tables are looked up by name:
 * the page's header values, its controls, its selectable fields, the field IDs of all controls and
 * field type details. FillData is the only method that populates the object. Each named table is
 * optional, and a missing one leaves the matching fields or lists at their defaults. The page type
 * read from GUIPages decides whether fields come from IssueColumns or from GUIFields, so the
 * header is read before the fields. The lists are only appended to and never cleared, so a second
 * FillData call on the same instance adds controls, label fields, control IDs and field types
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;
namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    public class PageControlCollection:AdminBaseLogic
    {
        /// <summary>
        /// Set only from the GUIPages row in FillData or through ProjectID.
        /// </summary>
        int projectID;
        /// <summary>
        /// 定制页ID
        /// </summary>
        int pageID;
        /// <summary>
        /// 定制页类型
        /// </summary>
        int pageType = 0;
        /// <summary>
        /// 定制页Tab的名称
        /// </summary>
        string tabText = string.Empty;

        /// <summary>
        /// 定制页的备注
        /// </summary>
        string notes;

        /// <summary>
        /// 定制页的位置
        /// </summary>
        int tabOrder = 0;
       
        /// <summary>
        /// 定制页的可见性
        /// </summary>
        bool isVisible = false;

        /// <summary>
        /// 定制页的长度
        /// </summary>
        int pageWidth = 0;

        /// <summary>
        /// 定制页的宽度
        /// </summary>
        int pageHeight = 0;

        /// <summary>
        /// 定制页控件列表
        /// </summary>
        List<GUIPageControlLogic> controlList = new List<GUIPageControlLogic>();

        /// <summary>
        /// 定制页字符串数据类型列表
        /// </summary>
        List<SelectFields> labelNameList = new List<SelectFields>();

        /// <summary>
        /// 定制页顾客字段列表
        /// </summary>
        List<string> customerFields=new List<string>();

        /// <summary>
        /// 定制也所有字段列表
        /// </summary>
        List<FieldsList> fieldList = new List<FieldsList>();

        /// <summary>
        /// 定制页面的所有控件
        /// </summary>
        List<int> allGuiControls = new List<int>();

        /// <summary>
        /// 新增项目页面中对象属性
        /// </summary>
        List<FieldTypeLogic> tableFieldType = new List<FieldTypeLogic>();
        /// <summary>
        /// Scratch holder that FillData reassigns for each GuiTableFieldType row. Afterwards it
        /// still points at the last entry added to TableFieldType.
        /// </summary>
        FieldTypeLogic temp = null;

        /// <summary>
        /// Filled from GuiTableFieldType. The setter replaces the list object, and FillData appends
        /// through this property, so later rows go to the replacement list.
        /// </summary>
        public List<FieldTypeLogic> TableFieldType
        {
            get { return tableFieldType; }
            set { tableFieldType = value; }
        }

        /// <summary>
        /// Holds the FieldID of every GUIAllControls row in table order, with duplicates kept.
        /// </summary>
        public List<int> AllGuiControls
        {
            get { return allGuiControls; }
            set { allGuiControls = value; }
        }

        /// <summary>
        /// 定制页项目ID
        /// </summary>
        public int ProjectID
        {
            get { return projectID; }
            set { projectID = value; }
        }

        /// <summary>
        /// 定制页的ID
        /// </summary>
        public int PageID
        {
            get { return pageID; }
            set { pageID = value; }
        }

        /// <summary>
        /// 定制页的可见性
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        /// <summary>
        /// 定制页的位置
        /// </summary>
        public int TabOrder
        {
            get { return tabOrder; }
            set { tabOrder = value; }
        }

        /// <summary>
        /// 定制页类型
        /// </summary>
        public int PageType
        {
            get { return pageType; }
            set { pageType = value; }
        }

        /// <summary>
        /// 定制页的Tab名称
        /// </summary>
        public string TabText
        {
            get { return tabText; }
            set { tabText = value; }
        }

        /// <summary>
        /// 定制页的备注
        /// </summary>
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// 定制页的宽度
        /// </summary>
        public int PageWidth
        {
            get { return pageWidth; }
            set { pageWidth = value; }
        }

        /// <summary>
        /// 定制页的长度
        /// </summary>
        public int PageHeight
        {
            get { return pageHeight; }
            set { pageHeight = value; }
        }

        /// <summary>
        /// 定制页控件列表
        /// </summary>
        public List<GUIPageControlLogic> ControlList
        {
            get { return controlList; }
            set { controlList = value; }
        }

        /// <summary>
        /// 定制页的字符串数据类型列表
        /// </summary>
        public List<SelectFields> LabelNameList
        {
            get { return labelNameList; }
            set { labelNameList = value; }
        }

        /// <summary>
        /// 定制页的所有字段的列表
        /// </summary>
        public List<FieldsList> FieldList
        {
            get { return fieldList; }
            set { fieldList = value; }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="ds"></param>
        public override void FillData(DataRow dr, DataSet ds)
        {
            //填充issue的相关信息
            if (ds.Tables.Contains("GUIPages"))
            {
                // Only the first GUIPages row is used and any further rows are ignored. An empty
                // table leaves all header fields at their current values.
                DataRow temp = null;
                if (ds.Tables["GUIPages"].Rows.Count > 0)
                {
                    temp = ds.Tables["GUIPages"].Rows[0];
                }
                // The header fields are read only when a row exists, so pageType stays 0 without
                // one and the GUIFields branch below is taken.
                if (temp != null)
                {
                    // Direct casts need non-null Int32 columns, and DBNull or another numeric type
                    // throws InvalidCastException. pageType and IsVisible go through
                    // Convert.ToInt32, which accepts other numeric types. notes is the only column
                    // that maps DBNull, to an empty string.
                    projectID = (int)temp["projectID"];
                    pageID = (int)temp["pageID"];
                    tabText = temp["TabText"].ToString();
                    pageType = Convert.ToInt32(temp["pageType"]);
                    notes = temp["notes"] == DBNull.Value ? "" : temp["notes"].ToString();
                    tabOrder = (int)temp["tabOrder"];
                    // Any nonzero value counts as visible. For example, 2 gives true and 0 gives
                    // false.
                    isVisible = Convert.ToInt32(temp["IsVisible"]) == 0 ? false : true;
                    pageWidth = (int)temp["pageWidth"];
                    pageHeight = (int)temp["pageHeight"];
                }
            }
            // Controls are loaded whether or not GUIPages was present.
            if (ds.Tables.Contains("GUIPageControl"))
            {
                // A new GUIPageControlLogic is built for each row and is also handed the whole
                // DataSet.
                foreach (DataRow row in ds.Tables["GUIPageControl"].Rows)
                {
                    GUIPageControlLogic control = new GUIPageControlLogic();
                    control.FillData(row, ds);
                    this.controlList.Add(control);
                }
            }
            //填写Issue新定制页要显示的字段
            if (pageType == 1)
            {
                // A page of type 1 takes its fields from IssueColumns, and every other type,
                // including the default 0, takes them from GUIFields.
                if (ds.Tables.Contains("IssueColumns"))
                {
                    foreach (DataRow row in ds.Tables["IssueColumns"].Rows)
                    {
                        SelectFields fields = new SelectFields();
                        // This branch uses FillDataCustomer rather than FillData, and passes no
                        // DataSet.
                        fields.FillDataCustomer(row, null);
                        // Only fields whose FieldID is above 48 are kept. For example, FieldID 48
                        // is dropped and 49 is added.
                        if (fields.FieldID > 48)
                        {
                            labelNameList.Add(fields);
                            FieldsList field = new FieldsList();
                            field.FieldsName = fields.FieldName;
                            field.FieldID = fields.FieldID;
                            // labelNameList gets every kept field, while fieldList skips entries
                            // that List.Contains reports as present. Because a new FieldsList is
                            // built each time, this skips duplicates only if FieldsList overrides
                            // Equals.
                            if (!fieldList.Contains(field))
                            {
                                fieldList.Add(field);
                            }
                        }
                    }
                }
            }
            else
            {
                // Unlike the IssueColumns branch, no FieldID filter applies here, so every
                // GUIFields row is added to labelNameList.
                if (ds.Tables.Contains("GUIFields"))
                {
                    foreach (DataRow row in ds.Tables["GUIFields"].Rows)
                    {
                        SelectFields fields = new SelectFields();
                        fields.FillData(row, null);
                        labelNameList.Add(fields);
                        FieldsList field = new FieldsList();
                        field.FieldsName = fields.FieldName;
                        field.FieldID = fields.FieldID;
                        if (!fieldList.Contains(field))
                        {
                            fieldList.Add(field);
                        }
                    }
                }

            }
            //填充所有相关控件属性
            if (ds.Tables.Contains("GUIAllControls"))
            {
                foreach (DataRow row in ds.Tables["GUIAllControls"].Rows)
                {
                    // The cast requires FieldID to be a non-null Int32.
                    allGuiControls.Add((int)row["FieldID"]);
                }
            }
            //填充新增项目页面中所有字段类型属性
            if (ds.Tables.Contains("GuiTableFieldType"))
            {
                foreach (DataRow row in ds.Tables["GuiTableFieldType"].Rows)
                {
                    // A fresh instance is created for each row, so reusing the temp field does not
                    // overwrite entries already in the list.
                    temp = new FieldTypeLogic();
                    temp.Name = Convert.ToString(row["name"]);
                    temp.Xtype = Convert.ToInt32(row["xtype"]);
                    TableFieldType.Add(temp);
                }
            }
        }
      
    }
}
