/*
 * Builds small lookup tables of ID and name pairs for user types, currencies and hedge types. Each
 * call returns a new DataTable, so callers can bind or change it without affecting other callers.
 */
using System.Data;
using LuaFrameWork;

namespace RaltaVo.Common
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    public class ListDataHandler
    {
        /// <summary>
        /// Both columns are untyped, so the IDs are stored as text. The FengHuo and PM versions get
        /// only IDs 3 and 5. Every other version gets IDs 1 to 5, so IDs 3 and 5 appear in both
        /// sets under different names.
        /// </summary>
        public static DataTable GetUserTypeInfo()
        {
            DataTable userTypeTable = new DataTable();
            userTypeTable.Columns.Add("UserTypeID");
            userTypeTable.Columns.Add("UserTypeName");

            if (CommonClass.CurrentVersion == QuaveTro.FengHuo || CommonClass.CurrentVersion == QuaveTro.PM)
            {
                userTypeTable.Rows.Add("3", "客户端");
                userTypeTable.Rows.Add("5", "管理端");
            }
            else
            {
                userTypeTable.Rows.Add("1", "销售员");
                userTypeTable.Rows.Add("2", "销售交易员");
                userTypeTable.Rows.Add("3", "交易员");
                userTypeTable.Rows.Add("4", "子管理员");
                userTypeTable.Rows.Add("5", "管理员");
            }
            return userTypeTable;
        }
        public static DataTable GetCurrencyTypeInfo()
        {
            DataTable currencyTypeTable = new DataTable
            {
                Columns = { "CurrencyTypeID", "CurrencyTypeName" },
                Rows = { 
                 new object[] { "RMB", "人民币" }, 
                new object[] { "USD", "美元" }, 
                new object[] { "HKY", "港币" },
                 new object[] { "EUR", "欧元" },
                new object[] { "GBP", "英磅" },
                new object[] { "JPY", "日元" }
                }
            };
            return currencyTypeTable;
        }

        public static DataTable GetHedgeTypeInfo()
        {
            // Columns added by name default to the string type, so the 0 and 1 values here end up
            // stored as text like the other tables' IDs.
            DataTable dataTable = new DataTable
            {
                Columns = { "HedgeTypeID", "HedgeTypeName" },
                Rows = { 
                        new object[] { 0, "投机" }, 
                        new object[] { 1, "保值" }
                }
            };
            return dataTable;
        }
    }
}
