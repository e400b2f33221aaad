/*
 * A dialog with a three-column grid of field, value and data source, where the user edits only the
 * values. A top bar holds a read-only name box, a row label, and buttons to confirm, reload the
 * field dictionary or open the dictionary XML. The XML opens in one editor window that is reused
 * while it stays open. Public controls let calling code fill the grid and read the edits back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LuaMaker.DTSAPIStub
{
    public class InputFieldsGridForm : Form
    {
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomerDataGridView CustomerDataGridView;
        public TextBox NameLabel;
        public Label CurrentRowLabel;
        public Button OKButton;
        public Button ReloadButton;
        private Button ShowXMLButton;
        private DataGridViewTextBoxColumn FieldName;
        private DataGridViewTextBoxColumn FieldValue;
        private DataGridViewTextBoxColumn valueSource;
        private XmlEditorForm m_XmlEditorForm;

        public InputFieldsGridForm()
        {
            // The columns exist only after this call, so the indexes 0 and 2 used below depend on
            // it running first.
            InitializeComponent();
            //只允许用户修改值
            CustomerDataGridView.Columns[0].ReadOnly = true;
            CustomerDataGridView.Columns[2].ReadOnly = true;
        }

        protected override void Dispose(bool disposing)
        {
            // The grid was created with this container, so disposing it also releases the grid.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InputFieldsGridForm));
            this.panel1 = new Panel();
            this.ShowXMLButton = new Button();
            this.ReloadButton = new Button();
            this.OKButton = new Button();
            this.CurrentRowLabel = new Label();
            this.NameLabel = new TextBox();
            this.panel2 = new Panel();
            this.CustomerDataGridView = new ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomerDataGridView(this.components);
            this.FieldName = new DataGridViewTextBoxColumn();
            this.FieldValue = new DataGridViewTextBoxColumn();
            this.valueSource = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.CustomerDataGridView).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ShowXMLButton);
            this.panel1.Controls.Add(this.ReloadButton);
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Controls.Add(this.CurrentRowLabel);
            this.panel1.Controls.Add(this.NameLabel);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(829, 58);
            this.panel1.TabIndex = 0;
            // 
            // ShowXMLButton
            // 
            this.ShowXMLButton.Location = new Point(734, 20);
            this.ShowXMLButton.Name = "ShowXMLButton";
            this.ShowXMLButton.Size = new Size(93, 23);
            this.ShowXMLButton.TabIndex = 4;
            this.ShowXMLButton.Text = "数据字典XML";
            this.ShowXMLButton.UseVisualStyleBackColor = true;
            this.ShowXMLButton.Click += new EventHandler(this.ShowXMLButton_Click);
            // 
            // ReloadButton
            // 
            this.ReloadButton.Location = new Point(641, 20);
            this.ReloadButton.Name = "ReloadButton";
            this.ReloadButton.Size = new Size(93, 23);
            this.ReloadButton.TabIndex = 3;
            this.ReloadButton.Text = "重载字典数据";
            this.ReloadButton.UseVisualStyleBackColor = true;
            this.ReloadButton.Click += new EventHandler(this.ReloadButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = DialogResult.Cancel;
            this.OKButton.Location = new Point(548, 20);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(93, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "确认";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // CurrentRowLabel
            // 
            this.CurrentRowLabel.AutoSize = true;
            this.CurrentRowLabel.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.CurrentRowLabel.Location = new Point(273, 21);
            this.CurrentRowLabel.Name = "CurrentRowLabel";
            this.CurrentRowLabel.Size = new Size(129, 18);
            this.CurrentRowLabel.TabIndex = 1;
            this.CurrentRowLabel.Text = "在调试器的第11行";
            // 
            // NameLabel
            // 
            this.NameLabel.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.NameLabel.Location = new Point(12, 20);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.ReadOnly = true;
            this.NameLabel.Size = new Size(240, 23);
            this.NameLabel.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CustomerDataGridView);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 58);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(829, 540);
            this.panel2.TabIndex = 1;
            // 
            // CustomerDataGridView
            // 
            this.CustomerDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CustomerDataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.FieldName,
                this.FieldValue,
                this.valueSource});
            this.CustomerDataGridView.Dock = DockStyle.Fill;
            this.CustomerDataGridView.Location = new Point(0, 0);
            this.CustomerDataGridView.Name = "CustomerDataGridView";
            this.CustomerDataGridView.RowTemplate.Height = 23;
            this.CustomerDataGridView.Size = new Size(829, 540);
            this.CustomerDataGridView.TabIndex = 0;
            // 
            // FieldName
            // 
            this.FieldName.HeaderText = "字段";
            this.FieldName.Name = "FieldName";
            this.FieldName.Width = 200;
            // 
            // FieldValue
            // 
            this.FieldValue.HeaderText = "值";
            this.FieldValue.Name = "FieldValue";
            this.FieldValue.Width = 300;
            // 
            // valueSource
            // 
            this.valueSource.HeaderText = "数据来源";
            this.valueSource.Name = "valueSource";
            this.valueSource.Width = 200;
            // 
            // InputFieldsGridForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(829, 598);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InputFieldsGridForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "调试数据生成";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)this.CustomerDataGridView).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 显示字典XML
        /// </summary>
        private void ShowXMLButton_Click(object sender, EventArgs e)
        {
            // A closed editor is disposed, so a new one is created instead of activating it.
            if (m_XmlEditorForm == null || m_XmlEditorForm.IsDisposed)
            {
                m_XmlEditorForm = new XmlEditorForm();
                m_XmlEditorForm.Show();
            }
            else
            {
                m_XmlEditorForm.Activate();
            }
            //加载字段字典
            m_XmlEditorForm.LoadXml(Application.StartupPath + "\\Lib\\FieldDictonary.xml");
        }

        /// <summary>
        /// 重载字段字典
        /// </summary>
        private void ReloadButton_Click(object sender, EventArgs e)
        {
            DTSAPIStub tehDTSAPIStub = new DTSAPIStub();
            // Only the dictionary is reloaded, and the grid rows are left as they are.
            tehDTSAPIStub.loadFieldDictonary();
        }

        /// <summary>
        /// 对话框确认
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // The button's own result is Cancel, and this handler replaces it with OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
