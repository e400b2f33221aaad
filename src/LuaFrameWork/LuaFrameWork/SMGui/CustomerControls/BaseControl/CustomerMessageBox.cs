using System;
using System.Drawing;
using System.Windows.Forms;

namespace LuaFrameWork.SMGui.CustomerControls.BaseControl
{
    /// <summary>
    /// The question a monitor asks before it closes: OK closes the monitor, and the check box asks
    /// for its strategy to be stopped as well. The box is modeless, because the monitor's closing
    /// handler cancels the first close and this box closes the monitor again.
    /// </summary>
    public class CustomerMessageBox : BaseParentForm
    {
        private readonly MainForm mainForm;
        private readonly Label lblMessage = new Label();
        private readonly CheckBox cbStopStrategy = new CheckBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public CustomerMessageBox(MainForm mainForm)
        {
            this.mainForm = mainForm;
            CommonClass.SetFormIcon(this);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(300, 130);
            this.BackColor = Color.White;

            lblMessage.SetBounds(20, 15, 260, 40);
            cbStopStrategy.SetBounds(20, 60, 260, 20);
            cbStopStrategy.Text = "同时停止策略";
            btnOK.SetBounds(110, 92, 80, 26);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.SetBounds(200, 92, 80, 26);
            btnCancel.Text = "取消";
            btnCancel.Click += delegate { this.Close(); };
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblMessage, cbStopStrategy, btnOK, btnCancel });
        }

        public CheckBox GetStopStrategyCB()
        {
            return cbStopStrategy;
        }

        public void ShowMessageBox(string title, string text)
        {
            this.Text = title;
            lblMessage.Text = text;
            this.Show(mainForm);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            mainForm.isNeedStopStrategy = cbStopStrategy.Visible && cbStopStrategy.Checked;
            mainForm.isNeedShowDialog = false;
            this.Close();
            mainForm.Close();
        }
    }
}
