/*
 * Builds SQL for the PrivilegeItems table. One method reads the ID and text of every item, and the
 * other inserts one item from a DataRow. The text goes to the inherited sqlCommand and is run by
 * other code. ZentaTixRolesAccess.AddRecord reads this table to give a new role one RolePrivileges
 * row per item.
 */
using System;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;


namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    class PrivilegeItemsAccess : BaseAccess
    {

        #region SQL
        /// <summary>
        /// Description is not selected, so rows read here lack the column that AddRecord writes.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("select PrivilegeItemID,PrivilegeItemText from PrivilegeItems");
        }
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(" INSERT INTO PrivilegeItems(PrivilegeItemID,PrivilegeItemText,Description) ");
            sqlCommand.Append(" VALUES(@PrivilegeItemID,@PrivilegeItemText,@Description) ");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("PrivilegeItemID", DbType.Int32, dr["PrivilegeItemID"]);
            sqlParameters[1] = access.GetParameter("PrivilegeItemText", DbType.String, dr["PrivilegeItemText"]);
            sqlParameters[2] = access.GetParameter("Description", DbType.String, dr["Description"]);
        }




        #endregion



        #region Overrides
        protected override string TableName
        {
            get
            {
                return "PrivilegeItems";
            }
        }
        #endregion

    }
}
