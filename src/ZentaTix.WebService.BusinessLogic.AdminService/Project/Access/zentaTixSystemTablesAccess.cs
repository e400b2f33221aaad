/*
 * Builds the single parameterized INSERT that registers a table in zentaTixSystemTables, appending
 * to sqlCommand and replacing sqlParameters.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
public class zentaTixSystemTablesAccess :BaseAccess
{
    /// <summary>
    /// TableID is read from the row rather than generated, so the caller supplies the key together
    /// with the name and type.
    /// </summary>
    public  void  AddRecord(DBAccess access,DataRow dr)
    {
       sqlCommand.Append(" INSERT INTO zentaTixSystemTables (TableID,TableName,TypeID) VALUES (@TableID,@TableName,@TypeID) ");
          sqlParameters = new IDataParameter[3];
          sqlParameters[0] = access.GetParameter("@TableID", System.Data.DbType.Int32, dr["TableID"]);
          sqlParameters[1] = access.GetParameter("@TableName", System.Data.DbType.String, dr["TableName"]);
          sqlParameters[2] = access.GetParameter("@TypeID", System.Data.DbType.Int32, dr["TypeID"]);
    }
    protected override string TableName
    {
        get { return "zentaTixSystemTables";}
    }
}
}
