using System;
using System.Configuration;

namespace ZentaTix.Windows.Framework.DataAccess
{
    /// <summary>
    /// Kinds of database server; the access classes bind some values differently per kind.
    /// </summary>
    public enum DBType
    {
        SQLSERVER,
        MSACCESS,
        MYSQL,
        ORACLE
    }

    /// <summary>
    /// The kind of database in use, from the "DBType" setting (SQLSERVER when it is not set).
    /// </summary>
    public static class DBTypeAccess
    {
        public static DBType DBType
        {
            get
            {
                string value = ConfigurationManager.AppSettings["DBType"];
                if (value == null)
                {
                    KeyValueConfigurationElement own = DBAccess.OwnConfiguration.AppSettings.Settings["DBType"];
                    value = own == null ? null : own.Value;
                }
                return value == null ? DBType.SQLSERVER : (DBType)Enum.Parse(typeof(DBType), value, true);
            }
        }
    }
}
