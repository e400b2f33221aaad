/*
 * Opens the order template dialog in import mode inside the shared logged-in session. One test
 * checks the accounts it lists for an imported table; the other checks that confirming an import
 * stores each order once. Both tests fill GetExportInventoryOrderTable with rows of ten values,
 * the last being the account code. They read the dialog's private controls by field name through
 * Session.Get.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataAccess.Data;
using GlacialComponents.Controls;
using LuaFrameWork;
using RaltaVo.Dialogs;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>The order template dialog lists its orders, each with its account, in its GlacialList.</summary>
    [Collection("session")]
    public class AccountListTests
    {
        [Fact]
        public void TheImportedTemplateListsTheDemoUsersAccounts()
        {
            // The user's accounts, loaded as the strategy wizard loads them; one imported order each,
            // in the table NewImportDialog reads a file into, and the template dialog opened as it opens it.
            GetDataTable.GetAccountTableData(string.Format("select a.AccountCode,a.AccountName,a.AccountShortName,a.ClientID from AccountTable a inner join (Select UserID,a.BAMapID, KeyID1, KeyValue1, KeyID2, KeyValue2, KeyID3, KeyValue3, KeyID4, KeyValue4, KeyID5, KeyValue5 from BAMapTable a, UserBAMapTable b where a.BAMapID = b.BAMapID and UserID='{0}' ) b on b.KeyValue1 = a.AccountCode where b.KeyID1 ='5' ", CallBackClass.OwnerID), false);
            string[] accounts = GetDataTable.DtAccountType.Rows.Cast<DataRow>().Select(r => r["AccountCode"].ToString()).ToArray();
            DataTable imported = GetDataTable.GetExportInventoryOrderTable();
            foreach (string account in accounts)
                imported.Rows.Add(imported.Rows.Count + 1, "IF2401", "IF2401", "CF", "CF", "期货", "1", "买", "3521.4", account);
            TemplateDialog dialog = new TemplateDialog(TemplateDialog.TemplateActionType.Import)
            {
                InventoryModelID = CallBackClass.GetInventoryModelID(),
                ImportDataDT = imported
            };
            string[] listed = null;
            // The list is read once the dialog is shown, taking the ninth column (SubItems[8]) of
            // each item. Then Dialogs.When closes the dialog.
            dialog.Shown += (s, e) =>
            {
                listed = Session.Get<GlacialList>(dialog, "glacialListDeleget").Items.Cast<GLItem>().Select(i => i.SubItems[8].Text).ToArray();
                Tools.Tests.Dialogs.When(() => true, dialog.Close);
            };
            Tools.Tests.Dialogs.While(dialog, box => true);
            // The session user has exactly one account, A001, so one imported row and one listed
            // account are expected.
            Assert.Equal(new[] { "A001" }, accounts);
            Assert.Equal(accounts, listed);
        }

        [Fact]
        public void EachOrderOfAnImportedTemplateIsStoredOnce()
        {
            string model = CallBackClass.GetInventoryModelID();
            DataTable imported = GetDataTable.GetExportInventoryOrderTable();
            imported.Rows.Add(1, "IF2401", "IF2401", "CF", "CF", "期货", "1", "买", "3521.4", "A001");
            TemplateDialog dialog = new TemplateDialog(TemplateDialog.TemplateActionType.Import) { InventoryModelID = model, ImportDataDT = imported };
            dialog.Shown += (s, e) =>
            {
                // The template name is built from the model id, so templates made for different
                // model ids get different names.
                dialog.textBoxName.Text = "T" + model;
                Session.Get<Button>(dialog, "buttonOK").PerformClick();
            };
            Timer limit = new Timer { Interval = 60000, Enabled = true };   // the dialog never closes by itself without the mend's UI-thread callback
            // On the tick, the control box is enabled again and the dialog closed, so the While
            // call returns even if confirming never closes it.
            limit.Tick += (s, e) => { dialog.ControlBox = true; dialog.Close(); };
            DialogResult result = Tools.Tests.Dialogs.While(dialog, box => true);
            limit.Dispose();
            // Counts the stored orders of this model. A count of one means the single imported
            // order was not written twice.
            string sql = "select IssueCode from InventoryOrderTable where InventoryModelID = '" + model + "'";
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(1, new CommonAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, "_Query").Rows.Count);
        }
    }
}
