/*
 * Builds insert and delete statements for the Sample table through the inherited sqlCommand and
 * sqlParameters.
 */
using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sample.Access
{
	/// <summary>
	/// SampleAccess 的摘要描述。
	/// </summary>
	public class SampleAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		public SampleAccess()
		{
		}

		public void AddRecord(DBAccess access, string name)
		{
			sqlCommand.Append(" INSERT INTO Sample (SampleID, SampleName)");
			sqlCommand.Append(" VALUES (@SampleID, @SampleName)");					
			
			sqlParameters = new IDataParameter[2];
			// The new SampleID is obtained from IDGenerator while the command is being built, not
			// when it runs.
			sqlParameters[0] = access.GetParameter("@SampleID", DbType.Int32, IDGenerator.GetID("sample"));
			sqlParameters[1] = access.GetParameter("@SampleName", DbType.String, name);
		}
		public static SampleAccess DeleteRecord(DBAccess access)
		{
			SampleAccess sa = new SampleAccess();
			// With no WHERE clause the statement removes every row in Sample, so it takes no
			// parameters and gets an empty array.
			sa.sqlCommand.Append(" DELETE FROM Sample");

			sa.sqlParameters = new IDataParameter[0];
			return sa;
		}
		protected override string TableName
		{
			get
			{
				return "Sample";
			}
		}	
	}
}
