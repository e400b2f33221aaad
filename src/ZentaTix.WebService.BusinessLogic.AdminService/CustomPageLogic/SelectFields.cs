/*
 * Holds one selectable display field (id, label, column name, visibility, page type) and fills it
 * from a DataRow in one of two ways. FillData reads the LabelName and FieldName columns and sets
 * page type 0, while FillDataCustomer takes both names from the FieldName column and sets page
 * type 1. Both methods reset visibility to true, so any earlier setting is lost on refill.
 */
using System;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    public class SelectFields : AdminBaseLogic
    {
        private int fieldID = 0;
        private string labelName = string.Empty;
        private string fieldName = string.Empty;
        private bool isVisable = true;
        /// <summary>
        /// Set to 0 by FillData and 1 by FillDataCustomer; the setter accepts any other value.
        /// </summary>
        private int pageType = 0;  //// 属于页面类型

        // 是否显示
        public bool IsVisable
        {
            get { return this.isVisable; }
            set { this.isVisable = value; }
        }

        public int FieldID
        {
            get { return this.fieldID; }
            set { this.fieldID = value; }
        }

        public string LabelName
        {
            get { return this.labelName; }
            set { this.labelName = value; }
        }

        public int PageType
        {
            get { return this.pageType; }
            set { this.pageType = value; }
        }

        public string FieldName
        {
            get { return this.fieldName; }
            set { this.fieldName = value; }
        }

        public override void FillData(DataRow dr, DataSet ds)
        {
            // This is read outside the try block, so a DBNull or non-int FieldID throws to the
            // caller before any name is changed.
            this.fieldID = (int)dr["FieldID"];
            try
            {
                // DBNull becomes an empty string; an exception in these reads is caught and leaves
                // the remaining name fields as they were.
                this.labelName = dr["LabelName"] == DBNull.Value ? string.Empty : dr["LabelName"].ToString();
                this.fieldName = dr["FieldName"] == DBNull.Value ? string.Empty : dr["FieldName"].ToString();
            }
            catch
            {
            }

            this.isVisable = true;
            this.PageType = 0;
        }

        // 获取要在客户列表中显示的数据
        public void FillDataCustomer(DataRow dr, DataSet ds)
        {
            this.fieldID = (int)dr["FieldID"];
            try
            {
                // The LabelName column is not read here, so the label always equals the column
                // name.
                this.labelName = dr["FieldName"] == DBNull.Value ? string.Empty : dr["FieldName"].ToString();
                this.fieldName = dr["FieldName"] == DBNull.Value ? string.Empty : dr["FieldName"].ToString();
            }
            catch
            {
            }

            this.isVisable = true;
            this.PageType = 1;  //// 属于页面类型 客户列表
        }  
    }
}
