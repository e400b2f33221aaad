using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Writes an order basket (Dt, one column per field with the headers as names) to a CSV file
    /// in the system code page, which the import dialogs read back.
    /// </summary>
    public class ModelExport : BaseDialog
    {
        public DataTable Dt { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV files (*.CSV)|*.CSV";
                dialog.FileName = "Export.csv";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (DataColumn column in this.Dt.Columns)
                    {
                        sb.Append(column.Ordinal == 0 ? "" : ",").Append(column.ColumnName);
                    }
                    sb.AppendLine();
                    foreach (DataRow row in this.Dt.Rows)
                    {
                        sb.AppendLine(string.Join(",", Array.ConvertAll(row.ItemArray, v => Convert.ToString(v))));
                    }
                    File.WriteAllText(dialog.FileName, sb.ToString(), Encoding.Default);
                    MessageBox.Show("导出成功!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            this.Close();
        }
    }
}
