/*
 * Asks for a cut-off date, asks the user to confirm, then picks the delete template that matches
 * CommonClass.ServerDBType, fills in the date and sends it through CommonAccess on the client
 * session. Declining the confirmation leaves the dialog open. A confirmed delete closes it with
 * OK, and the Cancel button closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.DTSClientLog
{
    /// <summary>
    /// Deletes the client logs written before a chosen date (in the SQL of the server's database
    /// type).
    /// </summary>
    public class DeleteClientLogDialog : BaseDialog
    {
        private readonly DateTimePicker dateTimePickerBefore = new DateTimePicker();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public DeleteClientLogDialog()
        {
            Text = "删除日志";
            ClientSize = new Size(300, 100);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Label label = new Label();
            label.Text = "删除此日期前的日志：";
            label.SetBounds(10, 18, 130, 20);
            dateTimePickerBefore.Format = DateTimePickerFormat.Short;
            // The picker starts one month before today, so a dialog opened on the 15th of a month
            // proposes the 15th of the previous month.
            dateTimePickerBefore.Value = DateTime.Today.AddMonths(-1);
            dateTimePickerBefore.SetBounds(145, 15, 145, 22);
            buttonOK.Text = "删除";
            buttonOK.SetBounds(120, 60, 80, 28);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(210, 60, 80, 28);
            Controls.AddRange(new Control[] { label, dateTimePickerBefore, buttonOK, buttonCancel });
            CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Taking .Date drops the time of day, so the value always has the form yyyy-MM-dd
            // 00:00:00 no matter when the picker was last changed.
            string date = dateTimePickerBefore.Value.Date.ToString("yyyy-MM-dd HH:mm:ss");
            if (MessageBox.Show(string.Format("确定删除{0}以前的日志吗？", dateTimePickerBefore.Value.ToShortDateString()), CommonClass.DtsMsgTitle,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            string sql;
            // Oracle and MySQL each have their own template, and any other server type gets the
            // Sybase statement.
            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                sql = string.Format(CommonAccess.DELETE_DTSCLIENTLOG_ORACAL, date);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                sql = string.Format(CommonAccess.DELETE_DTSCLIENTLOG_MYSQL, date);
            }
            else
            {
                sql = string.Format(CommonAccess.DELETE_DTSCLIENTLOG_SYBASE, date);
            }
            new CommonAccess().ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            // Setting DialogResult on a modal form also closes it, so no Close call is needed
            // here.
            DialogResult = DialogResult.OK;
        }
    }
}
