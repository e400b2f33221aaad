using System;
using System.Data;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.SMOCX
{
    /// <summary>
    /// Shows the monitor control's licences in use (DTSVerifyLicenseTable: key, user, log-in and
    /// last heartbeat, machine, session) and frees the seat of a session that is gone. It makes
    /// and imports no licence.
    /// </summary>
    public class SMOCXLicenceManagerForm : GridDialog
    {
        private DTSVerifyLicenseAccess m_access = new DTSVerifyLicenseAccess();

        public SMOCXLicenceManagerForm()
            : base("监控控件许可管理")
        {
            this.Grid.ReadOnly = true;
            this.AddButton("关闭", delegate { this.Close(); });
            this.AddButton("释放", this.buttonRelease_Click);
            this.AddButton("刷新", delegate { this.LoadData(); });
        }

        protected override void LoadData()
        {
            this.Grid.DataSource = new DTSVerifyLicenseAccess().QueryTableSyncDBData(CallBackClass.ClientSession, DTSVerifyLicenseAccess.QUERY_DTSLICENSEDATATABLE_ALL);
        }

        private void buttonRelease_Click(object sender, EventArgs e)
        {
            DataRow row = this.SelectedRow();
            if (row == null || !this.Confirm("确认要释放该许可吗?"))
            {
                return;
            }
            this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format(DTSVerifyLicenseAccess.DELETE_DTSVERIFYLICENSE, EscapeSqlValue(row["LicenseKey"]), EscapeSqlValue(row["LoginUserID"]), EscapeSqlValue(row["CPUID"]), EscapeSqlValue(row["SessionID"])), DataTableOperationType.DELETE + "");
            this.LoadData();
        }
    }
}
