using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    /// <summary>
    /// IssueColumnsAccess
    /// </summary>
    public class IssueColumnsAccess : BaseAccess
    {
        /// <summary>
        /// Builds SQL over IssueColumns.
        /// </summary>
        protected override string TableName
        {
            get { return "IssueColumns"; }
        }

        /// <summary>
        /// select the custom issue columns
        /// </summary>
        /// <returns></returns>
        public void SelectRecord(DBAccess access, int projectid)
        {
            
            // Only field IDs above 100 are returned, i.e. the custom columns; projectid does not
            // filter.
            sqlCommand.Append(" select FieldID ,ColumnName as FieldName from IssueColumns where FieldID >100 ");
        }
    }

    /// <summary>
    /// GuiTableFieldType
    /// </summary>
    public class GuiTableFieldType : BaseAccess
    {
        /// <summary>
        /// Reads column metadata for the dbo.Issue table.
        /// </summary>
        protected override string TableName
        {
            get { return "GuiTableFieldType"; }
        }

        /// <summary>
        /// select the column names and types of the issue table
        /// </summary>
        /// <param name="access"></param>
        /// <param name="tablename"></param>
        public void SelectRecord(DBAccess access, string tablename)
        {
            // The table is fixed to dbo.Issue in the text.
            sqlCommand.Append("select name,xtype from syscolumns where id = object_id(N'dbo.Issue')");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@Tablename", DbType.String, tablename);
        }
    }
}
