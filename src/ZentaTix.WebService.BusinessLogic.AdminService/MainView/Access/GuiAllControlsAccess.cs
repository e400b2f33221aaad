/*
 * Builds a query for the FieldID values of one project's GUIPageControl rows, limited to pageid
 * above 5. It fills the inherited sqlCommand and sqlParameters without running the query.
 */
using System;

using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    public class GuiAllControlsAccess : BaseAccess
    {
        #region SELECT RECORD

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select FieldID from GUIPageControl");
            // The comparison is strict, so pageid 6 is included and 5 is not.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and pageid >5 ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        #endregion

        protected override string TableName
        {
            get { return "GUIAllControls"; }
        }
    }
}
