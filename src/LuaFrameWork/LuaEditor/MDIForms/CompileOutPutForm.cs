namespace LuaEditor.MDIForms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using LuaEditor.CommonClass;

    /// <summary>
    /// The output window: the errors of the last syntax check, one row per error with the code
    /// (version), the description and the line. Double-clicking a row marks that line in the
    /// active editor.
    /// </summary>
    public class CompileOutPutForm : BaseMDIForm
    {
        private ListView listViewErrorList;
        private ColumnHeader columnHeaderCode;
        private ColumnHeader columnHeaderError;
        private ColumnHeader columnHeaderLine;

        public CompileOutPutForm()
        {
            this.InitializeComponent();
        }

        public ListView ErrorListView
        {
            get { return this.listViewErrorList; }
        }

        /// <summary>
        /// Shows the rows of one check in place of the last ones.
        /// </summary>
        public void ShowErrors(List<ListViewItem> errorInfoList)
        {
            this.listViewErrorList.Items.Clear();
            this.listViewErrorList.Items.AddRange(errorInfoList.ToArray());
        }

        private void listViewErrorList_DoubleClick(object sender, EventArgs e)
        {
            if (this.listViewErrorList.SelectedItems.Count == 0)
            {
                return;
            }
            // The list shows 1-based line numbers and the editor marks 0-based lines.
            int line = 0;
            if (int.TryParse(this.listViewErrorList.SelectedItems[0].SubItems[2].Text, out line) && line > 0)
            {
                LuaEditorHandler.SetHighLightLine(line - 1);
            }
        }

        private void InitializeComponent()
        {
            this.listViewErrorList = new ListView();
            this.columnHeaderCode = new ColumnHeader();
            this.columnHeaderError = new ColumnHeader();
            this.columnHeaderLine = new ColumnHeader();
            this.SuspendLayout();
            this.columnHeaderCode.Text = "代码（版本）";
            this.columnHeaderCode.Width = 120;
            this.columnHeaderError.Text = "错误描述";
            this.columnHeaderError.Width = 420;
            this.columnHeaderLine.Text = "错误行号";
            this.columnHeaderLine.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderLine.Width = 80;
            this.listViewErrorList.Columns.AddRange(new ColumnHeader[] { this.columnHeaderCode, this.columnHeaderError, this.columnHeaderLine });
            this.listViewErrorList.Dock = DockStyle.Fill;
            this.listViewErrorList.FullRowSelect = true;
            this.listViewErrorList.GridLines = true;
            this.listViewErrorList.HideSelection = false;
            this.listViewErrorList.MultiSelect = false;
            this.listViewErrorList.Name = "listViewErrorList";
            this.listViewErrorList.View = View.Details;
            this.listViewErrorList.DoubleClick += new EventHandler(this.listViewErrorList_DoubleClick);
            this.ClientSize = new System.Drawing.Size(640, 160);
            this.Controls.Add(this.listViewErrorList);
            this.Name = "CompileOutPutForm";
            this.TabText = "输出";
            this.Text = "输出";
            this.ResumeLayout(false);
        }
    }
}
