/*
 * A user control that shows tabular Lua results in a docked DataGridView and offers a context-menu
 * export of the grid's bound DataTable. It can also relabel column headers from
 * DesignView.Util.Strings.DzhChsKeyWords, keeping the original name as the tooltip. Relabeling is
 * started on a background thread that only posts the header loop back to the UI thread through
 * MainForm.Instance, so it should be called after the grid has its columns. RefreshtLuaTable
 * empties the grid by dropping the columns and the data source together.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesignView.CustomControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using StrategyStudio.MainForms;
using System.Threading;
using System.Data;
using System;
using StrategyStudio.Common;

namespace LuaMaker.EditorControls
{
    public class MyLuaTable: BaseControl
    {
        private IContainer components;
        private Panel panel1;
        public DataGridView dgvmyLuaTable;
        private ContextMenuStrip ChartcontextMenuStrip;
        private ToolStripMenuItem SaveExcleCsvToolStripMenuItem;

        public MyLuaTable()
        {
            InitializeComponent();
            // Disposes the menu inherited from BaseControl, so only the grid's export menu
            // remains; the next line also clears the reference to it.
            mainContextMenuStrip.Dispose();
            ContextMenuStrip = null;   // as .NET detaches a disposed menu; Mono keeps showing it
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            panel1 = new Panel();
            dgvmyLuaTable = new DataGridView();
            ChartcontextMenuStrip = new ContextMenuStrip(components);
            SaveExcleCsvToolStripMenuItem = new ToolStripMenuItem();
            panel1.SuspendLayout();
            ((ISupportInitialize)dgvmyLuaTable).BeginInit();
            ChartcontextMenuStrip.SuspendLayout();
            SuspendLayout();

            // panel1
            panel1.Controls.Add(dgvmyLuaTable);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(652, 156);
            panel1.TabIndex = 1;

            // dgvmyLuaTable
            dgvmyLuaTable.AllowUserToAddRows = false;
            dgvmyLuaTable.AllowUserToDeleteRows = false;
            dgvmyLuaTable.BackgroundColor = SystemColors.ControlLightLight;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvmyLuaTable.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            dgvmyLuaTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvmyLuaTable.ContextMenuStrip = ChartcontextMenuStrip;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            dgvmyLuaTable.DefaultCellStyle = cellStyle;
            dgvmyLuaTable.Dock = DockStyle.Fill;
            dgvmyLuaTable.Location = new Point(0, 0);
            dgvmyLuaTable.Name = "dgvmyLuaTable";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvmyLuaTable.RowHeadersDefaultCellStyle = rowHeaderStyle;
            dgvmyLuaTable.RowHeadersWidth = 16;
            dgvmyLuaTable.RowTemplate.Height = 23;
            dgvmyLuaTable.Size = new Size(652, 156);
            dgvmyLuaTable.TabIndex = 0;

            // ChartcontextMenuStrip
            ChartcontextMenuStrip.Items.AddRange(new ToolStripItem[] { SaveExcleCsvToolStripMenuItem });
            ChartcontextMenuStrip.Name = "contextMenuStrip1";
            ChartcontextMenuStrip.Size = new Size(155, 48);
            ChartcontextMenuStrip.Text = "全部数据";

            // SaveExcleCsvToolStripMenuItem
            SaveExcleCsvToolStripMenuItem.Name = "SaveExcleCsvToolStripMenuItem";
            SaveExcleCsvToolStripMenuItem.Size = new Size(154, 22);
            SaveExcleCsvToolStripMenuItem.Text = "导出Excle/Csv";
            SaveExcleCsvToolStripMenuItem.Click += new EventHandler(SaveExcleCsvToolStripMenuItem_Click);

            // MyLuaTable
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            ImeMode = ImeMode.Disable;
            Name = "MyLuaTable";
            Size = new Size(652, 156);
            panel1.ResumeLayout(false);
            ((ISupportInitialize)dgvmyLuaTable).EndInit();
            ChartcontextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }

        // 刷新
        public void RefreshtLuaTable()
        {
            // Removes the columns and detaches the data source, leaving an empty grid; the export
            // handler then receives a null DataTable until new data is bound.
            dgvmyLuaTable.Columns.Clear();
            dgvmyLuaTable.DataSource = null;
            dgvmyLuaTable.Refresh();
        }

        // 修改中文字典对应表头的名字（开线程执行，当数据大时，不影响主线程）
        public void SetColumnChsName()
        {
            // The thread does no grid work itself, because it only posts SetColumnChsNameToUi; the
            // header loop therefore still runs on the UI thread. IsBackground keeps this thread
            // from holding the process open.
            Thread th = new Thread(SetColumnChsNameInThread) {IsBackground = true};
            th.Start();
        }

        //中文化表头显示
        private delegate void SetColumnChsNameInThreadDelegate();

        private void SetColumnChsNameInThread()
        {
            //通过Invoke可以让窗体界面上的内容由子线程来实现，Invoke并不会重开一个新线程。
            SetColumnChsNameInThreadDelegate setEnableDelegate = SetColumnChsNameToUi;
            // BeginInvoke returns without waiting, so the thread ends right after posting;
            // MainForm.Instance must already have a window handle for the post to succeed.
            MainForm.Instance.BeginInvoke(setEnableDelegate);
        }

        //中文化表头显示
        private void SetColumnChsNameToUi()
        {
            //因为不显示中文的自定义字段 以下字段没有中文对应 也不会出现在字典中
            string preKeyword = "[Key],obj,time";
            string upperKeyword = string.Empty;
            // Each header is first matched exactly against the keyword dictionary. Otherwise it is
            // skipped when it is a substring of preKeyword, or when Tools.IsHz returns true for
            // it, and is finally retried in upper case. The preKeyword test is a substring check,
            // so headers such as "Key", "obj", "time" and even "ti" are skipped.
            for (int i = 0; i < dgvmyLuaTable.ColumnCount; i++)
            {
                string colText = dgvmyLuaTable.Columns[i].HeaderText;
                // 和大智慧_Zcs字段直接匹配
                if (DesignView.Util.Strings.DzhChsKeyWords.ContainsKey(colText))
                {
                    //在匹配前 先将字段名保存到 tooltiptext
                    dgvmyLuaTable.Columns[i].ToolTipText = colText;
                    dgvmyLuaTable.Columns[i].HeaderText = DesignView.Util.Strings.DzhChsKeyWords[colText];
                    continue;
                }
                // 和用户自定义字段直接匹配
                //1.如果包含汉字直接跳过
                //2.如果有对应的表字段，则在指定列的DZH的备注
                //3.如果无，则放着不管(这里面包含的是lua内部自带的查询语句)
                if (preKeyword.Contains(colText)) continue;
                if (Tools.IsHz(colText)) continue;
                StrategyStudio.MainForms.MainForm.Instance.GetChsFildName("dhd", "stk", colText);
                // Example: a header "close" is retried as "CLOSE"; if that key exists, the header
                // shows its value and the tooltip keeps "close".
                upperKeyword = colText.ToUpper();
                if (!DesignView.Util.Strings.DzhChsKeyWords.ContainsKey(upperKeyword)) continue;
                dgvmyLuaTable.Columns[i].ToolTipText = colText;
                dgvmyLuaTable.Columns[i].HeaderText = DesignView.Util.Strings.DzhChsKeyWords[upperKeyword];
            }
            dgvmyLuaTable.Refresh();
        }

        private void SaveExcleCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dt = dgvmyLuaTable.DataSource as DataTable;
            // Passes whatever DataTable is bound; a grid bound to another source type, or cleared
            // by RefreshtLuaTable, passes null to Export2File.
            DataExport.Instance.Export2File(dt);
        }
    }    
}
