using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.ClientAccess.Knowledge.Access
{
    /// <summary>
    /// The knowledge items of a project.
    /// </summary>
    public class KnowledgeItemAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "KnowledgeItem"; }
        }

        /// <summary>
        /// Copies every item of the template project into the new project.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO KnowledgeItem (ProjectID,ItemID,FolderID,ItemTitle,ItemContent) ");
            sqlCommand.Append("SELECT @newProjectID,ItemID,FolderID,ItemTitle,ItemContent FROM KnowledgeItem WHERE ProjectID = @templateProjectID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
    }

    /// <summary>
    /// The earlier versions of the knowledge items of a project.
    /// </summary>
    public class KnowledgeItemHistoryAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "KnowledgeItemHistory"; }
        }

        /// <summary>
        /// Copies the item history of the template project into the new project.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO KnowledgeItemHistory (ProjectID,ItemID,HistoryID,ItemTitle,ItemContent) ");
            sqlCommand.Append("SELECT @newProjectID,ItemID,HistoryID,ItemTitle,ItemContent FROM KnowledgeItemHistory WHERE ProjectID = @templateProjectID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
    }
}
