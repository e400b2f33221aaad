/*
 * Holds one select option of a GUI field: its project, field, item ID, integer value, display text
 * and validity flag. FillData loads these from a DataRow, and read/write properties expose them.
 * RowState travels with the values, but FillData leaves it as it was.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    public class GUIFieldSelectItemLogic : AdminBaseLogic
    {
        private int projectID = 0;
        private int fieldID = 0;
        private int itemID = 0;
        private int itemValue = 0;
        private string itemText = string.Empty;
        private bool isValid = false;
        /// <summary>
        /// Starts as Unchanged, and only the RowState setter changes it.
        /// </summary>
        private DataRowState rowState = DataRowState.Unchanged;

        public int ProjectID
        {
            get { return projectID; }
            set { projectID = value; }
        }

        public int FieldID
        {
            get { return fieldID; }
            set { fieldID = value; }
        }

        public int ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }

        public int ItemValue
        {
            get { return itemValue; }
            set { itemValue = value; }
        }

        public string ItemText
        {
            get { return itemText; }
            set { itemText = value; }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        public DataRowState RowState
        {
            get { return rowState; }
            set { rowState = value; }
        }

        public override void FillData(DataRow dr, DataSet ds)
        {
            // These direct casts need the four columns to hold non-null Int32 values; DBNull or
            // another numeric type throws InvalidCastException.
            projectID = (int)dr["ProjectID"];
            fieldID   = (int)dr["FieldID"];
            itemID    = (int)dr["ItemID"];
            itemValue = (int)dr["ItemValue"];
            itemText  = dr["ItemText"] == DBNull.Value ? "" : dr["ItemText"].ToString();
            // Any non-zero IsValid maps to true: 0 gives false, while 1 or -1 gives true.
            isValid   = (Convert.ToInt32(dr["IsValid"]) == 0 ? 0 : 1) == 1 ? true : false;
        }
    }
}
