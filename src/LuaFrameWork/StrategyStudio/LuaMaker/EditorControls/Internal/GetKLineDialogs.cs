/*
 * Provides a small dialog that fetches K-line history into a DataTable and reports it through
 * Complete when the form closes. The select button asks the data wizard for a request string,
 * sends it as a synchronous market data request, calls InitLua and converts the reply to a table
 * through the script. OK and Cancel only close the form. The close handler works out cancel from
 * the dialog result and from whether a table was fetched.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DFIXWizard_CLI;
using StrategyStudio.MainForms;

namespace StrategyStudio.LuaMaker.EditorControls.Internal
{
    public delegate void CompleteHandler(object sender, CompleteEventArgs e);

    /// <summary>
    /// The K-line table the dialog fetched, or Cancel when it was closed without one.
    /// </summary>
    public class CompleteEventArgs : CancelEventArgs
    {
        public CompleteEventArgs(DataTable table, bool cancel)
            : base(cancel)
        {
            // A null table becomes an empty one, so handlers can read Table without a null check.
            Table = table ?? new DataTable();
        }

        public DataTable Table { get; private set; }
    }

    /// <summary>
    /// Fetches K-line data for the table input dialog: the data wizard picks the codes and the
    /// period, the market data request is answered synchronously, and the script's
    /// _Sys_my_str2luatable turns the answer into a table.
    /// </summary>
    public class GetKLineDialogs : Form
    {
        private readonly Label lblInfo = new Label();
        private DataTable table;

        public event CompleteHandler Complete;

        public GetKLineDialogs(LuaTableInputDialogs owner, FuncExecutionControl parent)
        {
            Text = "获取K线数据";
            Owner = owner;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 100);
            lblInfo.SetBounds(12, 12, 296, 40);
            lblInfo.Text = "选择代码和周期后获取K线数据。";
            Button btnSelect = new Button { Text = "选择...", Bounds = new Rectangle(70, 64, 75, 23) };
            btnSelect.Click += btnSelect_Click;
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(152, 64, 75, 23), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(233, 64, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblInfo, btnSelect, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            string request = DFIXWizard_CLI_Helper.ReqHisStrFromDFIXWizard();
            // An empty request means the wizard gave nothing, and any table fetched earlier stays.
            if (string.IsNullOrEmpty(request)) return;
            string result;
            // The request id is ignored, and result goes to the Lua conversion whatever it holds.
            DZHDataManager.GetInstance().SyncReqData(request, out result);
            MainForm.Instance.InitLua();
            object[] luaTable = MainForm.Instance.App.ExecuteFunction("_Sys_my_str2luatable", new object[] { result });
            // When the script returns no table, the earlier table, if any, is kept.
            if (luaTable == null || luaTable[0] == null) return;
            table = MainForm.Instance.App.SendToUIReturnTable("_sysrtn", luaTable[0]);
            lblInfo.Text = string.Format("已获取{0}行，{1}列。", table.Rows.Count, table.Columns.Count);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Cancel is true unless the form closed with OK after a fetch; for example, pressing
            // OK with nothing fetched still reports cancel along with an empty table.
            if (Complete != null) Complete(this, new CompleteEventArgs(table, DialogResult != DialogResult.OK || table == null));
        }
    }
}
