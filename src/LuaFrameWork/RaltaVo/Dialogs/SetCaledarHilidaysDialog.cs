/*
 * Asks for a count of consecutive days and returns it through Days. OK and Cancel close the form
 * through their DialogResult, and also answer Enter and Esc through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Asks for how many days, from the selected date on, are holidays.
    /// </summary>
    public class SetCaledarHilidaysDialog : BaseDialog
    {
        private readonly NumericUpDown numericUpDownDays = new NumericUpDown();

        public SetCaledarHilidaysDialog()
        {
            Text = "设置连续假日";
            ClientSize = new Size(260, 100);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Label label = new Label();
            label.Text = "假日天数：";
            label.SetBounds(10, 18, 80, 20);
            // The range 1..366 allows at least one day and at most the length of a leap year.
            numericUpDownDays.Minimum = 1;
            numericUpDownDays.Maximum = 366;
            numericUpDownDays.SetBounds(95, 15, 155, 22);
            Button buttonOK = new Button();
            buttonOK.Text = "确定";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(80, 60, 80, 28);
            Button buttonCancel = new Button();
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(170, 60, 80, 28);
            Controls.AddRange(new Control[] { label, numericUpDownDays, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The number of holidays.
        /// </summary>
        public int Days
        {
            // Value is a decimal; with the default of no decimal places it holds a whole number,
            // so the cast is exact.
            get { return (int)numericUpDownDays.Value; }
        }
    }
}
