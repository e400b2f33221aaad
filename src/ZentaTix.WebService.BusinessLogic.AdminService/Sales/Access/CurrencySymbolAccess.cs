/*
 * Stages parameterized SQL for the CurrencySymbol table and runs none of it. Each public method
 * appends one statement to the inherited sqlCommand and replaces the inherited sqlParameters array
 * with parameters built through the supplied DBAccess. Select filters by a plain project id.
 * Insert, update and delete read their values from a DataRow whose column names match the table's,
 * so the row schema and the SQL must stay in step. Rows are identified by ProjectID plus SymbolID.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	public class CurrencySymbolAccess : BaseAccess
	{
		/// <summary>
		/// Fetches every symbol of one project: with projectID 3, only rows whose ProjectID is 3
		/// match, and an unknown id yields no rows.
		/// </summary>
		public void SelectCurrencySymbol(DBAccess dbAccess, int projectID)
		{
			sqlCommand.Append(@"SELECT ProjectID,
									  SymbolID,
									  SymbolType,
									  SymbolName,
									  Hexadecimal,
									  CountryNo,
									  CountryName
								FROM CurrencySymbol
								WHERE ProjectID=@projectID");

			sqlParameters = new IDataParameter[1];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
		}

		public void InsertCurrencySymbol(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"INSERT INTO CurrencySymbol
										   (ProjectID,
										   SymbolID,
										   SymbolType,
										   SymbolName,
										   Hexadecimal,
										   CountryNo,
										   CountryName)
									 VALUES
										   (@projectID,
										   @symbolID,
										   @symbolType,
										   @symbolName,
										   @hexadecimal,
										   @countryNo,
										   @countryName)");

			// The array length must equal the placeholder count in the statement above, here seven
			// columns and seven parameters.
			sqlParameters = new IDataParameter[7];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@symbolID", DbType.Int32, dr["SymbolID"]);
			sqlParameters[2] = dbAccess.GetParameter("@symbolType", DbType.Int32, dr["SymbolType"]);
			sqlParameters[3] = dbAccess.GetParameter("@symbolName", DbType.String, dr["SymbolName"]);
			sqlParameters[4] = dbAccess.GetParameter("@hexadecimal", DbType.String, dr["Hexadecimal"]);
			sqlParameters[5] = dbAccess.GetParameter("@countryNo", DbType.String, dr["CountryNo"]);
			sqlParameters[6] = dbAccess.GetParameter("@countryName", DbType.String, dr["CountryName"]);
		}

		/// <summary>
		/// Only the five non-key columns change. ProjectID and SymbolID come from the row's current
		/// values and appear only in the WHERE clause, so a row whose key columns were edited
		/// matches by the new key.
		/// </summary>
		public void UpdateCurrencySymbol(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"UPDATE CurrencySymbol
								   SET 
									  SymbolType = @symbolType,
									  SymbolName = @symbolName,
									  Hexadecimal = @hexadecimal,
									  CountryNo = @countryNo,
									  CountryName = @countryName
								 WHERE ProjectID = @projectID AND SymbolID = @symbolID");

			sqlParameters = new IDataParameter[7];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@symbolID", DbType.Int32, dr["SymbolID"]);
			sqlParameters[2] = dbAccess.GetParameter("@symbolType", DbType.Int32, dr["SymbolType"]);
			sqlParameters[3] = dbAccess.GetParameter("@symbolName", DbType.String, dr["SymbolName"]);
			sqlParameters[4] = dbAccess.GetParameter("@hexadecimal", DbType.String, dr["Hexadecimal"]);
			sqlParameters[5] = dbAccess.GetParameter("@countryNo", DbType.String, dr["CountryNo"]);
			sqlParameters[6] = dbAccess.GetParameter("@countryName", DbType.String, dr["CountryName"]);
		}

		/// <summary>
		/// A DataRow marked deleted throws when its current values are read, so both key values
		/// come from DataRowVersion.Original, the key as it was loaded.
		/// </summary>
		public void DeleteCurrencySymbol (DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"DELETE FROM CurrencySymbol
									 WHERE ProjectID = @projectID AND SymbolID = @symbolID");

			sqlParameters = new IDataParameter[2];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
			sqlParameters[1] = dbAccess.GetParameter("@symbolID", DbType.Int32, dr["SymbolID", DataRowVersion.Original]);
		}

		/// <summary>
		/// Keep this equal to the table named in the SQL strings of this class.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return ("CurrencySymbol");
			}
		}
	}
}
