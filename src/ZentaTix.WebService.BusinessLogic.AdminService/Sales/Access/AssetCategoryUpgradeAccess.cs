/*
 * Builds parameterised SQL for reading and writing rows of the AssetCategoryUpgrade table, one
 * statement per method. Each method appends its statement text to the inherited sqlCommand and
 * replaces the inherited sqlParameters array with values taken from a project ID or a DataRow.
 * None of them runs the statement; they only prepare the command text and the parameters. Rows are
 * identified by four columns together: BaseProjectID, AssetUpgradeID, AssetTemplateToID and
 * AssetTemplateFromID.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	/// <summary>
	/// Uses the sqlCommand and sqlParameters members from BaseAccess as shared state, so each
	/// method's output is held there until the caller acts on it.
	/// </summary>
	public class AssetCategoryUpgradeAccess: BaseAccess
	{
		public AssetCategoryUpgradeAccess()
		{
		}

		#region Methods of BaseAccess

		/// <summary>
		/// Selects every upgrade row of one project, for example all rows with BaseProjectID 42
		/// when projectID is 42, reading the same eleven columns that insert writes.
		/// </summary>
		public void SelectAssetCategoryUpgrade(DBAccess dbAccess, int projectID)
		{
			// Append adds to whatever sqlCommand already holds, so the builder needs to be empty
			// for the command to contain only this statement.
			sqlCommand.Append(
				@"SELECT BaseProjectID,
						  AssetUpgradeID,
						  AssetTemplateToID,
						  AssetTemplateFromID,
						  UpgradeName,
						  UpgradeNote,
						  NewAssetOption,
						  OldAssetOption,
						  RequireOldAssetOption,
						  ReassignAssetPropertyOption,
						  IfActive4Sales
					FROM AssetCategoryUpgrade
					WHERE BaseProjectID=@projectID");

			// A new array replaces any parameters left by an earlier call.
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
		}

		/// <summary>
		/// Writes all eleven columns, including the four key columns, from the row's current
		/// values.
		/// </summary>
		public void InsertAssetCategoryUpgrade(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(
				@"INSERT INTO AssetCategoryUpgrade
						   (BaseProjectID,
						   AssetUpgradeID,
						   AssetTemplateToID,
						   AssetTemplateFromID,
						   UpgradeName,
						   UpgradeNote,
						   NewAssetOption,
						   OldAssetOption,
						   RequireOldAssetOption,
						   ReassignAssetPropertyOption,
						   IfActive4Sales)
					 VALUES
						   (@baseProjectID,
						   @assetUpgradeID,
						   @assetTemplateToID,
						   @assetTemplateFromID,
						   @upgradeName,
						   @upgradeNote,
						   @newAssetOption,
						   @oldAssetOption,
						   @requireOldAssetOption,
						   @reassignAssetPropertyOption,
						   @ifActive4Sales)");

			// Array positions follow the column order of the statement, but the parameters are
			// matched by name, so the order is not what binds them.
			sqlParameters = new IDataParameter[11];
			sqlParameters[0] = dbAccess.GetParameter("@baseProjectID", DbType.Int32, dr["BaseProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@assetUpgradeID", DbType.Int32, dr["AssetUpgradeID"]);
			sqlParameters[2] = dbAccess.GetParameter("@assetTemplateToID", DbType.Int32, dr["AssetTemplateToID"]);
			sqlParameters[3] = dbAccess.GetParameter("@assetTemplateFromID", DbType.Int32, dr["AssetTemplateFromID"]);
			sqlParameters[4] = dbAccess.GetParameter("@upgradeName", DbType.String, dr["UpgradeName"]);
			sqlParameters[5] = dbAccess.GetParameter("@upgradeNote", DbType.String, dr["UpgradeNote"]);
			sqlParameters[6] = dbAccess.GetParameter("@newAssetOption", DbType.Int32, dr["NewAssetOption"]);
			sqlParameters[7] = dbAccess.GetParameter("@oldAssetOption", DbType.Int32, dr["OldAssetOption"]);
			sqlParameters[8] = dbAccess.GetParameter("@requireOldAssetOption", DbType.Int32, dr["RequireOldAssetOption"]);
			sqlParameters[9] = dbAccess.GetParameter("@reassignAssetPropertyOption", DbType.Int32, dr["ReassignAssetPropertyOption"]);
			sqlParameters[10] = dbAccess.GetParameter("@ifActive4Sales", DbType.Int32, dr["IfActive4Sales"]);
		}

		/// <summary>
		/// Changes only the seven descriptive columns and leaves the four key columns as they are.
		/// </summary>
		public void UpdateAssetCategoryUpgrade(DBAccess dbAccess, DataRow dr)
		{
			// The WHERE clause repeats the four-column key used by delete, so at most the rows
			// sharing that key are changed.
			sqlCommand.Append(
				@"UPDATE AssetCategoryUpgrade
				   SET
					  UpgradeName = @upgradeName,
					  UpgradeNote = @upgradeNote,
					  NewAssetOption = @newAssetOption,
					  OldAssetOption = @oldAssetOption,
					  RequireOldAssetOption = @requireOldAssetOption,
					  ReassignAssetPropertyOption = @reassignAssetPropertyOption,
					  IfActive4Sales = @ifActive4Sales
				WHERE BaseProjectID = @baseProjectID AND  AssetUpgradeID = @assetUpgradeID
					AND AssetTemplateToID = @assetTemplateToID AND AssetTemplateFromID = @assetTemplateFromID");

			// The key parameters use the row's current values, so if a key column has been edited
			// in the DataRow, the statement matches the new key rather than the old one.
			sqlParameters = new IDataParameter[11];
			sqlParameters[0] = dbAccess.GetParameter("@baseProjectID", DbType.Int32, dr["BaseProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@assetUpgradeID", DbType.Int32, dr["AssetUpgradeID"]);
			sqlParameters[2] = dbAccess.GetParameter("@assetTemplateToID", DbType.Int32, dr["AssetTemplateToID"]);
			sqlParameters[3] = dbAccess.GetParameter("@assetTemplateFromID", DbType.Int32, dr["AssetTemplateFromID"]);
			sqlParameters[4] = dbAccess.GetParameter("@upgradeName", DbType.String, dr["UpgradeName"]);
			sqlParameters[5] = dbAccess.GetParameter("@upgradeNote", DbType.String, dr["UpgradeNote"]);
			sqlParameters[6] = dbAccess.GetParameter("@newAssetOption", DbType.Int32, dr["NewAssetOption"]);
			sqlParameters[7] = dbAccess.GetParameter("@oldAssetOption", DbType.Int32, dr["OldAssetOption"]);
			sqlParameters[8] = dbAccess.GetParameter("@requireOldAssetOption", DbType.Int32, dr["RequireOldAssetOption"]);
			sqlParameters[9] = dbAccess.GetParameter("@reassignAssetPropertyOption", DbType.Int32, dr["ReassignAssetPropertyOption"]);
			sqlParameters[10] = dbAccess.GetParameter("@ifActive4Sales", DbType.Int32, dr["IfActive4Sales"]);
		}

		/// <summary>
		/// Deletes the row that matches the full four-column key.
		/// </summary>
		public void DeleteAssetCategoryUpgrade(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(
				@"DELETE FROM AssetCategoryUpgrade
					WHERE BaseProjectID = @baseProjectID AND  AssetUpgradeID = @assetUpgradeID
					AND AssetTemplateToID = @assetTemplateToID AND AssetTemplateFromID = @assetTemplateFromID");

			sqlParameters = new IDataParameter[4];
			// DataRowVersion.Original is needed because a row marked Deleted throws when its
			// current values are read; the original values are the keys as they were loaded.
			sqlParameters[0] = dbAccess.GetParameter("@baseProjectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
			sqlParameters[1] = dbAccess.GetParameter("@assetUpgradeID", DbType.Int32, dr["AssetUpgradeID", DataRowVersion.Original]);
			sqlParameters[2] = dbAccess.GetParameter("@assetTemplateToID", DbType.Int32, dr["AssetTemplateToID", DataRowVersion.Original]);
			sqlParameters[3] = dbAccess.GetParameter("@assetTemplateFromID", DbType.Int32, dr["AssetTemplateFromID", DataRowVersion.Original]);
		}

		/// <summary>
		/// Supplies the table name that BaseAccess asks for through this override.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "AssetCategoryUpgrade";
			}
		}
		#endregion
	}
}
