/*
 * Shows find-in-files hits in a grid bound to a DataTable with filename, LineContent and Line
 * columns. Callers set SearchResultList and RemindInformation, then call RefreshSearchInFileDgv to
 * rebind the grid and update the label. Double-clicking a row selects the open Lua editor tab
 * whose file name matches and jumps to that line.
 */
using System;
using System.Windows.Forms;
using System.Data;
using StrategyStudio.MainForms;
using LuaMaker.Util;

namespace LuaMaker.EditorControls
{
    public partial class FindInFileControl : DesignView.CustomControls.BaseControl
    {
        DataTable m_SearchResultList = new DataTable();
        public FindInFileControl()
        {
            InitializeComponent();
            InititalControl();
            mainContextMenuStrip.Dispose();
            ContextMenuStrip = null;   // as .NET detaches a disposed menu; Mono keeps showing it
        }

        private void InititalControl()
        {
            // With auto-generation off, only the three designer columns appear, each filled from
            // the table column named by its DataPropertyName.
            this.SearchInFileDgv.AutoGenerateColumns = false;
            this.SearchInFileDgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            this.m_SearchResultList.Columns.Add("filename");
            this.m_SearchResultList.Columns.Add("LineContent");
            this.m_SearchResultList.Columns.Add("Line");

            this.SearchInFileDgv.DataSource = m_SearchResultList;

            // RemindInformation is still null here, so the label starts empty.
            this.RefreshSearchInFileDgv();
        }

        public DataTable SearchResultList
        {
            get
            {
                return m_SearchResultList;
            }
            
            set
            {
                // Replacing the table does not rebind the grid; RefreshSearchInFileDgv must be
                // called afterwards.
                m_SearchResultList = value;
                
            }
        }

        private string m_RemindInformation;
        public string RemindInformation
        {
            get 
            { 
                return m_RemindInformation;
            }

            set 
            {
                // The label changes only on the next RefreshSearchInFileDgv call.
                m_RemindInformation = value;
 
            }
        }

        public void RefreshSearchInFileDgv()
        {
            this.SearchInFileDgv.DataSource = m_SearchResultList;
            this.InformationLabel.Text = m_RemindInformation;
            // Gives the second column the grid width left after the first column and a 5-pixel
            // margin, e.g. 617 - 100 - 5 = 512.
            this.SearchInFileDgv.Columns[1].Width = this.SearchInFileDgv.Width - this.SearchInFileDgv.Columns[0].Width - 5;
            this.SearchInFileDgv.Refresh();
        }

        private void SearchInFileDgv_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.SearchInFileDgv.CurrentRow != null && this.SearchInFileDgv.CurrentRow.Index > -1)
            {
                // Cells are looked up by the designer column Name, not by the bound table column
                // name.
                object o_Line = this.SearchInFileDgv.Rows[this.SearchInFileDgv.CurrentRow.Index].Cells["lineNumber"].Value;
                int n_Line = -1;

                // An empty or non-numeric line value leaves n_Line at -1.
                try
                {
                    if (o_Line != null)
                    {
                        n_Line = int.Parse(o_Line.ToString());
                    }
                }
                catch (Exception)
                {
                    n_Line = -1;
                }


                object o_FileName = this.SearchInFileDgv.Rows[this.SearchInFileDgv.CurrentRow.Index].Cells["filename"].Value;
                string s_FileName = o_FileName.ToString();

                // Only tabs hosting a LuaEditorControl are checked, and the first exact file-name
                // match wins.
                foreach (Crownwood.DotNetMagic.Controls.TabPage it in MainForm.Instance.tabControl.TabPages)
                {
                    if (it.Control is StrategyStudio.CustomControls.LuaEditorControl)
                    {
                        StrategyStudio.CustomControls.LuaEditorControl shellView = (StrategyStudio.CustomControls.LuaEditorControl)it.Control;
                        if (shellView.LuaFileName == s_FileName)
                        {
                            it.Selected = true;
                            shellView.ScintillaControl.GoTo.Line(n_Line - 1);
                            shellView.ScintillaControl.Lines[n_Line - 1].Select();
                            break;
                        }
                    }
                }
            }
        }
    }
}
