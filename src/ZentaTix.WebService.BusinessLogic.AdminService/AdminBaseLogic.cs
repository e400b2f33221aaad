/*
 * Abstract base for admin logic objects that fill their own state from a DataRow and its DataSet.
 * Subclasses must implement FillData and may override Execute.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using System.Data;
using System.Data.Common;
using System.Xml.XPath;
using System.Transactions;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    public abstract class AdminBaseLogic
    {
        /// <summary>
        /// 使用数据填充当前对象.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="ds"></param>
        public abstract void FillData(DataRow dr, DataSet ds);
        /// <summary>
        /// Returns 0 unless a subclass overrides it.
        /// </summary>
        public virtual int Execute()
        {
            return 0;
        }
    }
}
