/*
 * Keeps one hidden drop-down-list ComboBox among a DataGridView's own child controls. On request
 * it moves the box over a cell rectangle, makes it visible and sends it a WM_LBUTTON message.
 * Callers manage the items through Add and Clear and match the helper to a column by CellName.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 在表格单元格上显示下拉框
    /// </summary>
    public class CGridComboHelper
    {
        private const int WM_LBUTTON = 513;
        private ComboBox cmbHelp;
        private DataGridView myGrid;
        private string cellname;
        /// <summary>
        /// The last row the box was shown for. It is -1 until the first Show, and Show ignores a
        /// repeated call for the same row.
        /// </summary>
        private int ShowRowIndex = -1;

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        public string CellName
        {
            get { return cellname; }
            set { cellname = value; }
        }

        public CGridComboHelper(DataGridView grd)
        {
            myGrid = grd;
            cmbHelp = new ComboBox();
            cmbHelp.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHelp.Visible = false;
            // As a child of the grid, the box is positioned in grid client coordinates, the same
            // space as the cell rectangles passed to Show.
            grd.Controls.Add(cmbHelp);
            cmbHelp.Items.Add("1");
            cmbHelp.Items.Add("2");
        }

        public bool IsVisible()
        {
            return cmbHelp.Visible;
        }

        public void Show(int rowIndex, Rectangle rect)
        {
            if (ShowRowIndex == rowIndex)
                return;
            cmbHelp.Visible = true;
            ShowRowIndex = rowIndex;
            cmbHelp.Size = rect.Size;
            cmbHelp.Top = rect.Top;
            cmbHelp.Left = rect.Left;
            SendMessage(cmbHelp.Handle, WM_LBUTTON, IntPtr.Zero, IntPtr.Zero);
        }

        public void Add(string strItem)
        {
            cmbHelp.Items.Add(strItem);
        }

        public void Clear()
        {
            cmbHelp.Items.Clear();
        }
    }
}
