/*
 * Builds the SQL that lists every FullTextSearchSettings row and that updates one setting's Value
 * and Type, keyed by its Name. The statements are appended to sqlCommand and sqlParameters and are
 * not run here.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.FullTextSearchSetting.Access
{
    /// <summary>
    /// Holds no state of its own; everything goes through the inherited sqlCommand and
    /// sqlParameters.
    /// </summary>
    public class FullTextSearchSettingsAccess : BaseAccess
    {
        /// <summary>
        /// 全文检索设置数据库查询，不用条件和参数
        /// </summary>
        /// <param name="access"></param>
        public void SelectRecord(DBAccess access)
        {
            // Takes no filter, so sqlParameters is left unassigned.
            sqlCommand.Append("select * from FullTextSearchSettings ");
        }

        /// <summary>
        /// 更新FullTextSearchSettings表
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Name is the lookup key and is never changed. Value and Type are overwritten for the
            // row with that Name, and a Name with no row updates nothing.
            sqlCommand.Append("UPDATE FullTextSearchSettings SET Value = @Value,Type = @Type ");
            sqlCommand.Append(" WHERE Name = @Name");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@Name", DbType.String, dr["Name"]);
            sqlParameters[1] = access.GetParameter("@Value", DbType.String, dr["Value"]);
            // The explicit (System.Int32) cast unboxes Type, so a DBNull or any boxed type other
            // than Int32 throws InvalidCastException here rather than in the database.
            sqlParameters[2] = access.GetParameter("@Type", DbType.Int32, (System.Int32)dr["Type"]);
        }

        #region 内部数据

        protected override string TableName
        {
            get { return "FullTextSearchSettings"; }
        }
        #endregion
    }
}
