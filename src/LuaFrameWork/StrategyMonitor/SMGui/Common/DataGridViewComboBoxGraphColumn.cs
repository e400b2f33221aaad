/*
 * Shows a shared combo box over a text cell when the cell is entered while selected. OnEnter reads
 * the column's CustomRedrawCell Tag. It then finds the CGridComboHelper list stored for the Tag's
 * reference event in the system data handler for that event's guid. Show is called on each helper
 * whose CellName matches the column's.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Common
{
    public class DataGridViewComboBoxGraphCell : DataGridViewTextBoxCell
    {
        public DataGridViewComboBoxGraphCell()
        {
            ValueType = typeof(string);
        }

        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            if (!this.Selected)
                return;

            CustomRedrawCell redrawCell = (CustomRedrawCell)this.DataGridView.Columns[this.ColumnIndex].Tag;
            string objectGuid = redrawCell.EventConditon.ReferenceEvent.ObjectGuid;
            string eventName = redrawCell.EventConditon.ReferenceEvent.Name;
            foreach (CGridComboHelper comboHelper in LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(objectGuid).GridViewEventCallBackInfo[eventName].GridComboHelperList)
            {
                if (comboHelper.CellName == redrawCell.CellName)
                {
                    // Passing false returns the full cell rectangle even when part of it is
                    // scrolled out of view. The rectangle is in grid client coordinates, where the
                    // helper's box lives.
                    Rectangle cellRect = this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, rowIndex, false);
                    comboHelper.Show(rowIndex, cellRect);
                }
            }
        }
    }

    public class DataGridViewComboBoxGraphColumn : DataGridViewColumn
    {
        public DataGridViewComboBoxGraphColumn()
        {
            CellTemplate = new DataGridViewComboBoxGraphCell();
            Width = 60;
            this.Resizable = DataGridViewTriState.True;
        }
    }
}
