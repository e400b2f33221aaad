/*
 * Builds select, insert, update and delete SQL for the SalesPaymentTerms table, whose rows are
 * found by BaseProjectID and PaymentTermID. Each method appends text to the inherited sqlCommand
 * and fills sqlParameters with typed values taken from an argument or a DataRow's columns. The
 * class is internal, so only its own assembly can use it.
 */
using System;
using System.Data;
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	internal class SalesPaymentTermsAccess: BaseAccess
	{
		protected override string TableName
		{
			get
			{
				return "SalesPaymentTerms";
			}
		}
		/// <summary>
		/// Reads eleven named columns for one base project. The write methods below handle only
		/// seven of them, so they do not touch PaymentTermType or the month-day columns.
		/// </summary>
		public void SelectRecordSalesPaymentTerms(DBAccess access, int baseProjectID)
		{
			//Remark: Call this with minimal parameters. Clientaccess handles the server side
			sqlCommand.Append("SELECT BaseProjectID,PaymentTermID,PaymentTermName,PaymentTermType,IfTermActive,NetDueInDays,DiscountPercent,DiscountIfPaidWithinDays,NetDueMonthDay,NetDueDays4NextMonth,DiscountIfPaidOnMonthDay FROM SalesPaymentTerms Where BaseProjectID=@BaseProjectID");

			sqlParameters = new IDataParameter[1];
			// This call uses the GetParameter overload without a DbType, unlike every other call
			// in the file.
			sqlParameters[0] = access.GetParameter("@BaseProjectID", baseProjectID);
		}

		public void AddRecordSalesPaymentTerms(DBAccess access, DataRow dr)
		{
			//Remark: Call this with minimal parameters. Clientaccess handles the server side
			sqlCommand.Append("INSERT INTO SalesPaymentTerms(BaseProjectID,PaymentTermID,PaymentTermName,IfTermActive,NetDueInDays,DiscountPercent,DiscountIfPaidWithinDays)");
			sqlCommand.Append(" VALUES (@BaseProjectID,@PaymentTermID,@PaymentTermName,@IfTermActive,@NetDueInDays,@DiscountPercent,@DiscountIfPaidWithinDays)");

			// Seven parameters, in the same order as the INSERT's column list.
			sqlParameters = new IDataParameter[7];
			sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
			sqlParameters[1] = access.GetParameter("@PaymentTermID", DbType.Int32, dr["PaymentTermID"]);
			sqlParameters[2] = access.GetParameter("@PaymentTermName", DbType.String, dr["PaymentTermName"]);
			sqlParameters[3] = access.GetParameter("@IfTermActive", DbType.Int32, dr["IfTermActive"]);
			sqlParameters[4] = access.GetParameter("@NetDueInDays", DbType.Int32, dr["NetDueInDays"]);
			// DiscountPercent is the only Double parameter; every other numeric value is Int32.
			sqlParameters[5] = access.GetParameter("@DiscountPercent", DbType.Double, dr["DiscountPercent"]);
			sqlParameters[6] = access.GetParameter("@DiscountIfPaidWithinDays", DbType.Int32, dr["DiscountIfPaidWithinDays"]);
		}

		/// <summary>
		/// The keys appear only in WHERE and come from the row's current version. This updates the
		/// five non-key columns and cannot change BaseProjectID or PaymentTermID.
		/// </summary>
		public void UpdateRecordSalesPaymentTerms(DBAccess access, DataRow dr)
		{
			//Remark: Call this with minimal parameters. Clientaccess handles the server side
			sqlCommand.Append("UPDATE SalesPaymentTerms SET PaymentTermName = @PaymentTermName,IfTermActive=@IfTermActive,NetDueInDays=@NetDueInDays,DiscountPercent=@DiscountPercent,DiscountIfPaidWithinDays=@DiscountIfPaidWithinDays");
			sqlCommand.Append(" WHERE BaseProjectID = @BaseProjectID and PaymentTermID=@PaymentTermID");

			sqlParameters = new IDataParameter[7];
			sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
			sqlParameters[1] = access.GetParameter("@PaymentTermID", DbType.Int32, dr["PaymentTermID"]);
			sqlParameters[2] = access.GetParameter("@PaymentTermName", DbType.String, dr["PaymentTermName"]);
			sqlParameters[3] = access.GetParameter("@IfTermActive", DbType.Int32, dr["IfTermActive"]);
			sqlParameters[4] = access.GetParameter("@NetDueInDays", DbType.Int32, dr["NetDueInDays"]);
			sqlParameters[5] = access.GetParameter("@DiscountPercent", DbType.Double, dr["DiscountPercent"]);
			sqlParameters[6] = access.GetParameter("@DiscountIfPaidWithinDays", DbType.Int32, dr["DiscountIfPaidWithinDays"]);
		}

		public void DeleteRecordSalesPaymentTerms(DBAccess access, DataRow dr)
		{
			//Remark: Call this with minimal parameters. Clientaccess handles the server side
			sqlCommand.Append("DELETE FROM SalesPaymentTerms");
			sqlCommand.Append(" WHERE BaseProjectID = @BaseProjectID and PaymentTermID=@PaymentTermID");

			sqlParameters = new IDataParameter[2];
			// Original values are used because a deleted DataRow throws when its current version
			// is read.
			sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@PaymentTermID", DbType.Int32, dr["PaymentTermID", DataRowVersion.Original]);
		}
	}
}
