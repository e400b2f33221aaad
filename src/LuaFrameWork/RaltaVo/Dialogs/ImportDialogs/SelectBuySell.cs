/*
 * A modal WinForms dialog that lets the user pick one of two listed trade directions and returns
 * the choice as text. The caller sets ErrorMessage before showing it. On load that message fills
 * the label and the first item is preselected. Confirming copies the combo box text into BuySell,
 * sets DialogResult.OK and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs.ImportDialogs
{
    public class SelectBuySell : BaseDialog
    {
        readonly protected log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string m_BuySell;
        private string m_ErrorMessage;
        private IContainer components;
        private ComboBox cbbBuySell;
        private Button btnConfirm;
        private Label lblError;
        /// <summary>
        /// Internal rather than private; this class only creates and places it and never reads its
        /// Checked state.
        /// </summary>
        internal CheckBox buySellCheckBox;

        /// <summary>
        /// Stays null unless the dialog was confirmed, so callers should check for DialogResult.OK
        /// first.
        /// </summary>
        public string BuySell
        {
            get { return m_BuySell; }
            set{m_BuySell = value;}
        }
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        public SelectBuySell()
        {
            InitializeComponent();
        }

        private void SelectBuySell_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // ErrorMessage is read only here, so it must be set before the dialog is shown.
            lblError.Text = this.m_ErrorMessage;
            // Preselects the first item so confirming without touching the list still yields a
            // non-empty choice.
            cbbBuySell.SelectedIndex = 0;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The combo box keeps its default DropDown style, so Text may be free text the user
            // typed rather than one of the two listed items.
            this.m_BuySell = cbbBuySell.Text;
            // Setting DialogResult before Close makes ShowDialog return OK; closing without it
            // would return Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SelectBuySell_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        /// <summary>
        /// InitializeComponent never creates components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton lets Enter run btnConfirm_Click, and the Load and FormClosing handlers are
        /// attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbbBuySell = new ComboBox();
            this.btnConfirm = new Button();
            this.lblError = new Label();
            this.buySellCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // cbbBuySell
            // 
            this.cbbBuySell.FormattingEnabled = true;
            this.cbbBuySell.Items.AddRange(new object[] {
            "买",
            "卖"});
            this.cbbBuySell.Location = new Point(16, 35);
            this.cbbBuySell.Name = "cbbBuySell";
            this.cbbBuySell.Size = new Size(167, 20);
            this.cbbBuySell.TabIndex = 0;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(209, 35);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 22);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确 定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new Point(13, 12);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(0, 12);
            this.lblError.TabIndex = 2;
            // 
            // buySellCheckBox
            // 
            this.buySellCheckBox.AutoSize = true;
            this.buySellCheckBox.Location = new Point(16, 66);
            this.buySellCheckBox.Name = "buySellCheckBox";
            this.buySellCheckBox.Size = new Size(276, 16);
            this.buySellCheckBox.TabIndex = 3;
            this.buySellCheckBox.Text = "但凡买卖输入不正确，均默认为以上买卖设置。";
            this.buySellCheckBox.UseVisualStyleBackColor = true;
            // 
            // SelectBuySell
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(310, 87);
            this.Controls.Add(this.buySellCheckBox);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.cbbBuySell);
            this.Name = "SelectBuySell";
            this.Text = "选择买卖";
            this.Load += new EventHandler(this.SelectBuySell_Load);
            this.FormClosing += new FormClosingEventHandler(this.SelectBuySell_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
