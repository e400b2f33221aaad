using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.Sales;

namespace AdminService.Tests
{
    public class SalesTests : Database
    {
        [Fact]
        public void ShippingAndPaymentSettingsAreSavedAndLoaded()
        {
            SalesLogic logic = new SalesLogic();
            DataSet ds = logic.LoadShippingPayment(3);
            AddRow(ds.Tables["SalesShipMethod"], "ProjectID", 3, "ShipMethodID", 1, "Name", "Courier", "Cost", 9.5);
            AddRow(ds.Tables["SalesPaymentMethod"], "ProjectID", 3, "PaymentMethodID", 1, "Name", "Card");
            Assert.True(logic.SaveShippingPayment(ds));

            DataSet saved = logic.LoadShippingPayment(3);
            Assert.Equal("Courier", saved.Tables["SalesShipMethod"].Rows[0]["Name"]);
            Assert.Equal(9.5, saved.Tables["SalesShipMethod"].Rows[0]["Cost"]);
            Assert.Equal("Card", saved.Tables["SalesPaymentMethod"].Rows[0]["Name"]);
        }
    }
}
