/*
 * A plain holder that pairs a property name with its graph table and a set of tables keyed by
 * integer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CacheInfo
    {
        private string name = String.Empty;
        /// <summary>
        /// 属性名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Has no initializer, so it stays null until set.
        /// </summary>
        private DataTable graphDt;
        /// <summary>
        /// 该属性名对应的图形
        /// </summary>
        public DataTable GraphDt
        {
            get { return graphDt; }
            set { graphDt = value; }
        }

        /// <summary>
        /// Starts as an empty dictionary rather than null, so entries can be added at once; the
        /// setter can replace it with any dictionary, including null.
        /// </summary>
        private Dictionary<int, DataTable> tableDt = new Dictionary<int, DataTable>();
        /// <summary>
        /// 表格
        /// </summary>
        public Dictionary<int, DataTable> TableDt
        {
            get { return tableDt; }
            set { tableDt = value; }
        }
    }

}
