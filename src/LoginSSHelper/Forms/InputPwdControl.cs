/*
 * A password box that can sit over a DataGridView cell held in Tag. Typed text is copied into that
 * cell, and the row's ColumnIsChecked cell is ticked or cleared. Text can also come in through
 * window message 1047: a COPYDATASTRUCT is read from LParam and replayed as keystrokes into the
 * box. Pressing Enter raises EnterKeyDown, and entering the box makes the tagged cell current.
 */
using System;
using System.Windows.Forms;

namespace LoginSSHelper.Forms
{
    public partial class InputPwdControl : UserControl
    {
        int rowIndex = 0;
        bool valueChanged = false;
        public InputPwdControl()
        {
            InitializeComponent();
        }

        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                //Inn_SendKey消息ID很重要
                case 1047://Inn_SendKey:
                    SendVirtualKey(m);
                    break;
            }

            base.DefWndProc(ref m);
        }
        private void SendVirtualKey(Message m)
        {
            string virtualKey = string.Empty;
            try
            {
                LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT MyCDS = new LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT();
                MyCDS = (LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT));
                // cbData counts bytes but the string is read as UTF-16, so each character takes
                // two bytes. For example, cbData 8 keeps 4 characters and drops anything after
                // them.
                if (MyCDS.cbData > 0)
                {
                    //去除尾字符串
                    int cbLenth = MyCDS.cbData / 2;
                    virtualKey = System.Runtime.InteropServices.Marshal.PtrToStringUni(MyCDS.lpData).Substring(0, cbLenth);
                }
                //坑爹了半天，发现不设置焦点发送字符到其他控件之外的控件了~
                textBoxPwd.Focus();
                // When cbData is 0, an empty string is sent. Any exception from reading or sending
                // is caught and discarded.
                SendKeys.Send(virtualKey);
                Console.WriteLine("unlock form send key");
            }
            catch (Exception ex)
            {
            }
        }
        public DataGridView DataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }
        public string Password
        {
            get { return textBoxPwd.Text; }
            set { textBoxPwd.Text = value.ToString(); }
        }
        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public EventHandler EnterKeyDown;

        private void textBoxPwd_TextChanged(object sender, EventArgs e)
        {
            // Nothing is written unless Tag holds a DataGridViewCell.
            if (this.Tag != null && this.Tag is DataGridViewCell)
            {
                DataGridViewCell cell=(DataGridViewCell)this.Tag;
                // Text made only of spaces counts as empty and clears the row's check, but the
                // untrimmed text is still stored in the cell.
                if (textBoxPwd.Text.Trim() != "")
                {
                    cell.OwningRow.Cells["ColumnIsChecked"].Value = true;
                }
                else
                {
                    cell.OwningRow.Cells["ColumnIsChecked"].Value = false;
                }
                // An equal value is not assigned again.
                if (cell.Value != null && cell.Value.ToString() == textBoxPwd.Text)
                {
                    return;
                }
                cell.Value = textBoxPwd.Text;
            }
        }

        private void textBoxPwd_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only Enter raises the event, with the text box as sender and empty EventArgs.
            if (e.KeyCode == Keys.Enter)
            {
                if (EnterKeyDown != null)
                {
                    EnterKeyDown(sender, new EventArgs());
                }
            }
        }

        private void textBoxPwd_Enter(object sender, EventArgs e)
        {
            if (this.Parent != null && this.Parent is DataGridView
                && this.Tag != null && this.Tag is DataGridViewCell)
            {
                try
                {
                    DataGridView dgView = (DataGridView)this.Parent;
                    DataGridViewCell cell = (DataGridViewCell)this.Tag;
                    // Making the tagged cell current keeps the grid's selection on this control's
                    // row, and focus is then put back in the text box.
                    dgView.CurrentCell = cell;
                    textBoxPwd.Focus();
                }
                catch (Exception ex)
                {
                }
            }
        }

        private void InputPwdControl_BackColorChanged(object sender, EventArgs e)
        {
            // Child colours follow the control's BackColor only when TestOrProduction is "1".
            // Otherwise they keep their designer values.
            if (LuaFrameWork.CallBackClass.TestOrProduction == "1")
            {
                this.textBoxPwd.BackColor = this.BackColor;
                this.buttonKeyBoard.BackColor = this.BackColor;
                this.textBoxPwd.BorderStyle = BorderStyle.FixedSingle;
            }
        }
    }
}
