/*
 * Exercise the sales admin saves. Each test loads or hand-builds a DataSet under the table names
 * the save reads, then edits or deletes rows, saves, and checks the database with Query. The row
 * states set up here (Added, Modified, Deleted) decide what each save is expected to write.
 */
using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.Sales;
using ZentaTix.WebService.BusinessLogic.AdminService.SalesIncidentView;

namespace AdminService.Tests
{
    public class SalesTests : Database
    {
        [Fact]
        public void ShippingAndPaymentSettingsAreSavedAndLoaded()
        {
            SalesLogic logic = new SalesLogic();
            DataSet ds = logic.LoadShippingPayment(3);
            // AddRow fills the loaded table's columns by name; Cost 9.5 checks that a fraction
            // survives the save and reload.
            AddRow(ds.Tables["SalesShipMethod"], "ProjectID", 3, "ShipMethodID", 1, "Name", "Courier", "Cost", 9.5);
            AddRow(ds.Tables["SalesPaymentMethod"], "ProjectID", 3, "PaymentMethodID", 1, "Name", "Card");
            Assert.True(logic.SaveShippingPayment(ds));

            DataSet saved = logic.LoadShippingPayment(3);
            Assert.Equal("Courier", saved.Tables["SalesShipMethod"].Rows[0]["Name"]);
            Assert.Equal(9.5, saved.Tables["SalesShipMethod"].Rows[0]["Cost"]);
            Assert.Equal("Card", saved.Tables["SalesPaymentMethod"].Rows[0]["Name"]);
        }

        [Fact]
        public void ARenamedAssetCategoryIsSaved()
        {
            Execute("insert into AssetCategory(ProjectID,AssetCategoryID,AssetTemplateID,CategoryTypeID,Name) values(3,1,2,0,'Books')");
            DataSet ds = new DataSet();
            // The four template tables are present but empty, so only the AssetCategory edit has
            // anything to save.
            foreach (string name in new[] { "SalesTemplate", "SalesServiceTemplate", "SalesTemplateApplicable", "SalesTemplateServiceApplicable" })
                ds.Tables.Add(name);
            DataTable categories = ds.Tables.Add("AssetCategory");
            foreach (string name in new[] { "ProjectID", "AssetCategoryID", "AssetTemplateID", "CategoryTypeID" })
                categories.Columns.Add(name, typeof(int));
            categories.Columns.Add("Name", typeof(string));
            categories.Rows.Add(3, 1, 2, 0, "Books");
            // AcceptChanges makes the row Unchanged, so the rename below leaves it Modified rather
            // than Added; one row with ID 1 must then hold the new name.
            categories.AcceptChanges();

            categories.Rows[0]["Name"] = "Music";
            Assert.True(new SalesLogic().SalesProductline(ds));
            // Appending '' makes SQLite return the name as text.
            Assert.Equal("Music", Query("select Name || '' from AssetCategory where AssetCategoryID=1").Rows[0][0]);
        }

        [Fact]
        public void AVolumeUpgradePriceKeepsItsFraction()
        {
            DataSet ds = new DataSet();
            DataTable prices = ds.Tables.Add("SalesOrderTemptUpgdVolPrice");
            foreach (string name in new[] { "ProjectID", "PUpgradeVolumeSalesPriceID", "PriceScheduleID", "ProductUpgradeID", "QuantityFrom", "QuantityTo" })
                prices.Columns.Add(name, typeof(int));
            prices.Columns.Add("UnitPrice", typeof(double));
            // There is no AcceptChanges here, so the row stays Added and is inserted; 12.5 in a
            // double column must come back with its .5.
            prices.Rows.Add(3, 1, 1, 7, 1, 10, 12.5);
            ds.Tables.Add("SalesOrderTemptUpgdPrice");
            new SalesLogic().SaveSalesProductUpgrade(ds);
            Assert.Equal(12.5, Query("select UnitPrice from SalesOrderTemptUpgdVolPrice").Rows[0][0]);
        }

        [Fact]
        public void ARemovedProgressStatusIsDeleted()
        {
            Execute("insert into ProgressStatusTypes(ProjectID,ProgressStatusID,ProgressStatusName) values(3,1,'Open'),(3,2,'Won')");
            SalesIncidentLogic logic = new SalesIncidentLogic();
            DataSet ds = logic.LoadProgressStatus(3);
            // Only status 2 is marked Deleted; the save must remove that row alone, leaving
            // 'Open'.
            ds.Tables["ProgressStatusTypes"].Select("ProgressStatusID=2")[0].Delete();
            Assert.True(logic.SaveProgressStatus(ds));

            DataTable left = Query("select ProgressStatusName from ProgressStatusTypes");
            Assert.Equal(1, left.Rows.Count);
            Assert.Equal("Open", left.Rows[0][0]);
        }

        [Fact]
        public void RemovingOneProductLineOfAPriceScheduleKeepsTheOthers()
        {
            Execute("insert into SalesPriceScheduleApplicable(BaseProjectID,PriceScheduleID,ProductLineID) values(3,1,10),(3,1,11)");
            DataSet ds = new DataSet();
            DataTable links = Query("select * from SalesPriceScheduleApplicable");
            links.TableName = "SalesPriceScheduleApplicable";
            ds.Tables.Add(links);
            // Both links share BaseProjectID 3 and PriceScheduleID 1, so only ProductLineID 11
            // tells the deleted one apart; the assertions expect 10 to remain.
            links.Select("ProductLineID=11")[0].Delete();
            new SalesLogic().SavePriceShcedules(ds);

            DataTable left = Query("select ProductLineID from SalesPriceScheduleApplicable");
            Assert.Equal(1, left.Rows.Count);
            Assert.Equal(10, left.Rows[0][0]);
        }
    }
}
