/*
 * Stages an INSERT of one KeyName and CurrentID pair into the IDGenerator table. AddRecord appends
 * the statement to the inherited sqlCommand and pairs it with a new parameter array, and running
 * the command is left to the caller.
 */
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
    /// <summary>
    /// Scaffold template for MS Sql 2000
    /// </summary>
    public class IDGeneratorAccess : BaseAccess
    {
        #region Generated on Monday, December 27, 2004 at 20:27:02

		/// <summary>
		/// Both values are read straight from the DataRow, so the row must have KeyName and
		/// CurrentID columns or the indexer throws.
		/// </summary>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append(@" INSERT INTO IDGenerator(KeyName,CurrentID) VALUES(@KeyName,@CurrentID) ");

			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@KeyName", DbType.String, dr["KeyName"]);
			sqlParameters[1] = access.GetParameter("@CurrentID", DbType.Int32, dr["CurrentID"]);
		}
		protected override string TableName
		{
			get
			{
				return "IDGenerator";
			}
		}
        #endregion
    }
}
