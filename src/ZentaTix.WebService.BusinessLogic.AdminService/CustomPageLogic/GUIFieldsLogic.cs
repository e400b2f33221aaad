/*
 * Represents one custom GUI field definition read from the database. FillData copies a field row
 * into private fields and turns DBNull into an empty string or false. When the supplied DataSet
 * has a GUIFieldSelectItems table, it then builds one GUIFieldSelectItemLogic for each row whose
 * FieldID matches and appends it to FieldSelectItems. The public properties only read and write
 * those fields. RowState keeps its Unchanged default because FillData never sets it.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    public class GUIFieldsLogic : AdminBaseLogic
    {
        /// <summary>
        /// 工程編號
        /// </summary>
        public int ProjectID
        {
            get { return projectID; }
            set { projectID = value; }
        }
        /// <summary>
        /// 欄位編號
        /// </summary>
        public int FieldID
        {
            get { return fieldID; }
            set { fieldID = value; }
        }
        /// <summary>
        /// 來源表格名稱
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }
        /// <summary>
        /// 顯示名稱
        /// </summary>
        public string LabelName
        {
            get { return labelName; }
            set { labelName = value; }
        }
        /// <summary>
        /// 欄位名稱(資料庫)
        /// </summary>
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
        /// <summary>
        /// GUI顯示方式
        ///   1：文字
        ///   2：數值
        ///   3：小時
        /// </summary>
        public int FieldType
        {
            get { return fieldType; }
            set { fieldType = value; }
        }
        /// <summary>
        /// 有沒有下拉選單
        /// </summary>
        public bool FieldHasSelectItem
        {
            get { return fieldHasSelectItem; }
            set { fieldHasSelectItem = value; }
        }
        /// <summary>
        /// 下拉方式
        ///   1：固定選項
        ///   2：指定資料表
        /// </summary>
        public int FieldSelectItemType
        {
            get { return fieldSelectItemType; }
            set { fieldSelectItemType = value; }
        }
        /// <summary>
        /// 欄位預設值
        /// </summary>
        public string FieldDefaultValue
        {
            get { return fieldDefaultValue; }
            set { fieldDefaultValue = value; }
        }
        /// <summary>
        /// 系統欄位
        /// </summary>
        public bool IsSystemField
        {
            get { return isSystemField; }
            set { isSystemField = value; }
        }
        /// <summary>
        /// 下拉選單內容
        /// </summary>
        public List<GUIFieldSelectItemLogic> FieldSelectItems
        {
            get { return fieldSelectItems; }
            set { fieldSelectItems = value; }
        }
        /// <summary>
        /// DataRow state
        /// </summary>
        public DataRowState RowState
        {
            get { return rowState; }
            set { rowState = value; }
        }

        /// <summary>
        /// ProjectID and FieldID are unboxed with a direct (int) cast, so a DBNull or a non-Int32
        /// value in either column throws InvalidCastException before anything else is filled. For
        /// FieldType, FieldHasSelectItem and FieldSelectItemType, a DBNull leaves the field at its
        /// prior value, which is 0 or false on a fresh instance.
        /// </summary>
        public override void FillData(DataRow dr, DataSet ds)
        {
            projectID = (int)dr["ProjectID"];
            fieldID = (int)dr["FieldID"];

            if (dr["FieldType"] != System.DBNull.Value)
                fieldType = Convert.ToInt32(dr["FieldType"]);

            if (dr["FieldHasSelectItem"] != System.DBNull.Value)
                fieldHasSelectItem = ((int)dr["FieldHasSelectItem"] == 0 ? false : true);

            if (dr["FieldSelectItemType"] != System.DBNull.Value)
                fieldSelectItemType = Convert.ToInt32(dr["FieldSelectItemType"]);

            fieldDefaultValue = dr["FieldDefaultValue"] == System.DBNull.Value ? "" : dr["FieldDefaultValue"].ToString();

            if (dr["IsSystemField"] == System.DBNull.Value)
            {
                isSystemField = false;
            }
            else
            {
                // Convert.ToInt32 accepts any convertible type here, such as a byte, a long or the
                // string "1", and every nonzero result becomes true.
                isSystemField = (Convert.ToInt32(dr["IsSystemField"]) == 0 ? false : true);
            }
            // 如果 IsSystemField yes or no 在本機端不能用 字串來設定驗證 只好改成 int 型別

            tableName = dr["TableName"] == System.DBNull.Value ? "" : dr["TableName"].ToString();
            labelName = dr["LabelName"] == System.DBNull.Value ? "" : dr["LabelName"].ToString();
            fieldName = dr["FieldName"] == System.DBNull.Value ? "" : dr["FieldName"].ToString();
            if (ds != null && ds.Tables.Contains("GUIFieldSelectItems"))
            {
                // The filter is built from fieldID, so fieldID must already be set above; for
                // fieldID 7 it reads "FieldID = 7", and when no row matches the list stays as it
                // was.
                DataRow[] drSelectItem = ds.Tables["GUIFieldSelectItems"].Select("FieldID = " + fieldID);

                for (int i = 0; i < drSelectItem.Length; i++)
                {
                    GUIFieldSelectItemLogic logic = new GUIFieldSelectItemLogic();
                    logic.FillData(drSelectItem[i], ds);
                    // The list is only appended to and never cleared here, so a second FillData
                    // call on the same instance adds the matching items again.
                    fieldSelectItems.Add(logic);
                }
            }
        }

        #region -- private members --
        private int projectID = 0;
        private int fieldID = 0;
        private string tableName = string.Empty;
        private string labelName = string.Empty;
        private string fieldName = string.Empty;
        private int fieldType = 0;
        private bool fieldHasSelectItem = false;
        private int fieldSelectItemType = 0;
        private string fieldDefaultValue = string.Empty;
        private bool isSystemField = false;
        /// <summary>
        /// The list is created at construction so FillData can call Add without a null check; if
        /// null is assigned through FieldSelectItems, a later FillData that finds select items
        /// throws.
        /// </summary>
        private List<GUIFieldSelectItemLogic> fieldSelectItems = new List<GUIFieldSelectItemLogic>();
        private DataRowState rowState = DataRowState.Unchanged;
        #endregion
    }
}
